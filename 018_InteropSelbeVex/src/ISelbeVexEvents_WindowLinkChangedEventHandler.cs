/*
 * Delegate for window link changes, taking the window handle as an int and a linked flag.
 */
namespace Interop.SelbeVex
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ISelbeVexEvents_WindowLinkChangedEventHandler([In] int hWnd, [In] bool isLinked);
}
