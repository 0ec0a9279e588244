using System;

namespace Zalvolia
{
     /// <summary>
     /// Mirrors the native Windows CE memory status structure, so field order and 32-bit types must
     /// stay as they are for marshalling to match the native layout.
     /// </summary>
     public struct MEMORYSTATUS
    {
        /// <summary>
        /// Size of this structure in bytes; set it before passing the structure to native code.
        /// </summary>
        public uint dwLength;
        /// <summary>
        /// Approximate percentage of memory in use, from 0 to 100.
        /// </summary>
        public uint dwMemoryLoad;
        public UInt32 dwTotalPhys; //This member specifies the total amount of physical memory, in bytes.
        public UInt32 dwAvailPhys; //This member specifies the amount of available physical memory, in bytes.
        public UInt32 dwTotalPageFile; //This member specifies the size of the committed memory limit, in bytes. This is physical memory plus the size of the page file, minus a small overhead.
        public UInt32 dwAvailPageFile; //This member specifies the amount of available memory, in bytes, that can be committed by the system without extending the committed memory limit. For more information, see Remarks.
        public UInt32 dwTotalVirtual; //This member specifies the size of the user-mode portion of the virtual address space of the calling process, in bytes.
        public UInt32 dwAvailVirtual; //This member specifies the amount of unreserved and uncommitted memory currently in the user-mode portion of the virtual address space of the calling process, in bytes.
    }
}
