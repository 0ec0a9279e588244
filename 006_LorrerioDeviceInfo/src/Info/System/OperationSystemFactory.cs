/*
 * Detects whether the OS is Windows Mobile or plain Windows CE by asking coredll's
 * SystemParametersInfoW for the platform type string.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lorrerio.DeviceInfo.Info.System
{
    static class OperationSystemFactory
    {
        [DllImport("Coredll.dll", CharSet = CharSet.Unicode, EntryPoint = "SystemParametersInfoW", SetLastError = false)]
        static extern int SystemParametersInfo4Strings(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

        public static OperationSystem GetTypeOS()
        {
            var result = OperationSystem.Unknown;
            StringBuilder platform = new StringBuilder(50);
            const uint SPI_GETPLATFORMTYPE = 257;

            // The 50-character capacity is passed as the buffer size. A zero return leaves
            // Unknown; on success, "PocketPC" in any letter case maps to WindowsMobile and any
            // other platform string maps to WindowsCE.
            if (SystemParametersInfo4Strings(SPI_GETPLATFORMTYPE, (uint)platform.Capacity, platform, 0) > 0)
            {
                if (platform.ToString().ToUpper().Equals("POCKETPC"))
                    result = OperationSystem.WindowsMobile;
                else
                    result = OperationSystem.WindowsCE;
            }
            return result;
        }
    }
}
