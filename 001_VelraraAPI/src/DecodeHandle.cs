using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace Velrara.API
{
    /// <summary>
    /// Provides an interface to access the targeted decoding device.
    /// </summary>
    /// <remarks>DecodeHandle objects represent managed devices on the host machine. All unmanged
    /// resources used from this class are properly released upon class closure (Dispose).</remarks>
    public sealed class DecodeHandle : IDisposable
    {
        private IntPtr hFile;
        private bool disposed;

        internal IntPtr Handle
        {
            get
            {
                return hFile;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecodeHandle"/> class for
        /// the associated decoding device.
        /// </summary>
        /// <param name="dcdNumber">The number of the designated decoding device.</param>
        public DecodeHandle(
            int dcdNumber
            )
        {
            // Example: dcdNumber 2 opens "DCD2:".
            string sDcd = "DCD" + dcdNumber + ":";
            // Share mode 0 requests exclusive access to the device.
            this.hFile = WinCEApi.Win32_CreateFile(
                sDcd,
                3,
                0,  // no sharing
                IntPtr.Zero,
                3,  // OPEN_EXISTING
                0,
                IntPtr.Zero
                );
            if (this.hFile == new IntPtr(WinCEApi.INVALID_HANDLE_VALUE))
            {
                throw new DecodeException("Unable to open a handle to the decoding device.");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecodeHandle"/> class for
        /// the associted decoding device.
        /// </summary>
        /// <param name="deviceType">The requested device type.</param>
        public DecodeHandle(
            DecodeDeviceCap deviceType
            )
        {
            // Picks the first enumerated device whose capability bits include every requested bit.
            // Entry i maps to "DCD(i+1):", so a match at index 0 opens "DCD1:". A deviceType of
            // zero matches the first entry.
            int dcd = 0;
            string sDcd = "";
            DecodeDeviceCap[] devices = Decode.EnumDevices();
            for (dcd = 0; devices != null && dcd < devices.Length; dcd++)
            {
                if ((devices[dcd] & deviceType) == deviceType)
                {
                    break;
                }
            }
            // A failed enumeration (null) and a search with no match both end in DecodeException.
            if (devices != null && dcd < devices.Length)
            {
                sDcd = "DCD" + (dcd + 1) + ":";
                this.hFile = WinCEApi.Win32_CreateFile(
                    sDcd,
                    3,
                    0,  // no sharing
                    IntPtr.Zero,
                    3,  // OPEN_EXISTING
                    0,
                    IntPtr.Zero
                    );
                if (this.hFile == new IntPtr(WinCEApi.INVALID_HANDLE_VALUE))
                {
                    throw new DecodeException("Unable to open a handle to the decoding device.");
                }
            }
            else
            {
                throw new DecodeException("Unable to open a handle to the decoding device.");
            }
        }

        /// <summary>
        /// Read the decoder device capabilities.
        /// </summary>
        /// <returns></returns>
        public DecodeDeviceCap GetDeviceCaps()
        {
            return (DecodeDeviceCap)DecodeWrapApi.Unmanaged_DecodeGetDeviceCaps(this.hFile);
        }

        /// <summary>
        /// Retrieve the friendly name of the decoding device.
        /// </summary>
        /// <returns>A string that contains the friendly name.</returns>
        /// <remarks>The friendly name is intended for user interface purposes.</remarks>
        public string GetFriendlyName()
        {
            // Room for MaxStringLength characters, and the same limit is passed as nMaxLen. hTemp
            // receives the length from the native side.
            StringBuilder sb = new StringBuilder(DecodeWrapApi.MaxStringLength);
            IntPtr hTemp = WinCEApi.AllocHLocal(sizeof(int));
            GCHandle gch = GCHandle.Alloc(hTemp, GCHandleType.Pinned);
            bool bRet = false;

            try
            {
                bRet = DecodeWrapApi.Unmanaged_DecodeGetFriendlyName(this.hFile, hTemp, sb, DecodeWrapApi.MaxStringLength);
            }
            finally
            {
                gch.Free();
                WinCEApi.FreeHLocal(hTemp);
            }

            // Any failure yields String.Empty rather than an exception.
            if (bRet)
            {
                return sb.ToString();
            }
            else
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// Turn on the decoding hardware on the targeted decoding device.
        /// </summary>
        /// <param name="inputType">The decoding device type.</param>
        /// <param name="timeoutMilliseconds">The timeout to stop the the decode attempts in milliseconds.</param>
        /// <returns>true for success; false for failure.</returns>
        /// <remarks>SoftTrigger is a temporary hardware turn-on can be used in applications
        /// where the decoder can never actually receive a barcode (such as during autocalibration).
        /// Decode events are not normally generated when a SoftTrigger is used.</remarks>
        public bool SoftTrigger(
            DecodeInputType inputType,
            int timeoutMilliseconds
            )
        {
            return DecodeWrapApi.Unmanaged_DecodeSoftTrigger(this.hFile, (int)inputType, timeoutMilliseconds);
        }

        /// <summary>
        /// Stop the soft trigger.
        /// </summary>
        /// <returns>true for success; false for failure.</returns>
        /// <remarks>Use SoftTriggerStop to terminate a continuous soft trigger.</remarks>
        public bool SoftTriggerStop()
        {
            return DecodeWrapApi.Unmanaged_DecodeSoftTriggerStop();
        }

        /// <summary>
        /// Synchronously waits for a user trigger and decodes the data.
        /// </summary>
        /// <param name="reqType">The type of decode request.</param>
        /// <returns>The request ID.</returns>
        public int PostRequestWait(
            DecodeRequest reqType
            )
        {
            return DecodeWrapApi.Unmanaged_DecodePostRequestWait(this.hFile, (int)reqType);
        }

        /// <summary>
        /// Asynchronously waits for a user trigger and decodes the data.
        /// Upon receiving a trigger, a single message is posted to the user window.
        /// </summary>
        /// <param name="reqType">The type of decode request.</param>
        /// <param name="wnd">The window where store the message.</param>
        /// <param name="uMsg">The callback window message to post on receipt of a decode event.</param>
        /// <returns>The request ID.</returns>
        public int PostRequestMsg(
            DecodeRequest reqType,
            MessageWindow wnd,
            uint uMsg
            )
        {
            // The message goes to the MessageWindow's handle, so the window must outlive the
            // pending request.
            return DecodeWrapApi.Unmanaged_DecodePostRequestMsg(this.hFile, (int)reqType, wnd.Hwnd, uMsg);
        }

        /// <summary>
        /// Asynchronously waits for a user trigger and decodes the data.
        /// Upon receiving a trigger, the uDataMsg is posted to the user window.
        /// </summary>
        /// <param name="reqType">The type of decode request.</param>
        /// <param name="wnd">The window where store the message.</param>
        /// <param name="uDataMsg">The callback window message to post on receipt of a decode event.</param>
        /// <param name="uTimeoutMsg">The callback window message to post on receipt of discard event.</param>
        /// <returns></returns>
        public int PostRequestMsgEx(
            DecodeRequest reqType,
            MessageWindow wnd,
            uint uDataMsg,
            uint uTimeoutMsg
            )
        {
            return DecodeWrapApi.Unmanaged_DecodePostRequestMsgEx(this.hFile, (int)reqType, wnd.Hwnd, uDataMsg, uTimeoutMsg);
        }

        /// <summary>
        /// Stop the pending decode event request.
        /// </summary>
        /// <param name="reqID">Reuqest ID of the pending request.</param>
        /// <returns>true for success; false for failure.</returns>
        /// <remarks>If a request is canceled, all resources associated with the request are freed.</remarks>
        public bool CancelRequest(
            int reqID
            )
        {
            return DecodeWrapApi.Unmanaged_DecodeCancelRequest(this.hFile, reqID);
        }

        /// <summary>
        /// Read the decoded string.
        /// </summary>
        /// <param name="reqID">The request ID.</param>
        /// <param name="codeID">The output variable to hold the symbology type of the label decoded.</param>
        /// <returns>A string containing the label data.</returns>
        /// <remarks>
        /// <para>The reqID is returned from the PostRequest methods.</para>
        /// <para> On a successful return, the corresponding request is freed and cannot be used again.
        /// If the return is empty, retry the readagain.</para>
        /// </remarks>
        public string ReadString(
            int reqID,
            ref CodeId codeID
            )
        {
            // Two native calls. The first, with a maximum length of 0, only reports the label
            // length into hTemp. The second passes a string of exactly that length as the buffer
            // for the data, along with codeID for the symbology.
            string strData = String.Empty;

            IntPtr hTemp = WinCEApi.AllocHLocal(sizeof(int));
            GCHandle gch = GCHandle.Alloc(hTemp, GCHandleType.Pinned);

            // Starting from zero means that if the first call reports nothing, the length stays 0,
            // the second call gets an empty buffer, and an empty string is returned.
            Marshal.WriteInt32(hTemp, 0);
            try
            {
                DecodeWrapApi.Unmanaged_DecodeReadString(this.hFile, reqID, hTemp, strData, 0, ref codeID);
                int length = Marshal.ReadInt32(hTemp);
                strData = new String('\0', length);
                DecodeWrapApi.Unmanaged_DecodeReadString(this.hFile, reqID, hTemp, strData, length, ref codeID);
            }
            finally
            {
                gch.Free();
                WinCEApi.FreeHLocal(hTemp);
            }
            return strData;
        }

        public string ReadString(int reqID)
        {
            // The symbology is discarded. NoData is only the starting value.
            CodeId codeID = CodeId.NoData;
            return ReadString(reqID, ref codeID);
        }

        /// <summary>
        /// Clears internal buffers on the decoding device matching this handle.
        /// </summary>
        /// <returns>true if successful; otherwise false.</returns>
        public bool FlushData()
        {
            return DecodeWrapApi.Unmanaged_DecodeFlushData(this.hFile);
        }

        /// <summary>
        /// Get the lype of label decoded per request
        /// </summary>
        /// <param name="reqID">The request ID.</param>
        /// <returns>The symbology (code ID) of the decoded label.</returns>
        public CodeId GetCodeId(int reqID)
        {
            return DecodeWrapApi.Unmanaged_DecodeGetCodeID(this.hFile, reqID);
        }

        /// <summary>
        /// Maintains the life-cycle of the class.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            // Take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time
            GC.SuppressFinalize(this);
        } // End of public void Dispose()

        /// <summary>
        /// Handles the actual handle clean-up.
        /// </summary>
        /// <param name="disposing">Specifies if we are clearing the managed resources as well</param>
        private void Dispose(
            bool disposing
            )
        {
            // Free unmanaged resources
            if (!this.disposed)
            {
                if (this.hFile != IntPtr.Zero)
                {
                    WinCEApi.Win32_CloseHandle(this.hFile);
                }
                // Set even when no handle was opened, so repeated Dispose calls do nothing.
                this.disposed = true;
            }
        } // End of private void Dispose(Boolean disposing)
    } // End of public sealed class DecodeHandle : IDisposable
} // End of namespace Velrara.API
