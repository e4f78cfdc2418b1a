/*
 * Decorates a news story and adds a hover quote window to it. The story XML is rewritten so each
 * org symbol carries a hover span and a quote span. It is then turned into HTML with the headline,
 * the publication time, the body, highlighted keywords and meta-tag links. When the parent browser
 * finishes loading a document, the quote spans are collected and quotes for every symbol are
 * requested. Quote-table refreshes and streaming ticks then fill those spans. Hovering a symbol
 * shows a small embedded browser with a quote panel and an intraday chart. InitialUpdate must run
 * first, because every handler returns early until m_bInitialized is set, and SetChartService must
 * run before any hover can request a chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ADODB;
using NETDataEngine;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;
using IPxComDictionary = NETDataEngine.IPxComDictionary;
using FPxComDictionaryClass = NETPxCOMUtilities.FPxComDictionaryClass;

namespace StreamingNewsFQW
{
    public class FloatingQuoteWindow : UserControl 
	{
        #region Global Constants
        /// <summary>
        /// Compared with strFQWPreference, the first stored preference field; only this value lets
        /// a hover open the window and request a chart.
        /// </summary>
        private const string  STR_YES = "Y";
        /// <summary>
        /// Compared with the currency and keyword check preferences; any other value makes those
        /// spans black instead of the preferred color.
        /// </summary>
        private const string  STR_ON = "1";
        private const char  CHR_COMMA = ',';
        private const char  CHR_SEMICOLON = ';';
		private const char CHR_DOT = '.';
        /// <summary>
        /// Default currency color until SetStoryPreferences reads the stored one; the keyword
        /// default and the black used when highlighting is off follow below.
        /// </summary>
        private const string strGreenColor = "RGB(0,147,0)";
        private const string strRedColor = "RGB(255,0,0)";
        private const string strBlackColor = "RGB(0,0,0)";
        /// <summary>
        /// {0} is the tag id, symbol plus sequence such as IBM-2, and {1} is the bare symbol. The
        /// SYMB span gets the hover handlers and the QT span is overwritten with quote text. The
        /// trailing colon inside the SYMB span becomes part of its InnerText, which later code
        /// strips. The NONLINK_QUOTE href is routed by OnParentBrowserNavigating.
        /// </summary>
        private const string strSymbolHtmlTemplate = " (<span ID='SYMB:{0}'><a style=\"text-decoration: none;\" href='NONLINK_QUOTE@{0}'>{1}</a>:</span><span ID='QT:{0}'>...</span>) ";
		private const string strOrgTag = "org";
        private const string strValueAttribute = "value";
        private const string strCurrencyTag = "money";

        /// <summary>
        /// Each currency span is named "currency" so UpdateStoryPreferences can find it later and
        /// recolor it without rebuilding the story.
        /// </summary>
        private const string strTagBefore = "<span name='currency' style='color:{0}'>";
        private const string strColorTagAfter = "</span>";
        /// <summary>
        /// The story body's onscroll calls this function, which navigates to SCROLL.
        /// OnParentBrowserNavigating cancels that navigation and uses it as a scroll notification
        /// to move the open window.
        /// </summary>
        private const string strJavaScript = "<script type='text/javascript' language='javascript'>"
                                            +" function OnScrollMove()"
                                            +"{"
                                            +"window.location.href=\"SCROLL\"; return true;}</script>";
        #endregion
        #region Document Viewer Metatags Constants
        /// <summary>
        /// Placeholders are filled by CreateMetaTagsHtml with comma-joined anchor lists: {0}
        /// symbols, {1} news types, {2} sectors.
        /// </summary>
        private const string strMetaTags = "Get more news on:<table><tr>" +
                                            "<td style='text-align: left; vertical-align: top;font-size: 10pt; font-family: Arial;'>SYMBOLS: </td>" +
                                            "<td style='text-align: left; vertical-align: top;width: 220px;'>{0}</td>" +
                                            "<td style='text-align: center; vertical-align: top;white-space:nowrap;font-size: 10pt; font-family: Arial;'>NEWS TYPE: </td>" +
                                            "<td style='text-align: left; vertical-align: top;width: 220px;'>{1}</td>" +
                                            "<td style='text-align: center; vertical-align: top;font-size: 10pt; font-family: Arial;'>SECTORS: </td>" +
                                            "<td style='text-align: left; vertical-align: top;width: 220px;'>{2}</td></tr></table>";
        /// <summary>
        /// The METATAG_ prefixes in these three anchors are what OnParentBrowserNavigating matches
        /// to choose which value to pass to the container tool; the text after @ is the value.
        /// </summary>
        private const string strAnchorSymbol = "<a style=\"text-decoration: none;font-size: 10pt; color: #0F57C2; font-family: Arial;vertical-align: top;\" href=\"METATAG_SYMBOL@{0}\">{0}</a>";
        private const string strAnchorNewsType = "<a style=\"text-decoration: none;font-size: 10pt; color: #0F57C2; font-family: Arial;vertical-align: top;\" href=\"METATAG_NEWSTYPE@{0}\">{0}</a>";
        private const string strAnchorSectors = "<a style=\"text-decoration: none;font-size: 10pt; color: #0F57C2; font-family: Arial;vertical-align: top;\" href=\"METATAG_SECTORS@{0}\">{0}</a>";
        #endregion
        #region Global Vars
        /// <summary>
        /// The story browser; the window browser is added to its Controls, so window coordinates
        /// are relative to it.
        /// </summary>
        private WebBrowser objParentBrowser;
        //perma object no clean necessary
        private HtmlDocument htmlDocNewsBrowser;
        //dictionary that holds symbols and Quote Tag Id
        private Dictionary<string, string> dictSymbQuoteId;
        // dictionary that holds Id and html element object
        private Dictionary<string, HtmlElement> dictIdElement;
        // dictionary to store the symbol count
        private Dictionary<string, int> dictSymbCount;
        /// <summary>
        /// Last shown window position; the scroll handler shifts its Y by the scroll delta and
        /// reapplies it.
        /// </summary>
        private Point      ptFQW;
        /// <summary>
        /// Body scroll offset recorded when the window was shown; the next scroll event subtracts
        /// the difference from ptFQW.Y.
        /// </summary>
        private int        iScrollHeight ;
        /// <summary>
        /// Holds one table named QuoteTable, refilled from the quote recordset on each quote update
        /// and patched in place by streaming ticks.
        /// </summary>
        private DataSet    dsQuote;
        private _Recordset adoQuoteRs = new RecordsetClass();
        private OleDbDataAdapter daQuote =  new OleDbDataAdapter();
        /// <summary>
        /// Window handle passed to StartStreamingEx.
        /// </summary>
        private long		lHWnd;
        /// <summary>
        /// While true, streaming ticks are dropped; only ReadyToStream clears it, and
        /// OnQuoteTableUpdate sets it again whenever it stops streaming.
        /// </summary>
        private bool bIgnoreTick;
        /// <summary>
        /// Set by RequestQuotes; OnQuoteTableUpdate keeps retrying the streaming restart while it
        /// is true and clears it once streaming has started.
        /// </summary>
        private bool bStreamQuote;
        /// <summary>
        /// When true, the next mouse move over the story hides the window; a hover clears it, and
        /// leaving the window document or entering the chart sets it.
        /// </summary>
        private bool bHideFQW;
        private string strFQWSymbol ; 
        private string strChartSymbol ; 
        /// <summary>
        /// First of the five pipe-joined story preferences; compared with STR_YES.
        /// </summary>
        private string strFQWPreference ;
        private string strPrefCurrencyCheck;
        private string strPrefKeywordCheck;
        private string strPrefCurrencyColor;
        private string strPrefKeywordColor;
        private bool m_bEnableStreamingQuotes;
        private string strLogFormat = "ERRORMSG: {0} - {1}";
        /// <summary>
        /// Null disables keyword highlighting in CreateHtml; SetKeywords sets it.
        /// </summary>
        private string[] strKeywords;
        private XmlDocument xmldoc = new XmlDocument();
        /// <summary>
        /// {0} is the tag id, giving ids such as QT:IBM-2; they match the QT span ids in the symbol
        /// template.
        /// </summary>
        private string strQuoteIdTemplate = "QT:{0}";
        // the order is important because there can be a case where two delimiters exists next to each other
        private char[] cDelimiter = new char[] {CHR_COMMA, CHR_SEMICOLON} ;
        /// <summary>
        /// Set only as the last step of a successful InitialUpdate; every handler and public method
        /// tests it first, so a failed initialization leaves the control inert.
        /// </summary>
        private bool m_bInitialized;
        private Infragistics.Win.UltraWinChart.UltraChart uChartIntraDayFQW;
        /// <summary>
        /// Maps a column name such as "3" to its time label; its keys are also the chart columns,
        /// so the axis renderer can turn a column back into a time.
        /// </summary>
        private Dictionary < String, String >  dictChartValues  = new Dictionary<string, string>();
        /// <summary>
        /// Time labels that get axis text; all others render empty.
        /// </summary>
        private List<string> lstLabelTodisplay = new List<string>();
        private LineChartAppearance lineChartAppearance1;
        private object ObjRecordSet;
        private bool bIsStreamingActive;
        private sbyte sbStreamingActive;
        /// <summary>
        /// Shared scratch node list reused by ParseXMLforFloatingQuoteWindow and CreateHtml; each
        /// use reassigns it before reading.
        /// </summary>
        private XmlNodeList xmlnodes;
        private XmlNode xmlnode;
        /// <summary>
        /// Holds the custom X-axis renderer under the key that the axis format string names.
        /// </summary>
        private Hashtable labelRenderers;
        private TimeAxisLabel timeAxisLabelObject;
        private IContainer components;
        private WebBrowser FloatQtWinBros;
        private Panel pnlChart;
        #endregion
        /// <summary>
        /// InitializeComponent creates the hidden window browser inside a panel. The rest sets
        /// defaults that SetStoryPreferences may override. The chart is created and given its
        /// handlers here, but it is only attached to the window browser in InitialUpdate.
        /// </summary>
        public FloatingQuoteWindow()
		{
			InitializeComponent();

            m_bInitialized = false;

            m_bEnableStreamingQuotes = true;

            dictSymbQuoteId = new Dictionary<string, string>();
            dictIdElement = new Dictionary<string, HtmlElement>();
            dictSymbCount = new Dictionary<string, int>();

            ptFQW = new Point();
            iScrollHeight = 0;

            dsQuote = new DataSet();
            // Ticks are ignored from the start so none can reach an empty quote table before
            // ReadyToStream is called.
            bIgnoreTick = true;
            bStreamQuote = false;
            // Starts true so any mouse move on the story hides a window that is shown before a
            // hover has cleared the flag.
            bHideFQW = true;

            strFQWPreference = STR_YES;
            strPrefCurrencyCheck = STR_ON;
            strPrefKeywordCheck = STR_ON;
            strPrefCurrencyColor = strGreenColor;
            strPrefKeywordColor = strRedColor;

            strKeywords = null;

            strChartSymbol = string.Empty;
            strFQWSymbol = string.Empty;
            uChartIntraDayFQW = new Infragistics.Win.UltraWinChart.UltraChart();
            lineChartAppearance1 = new LineChartAppearance();
            // Line points are placed at item positions rather than midpoints.
            lineChartAppearance1.MidPointAnchors = false;
            // Invalid-data styling, plus mouse-enter and click handlers that drive hiding the
            // window and opening the full chart tool.
            uChartIntraDayFQW.InvalidDataReceived += new ChartDataInvalidEventHandler(this.OnuChartIntraDayFQWInvalidDataReceived);
            this.uChartIntraDayFQW.MouseEnter += new System.EventHandler(this.OnuChartIntraDayFQWMouseEnter);
            this.uChartIntraDayFQW.MouseClick += new MouseEventHandler(this.OnuChartIntraDayFQWMouseClick);
		}

		/// <summary>
		/// Trace sink used by every catch block for ERRMSG log lines.
		/// </summary>
		internal IPxCTrace					m_IPxTrace;
        internal IPxQuoteService            spQuoteService;
        internal IPxComDictionary           comdictQuoteComDict;
        internal IPxStreamingNewsService    spStreamingNewsSvc;
        internal IPxActivateToolService     spActivateToolSvc;
        internal FPxPreferenceService       fpPreferenceService;
        /// <summary>
        /// The concrete dictionary behind comdictQuoteComDict; the same instance carries the SYMBOL
        /// list to Request, Requery and StartStreamingEx.
        /// </summary>
        internal FPxComDictionaryClass      pxcomdictQuoteComDict;
        internal IPxChartFilterService      spChartFilter;
        internal IPxAccountService		    spAccountService;

        /// <summary>
        /// Stores the services, loads preferences, creates the shared quote dictionary, places the
        /// window browser into the parent browser and subscribes to the parent's load and
        /// navigation events. Any exception is logged and leaves m_bInitialized false.
        /// </summary>
        public void InitialUpdate(IPxCTrace pTrace, IPxQuoteService theQuoteService, IPxStreamingNewsService theStreamingNewsSvc, long lHwnd, WebBrowser  oParent, IPxActivateToolService theActivateToolSvc, FPxPreferenceService thePreferenceSvc, bool bEnableStreamingQuotes, IPxAccountService theAccountService)
        {
            try
            {

                m_IPxTrace = pTrace;

                m_bEnableStreamingQuotes = bEnableStreamingQuotes;

                spQuoteService          =   theQuoteService;
                spStreamingNewsSvc   =   theStreamingNewsSvc;
                lHWnd                           =   lHwnd;
                spActivateToolSvc       =   theActivateToolSvc;
                fpPreferenceService       =   thePreferenceSvc;
                spAccountService        =   theAccountService;

                bool bUpdate = false;
                // Runs after fpPreferenceService is assigned, because it reads from it. Passing
                // false only loads the values; no story DOM exists yet to restyle.
                SetStoryPreferences(bUpdate);
     
                // One dictionary is kept for the life of the control, so the symbol list sent by
                // RequestQuotes is the same one Requery and streaming later use.
                pxcomdictQuoteComDict = new FPxComDictionaryClass();
                pxcomdictQuoteComDict.Clear();

                comdictQuoteComDict   =  (IPxComDictionary)pxcomdictQuoteComDict;

                // Adding FloatQtWinBros to the parent's Controls moves it out of pnlChart, so its
                // Location is in parent-browser coordinates. The chart then becomes a child of the
                // window browser.
                objParentBrowser = oParent;
                // Add read only chart to Browser
                objParentBrowser.Controls.Add(FloatQtWinBros);          
                FloatQtWinBros.Controls.Add(this.uChartIntraDayFQW);

                string intialMsgFQW = "<html><body scroll=no leftmargin=6 topmargin=3 bottommargin=3 rightmargin=3 " +
                                        "style=\"font-size: 12pt; font-family: Arial; " +
                                        "border-right: black 1px solid; border-top: black 1px solid; " +
                                        "border-left: black 1px solid; border-bottom: black 1px solid;\">" +
                                        "<b>Quotes are not available</b></body></html>";
                // Placeholder content shown until a hover writes a quote panel.
                FloatQtWinBros.DocumentText = intialMsgFQW;

                // Both handlers check m_bInitialized, but subscribing before the flag is set keeps
                // this ordering harmless.
                objParentBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnParentBrowserDocumentCompleted);
                objParentBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(OnParentBrowserNavigating);

                // Set last, so an exception anywhere above leaves every handler returning early.
                m_bInitialized = true;
            }
            catch(Exception exp)
            {
                // The trace object was assigned at the top of the try, so it is available here.
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::InitailFloatingQuotewindow",
                                                exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }

        }

        /// <summary>
        /// On the document completed handle the document loaded with all the com object information
        /// </summary>
        private void OnParentBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs for every document the parent browser loads; it expects dictSymbQuoteId to have
            // been filled by the last ParseXMLforFloatingQuoteWindow call.
            if(!m_bInitialized)
                return;

            try
            {
                // Each load replaces the document object, so the reference and its MouseMove
                // handler are refreshed here.
                htmlDocNewsBrowser = objParentBrowser.Document;
                htmlDocNewsBrowser.MouseMove += 
                    new HtmlElementEventHandler(OnobjHtmlDocNewsBrowserMouseMove);

                // Element lookup needs the loaded DOM, and RequestQuotes sends the symbols
                // collected during parsing. Requesting after the lookup means returning quotes can
                // find the QT elements.
                GetHtmlElementsControl();

                RequestQuotes();               

            }
            catch { }
        }

        /// <summary>
        /// Control the floating window. When the mouse moves on the browser, close the 
        /// window if it is marked to be hidden
        /// </summary>
        private void OnobjHtmlDocNewsBrowserMouseMove(object sender, HtmlElementEventArgs e)
        {
            if(!m_bInitialized)
                return;

            // Only hides when a hover has not just cleared bHideFQW, so the move that opened the
            // window does not close it.
            if(FloatQtWinBros.Visible == true && bHideFQW == true)
            {
                FloatQtWinBros.Hide();
            }
        }

        /// <summary>
        /// handles the catch-all navigate event within the html doc. 
        /// when anchors within the document is clicked on, this event is fired
        /// each anchor has a unique prefix used to distinguish a click event
        /// </summary>
        void OnParentBrowserNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Story links use prefixed pseudo-URLs that are cancelled here and turned into tool
            // calls. The text after @ carries the value. A link already cancelled elsewhere is not
            // handled again, except for SCROLL.
            if (!m_bInitialized)
                return;

            string url;
            string symbol = "";
            try
            {
                IPxComDictionary compDictionary;
                FPxComDictionaryClass pxComDictionary = new FPxComDictionaryClass();
                compDictionary = (IPxComDictionary)pxComDictionary;
                url = e.Url.ToString();
                if (url.Contains("NONLINK_QUOTE") && !e.Cancel)
                {
                    // Cancelling keeps the story loaded instead of navigating away.
                    e.Cancel = true;

                    //parse url to determine symbol
                    int iIndex = url.IndexOf("@");
                    if (iIndex != -1)
                    {
                        // Example: ...NONLINK_QUOTE@IBM-2 gives IBM-2, and the dash cut below
                        // gives IBM. With no @, the symbol stays empty.
                        symbol = url.Substring(iIndex + 1);
                    }
                    //strip the sequence suffix from the symbol
                    int iIndexDash = symbol.IndexOf("-");
                    if (iIndexDash != -1)
                    {
                        symbol = symbol.Substring(0, iIndexDash);
                    }
                    compDictionary.Insert("SYMBOL", symbol);
                    spActivateToolSvc.InvokeHelperTool("QUOTES", (short)0,
                                                       compDictionary, true);

                    if (FloatQtWinBros.Visible == true)
                    {
                        FloatQtWinBros.Hide();
                    }

                }
                else if (url.Contains("SCROLL"))
                {
                    e.Cancel = true;
                    // when Floating quote window is displayed but the user starts
                    // scrolling the document, move the floating quote window
                    if (FloatQtWinBros.Visible == true)
                    {
                        HtmlElement htmlElemBody = htmlDocNewsBrowser.Body;
                        // Moves the window by the scroll change. Example: window Y 300, recorded
                        // scroll 0, new scroll 120 gives Y 180, with 120 recorded as the new
                        // baseline.
                        ptFQW.Y -= htmlElemBody.ScrollRectangle.Y - iScrollHeight;
                        iScrollHeight = htmlElemBody.ScrollRectangle.Y;

                        FloatQtWinBros.Location = ptFQW;
                    }
                }
                else if (url.Contains("METATAG_SYMBOL") && !e.Cancel)
                {
                    e.Cancel = true;

                    //parse url to determine symbol
                    int iIndex = url.IndexOf("@");
                    if (iIndex != -1)
                    {
                        // The meta symbol is passed as written; CreateMetaTagsHtml has already
                        // removed its last dot suffix.
                        string metaSymbol = url.Substring(iIndex + 1);
                        compDictionary.Insert("SYMBOL", metaSymbol);

                        spActivateToolSvc.InvokeHelperTool("DOTNETCONTAINER", (short)0,
                                                           compDictionary, false);
                    }
                }
                else if (url.Contains("METATAG_NEWSTYPE") && !e.Cancel)
                {
                    e.Cancel = true;

                    //parse url to determine news type
                    int iIndex = url.IndexOf("@");
                    if (iIndex != -1)
                    {
                        string newstype = url.Substring(iIndex + 1);
                        compDictionary.Insert("NEWSTYPE", newstype);
                        // SYMBOL is inserted empty next to NEWSTYPE; the sectors branch below does
                        // the same with SECTORS.
                        compDictionary.Insert("SYMBOL", "");
                        spActivateToolSvc.InvokeHelperTool("DOTNETCONTAINER", (short)0,
                                                           compDictionary, false);
                    }
                }
                else if (url.Contains("METATAG_SECTORS") && !e.Cancel)
                {
                    e.Cancel = true;

                    //parse url to determine sectors
                    int iIndex = url.IndexOf("@");
                    if (iIndex != -1)
                    {
                        string sectors = url.Substring(iIndex + 1);
                        compDictionary.Insert("SECTORS", sectors);
                        compDictionary.Insert("SYMBOL", "");
                        spActivateToolSvc.InvokeHelperTool("DOTNETCONTAINER", (short)0,
                                                           compDictionary, false);
                    }
                }
            }
            catch { }
        }   

        #region floating quote window methods 
        
        /// <summary>
        /// Floating quote window Document loaded event
        /// </summary>
        void OnFloatQtWinBrosDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Every DocumentText assignment loads a new document, so the MouseLeave handler is
            // attached again for each quote panel.
            if(!m_bInitialized)
                return;

            try
            {
                HtmlDocument htmlDocFloatingQtWin = FloatQtWinBros.Document;
                htmlDocFloatingQtWin.MouseLeave += 
                    new HtmlElementEventHandler(OnHtmlDocFloatingQtWinMouseLeave);
            }
            catch { }
            
        }

        /// <summary>
        /// When the mouse leaves the floating quote window, mark it to be hidden
        /// </summary>
        void OnHtmlDocFloatingQtWinMouseLeave(object sender, HtmlElementEventArgs e)
        {
            if(!m_bInitialized)
                return;

            if(FloatQtWinBros.Visible == true)
            {
                // Marks the window for hiding only when the pointer moves onto another HTML
                // element; a null target leaves the flag as it was.
                HtmlElement htmlElementToMouse = e.ToElement;
                if (htmlElementToMouse != null)
                {
                    bHideFQW = true;
                }
            }
        }

        /// <summary>
        /// Open the selected tool for the symbol
        /// </summary>
        void OnFloatQtWinBrosNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Handles the Trade, Quote, Chart, Research and Option Chain links written by
            // SetHTMLTextInFQW as PREFIX-SYMBOL. Navigations without a dash, such as the
            // about:blank load behind DocumentText, are not cancelled, so the panel itself still
            // loads.
            if(!m_bInitialized || e.Cancel == true)
                return;

            try
            {
                IPxComDictionary compDictionary;
                FPxComDictionaryClass pxComDictionary = new FPxComDictionaryClass();
                compDictionary = (IPxComDictionary)pxComDictionary;

                string fqwUrl = e.Url.ToString();
                int iIndex  = fqwUrl.IndexOf("-");
                if(iIndex != -1)
                {
                    e.Cancel = true;

                    // The text after the first dash is uppercased. Example: CHARTS-ibm gives IBM.
                    string symbol = fqwUrl.Substring(iIndex + 1).ToUpper();
                    compDictionary.Insert("SYMBOL", symbol);

                    // Prefixes are tested in this order, and a URL matching none still cancels and
                    // hides the window.
                    if (fqwUrl.Contains("QUOTE") || fqwUrl.Contains("quote"))
                    {
                        spActivateToolSvc.InvokeHelperTool("QUOTES", (short)0,
                                                             compDictionary, true);
                    }
                    else if (fqwUrl.Contains("RESEARCH") || fqwUrl.Contains("research"))
                    {
                        compDictionary.Insert("URLKEY", "RESEARCH_SNAPSHOT_URL");
                        spActivateToolSvc.InvokeHelperTool("RESEARCH", (short)0,
                                                           compDictionary,true);
                    }
                    else if (fqwUrl.Contains("TRADE") || fqwUrl.Contains("trade"))
                    {
                        string tradeSymbol = "SYMBOL=" + symbol;

                        // Foreign symbols open the trade page in the browser tool with a seed
                        // account. Other symbols open the trade tool with a SYMBOL=... list
                        // string.
                        if (spQuoteService.IsForeignSecurity(symbol))
                        {
							//get the seed account for the current logged in subscriber
                            string seedAccount = string.Empty;
                            fpPreferenceService.GetPreferencesAsStrings("TradePreferences",
                                                                        "DEFAULT_TRADE_ACCT",
                                                                        out seedAccount,
                                                                        "|");

                            // The stored default trade account is resolved to a seed account; null
                            // becomes empty so Insert always receives a string.
                            seedAccount = spAccountService.GetSeedMultiCurrencyAccount(seedAccount);
                            if (seedAccount == null)
                            {
                                seedAccount = "";
                            }
                            compDictionary.Insert("ACCOUNT", seedAccount);

							//common dictionary addition for a go to trade situation
                            compDictionary.Insert("ORDER_TYPE", "H");
                            compDictionary.Insert("SECURITY_ID", symbol);
                            compDictionary.Insert("BROKERAGE_ORDER_ACTION", "");
                            compDictionary.Insert("BROKERAGE_ACCT_TYPE", "C");

                            compDictionary.Insert("URLKEY", "ACCOUNTSTRADE_TRADE_URL_NEW");
                            spActivateToolSvc.InvokeHelperTool("BROWSER", (short)0,
                                                               compDictionary, true);

                        }
                        else
                        {
                            compDictionary.Insert("DICTIONARYLIST", tradeSymbol);                                       
                            spActivateToolSvc.InvokeHelperTool("TRADE", (short)0,
                                                               compDictionary, false);
                        }
                    }
                    else if (fqwUrl.Contains("CHARTS") || fqwUrl.Contains("charts"))
                    {
                        // The full chart opens with a one-day range at one-minute frequency, the
                        // same values the chart click handler sends.
                        compDictionary.Insert("TIME", "1dy");
                        compDictionary.Insert("FREQ", "1mi");
                        spActivateToolSvc.InvokeHelperTool("CHARTS", (short)0,
                                                           compDictionary, true);
                    }
                    else if (fqwUrl.Contains("OPTIONCHAIN"))
                    {
                        spActivateToolSvc.InvokeHelperTool("OPTIONCHAIN", (short)0,
                                                           compDictionary, true);
                    }

                    // Any handled link closes the window.
                    if (FloatQtWinBros.Visible == true)
                    {
                        FloatQtWinBros.Hide();
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// clean dictionaries and stop streaming
        /// </summary>
        public void Clean()
        {

            // Stops streaming only when the service reports it active and streaming is enabled,
            // then empties the three symbol dictionaries so the next story's sequence numbers
            // start again at 1. dsQuote is cleared later by RequestQuotes and OnQuoteTableUpdate.
            if (!m_bInitialized) return;
            try
            {
                if (spQuoteService != null)
                {
                    spQuoteService.IsStreamingActive(out sbStreamingActive);
                    // Any nonzero value from the service counts as active.
                    bIsStreamingActive = Convert.ToBoolean(sbStreamingActive);
                    //if streaming active and streaming quotes are enabled
                    if (bIsStreamingActive && m_bEnableStreamingQuotes)
                    {
                        spQuoteService.StopStreaming();
                    }
                }

                //clean all dictionaries
                if (dictSymbQuoteId != null) { dictSymbQuoteId.Clear(); }
                if (dictIdElement != null) { dictIdElement.Clear(); }
                if (dictSymbCount != null) { dictSymbCount.Clear(); }
            }
            catch (Exception exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::Clean", exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
        }

        /// <summary>
		/// Parses XML from StremingNewsSvc and aligns data with HTML elements.  
        /// Need to parse all symbols and modify their innerXml
		/// </summary>
		/// <param name="strNewsStoryXml">string of story news xml</param>
		/// <returns>string</returns>
		public string ParseXMLforFloatingQuoteWindow(string strNewsStoryXml, string strSymbolList, string strNewsType, string strSectors)
		{
            // Returns the story HTML for the parent browser. Steps run in this order: Clean resets
            // per-story state; org elements get symbol spans while the dictionaries are filled;
            // money elements get colored spans; sym elements are emptied. CreateHtml is called
            // after the try even when one of the caught exceptions cut parsing short.
            if(!m_bInitialized)
                return "";

            Clean();

            //hide the floating quote window when another article is selected
            if (FloatQtWinBros.Visible)
            {
                FloatQtWinBros.Hide();
            }

			try
			{                
                // xmldoc is a field, so each story replaces the previous document.
                xmldoc.LoadXml(strNewsStoryXml);
				// get the symbol in the org tag and then add the html div code to the innerxml
                xmlnodes = xmldoc.GetElementsByTagName(strOrgTag);
                for (int i = 0; i < xmlnodes.Count; i++)
                {
                    int iCountInDictionary = 1;

                    string strValue = "";

                    //Get org tag
                    xmlnode = xmlnodes.Item(i);
                    if (xmlnode.Attributes.Count != 0 &&
                        xmlnode.Attributes.GetNamedItem(strValueAttribute) != null)
                    {
                        //Get value under org tag
                        strValue = xmlnode.Attributes.GetNamedItem(strValueAttribute).Value;
                    
                        if (strValue != "")
                        {
                            string str;
                            // The symbol key is taken from the org value attribute in one of three
                            // ways, depending on where the colon and dot fall.
                            int iIndexDot = strValue.IndexOf(CHR_DOT);
							int iIndexColon = strValue.IndexOf(":");

							// Colon without a dot: the whole value, such as ABC:XY, is kept only
							// for multi-currency accounts; otherwise this org element gets no
							// span.
							if (iIndexColon != -1 && iIndexDot == -1)
							{
								if (spAccountService.IsMultiCurrency() == false)
								{
									continue;
								}

								str = strValue;
							}
							else if (iIndexColon != -1)
							{
								// Colon and dot: the text between them. Example: XY:ABC.Z has its
								// colon at 2 and dot at 6, giving Substring(3, 3) = ABC.
								iIndexColon++;
								str = strValue.Substring(iIndexColon, iIndexDot - iIndexColon);
							}
							else
							{
								// No colon: the text before the first dot, so ABC.Z gives ABC, and
								// a value without a dot is kept whole.
								str = iIndexDot == -1 ? strValue : strValue.Substring(0, iIndexDot);
							}

                            bool bContains = dictSymbCount.ContainsKey(str);

                            // Counts occurrences per symbol. The remove-then-add stores the
                            // incremented count, so the third IBM in a story gets sequence 3.
                            if (bContains == true)
                            {
                                // the key already exists, increse the sequence number
                                dictSymbCount.TryGetValue(str, out iCountInDictionary);
                                iCountInDictionary++;
                                bool isSymbPresent = dictSymbCount.Remove(str);

                                if (isSymbPresent == true)
                                {
                                    dictSymbCount.Add(str, iCountInDictionary);
                                }
                            }
                            else
                            {
                                // first time see the symbol, set the sequence to 1
                                iCountInDictionary = 1;
                                dictSymbCount.Add(str, iCountInDictionary);
                            }

                            // create the id of the div element (which is also used in the quote id)
                            string strTagId = str + "-" + iCountInDictionary.ToString();

                            // create symbol html
                            string strSymbolHtml = string.Format(strSymbolHtmlTemplate,
                                                                        strTagId, str);
                            string strTempQuoteId = string.Format(strQuoteIdTemplate, strTagId);

                            // get the inner xml
                            string strInnerXml = xmlnode.InnerXml;
                            // insert the html
                            xmlnode.InnerXml = strInnerXml + strSymbolHtml;

                            // add the symbol and quote id to the dictionary
                            bContains = dictSymbQuoteId.ContainsKey(str);

                            // Joins all quote ids for a symbol with commas, for example
                            // QT:IBM-1,QT:IBM-2, so one quote update fills every occurrence.
                            if (bContains == true)
                            {
                                // the key already exists, add the qt tag to the string
                                string strExistingQuoteIds;
                                dictSymbQuoteId.TryGetValue(str, out strExistingQuoteIds);
                                strExistingQuoteIds = strExistingQuoteIds + CHR_COMMA + strTempQuoteId;
                                bool isSymbPresent = dictSymbQuoteId.Remove(str);

                                if (isSymbPresent == true)
                                {
                                    dictSymbQuoteId.Add(str, strExistingQuoteIds);
                                }
                            }
                            else
                            {
                                dictSymbQuoteId.Add(str, strTempQuoteId);
                            }

                        }

                    }
                }

                #region code before handling floating quote window in css
                // for each currency tag, insert the colored/black font tag (depends on the 
                // preference setting)
                string strCurrBefore;
                // With currency highlighting off, the span is still added but colored black, so a
                // later preference change can recolor it in place.
                if (strPrefCurrencyCheck.Equals(STR_ON))
                {
                    strCurrBefore = string.Format(strTagBefore, strPrefCurrencyColor);
                }
                else
                {
                    strCurrBefore = string.Format(strTagBefore, "black");
                }
                
                // Each money element's content is wrapped in a span named currency.
                xmlnodes = xmldoc.GetElementsByTagName(strCurrencyTag);
                for (int i = 0; i < xmlnodes.Count; i++)
                {
                    xmlnode = xmlnodes.Item(i);
                    string strInnerXml = xmlnode.InnerXml;
                    xmlnode.InnerXml = strCurrBefore + strInnerXml + strColorTagAfter;
                }

                #endregion code before handling floating quote window in css   
         
                // remove the "sym" tags
                xmlnodes = xmldoc.GetElementsByTagName("sym");
                for (int i = 0; i < xmlnodes.Count; i++)
                {
                    xmlnode = xmlnodes.Item(i);
                    xmlnode.RemoveAll();
                }
			}
			catch (XmlException exp)
			{
				string strExp = string.Format(strLogFormat, "FloatingQuoteWindow::ParseXMLforFloatingQuoteWindow",
												exp.Message);
				m_IPxTrace.PrintCMask(MaskFlags.femfNone, strExp);
			}
			catch (NullReferenceException exp)
			{
				string strExp = string.Format(strLogFormat, "FloatingQuoteWindow::ParseXMLforFloatingQuoteWindow",
												exp.Message);
				m_IPxTrace.PrintCMask(MaskFlags.femfNone, strExp);
			}
			catch (ArgumentException exp)
			{
				string strExp = string.Format(strLogFormat, "FloatingQuoteWindow::ParseXMLforFloatingQuoteWindow",
												exp.Message);
				m_IPxTrace.PrintCMask(MaskFlags.femfNone, strExp);
			}
			// CreateHtml also receives the meta lists, which become links below the story.
			return CreateHtml(xmldoc, strSymbolList, strNewsType, strSectors);
		}

        /// <summary>
        /// Gets the HTML element controls. Must be called after modifying the xml
        /// via the FQW
        /// </summary>
        public void GetHtmlElementsControl()
        {
            // For each quote id, stores its QT element for quote updates and hooks hover on the
            // matching SYMB element. It relies on Clean having emptied dictIdElement since the
            // story was parsed, because Add rejects an existing key and the catch would end the
            // loop.
            if (!m_bInitialized)
                return;
            try
            {
                foreach (KeyValuePair<string, string> kvp in dictSymbQuoteId)
                {
                    // 'key' is the symbol name and 'value' is the string containing all "QT:symbol-x" 
                    // for the specific symbol
                    string[] strValue = null;
                    string symbQuoteIds = kvp.Value;
                    
                    strValue = symbQuoteIds.Split(CHR_COMMA);

                    foreach (string strId in strValue)
                    {
                        string strUISymbol = "SYMB:";
                        int iIndexColon = strId.IndexOf(":");
                        // The hover span id is the quote id with QT replaced by SYMB. Example:
                        // QT:IBM-2 gives SYMB:IBM-2.
                        strUISymbol += strId.Substring(iIndexColon + 1);
                        
                        HtmlElement htmlElementById = htmlDocNewsBrowser.GetElementById(strId);
                        if (htmlElementById != null)
                        {
                            dictIdElement.Add(strId, htmlElementById);                        
                        }

                        HtmlElement htmlElementSymbUI = htmlDocNewsBrowser.GetElementById(strUISymbol);
                        if (htmlElementSymbUI != null)
                        {
                            htmlElementSymbUI.MouseOver += 
                                new HtmlElementEventHandler(OnIHtmlElemSymbolMouseOver);
                            htmlElementSymbUI.MouseLeave += 
                                new HtmlElementEventHandler(OnIHtmlElemSymbolMouseLeave);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                string strExp = string.Format(strLogFormat, "FloatingQuoteWindow::GetHtmlElementsControl",
                                exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strExp);
            }
        }

        
        /// <summary>
        /// ON the mouse over an element, display a new floating quote window and request quotes
        /// and the intraday chart for the symbol
        /// </summary>
        void OnIHtmlElemSymbolMouseOver(object sender, HtmlElementEventArgs e)
        {
            // Positions the window beside the hovered symbol's quote span and, when enabled, fills
            // it and requests an intraday chart. The chart request runs on every hover, even when
            // the window is already open.
            if(!m_bInitialized)
                return;
            try
            {

                // The local ptFQW shadows the field; it is copied to the field only when the
                // window is newly shown.
                HtmlElement objHtmlElemSymUI = (HtmlElement)sender;
                //Get offset for HtmlBody to compare against key elements
                Point ptFQW = new Point();
                Rectangle rectBody = htmlDocNewsBrowser.Body.OffsetRectangle;
                int iBodyHeight = rectBody.Height;
                int iBodyWidth = rectBody.Width;
                int iBodyScrollY = 0;
                //Get Offset for FQW.
                string strObjId = objHtmlElemSymUI.Id;
                if (strObjId.IndexOf("SYMB") != -1)
                {
                    strObjId = strObjId.Replace("SYMB", "QT");
        
                    HtmlElement objHtmlElemSymQouteUI = htmlDocNewsBrowser.GetElementById(strObjId);
                    int iElemX = 0;
                    int iElemY = 0;
                    // Adds offsets up the offset-parent chain to get the quote span's position
                    // within the document; the loop ends at the top ancestor, whose parent is
                    // null.
                    while (objHtmlElemSymQouteUI != null)
                    {
                        iElemX += objHtmlElemSymQouteUI.OffsetRectangle.Left;
                        iElemY += objHtmlElemSymQouteUI.OffsetRectangle.Top;
                        iBodyScrollY = objHtmlElemSymQouteUI.ScrollRectangle.Y;
                        objHtmlElemSymQouteUI = objHtmlElemSymQouteUI.OffsetParent;
                    }

                    // Subtracts the scroll value read on the last ancestor, converting document
                    // coordinates into visible body coordinates.
                    if (iBodyScrollY > 0)
                        iElemY = iElemY - iBodyScrollY;

                    ptFQW.X = iElemX;
                    ptFQW.Y = iElemY;

                    //check the floating window's edges to see if it resides in the body object
                    Point point = new Point();
                    // Size used only for the fit test; it is close to the 256 by 266 set in
                    // InitializeComponent.
                    int iFWidth = 256;
                    int iFHeight = 270;

                    point.X = ptFQW.X + iFWidth;
                    point.Y = ptFQW.Y + iFHeight;
                    // Tests the window's bottom-right corner against the body rectangle; only an
                    // overflow triggers the adjustments below.
                    bool isContained = rectBody.Contains(point);
                    if (isContained == false)
                    {
                        // if we dont have space to display on the right,
                        // move it to the left adjacent to the object.
                        if (rectBody.Contains((point.X + 20), 0) == false)
                        {
                            // With no room on the right, moves the window left by the symbol
                            // element's width plus the window width, placing it to the left of the
                            // element.
                            int iObjectWidth = objHtmlElemSymUI.OffsetRectangle.Width;
                            ptFQW.X -= (iObjectWidth + iFWidth);
                        }

                        if (rectBody.Contains(0, point.Y) == false)
                        {
                            // Vertical overflow pulls the window up by the excess. Example: body
                            // bottom 600, element at Y 450 gives corner 720 and excess 120, so Y
                            // becomes 330. If that still falls outside, the window is pinned to
                            // the body top.
                            int iYMiss = point.Y - rectBody.Bottom;
                            int iNewY = ptFQW.Y - iYMiss;
                            if (rectBody.Contains(0, iNewY) == true)
                            {
                                ptFQW.Y -= iYMiss;
                            }
                            else
                            {
                                ptFQW.Y = rectBody.Top;
                            }
                        }


                    }

                    // Final clamp, so a start above the body's vertical range also lands at its
                    // top.
                    if (rectBody.Contains(0, ptFQW.Y) == false)
                        ptFQW.Y = rectBody.Top;

                }

                // The SYMB span's text includes the template's trailing colon. Example: IBM gives
                // IBM:, and ABC:XY gives ABC:XY:.
                string strSymbol = objHtmlElemSymUI.InnerText;

                // Stored before the checks below; OnQuoteTableUpdate redraws the panel for this
                // symbol whenever the window is visible.
                strFQWSymbol = strSymbol;
                // With the trailing colon included, this matches five-character symbols ending in
                // X; for those the hover shows nothing and requests nothing.
                if (strSymbol.Length == 6 && strSymbol[strSymbol.Length - 2] == 'X')
                {
                    return;
                }


                // Opens and fills the window only when it is hidden. The quote request uses a
                // fresh dictionary, so comdictQuoteComDict and its story symbol list are left as
                // they are.
                if (FloatQtWinBros.Visible == false && strFQWPreference == STR_YES)
                {
                    IPxComDictionary compDictionary;
                    FPxComDictionaryClass pxComDictionary = new FPxComDictionaryClass();
                    compDictionary = (IPxComDictionary)pxComDictionary;

                    string sSymbol = strSymbol;
                    // Cutting at the last colon drops the trailing colon. Example: IBM: gives IBM,
                    // and ABC:XY: gives ABC:XY.
                    int indexSEG = strSymbol.LastIndexOf(":");
                    if (indexSEG != -1)
                    {
                        sSymbol = strSymbol.Substring(0, indexSEG);
                    }
                    else
                    {
                        sSymbol = strSymbol;
                    }

                    compDictionary.Insert("SYMBOL", sSymbol);
                    spQuoteService.Request(compDictionary);

                    //Position and Show
                    FloatQtWinBros.Location = ptFQW;

                    // Records the position and scroll baseline that the SCROLL branch of
                    // OnParentBrowserNavigating adjusts.
                    this.ptFQW = ptFQW;
                    iScrollHeight = iBodyScrollY;

                    pnlChart.Show();
                    FloatQtWinBros.Show();

                    // Keeps the next story mouse move from closing the window just opened; leaving
                    // its document or entering the chart sets the flag again.
                    bHideFQW = false;

                    // Draws from the current quote table, so a newly requested symbol may first
                    // show the unavailable message until OnQuoteTableUpdate redraws.
                    SetHTMLTextInFQW(strSymbol);
                }
                if (strFQWPreference == STR_YES)
                {
                    IPxComDictionary compDictionary;
                    FPxComDictionaryClass pxComDictionary = new FPxComDictionaryClass();
                    compDictionary = (IPxComDictionary)pxComDictionary;

                    // create the request dictionary
                    compDictionary.Insert("REQUEST_TYPE", "Chart");
                    compDictionary.Insert("FQWREQUEST", "Y");
                    // Removes only a trailing colon, so IBM: becomes IBM and ABC:XY: becomes
                    // ABC:XY.
                    if (strSymbol.LastIndexOf(":") == strSymbol.Length - 1)
                    {
                        strSymbol = strSymbol.Substring(0, strSymbol.Length - 1);
                    }
                    compDictionary.Insert("SYMBOL", strSymbol);
                    compDictionary.Insert("GRANULARITY", "1");
                    compDictionary.Insert("YTD", "N");
                    compDictionary.Insert("PRIOR", "0");
                    compDictionary.Insert("INTRADAY", "y");
                    compDictionary.Insert("FIELDS", "time+open+high+low+close+actions+volume");
                    compDictionary.Insert("PRIMARY", "y");
                    compDictionary.Insert("INDICATORDATA", "n");
                    compDictionary.Insert("PERATIODATA", "n");
                    compDictionary.Insert("COMPARISONDATA", "n");
                    compDictionary.Insert("PRIOROBSERVATIONDATA", "n");
                    compDictionary.Insert("CORRECTIONSDATA", "n");
                    compDictionary.Insert("POLLINGDATA", "n");
                    compDictionary.Insert("REQUESTID", "1");
                    compDictionary.Insert("COMPARISONREQUESTID", "1");
                    compDictionary.Insert("INCEXTENDEDHOURS", "n");

                    // Kept for ProcessReceivedData's trading-hours filter and for the chart click,
                    // which opens the full chart for it.
                    strChartSymbol = strSymbol;

                    //request chart
                    spChartFilter.ChartHistoryRequest(compDictionary);
                    // Shows a loading state until ProcessReceivedData or ChartRequestFailed runs;
                    // geometry puts the chart between the quote text and the link rows.
                    uChartIntraDayFQW.ResetData();
                    uChartIntraDayFQW.Refresh();
                    uChartIntraDayFQW.EmptyChartText = "Loading ...";
                    uChartIntraDayFQW.ChartType = ChartType.LineChart;
                    uChartIntraDayFQW.LineChart = lineChartAppearance1;
                    uChartIntraDayFQW.LineChart.Thickness = 1;
                    this.uChartIntraDayFQW.Location = new System.Drawing.Point(4, 78);
                    this.uChartIntraDayFQW.Name = "uChartIntraDayFQW";
                    this.uChartIntraDayFQW.Size = new System.Drawing.Size(248, 126);
                    this.uChartIntraDayFQW.TabIndex = 2;

                    // Clear then Add re-attaches the chart as the window browser's only child
                    // control.
                    FloatQtWinBros.Controls.Clear();
                    FloatQtWinBros.Controls.Add(this.uChartIntraDayFQW);
                }
            }
            catch { }
        }

        /// <summary>
        /// Entering the chart marks the window for hiding, so the next mouse move over the story
        /// closes it.
        /// </summary>
        private void OnuChartIntraDayFQWMouseEnter(object sender, EventArgs e)
        {
            if (!m_bInitialized) return;
            if (FloatQtWinBros.Visible == true)
            {               
                bHideFQW = true;
            }
        }

        /// <summary>
        /// Hide the floating quote window when the mouse leaves the object
        /// </summary>
        void OnIHtmlElemSymbolMouseLeave(object sender, HtmlElementEventArgs e)
        {
            // Leaving a symbol span hides the window at once when the pointer moves onto another
            // HTML element. A null target, as when the pointer leaves the document, keeps it open.
            if(!m_bInitialized)
                return;

            HtmlElement htmlElementToMouse = e.ToElement;
            if (htmlElementToMouse != null)
            {
                FloatQtWinBros.Hide();
            }

        }

        /// <summary> 
        /// set the html text in floating quote window when the symbol ui object is mouse over
        /// if the selected symbol does not exist in the quote table, display 'quotes are not available'
        /// </summary>
        public void SetHTMLTextInFQW(string strSymbol)
        {
            // Writes the quote panel for a symbol into the window browser. It falls back to the
            // unavailable message when there is no quote table, no row for the symbol, or a row
            // with SC_CODE ERR. Template slots: {0} symbol, {1} name, {2} last, {3} net change,
            // {4} percent change, {5} date, {6} time, {7} arrow entity, {8} color.
            if(!m_bInitialized)
                return;

            // initial floating quote window template
            string strFloatTemplate = "<html><body leftmargin=0 " +
                "topmargin=0 bottommargin=0 rightmargin=0 scroll=no style=\"" +
                "border-right: black 1px solid; border-top: black 1px solid; " +
                "border-left: black 1px solid; border-bottom: black 1px solid;\">" +
                "<table cellpadding=\"0\" cellspacing=\"0\" width = \"255px\" height = \"265px\">" +
                "<tr>" +
                "<td>" +
                "<table style=\"border-bottom: gray 1px solid\" cellpadding=\"0\" " +
                "cellspacing=\"0\" width = \"255px\">" +
                "<tr>" +
                "<td style=\"padding-left: 6px; padding-bottom: 6px; padding-top:2px;padding-right: 10px; width:auto\" align=\"left\">" +
                "<span style=\"font-size: 14pt; font-family: Arial; color:#0C4ABD;text-align:left; text-transform:uppercase;\">{0}</span>" +
                "</td>" +
                "<td style=\"padding-bottom:7px; padding-top: 8px; padding-right: 16px; width:auto\" align=\"right\">"+
                "<span style=\"font-size: 9pt; font-family: Arial; color:#0C4ABD;text-transform: uppercase; " +
                "text-align: right;overflow:hidden;\"><NOBR>{1}</NOBR>" +
                "</span>" +
                "</td>" +
                "</tr>" +
                "</table>" +
                "</td>" +
                "</tr>" +
                "<tr>" +
                "<td>" +
                "<table cellpadding=\"0\" cellspacing=\"0\" width = \"255px\">" +
                "<tr>" +
                "<td style=\"padding-left: 8px; padding-top: 0px; padding-bottom: 0px;\" align=\"left\">" +
                "<span style=\"font-weight: bold; font-size: 12pt; " +
                "color: #000000; font-family: Arial;\">{2}</span>" +
                "</td>" +
                "<td style=\"padding-right: 16px; padding-top: 0px; padding-bottom: 0px; text-align:right;\" >" +
                "<span style=\"color: {8}; font-family: 'Wingdings'; font-size:10pt;text-align:right;\">{7}</span>" +
                "<span style=\"font-weight: bold; font-size: 10pt; color: {8}; font-family:Arial;text-align:right;\">" +
                " {3} ({4}%)</span>" +
                "</td>" +
                "</tr>" +
                "<tr>" +
                "<td style=\"padding-right: 16px; padding-bottom: 10px;text-align:right;\" colspan=\"2\">" +
                "<span style=\"font-size: 9pt; color: #666666; font-family: Arial; " +
                "text-align:right;\"><NOBR>as of {5}, {6} ET.</NOBR></span>" +
                "</td>" +
                "</tr>" +
                "</table>" +
                "</td>" +
                "</tr>" +
                "<tr>" +
                "<td height = 127px></td>" +
                "</tr>" +
                // add link at the bottom
                "<tr>" + 
                "<td>" +
                "<table style=\"font-size: 9pt; font-family: Arial;\" width = \"255px\">" +
                "<tr>" +
                "<td style=\"padding-left: 16px; padding-top: 6px\" >" +
                "<a style=\"color: #0c4abd; text-decoration: none;\" href=\"TRADE-{0}\">Trade</a>" +
                "</td>" +
                "<td style=\"padding-left: 34px;padding-top: 6px\" >" +
                "<a style=\"color: #0c4abd; text-decoration: none;\" href=\"QUOTE-{0}\">Quote</a>" +
                "</td>" +
                "<td style=\"padding-right: 20px; padding-top: 6px;text-align: right\" >" +
                "<a style=\"color: #0c4abd; text-decoration: none;\" href=\"CHARTS-{0}\">Chart</a>" +
                "</td>" +
                "</tr>" +
                "<tr>" +
                "<td style=\"padding-left: 16px; padding-bottom: 6px;\">" +
                "<a style=\"color: #0c4abd; text-decoration: none;\" href=\"RESEARCH-{0}\">Research</a>" +
                "</td>" ;

            // show option chain only for domestic
            int indexSEG = strSymbol.LastIndexOf(":");
            // Only a trailing colon is removed before the foreign test; a foreign symbol gets no
            // Option Chain cell.
            string sSymbol = strSymbol;
            if (indexSEG != -1 && indexSEG == sSymbol.Length-1)
            {
                sSymbol = sSymbol.Substring(0, indexSEG);
            }
            if (!spQuoteService.IsForeignSecurity(sSymbol))
            {
                strFloatTemplate +=
                    "<td style=\"padding-left: 34px; padding-bottom: 6px;\" >" +
                    "<a style=\"color: #0c4abd; text-decoration: none;\" href=\"OPTIONCHAIN-{0}\">Option Chain</a>" +
                    "</td>"; 
            }

                // Closes the link row and the outer tables whether or not the Option Chain cell
                // was added.
                strFloatTemplate +=  "<td> </td>" +
                "</tr>" +
                "</table>" +
                "</td>" +
                "</tr>" +
                "</table>" +
                "</body></html>";

            // if quote doesn't exist, set the default message to the browser control
            string strDefaultFloatTemplate = "<html><body scroll=no leftmargin=6 topmargin=3 bottommargin=3 rightmargin=3 " +
                                        "style=\"font-size: 12pt; font-family: Arial; " +
                                        "border-right: black 1px solid; border-top: black 1px solid; " +
                                        "border-left: black 1px solid; border-bottom: black 1px solid;\">" +
                                        "<b>Quotes are not available</b></body></html>";
            try
            {
                // The fallback is written first, so any exception caught below leaves the
                // unavailable message showing.
                FloatQtWinBros.DocumentText = strDefaultFloatTemplate;

                string strSym = strSymbol;
                // Cutting at the last colon strips the trailing colon from the hover text, so IBM:
                // is looked up as IBM.
                int indexColon = strSymbol.LastIndexOf(":");
                if (indexColon != -1)
                {
                    strSym = strSymbol.Substring(0,indexColon);
                }
                else
                {
                    strSym = strSymbol;
                }

                if(dsQuote.Tables.Count == 0)
                {
                    FloatQtWinBros.DocumentText = strDefaultFloatTemplate;
                }
                else
                {
                    DataRow[] dr = null;

                    // find the symbol 
                    string strFind = "SYMBOL='";

                    // Doubling single quotes keeps the Select filter valid. Example: O'X becomes
                    // SYMBOL='O''X'.
                    strFind += strSym.Replace("'", "''") + "'";
                    dr = dsQuote.Tables["QuoteTable"].Select(strFind);

                    if (dr.Length > 0)
                    {
                        string strSCCode = dr[0]["SC_CODE"].ToString();

                        if(strSCCode != "ERR")
                        {
                            // get the last, netchg, pctchg, last datetime
                            string strLast = dr[0]["LAST_PRICE"].ToString();
                            string strNetChg = dr[0]["NETCHG_TODAY"].ToString();
                            string strPctChg = dr[0]["PCT_CHG_TODAY"].ToString();
                            string strSymName = dr[0]["NAME"].ToString();

                            // Pads a single decimal to two. Example: 12.5 gives 12.50, while 12
                            // and 12.345 stay as they are.
                            if (strLast.Contains(CHR_DOT) == true &&
                               strLast.Remove(0, strLast.IndexOf(CHR_DOT) + 1).Length < 2)
                            {
                                strLast += "0";
                            }
                            if (strNetChg.Contains(CHR_DOT) == true &&
                               strNetChg.Remove(0, strNetChg.IndexOf(CHR_DOT) + 1).Length < 2)
                            {
                                strNetChg += "0";
                            }
                            
                            //trim the name if it is longer than 22 characers
                            if (strSymName.Length > 22)
                            {
                                strSymName = strSymName.Substring(0, 22);
                                strSymName += "...";
                            }


                            string strLastDate = dr[0]["LAST_DATE"].ToString();
                            string strShortDate;

                            DateTime dtLastDate;
                            if (string.IsNullOrEmpty(strLastDate) == false)
                            {
                                // Parsed with the current culture, then shown as a short date; an
                                // empty LAST_DATE leaves the date slot blank.
                                dtLastDate = Convert.ToDateTime(strLastDate);
                                strShortDate = dtLastDate.ToShortDateString();
                            }
                            else
                            {
                                strShortDate = "";
                            }

                            string strLastTime = dr[0]["LAST_TIME"].ToString();
                            // A leading minus selects red and one arrow entity, and anything else
                            // selects green and the other. An empty net change throws
                            // ArgumentOutOfRangeException, caught below, which leaves the fallback
                            // showing.
                            string strIsInc = strNetChg.Substring(0, 1);

                            string strArrowDirection, color;
                            if (strIsInc == "-")
                            {
                                strArrowDirection = "&#234;";
                                color = "red";
                            }
                            else
                            {
                                strArrowDirection = "&#233;";
                                color = "green";
                            }

                            strFloatTemplate = string.Format(strFloatTemplate, strSym, strSymName, strLast,
                                                        strNetChg, strPctChg, strShortDate, strLastTime,strArrowDirection,color);

                            FloatQtWinBros.DocumentText = strFloatTemplate;                   

                        }
                        else
                        {
                            // if symbol is found in the quote table but quotes are not available,
                            //  set the default message to the browser control
                            FloatQtWinBros.DocumentText = strDefaultFloatTemplate;                          
                        }
                    
                    }
                    else
                    {
                        FloatQtWinBros.DocumentText = strDefaultFloatTemplate;
                    }
                }
            }
            catch (ArgumentException exp)
            {
                string strExp = string.Format(strLogFormat, "FloatingQuoteWindow::SetHTMLTextInFQW",
                                exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strExp);
            }

            catch (Exception exp)
            {
                string strExp = string.Format(strLogFormat, "FloatingQuoteWindow::SetHTMLTextInFQW",
                                exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strExp);
            }
        }

        /// <summary>
        /// On Quote table update, take the recordset and turn into dataset
        /// </summary>
		public void OnQuoteTableUpdate()
		{
            // Called when the quote service reports new data. It requeries using the story symbol
            // list, rebuilds QuoteTable, redraws an open window, writes quotes into every QT span
            // of the story, and then restarts streaming once after a fresh RequestQuotes.
            if(!m_bInitialized)
                return;
			string strSymbol;

			string strLast;
			string strNetChange;
			string strPerChange;
			

			try
			{
                ObjRecordSet = spQuoteService.Requery(comdictQuoteComDict);
                // bring the recent quote back
					adoQuoteRs = (_Recordset)ObjRecordSet;
                    if (adoQuoteRs != null)
                    {

                        dsQuote.Clear();

                        // OleDbDataAdapter.Fill accepts an ADO recordset and loads it into a table
                        // named QuoteTable, which the lookups elsewhere use by name.
                        daQuote.Fill(dsQuote, adoQuoteRs, "QuoteTable");

                        // update floating quote window if it is visible
                        if (FloatQtWinBros.Visible == true)
                        {
                            SetHTMLTextInFQW(strFQWSymbol);
                        }

                        // check quote availability
                        foreach (DataRow dr in dsQuote.Tables["QuoteTable"].Rows)
                        {
                            // Each field is cast to string, so a non-string value ends the update
                            // in the catch, before the streaming block.
                            strSymbol = (string)dr["SYMBOL"];

                            // Rows for symbols not in the current story, such as one requested
                            // only by a hover, are skipped.
                            if (dictSymbQuoteId.ContainsKey(strSymbol) == true)
                            {
                                string strSCCode = (string)dr["SC_CODE"];
                                // this checks the return code if the quote is not available
                                if (strSCCode != "ERR")
                                {
                                    // get each symbol and update html doc         
                                    strLast = (string)dr["LAST_PRICE"];
                                    strNetChange = (string)dr["NETCHG_TODAY"];
                                    strPerChange = (string)dr["PCT_CHG_TODAY"];
                                    

                                    if (strLast.Contains(CHR_DOT) == true &&
                                       strLast.Remove(0, strLast.IndexOf(CHR_DOT) + 1).Length < 2)
                                    {
                                        strLast += "0";
                                    }
                                    if (strNetChange.Contains(CHR_DOT) == true &&
                                       strNetChange.Remove(0, strNetChange.IndexOf(CHR_DOT) + 1).Length < 2)
                                    {
                                        strNetChange += "0";
                                    }

                                    UpdateQuotesInBrowser(strSymbol, strLast, strNetChange, strPerChange);
                                }
                            }
                            else
                            {
                                continue;
                            }

                        }
                        // Streaming is stopped first when active; then, with a streaming update
                        // interval, it is started with the story symbols. The flag clears only
                        // after a start, so a non-streaming interval makes every later update try
                        // again.
                        if (bStreamQuote == true)
                        {
                            QuoteUpdateInterval eQuoteUpdateInterval;
                            spQuoteService.GetQuoteUpdateInterval(out eQuoteUpdateInterval);
                            sbyte sbStreamingActiveNow;
                            spQuoteService.IsStreamingActive(out sbStreamingActiveNow);
                            bool bStreamingActiveNow = Convert.ToBoolean(sbStreamingActiveNow);
                            //if streaming active and streaming quotes are enabled - stop streaming
                            if (bStreamingActiveNow && m_bEnableStreamingQuotes)
                            {
                                spQuoteService.StopStreaming();
                                // Stopping also blocks ticks until ReadyToStream is called again.
                                bIgnoreTick = true;
                            }

                            // can't start streaming until UI is ready
                            if (eQuoteUpdateInterval == QuoteUpdateInterval.STREAMING_UPDATE && m_bEnableStreamingQuotes)
                            {
                                comdictQuoteComDict.Insert("SUBSCRIBER", "WATCHLIST");
                                spQuoteService.StartStreamingEx(comdictQuoteComDict,
                                    (int)lHWnd);

                                bStreamQuote = false;
                            }

                        }
                    }
            }
            catch (Exception exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::OnQuoteTableUpdate", exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
		}

        /// <summary>
        /// On streaming tick recieved, update the quote table
        /// </summary>
		public void OnStreamingTickRecieved(string strSymbol, string strLast, string strNetChange, string strPerChange)
		{
            // Applies one streaming tick: pads the values, merges them into QuoteTable and
            // rewrites the symbol's spans. Ticks are dropped until ReadyToStream has run and a
            // quote table exists.
            if(!m_bInitialized)
                return;

			try
			{
                if (bIgnoreTick == false && dsQuote.Tables.Count != 0)
                {
                    
                    string strSymb;

                    //Strip Symbol 
                    int iIndex = strSymbol.IndexOf("=");
                    // The symbol is the text after the first equals sign, so SYMBOL=IBM gives IBM.
                    // Without one, IndexOf gives -1 and the whole string is kept.
                    strSymb = strSymbol.Substring(iIndex + 1);

                    if (dictSymbQuoteId.ContainsKey(strSymb) == true)
                    {
                        //Ensure Two Decimals
                        if (strLast.Contains(CHR_DOT) == true &&
                            strLast.Remove(0, strLast.IndexOf(CHR_DOT) + 1).Length < 2)
                        {
                            strLast += "0";
                        }
                        if (strNetChange.Contains(CHR_DOT) == true &&
                           strNetChange.Remove(0, strNetChange.IndexOf(CHR_DOT) + 1).Length < 2)
                        {
                            strNetChange += "0";
                        }

                        //receive streaming update... update data set
                        UpdateQuoteDataSet(strSymb, ref strLast, ref strNetChange, ref strPerChange);

                        UpdateQuotesInBrowser(strSymb, strLast, strNetChange, strPerChange);
                    }
                }
			}
			catch (Exception exp)
			{                      
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::OnStreamingTickRecieved", exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
			}
		}

        /// <summary>
        /// Update the quote dataset.  If a quote exist and streaming update comes in, update the local dataset
        /// </summary>
        public void UpdateQuoteDataSet(string strSymb, ref string strLast, ref string strNetChange, ref string strPerChange)
        {
            // Scans every QuoteTable row for the symbol. For each of the three fields, a non-empty
            // tick value overwrites the row, and an empty one is replaced from the row. Example:
            // last 10.50 with an empty net change stores 10.50 and returns the row's net change.
            if(!m_bInitialized)
                return;

            try
            {
                if (dsQuote.Tables.Count != 0)
                {
                    foreach (DataRow dr in dsQuote.Tables["QuoteTable"].Rows)
                    {
                        string strMasterSymb = (string)dr["SYMBOL"];

                        if (strMasterSymb == strSymb)
                        {
                            if (string.IsNullOrEmpty(strLast) == true)
                            {
                                strLast = (string)dr["LAST_PRICE"];
                            }
                            else
                            {
                                dr["LAST_PRICE"] = strLast;
                            }

                            if (string.IsNullOrEmpty(strNetChange) == true)
                            {
                                strNetChange = (string)dr["NETCHG_TODAY"];
                            }
                            else
                            {
                                dr["NETCHG_TODAY"] = strNetChange;
                            }

                            if (string.IsNullOrEmpty(strPerChange) == true)
                            {
                                strPerChange = (string)dr["PCT_CHG_TODAY"];
                            }
                            else
                            {
                                dr["PCT_CHG_TODAY"] = strPerChange;
                            }

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::UpdateQuoteDataSet", 
                                                 exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }

        }

        /// <summary>
        /// game on, stream them!
        /// </summary>
        public void ReadyToStream()
        {
            // Lets OnStreamingTickRecieved process ticks; nothing here checks m_bInitialized.
            bIgnoreTick = false;
        }

        /// <summary>
        /// request quotes for the floating quote window
        /// </summary>
        public void RequestQuotes()
        {
            // Sends every distinct story symbol in one comma-joined request, such as IBM,MSFT,
            // with an empty list when the story has none. It then arms the streaming restart in
            // OnQuoteTableUpdate and empties the quote table until the new data arrives.
            if(!m_bInitialized)
                return;

            //multiple symbols... send up as one string
            StringBuilder strSymbs = new StringBuilder();
            int iFirst = 0;
            try
            {
                foreach (string strKey in dictSymbCount.Keys)
                {
                    if (iFirst == 0)
                    {
                        strSymbs.Append(strKey);
                        iFirst = 1;
                    }
                    else
                    {
                        strSymbs.Append(CHR_COMMA).Append(strKey);
                    }
                }

                comdictQuoteComDict.Insert("SYMBOL", strSymbs.ToString());
                spQuoteService.Request(comdictQuoteComDict);

      
                bStreamQuote = true;
                dsQuote.Clear();
            }
            catch (Exception exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::RequestQuotes", exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
        }

        /// <summary>
        /// Rewrites every QT span for a symbol with bold last price, colored net change and colored
        /// percent change. Hidden zero padding follows each value so the text width does not change
        /// as decimal lengths vary. Callers check that the symbol is in dictSymbQuoteId; the lookup
        /// assumes it is.
        /// </summary>
        public void UpdateQuotesInBrowser(string strSymbol, string strLast, string strNetChange,string strPerChange)
        {
            string strQuoteIdStr;
            string[] strQuoteId = null;
            char[] cValueSep = new char[] { CHR_COMMA };

            // dummy strings to hide the ticks during updating quotes
            StringBuilder strLastSub = new StringBuilder();
            StringBuilder strNetChgSub = new StringBuilder();
            StringBuilder strPctChgSub = new StringBuilder();
            
            if(!m_bInitialized)
                return;
            try
            {
                // when quote tick comes in, set the new(modified) values in
                // the corresponding element.  can have more than one value
                dictSymbQuoteId.TryGetValue(strSymbol, out strQuoteIdStr);
                strQuoteId = strQuoteIdStr.Split(cValueSep);

                foreach (string str in strQuoteId)
                {
                    if (dictIdElement.ContainsKey(str) == true)
                    {
                        HtmlElement htmlElemTmp;

                        dictIdElement.TryGetValue(str, out htmlElemTmp);

                        if (htmlElemTmp != null)
                        {
                            // fix the blue tick hiding
                            int iZeroPad;

                            string strColor;
                            string strIsInc;

                            // The sign of the net change colors both change values.
                            strIsInc = strNetChange.Substring(0, 1);

                            if (strIsInc == "-")
                            {
                                strColor = "red";
                            }
                            else
                            {
                                strColor = "green";
                            }

                            strLastSub.Append("<b><font color = \"blue\">");
                            if (strLast.Contains(CHR_DOT) == true)
                            {
                                string strDecimalPlace = strLast.Substring(strLast.IndexOf(CHR_DOT) + 1);
                                // Pads the last price to four decimal places with hidden zeros.
                                // Example: 12.5 gets 000 hidden, and 12 gets .0000 hidden.
                                iZeroPad = 4 - strDecimalPlace.Length;
                            }
                            else
                            {
                                iZeroPad = 4;
                                strLastSub.Append(CHR_DOT);
                            }
                            for (int i = iZeroPad; i > 0; --i)
                            {
                                strLastSub.Append("0");
                            }
                            strLastSub.Append("</font></b>");

                            // Reset before the net change, which is padded to four decimals the
                            // same way.
                            iZeroPad = 0;

                            strNetChgSub.Append("<b><font color = \"blue\">");
                            if (strNetChange.Contains(CHR_DOT) == true)
                            {
                                string strDecimalPlace = strNetChange.Substring(strNetChange.IndexOf(CHR_DOT) + 1);
                                iZeroPad = 4 - strDecimalPlace.Length;
                            }
                            else
                            {
                                iZeroPad = 4;
                                strNetChgSub.Append(CHR_DOT);
                            }
                            for (int i = iZeroPad; i > 0; --i)
                            {
                                strNetChgSub.Append("0");
                            }
                            strNetChgSub.Append("</font></b>");

                            strPctChgSub.Append("<b><font color = \"blue\">");
                            // The percent change gets at most two decimals of padding: one decimal
                            // adds a hidden 0, none adds .00, and two or more add nothing.
                            if (strPerChange.Contains(CHR_DOT) == true)
                            {
                                string strDecimalPlace = strPerChange.Substring(strPerChange.IndexOf(CHR_DOT) + 1);
                                if (strDecimalPlace.Length == 1)
                                {
                                    strPctChgSub.Append("0");
                                }                                
                            }
                            else
                            {
                                strPctChgSub.Append(".00");
                            }
                            strPctChgSub.Append("</font></b>");

                            // Domestic symbols use a dollar sign; foreign ones use the service's
                            // currency text.
                            string strCurrencySymb = "$";
                            bool bIsForeignSec = spQuoteService.IsForeignSecurity(strSymbol);
                            if (bIsForeignSec)
                            {
                                strCurrencySymb = spQuoteService.GetCurrencyDetails(strSymbol);
                            }

                            // The result looks like $12.5, then $0.3 in color, then 1.2% in color,
                            // each followed by its hidden padding span, all inside one bold
                            // element.
                            htmlElemTmp.InnerHtml = "<b>" + strCurrencySymb + strLast + CHR_COMMA + "<span style= visibility:hidden >" + strLastSub.ToString() + "</span><font color="
                            + strColor + ">" + strCurrencySymb + strNetChange + "</font>,<span style= visibility:hidden >"
                             + strNetChgSub.ToString() + "</span><font color=" + strColor + ">" + strPerChange + "%</font><span style= visibility:hidden >" 
                            + strPctChgSub.ToString() + "</span></b>";

                            // The builders are shared across the loop, so they are emptied after
                            // each element or the padding would build up.
                            strLastSub.Length = 0;
                            strNetChgSub.Length = 0;
                            strPctChgSub.Length = 0;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::UpdateQuotesInBrowser",
                                                 exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
        }

        /// <summary> CreateHtml </summary>
        /// <param name="xmlDocNewsStoryXml"></param>
        public string CreateHtml(XmlDocument xmlDocNewsStoryXml, string strSymbolList, string strNewsType, string strSectors)
		{
            // Assembles the story page in this order: head with the scroll script, headline with
            // h3 and h4 tags, publication time, rule, body content, rule, keyword highlighting
            // over the whole string, meta-tag links, then the closing tags. If anything fails
            // before the string is taken, skin is still null and null is returned.
            string strERRMSG;
            StringBuilder strSkin = new StringBuilder();
			string skin = null;
            string strHead, strBody;
            bool bH2;
            string strPubDate = "";
            string metatags = "";

            if (!m_bInitialized)
                return "";

			try
			{
                strSkin.Append("<html><head>");
                strSkin.Append(strJavaScript);

                    // Only the first head, hedline, publication time and body.content elements are
                    // used; a missing one leaves xmlnode null and lands in the general catch.
                    xmlnodes = xmlDocNewsStoryXml.GetElementsByTagName("head");
                    xmlnode = xmlnodes.Item(0);
                    strHead = xmlnode.InnerXml;
                    strSkin.Append(strHead);
                    strSkin.Append("</head>");

                    //remove formatting from hedline.
                    //remove hl1
                    xmlnodes = xmlDocNewsStoryXml.GetElementsByTagName("hedline");
                    xmlnode = xmlnodes.Item(0);
                    string strHedline2 = xmlnode.InnerXml;
                    // hl1 becomes h3 and hl2 becomes h4; bH2 records whether an hl2 opening tag
                    // was present, which decides where the time goes.
                    if (strHedline2.IndexOf("<hl1>") != -1)
                        strHedline2 = strHedline2.Replace("<hl1>", "<h3>");
                    if (strHedline2.IndexOf("</hl1>") != -1)
                        strHedline2 = strHedline2.Replace("</hl1>", "</h3>");
                    //remove hl2
                    if (strHedline2.IndexOf("<hl2>") != -1)
                    {
                        bH2 = true;
                        strHedline2 = strHedline2.Replace("<hl2>", "<h4>");
                    }
                    else
                    {
                        bH2 = false;
                    }
                    if (strHedline2.IndexOf("</hl2>") != -1)
                        strHedline2 = strHedline2.Replace("</hl2>", "</h4>");
                
                    strSkin.Append("<body onscroll=OnScrollMove(); " +
                                    "style=\"font-family:Arial; font-style:normal; font-size:10pt;\">");
                    strSkin.Append(strHedline2);

                    //add publication time under the headline
                    string strDate = "";
                    string strTime = "";   
                    DateTime dtTemp = new DateTime();
                    xmlnodes = xmlDocNewsStoryXml.GetElementsByTagName("xn:publicationTime");
                    xmlnode = xmlnodes.Item(0);
                    strPubDate = xmlnode.InnerXml;
                    // Parsed with the current culture, then formatted with the invariant culture.
                    dtTemp = Convert.ToDateTime(strPubDate);
				
                    // Formats as yy/MM/dd and drops everything up to the first slash, so only the
                    // month and day remain.
                    strDate = dtTemp.ToString("yy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
                    //first index is day time, strip off day time    
                    int iStrip = strDate.IndexOf("/");
                    if (iStrip != -1)
                    {
                        strDate = strDate.Substring(iStrip + 1);
                    }

                    strTime = dtTemp.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);

                    strPubDate = "<font size=2 color=gray>"+"&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
                                + strDate + " " + strTime + "</font>";    
                
					//insert string before the first headline end tag
                    if (bH2 == true)
                    {
                        // The time is inserted before the first closing h4, or h3 when there is no
                        // hl2, found anywhere in the page built so far.
                        int index = strSkin.ToString().IndexOf("</h4>");
                        if (index != -1)
                        { 
                            strSkin = strSkin.Insert(index, strPubDate);
                        }
                    }
                    else
                    {
                        int index = strSkin.ToString().IndexOf("</h3>");
                        if (index != -1)
                        {
                            strSkin = strSkin.Insert(index, strPubDate);
                        }
                    }

                    strSkin.Append("<hr></hr>");
                    xmlnodes = xmlDocNewsStoryXml.GetElementsByTagName("body.content");
                    xmlnode = xmlnodes.Item(0);
                    strBody = xmlnode.InnerXml;
                    strSkin.Append(strBody);

                    strSkin.Append("<hr></hr>");


                #region keyword highlighting code
                // Highlighting runs on the full page string, head included; SetKeywordTag skips
                // matches it finds inside tags.
                skin = strSkin.ToString();
                // after going through all the tags, extract the keywords in the 
                // body string and set the keyword color
                if (strKeywords != null)
                {
                    SetKeywordTag(ref skin);
                }
                #endregion keyword highlighting
                //document viewer tag data
                metatags = CreateMetaTagsHtml(strSymbolList, strNewsType, strSectors);
                if (!string.IsNullOrEmpty(metatags))
                {
                    skin += metatags;
                }
                skin += "</body></html>";

			}
			catch (XmlException exp)
			{
				strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::CreateHtml",
										exp.Message);
				m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
			}
			catch (ArgumentException exp)
			{
				strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::CreateHtml",
										exp.Message);
				m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
			}
            catch (Exception exp)
            {
                strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::CreateHtml",
                                        exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
			return skin;
		}

        /// <summary>
        /// splits inputted string into the string array of keywords.
        /// tokenize string by commas or spaces
        /// </summary>
        public void SetKeywords(string strProfileKaywords) 
        {
            // Splits on commas and spaces and drops empty entries. Example: "oil, gas" gives oil
            // and gas, so a multi-word phrase becomes separate keywords. Null or empty input turns
            // highlighting off.
            char[] separator = new char[] { ',', ' ' };
            if (!String.IsNullOrEmpty(strProfileKaywords))
            {
                strKeywords = strProfileKaywords.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                strKeywords = null;
            }
        }

        /// <summary>
        /// insert span tag with designated color code around keyword.
        /// should NOT insert keyword if not surrounded by whitespace or symbols.
        /// ex: Australian shouldn't get tagged if keyword Australia is used.
        /// </summary>
        private void SetKeywordTag(ref string strHTML)
        {
            // Wraps each whole-word, case-insensitive keyword match in a span named keyword,
            // rescanning from the start for every keyword. A match touching either end of the
            // string throws ArgumentOutOfRangeException, and the catch logs it, ending
            // highlighting for all remaining keywords.
            if (!m_bInitialized)
                return;
            string strERRMSG;
            try
            {
                string strKeywordTagBefore;
                if (strPrefKeywordCheck.Equals(STR_ON))
                {
                    // With keyword highlighting off, the spans are still inserted but black, so
                    // UpdateStoryPreferences can recolor them later.
                    strKeywordTagBefore = string.Format("<span name='keyword' style='color:{0}'>", strPrefKeywordColor);
                }
                else
                {
                    strKeywordTagBefore = string.Format("<span name='keyword' style='color:{0}'>", strBlackColor);
                }

                foreach (string keyword in strKeywords)
                {
                    //always start from beginning of story
                    int matchLocation = 0;

                    while (matchLocation != -1)
                    {
                        //case-insensitive match keywords.
                        matchLocation = strHTML.IndexOf(keyword, matchLocation,
                                                        StringComparison.CurrentCultureIgnoreCase);

                        if (matchLocation != -1)
                        {
                            //check character after match
                            string strTemp = strHTML.Substring(matchLocation + keyword.Length, 1);
							char cTemp = Convert.ToChar(strTemp);
							// A letter just after or just before the match means it is part of a
							// longer word. Example: keyword Australia inside Australian is
							// skipped, and the scan moves on by one character.
							bool foundAfter = Char.IsLetter(cTemp);
							//check prior string to make sure it's not immediately preceded by a letter
							string strTemp2 = strHTML.Substring(matchLocation-1, 1);
							char cTemp2 = Convert.ToChar(strTemp2);
							bool foundBefore = Char.IsLetter(cTemp2);

							if (foundAfter || foundBefore) // the keyword is inside a word
							{
								matchLocation++; //move 1 character forward.
							}
                            else
                            {
                                //watch out for tag overlap
                                if (strTemp == "<")
                                {
                                    // A match followed directly by a closing anchor tag is left
                                    // unwrapped.
                                    string test = strHTML.Substring(matchLocation + keyword.Length, 4);
                                    if (test == "</a>")
                                    {
                                        matchLocation++; //move 1 character forward.
                                        continue;
                                    }
                                }

                                //maybe the keyword is inside a tag, like a url. 
                                //so find the next bracket after keyword
                                int probImproperLocation = strHTML.IndexOf("<", matchLocation);
                                if (probImproperLocation != -1)
                                {
                                    //look for an ending bracket before we bump into a beginning bracket
                                    int properLocation = strHTML.
                                        IndexOf(">", matchLocation, probImproperLocation - matchLocation);
                                    if (properLocation != -1)
                                    {
                                        //we've found the enclosing tags. continue.
                                        matchLocation++; //move 1 character forward.
                                        continue;
                                    }
                                }

                                //full keyword match. insert colored tags.
                                strHTML = strHTML.Insert(matchLocation, strKeywordTagBefore);

                                // Moves past the opening span and the keyword to insert the
                                // closing tag. Example: a match at 100 with a 3-letter keyword
                                // puts the closing tag at 100 + opening length + 3, and the scan
                                // resumes one character later.
                                matchLocation = strKeywordTagBefore.Length + matchLocation + keyword.Length;

                                strHTML = strHTML.Insert(matchLocation, strColorTagAfter);

                                matchLocation = matchLocation + 1;
                            }
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException exp)
            {
                strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::SetKeywordTag", exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
            catch (ArgumentNullException exp)
            {
                strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::SetKeywordTag", exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
        }

        /// <summary>
        /// updates the active story's UI with new styles for Currency/Keywords
        /// </summary>
        /// <param name="bCurrencyCheck"></param>
        /// <param name="bKeywordCheck"></param>
        /// <param name="bCurrencyColor"></param>
        /// <param name="bKeywordColor"></param>
        private void UpdateStoryPreferences(bool bCurrencyCheck, bool bKeywordCheck,
                                            bool bCurrencyColor, bool bKeywordColor)
        {
            // Restyles the spans already in the loaded story by their name attribute, only for the
            // categories whose check or color changed. The whole style is replaced with a single
            // color rule, either the preferred color or black when that highlighting is off.
            string strStyleFormatter = "color:{0};";

            string strStyle;
            try
            {
                HtmlElementCollection hecAll = htmlDocNewsBrowser.GetElementsByTagName("span");
                //currency tag updates
                if (bCurrencyCheck || bCurrencyColor)
                {
                    if (strPrefCurrencyCheck.Equals(STR_ON))
                    {
                        strStyle = string.Format(strStyleFormatter, strPrefCurrencyColor);
                    }
                    else
                    {
                        strStyle = string.Format(strStyleFormatter, strBlackColor);
                    }
                    //select only the spans with currency
                    HtmlElementCollection hecCurrency = hecAll.GetElementsByName("currency");
                    if (hecCurrency.Count > 0)
                    {
                        foreach (HtmlElement spanElement in hecCurrency)
                        {
                            spanElement.Style = strStyle;
                        }
                    }
                }
                if (bKeywordCheck || bKeywordColor)
                {
                    if (strPrefKeywordCheck.Equals(STR_ON))
                    {
                        strStyle = string.Format(strStyleFormatter, strPrefKeywordColor);
                    }
                    else
                    {
                        strStyle = string.Format(strStyleFormatter, strBlackColor);
                    }
                    //select only the spans with keywords
                    HtmlElementCollection hecKeyword = hecAll.GetElementsByName("keyword");
                    if (hecKeyword.Count > 0)
                    {
                        foreach (HtmlElement spanElement in hecKeyword)
                        {
                            spanElement.Style = strStyle;
                        }
                    }
                }
            }
            catch (ArgumentNullException exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::UpdateStoryPreferences", exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
        }

        /// <summary>
        /// Process the data, parse the xml then create the possible value and label
        /// for the chart. Bind the data to the chart. 
        /// </summary>
        /// <param name="strDataReceived">chart data xml</param>
        public void ProcessReceivedData(string strDataReceived)
        {

            // Each child of the root element is a data point whose second child is a time label
            // and third child a price. Duplicate times are dropped; symbols without a colon keep
            // only the 9:30 to 16:00 range. What remains becomes one table row with one column per
            // time point. This method has no catch, so malformed XML or a non-numeric time goes to
            // the caller.
            if(!m_bInitialized || string.IsNullOrEmpty(strDataReceived))
                return;

            XmlDocument xmlReceived = new XmlDocument();
            xmlReceived.LoadXml(strDataReceived);

            //create a data table
            DataTable dataTableBoundToChart = new DataTable();

            //maintain a dictionary to make sure no duplicated label are displayed
            dictChartValues.Clear();

            // used to add labels and data into a table            
            object[] rowData = new object[xmlReceived.ChildNodes[0].ChildNodes.Count];
            //Used to store time...
            object[] labels = new object[xmlReceived.ChildNodes[0].ChildNodes.Count];

            //Used to increment the dictionary
            int incr = 0;

            bool pm = false;
            foreach (XmlNode xmlnode in xmlReceived.ChildNodes[0].ChildNodes)
            {
                // ContainsValue compares time labels, so a repeated time keeps only its first
                // price.
                if (!dictChartValues.ContainsValue(xmlnode.ChildNodes[1].InnerText))
                {
                    string strTemp = xmlnode.ChildNodes[1].InnerText;

                    //only get chart for trading hours.9:30am-4pm
                    int iColonIndex = -1;
                    int iHour;
                    int iMinute;
                    if (strTemp.Contains(":") == true)
                    {
                        iColonIndex = strTemp.IndexOf(":");
                        if (iColonIndex > 0)
                        {
                            // Once an hour above 12 is seen, pm stays true for the rest of the
                            // points. Example: 9:15 is skipped, 9:30 is kept, 16:00 is kept, and
                            // 16:01 ends the loop.
                            iMinute = Convert.ToInt32(strTemp.Substring(strTemp.IndexOf(":") + 1));
                            iHour = Convert.ToInt32(strTemp.Substring(0, strTemp.IndexOf(":")));
                            //check if pm
                            if (iHour > 12) { pm = true; }
                            //only for symbols without an exchange suffix
                            if (strChartSymbol.Contains(":") == false)
                            {
                                if ((pm == false && iHour < 9) ||
                                    (pm == false && iHour == 9 && iMinute < 30))
                                { continue; }
                                else if (pm == true && iHour >= 16 && iMinute > 0)
                                { break; }
                            }
                        }
                    }

                    // The counter is both the dictionary key and the column name, which lets the
                    // axis renderer map a column back to its time.
                    dictChartValues.Add(incr.ToString(), xmlnode.ChildNodes[1].InnerText);

                    //in order to sort, need to make time array... time value: incr
                    dataTableBoundToChart.Columns.Add(incr.ToString(), typeof(System.Double));

                    // Prices stay as text here; the row is added later into Double columns.
                    rowData[incr] = xmlnode.ChildNodes[2].InnerText;
                    labels[incr] = xmlnode.ChildNodes[1].InnerText;

                    incr++;
                }
            }

            //when the time range is completely after close of market, no data will be returned.
            //in this case, display that chart population failed.
            if (dictChartValues.Count == 0) { ChartRequestFailed("no value"); return; }

            lstLabelTodisplay.Clear();
            //Add Label And Add row to DataTable 
            object[] prices = new object[dictChartValues.Count];
            int incr2 = 0;
            int labelEvery3Interval = 0;
            foreach (object element in rowData)
            {
                if (element != null)
                {
                    prices[incr2] = rowData[incr2];
                    // Fewer than four points label every time. Otherwise the step is (count - 1) /
                    // 3 with integer division. Example: 10 points give step 3, labeling indexes 0,
                    // 3, 6 and 9; 4 points give step 1, labeling every index.
                    if (dictChartValues.Count < 4)
                    {
                        lstLabelTodisplay.Add(labels[incr2].ToString());
                    }
                    else if (incr2 == 0 || incr2 == labelEvery3Interval)
                    {

                        lstLabelTodisplay.Add(labels[incr2].ToString());

                        //break the labels down to within every 3 intervals
                        labelEvery3Interval = labelEvery3Interval + ((dictChartValues.Count - 1) / 3);
                    }
                    incr2++;
                } 
            }
            // One row whose columns are the time points, in order.
            dataTableBoundToChart.Rows.Add(prices);

            uChartIntraDayFQW.Refresh();
            uChartIntraDayFQW.ResetData();
            uChartIntraDayFQW.EmptyChartText = "Loading ...";
            uChartIntraDayFQW.ChartType = ChartType.LineChart;
            uChartIntraDayFQW.LineChart = lineChartAppearance1;
            uChartIntraDayFQW.LineChart.Thickness = 1;
            this.uChartIntraDayFQW.Location = new System.Drawing.Point(4, 78);
            this.uChartIntraDayFQW.Name = "uChartIntraDayFQW";
            this.uChartIntraDayFQW.Size = new System.Drawing.Size(248, 126);
            this.uChartIntraDayFQW.TabIndex = 2;

            // configure the time labels for the X-Axis
            labelRenderers = null;
            labelRenderers = new Hashtable();
            labelRenderers.Clear();
            timeAxisLabelObject = null;
            uChartIntraDayFQW.Axis.X.Labels.ResetItemFormatString();
            uChartIntraDayFQW.Axis.Y2.Labels.ResetItemFormatString();
            // The renderer copies the list and dictionary, so the next ProcessReceivedData call
            // clearing them does not change labels already drawn.
            timeAxisLabelObject = new TimeAxisLabel(lstLabelTodisplay, dictChartValues);
            labelRenderers.Add("TIME_AXIS_X", timeAxisLabelObject);
            uChartIntraDayFQW.LabelHash = null;
            uChartIntraDayFQW.LabelHash = labelRenderers;
            uChartIntraDayFQW.Axis.X.Labels.ItemFormat = AxisItemLabelFormat.Custom;
            // The angle-bracket name must match the hashtable key so the chart calls the renderer
            // for each X label.
            uChartIntraDayFQW.Axis.X.Labels.ItemFormatString = "<TIME_AXIS_X>";

            uChartIntraDayFQW.Axis.X.TickmarkStyle = AxisTickStyle.Percentage;
            uChartIntraDayFQW.Axis.X.TickmarkInterval = 1;
            // Prices are labeled on the Y2 axis; Y stays hidden, and X2 is a thin border line
            // without labels.
            uChartIntraDayFQW.Axis.Y2.Labels.Visible = true;
            uChartIntraDayFQW.Axis.Y2.TickmarkStyle = AxisTickStyle.DataInterval;
            uChartIntraDayFQW.Axis.Y2.TickmarkPercentage = 20;
            uChartIntraDayFQW.Axis.Y.Extent = 20;
            uChartIntraDayFQW.Axis.Y2.LineThickness = 2;
            uChartIntraDayFQW.Axis.Y.LineThickness = 1;
  
            uChartIntraDayFQW.Axis.X.Extent = 25;

            uChartIntraDayFQW.Axis.X.LineThickness = 2;

            uChartIntraDayFQW.Axis.Y2.Visible = true;
            uChartIntraDayFQW.Axis.X2.Visible = true;
            uChartIntraDayFQW.Axis.X2.Extent = 5;
            uChartIntraDayFQW.Axis.X2.Labels.Visible = false;
            uChartIntraDayFQW.Axis.X2.LineThickness = 1;

            uChartIntraDayFQW.Axis.Y.Labels.Visible = false;

            uChartIntraDayFQW.Axis.Y2.Extent = 45;
            uChartIntraDayFQW.Axis.X.Labels.Orientation = TextOrientation.VerticalLeftFacing;
            uChartIntraDayFQW.LineChart.TreatDateTimeAsString = true;
            uChartIntraDayFQW.Axis.Y2.MajorGridLines.Visible = true;
            uChartIntraDayFQW.Axis.X.MajorGridLines.Visible = true;
            uChartIntraDayFQW.Axis.X2.MajorGridLines.Visible = false;
            uChartIntraDayFQW.Axis.Y.MajorGridLines.Visible = false;
            uChartIntraDayFQW.Axis.X.MinorGridLines.Visible = false;
            uChartIntraDayFQW.Axis.X2.MinorGridLines.Visible = false;
            uChartIntraDayFQW.Axis.Y.MinorGridLines.Visible = false;
            uChartIntraDayFQW.Axis.Y2.MinorGridLines.Visible = false;
            uChartIntraDayFQW.Axis.X2.LineColor = Color.LightGray;
            uChartIntraDayFQW.Axis.X.LineColor = Color.LightGray;
            uChartIntraDayFQW.Axis.Y2.LineColor = Color.LightGray;
            uChartIntraDayFQW.Axis.Y.LineColor = Color.LightGray;
            // Begin and end colors are the same, so the line is drawn in one color.
            uChartIntraDayFQW.ColorModel.ColorBegin = Color.Blue;
            uChartIntraDayFQW.ColorModel.ColorEnd = Color.Blue;
            uChartIntraDayFQW.ColorModel.ModelStyle = ColorModels.ExcelStyle_CustomColors;
            uChartIntraDayFQW.Tooltips.Display = TooltipDisplay.MouseMove;
            // Binding the table last, after the axes and renderer are set, is followed by a
            // refresh that draws the chart.
            uChartIntraDayFQW.Data.DataSource = dataTableBoundToChart;

            uChartIntraDayFQW.Refresh();

            rowData = null;
            labels = null;
        }

        /// <summary>
        /// A left click opens the full chart tool for the last charted symbol with the one-day,
        /// one-minute settings and closes the window. The symbol is then cleared, so another click
        /// before the next hover sends an empty symbol.
        /// </summary>
        private void OnuChartIntraDayFQWMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IPxComDictionary compDictionary;
                FPxComDictionaryClass pxComDictionary = new FPxComDictionaryClass();
                compDictionary = (IPxComDictionary)pxComDictionary;

                compDictionary.Insert("SYMBOL", strChartSymbol);
                compDictionary.Insert("TIME", "1dy");
                compDictionary.Insert("FREQ", "1mi");

                spActivateToolSvc.InvokeHelperTool("CHARTS", (short)0,
                                                   compDictionary, true);

                if (FloatQtWinBros.Visible == true)
                {
                    FloatQtWinBros.Hide();
                }

                strChartSymbol = string.Empty;
            }
        }

        /// <summary>
        /// Must be set before any hover, because the hover sends chart requests through it.
        /// </summary>
        public void SetChartService(IPxChartFilterService pChartService)
        {
            spChartFilter = pChartService;
        }

        /// <summary>
        /// Creates the meta tags HTML.
        /// </summary>
        /// <param name="strSymbolList">The symbol list.</param>
        /// <param name="strNewsType">The news types.</param>
        /// <param name="strSectors">The sectors.</param>
        /// <returns></returns>
        private string CreateMetaTagsHtml(string strSymbolList, string strNewsType, string strSectors)
        {
            // Builds the links table below the story. Symbols are split on commas and semicolons
            // and lose their last dot suffix, so IBM.N gives IBM while .X is kept. Empty symbols
            // from adjacent delimiters are skipped. News types and sectors are split on semicolons
            // only, and each list is joined with a comma and space.
            if(!m_bInitialized)
                return "";

            string metatags = "";
            string[] symbols = null;
            string[] newstype = null;
            string[] sectors = null;
            string strSymbols = "";
            string strNewsTypes = "";
            string strSectorTags = "";
            char[] meta_delims = new char[] { ';' };
            try
            {
                // parsing symbols.
                if (!string.IsNullOrEmpty(strSymbolList))
                {
                    symbols = strSymbolList.Split(cDelimiter);
                    string symbol;
                    foreach (string symb in symbols)
                    {
                        if(symb.Length >0)
                        {
                            // A dot at position 0 is not treated as a suffix, so such a symbol is
                            // kept whole.
                            int idx = symb.LastIndexOf('.');
                            if(idx>0)
                                symbol = symb.Substring(0,idx);
                            else
                                symbol = symb;

                            if(symbol.Length >0)
                            {
                                if (string.IsNullOrEmpty(strSymbols))
                                {
                                    strSymbols = string.Format(strAnchorSymbol, symbol);
                                }
                                else
                                {
                                    strSymbols = strSymbols + ", " + string.Format(strAnchorSymbol, symbol);
                                }
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(strNewsType))
                {
                    newstype = strNewsType.Split(meta_delims);
                    foreach (string type in newstype)
                    {
                        if (string.IsNullOrEmpty(strNewsTypes))
                        {
                            strNewsTypes = string.Format(strAnchorNewsType, type);
                        }
                        else
                        {
                            strNewsTypes = strNewsTypes + ", " + string.Format(strAnchorNewsType, type);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strSectors))
                {
                    sectors = strSectors.Split(meta_delims);

                    foreach (string secs in sectors)
                    {
                        if (string.IsNullOrEmpty(strSectorTags))
                        {
                            strSectorTags = string.Format(strAnchorSectors, secs);
                        }
                        else
                        {
                            strSectorTags = strSectorTags + ", " + string.Format(strAnchorSectors, secs);
                        }
                    }
                }
                // Runs even when every list is empty, giving a table with blank cells.
                metatags = string.Format(strMetaTags, strSymbols, strNewsTypes, strSectorTags);
            }
            catch (FormatException exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::CreateMetaTagsHtml",
                                                    exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
            catch (ArgumentOutOfRangeException exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::CreateMetaTagsHtml",
                                                exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
            catch (ArgumentNullException exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::CreateMetaTagsHtml",
                                                exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
            catch (ArgumentException exp)
            {
                string strERRMSG = string.Format(strLogFormat, "FloatingQuoteWindow::CreateMetaTagsHtml",
                                                exp.Message);
                m_IPxTrace.PrintCMask(MaskFlags.femfNone, strERRMSG);
            }
            return metatags;

        }

        /// <summary>
        /// Sets the story preferences from the preference service
        /// </summary>
        public void SetStoryPreferences(bool bUpdate)
        {
            // Reads five pipe-joined preferences: enable, currency check, keyword check, currency
            // color and keyword color. Values that differ are stored and flagged. Fewer than five
            // fields throws IndexOutOfRangeException with no catch here; inside InitialUpdate that
            // ends initialization before m_bInitialized is set.
            bool bCurrencyCheckUpdate = false;
            bool bKeywordCheckUpdate = false;
            bool bCurrencyColorUpdate = false;
            bool bKeywordColorUpdate = false;
            string strGetPref = "ENABLE_FLOAT" + "|" + "CURRENCY_STORY_CHECK"
                                + "|" + "KEYWORD_STORY_CHECK"
                                + "|" + "CURRENCY_STORY"
                                + "|" + "KEYWORD_STORY";

            string strPref;
            fpPreferenceService.GetPreferencesAsStrings("StreamingNewsStoryPreferences",
                                                        strGetPref, out strPref, "|");

            if (string.IsNullOrEmpty(strPref) == false)
            {
                char[] cDelimeter = new char[] { '|' };
                string[] strTempPref = strPref.Split(cDelimeter);
                strFQWPreference = strTempPref[0];
                if (strPrefCurrencyCheck != strTempPref[1])
                {
                    strPrefCurrencyCheck = strTempPref[1];
                    bCurrencyCheckUpdate = true;
                }
                if (strPrefKeywordCheck != strTempPref[2])
                {
                    strPrefKeywordCheck = strTempPref[2];
                    bKeywordCheckUpdate = true;
                }
                if (strPrefCurrencyColor != strTempPref[3])
                {
                    strPrefCurrencyColor = strTempPref[3];
                    // A color change is flagged only when the new check value is 1, because with
                    // highlighting off the spans stay black whatever the color.
                    if (strTempPref[1] == "1") { bCurrencyColorUpdate = true;}
                }
                if (strPrefKeywordColor != strTempPref[4])
                {
                    strPrefKeywordColor = strTempPref[4];
                    if (strTempPref[2] == "1") { bKeywordColorUpdate = true;}
                }

            }
            // InitialUpdate passes false since no story is loaded yet; with true, existing spans
            // are restyled in place.
            if (bUpdate)
            {
                UpdateStoryPreferences(bCurrencyCheckUpdate,
                                   bKeywordCheckUpdate,
                                    bCurrencyColorUpdate,
                                    bKeywordColorUpdate);
            }
        }

        /// <summary>
        /// sets the chart back to its default state with a not available message
        /// </summary>
        public void ChartRequestFailed(string strDescription)
        {
            // Called for a failed request and by ProcessReceivedData when no points remain; it
            // resets the chart and shows the unavailable text with the same geometry as the
            // loading state.
            if(!m_bInitialized)
                return;

            uChartIntraDayFQW.ResetAxis();
            uChartIntraDayFQW.ResetData();
            uChartIntraDayFQW.EmptyChartText = "Intraday chart is not available";
            uChartIntraDayFQW.ChartType = ChartType.LineChart;
            uChartIntraDayFQW.LineChart = lineChartAppearance1;
            uChartIntraDayFQW.LineChart.Thickness = 1;
            this.uChartIntraDayFQW.Location = new System.Drawing.Point(4, 78);
            this.uChartIntraDayFQW.Name = "uChartIntraDayFQW";
            this.uChartIntraDayFQW.Size = new System.Drawing.Size(248, 126);
            this.uChartIntraDayFQW.TabIndex = 2;
        }

        /// <summary>
        /// Styles the empty-chart message, such as the loading or unavailable text, in 12-point
        /// bold Arial at the top left.
        /// </summary>
        private void OnuChartIntraDayFQWInvalidDataReceived(object sender, ChartDataInvalidEventArgs e)
        {
            e.LabelStyle.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
            e.LabelStyle.FontSizeBestFit = false;
            e.LabelStyle.HorizontalAlign = System.Drawing.StringAlignment.Near;
            e.LabelStyle.VerticalAlign = System.Drawing.StringAlignment.Near;
        }

        public void DisposeMemory()
        {
            // Runs the disposing path of the override below.
            Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing; the base dispose runs either
            // way, and finalization is then suppressed.
            if (disposing && components != null)
            {
                components.Dispose();
                GC.Collect();
            }
            base.Dispose(disposing);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Places a hidden 256 by 266 browser inside a same-sized panel with drop, context menu and
        /// shortcuts turned off. Its navigation and load handlers are wired here, so they can fire
        /// before InitialUpdate and depend on the m_bInitialized check.
        /// </summary>
        private void InitializeComponent()
        {
            this.FloatQtWinBros = new System.Windows.Forms.WebBrowser();
            this.pnlChart = new System.Windows.Forms.Panel();
            this.pnlChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // FloatQtWinBros
            // 
            this.FloatQtWinBros.AllowWebBrowserDrop = false;
            this.FloatQtWinBros.IsWebBrowserContextMenuEnabled = false;
            this.FloatQtWinBros.Location = new System.Drawing.Point(0, 0);
            this.FloatQtWinBros.Name = "FloatQtWinBros";
            this.FloatQtWinBros.Size = new System.Drawing.Size(256, 266);
            this.FloatQtWinBros.TabIndex = 1;
            this.FloatQtWinBros.Visible = false;
            this.FloatQtWinBros.WebBrowserShortcutsEnabled = false;
            this.FloatQtWinBros.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.OnFloatQtWinBrosNavigating);
            this.FloatQtWinBros.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnFloatQtWinBrosDocumentCompleted);
            // 
            // pnlChart
            // 
            this.pnlChart.Controls.Add(this.FloatQtWinBros);
            this.pnlChart.Location = new System.Drawing.Point(0, 0);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(256, 266);
            this.pnlChart.TabIndex = 0;
            // 
            // FloatingQuoteWindow
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlChart);
            this.Name = "FloatingQuoteWindow";
            this.Size = new System.Drawing.Size(256, 266);
            this.pnlChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// renderer that renders X-Axis labels
        /// </summary>
        private class TimeAxisLabel : IRenderLabel
        {
            /// <summary>
            /// The renderer's own copies of the labels to show and the column-to-time map from
            /// ProcessReceivedData.
            /// </summary>
            private List<String> lstLabelTodisplay;
            private Dictionary<String, String> dictChartValues;
            // Constructor to initialize the LabelRenderer
            public TimeAxisLabel(List<String> lstLabelTodisplay, Dictionary<String, String> dictChartValues)
            {
                // Copied so that clearing the control's shared collections on the next data load
                // does not affect this renderer.
                this.lstLabelTodisplay = new List<String>(lstLabelTodisplay);
                this.dictChartValues = new Dictionary<String, String>(dictChartValues);
            }

            /// <summary>
            /// Empties only the renderer's own copies.
            /// </summary>
            ~TimeAxisLabel()
            {
                lstLabelTodisplay.Clear();
                dictChartValues.Clear();
            }
            /// <summary>
            /// The item label is the column name, such as "3", which is looked up as a time. Only
            /// times in the display list get text; others render empty so labels stay sparse. Hours
            /// of 13 or more become 12-hour values and one-digit minutes get a leading zero.
            /// Example: 14:5 gives 2:05.
            /// </summary>
            public String ToString(System.Collections.Hashtable context)
            {
                string strTime = string.Empty;

                string strIndex = string.Empty;

                strIndex = context["ITEM_LABEL"] as String;
                if (dictChartValues.ContainsKey(strIndex))
                {
                    if (lstLabelTodisplay.Contains(dictChartValues[strIndex]))
                    {

                        string strCurrTime = dictChartValues[strIndex];
                        string strCurrMinutes = string.Empty;
                        string strCurrHours = string.Empty;
                        if (strCurrTime.Contains(":"))
                        {
                            strCurrMinutes = strCurrTime.Substring(strCurrTime.IndexOf(":") + 1);
                            strCurrHours = strCurrTime.Substring(0, strCurrTime.IndexOf(":"));
                            if (Convert.ToInt32(strCurrHours) >= 13)
                            {
                                strCurrHours =  Convert.ToString( Convert.ToInt32(strCurrHours) - 12);
                            }
                            if (strCurrMinutes.Length == 1)
                            {
                                strCurrMinutes = "0" + strCurrMinutes;
                            }
                            strCurrTime = strCurrHours + ":" + strCurrMinutes;
                        }

                        strTime = strCurrTime;
                    }
                }

                // Return the Result String to be Rendered
                return strTime;
            }
        }
	}
}
