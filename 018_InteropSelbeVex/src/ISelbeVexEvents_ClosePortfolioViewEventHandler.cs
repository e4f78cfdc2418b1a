/*
 * Parameterless delegate for the ClosePortfolioView event; it is not exposed to COM.
 */
namespace Interop.SelbeVex
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ISelbeVexEvents_ClosePortfolioViewEventHandler();
}
