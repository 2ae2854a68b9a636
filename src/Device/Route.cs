/*
 * Groups meters that share one communication medium under a name and a transport type. It also
 * lets subscribers receive a progress callback whenever Pass is called.
 */
using System.Collections.Generic;
using Comm.Media;
using General;


namespace Device
{
    /// <summary>
    /// RouteType holds a plain int rather than this enum, so these numeric values are what gets
    /// stored there.
    /// </summary>
    public enum EnumRouteType
    {
        RS232 = 0,
        RS485 = 1,
        ETHERNET_UDP = 2,
        ETHERNET_TCP = 3,
    }

    public class Route
    {
        public event ProgressHandler ProgressEvent;

        public delegate void ProgressHandler(Route route);

        /// <summary>
        /// Kept separately from MeterList. Nothing here keeps it equal to MeterList.Count.
        /// </summary>
        private int _meterNum = 0;
        private string _RouteName;
        private int _RouteType;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private List<Meter> _meterList = new List<Meter>();
        private ICommMedia _media = null;

        public int MeterNum
        {
            get 
            {
                return _meterNum; 
            }
            set 
            { 
                _meterNum = value; 
            }
        }

        /// <summary>
        /// Hands this route to each ProgressEvent subscriber. With no subscribers it does nothing,
        /// and the null check avoids a NullReferenceException.
        /// </summary>
        public void Pass()
        {
            if (this.ProgressEvent != null)
            {
                this.ProgressEvent(this);
            }
        }

        public ICommMedia Media
        {
            get { return _media; }
            set { _media = value; }
        }

        public string RouteName
        {
            get { return _RouteName; }
            set { _RouteName = value; }
        }

        public int RouteType
        {
            get { return _RouteType; }
            set { _RouteType = value; }
        }

        public List<Meter> MeterList
        {
            get { return _meterList; }
            set { _meterList = value; }
        }
    }

}
