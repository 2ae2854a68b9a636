/*
 * Groups meters into routes, one per shared link, and keeps the current route and index for
 * callers. CreateRouteList copies each meter's link settings into the Cur* fields. It then starts
 * a new Route, or joins a serial route with the same port name after checking that the receive
 * address is unique and the serial settings match. RemoveMeter later works on those routes: in
 * real-time mode it delays one meter's next command, and in history mode it rotates the route's
 * MeterNum. The single instance is built on first access to Instance, and the route list, meter
 * list and current route can be replaced through properties.
 */
using System;
using System.Collections.Generic;
using Device;
using Comm.Media;
using Protocol;
using CommProc;
using General;
using XMLConfig = General.XMLConfig;
using Assistant;
using System.IO.Ports;
using System.Threading;


namespace Manager
{
    public class RouteManager
    {
        #region Singleton
        private static RouteManager _instance;
        public static RouteManager Instance
        {
            get
            {
                if(_instance == null)
                {
					_instance = new RouteManager();
                }
                return _instance;
            }

        }
        #endregion
        private List<Meter> _CurAllMeterList = new List<Meter>();
        private List<Route> _RouteList = new List<Route>();
        /// <summary>
        /// The Cur* fields are scratch values for CreateRouteList and are refilled for each meter.
        /// </summary>
        private int CurCommType;
        private string CurCommPort;
        private string CurIP;
        private string CurBaudRate;
        private short CurRecAddress;
        private short CurParity;
        private string CurDataBits;
        private string CurStopBit;
        #region 创建路由列表
        /// <summary>
        /// Groups meters by link: serial by port name, network by IP. The first meter always opens
        /// a route. ErrorIndex 1 means a duplicate receive address on a port, 2 means mismatched
        /// serial settings. The lookup does not clear _RouteList first, so calling it again adds to
        /// the existing routes.
        /// </summary>
        public bool CreateRouteList(List<Meter> _CurAllMeterList,ref int ErrorIndex)
        {
            /*创建路由*/
            if (_CurAllMeterList != null)
            {
                // The parameter _CurAllMeterList hides the field of the same name, so the loop
                // reads the list passed in, not CurAllMeterList.
                for (int i = 0; i < _CurAllMeterList.Count; i++)
                {
                    Meter curMeter = (Meter)_CurAllMeterList[i];

                    CurCommType = curMeter.viewModMeterInfo.CommTypeId;
                    CurCommPort = curMeter.viewModMeterInfo.CommPortNoName;
                    CurBaudRate = curMeter.viewModMeterInfo.BaudRateName;
                    CurRecAddress = curMeter.viewModMeterInfo.RecAddress;
                    CurParity = curMeter.viewModMeterInfo.ParityTypeId;
                    CurDataBits = curMeter.viewModMeterInfo.DataBitsName;
                    CurStopBit = curMeter.viewModMeterInfo.StopBitName;
                    CurIP = curMeter.viewModMeterInfo.IPAddress;

                    if (i == 0)
                    {
                        /*第一个仪表单元创建路由*/
                        Route newRoute = new Route();
                        newRoute.RouteType = CurCommType;
                        // Comm type 0 names the route after the serial port; any other type names
                        // it after the IP address.
                        if (CurCommType == 0)
                        {
                            newRoute.RouteName = CurCommPort;
                        }
                        else
                        {
                            newRoute.RouteName = CurIP;
                        }
                        newRoute.MeterList.Add(curMeter);
                        _RouteList.Add(newRoute);
                    }
                    else
                    {
                        /*其他仪表单元判断是否有对应的路由*/
                        bool isFound = false;
                        foreach (Route curRoute in _RouteList)
                        {

                            // Only serial routes are matched. A network meter never sets isFound,
                            // so every network meter gets its own route even when the IPs match.
                            if (CurCommPort == curRoute.RouteName && CurCommType == 0)
                            {
                                // Every meter in the route is checked; the new meter is added after
                                // the last one has been compared.
                                for (int j = 0; j < curRoute.MeterList.Count; j++)
                                {
                                    // A duplicate address ends the whole call at once. Routes and
                                    // meters already added during this call stay in _RouteList.
                                    if (((CommDevice)curRoute.MeterList[j]).viewModMeterInfo.RecAddress == CurRecAddress)
                                    {
                                        ErrorIndex = 1;
                                        return false;
                                    }
                                    if (((CommDevice)curMeter).viewModMeterInfo.CommTypeId == 0)
                                    {
                                        // Example: if the route's meters run at 9600 and the new
                                        // meter is set to 19200 on the same port, the call sets
                                        // ErrorIndex 2 and returns false.
                                        if (((CommDevice)curRoute.MeterList[j]).viewModMeterInfo.BaudRateName != CurBaudRate || ((CommDevice)curRoute.MeterList[j]).viewModMeterInfo.DataBitsName != CurDataBits || ((CommDevice)curRoute.MeterList[j]).viewModMeterInfo.ParityTypeId != CurParity || ((CommDevice)curRoute.MeterList[j]).viewModMeterInfo.StopBitName != CurStopBit)
                                        {
                                            ErrorIndex = 2;
                                            return false;
                                        }
                                        else if (j == curRoute.MeterList.Count - 1)
                                        {
                                            // Example: a route with three meters is compared at j
                                            // = 0, 1 and 2, and the new meter is added at j = 2,
                                            // making four. The break is needed because Count has
                                            // grown: without it, j = 3 would compare the new meter
                                            // with itself and report a duplicate address.
                                            curRoute.MeterList.Add(curMeter);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        curRoute.MeterList.Add(curMeter);
                                        break;
                                    }


                                }
                                // Marks the meter as placed, so no second route is built for it.
                                isFound = true;
                            }
                        }
                        /*找不到路由则新建*/
                        if (!isFound)
                        {
                            // Reached for every network meter and for a serial meter whose port
                            // has no route yet.
                            Route newRoute = new Route();
                            newRoute.RouteType = CurCommType;
                            if (CurCommType == 0)
                            {
                                newRoute.RouteName = CurCommPort;
                            }
                            else
                            {
                                newRoute.RouteName = CurIP;
                            }
                            newRoute.MeterList.Add(curMeter);
                            _RouteList.Add(newRoute);
                        }
                    }

                }
            }
            // ErrorIndex is written only on failure, so on success it keeps whatever value the
            // caller passed in.
            return true;
        }
        #endregion
        /// <summary>
        /// Returns true without checking anything.
        /// </summary>
        public bool JudgeMeter()
        {
            return true;
        }
        /// <summary>
        /// Real-time mode delays the matching meter's next command by 20 s. History mode advances
        /// the route's meter counter, wrapping to 0 once every meter has had a turn, and sleeps 1 s
        /// on the calling thread each time.
        /// </summary>
        public void RemoveMeter(CommDevice commDevice)
        {
            // Routes that hold a single meter are not changed.
            for (int i = 0; i < _RouteList.Count; i++)
            {
                if (_RouteList[i].MeterList.Count > 1)
                {
                    // RTCommEnable is checked first, so when both modes are enabled only the
                    // real-time branch runs.
                    if (XMLConfig.Instance.controlerPara.RTCommEnable == 1)
                    {
                        for (int j = 0; j < _RouteList[i].MeterList.Count; j++)
                        {
                            // Matches by reference on viewModMeterInfo. The return ends the method
                            // after the first delayed command, so later routes are not visited.
                            if (((CommDevice)_RouteList[i].MeterList[j]).viewModMeterInfo == commDevice.viewModMeterInfo)
                            {
                                if (((CommDevice)_RouteList[i].MeterList[j]).nextCmdFrame != null)
                                {
                                    ((CommDevice)_RouteList[i].MeterList[j]).nextCmdFrame.ReadTime = DateTime.Now.AddSeconds(20);
                                    return;
                                }
                            }
                        }
                    }
                    else if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                    {
                        // The route is found by its Media being the same object as the device's
                        // media, not by its name.
                        if (_RouteList[i].Media == commDevice.media)
                        {
                            _RouteList[i].MeterNum = _RouteList[i].MeterNum + 1;
                            Thread.Sleep(1000);
                            // Example: on a route with three meters, MeterNum goes 1, 2, 3, and at
                            // 3 it wraps to 0.
                            if (_RouteList[i].MeterNum == _RouteList[i].MeterList.Count)
                            {
                                _RouteList[i].MeterNum = 0;
                            }
                        }
                    }


                }
                else
                {
                    if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                    {
                       
                    }

                }
            }
        }

        #region 属性
        public List<Meter> CurAllMeterList
        {
            get { return _CurAllMeterList; }
            // Setting this does not rebuild any routes, because CreateRouteList takes its meters
            // as a parameter.
            set {_CurAllMeterList = value; }
        }
        public List<Route> RouteList
        {
            get { return _RouteList; }
            // Replacing this swaps the list that CreateRouteList appends to and RemoveMeter scans.
            set { _RouteList = value; }
        }
        public byte[] name;
        /// <summary>
        /// CurRouteIndex and CurActiveRoute are only stored here; nothing in this class keeps them
        /// in line with RouteList.
        /// </summary>
        private int _CurRouteIndex;
        public int CurRouteIndex
        {
            get { return _CurRouteIndex; }
            set { _CurRouteIndex = value; }
        }
        private Route _CurActiveRoute;
        public Route CurActiveRoute
        {
            get { return _CurActiveRoute; }
            set { _CurActiveRoute = value; }
        }
        #endregion

    }
}
