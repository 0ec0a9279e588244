/*
 * Reads a hardware device ID through the kernel HAL ioctl and formats part of it as the serial
 * number. Any failure, including an exception from the P/Invoke call, yields an empty string, so
 * ShouldUse rejects the device.
 */
using System;
using Lorrerio.DeviceInfo.Info.Scanner;
using System.Runtime.InteropServices;
using System.Text;

namespace Lorrerio.DeviceInfo.Info
{
    class WinMobileDevice : Device
    {
        private const int ERROR_NOT_SUPPORTED = 50;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        //from wince ( winioctl.h )
        private static int FILE_ANY_ACCESS = 0;
        private static int FILE_DEVICE_HAL = 0x00000101;
        private static int METHOD_BUFFERED = 0;
        /// <summary>
        /// Static fields initialize in textual order, so this must stay below the three values it
        /// combines: 0x101&lt;&lt;16 | 0&lt;&lt;14 | 21&lt;&lt;2 | 0 = 0x01010054.
        /// </summary>
        private static int IOCTL_HAL_GET_DEVICEID =
            ((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((21) << 2) | (METHOD_BUFFERED);

        //coredll.dll function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, Int32 nInBufSize,
            byte[] lpOutBuf, Int32 nOutBufSize, ref Int32 lpBytesReturned);

        public WinMobileDevice()
        {
            Type = DeviceType.Noname;
            Scanner = new ScannerEmpty();
        }

        public override string SerialNumber()
        {
            return GetDeviceIDWinMobile();
        }

        private static string GetDeviceIDWinMobile()
        {
            try
            {
                byte[] outbuf = new byte[512];
                int outsize = outbuf.Length;
                int retsize = 0;

                // A failed call gives no serial number.
                if (!KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, outbuf, outsize, ref retsize))
                    return String.Empty;

                global::System.Text.StringBuilder builder = new global::System.Text.StringBuilder();
                // Only bytes 20 to 27 are used, each as unpadded hex, so the length varies: bytes
                // 0x0A and 0x3F give "A3F".
                for (int i = 20; i < 28; ++i)
                    builder.Append(string.Format("{0:X}", outbuf[i]));

                return builder.ToString();
             }
            catch
            {
                return String.Empty;
            }
        }
    }
}
