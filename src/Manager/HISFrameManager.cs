/*
 * Extends the frame queue for history reads with a continue-reading flag, a way to empty the
 * queue, and a builder for the next continuation frame. The builder picks the frame type from the
 * model name of the current frame's device and copies the needed byte from the current frame's
 * send data.
 */
using System;
using Device;
using General;
using Protocol.Rbus;


namespace Manager
{
	public class HISFrameManager : FrameManager
	{

		//当前正在进行数据连续读取帧

		protected bool _isContinueToRead;

		public bool IsContinueToRead
		{
			get { return _isContinueToRead; }
			set { _isContinueToRead = value; }
		}


		public void Clear()
		{
			lock (_frameList)
			{
				// Empties only the queue; the current frame is kept, so HaveCommFrame can still
				// return true.
				_frameList.Clear();
			}
		}

		/// <summary>
		/// Requires curFrame to be set, since every path reads its device.
		/// </summary>
		public Frame GetContinueReadHISDataFrame()
		{
			switch (_curFrame.commDevice.viewModMeterInfo.RecInfoName)
			{
				case "C3900":
				case "E6500":
				case "U6-200":
				case "U6-2001":
                case "AR3000":
				case "AR4000":
				case "F1000E":
				case "C1000E":
				case "R1000E":
				case "AR3500":
				case "AR4500":
				case "AR3100":
				case "AR4100":
				case "CPR3000":
				case "CPR4000":
				case "C3100":
				case "C4100":
				case "C3200":
				case "C4200":
				case "CPC3200":
				case "CPC4200":
				case "C3500":
				case "AR6000":
				case "C6000":
				case "AR60001":
				case "C60001":
				case "CPC3500":
				case "C3600":
				case "AR7000":
				case "AR7500":
				case "SR3000":
				case "SR4000":
				case "HRC6000":
				case "SR1000":
				case "C7000":
				case "F1500":
					// These models build a 64_04 continuation frame from byte 5 of the current
					// send data, plus the device's resend setting.
					return new ReadHISContinueFrame64_04((Meter)(_curFrame.commDevice), (int)_curFrame.dataSend[5], _curFrame.commDevice.ReSend);
				case "C3000":
				case "R3100":
				case "R4100":
				case "R4500":  
					return new ReadHISContinueFrame64_04((Meter)(_curFrame.commDevice), (int)_curFrame.dataSend[5], _curFrame.commDevice.ReSend);
				case "C1000":
				case "R3000":
				case "R4000":
				case "R5000":
				case "R1000":
				case "F1000":
					// These models use the 18 frame type and read byte 4 instead of byte 5.
					return new ReadHISContinueFrame18((Meter)(_curFrame.commDevice), (int)_curFrame.dataSend[4], _curFrame.commDevice.ReSend);
				default:
					// The message shows MeterName, while the case is chosen by RecInfoName.
					throw new Exception("无法识别的仪表型号代码：" + _curFrame.commDevice.viewModMeterInfo.MeterName);
			}
		}
	}
}
