/*
 * Receives streaming-news event callbacks through the IPxStreamingNewsServiceEvents interface:
 * headlines, popups, history headlines, stories, status and interval changes, symbol translation
 * results and completion notices. Each interface method has its own public delegate field, and the
 * method calls that delegate with exactly the arguments it received. Because the constructor
 * leaves every field null, other code in the assembly must create the sink and assign the handlers
 * it needs. Events without a handler return without effect. The sink keeps no state between calls
 * beyond these fields and the cookie.
 */
namespace NETDataEngine
{
    /// <summary>
    /// As in the order sink, COM sees only the event interface, and the type is hidden from
    /// type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPxStreamingNewsServiceEvents_SinkHelper : NETDataEngine.IPxStreamingNewsServiceEvents
    {
        /// <summary>
        /// Eleven delegate fields, one per event, are public so other code can set or clear them at
        /// any time. A null field makes the matching method a no-op.
        /// </summary>
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler m_NewsHeadlineUpdateDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler m_NewsHeadlinePopupDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler m_NewsHistoryHeadlineUpdateDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler m_NewsStoryUpdateDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler m_NewsStoryFailedDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler m_NewsStatusUpdateDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler m_NewsUpdateIntervalChangedDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler m_SymbolTranslationSuccessDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler m_SymbolTranslationFailedDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler m_NewsHeadlineUpdateCompleteDelegate;
        public NETDataEngine.IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler m_NewsCodeListUpdateDelegate;
        /// <summary>
        /// The class only sets the cookie to zero and never reads it. It is public so other code
        /// can store a value in it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards all ten headline strings in their original order, and the popup event below has
        /// the same parameter list.
        /// </summary>
        public void NewsHeadlineUpdate(string sHeadLine, string sSource, string sKey, string sCategory, string sDate, string sTime, string sSymbol, string sURL, string sTransactionID, string sStoryType)
        {
            if (this.m_NewsHeadlineUpdateDelegate != null)
                this.m_NewsHeadlineUpdateDelegate(sHeadLine, sSource, sKey, sCategory, sDate, sTime, sSymbol, sURL, sTransactionID, sStoryType);
            else
                return;
        }

        /// <summary>
        /// Takes the same ten strings as NewsHeadlineUpdate but goes to its own delegate, so
        /// headline and popup handlers can be set separately.
        /// </summary>
        public void NewsHeadlinePopup(string sHeadLine, string sSource, string sKey, string sCategory, string sDate, string sTime, string sSymbol, string sURL, string sTransactionID, string sStoryType)
        {
            if (this.m_NewsHeadlinePopupDelegate != null)
                this.m_NewsHeadlinePopupDelegate(sHeadLine, sSource, sKey, sCategory, sDate, sTime, sSymbol, sURL, sTransactionID, sStoryType);
            else
                return;
        }

        /// <summary>
        /// History headlines take nine strings and have no transaction ID, so their delegate type
        /// differs from the live headline handler.
        /// </summary>
        public void NewsHistoryHeadlineUpdate(string bstrHeadline, string bstrSource, string bstrStoryKey, string bstrCategory, string bstrDate, string bstrTime, string bstrStorySymbol, string bstrStoryURLs, string bstrStoryType)
        {
            if (this.m_NewsHistoryHeadlineUpdateDelegate != null)
                this.m_NewsHistoryHeadlineUpdateDelegate(bstrHeadline, bstrSource, bstrStoryKey, bstrCategory, bstrDate, bstrTime, bstrStorySymbol, bstrStoryURLs, bstrStoryType);
            else
                return;
        }

        /// <summary>
        /// Both the unformatted text and the HTML form of the story pass straight through, with no
        /// conversion between them here.
        /// </summary>
        public void NewsStoryUpdate(string sDateStamp, string sUnformattedStoryText, string sFormattedStoryHTML, string sSource, string sKey, string sCategory, string sDate, string sTime)
        {
            if (this.m_NewsStoryUpdateDelegate != null)
                this.m_NewsStoryUpdateDelegate(sDateStamp, sUnformattedStoryText, sFormattedStoryHTML, sSource, sKey, sCategory, sDate, sTime);
            else
                return;
        }

        /// <summary>
        /// Only the date stamp, source and key are reported for a failed story.
        /// </summary>
        public void NewsStoryFailed(string sDateStamp, string sSource, string sKey)
        {
            if (this.m_NewsStoryFailedDelegate != null)
                this.m_NewsStoryFailedDelegate(sDateStamp, sSource, sKey);
            else
                return;
        }

        /// <summary>
        /// The status code enum is handed on as received, and its meaning is left to the handler.
        /// </summary>
        public void NewsStatusUpdate(NETDataEngine.NewsStatusCodes nStatus)
        {
            if (this.m_NewsStatusUpdateDelegate != null)
                this.m_NewsStatusUpdateDelegate(nStatus);
            else
                return;
        }

        /// <summary>
        /// The new interval value reaches the handler as the tagNewsUpdateInterval enum, without
        /// checking or conversion.
        /// </summary>
        public void NewsUpdateIntervalChanged(NETDataEngine.tagNewsUpdateInterval nItem)
        {
            if (this.m_NewsUpdateIntervalChangedDelegate != null)
                this.m_NewsUpdateIntervalChangedDelegate(nItem);
            else
                return;
        }

        /// <summary>
        /// Success reports only the ticker and source, while the failure event below also carries a
        /// date stamp.
        /// </summary>
        public void SymbolTranslationSuccess(string pstrTicker, string pstrSource)
        {
            if (this.m_SymbolTranslationSuccessDelegate != null)
                this.m_SymbolTranslationSuccessDelegate(pstrTicker, pstrSource);
            else
                return;
        }

        /// <summary>
        /// The date stamp comes first here, before the ticker and source.
        /// </summary>
        public void SymbolTranslationFailed(string DateStamp, string pstrTicker, string pstrSource)
        {
            if (this.m_SymbolTranslationFailedDelegate != null)
                this.m_SymbolTranslationFailedDelegate(DateStamp, pstrTicker, pstrSource);
            else
                return;
        }

        /// <summary>
        /// Only a date stamp is passed to the handler.
        /// </summary>
        public void NewsHeadlineUpdateComplete(string DateStamp)
        {
            if (this.m_NewsHeadlineUpdateCompleteDelegate != null)
                this.m_NewsHeadlineUpdateCompleteDelegate(DateStamp);
            else
                return;
        }

        /// <summary>
        /// Like the completion event, this forwards a single date stamp to its own delegate.
        /// </summary>
        public void NewsCodeListUpdate(string DateStamp)
        {
            if (this.m_NewsCodeListUpdateDelegate != null)
                this.m_NewsCodeListUpdateDelegate(DateStamp);
            else
                return;
        }

        /// <summary>
        /// Setting every field to null explicitly gives the same state as the runtime defaults.
        /// Until handlers are assigned, each incoming event is dropped.
        /// </summary>
        internal IPxStreamingNewsServiceEvents_SinkHelper()
        {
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
            return;
        }
    }
}
