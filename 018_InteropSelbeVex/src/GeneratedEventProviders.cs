// Event providers: the _Event interface's events over their add_/remove_ methods, and the cleanup
// that unadvises every sink.
using System;
using System.Runtime.InteropServices;

namespace Interop.SelbeVex
{
    internal sealed partial class ISelbeVexEvents_EventProvider
    {
        /// <summary>
        /// Each of the seven events implements ISelbeVexEvents_Event explicitly and passes the
        /// handler straight to the matching add_ or remove_ method.
        /// </summary>
        event ISelbeVexEvents_ActivateToolEventHandler ISelbeVexEvents_Event.ActivateTool { add { add_ActivateTool(value); } remove { remove_ActivateTool(value); } }
        event ISelbeVexEvents_WindowSeedChangedEventHandler ISelbeVexEvents_Event.WindowSeedChanged { add { add_WindowSeedChanged(value); } remove { remove_WindowSeedChanged(value); } }
        event ISelbeVexEvents_WindowLinkChangedEventHandler ISelbeVexEvents_Event.WindowLinkChanged { add { add_WindowLinkChanged(value); } remove { remove_WindowLinkChanged(value); } }
        event ISelbeVexEvents_WindowDataChangedEventHandler ISelbeVexEvents_Event.WindowDataChanged { add { add_WindowDataChanged(value); } remove { remove_WindowDataChanged(value); } }
        event ISelbeVexEvents_DisplayTradingRisksEventHandler ISelbeVexEvents_Event.DisplayTradingRisks { add { add_DisplayTradingRisks(value); } remove { remove_DisplayTradingRisks(value); } }
        event ISelbeVexEvents_ClosePortfolioViewEventHandler ISelbeVexEvents_Event.ClosePortfolioView { add { add_ClosePortfolioView(value); } remove { remove_ClosePortfolioView(value); } }
        event ISelbeVexEvents_RbSpecialEventEventHandler ISelbeVexEvents_Event.RbSpecialEvent { add { add_RbSpecialEvent(value); } remove { remove_RbSpecialEvent(value); } }

        /// <summary>
        /// Runs when the collector finalizes the provider, on the finalizer thread, so sinks still
        /// advised then are unadvised without an explicit call.
        /// </summary>
        ~ISelbeVexEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // The cookie delegate casts each list entry to ISelbeVexEvents_SinkHelper and reads
            // m_dwCookie, the value Unadvise needs to find that connection; an entry of another
            // type throws there and Unadvise swallows it.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((ISelbeVexEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    /// <summary>
    /// What a provider does when disposed or collected: unadvises every sink still advised and
    /// releases the connection point. Failures are ignored, as the provider is going away.
    /// </summary>
    internal static class EventProviderCleanup
    {
        internal static void Unadvise(object provider, System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint, System.Collections.ArrayList sinks, Func<object, int> cookie)
        {
            // Locks on the provider object itself, so code taking the same lock can't change the
            // sink list during the walk.
            lock (provider)
            {
                // An exception from a cast or an Unadvise call ends the whole step: later sinks
                // are not unadvised and the connection point is not released.
                try
                {
                    // With no connection point there is nothing to unadvise or release; returning
                    // inside the lock still releases it.
                    if (connectionPoint == null)
                        return;
                    foreach (object sink in sinks)
                        connectionPoint.Unadvise(cookie(sink));
                    Marshal.ReleaseComObject(connectionPoint);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
