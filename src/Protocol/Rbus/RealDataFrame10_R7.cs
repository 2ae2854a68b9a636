/*
 * Requests a snapshot of the meter's live values and spreads the reply across the controller's
 * analog input, analog output, digital input and digital output arrays. The reply lists four
 * groups in that order. Each group is a count byte followed by fixed-size entries: 3 bytes per
 * analog input, 2 per analog output and 1 per digital point. Entries are filled from array index 0
 * and numbered from channel 1, and a count byte lying past the end of the buffer is taken as 0.
 */
using System;
using General;

namespace Protocol.Rbus
{
    /// <summary>
    /// 读取仪表实时值
    /// </summary>
    public class RealDataFrame10_R7 : RBusFrame
    {
        public RealDataFrame10_R7(Device.Meter meter)
            : base(meter)
        {
            int index = 0;

            // Address, command 0x10 and a two-byte length left at zero, followed by two bytes for
            // the CRC.
            _dataSend = new byte[6];
            _dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress;//仪表地址
            _dataSend[index++] = 0x10;	//记录命令码;
            _dataSend[index++] = 0;	//长度;
            _dataSend[index++] = 0;//3+N;N=Chn*3;
            AppendCRC(_dataSend, index);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            int index = 0;
            int fc = data[index++];
            int stn = data[index++];
            int splen = BitConverter.ToInt16(data, index); index += 2;

            // The analog input count sits right after the four-byte header, at offset 4.
            int chCount = data[index++];
            // All values in this snapshot are stamped with the local receive time, not a time sent
            // by the meter.
            _controler.DTime = DateTime.Now;  //获取时间
            for (int i = 0; i < chCount && index + 3 <= data.Length; i++)
            {
                _controler.AIData[i].Chl = i + 1; //通道
                if (_controler.generalInfo.analogForm == 0)  //整数计算
                {
                    // Each channel uses its own stored limits and decimal count. analogForm only
                    // switches the decoder, and both branches advance 3 bytes.
                    _controler.AIData[i].value = (float)Math.Round(CalcRealValue(data, index, _controler.AIData[i].HighLimit, _controler.AIData[i].LowLimit), _controler.AIData[i].DecimalPoint); //模拟量
                    index += 3;
                }
                else
                {
                    _controler.AIData[i].value = (float)Math.Round(CalcRealValueNew(data, index, _controler.AIData[i].HighLimit, _controler.AIData[i].LowLimit), _controler.AIData[i].DecimalPoint); //模拟量
                    index += 3;
                }
                // Magnitude as a percentage of the span; for example, value 25 with limits 0 and
                // 100 gives 25.
                _controler.AIData[i].valuePercent = (Math.Abs(_controler.AIData[i].value) * 100) / Math.Abs(_controler.AIData[i].HighLimit - _controler.AIData[i].LowLimit);
            }

            int danum = index < data.Length ? data[index++] : 0;  //模出
            for (int i = 0; i < danum && index + 2 <= data.Length; i++)
            {
                _controler.AOData[i].Chl = i + 1;
                // Analog outputs always go through CalcRealValue, whatever analogForm is, and are
                // not rounded.
                _controler.AOData[i].value = CalcRealValue(data, index, _controler.AOData[i].HighLimit, _controler.AOData[i].LowLimit);
                index += 2;
            }

            int dinum = index < data.Length ? data[index++] : 0;
            for (int i = 0; i < dinum && index < data.Length; i++)
            {
                _controler.DIData[i].Chl = i + 1;
                // Each digital input or output takes one raw byte as its value.
                _controler.DIData[i].value = data[index++];
            }

            int donum = index < data.Length ? data[index++] : 0;
            for (int i = 0; i < donum && index < data.Length; i++)
            {
                _controler.DOData[i].Chl = i + 1;
                _controler.DOData[i].value = data[index++];
            }

            return true;
        }
    }
}
