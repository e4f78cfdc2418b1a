/*
 * Declares a COM interface, bound by its IID and called by IUnknown vtable slot order, for testing
 * a trace mask and writing log text; its strings are passed as null-terminated UTF-16 pointers
 * rather than BSTRs.
 */
namespace Interop.SelbeVex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3ECE011F-DA48-4580-BA2C-9865E9B99D4A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxCTrace
    {
        /// <summary>
        /// The result comes back as a plain int, and the interop layer does not turn it into a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsMaskEnabled([In, ComAliasName("Interop.SelbeVex.MaskFlags")] MaskFlags nFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintCMask([In, ComAliasName("Interop.SelbeVex.MaskFlags")] MaskFlags nFlags, [MarshalAs(UnmanagedType.LPWStr), In] string pLog);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintCString([MarshalAs(UnmanagedType.LPWStr), In] string pMessage, [MarshalAs(UnmanagedType.LPWStr), In] string pLog);
    }
}
