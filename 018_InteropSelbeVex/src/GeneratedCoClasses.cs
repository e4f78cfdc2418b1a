// Coclass interfaces (default interface and its events) and the events of the coclasses.
using System;
using System.Runtime.InteropServices;

namespace Interop.SelbeVex
{
    // ISelbeVexEvents_Event is left out here and on FPxContainerRootClass: that class has methods named
    // like its events ActivateTool, DisplayTradingRisks, ClosePortfolioView, RbSpecialEvent,
    // and C# gives a [ComImport] class no events under other names.
    [ComImport, Guid("62AAF9C4-30A0-477B-9A29-4CBE365B6C86"), CoClass(typeof(FPxContainerRootClass))]
    public interface FPxContainerRoot : IPxApplicationContainerEx
    {
    }
}
