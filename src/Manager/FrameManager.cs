/*
 * Queues outgoing communication frames and tracks the one being sent. AddFrame skips a frame whose
 * send bytes match a queued one. GetNextFrame and GetNext take frames from the head and make the
 * taken frame current, and all queue access is done under a lock on the list.
 */
using System.Collections.Generic;
using General;

namespace Manager
{
	public class FrameManager
	{
		protected List<Frame> _frameList = new List<Frame>(); //通讯帧栈，存放所有的帧
		protected Frame _curFrame = null;
		public Frame curFrame
		{
			get { return _curFrame; }
			set { _curFrame = value; }
		}

		/// <summary>
		/// 判断通信帧是否已经发送完成,如果没有返回ture
		/// </summary>
		public bool HaveCommFrame()
		{
			// Stays true after the queue empties while a current frame is held, because taking a
			// frame does not clear curFrame.
			if (_frameList.Count > 0 || _curFrame != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 添加通信帧
		/// </summary>
		public bool AddFrame(Frame frame)
		{
			lock (_frameList)
			{
				foreach (Frame frameT in _frameList) //请求帧不同才加入队列
				{
					// A duplicate also returns true, so callers cannot tell whether the frame was
					// queued.
					if (Assistant.Util.IsByteEquals(frame.dataSend, frameT.dataSend))
					{
						return true;
					}
				}
				_frameList.Add(frame); //加入命令队列
			}
			return true;
		}

		/// <summary>
		/// 移除通讯帧
		/// </summary>
		protected bool RemoveFrame(Frame frame)
		{
			lock (_frameList)
			{
				// List.Remove drops the first equal entry; callers pass the head frame.
				_frameList.Remove(frame);  //从列表中删除
			}
			return true;
		}

		/// <summary>
		/// 获取下一个通信帧
		/// </summary>
		public virtual Frame GetNextFrame()
		{
			lock (_frameList)
			{
				if (_frameList.Count > 0)
				{
					Frame frame = _frameList[0];

                    // Set before the null check, so a null head entry clears the current frame.
                    _curFrame = frame;

					if (frame != null)
					{
						RemoveFrame(frame);
					}
                    

	                return frame;
				}
				return null;
			}
		}

		public virtual Frame GetNext(int RecAddr)
		{
			lock (_frameList)
			{
				while (_frameList.Count > 0)
				{
					Frame frame = _frameList[0];

					// Frames for other addresses are dropped. For example, with a queue holding
					// addresses 2 then 5 and RecAddr 5, the address-2 frame is removed and the
					// address-5 frame is returned. C# locks are reentrant, so RemoveFrame's lock
					// does not block here.
					if (frame.dataSend[0] == RecAddr)
					{
						_curFrame = frame;

						if (frame != null)
						{
							RemoveFrame(frame);
						}


						return frame;
					}
					else
					{
						RemoveFrame(frame);	//暂时丢弃			
					}
				}
				
				return null;
			}
		}
	}
}
