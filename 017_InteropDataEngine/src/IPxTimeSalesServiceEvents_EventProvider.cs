/*
 * Connects .NET handlers to a COM object's time-and-sales event interface. It carries four events:
 * quote received, request failed, and the success and failure of a historical time-and-sales
 * request. The sink helper implements all four callbacks, and each forwards to its own delegate
 * field when that field is set. Each add method on the provider connects on demand through Init,
 * advises a new sink holding just that one handler, and records the sink in a list shared by all
 * four events. Each remove method unadvises the first sink whose field for its event equals the
 * handler. The connection point is released when that removal empties the shared list.
 */
namespace Interop.DataEngine
{
    #region VB6-style Event Support

    #region IPxTimeSalesServiceEvents_SinkHelper

    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class IPxTimeSalesServiceEvents_SinkHelper : global::Interop.DataEngine.IPxTimeSalesServiceEvents
    {
        /// <summary>
        /// Only the field for the event the sink was added for is filled. The other three stay null
        /// from the constructor.
        /// </summary>
        public global::Interop.DataEngine.IPxTimeSalesServiceEvents_QuoteReceivedEventHandler m_QuoteReceivedDelegate;
        public global::Interop.DataEngine.IPxTimeSalesServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate;
        /// <summary>
        /// Set only by add_HistoricalTimeandSalesReceived.
        /// </summary>
        public global::Interop.DataEngine.IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler m_HistoricalTimeandSalesReceivedDelegate;
        public global::Interop.DataEngine.IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler m_HistoricalTimeandSalesFailedDelegate;

        /// <summary>
        /// Cookie from Advise, zero until the provider stores it. Unadvise needs it to detach this
        /// sink.
        /// </summary>
        public int m_dwCookie = 0;		
        /// <summary>
        /// Hands the acknowledgement key and symbol to the quote handler unchanged.
        /// </summary>
        public void QuoteReceived(string bstrAckKey, string bstrSymbol)
        {
            if (m_QuoteReceivedDelegate != null)
                m_QuoteReceivedDelegate(bstrAckKey,bstrSymbol);
        }
        /// <summary>
        /// Forwards the request ID first, then the key and reason, in the order COM supplied them.
        /// </summary>
        public void RequestFailed(int lRqstId, string bstrAckKey, string bstrReason)
        {
            if (m_RequestFailedDelegate != null)
                m_RequestFailedDelegate(lRqstId,bstrAckKey,bstrReason);
        }
        /// <summary>
        /// Forwards the symbol and tick size. A sink created for another event has this field null
        /// and ignores the call.
        /// </summary>
        public void HistoricalTimeandSalesReceived(string bstrSymbol, int lTickSize)
        {
            if (m_HistoricalTimeandSalesReceivedDelegate != null)
                m_HistoricalTimeandSalesReceivedDelegate(bstrSymbol,lTickSize);
        }
        /// <summary>
        /// Single-argument callback: only the symbol is passed on.
        /// </summary>
        public void HistoricalTimeandSalesFailed(string bstrSymbol)
        {
            if (m_HistoricalTimeandSalesFailedDelegate != null)
                m_HistoricalTimeandSalesFailedDelegate(bstrSymbol);
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks. Every delegate and the cookie start
        /// cleared.
        /// </summary>
        internal IPxTimeSalesServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_QuoteReceivedDelegate = null;
            m_RequestFailedDelegate = null;
            m_HistoricalTimeandSalesReceivedDelegate = null;
            m_HistoricalTimeandSalesFailedDelegate = null;
        }

  	}

    #endregion IPxTimeSalesServiceEvents_SinkHelper

   #region IPxTimeSalesServiceEvents_EventProvider

    internal sealed partial class IPxTimeSalesServiceEvents_EventProvider :
                    global::Interop.DataEngine.IPxTimeSalesServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not extend the container's lifetime. Init needs the
        /// container to be alive when the first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sinks for all four events in one list, in the order their handlers were attached.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add, and null again once the last sink is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add methods, under their lock, when no connection point is held.
        /// </summary>
        void Init()
        {   System.Runtime.InteropServices.ComTypes.IConnectionPointContainer _ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target);
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;

            // Fixed ID of the outgoing time-and-sales event interface.
            System.Guid strDIID = new System.Guid(new byte[] { 0x21, 0x48, 0x93, 0xC1,
                                                                    0x7A, 0xAF, 0xD5, 0x11,
                                                                    0x81, 0x57, 0x00, 0xB0,
                                                                    0xD0, 0x3B, 0x1F, 0x64 });

            // If this call throws, neither field is set and the following add tries Init again.
            _ConnectionPointContainer.FindConnectionPoint(ref strDIID, out pICP);
           m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            // A fresh list for each connection, because the last remove set the old one to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        #region QuoteReceivedEventHandler

      	/// <summary>
      	/// Connects if needed, then advises a new sink carrying only this handler. Example: adding
      	/// three quote handlers advises three sinks and receives three cookies.
      	/// </summary>
      	public void add_QuoteReceived(global::Interop.DataEngine.IPxTimeSalesServiceEvents_QuoteReceivedEventHandler h)
        {
            global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper pSink;

            try
            {
                // The lock is the provider instance, so adds and removes for all four events are
                // serialized against one another.
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper();

                int nCookie = 0;

                // Advise comes before the handler is assigned. A quote arriving in that gap finds
                // a null field and is ignored.
                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                pSink.m_QuoteReceivedDelegate = h;

                // The sink is listed only after Advise returns. If Advise throws, nothing is added
                // and finally releases the lock.
                m_aEventSinkHelpers.Add(pSink);
            }
            catch (System.Exception e)
            {
                // The exception propagates unchanged to the caller.
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink whose quote handler equals h. If no list exists or nothing
        /// matches, it returns without change.
        /// </summary>
        public void remove_QuoteReceived(global::Interop.DataEngine.IPxTimeSalesServiceEvents_QuoteReceivedEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // Count is taken before removal and is used below to tell whether this was the
                    // last sink of any event.
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Delegate equality compares target and method list, so a newly built
                        // delegate for the same method and object finds the sink.
                        if (sink.m_QuoteReceivedDelegate != null && (sink.m_QuoteReceivedDelegate.Equals(h) == true))
                        {
                            // RemoveAt is followed by break, so the loop never walks the shifted
                            // indices left by the removal.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Detaches this sink from the COM object by its own cookie. The other
                            // sinks keep receiving events.
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            // Example: one quote sink and one request-failed sink give nCount 2,
                            // so removing the quote handler keeps the connection open.
                            if (nCount == 1)
                            {
                                // Releases the wrapper for the connection point. Nulling both
                                // fields makes the next add call Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        #endregion QuoteReceivedEventHandler

        #region RequestFailedEventHandler

      	/// <summary>
      	/// Performs the same connect, advise and record steps as add_QuoteReceived, but fills the
      	/// request-failed field instead.
      	/// </summary>
      	public void add_RequestFailed(global::Interop.DataEngine.IPxTimeSalesServiceEvents_RequestFailedEventHandler h)
        {
            global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper pSink;

            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper();

                int nCookie = 0;

                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                // The sink now answers only RequestFailed callbacks; its other three fields stay
                // null.
                pSink.m_RequestFailedDelegate = h;

                m_aEventSinkHelpers.Add(pSink);
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only sinks whose request-failed field equals h. Quote and historical sinks are
        /// skipped because that field is null on them.
        /// </summary>
        public void remove_RequestFailed(global::Interop.DataEngine.IPxTimeSalesServiceEvents_RequestFailedEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // The null check comes first, so sinks made for other events never reach
                        // Equals.
                        if (sink.m_RequestFailedDelegate != null && (sink.m_RequestFailedDelegate.Equals(h) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            // This holds only if the list had a single sink, which is now gone, so
                            // the shared connection is torn down.
                            if (nCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        #endregion RequestFailedEventHandler

        #region HistoricalTimeandSalesReceivedEventHandler

      	/// <summary>
      	/// Adds a handler for successful historical data. A handler added twice gets two sinks, and
      	/// both fire for each event.
      	/// </summary>
      	public void add_HistoricalTimeandSalesReceived(global::Interop.DataEngine.IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler h)
        {
            global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper pSink;

            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper();

                int nCookie = 0;

                // This cookie is the one remove_HistoricalTimeandSalesReceived later passes to
                // Unadvise.
                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                pSink.m_HistoricalTimeandSalesReceivedDelegate = h;

                m_aEventSinkHelpers.Add(pSink);
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// One call removes one sink. To detach a handler added twice, call remove twice.
        /// </summary>
        public void remove_HistoricalTimeandSalesReceived(global::Interop.DataEngine.IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Only sinks created by add_HistoricalTimeandSalesReceived have this field
                        // set.
                        if (sink.m_HistoricalTimeandSalesReceivedDelegate != null && (sink.m_HistoricalTimeandSalesReceivedDelegate.Equals(h) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            if (nCount == 1)
                            {
                                // Reached when the removed sink was the only one left of any of
                                // the four events.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        #endregion HistoricalTimeandSalesReceivedEventHandler

        #region HistoricalTimeandSalesFailedEventHandler

      	/// <summary>
      	/// Attaches a handler for the historical-request failure callback, using the same shared
      	/// connection and sink list.
      	/// </summary>
      	public void add_HistoricalTimeandSalesFailed(global::Interop.DataEngine.IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler h)
        {
            global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper pSink;

            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper();

                int nCookie = 0;

                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                // The handler goes into the failed-event field, so this sink ignores the
                // successful historical callback.
                pSink.m_HistoricalTimeandSalesFailedDelegate = h;

                m_aEventSinkHelpers.Add(pSink);
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink whose historical-failure handler equals h, and disconnects if
        /// that empties the list.
        /// </summary>
        public void remove_HistoricalTimeandSalesFailed(global::Interop.DataEngine.IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // The comparison is made on the delegate itself, so a handler object that
                        // differs from the one added finds no match and nothing is removed.
                        if (sink.m_HistoricalTimeandSalesFailedDelegate != null && (sink.m_HistoricalTimeandSalesFailedDelegate.Equals(h) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            if (nCount == 1)
                            {
                                // Release happens before the fields are nulled, while the wrapper
                                // reference is still held.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        #endregion HistoricalTimeandSalesFailedEventHandler

        public IPxTimeSalesServiceEvents_EventProvider(object pContainer)
        {
            // Throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer, false);
        }

        public void Dispose()
        {
            Cleanup();
            // Finalization is suppressed only when Cleanup completes without throwing.
            System.GC.SuppressFinalize(this);
        }

    }

    #endregion IPxTimeSalesServiceEvents_EventProvider

    #endregion VB6-style Event Support
}
