using System;
using System.Diagnostics;

namespace Toolkit
{
    public static class Helper
    {
        /// <summary>
        /// Writes a time-stamped line to the trace listeners.
        /// </summary>
        public static void Log(string message)
        {
            Trace.WriteLine(String.Format("{0:HH:mm:ss.fff} {1}", DateTime.Now, message));
        }
    }
}
