using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Velrara.API
{
    /// <summary>
    /// Provides access to the unmanaged data for the managed classes. Most methods
    /// are the equivalent of their unmodified API counterparts but return (in many
    /// cases) CLR objects that can be more readily used in a .Net application.
    /// </summary>
    internal class DecodeWrapApi
    {
        /// <summary>
        /// Character capacity of the friendly-name buffer and the nMaxLen passed with it.
        /// </summary>
        public const int MaxStringLength = 256;

        /**
        ****************************************************************************
        Parameter Methods
        ****************************************************************************
        */
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGetParam")]
        public static extern int Unmanaged_GetParam(int index);

        /// <summary>
        /// The parameter and wedge functions take no device handle. SizeParamIndex = 1 takes the
        /// element count from paramCount, and In/Out copies the native writes back into the managed
        /// array of two-int DecodeParam elements.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGetParams")]
        public static extern bool Unmanaged_GetParams(
            [In,
            Out,
            MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)]
            DecodeParam[] paramArray,
            int paramCount
        );

        /// <summary>
        /// Decode.SetParam documents that SetParams must follow before the device actually changes.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeSetParam")]
        public static extern bool Unmanaged_SetParam(int index, int val);

        /// <summary>
        /// Same array marshaling as GetParams. Decode always passes the array's own length as
        /// paramCount.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeSetParams")]
        public static extern bool Unmanaged_SetParams(
            [In,
            Out,
            MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)]
            DecodeParam[] paramArray,
            int paramCount);

        /// <summary>
        /// Returns a pointer-sized value that Decode.TestParams widens to long.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeTestParams")]
        public static extern IntPtr Unmanaged_DecodeTestParams(
            [In,
            Out,
            MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)]
            DecodeParam[] paramArray,
            int paramCount);

        /// <summary>
        /// Each element is a three-int DecodeParamLimit. Results come back through the In/Out
        /// array.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGetParamLimits")]
        public static extern bool Unmanaged_GetParamLimits(
            [In,
            Out,
            MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)]
            DecodeParamLimit[] paramArray,
            int paramCount);

        /**
        ****************************************************************************
        Wedge Methods
        ****************************************************************************
        */
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGetWedge")]
        public static extern bool Unmanaged_DecodeGetWedge(int inputType);

        /// <summary>
        /// inputType takes WedgeType bits. enable is marshaled as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeSetWedge")]
        public static extern bool Unmanaged_DecodeSetWedge(int inputType, bool enable);

        /**
        ****************************************************************************
        DecodeOpen API Methods
        ****************************************************************************
        */
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGetDeviceCaps")]
        public static extern int Unmanaged_DecodeGetDeviceCaps(
            IntPtr hFile);

        /// <summary>
        /// Fixed at 9 entries. Decode.EnumDevices allocates exactly 9, and DecodeHandle maps entry
        /// i to "DCD(i+1):".
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeEnumDevices")]
        public static extern bool Unmanaged_DecodeEnumDevices(
            [Out,
            MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeConst = 9)]
            int[] deviceCaps);

        /// <summary>
        /// inputType takes DecodeInputType bits, and timeout is in milliseconds.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeSoftTrigger")]
        public static extern bool Unmanaged_DecodeSoftTrigger(
            IntPtr hFile,
            int inputType,
            int timeout);

        [DllImport("decodeApi.dll", EntryPoint = "DecodePostRequestWait")]
        public static extern int Unmanaged_DecodePostRequestWait(
            IntPtr hFile,
            int reqType);

        [DllImport("decodeApi.dll", EntryPoint = "DecodePostRequestEvent")]
        public static extern int Unmanaged_DecodePostRequestEvent(
            IntPtr hFile,
            int reqType,
            IntPtr hEvent);

        /// <summary>
        /// hEventRead is signaled on a good read and hEventTimeout on a timeout. Returns the
        /// request ID, or -1 on failure, as DecodeEvent checks.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodePostRequestEventEx")]
        public static extern int Unmanaged_DecodePostRequestEventEx(
            IntPtr hFile,
            int reqType,
            IntPtr hEventRead,
            IntPtr hEventTimeout);

        [DllImport("decodeApi.dll", EntryPoint = "DecodePostRequestMsg")]
        public static extern int Unmanaged_DecodePostRequestMsg(
            IntPtr hFile,
            int reqType,
            IntPtr hWnd,
            uint uMsg);

        [DllImport("decodeApi.dll", EntryPoint = "DecodePostRequestMsgEx")]
        public static extern int Unmanaged_DecodePostRequestMsgEx(
            IntPtr hFile,
            int reqType,
            IntPtr hWnd,
            uint uMsgRead,
            uint uMsgTimeout);

        /// <summary>
        /// Releases a request returned by one of the PostRequest functions.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeCancelRequest")]
        public static extern bool Unmanaged_DecodeCancelRequest(
            IntPtr hFile,
            int reqID);

        /// <summary>
        /// strLen points to an int that receives the label length, and nMaxLen 0 only asks for that
        /// length. lpString is passed as the output buffer, and codeID receives the symbology.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeReadString", CharSet = CharSet.Unicode)]
        public static extern int Unmanaged_DecodeReadString(
            IntPtr hFile,
            int reqID,
            IntPtr strLen,
            string lpString,
            int nMaxLen,
            ref CodeId codeID);

        [DllImport("decodeApi.dll", EntryPoint = "DecodeFlushData")]
        public static extern bool Unmanaged_DecodeFlushData(
            IntPtr hFile);

        /// <summary>
        /// DecodeHandle passes MaxStringLength both as the StringBuilder capacity and as nMaxLen.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGetFriendlyName")]
        public static extern bool Unmanaged_DecodeGetFriendlyName(
            IntPtr hFile,
            IntPtr strLen,
            StringBuilder lpString,
            int nMaxLen);

        /// <summary>
        /// beepType takes a DecodeGoodReadBeepType value cast to uint.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGoodRead")]
        public static extern bool Unmanaged_DecodeGoodRead(
            uint beepType);

        /// <summary>
        /// Takes no device handle.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeSoftTriggerStop")]
        public static extern bool Unmanaged_DecodeSoftTriggerStop();

        /// <summary>
        /// Returned directly as CodeId, so codes without a named member come through as plain
        /// numbers.
        /// </summary>
        [DllImport("decodeApi.dll", EntryPoint = "DecodeGetCodeID")]
        public static extern CodeId Unmanaged_DecodeGetCodeID(
            IntPtr hFile,
            int reqID);
    } // End of internal class DecodeWrapApi



    // -----------------------------------------------
    // APIs
    // -----------------------------------------------

    /// <summary>
    /// Provides access to the functions that instruct the physical decoding devices.
    /// </summary>
    /// <remarks>
    /// Decoders can be used in several modes. They can be polling the device, using
    /// interrupts to notify when a scan event occurs, or using messages (or Windows
    /// events) to notify the application when a scan event occurs.
    /// </remarks>
    public sealed class Decode
    {
        /// <summary>
        /// Return the value corresponding to specific decoder parameter index (unsigned integer).
        /// </summary>
        /// <param name="index">The decoder parameter index.</param>
        /// <returns></returns>
        public static int GetParam(
            int index
            )
        {
            // Not tied to an open DecodeHandle, since the native parameter functions take no
            // handle.
            return DecodeWrapApi.Unmanaged_GetParam(index);
        }

        /// <summary>
        /// Return several decoder parameter indexes and values.
        /// </summary>
        /// <param name="paramArray">A zero-based array of parameter structures.</param>
        /// <returns></returns>
        /// <remarks>
        /// This method sequentially sets the index and the ret members of the paramArray
        /// elements, where ret is the value of index upon return from the function.
        /// </remarks>
        public static bool GetParams(
            DecodeParam[] paramArray
            )
        {
            // A null array throws NullReferenceException here, before any native call. The whole
            // array is sent and its elements are overwritten in place.
            return DecodeWrapApi.Unmanaged_GetParams(paramArray, paramArray.Length);
        }

        /// <summary>
        /// Set a specific decoder parameter index to a given value.
        /// </summary>
        /// <param name="index">The decoder parameter index.</param>
        /// <param name="val">The value corresponding to the index to use.</param>
        /// <returns></returns>
        /// <remarks>
        /// This function does not immediately modify Velrara Scanning, Inc. decoders.
        /// Decode.SetParams must be called to actually update the device.
        /// </remarks>
        public static bool SetParam(
            int index,
            int val
            )
        {
            return DecodeWrapApi.Unmanaged_SetParam(index, val);
        }

        /// <summary>
        /// Set a several decoder parameter indexes to its associated values.
        /// When the function returns, all previous settings will be lost and
        /// replaced with the new values.
        /// </summary>
        /// <param name="paramArray">A zero-based array of parameter structures.</param>
        /// <returns></returns>
        public static bool SetParams(
            DecodeParam[] paramArray
            )
        {
            // Every element is sent. Length supplies the count the marshaler uses.
            return DecodeWrapApi.Unmanaged_SetParams(paramArray, paramArray.Length);
        }

        /// <summary>
        /// Send sets of decoder commands to the reader to test.
        /// </summary>
        /// <param name="paramArray">A zero-based array of parameter structures.</param>
        /// <returns>The return class contains a count of the number of indexes set
        /// and the value, if any, where the function failed.</returns>
        public static long TestParams(
            DecodeParam[] paramArray
            )
        {
            // On a 32-bit device ToInt64 sign-extends the result, so a value with the top bit set
            // comes back negative.
            return DecodeWrapApi.Unmanaged_DecodeTestParams(paramArray, paramArray.Length).ToInt64();
        }

        /// <summary>
        /// Get the minimum and maximum values for a set of decoder parameters.
        /// </summary>
        /// <param name="paramArray"></param>
        /// <returns></returns>
        public static bool GetParamLimits(
            DecodeParamLimit[] paramArray
            )
        {
            return DecodeWrapApi.Unmanaged_GetParamLimits(paramArray, paramArray.Length);
        }

        /// <summary>
        /// Retrieve the Enable / Disable status of a specified Keyboard Wedge Input Type.
        /// </summary>
        /// <param name="inputType"></param>
        /// <returns></returns>
        public static bool GetWedge(
            WedgeType inputType
            )
        {
            return DecodeWrapApi.Unmanaged_DecodeGetWedge((int)inputType);
        }

        /// <summary>
        /// Configure the Keyboard Wedge Input Types Enable / Disable control settings.
        /// This user-defined method allow you to specify which of the various Keyboard
        /// Wedge Input types are configured as Enabled and which are Disabled.
        /// </summary>
        /// <param name="inputType"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public static bool SetWedge(
            WedgeType inputType,
            bool enable
            )
        {
            return DecodeWrapApi.Unmanaged_DecodeSetWedge((int)inputType, enable);
        }

        /// <summary>
        /// Play the specified good read or tag beep type.
        /// </summary>
        /// <param name="beepType">
        /// One of the following:
        ///     DECODE_GOODREAD_LABELREAD, DECODE_GOODREAD_TAGREAD,
        ///	DECODE_GOODREAD_TAGWRITE, DECODE_GOODREAD_TAGWRITEFAILED
        /// </param>
        /// <returns></returns>
        public static bool PlayGoodReadBeep(
            DecodeGoodReadBeepType beepType
            )
        {
            return DecodeWrapApi.Unmanaged_DecodeGoodRead((uint)beepType);
        }

        /// <summary>
        /// Enumerate the available decoding devices.
        /// </summary>
        /// <returns>The return buffer contains the number of devices available provided there is enough
        /// space.</returns>
        public static DecodeDeviceCap[] EnumDevices()
        {
            // Returns null when the native call fails. Otherwise it always returns 9 entries in
            // device order, with entry i belonging to "DCD(i+1):".
            int[] enumDevices = new int[9];
            DecodeDeviceCap[] deviceCaps = null;
            if (DecodeWrapApi.Unmanaged_DecodeEnumDevices(enumDevices))
            {
                deviceCaps = new DecodeDeviceCap[9];
                for (int i = 0; i < enumDevices.Length; i++)
                {
                    deviceCaps[i] = (DecodeDeviceCap)enumDevices[i];
                }
            }
            return deviceCaps;
        }
    } // End of public sealed class Decode
} // End of namespace Velrara.API
