/*
 * Declares the IUnknown-based COM tracing interface that both service Init methods receive.
 * Callers can check whether a MaskFlags value is enabled, print log text under mask flags, or
 * print a message paired with a log string.
 */
namespace NETDataEngine
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3ECE011F-DA48-4580-BA2C-9865E9B99D4A")]
    [ComImport]
    public interface IPxCTrace
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsMaskEnabled([In, ComAliasName("NETDataEngine.MaskFlags")] MaskFlags nFlag);
        /// <summary>
        /// The flags are typed through ComAlias as the MaskFlags enum, and the text is passed as a
        /// UTF-16 pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintCMask([In, ComAliasName("NETDataEngine.MaskFlags")] MaskFlags nFlags, [MarshalAs(UnmanagedType.LPWStr), In] string pLog);
        /// <summary>
        /// Both strings are input-only, null-terminated UTF-16 pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintCString([In, MarshalAs(UnmanagedType.LPWStr)] string pMessage, [In, MarshalAs(UnmanagedType.LPWStr)] string pLog);
    }
}
