/*
 * Connects managed handlers to a COM source's WatchlistUpdate event. The first add finds the
 * connection point through Init. Each handler is then advised as its own sink helper with a stored
 * cookie. A remove unadvises the first matching sink and releases the connection point once no
 * subscriptions are left.
 */
namespace NETDataEngine
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IPxWatchlistServiceEvents_EventProvider : IPxWatchlistServiceEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null before the first add and after the last remove. remove_WatchlistUpdate then does
        /// nothing.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid iID = new Guid(new byte[] { 
                0xa1, 0x16, 0x95, 15, 0xde, 0x9b, 0xd5, 0x11, 150, 12, 0, 80, 0xda, 0xb7, 0x6b, 0xc5
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_WatchlistUpdate(IPxWatchlistServiceEvents_WatchlistUpdateEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxWatchlistServiceEvents_SinkHelper element = new IPxWatchlistServiceEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the helper is stored, so a throwing Advise leaves the list
                // unchanged.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_WatchlistUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_WatchlistUpdate(IPxWatchlistServiceEvents_WatchlistUpdateEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxWatchlistServiceEvents_SinkHelper helper = (IPxWatchlistServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Matches by delegate equality and stops at the first hit. A duplicate
                        // subscription needs a second remove.
                        if ((helper.m_WatchlistUpdateDelegate != null) && helper.m_WatchlistUpdateDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before RemoveAt. Value 1 means the list is now
                            // empty, so the connection point is released and the next add calls
                            // Init.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public IPxWatchlistServiceEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Cleanup();
            // Cleanup runs first, and finalization is then suppressed so the finalizer is not run
            // later.
            GC.SuppressFinalize(this);
        }
    }
}
