/*
 * Receives the eight IPxDataEngineEvents callbacks and forwards each one to the handler held in
 * the matching public delegate field. The fields start null and are assigned from outside the
 * class. A callback whose field is still null returns without doing anything, so no handler is
 * called for it. m_dwCookie is stored here but never read by this class.
 */
#pragma warning disable 1591

namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// FHidden marks the type as hidden in its type library, and ClassInterfaceType.None stops COM
    /// from building a class interface, so callers see the object only through the event interface
    /// it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxDataEngineEvents_SinkHelper :
      IPxDataEngineEvents
    {
        /// <summary>
        /// Set to zero in the constructor; nothing in this class reads or changes it afterward.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// A delegate field may hold several combined handlers; invoking it runs them in order, and
        /// an exception thrown by a handler goes back to the caller of the event method.
        /// </summary>
        public IPxDataEngineEvents_LoginCompleteEventHandler m_LoginCompleteDelegate;
        public IPxDataEngineEvents_LineDroppedEventHandler m_LineDroppedDelegate;
        public IPxDataEngineEvents_CredentialsTimedoutEventHandler m_CredentialsTimedoutDelegate;
        public IPxDataEngineEvents_RequestStartedEventHandler m_RequestStartedDelegate;
        public IPxDataEngineEvents_RequestCompleteEventHandler m_RequestCompleteDelegate;
        public IPxDataEngineEvents_LogoutCompleteEventHandler m_LogoutCompleteDelegate;
        public IPxDataEngineEvents_ConfigurationReceivedEventHandler m_ConfigurationReceivedDelegate;
        public IPxDataEngineEvents_LoginRequiredEventHandler m_LoginRequiredDelegate;

        /// <summary>
        /// Status is passed on unchanged; with no handler set, the event is dropped.
        /// </summary>
        public void LoginComplete(LoginStatusCodes Status)
        {
            if (m_LoginCompleteDelegate != null)
            {
                m_LoginCompleteDelegate(Status);
            }
        }

        public void LineDropped()
        {
            if (m_LineDroppedDelegate != null)
            {
                m_LineDroppedDelegate();
            }
        }

        public void CredentialsTimedout()
        {
            if (m_CredentialsTimedoutDelegate != null)
            {
                m_CredentialsTimedoutDelegate();
            }
        }

        public void RequestStarted(int RequestID, String Request)
        {
            if (m_RequestStartedDelegate != null)
            {
                m_RequestStartedDelegate(RequestID, Request);
            }
        }

        public void RequestComplete(int RequestID, int Status)
        {
            if (m_RequestCompleteDelegate != null)
            {
                m_RequestCompleteDelegate(RequestID, Status);
            }
        }

        public void LogoutComplete(int Status)
        {
            if (m_LogoutCompleteDelegate != null)
            {
                m_LogoutCompleteDelegate(Status);
            }
        }

        public void ConfigurationReceived(int nType)
        {
            if (m_ConfigurationReceivedDelegate != null)
            {
                m_ConfigurationReceivedDelegate(nType);
            }
        }

        public void LoginRequired()
        {
            if (m_LoginRequiredDelegate != null)
            {
                m_LoginRequiredDelegate();
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink; the explicit assignments
        /// repeat the zero and null defaults the runtime already gives fields.
        /// </summary>
        internal IPxDataEngineEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_LoginCompleteDelegate = null;
            m_LineDroppedDelegate = null;
            m_CredentialsTimedoutDelegate = null;
            m_RequestStartedDelegate = null;
            m_RequestCompleteDelegate = null;
            m_LogoutCompleteDelegate = null;
            m_ConfigurationReceivedDelegate = null;
            m_LoginRequiredDelegate = null;
        }

    }
}
