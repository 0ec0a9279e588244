using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Zalvolia.Urzadzenia
{
    class Argox
    {
        public static String DeviceType = "PA60";
        #region HAL API Declares & Types

        private static Int32 METHOD_BUFFERED = 0;
        private static Int32 FILE_ANY_ACCESS = 0;
        private static Int32 FILE_DEVICE_HAL = 0x00000101;

        private const Int32 ERROR_NOT_SUPPORTED = 50;
        private const Int32 ERROR_INSUFFICIENT_BUFFER = 122;

        //CTL_CODE(FILE_DEVICE_HAL, 21, METHOD_BUFFERED, FILE_ANY_ACCESS)
        private static Int32 IOCTL_HAL_GET_DEVICEID = (FILE_DEVICE_HAL << 16) | (FILE_ANY_ACCESS << 14) | (21 << 2) | METHOD_BUFFERED;

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern Boolean KernelIoControl(Int32 dwIoControlCode, IntPtr lpInBuf, Int32 nInBufSize, Byte[] lpOutBuf, Int32 nOutBufSize, ref Int32 lpBytesReturned);

        #endregion

        #region Public Methods

        public String GetSerialNumber()
        {
            return GetDeviceID();
        }

        private String GetDeviceID()
        {
            String strSerialNumber = String.Empty;
            try
            {
                // 0x14 is 20 bytes, room for five 32-bit header fields; the kernel call reports
                // the full size it needs if the ID does not fit.
                Byte[] OutputBuffer = new Byte[0x14];
                Int32 BytesReturned;

                Boolean success = false;

                Int32 OutSize = OutputBuffer.Length;

                // The first four bytes carry the buffer size to the kernel call, so they must be
                // rewritten whenever the buffer is replaced.
                BitConverter.GetBytes(OutSize).CopyTo(OutputBuffer, 0);

                BytesReturned = 0;
                // Repeats only after a too-small buffer; any other failure leaves by throwing, so
                // the loop cannot spin on a persistent error.
                while (!success)
                {
                    if (KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, OutputBuffer, OutSize, ref BytesReturned))
                    {
                        //No error so assume data is all there.
                        success = true;
                    }
                    else
                    {
                        // Read straight after the call, because SetLastError is set on the import
                        // and a later native call could overwrite it.
                        Int32 error = Marshal.GetLastWin32Error();
                        switch (error)
                        {
                            case ERROR_NOT_SUPPORTED:
                                //This indicates that this message is not support on this platform.
                                // This is a permanent so just throw it.
                                //We don't need to clean up here as no memory
                                // has been allocated yet!
                                throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device",
                                    new Win32Exception(error));
                            case ERROR_INSUFFICIENT_BUFFER:
                                // On this error the first four bytes hold the size required, which
                                // becomes the next buffer length.
                                OutSize = BitConverter.ToInt32(OutputBuffer, 0);
                                //Allocate new buffer of the required size.
                                OutputBuffer = new Byte[OutSize];
                                // The new buffer starts zeroed, so its size field has to be
                                // written again before the retry.
                                BitConverter.GetBytes(OutSize).CopyTo(OutputBuffer, 0);
                                break;
                            default:
                                //In this case, we don't know what the error is so just report it and 
                                // throw the Win32 error code.
                                throw new Win32Exception(error, "Unexpected error");
                        }
                    }
                }

                //
                // Device ID is a binary blob. Need to know start address
                // and length to be able to convert it to string.
                //

                //We will convert the device id directly from the buffer here
                uint iA, iB;
                // The fields at bytes 12 and 16 give the start offset and length of the ID within
                // the same buffer.
                iA = BitConverter.ToUInt32(OutputBuffer, 12);
                iB = BitConverter.ToUInt32(OutputBuffer, 16);
                // Embedded NUL bytes are removed so the result holds only printable characters.
                strSerialNumber = new ASCIIEncoding().GetString(OutputBuffer, (int)iA, (int)iB).Replace("\0", "");
            }
            catch
            {
                // Any failure, including an unsupported call or an offset outside the buffer, ends
                // as an empty string, so callers must treat empty as "no ID".
                strSerialNumber = String.Empty;
            }

            return strSerialNumber;
        }

        #endregion
    }
}
