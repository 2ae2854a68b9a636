/*
 * Gives out communication media through a lazily created shared instance. The device's
 * communication type decides the media: serial media is built once per route from the device's
 * settings, and Ethernet media is one UDP object per IP and port pair, reused across routes. The
 * media chosen is stored on both the route and the device.
 */
using System;
using System.Collections.Generic;
using Comm.Media;
using General;
using System.IO.Ports;

namespace Manager
{
	public class MediaManager
	{
	
        private static MediaManager _instance;
        public static MediaManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new MediaManager();
				}
				return _instance;
			}
        } 
		public ICommMedia GetCommMedia(CommDevice commDevice, Device.Route route)
		{
			switch(commDevice.viewModMeterInfo.CommType)
			{
				case "Comm" :
                    // A route keeps its first serial media, so later devices on the same route
                    // share it and their own port settings are not applied.
                    if (route.Media == null)
                    {
                        // Baud rate, data bits and stop bits are parsed from text, and a
                        // non-numeric value throws FormatException. For example, 9600, 8 and 1
                        // give StopBits.One. ParityTypeId is cast straight to the Parity enum, so
                        // its values must match that enum's values.
                        route.Media = new SerialMedia(commDevice.viewModMeterInfo.CommPortNoName,
                                                            Convert.ToInt32(commDevice.viewModMeterInfo.BaudRateName),
                                                            (Parity)commDevice.viewModMeterInfo.ParityTypeId,
                                                            (int)Convert.ToInt16(commDevice.viewModMeterInfo.DataBitsName),
                                                            (StopBits)Convert.ToInt16(commDevice.viewModMeterInfo.StopBitName));
                    }
                    commDevice.media = route.Media;
					break;
				
				case "Eth" :
                    // Set again on every call, but the same IP and port always give the same UDP
                    // object.
                    route.Media = GetEthernetMedia(commDevice.viewModMeterInfo.IPAddress, commDevice.viewModMeterInfo.RBusPort);
                    commDevice.media = route.Media;
					break;
				default :
					// Other types return the route's current media and leave the device's media
					// unchanged.
					return route.Media;	
			}
            return route.Media;
		}

        private SerialMedia _serialMedia = null;
        
        /// <summary>
        /// Entries are only added, one per distinct IP and port pair.
        /// </summary>
        private List<UDPMedia> _ethernetMediaList = new List<UDPMedia>();
		//连接的不同IP地址放在这里
		private UDPMedia GetEthernetMedia(string ip, int port)
		{
			// A linear search on the exact IP string and port, so differently written forms of one
			// address give separate media.
			foreach (UDPMedia m in _ethernetMediaList)
			{
				if (m.ip == ip && m.port == port)
				{
					return m;
				}
			}
			

			UDPMedia newUDPMedia = new UDPMedia(ip, port);

			_ethernetMediaList.Add(newUDPMedia);
			return newUDPMedia;
		} //end GetEthernetMedia
	}
}
