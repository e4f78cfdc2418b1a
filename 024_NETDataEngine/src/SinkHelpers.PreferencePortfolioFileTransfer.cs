/*
 * Three sink classes receive callbacks from the preference, portfolio and file-transfer service
 * event interfaces, and each class passes every callback on to a matching public delegate field.
 * Each interface method checks its own delegate field and, if it is set, invokes it with the same
 * arguments. If the field is null, the callback is dropped: nothing is returned or thrown. The
 * delegate and cookie fields are public and start at null and 0, so the code that creates a sink
 * assigns them, and nothing here reads the cookie.
 */
namespace NETDataEngine
{
    #region IPxPreferenceServiceEvents_SinkHelper

    /// <summary>
    /// ClassInterfaceType.None keeps COM from exposing a class interface, so callers reach the sink
    /// only through the event interface it implements; FHidden hides the type in type library
    /// browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPxPreferenceServiceEvents_SinkHelper : NETDataEngine.IPxPreferenceServiceEvents
    {
        
        public NETDataEngine.IPxPreferenceServiceEvents_PreferenceTableSetEventHandler m_PreferenceTableSetDelegate = null;
        
        public NETDataEngine.IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler m_PreferenceSetExceptionDelegate = null;
        
        public int m_dwCookie = 0;
        
        /// <summary>
        /// The internal constructor means only code in this assembly can create a sink.
        /// </summary>
        internal IPxPreferenceServiceEvents_SinkHelper()
        {
        }
        
        #region _IPxPreferenceServiceEvents Member
        
        public void PreferenceTableSet(string a)
        {
            if ((this.m_PreferenceTableSetDelegate != null))
            {
                // The argument passes through unchanged, and any exception thrown by the handler
                // propagates back to whoever called PreferenceTableSet.
                this.m_PreferenceTableSetDelegate(a); return;
            }
        }
        public void PreferenceSetException(string a)
        {
            if ((this.m_PreferenceSetExceptionDelegate != null))
            {
                this.m_PreferenceSetExceptionDelegate(a); return;
            }
        }
        #endregion
    }
    #endregion
    #region IPxPortfolioServiceEvents_SinkHelper

    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPxPortfolioServiceEvents_SinkHelper : NETDataEngine.IPxPortfolioServiceEvents
    {
        
        public NETDataEngine.IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler m_PortfolioServiceUpdateDelegate = null;
        
        public int m_dwCookie = 0;
        
        internal IPxPortfolioServiceEvents_SinkHelper()
        {
        }
        
        #region _IPxPortfolioServiceEvents Member
        
        /// <summary>
        /// The notification kind a and the text b go together to a single delegate, so any handling
        /// that depends on the kind is left to the subscriber.
        /// </summary>
        public void PortfolioServiceUpdate(NETDataEngine.PortfolioNotify a, string b)
        {
            if ((this.m_PortfolioServiceUpdateDelegate != null))
            {
                this.m_PortfolioServiceUpdateDelegate(a, b); return;
            }
        }
        #endregion
    }
    #endregion
    #region IPxFileTransferServiceEvents_SinkHelper

    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPxFileTransferServiceEvents_SinkHelper : NETDataEngine.IPxFileTransferServiceEvents
    {
        
        public NETDataEngine.IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler m_DownloadFileCompleteDelegate = null;
        
        public NETDataEngine.IPxFileTransferServiceEvents_UploadFileCompleteEventHandler m_UploadFileCompleteDelegate = null;
        
        public int m_dwCookie = 0;
        
        internal IPxFileTransferServiceEvents_SinkHelper()
        {
        }
        
        #region _IPxFileTransferServiceEvents Member
        
        public void DownloadFileComplete(NETDataEngine.FileTransferStatus a, string b)
        {
            if ((this.m_DownloadFileCompleteDelegate != null))
            {
                this.m_DownloadFileCompleteDelegate(a, b); return;
            }
        }
        /// <summary>
        /// This mirrors DownloadFileComplete but reads its own field, so a subscriber can listen to
        /// uploads, downloads or both.
        /// </summary>
        public void UploadFileComplete(NETDataEngine.FileTransferStatus a, string b)
        {
            if ((this.m_UploadFileCompleteDelegate != null))
            {
                this.m_UploadFileCompleteDelegate(a, b); return;
            }
        }
        #endregion
    }
    #endregion
}
