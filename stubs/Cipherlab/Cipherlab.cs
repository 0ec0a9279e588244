// Stand-in for the CipherLab SystemAPI (SystemCE_Net.dll; a device SDK, not available on the
// desktop): only the members 006 calls, directly and by reflection.
// A run plays the terminal: Member.SerialNumber is the serial the terminal reports (null: no such
// terminal) and Member.BatteryLevel its battery level.
using System;

namespace Cipherlab.SystemAPI
{
    public class Member
    {
        public static string SerialNumber;
        public static int BatteryLevel = 100;

        public struct SysInfo
        {
            public string SerialNum;
        }

        public struct BklCtl
        {
            public uint usebattery;
        }

        public static int GetSysInfo(ref SysInfo info)
        {
            if (SerialNumber == null)
                throw new InvalidOperationException("No CipherLab terminal.");
            info.SerialNum = SerialNumber;
            return 0;
        }

        public static int GetBacklightCTL(ref BklCtl control)
        {
            control.usebattery = (uint)BatteryLevel;
            return 0;
        }
    }
}
