/*
 * Connects .NET delegates to a COM source's outgoing event interface through the connection-point
 * protocol. Each add_ accessor gives one handler its own sink helper and Advise registration, and
 * each remove_ accessor finds the helper holding an equal delegate, drops it and calls Unadvise
 * with its cookie. The connection point is looked up lazily by Init on the first add and released
 * when the last helper of any event is removed, after which the next add calls Init again. Every
 * accessor runs under lock(this), which serializes changes to the shared helper list and
 * connection point.
 */
using System;
namespace NETDataEngine {
    internal sealed partial class IPxStreamingNewsServiceEvents_EventProvider : IPxStreamingNewsServiceEvents_Event, System.IDisposable {
        /// <summary>
        /// Source object viewed as a connection-point container; set once in the constructor and
        /// read only by Init to look up the event interface's connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add call, kept in subscription order and shared by all
        /// events; created by Init and set back to null when the last helper is removed, so null
        /// means no subscriptions are live.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface; null before the first add and after the last
        /// remove, and the add accessors test this null to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface identified by the GUID below and
        /// starts an empty helper list. It is called only from add accessors, inside the lock, when
        /// m_ConnectionPoint is null, so a list with live helpers is never replaced. If
        /// FindConnectionPoint throws, neither field is assigned and the next add tries again.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // FindConnectionPoint takes the interface ID by ref, so the ID has to sit in a
            // variable rather than be passed as an expression.
            System.Guid g = new System.Guid(new byte[] { 0xa2, 0x47, 0xf5, 0x74, 0xf5, 0xec, 0x68, 0x41, 0xb8, 0xa2, 0x62, 0xfe, 0xc1, 0xe9, 0xb3, 0xd4 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Subscribes one handler. Each call creates its own sink helper and its own Advise
        /// registration, even when the same delegate is added twice, so the source calls back once
        /// per registration. Advise runs before the helper is stored, so if it throws the list is
        /// left unchanged.
        /// </summary>
        public void add_NewsHeadlineUpdate(IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                // Advise returns the cookie that names this registration; Unadvise needs that
                // exact cookie later, so it is kept on the helper.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                // Only this event's delegate field is assigned here; the remove accessors rely on
                // that field to tell which event a helper belongs to.
                sinkHelper.m_NewsHeadlineUpdateDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Unsubscribes one handler by scanning helpers in subscription order and disconnecting the
        /// first whose headline-update delegate equals value. Only one helper goes per call, so a
        /// handler added twice must be removed twice; a value that matches nothing, or a call
        /// before any add, changes nothing.
        /// </summary>
        public void remove_NewsHeadlineUpdate(IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler value) {
            lock (this) {
                // Null means no add has run yet or the last helper was already removed, so there
                // is no connection point to call.
                if (m_aEventSinkHelpers == null)
                    return;
                // cnt is the size before removal; the loop breaks right after RemoveAt, so the
                // shrunken list is never indexed with the stale count.
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // A helper whose field for this event was not assigned is skipped by the null
                    // check before the delegates are compared with Equals.
                    if ((sinkHelper.m_NewsHeadlineUpdateDelegate != null) && (sinkHelper.m_NewsHeadlineUpdateDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Unadvise comes after RemoveAt; if it throws, the helper is already gone
                        // from the list and the teardown below does not run.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // cnt <= 1 means the list is now empty. With two handlers registered,
                        // removing one gives cnt = 2 and the connection point stays; removing the
                        // other gives cnt = 1 and everything is torn down. The list is shared, so
                        // teardown waits for the last handler of any event.
                        if (cnt <= 1) {
                            // Releasing the connection point wrapper and nulling both fields
                            // returns the provider to its initial state, so the next add looks the
                            // connection point up afresh.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same subscribe sequence as the headline-update accessor, but the handler goes into the
        /// popup delegate field; the helper still joins the shared list and keeps the connection
        /// point alive.
        /// </summary>
        public void add_NewsHeadlinePopup(IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsHeadlinePopupDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Matches only on the popup delegate field, so a popup handler is never confused with
        /// another event's helper even when the shared list holds both.
        /// </summary>
        public void remove_NewsHeadlinePopup(IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsHeadlinePopupDelegate != null) && (sinkHelper.m_NewsHeadlinePopupDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Any event's remove can trigger this teardown, as long as its helper was
                        // the last one in the shared list.
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a history-headline handler with its own helper and cookie; Init runs here too
        /// if this is the first subscription of any event.
        /// </summary>
        public void add_NewsHistoryHeadlineUpdate(IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsHistoryHeadlineUpdateDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes the first helper whose history-headline delegate equals value; with no match the
        /// loop ends and nothing changes.
        /// </summary>
        public void remove_NewsHistoryHeadlineUpdate(IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsHistoryHeadlineUpdateDelegate != null) && (sinkHelper.m_NewsHistoryHeadlineUpdateDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a story-update handler; holding the lock across the null test, Init and
        /// Advise keeps two concurrent first subscribers from both calling Init.
        /// </summary>
        public void add_NewsStoryUpdate(IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsStoryUpdateDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one story-update helper; the comparison uses the delegate's Equals, so a
        /// delegate equal to the one that was added finds that helper.
        /// </summary>
        public void remove_NewsStoryUpdate(IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsStoryUpdateDelegate != null) && (sinkHelper.m_NewsStoryUpdateDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a story-failure handler with the same add steps: lazy Init, Advise, store
        /// cookie and delegate, then append to the shared list.
        /// </summary>
        public void add_NewsStoryFailed(IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsStoryFailedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one story-failure helper; the early return covers calls made when no handler of
        /// any event is registered.
        /// </summary>
        public void remove_NewsStoryFailed(IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsStoryFailedDelegate != null) && (sinkHelper.m_NewsStoryFailedDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a status-update handler; the new helper is appended, so later removes find
        /// older registrations of the same delegate first.
        /// </summary>
        public void add_NewsStatusUpdate(IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsStatusUpdateDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one status-update helper; cnt counts helpers of all events, not just status
        /// handlers, when deciding on teardown.
        /// </summary>
        public void remove_NewsStatusUpdate(IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsStatusUpdateDelegate != null) && (sinkHelper.m_NewsStatusUpdateDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes an update-interval handler through its own Advise registration.
        /// </summary>
        public void add_NewsUpdateIntervalChanged(IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsUpdateIntervalChangedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one update-interval helper and releases the connection point if it was the last
        /// helper registered.
        /// </summary>
        public void remove_NewsUpdateIntervalChanged(IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsUpdateIntervalChangedDelegate != null) && (sinkHelper.m_NewsUpdateIntervalChangedDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a symbol-translation-success handler; separate from the failure event below,
        /// each with its own delegate field on the helper.
        /// </summary>
        public void add_SymbolTranslationSuccess(IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_SymbolTranslationSuccessDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one success helper; a failure handler that is the same delegate object sits in a
        /// different field and is not matched here.
        /// </summary>
        public void remove_SymbolTranslationSuccess(IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_SymbolTranslationSuccessDelegate != null) && (sinkHelper.m_SymbolTranslationSuccessDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a symbol-translation-failure handler with a fresh helper and cookie.
        /// </summary>
        public void add_SymbolTranslationFailed(IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_SymbolTranslationFailedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one failure helper, following the same scan, Unadvise and last-helper teardown
        /// as the other remove accessors.
        /// </summary>
        public void remove_SymbolTranslationFailed(IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_SymbolTranslationFailedDelegate != null) && (sinkHelper.m_SymbolTranslationFailedDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a headline-update-complete handler; it has its own field, separate from the
        /// plain headline-update event.
        /// </summary>
        public void add_NewsHeadlineUpdateComplete(IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsHeadlineUpdateCompleteDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one headline-update-complete helper; matching a plain headline-update handler
        /// here is impossible because only this field is checked.
        /// </summary>
        public void remove_NewsHeadlineUpdateComplete(IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsHeadlineUpdateCompleteDelegate != null) && 
                        (sinkHelper.m_NewsHeadlineUpdateCompleteDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes a code-list-update handler, the last event exposed here, with the same add
        /// steps.
        /// </summary>
        public void add_NewsCodeListUpdate(IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler value) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = new IPxStreamingNewsServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_NewsCodeListUpdateDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes one code-list-update helper; as with every remove accessor, at most one
        /// registration is undone per call.
        /// </summary>
        public void remove_NewsCodeListUpdate(IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler value) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < cnt; i++) {
                    IPxStreamingNewsServiceEvents_SinkHelper sinkHelper = (IPxStreamingNewsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((sinkHelper.m_NewsCodeListUpdateDelegate != null) && (sinkHelper.m_NewsCodeListUpdateDelegate.Equals(value))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Only casts and stores the container; no connection-point call happens until the first
        /// add. For a COM object the cast queries for IConnectionPointContainer and throws
        /// InvalidCastException if the source does not support it.
        /// </summary>
        public IPxStreamingNewsServiceEvents_EventProvider(Object container) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        /// <summary>
        /// Runs the cleanup directly, then SuppressFinalize keeps the runtime from running
        /// it a second time.
        /// </summary>
        public void Dispose() { Cleanup(); GC.SuppressFinalize(this); }
    };
}
