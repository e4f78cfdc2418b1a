/*
 * Connects managed handlers for the PositionsTableUpdate and PositionsTableUpdateFailed events of
 * a COM source through one shared connection point. The first add calls Init to find the
 * connection point and create the helper list. Each add advises a new sink helper holding that one
 * handler and keeps its cookie. Each remove unadvises the first matching helper and, when none of
 * either event remain, releases the connection point so a later add starts over.
 */
namespace NETDataEngine
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IPxPositionsServiceEvents_EventProvider : IPxPositionsServiceEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per subscription of either event. It is null before the first add and after
        /// the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid iID = new Guid(new byte[] { 
                0xb0, 0xd3, 0x1b, 0xd3, 0x73, 0x99, 0xd5, 0x11, 0x81, 0x5d, 0, 0xb0, 0xd0, 0x3a, 0x26, 0x59
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // The helper list is recreated here each time the connection point is looked up again.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_PositionsTableUpdate(IPxPositionsServiceEvents_PositionsTableUpdateEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxPositionsServiceEvents_SinkHelper element = new IPxPositionsServiceEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise precedes storing the helper, so a failure leaves the list unchanged. The
                // cookie is kept for Unadvise.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_PositionsTableUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_PositionsTableUpdate(IPxPositionsServiceEvents_PositionsTableUpdateEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxPositionsServiceEvents_SinkHelper helper = (IPxPositionsServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Helpers for PositionsTableUpdateFailed are skipped because this field
                        // was not set on them.
                        if ((helper.m_PositionsTableUpdateDelegate != null) && helper.m_PositionsTableUpdateDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the pre-removal size across both events. Two subscriptions
                            // give 2, so the connection point stays open, while the last one gives
                            // 1 and frees it.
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

        public void add_PositionsTableUpdateFailed(IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxPositionsServiceEvents_SinkHelper element = new IPxPositionsServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // This helper carries just the failure delegate.
                element.m_PositionsTableUpdateFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_PositionsTableUpdateFailed(IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxPositionsServiceEvents_SinkHelper helper = (IPxPositionsServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // The first equal delegate wins, so a handler added twice needs two
                        // removes.
                        if ((helper.m_PositionsTableUpdateFailedDelegate != null) && helper.m_PositionsTableUpdateFailedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Nulling the fields after the release makes the next add run Init
                            // again.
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

        public IPxPositionsServiceEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the source does not support
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Cleanup is called directly and finalization suppressed, so the GC will not run it a second
            // time.
            this.Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
