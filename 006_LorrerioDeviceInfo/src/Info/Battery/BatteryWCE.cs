/*
 * Reads the battery charge percent through the Windows CE power status call. Value fills a new
 * status block on each call. It returns the block's BatteryLifePercent when the call returns 1,
 * and 0 otherwise.
 */
using System.Runtime.InteropServices;

namespace Lorrerio.DeviceInfo.Info.Battery
{
    public class BatteryWCE : IBattery
    {
        /// <summary>
        /// The status argument is a class, so it is passed as a pointer to the block that the call
        /// fills; Value always passes false for fUpdate.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetSystemPowerStatusEx")]
        private static extern uint GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

        // Summary description for SYSTEM_POWER_STATUS_EX.
        [StructLayout(LayoutKind.Explicit, Size = 24, CharSet = CharSet.Auto)]
        public class SYSTEM_POWER_STATUS_EX
        {
            /// <summary>
            /// Explicit offsets fix the 24-byte layout: four bytes at offsets 0 to 3, uints at 4
            /// and 8, four bytes at 12 to 15, and uints at 16 and 20.
            /// </summary>
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(0)]
            public byte ACLineStatus;
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(1)]
            public byte BatteryFlag;
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(2)]
            public byte BatteryLifePercent;
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(3)]
            public byte Reserved1;
            [MarshalAs(UnmanagedType.U4)]
            [FieldOffset(4)]
            public uint BatteryLifeTime;
            [MarshalAs(UnmanagedType.U4)]
            [FieldOffset(8)]
            public uint BatteryFullLifeTime;
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(12)]
            public byte Reserved2;
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(13)]
            public byte BackupBatteryFlag;
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(14)]
            public byte BackupBatteryLifePercent;
            [MarshalAs(UnmanagedType.I1, SizeConst = 1)]
            [FieldOffset(15)]
            public byte Reserved3;
            [MarshalAs(UnmanagedType.U4)]
            [FieldOffset(16)]
            public uint BackupBatteryLifeTime;
            [MarshalAs(UnmanagedType.U4)]
            [FieldOffset(20)]
            public uint BackupBatteryFullLifeTime;
        }

        public int Value()
        {
            // Starts at 0 so that a failed call reports 0 percent rather than a partly filled
            // reading.
            int value = 0;

            SYSTEM_POWER_STATUS_EX status = new SYSTEM_POWER_STATUS_EX();

            uint res = GetSystemPowerStatusEx(status, false);

            // Any result other than 1 leaves value at 0. A BatteryLifePercent of 87 returns 87,
            // and 255, the Windows value for an unknown charge, passes through unchanged.
            if (res == 1)
            {
                value = status.BatteryLifePercent;
            }

            return value;
        }
    }
}
