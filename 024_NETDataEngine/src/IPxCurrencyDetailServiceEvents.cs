/*
 * Declares a hidden, IUnknown-based COM interface with one method, CurrencyTableUpdate, which
 * takes no arguments and returns nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [Guid("18299F50-2834-45FA-8C44-6F03E0A611D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComImport]
    public interface IPxCurrencyDetailServiceEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CurrencyTableUpdate();
    }
}
