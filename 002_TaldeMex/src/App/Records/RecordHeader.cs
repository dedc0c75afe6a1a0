/*
 * Record header with flags, a size, three pointers and an owner descriptor.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Records
{
    /// <summary>
    /// Sequential layout keeps the declared field order in memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RecordHeader
    {
        public UInt32 Flags;
        public UInt32 Size;
        /// <summary>
        /// IntPtr width follows process bitness, so the struct's size does too.
        /// </summary>
        public IntPtr FirstPointer;
        public IntPtr NextPointer;
        public IntPtr LastPointer;
        public Metadata.Descriptor Owner;
    }
}
