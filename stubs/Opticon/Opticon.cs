// Stand-in for the Opticon Sysctl library (a device SDK, not available on the desktop): only the
// members 006 calls. A run plays the terminal: SystemInfo.Serial is the serial the terminal
// reports (null: no such terminal).
using System;

namespace Opticon.Sysctl
{
    public class SystemInfo
    {
        public static string Serial;

        public string SerialNumber
        {
            get
            {
                if (Serial == null)
                    throw new InvalidOperationException("No Opticon terminal.");
                return Serial;
            }
        }
    }
}
