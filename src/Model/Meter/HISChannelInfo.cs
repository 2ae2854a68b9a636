/*
 * Plain per-channel settings for history data, held in public fields with no behaviour.
 */
namespace Model.Meter
{
    public class HISChannelInfo
    {
        public int ChlType;
        public int DotPos;
        public string tag;
        public string unit;
        public float ChlHighLimit;
        public float ChlLowLimit;
        public string ONDesc;
        public string OFFDesc;
    }
}
