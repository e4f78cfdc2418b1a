/*
 * Three sealed sink classes each implement one event interface and forward every incoming call to
 * a matching public delegate field, passing the arguments through unchanged. The internal
 * constructors set every delegate to null. A callback that arrives before its handler is assigned
 * is silently dropped. Code that creates a sink assigns only the delegates it needs, and any
 * delegate left null turns its event into a no-op. The classes hold no other state and add no
 * locking.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NETDataEngine {
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM instead of
    /// generating a class interface, and FHidden keeps the type out of type library browsers.
    /// </summary>
    [
        ClassInterface(ClassInterfaceType.None), 
        TypeLibType(TypeLibTypeFlags.FHidden)
    ]
    public sealed class IPxDirectTradeServiceEvents_SinkHelper : IPxDirectTradeServiceEvents {

        /// <summary>
        /// Set to 0 by the constructor; nothing in this class reads or changes it, so any other
        /// value comes from code holding the sink.
        /// </summary>
        public int m_dwCookie;

        public NETDataEngine.IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler m_AvailableMarketsDataDelegate;

        public NETDataEngine.IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler m_ECNAvailableDataDelegate;

        public NETDataEngine.IPxDirectTradeServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate;

        public NETDataEngine.IPxDirectTradeServiceEvents_SaveOptInEventHandler m_SaveOptInDelegate;

        public void AvailableMarketsData(string a)
        {
            // The null check keeps an unsubscribed event harmless: without it, a callback with no
            // handler would throw NullReferenceException back to whoever called
            // AvailableMarketsData.
            if ((m_AvailableMarketsDataDelegate != null)) {
                m_AvailableMarketsDataDelegate(a);
            }
            else {
                return;
            }
        }

        public void ECNAvailableData()
        {
            if ((m_ECNAvailableDataDelegate != null)) {
                m_ECNAvailableDataDelegate();
            }
            else {
                return;
            }
        }

        /// <summary>
        /// Arguments are handed over in the same order, so the int stays first and the two strings
        /// keep their positions b then c.
        /// </summary>
        public void RequestFailed(int a, string b, string c)
        {
            if ((m_RequestFailedDelegate != null)) {
                m_RequestFailedDelegate(a, b, c);
            }
            else {
                return;
            }
        }

        public void SaveOptIn()
        {
            if ((m_SaveOptInDelegate != null)) {
                m_SaveOptInDelegate();
            }
            else {
                return;
            }
        }

        /// <summary>
        /// Internal, so only this assembly can create a sink; each event is ignored until a handler
        /// is assigned to its field.
        /// </summary>
        internal IPxDirectTradeServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_AvailableMarketsDataDelegate = default(NETDataEngine.IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler);
            m_ECNAvailableDataDelegate = default(NETDataEngine.IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler);
            m_RequestFailedDelegate = default(NETDataEngine.IPxDirectTradeServiceEvents_RequestFailedEventHandler);
            m_SaveOptInDelegate = default(NETDataEngine.IPxDirectTradeServiceEvents_SaveOptInEventHandler);
        }
    }

    // Helper Class From Wrapper to Events Sink
    [
        ClassInterface(ClassInterfaceType.None), 
        TypeLibType(TypeLibTypeFlags.FHidden)
    ]
    public sealed class IPxNasdaqL2ServiceEvents_SinkHelper : IPxNasdaqL2ServiceEvents {

        /// <summary>
        /// Follows the same pattern as the first sink: a cookie set to 0 and four delegate fields
        /// that the methods below call when non-null.
        /// </summary>
        public int m_dwCookie;

        public NETDataEngine.IPxNasdaqL2ServiceEvents_DataReceivedEventHandler m_DataReceivedDelegate;

        public NETDataEngine.IPxNasdaqL2ServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate;

        public NETDataEngine.IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler m_ReadyToStreamDelegate;

        public NETDataEngine.IPxNasdaqL2ServiceEvents_GetHwndEventHandler m_GetHwndDelegate;

        public void DataReceived(string a, string b)
        {
            if ((m_DataReceivedDelegate != null)) {
                m_DataReceivedDelegate(a, b);
            }
            else {
                return;
            }
        }

        public void RequestFailed(int a, string b, string c)
        {
            if ((m_RequestFailedDelegate != null)) {
                m_RequestFailedDelegate(a, b, c);
            }
            else {
                return;
            }
        }

        public void ReadyToStream()
        {
            if ((m_ReadyToStreamDelegate != null)) {
                m_ReadyToStreamDelegate();
            }
            else {
                return;
            }
        }

        /// <summary>
        /// The handler receives a as an out parameter and must assign it, so its value replaces
        /// whatever the caller passed in; with no handler, a keeps the caller's value, e.g. a
        /// caller passing 0 gets 0 back.
        /// </summary>
        public void GetHwnd(ref int a)
        {
            if ((m_GetHwndDelegate != null)) {
                m_GetHwndDelegate(out a);
            }
            else {
                return;
            }
        }

        /// <summary>
        /// Starts with every delegate null, so DataReceived, RequestFailed, ReadyToStream and
        /// GetHwnd do nothing until assigned.
        /// </summary>
        internal IPxNasdaqL2ServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_DataReceivedDelegate = default(NETDataEngine.IPxNasdaqL2ServiceEvents_DataReceivedEventHandler);
            m_RequestFailedDelegate = default(NETDataEngine.IPxNasdaqL2ServiceEvents_RequestFailedEventHandler);
            m_ReadyToStreamDelegate = default(NETDataEngine.IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler);
            m_GetHwndDelegate = default(NETDataEngine.IPxNasdaqL2ServiceEvents_GetHwndEventHandler);
        }
    }

    // Helper Class From Wrapper to Events Sink
    [
        ClassInterface(ClassInterfaceType.None), 
        TypeLibType(TypeLibTypeFlags.FHidden)
    ]
    public sealed class IPxAlertServiceEvents_SinkHelper : IPxAlertServiceEvents {

        /// <summary>
        /// The cookie starts at 0 and is not read here; the four delegates below receive the alert
        /// callbacks.
        /// </summary>
        public int m_dwCookie;

        public NETDataEngine.IPxAlertServiceEvents_AlertsTableUpdateEventHandler m_AlertsTableUpdateDelegate;

        public NETDataEngine.IPxAlertServiceEvents_AlertStatusUpdateEventHandler m_AlertStatusUpdateDelegate;

        public NETDataEngine.IPxAlertServiceEvents_AlertEMSUpdateEventHandler m_AlertEMSUpdateDelegate;

        public NETDataEngine.IPxAlertServiceEvents_AlertReceivedEventHandler m_AlertReceivedDelegate;

        public void AlertsTableUpdate(string a)
        {
            if ((m_AlertsTableUpdateDelegate != null)) {
                m_AlertsTableUpdateDelegate(a);
            }
            else {
                return;
            }
        }

        public void AlertStatusUpdate()
        {
            if ((m_AlertStatusUpdateDelegate != null)) {
                m_AlertStatusUpdateDelegate();
            }
            else {
                return;
            }
        }

        /// <summary>
        /// Passes the TibcoConnection argument straight to the handler; when no handler is set, the
        /// argument is not used.
        /// </summary>
        public void AlertEMSUpdate(TibcoConnection a)
        {
            if ((m_AlertEMSUpdateDelegate != null)) {
                m_AlertEMSUpdateDelegate(a);
            }
            else {
                return;
            }
        }

        /// <summary>
        /// The six strings are forwarded positionally, a through f; since all share the type
        /// string, reordering parameters here or in the delegate type would shift values without a
        /// compile error.
        /// </summary>
        public void AlertReceived(string a, string b, string c, string d, string e, string f)
        {
            if ((m_AlertReceivedDelegate != null)) {
                m_AlertReceivedDelegate(a, b, c, d, e, f);
            }
            else {
                return;
            }
        }

        /// <summary>
        /// Clears all four alert delegates and the cookie, so an alert arriving before a handler is
        /// assigned is dropped.
        /// </summary>
        internal IPxAlertServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_AlertsTableUpdateDelegate = default(NETDataEngine.IPxAlertServiceEvents_AlertsTableUpdateEventHandler);
            m_AlertStatusUpdateDelegate = default(NETDataEngine.IPxAlertServiceEvents_AlertStatusUpdateEventHandler);
            m_AlertEMSUpdateDelegate = default(NETDataEngine.IPxAlertServiceEvents_AlertEMSUpdateEventHandler);
            m_AlertReceivedDelegate = default(NETDataEngine.IPxAlertServiceEvents_AlertReceivedEventHandler);
        }
    }
}
