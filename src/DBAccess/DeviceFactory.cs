/*
 * Maps a meter model code to one of six Meter implementation classes and builds that class by
 * reflection. CreateControler switches on info.viewModMeterInfo.RecInfoName, and several codes
 * share one class. It then asks the assembly holding DeviceFactory to instantiate the class by its
 * full name, passing the DeviceInfo as the only constructor argument. A code with no case label
 * ends in an exception, so supporting another model code means adding a label to one of these
 * groups.
 */
using Device;
using Model.Meter;
using System;

namespace DBAccess
{
    public class DeviceFactory
    {
        /// <summary>
        /// The switch compares RecInfoName case-sensitively, so a code must match a label exactly.
        /// A null RecInfoName matches no label and falls to default. A null info or
        /// viewModMeterInfo throws before the switch is reached.
        /// </summary>
        public static Meter CreateControler(DeviceInfo info)
        {
            Meter meter = null;
            // Built once and shared by every branch. CreateInstance looks for a constructor that
            // accepts one DeviceInfo and throws MissingMethodException if the target class has
            // none.
            object[] args = new object[] { info };
            switch (info.viewModMeterInfo.RecInfoName)
            {
                case "C1000":
                case "F1000":
                case "R1000":
                    // The true argument only makes the type-name lookup ignore case; the model
                    // code is still matched exactly. Assembly.CreateInstance returns null when
                    // this assembly has no type of that name, so the cast yields null and the
                    // method returns null.
                    meter = (Meter)typeof(DeviceFactory).Assembly.CreateInstance("CSeries1000.S1000",
                       true,
                       System.Reflection.BindingFlags.Default,
                       null,
                       args,
                       null,
                       null);
                    break;
                case "C3000":
                case "R3100":
                case "R4100":
                case "R4500":
                    meter = (Meter)typeof(DeviceFactory).Assembly.CreateInstance("CSeriesC3000.C3000",
                       true,
                       System.Reflection.BindingFlags.Default,
                       null,
                       args,
                       null,
                       null);
                    break;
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
                case "SR3000":
                case "SR4000":
                case "HRC6000":
                case "SR1000":
                case "F1500":
                    meter = (Meter)typeof(DeviceFactory).Assembly.CreateInstance("CSeriesC3000E.C3000E",
                       true,
                       System.Reflection.BindingFlags.Default,
                       null,
                       args,
                       null,
                       null);
                    break;
                case "AR7000":
                case "C7000":
                case "AR7500":
                    meter = (Meter)typeof(DeviceFactory).Assembly.CreateInstance("CSeriesR7.R7000",
                       true,
                       System.Reflection.BindingFlags.Default,
                       null,
                       args,
                       null,
                       null);
                    break;
                case "R3000":
                case "R4000":
                    meter = (Meter)typeof(DeviceFactory).Assembly.CreateInstance("CSeriesR3000.R3000",
                       true,
                       System.Reflection.BindingFlags.Default,
                       null,
                       args,
                       null,
                       null);
                    break;
                case "R5000":
                    meter = (Meter)typeof(DeviceFactory).Assembly.CreateInstance("CSeriesR5000.R5000",
                       true,
                       System.Reflection.BindingFlags.Default,
                       null,
                       args,
                       null,
                       null);
                    break;

                // Any unlisted code, including a null one, stops creation here with an exception.
                default:
                    throw new Exception("无法识别的仪表型号代码：" + info.viewModMeterInfo.MeterName);
            }
            return meter;
        }
    }
}
