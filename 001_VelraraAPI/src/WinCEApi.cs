using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Velrara.API
{
    /// <summary>
    /// Access unmanaged Win32 APIs.
    /// </summary>
    internal class WinCEApi
    {
        // Win32 constants
        public const long ERROR_SUCCESS = 0x00000000;
        public const int INVALID_HANDLE_VALUE = -1;
        public const uint WAIT_OBJECT_0 = 0x00;
        public const uint WAIT_ABANDONED = 0x080;
        public const uint WAIT_ABANDONED_0 = 0x080;
        public const uint WAIT_FAILED = 0xFFFFFFFF;
        public const uint INFINITE = 0xFFFFFFFF;
        public const uint WAIT_TIMEOUT = 0x102;
        public const int DEVICEID_SIZE = 36;   // 18 WCHARs (16 GUID + wnull + device instance to achieve alignment)
        /// <summary>
        /// Function codes for EventModify. SetEvent, PulseEvent and ResetEvent below each pass one
        /// of these.
        /// </summary>
        public const int EVENT_PULSE = 1;
        public const int EVENT_RESET = 2;
        public const int EVENT_SET = 3;
        private const int LMEM_FIXED = 0x0000;
        private const int LMEM_MOVEABLE = 0x0002;
        private const int LMEM_ZEROINIT = 0x0040;
        /// <summary>
        /// Fixed and zero-filled, so the value LocalAlloc returns is a usable address and a fresh
        /// block reads as zeros.
        /// </summary>
        private const int LPTR = (LMEM_FIXED | LMEM_ZEROINIT);

        [DllImport("coredll.dll", EntryPoint = "CreateFile", SetLastError = true)]
        public static extern IntPtr Win32_CreateFile(
            string lpFileName,
            int dwDesiredAccess,
            int dwShareMode,
            IntPtr lpSecurityAttributes,
            int dwCreationDispostion,
            int dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        [DllImport("coredll.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        public static extern bool Win32_CloseHandle(
            IntPtr hObject);

        [DllImport("coredll.dll", EntryPoint = "CreateEvent", SetLastError = true)]
        public static extern IntPtr Win32_CreateEvent(
            IntPtr lpEventAttributes,
            [MarshalAs(UnmanagedType.Bool)]
            bool bManualReset,
            [MarshalAs(UnmanagedType.Bool)]
            bool bInitialState,
            string lpName);

        [DllImport("coredll.dll", EntryPoint = "WaitForSingleObject", SetLastError = true)]
        public static extern uint Win32_WaitForSingleObject(
            IntPtr hHandle,
            uint dwMilliseconds);

        /// <summary>
        /// hHandles must point to an unmanaged array of nCount handles. A zero bWaitAll returns as
        /// soon as one handle is signaled, with WAIT_OBJECT_0 plus that handle's index.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "WaitForMultipleObjects", SetLastError = true)]
        public static extern uint Win32_WaitForMultipleObjects(
            uint nCount,
            IntPtr hHandles,
            uint bWaitAll,
            uint dwMilliseconds);

        [DllImport("coredll.dll", EntryPoint = "EventModify", SetLastError = true)]
        private static extern int Win32_EventModify(
            IntPtr hEvent,
            uint function);

        [DllImport("coredll.dll", EntryPoint = "LocalAlloc", SetLastError = true)]
        private static extern IntPtr Win32_LocalAlloc(
            int uFlags,
            int uBytes);

        [DllImport("coredll.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr Win32_LocalFree(
            IntPtr hMem);

        [DllImport("coredll.dll", EntryPoint = "LocalReAlloc", SetLastError = true)]
        private static extern IntPtr Win32_LocalReAlloc(
            IntPtr hMem,
            int uBytes,
            int fuFlags);

        public static bool SetEvent(IntPtr hEvent)
        {
            // EventModify returns nonzero on success, which Convert.ToBoolean maps to true.
            return Convert.ToBoolean(WinCEApi.Win32_EventModify(hEvent, WinCEApi.EVENT_SET));
        }

        public static bool PulseEvent(IntPtr hEvent)
        {
            return Convert.ToBoolean(WinCEApi.Win32_EventModify(hEvent, WinCEApi.EVENT_PULSE));
        }

        public static bool ResetEvent(IntPtr hEvent)
        {
            return Convert.ToBoolean(WinCEApi.Win32_EventModify(hEvent, WinCEApi.EVENT_RESET));
        }


        /// <summary>
        /// A new local handle object from the local heap
        /// </summary>
        /// <param name="cb">The number of bytes to allocate</param>
        /// <returns>A handle to the newly allocated memory</returns>
        ///
        public static IntPtr AllocHLocal(int cb)
        {
            // Returns IntPtr.Zero when the heap cannot supply cb bytes. Otherwise the block is
            // zero-filled and can be written directly with Marshal.
            return Win32_LocalAlloc(LPTR, cb);
        }

        /// <summary>
        /// Free a local handle from the local heap
        /// </summary>
        /// <param name="hLocal">A handle to the local object</param>
        ///
        public static void FreeHLocal(IntPtr hLocal)
        {
            // A zero handle is ignored. LocalFree returns zero on success and the handle on
            // failure, so any nonzero result becomes a Win32Exception carrying the last error.
            if (!hLocal.Equals(IntPtr.Zero))
            {
                if (!IntPtr.Zero.Equals(Win32_LocalFree(hLocal)))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                hLocal = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Resize a local object on the local heap
        /// </summary>
        /// <param name="pv">A pointer to the original block</param>
        /// <param name="cb">The new size (in bytes) of the object</param>
        /// <returns>A handle to the reallocated memory object</returns>
        /// <remarks>If this method fails, an exception is thrown; the handle and
        /// pointer will remain valid at their original size</remarks>
        ///
        public static IntPtr ReAllocHLocal(IntPtr pv, int cb)
        {
            // Moveable lets the block be relocated, so the returned pointer can differ from pv.
            // Callers must switch to the returned value and stop using pv.
            IntPtr hLocalTemp = Win32_LocalReAlloc(pv, cb, LMEM_MOVEABLE);
            if (hLocalTemp.Equals(IntPtr.Zero))
            {
                // The pv pointer is still valid
                throw new OutOfMemoryException();
            }
            return hLocalTemp;
        }

        /// <summary>
        /// Retrieves the low-order word from the given 32-bit value.
        /// </summary>
        /// <param name="dwordValue">The 32-bit value from which the LOWORD value is to be retrieved.</param>
        /// <returns>The return type is 16 bits and specifies the word value of dword.</returns>
        public static int GetLowWord(int dwordValue)
        {
            // Example: 0x12345678 gives 0x5678.
            return (dwordValue & 0xffff);
        }

        /// <summary>
        /// The HIWORD macro retrieves the high-order word from the given 32-bit value.
        /// </summary>
        /// <param name="dwordValue">The 32-bit value from which the HIWORD value is to be retrieved.</param>
        /// <returns>The return type is 16 bits and specifies the high-order word of a double word (32 bits).</returns>
        public static int GetHighWord(int dwordValue)
        {
            // The mask undoes the sign extension of the arithmetic shift. 0x80000000 shifts to
            // 0xFFFF8000 and is masked to 0x8000, and 0x12345678 gives 0x1234.
            return ((dwordValue >> 16) & 0xffff);
        }

        /// <summary>
        /// Creates a 32-bit value from the specified word values.
        /// </summary>
        /// <param name="loValue">The low-order word of the new value.</param>
        /// <param name="hiValue">The high-order word of the new value.</param>
        /// <returns>A DWORD.</returns>
        public static int MakeDWord(short loValue, short hiValue)
        {
            // loValue is masked because a negative short sign-extends and would fill the high
            // word. Example: lo 0x5678 and hi 0x1234 give 0x12345678, while lo -1 and hi 1 give
            // 0x0001FFFF.
            return ((hiValue << 16) | (loValue & 0xffff));
        }
    }
}
