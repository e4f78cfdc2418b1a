/*
 * Bridges COM connection-point events from a streaming news service and a watchlist service into
 * .NET delegates. For news events, the provider class holds a weak reference to the source's
 * connection-point container and looks up the connection point when the first handler is added.
 * Every add creates a fresh sink helper, stores the one handler in the matching delegate field,
 * advises the sink to obtain a cookie, and keeps the sink in a list. The COM source then calls the
 * sink's interface methods, and each forwards its arguments to its delegate when one is set.
 * Removing a handler unadvises its sink by cookie, and removing the last one releases the
 * connection point so the next add looks it up again.
 */
namespace Interop.DataEngine {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Sink object passed to the connection point's Advise; it implements the news events interface
    /// so the COM source can call it. The provider builds one instance per subscription, so
    /// normally only one of its eleven delegate fields is non-null and the other callbacks arrive
    /// and are dropped. With ClassInterfaceType.None, COM sees only the implemented interface, not
    /// a generated class interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxStreamingNewsServiceEvents_SinkHelper : IPxStreamingNewsServiceEvents {
        
        /// <summary>
        /// Set by the provider's NewsHeadlineUpdate add accessor and compared with Equals by its
        /// remove accessor to find the sink to unadvise. The ten delegate fields below follow the
        /// same pattern for their own events.
        /// </summary>
        public IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler m_NewsHeadlineUpdateDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler m_NewsHeadlinePopupDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler m_NewsHistoryHeadlineUpdateDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler m_NewsStoryUpdateDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler m_NewsStoryFailedDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler m_NewsStatusUpdateDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler m_NewsUpdateIntervalChangedDelegate;
        
        public IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler m_SymbolTranslationSuccessDelegate;
        
        public IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler m_SymbolTranslationFailedDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler m_NewsHeadlineUpdateCompleteDelegate;
        
        public IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler m_NewsCodeListUpdateDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink; zero until AdviseNewSink
        /// stores it, and handed back to Unadvise when the handler is removed.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly creates sinks. A sink starts with no handler and
        /// a zero cookie; the provider sets one delegate and the cookie after construction.
        /// </summary>
        internal IPxStreamingNewsServiceEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_NewsHeadlineUpdateDelegate = null;
            this.m_NewsHeadlinePopupDelegate = null;
            this.m_NewsHistoryHeadlineUpdateDelegate = null;
            this.m_NewsStoryUpdateDelegate = null;
            this.m_NewsStoryFailedDelegate = null;
            this.m_NewsStatusUpdateDelegate = null;
            this.m_NewsUpdateIntervalChangedDelegate = null;
            this.m_SymbolTranslationSuccessDelegate = null;
            this.m_SymbolTranslationFailedDelegate = null;
            this.m_NewsHeadlineUpdateCompleteDelegate = null;
            this.m_NewsCodeListUpdateDelegate = null;
        }
        
        /// <summary>
        /// Called by the COM source for each headline. The null check turns a callback for an event
        /// this sink was not created for into a no-op; when the field is set, all ten strings are
        /// passed through unchanged and in the same order.
        /// </summary>
        public void NewsHeadlineUpdate(string eventTime, string eventID, string eventCode, string eventFamily, string language, string headLine, string win1, string win2, string chartLinkID, string geoGroups) {
            if ((this.m_NewsHeadlineUpdateDelegate != null)) {
                this.m_NewsHeadlineUpdateDelegate(eventTime, eventID, eventCode, eventFamily, language, headLine, win1, win2, chartLinkID, geoGroups);
            }
        }
        
        public void NewsHeadlinePopup(string eventTime, string eventID, string eventCode, string eventFamily, string language, string headLine, string win1, string win2, string chartLinkID, string geoGroups) {
            if ((this.m_NewsHeadlinePopupDelegate != null)) {
                this.m_NewsHeadlinePopupDelegate(eventTime, eventID, eventCode, eventFamily, language, headLine, win1, win2, chartLinkID, geoGroups);
            }
        }
        
        /// <summary>
        /// Same forwarding as NewsHeadlineUpdate but with nine arguments, since this callback
        /// carries no geoGroups value.
        /// </summary>
        public void NewsHistoryHeadlineUpdate(string eventTime, string eventID, string eventCode, string eventFamily, string language, string headLine, string win1, string win2, string chartLinkID) {
            if ((this.m_NewsHistoryHeadlineUpdateDelegate != null)) {
                this.m_NewsHistoryHeadlineUpdateDelegate(eventTime, eventID, eventCode, eventFamily, language, headLine, win1, win2, chartLinkID);
            }
        }
        
        /// <summary>
        /// Forwards the eight story strings in the order received; the sink does no parsing or
        /// conversion of values such as price or storyDate.
        /// </summary>
        public void NewsStoryUpdate(string storyId, string price, string currency, string storyDate, string headline, string bodyText, string param4, string param5) {
            if ((this.m_NewsStoryUpdateDelegate != null)) {
                this.m_NewsStoryUpdateDelegate(storyId, price, currency, storyDate, headline, bodyText, param4, param5);
            }
        }
        
        public void NewsStoryFailed(string eventID, string errorMessage, string param3) {
            if ((this.m_NewsStoryFailedDelegate != null)) {
                this.m_NewsStoryFailedDelegate(eventID, errorMessage, param3);
            }
        }
        
        /// <summary>
        /// Forwards the enum value as received with no range check, so any value the source sends
        /// reaches the handler.
        /// </summary>
        public void NewsStatusUpdate(NewsStatusCodes eventCode) {
            if ((this.m_NewsStatusUpdateDelegate != null)) {
                this.m_NewsStatusUpdateDelegate(eventCode);
            }
        }
        
        /// <summary>
        /// Same unchecked pass-through of the enum value as NewsStatusUpdate.
        /// </summary>
        public void NewsUpdateIntervalChanged(tagNewsUpdateInterval eventCode) {
            if ((this.m_NewsUpdateIntervalChangedDelegate != null)) {
                this.m_NewsUpdateIntervalChangedDelegate(eventCode);
            }
        }
        
        public void SymbolTranslationSuccess(string inputSymbol, string outputSymbol) {
            if ((this.m_SymbolTranslationSuccessDelegate != null)) {
                this.m_SymbolTranslationSuccessDelegate(inputSymbol, outputSymbol);
            }
        }
        
        public void SymbolTranslationFailed(string inputSymbol, string param2, string param3) {
            if ((this.m_SymbolTranslationFailedDelegate != null)) {
                this.m_SymbolTranslationFailedDelegate(inputSymbol, param2, param3);
            }
        }
        
        /// <summary>
        /// Forwards only the eventID string; as with every other callback, nothing happens when no
        /// handler is attached.
        /// </summary>
        public void NewsHeadlineUpdateComplete(string eventID) {
            if ((this.m_NewsHeadlineUpdateCompleteDelegate != null)) {
                this.m_NewsHeadlineUpdateCompleteDelegate(eventID);
            }
        }
        
        /// <summary>
        /// Last of the eleven callbacks; eventData is passed on as a single string without
        /// inspection.
        /// </summary>
        public void NewsCodeListUpdate(string eventData) {
            if ((this.m_NewsCodeListUpdateDelegate != null)) {
                this.m_NewsCodeListUpdateDelegate(eventData);
            }
        }
    }
    
    internal sealed partial class IPxStreamingNewsServiceEvents_EventProvider : IPxStreamingNewsServiceEvents_Event, IDisposable {
        
        /// <summary>
        /// Weak, so the provider alone does not keep the container alive. Init reads Target when it
        /// needs the connection point; if the container has been collected by then, Target is null
        /// and that call throws a NullReferenceException.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// One entry per added handler. Null before the first add and again after the last remove;
        /// Init creates it and UnadviseSinkAt nulls it together with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected; AdviseNewSink uses this to decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// The cast throws InvalidCastException at construction if the object is not an
        /// IConnectionPointContainer, so an unsuitable source fails here rather than on the first
        /// add. No connection point is looked up yet.
        /// </summary>
        public IPxStreamingNewsServiceEvents_EventProvider(object connectionPointContainer) {
            this.m_wkConnectionPointContainer = new WeakReference(((IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        /// <summary>
        /// Looks up the connection point for the events interface identified by the fixed GUID and
        /// starts an empty sink list. Runs only while m_ConnectionPoint is null, so the connection
        /// point and the list are replaced together.
        /// </summary>
        private void Init() {
            IConnectionPoint connectionPoint = null;
            Guid eventsInterfaceId = new Guid("74f547a2-ecf5-4168-b8a2-62fec1e9b3d4");
            ((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Connects one new sink and returns it with its cookie set. Callers store the handler and
        /// add the sink to the list afterwards, so if Advise throws the sink is never listed and
        /// the list stays as it was.
        /// </summary>
        private IPxStreamingNewsServiceEvents_SinkHelper AdviseNewSink() {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            IPxStreamingNewsServiceEvents_SinkHelper sink = new IPxStreamingNewsServiceEvents_SinkHelper();
            int cookie = 0;
            // The delegate is set by the caller only after this returns; any callback that arrives
            // in between finds every field null and is ignored.
            this.m_ConnectionPoint.Advise(sink, out cookie);
            sink.m_dwCookie = cookie;
            return sink;
        }
        
        /// <summary>
        /// count is the list size taken by the caller before removal, so count &lt;= 1 means the
        /// list is now empty. Example: with two sinks and count 2, removing index 0 leaves one sink
        /// and keeps the connection; a later remove with count 1 releases the connection point and
        /// the list.
        /// </summary>
        private void UnadviseSinkAt(int index, int count) {
            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
            // Taken out of the list before Unadvise, so if Unadvise throws the sink is already
            // gone from the list while the connection point is kept.
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
            if ((count <= 1)) {
                // Decrements the runtime callable wrapper's reference count; nulling both fields
                // afterwards makes the next add go through Init and look the connection point up
                // again.
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
        
        /// <summary>
        /// Every add advises a separate sink, so adding the same handler twice yields two sinks and
        /// two calls per event, and each remove takes out only one of them.
        /// </summary>
        public event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler NewsHeadlineUpdate {
            add {
                // Locking the provider keeps concurrent adds and removes from interleaving list
                // changes with Init or with the final release.
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    // A null handler still gets an advised sink whose callbacks do nothing; the
                    // remove loop skips null fields, so that sink is not matched by a later
                    // remove.
                    sink.m_NewsHeadlineUpdateDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    // A remove before any add, or after the last handler was removed, finds a null
                    // list and does nothing.
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate Equals compares target and method, so a newly created
                            // delegate for the same method on the same object matches. A handler
                            // that was never added finds no match and nothing changes.
                            if (((sink.m_NewsHeadlineUpdateDelegate != null) && sink.m_NewsHeadlineUpdateDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                // Stop at the first match: the list has just shrunk, so going on
                                // with the old count would index past its end, and one remove
                                // undoes only one add.
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same add and remove scheme as NewsHeadlineUpdate, keyed on m_NewsHeadlinePopupDelegate.
        /// </summary>
        public event IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler NewsHeadlinePopup {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsHeadlinePopupDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsHeadlinePopupDelegate != null) && sink.m_NewsHeadlinePopupDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        public event IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler NewsHistoryHeadlineUpdate {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsHistoryHeadlineUpdateDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsHistoryHeadlineUpdateDelegate != null) && sink.m_NewsHistoryHeadlineUpdateDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same scheme again; each event's accessors touch only their own delegate field, so
        /// removing a story handler never unadvises a headline sink.
        /// </summary>
        public event IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler NewsStoryUpdate {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsStoryUpdateDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsStoryUpdateDelegate != null) && sink.m_NewsStoryUpdateDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        public event IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler NewsStoryFailed {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsStoryFailedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsStoryFailedDelegate != null) && sink.m_NewsStoryFailedDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same scheme, keyed on m_NewsStatusUpdateDelegate; the sink list is shared across all
        /// events, so its count covers every subscription, not just status handlers.
        /// </summary>
        public event IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler NewsStatusUpdate {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsStatusUpdateDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsStatusUpdateDelegate != null) && sink.m_NewsStatusUpdateDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        public event IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler NewsUpdateIntervalChanged {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsUpdateIntervalChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsUpdateIntervalChangedDelegate != null) && sink.m_NewsUpdateIntervalChangedDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same scheme; the connection point is released only when the shared list empties, so it
        /// stays connected while any event on this provider still has a handler.
        /// </summary>
        public event IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler SymbolTranslationSuccess {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_SymbolTranslationSuccessDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_SymbolTranslationSuccessDelegate != null) && sink.m_SymbolTranslationSuccessDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        public event IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler SymbolTranslationFailed {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_SymbolTranslationFailedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_SymbolTranslationFailedDelegate != null) && sink.m_SymbolTranslationFailedDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        public event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler NewsHeadlineUpdateComplete {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsHeadlineUpdateCompleteDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsHeadlineUpdateCompleteDelegate != null) && sink.m_NewsHeadlineUpdateCompleteDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Last of the eleven event accessor pairs, identical in structure to NewsHeadlineUpdate.
        /// </summary>
        public event IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler NewsCodeListUpdate {
            add {
                lock (this) {
                    IPxStreamingNewsServiceEvents_SinkHelper sink = this.AdviseNewSink();
                    sink.m_NewsCodeListUpdateDelegate = value;
                    this.m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++) {
                            IPxStreamingNewsServiceEvents_SinkHelper sink = ((IPxStreamingNewsServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sink.m_NewsCodeListUpdateDelegate != null) && sink.m_NewsCodeListUpdateDelegate.Equals(value))) {
                                this.UnadviseSinkAt(index, count);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Invokes Object.Finalize by reflection on this instance; MethodInfo.Invoke dispatches a
        /// virtual method to the most derived override, so any finalizer this type declares runs
        /// now.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // After the finalizer has run once here, this keeps the garbage collector from running
            // it a second time.
            GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Watchlist counterpart of the news sink helper, with a single callback and a single delegate
    /// field.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxWatchlistServiceEvents_SinkHelper : IPxWatchlistServiceEvents {
        
        public IPxWatchlistServiceEvents_WatchlistUpdateEventHandler m_WatchlistUpdateDelegate;
        
        /// <summary>
        /// Cookie from Advise, used in the same way as the news sink's cookie.
        /// </summary>
        public int m_dwCookie;
        
        internal IPxWatchlistServiceEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_WatchlistUpdateDelegate = null;
        }
        
        /// <summary>
        /// Forwards the type name and the flags value unchanged when a handler is set; otherwise
        /// the callback is ignored.
        /// </summary>
        public void WatchlistUpdate(string watchlistTypeName, WLActionIndicator flags) {
            if ((this.m_WatchlistUpdateDelegate != null)) {
                this.m_WatchlistUpdateDelegate(watchlistTypeName, flags);
            }
        }
    }
}
