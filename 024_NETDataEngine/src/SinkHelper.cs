/*
 * Receives callbacks from four event interfaces and hands each one to a matching delegate field.
 * Each sink class implements one interface, and each of its callback methods checks its own
 * delegate field: when the field is set, it calls the delegate with the same arguments; otherwise
 * it returns without doing anything. The delegate fields and the cookie are public and start out
 * null and zero, so code creating a sink must assign the delegates it wants before callbacks
 * arrive. The sinks share no state with one another.
 */
using System.Runtime.InteropServices;
namespace NETDataEngine
{
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
    /// reach the object only through the event interface it implements. FHidden marks the type as
    /// hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxInstantMessageServiceEvents_SinkHelper : IPxInstantMessageServiceEvents
    {
        /// <summary>
        /// The constructor sets this to zero and nothing in this class reads or changes it
        /// afterward, so any other value comes from outside code.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each delegate field serves exactly one callback below, and a null field turns that
        /// callback into a no-op.
        /// </summary>
        public IPxInstantMessageServiceEvents_IMStatusChangeEventHandler m_IMStatusChangeDelegate;
        public IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler m_VoipStatusChangeDelegate;
        public IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler m_VoipPhoneNumberDelegate;

        /// <summary>
        /// Passes the three arguments through unchanged; with no delegate set, the event is dropped
        /// rather than raising an error.
        /// </summary>
        public void IMStatusChange(sbyte a, sbyte b, uint c)
        {
            if (this.m_IMStatusChangeDelegate != null)
            {
                this.m_IMStatusChangeDelegate(a, b, c);
                return;
            }
            return;
        }

        /// <summary>
        /// Being internal, sinks can only be built within this assembly, and the assignments repeat
        /// the default values the fields already have.
        /// </summary>
        internal IPxInstantMessageServiceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_IMStatusChangeDelegate = null;
            this.m_VoipStatusChangeDelegate = null;
            this.m_VoipPhoneNumberDelegate = null;
            return;
        }

        public void VoipStatusChange(sbyte a, sbyte b, uint c)
        {
            if (this.m_VoipStatusChangeDelegate != null)
            {
                this.m_VoipStatusChangeDelegate(a, b, c);
                return;
            }
            return;
        }

        /// <summary>
        /// The string is forwarded as received, null included, since this method adds no check on
        /// it.
        /// </summary>
        public void VoipPhoneNumber(string a)
        {
            if (this.m_VoipPhoneNumberDelegate != null)
            {
                this.m_VoipPhoneNumberDelegate(a);
                return;
            }
            return;
        }
    }

    /// <summary>
    /// Same pattern as the sink above, for an interface with a single parameterless callback.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxHistoryServiceEvents_SinkHelper : IPxHistoryServiceEvents
    {
        public int m_dwCookie;
        public IPxHistoryServiceEvents_HistoryTableUpdateEventHandler m_HistoryTableUpdateDelegate;

        /// <summary>
        /// Raises the delegate with no arguments, and with no handler set the notification is
        /// ignored.
        /// </summary>
        public void HistoryTableUpdate()
        {
            if (this.m_HistoryTableUpdateDelegate != null)
            {
                this.m_HistoryTableUpdateDelegate();
                return;
            }
            return;
        }

        internal IPxHistoryServiceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_HistoryTableUpdateDelegate = null;
            return;
        }
    }

    /// <summary>
    /// One callback and one delegate field, forwarding a MetricsNotify value unchanged.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxMetricsServiceEvents_SinkHelper : IPxMetricsServiceEvents
    {
        public int m_dwCookie;
        public IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler m_MetricsServiceUpdateDelegate;

        public void MetricsServiceUpdate(MetricsNotify a)
        {
            if (this.m_MetricsServiceUpdateDelegate != null)
            {
                this.m_MetricsServiceUpdateDelegate(a);
                return;
            }
            return;
        }

        internal IPxMetricsServiceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_MetricsServiceUpdateDelegate = null;
            return;
        }
    }

    /// <summary>
    /// Five callbacks, each wired to its own delegate field, so handlers can be set for some events
    /// and left null for others.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxAccountServiceEvents_SinkHelper : IPxAccountServiceEvents
    {
        public int m_dwCookie;
        public IPxAccountServiceEvents_AccountListUpdatedEventHandler m_AccountListUpdatedDelegate;
        public IPxAccountServiceEvents_NewAccountReceivedEventHandler m_NewAccountReceivedDelegate;
        public IPxAccountServiceEvents_NoAccountsEventHandler m_NoAccountsDelegate;
        public IPxAccountServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate;
        public IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler m_AccountDisplayColumnNameChangedDelegate;

        public void AccountListUpdated(int a, string b)
        {
            if (this.m_AccountListUpdatedDelegate != null)
            {
                this.m_AccountListUpdatedDelegate(a, b);
                return;
            }
            return;
        }

        public void NewAccountReceived(string a)
        {
            if (this.m_NewAccountReceivedDelegate != null)
            {
                this.m_NewAccountReceivedDelegate(a);
                return;
            }
            return;
        }

        /// <summary>
        /// Carries no data, so the call itself is the signal, and it reaches a handler only if
        /// m_NoAccountsDelegate is set.
        /// </summary>
        public void NoAccounts()
        {
            if (this.m_NoAccountsDelegate != null)
            {
                this.m_NoAccountsDelegate();
                return;
            }
            return;
        }

        /// <summary>
        /// Forwards the int and string pair as is, and like the other methods it returns normally
        /// whether or not a handler ran.
        /// </summary>
        public void RequestFailed(int a, string b)
        {
            if (this.m_RequestFailedDelegate != null)
            {
                this.m_RequestFailedDelegate(a, b);
                return;
            }
            return;
        }

        public void AccountDisplayColumnNameChanged(string a)
        {
            if (this.m_AccountDisplayColumnNameChangedDelegate != null)
            {
                this.m_AccountDisplayColumnNameChangedDelegate(a);
                return;
            }
            return;
        }

        /// <summary>
        /// Leaves all five delegates null, so until they are assigned every callback on this sink
        /// does nothing.
        /// </summary>
        internal IPxAccountServiceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_AccountListUpdatedDelegate = null;
            this.m_NewAccountReceivedDelegate = null;
            this.m_NoAccountsDelegate = null;
            this.m_RequestFailedDelegate = null;
            this.m_AccountDisplayColumnNameChangedDelegate = null;
            return;
        }
    }
}
