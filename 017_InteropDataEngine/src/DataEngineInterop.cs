namespace Interop.DataEngine
{
using System.Runtime.InteropServices;
using System;
    
    
    /// <summary>
    ///The IPxQuoteServiceEvents_SinkHelper class is designed to sink events on behalf of callback methods
    ///so that the application can receive events via callbacks
    ///
    ///The class must be marked as ClassInterface(ClassInterfaceType.None) because
    ///the class must not automatically expose a class interface.  If the class were to
    ///implement the corresponding _Event interface in this typelib, all events will be erroneously
    ///reported through the _Event interface and not through the callbacks
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxQuoteServiceEvents_SinkHelper : IPxQuoteServiceEvents
    {
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxQuoteServiceEvents_QuoteTableUpdateEventHandler m_QuoteTableUpdateDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler m_QuoteTableUpdateCompleteDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxQuoteServiceEvents_ReadyToStreamEventHandler m_ReadyToStreamDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxQuoteServiceEvents_StreamingStatusEventHandler m_StreamingStatusDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler m_QuoteUpdateIntervalChangedDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler m_UpdateNetStreamingBalanceDelegate;
        
        /// <summary>
        ///Established Advise/Connect cookie for event sink
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void QuoteTableUpdate()
        {
            // Each helper is advised for the whole source interface, so it receives every event.
            // It forwards only the one kind whose delegate its add method set, and drops every
            // other kind here.
            if ((this.m_QuoteTableUpdateDelegate != null))
            {
                this.m_QuoteTableUpdateDelegate();
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void QuoteTableUpdateComplete()
        {
            if ((this.m_QuoteTableUpdateCompleteDelegate != null))
            {
                this.m_QuoteTableUpdateCompleteDelegate();
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void ReadyToStream(int first, int second)
        {
            // The two integers are passed on exactly as received, in the same order.
            if ((this.m_ReadyToStreamDelegate != null))
            {
                this.m_ReadyToStreamDelegate(first, second);
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void StreamingStatus(StreamingStatusCodes status)
        {
            if ((this.m_StreamingStatusDelegate != null))
            {
                this.m_StreamingStatusDelegate(status);
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void QuoteUpdateIntervalChanged(QuoteUpdateInterval interval)
        {
            if ((this.m_QuoteUpdateIntervalChangedDelegate != null))
            {
                this.m_QuoteUpdateIntervalChangedDelegate(interval);
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void UpdateNetStreamingBalance(double first, double second, double third)
        {
            // The three doubles are passed on unchanged and in the same order. This helper does no
            // checking or rounding.
            if ((this.m_UpdateNetStreamingBalanceDelegate != null))
            {
                this.m_UpdateNetStreamingBalanceDelegate(first, second, third);
                return;
            }
            return;
        }
        
        /// <summary>
        ///default constructor: initializes the delegate members
        /// </summary>
        internal IPxQuoteServiceEvents_SinkHelper()
        {
            // All delegates start null, so a fresh helper ignores every event until its add method
            // assigns one field. The cookie stays 0 until Advise fills it in.
            this.m_dwCookie = 0;
            this.m_QuoteTableUpdateDelegate = null;
            this.m_QuoteTableUpdateCompleteDelegate = null;
            this.m_ReadyToStreamDelegate = null;
            this.m_StreamingStatusDelegate = null;
            this.m_QuoteUpdateIntervalChangedDelegate = null;
            this.m_UpdateNetStreamingBalanceDelegate = null;
        }
    }
    
    /// <summary>
    ///This class implements the _Event interface for event callbacks
    ///Each callback type is registered/unregistered via the Add/Remove<CallbackName> methods
    /// </summary>
    internal sealed partial class IPxQuoteServiceEvents_EventProvider : IPxQuoteServiceEvents_Event, System.IDisposable
    {
        
        /// <summary>
        ///Connection point container object for IPxQuoteServiceEvents source interface
        ///Maintain this object for optimization and ease of unsubscribing
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        ///AdviseSink cookie/helper class
        ///There will be one for each callback type that has a registered callback method
        ///Only used if matching callback is registered
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///Connection point for IPxQuoteServiceEvents
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///Method to get the source interface connection point object
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pLocalConnectionPoint = null;
            // This interface ID is what FindConnectionPoint is asked for. It has to match the IID
            // the source object exposes for these events, or no connection point is returned.
            System.Guid udtGUID = new System.Guid("93d87b51-963e-11d5-8b5d-0050da0bf2ae");
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref udtGUID, out pLocalConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pLocalConnectionPoint));
            // The helper list starts empty each time Init runs, so cookies left from an earlier
            // connection point are never reused.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_QuoteTableUpdate(IPxQuoteServiceEvents_QuoteTableUpdateEventHandler handler)
        {
            // Locking on the provider keeps add and remove calls from running together, so the
            // list, the cookies and the connection point change as one unit.
            lock (this)
            {
                // Init runs lazily on the first subscription and again after the last sink has
                // been released. Both fields are set together, so a non-null connection point
                // always comes with a non-null list.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxQuoteServiceEvents_SinkHelper pSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
                int dwCookie = 0;
                // Every add call advises a new sink with its own cookie, even for a handler that
                // is already registered. Two adds of the same handler mean it runs twice per
                // event.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                // The delegate is set only after Advise returns. An event raised in between finds
                // the field null and is ignored. If Advise throws, the helper is never added to
                // the list and nothing needs undoing.
                pSinkHelper.m_QuoteTableUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_QuoteTableUpdate(IPxQuoteServiceEvents_QuoteTableUpdateEventHandler handler)
        {
            lock (this)
            {
                // A null list means nothing was ever added, or the last sink was already released.
                // Removing then, or removing a handler that was never added, does nothing and does
                // not throw.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        // Every entry in the list is a helper of this type, because only the add
                        // methods of this class put items into it.
                        IPxQuoteServiceEvents_SinkHelper pSinkHelper = ((IPxQuoteServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        // Only the first helper whose delegate equals the handler is removed. A
                        // handler added twice owns two helpers and two cookies, so it needs two
                        // remove calls before it stops being called.
                        if (((pSinkHelper.m_QuoteTableUpdateDelegate != null) 
                                    && pSinkHelper.m_QuoteTableUpdateDelegate.Equals(handler)))
                        {
                            // Count was read before this removal, so a value above 1 means other
                            // sinks are still advised and the connection point must stay alive.
                            // When it was exactly 1 the list is now empty and the connection point
                            // is released below.
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            // The cookie is the one Advise returned when this helper was
                            // subscribed. It disconnects just this sink and leaves the others in
                            // place.
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if ((intCount > 1))
                            {
                                // Leaving the loop right after RemoveAt is required, because the
                                // remaining entries have shifted down one index and intCount is
                                // now one too high. Going on would skip an entry or read past the
                                // end.
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // With both fields null, the next add call finds m_ConnectionPoint
                            // null and runs Init again, so the provider can be subscribed, emptied
                            // and subscribed again any number of times.
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_QuoteTableUpdateComplete(IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxQuoteServiceEvents_SinkHelper pSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
                int dwCookie = 0;
                // As with the other add methods, each call advises a separate sink. The handler
                // goes into the QuoteTableUpdateComplete field only.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_QuoteTableUpdateCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_QuoteTableUpdateComplete(IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxQuoteServiceEvents_SinkHelper pSinkHelper = ((IPxQuoteServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_QuoteTableUpdateCompleteDelegate != null) 
                                    && pSinkHelper.m_QuoteTableUpdateCompleteDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // The count was taken before RemoveAt, so above 1 means other sinks
                            // remain. Breaking also avoids using shifted indices.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_ReadyToStream(IPxQuoteServiceEvents_ReadyToStreamEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxQuoteServiceEvents_SinkHelper pSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
                int dwCookie = 0;
                // A separate sink and cookie are created for every registration, including
                // repeated ones.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_ReadyToStreamDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_ReadyToStream(IPxQuoteServiceEvents_ReadyToStreamEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxQuoteServiceEvents_SinkHelper pSinkHelper = ((IPxQuoteServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_ReadyToStreamDelegate != null) 
                                    && pSinkHelper.m_ReadyToStreamDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // Only when this was the last sink is the connection point released
                            // and the state reset for a later Init.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_StreamingStatus(IPxQuoteServiceEvents_StreamingStatusEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxQuoteServiceEvents_SinkHelper pSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
                int dwCookie = 0;
                // The handler is stored only after Advise succeeds. A failing Advise leaves the
                // list unchanged.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_StreamingStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_StreamingStatus(IPxQuoteServiceEvents_StreamingStatusEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxQuoteServiceEvents_SinkHelper pSinkHelper = ((IPxQuoteServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_StreamingStatusDelegate != null) 
                                    && pSinkHelper.m_StreamingStatusDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // The count was read before removal. A value above 1 keeps the shared
                            // connection point alive for the other sinks.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_QuoteUpdateIntervalChanged(IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxQuoteServiceEvents_SinkHelper pSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
                int dwCookie = 0;
                // Each registration owns its own cookie, so removing one registration never
                // disconnects another.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_QuoteUpdateIntervalChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_QuoteUpdateIntervalChanged(IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxQuoteServiceEvents_SinkHelper pSinkHelper = ((IPxQuoteServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_QuoteUpdateIntervalChangedDelegate != null) 
                                    && pSinkHelper.m_QuoteUpdateIntervalChangedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // The connection point is released only after the final sink has been
                            // unadvised.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_UpdateNetStreamingBalance(IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxQuoteServiceEvents_SinkHelper pSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
                int dwCookie = 0;
                // A repeated registration of the same handler gets its own sink, and it needs a
                // matching remove call.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_UpdateNetStreamingBalanceDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_UpdateNetStreamingBalance(IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxQuoteServiceEvents_SinkHelper pSinkHelper = ((IPxQuoteServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_UpdateNetStreamingBalanceDelegate != null) 
                                    && pSinkHelper.m_UpdateNetStreamingBalanceDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // The break after RemoveAt keeps the loop from using stale indices and
                            // a stale count.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Constructs the provider object
        /// </summary>
        public IPxQuoteServiceEvents_EventProvider(object pSource)
        {
            // pSource must implement IConnectionPointContainer, or this cast throws and no
            // provider is built. Passing false means the weak reference does not follow the object
            // through finalization.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pSource)), false);
        }
        
        /// <summary>
        ///Releases/cleans up any advise connections
        /// </summary>
        public void Dispose()
        {
            // Cleanup unadvises the connections here. Suppressing finalization
            // afterwards stops the runtime from running that cleanup a second time.
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace Interop.DataEngine
{
using System.Runtime.InteropServices;
using System;
    
    
    /// <summary>
    ///The IPxAlertServiceEvents_SinkHelper class is designed to sink events on behalf of callback methods
    ///so that the application can receive events via callbacks
    ///
    ///The class must be marked as ClassInterface(ClassInterfaceType.None) because
    ///the class must not automatically expose a class interface.  If the class were to
    ///implement the corresponding _Event interface in this typelib, all events will be erroneously
    ///reported through the _Event interface and not through the callbacks
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxAlertServiceEvents_SinkHelper : IPxAlertServiceEvents
    {
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxAlertServiceEvents_AlertsTableUpdateEventHandler m_AlertsTableUpdateDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxAlertServiceEvents_AlertStatusUpdateEventHandler m_AlertStatusUpdateDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxAlertServiceEvents_AlertEMSUpdateEventHandler m_AlertEMSUpdateDelegate;
        
        /// <summary>
        ///Qualified event handler method
        /// </summary>
        public IPxAlertServiceEvents_AlertReceivedEventHandler m_AlertReceivedDelegate;
        
        /// <summary>
        ///Established Advise/Connect cookie for event sink
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void AlertsTableUpdate(string tableData)
        {
            // tableData is forwarded as received. A null string reaches the delegate unchanged.
            if ((this.m_AlertsTableUpdateDelegate != null))
            {
                this.m_AlertsTableUpdateDelegate(tableData);
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void AlertStatusUpdate()
        {
            if ((this.m_AlertStatusUpdateDelegate != null))
            {
                this.m_AlertStatusUpdateDelegate();
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void AlertEMSUpdate(TibcoConnection connection)
        {
            // The connection argument is passed on as it is. This helper never inspects it.
            if ((this.m_AlertEMSUpdateDelegate != null))
            {
                this.m_AlertEMSUpdateDelegate(connection);
                return;
            }
            return;
        }
        
        /// <summary>
        ///Receive COM event and delegate to the corresponding delegate method
        /// </summary>
        public void AlertReceived(string first, string second, string third, string fourth, string fifth, string sixth)
        {
            // The six strings are forwarded in their original order. Any of them may be null, and
            // they are passed along as they are.
            if ((this.m_AlertReceivedDelegate != null))
            {
                this.m_AlertReceivedDelegate(first, second, third, fourth, fifth, sixth);
                return;
            }
            return;
        }
        
        /// <summary>
        ///default constructor: initializes the delegate members
        /// </summary>
        internal IPxAlertServiceEvents_SinkHelper()
        {
            // A new helper forwards nothing until its add method sets one delegate field.
            this.m_dwCookie = 0;
            this.m_AlertsTableUpdateDelegate = null;
            this.m_AlertStatusUpdateDelegate = null;
            this.m_AlertEMSUpdateDelegate = null;
            this.m_AlertReceivedDelegate = null;
        }
    }
    
    /// <summary>
    ///This class implements the _Event interface for event callbacks
    ///Each callback type is registered/unregistered via the Add/Remove<CallbackName> methods
    /// </summary>
    internal sealed partial class IPxAlertServiceEvents_EventProvider : IPxAlertServiceEvents_Event, System.IDisposable
    {
        
        /// <summary>
        ///Connection point container object for IPxAlertServiceEvents source interface
        ///Maintain this object for optimization and ease of unsubscribing
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        ///AdviseSink cookie/helper class
        ///There will be one for each callback type that has a registered callback method
        ///Only used if matching callback is registered
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///Connection point for IPxAlertServiceEvents
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///Method to get the source interface connection point object
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pLocalConnectionPoint = null;
            // FindConnectionPoint is asked for this interface ID. It must match the source's alert
            // event interface, or Init gets no usable connection point.
            System.Guid udtGUID = new System.Guid("b7a9de9b-5e62-4f3e-ba61-88d387aa27bd");
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref udtGUID, out pLocalConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pLocalConnectionPoint));
            // Starting a new list here ties the cookies it holds to the connection point that was
            // just found.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_AlertsTableUpdate(IPxAlertServiceEvents_AlertsTableUpdateEventHandler handler)
        {
            // Locking on the provider serializes every add and remove, so the list and the
            // connection point stay in step.
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxAlertServiceEvents_SinkHelper pSinkHelper = new IPxAlertServiceEvents_SinkHelper();
                int dwCookie = 0;
                // Every add advises a separate sink, so a handler that is added twice is called
                // twice for each event.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_AlertsTableUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_AlertsTableUpdate(IPxAlertServiceEvents_AlertsTableUpdateEventHandler handler)
        {
            lock (this)
            {
                // A null list means there is nothing to remove. The call then returns quietly.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxAlertServiceEvents_SinkHelper pSinkHelper = ((IPxAlertServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        // Delegate equality matches the same method on the same target, so only
                        // the first such registration is removed.
                        if (((pSinkHelper.m_AlertsTableUpdateDelegate != null) 
                                    && pSinkHelper.m_AlertsTableUpdateDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // Count was taken before RemoveAt. Above 1 means other sinks still
                            // depend on the connection point.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // After this reset, the next add runs Init again and gets a fresh
                            // connection point and list.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_AlertStatusUpdate(IPxAlertServiceEvents_AlertStatusUpdateEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxAlertServiceEvents_SinkHelper pSinkHelper = new IPxAlertServiceEvents_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, the helper is never put in the list, so the state is
                // unchanged.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_AlertStatusUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_AlertStatusUpdate(IPxAlertServiceEvents_AlertStatusUpdateEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxAlertServiceEvents_SinkHelper pSinkHelper = ((IPxAlertServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_AlertStatusUpdateDelegate != null) 
                                    && pSinkHelper.m_AlertStatusUpdateDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // Breaking right after RemoveAt is required, because the indices have
                            // shifted and the stored count is stale.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_AlertEMSUpdate(IPxAlertServiceEvents_AlertEMSUpdateEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxAlertServiceEvents_SinkHelper pSinkHelper = new IPxAlertServiceEvents_SinkHelper();
                int dwCookie = 0;
                // Each registration gets its own cookie. Unadvise with that cookie disconnects
                // only this one sink.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_AlertEMSUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_AlertEMSUpdate(IPxAlertServiceEvents_AlertEMSUpdateEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxAlertServiceEvents_SinkHelper pSinkHelper = ((IPxAlertServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_AlertEMSUpdateDelegate != null) 
                                    && pSinkHelper.m_AlertEMSUpdateDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // The shared connection point is released only when this was the final
                            // sink.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Method to register a callback for a particular callback type/method
        /// </summary>
        public void add_AlertReceived(IPxAlertServiceEvents_AlertReceivedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IPxAlertServiceEvents_SinkHelper pSinkHelper = new IPxAlertServiceEvents_SinkHelper();
                int dwCookie = 0;
                // Until the delegate below is set, events that reach this sink are ignored.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_AlertReceivedDelegate = handler;
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            return;
        }
        
        /// <summary>
        ///Method to unregister a callback for a particular callback type/method
        /// </summary>
        public void remove_AlertReceived(IPxAlertServiceEvents_AlertReceivedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intIndex = 0;
                    int intCount = this.m_aEventSinkHelpers.Count;
                    // Iterate through Advise sink helpers to see if we
                    // contain one that has a callback method that matches 
                    // the requested delegate
                    for (; (intIndex < intCount); intIndex = (intIndex + 1))
                    {
                        IPxAlertServiceEvents_SinkHelper pSinkHelper = ((IPxAlertServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[intIndex]));
                        if (((pSinkHelper.m_AlertReceivedDelegate != null) 
                                    && pSinkHelper.m_AlertReceivedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(intIndex);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // Above 1 keeps the connection point for the remaining sinks. Exactly
                            // 1 leads on to the release below.
                            if ((intCount > 1))
                            {
                                break;
                            }
                            // Release connection point object if we no longer have any event sink helpers
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        ///Constructs the provider object
        /// </summary>
        public IPxAlertServiceEvents_EventProvider(object pSource)
        {
            // pSource must implement IConnectionPointContainer, or construction throws. The
            // reference is weak, so the source is not kept alive by the provider.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pSource)), false);
        }
        
        /// <summary>
        ///Releases/cleans up any advise connections
        /// </summary>
        public void Dispose()
        {
            // Cleanup unadvises the sinks here. Suppressing finalization afterwards keeps it from
            // running again when the object is collected.
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }
}
