
/*
 * Adds a shared instance that is created lazily on top of the inherited base class, and nothing
 * else.
 */
namespace Bll.HisCfg
{
    public class BllAppPath : Bll.Base.HisCfg.BllAppPath
    {
        private static BllAppPath bllBllAppPath;
        public BllAppPath()
        {
        }
        /// <summary>
        /// The first call creates the object and later calls return that same object.
        /// </summary>
        public static BllAppPath Instance()
        {
            if (bllBllAppPath == null)
            {
                bllBllAppPath = new BllAppPath();
            }
            return bllBllAppPath;
        }
    }
}
