using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace ObdaVik.Start
{
    /// <summary>
    /// Entry of the two programs. Their Program classes are compiled into ObdaVik.Core together with
    /// the forms that use them, so each exe enters its program's Main there.
    /// </summary>
    static class Start
    {
        [STAThread]
        static void Main(string[] args)
        {
#if ACQUISITION
            Type program = Type.GetType("ObdaVik.Program, ObdaVik.Core", true);
#else
            Type program = Type.GetType("ObdaVik.WinForm.Program, ObdaVik.Core", true);
#endif
            try
            {
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                    .Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}
