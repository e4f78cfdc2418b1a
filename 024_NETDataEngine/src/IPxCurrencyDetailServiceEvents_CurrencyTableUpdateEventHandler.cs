/*
 * Parameterless delegate matching CurrencyTableUpdate, kept out of COM exports.
 */
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ComVisible(false)]
    public delegate void IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler();
}
