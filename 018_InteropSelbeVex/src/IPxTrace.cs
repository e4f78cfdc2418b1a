/*
 * Declares a dual trace interface that enables or disables logging with LogOptions, sets and
 * queries a MaskFlags value, names the log file, and writes messages either with a mask or as
 * plain text. Being dual, it can be called by vtable slot or by DispId through IDispatch, so both
 * its member order and its DispId values must match the native type library. Its strings travel as
 * BSTRs, while IPxCTrace passes them as plain pointers.
 */
namespace Interop.SelbeVex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2CD0FD7E-0BD7-4A34-933B-D7FFCD6A3324"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPxTrace
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        void EnableTrace([In, ComAliasName("Interop.SelbeVex.LogOptions")] LogOptions nFlags);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        void DisableTrace();
        /// <summary>
        /// The enabled options come back as a plain int, which can be cast back to LogOptions and
        /// tested bit by bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        int GetLogOptionsEnabled();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        void ENABLEMASK([In, ComAliasName("Interop.SelbeVex.MaskFlags")] MaskFlags nFlags);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void DISABLEMASK();
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)]
        int GetMasksEnabled();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        int IsMaskEnabled([In, ComAliasName("Interop.SelbeVex.MaskFlags")] MaskFlags nFlag);
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall)]
        void SetFileName([MarshalAs(UnmanagedType.BStr), In] string sFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
        void PrintMask([In, ComAliasName("Interop.SelbeVex.MaskFlags")] MaskFlags nFlags, [MarshalAs(UnmanagedType.BStr), In] string sLog);
        [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
        void PrintString([MarshalAs(UnmanagedType.BStr), In] string sMessage, [MarshalAs(UnmanagedType.BStr), In] string sLog);
    }
}
