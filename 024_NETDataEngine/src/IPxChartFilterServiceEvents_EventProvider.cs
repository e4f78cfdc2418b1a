/*
 * Connects managed handlers to six events of a COM source through a single connection point. The
 * constructor keeps the source as an IConnectionPointContainer. The first add for any event calls
 * Init, which finds the connection point and creates the helper list. All six events share that
 * connection point and list. Each add advises a new sink helper carrying just that event's
 * delegate and records the cookie it got back. Each remove walks the shared list for a helper
 * whose field for its own event equals the handler, unadvises it, and releases the connection
 * point when no subscriptions of any event remain. Every add and remove locks on the instance, so
 * the lazy Init and the list edits do not interleave.
 */
namespace NETDataEngine
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IPxChartFilterServiceEvents_EventProvider : IPxChartFilterServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// Kept for the provider's lifetime so that Init can find the connection point again after
        /// a remove has released it.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by all six events, with one entry per subscription. The remove methods tell
        /// entries apart by which delegate field is set.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called by an add whenever m_ConnectionPoint is null, whether on the first subscription
        /// or after the last one was removed.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid iID = new Guid(new byte[] { 
                0xd3, 30, 170, 7, 0x48, 0xc7, 110, 0x47, 0xb2, 0x2f, 0x7d, 0x8e, 0xd7, 0x6b, 0x85, 0xa7
             });
            // Looks up the connection point for the interface ID built above, then replaces the
            // helper list with an empty one.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call gets its own sink and cookie, even for a handler that is already subscribed.
        /// </summary>
        public void add_ChartDataReceived(IPxChartFilterServiceEvents_ChartDataReceivedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxChartFilterServiceEvents_SinkHelper element = new IPxChartFilterServiceEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise comes before the helper is filled in and stored, so a throwing Advise
                // leaves the list as it was.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // This is the single delegate field set on this helper. remove_ChartDataReceived
                // keys on it.
                element.m_ChartDataReceivedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        /// <summary>
        /// Does nothing when the list is null, meaning nothing of any event is subscribed, or when
        /// no helper matches.
        /// </summary>
        public void remove_ChartDataReceived(IPxChartFilterServiceEvents_ChartDataReceivedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxChartFilterServiceEvents_SinkHelper helper = (IPxChartFilterServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Helpers created for the other five events are passed over here because
                        // this field was not set on them.
                        if ((helper.m_ChartDataReceivedDelegate != null) && helper.m_ChartDataReceivedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count includes helpers of every event. With one ChartDataReceived
                            // and one FilterDataReceived handler, removing either gives count 2,
                            // so the connection point stays. Removing the second gives 1, which
                            // releases it and nulls both fields so that the next add runs Init.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match because RemoveAt has shifted later items
                            // and count is stale.
                            break;
                        }
                    }
                }
            }
        }

        public void add_FilterDataReceived(IPxChartFilterServiceEvents_FilterDataReceivedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxChartFilterServiceEvents_SinkHelper element = new IPxChartFilterServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // This helper carries just the FilterDataReceived delegate.
                element.m_FilterDataReceivedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_FilterDataReceived(IPxChartFilterServiceEvents_FilterDataReceivedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxChartFilterServiceEvents_SinkHelper helper = (IPxChartFilterServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Compares with Equals, so a delegate built from the same target and
                        // method matches one added earlier.
                        if ((helper.m_FilterDataReceivedDelegate != null) && helper.m_FilterDataReceivedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releases the connection point only when no helper of any event is
                            // left.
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

        public void add_ChartObservationDataUpdated(IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxChartFilterServiceEvents_SinkHelper element = new IPxChartFilterServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // This helper carries just the ChartObservationDataUpdated delegate.
                element.m_ChartObservationDataUpdatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_ChartObservationDataUpdated(IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxChartFilterServiceEvents_SinkHelper helper = (IPxChartFilterServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Skips helpers from other events and removes the first equal handler.
                        if ((helper.m_ChartObservationDataUpdatedDelegate != null) && helper.m_ChartObservationDataUpdatedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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

        public void add_ChartRequestFailed(IPxChartFilterServiceEvents_ChartRequestFailedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxChartFilterServiceEvents_SinkHelper element = new IPxChartFilterServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // This helper carries just the ChartRequestFailed delegate.
                element.m_ChartRequestFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_ChartRequestFailed(IPxChartFilterServiceEvents_ChartRequestFailedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxChartFilterServiceEvents_SinkHelper helper = (IPxChartFilterServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // A handler added twice is removed one subscription per call.
                        if ((helper.m_ChartRequestFailedDelegate != null) && helper.m_ChartRequestFailedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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

        public void add_FilterRequestFailed(IPxChartFilterServiceEvents_FilterRequestFailedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxChartFilterServiceEvents_SinkHelper element = new IPxChartFilterServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // This helper carries just the FilterRequestFailed delegate.
                element.m_FilterRequestFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_FilterRequestFailed(IPxChartFilterServiceEvents_FilterRequestFailedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxChartFilterServiceEvents_SinkHelper helper = (IPxChartFilterServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_FilterRequestFailedDelegate != null) && helper.m_FilterRequestFailedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Because count is taken before RemoveAt, 1 means the shared list is
                            // now empty.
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

        /// <summary>
        /// Throws InvalidCastException if the object does not support IConnectionPointContainer.
        /// </summary>
        public IPxChartFilterServiceEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Cleanup is called directly, then finalization is suppressed so the GC does not call it again.
            this.Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
