using System;
using System.IO;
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
            // The window program starts "<app>\Velmeto RT" with a backslash, which Mono does not
            // take as a folder separator: the application base becomes the folder above <app>, where
            // ObdaVik.Core and the other assemblies are not. They are looked up beside the exe.
            string dir = Path.GetDirectoryName(typeof(Start).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(dir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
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
