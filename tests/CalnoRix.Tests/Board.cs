using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CalnoRix.Tests
{
    /// <summary>What the board stand-in of stubs/ was told, read from its trace.</summary>
    static class Board
    {
        static readonly string TracePath = Path.Combine(Path.GetTempPath(), "calnorix-trace-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".log");

        /// <summary>Starts a fresh trace; Calls() gives the calls that follow.</summary>
        public static void StartTrace()
        {
            File.WriteAllText(TracePath, "");
            Environment.SetEnvironmentVariable("CALNORIX_TRACE", TracePath);
        }

        public static string[] Calls()
        {
            return File.ReadAllLines(TracePath);
        }

        /// <summary>Pumps this thread's messages until the condition holds or the time is up.</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }
    }
}
