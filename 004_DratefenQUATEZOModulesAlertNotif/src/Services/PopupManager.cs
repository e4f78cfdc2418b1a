/*
 * Shows desktop popup windows for account alerts and streaming news headlines through one lazily
 * created UltraDesktopAlert, and routes clicks on those windows back to subscribers through two
 * events. Show and ShowNewsPopup each call Initialize and restyle the shared alert component with
 * InitPopupStyles. Each then opens either a normal window or, once the configured limit is
 * reached, a single summary window keyed by CB_SPECIALPOPUP. Every window opened is recorded in
 * one of two tracker maps under its window key. The link, drop-down and closed handlers look
 * windows up in those maps, and the closed handler removes them. The Set* methods supply the
 * delay, transparency, limit and link values that the styling and the limit check read; the
 * numeric ones stay zero until those methods are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Text;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

namespace Dratefen.QUATEZO.Modules.AlertNotification.Services
{
    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Tellevex.Kali.Common.Util;

    /// <summary>
    /// Owns the UltraDesktopAlert it creates and releases it in Dispose. The tracker maps are
    /// static, so they are shared by every instance and replaced whenever an instance is
    /// constructed.
    /// </summary>
    public class PopupManager : IDisposable
    {
        /// <summary>
        /// Raised with the tracker of the window whose caption or text link was clicked, just
        /// before that window is closed.
        /// </summary>
        public delegate void PopupLinkClickHandler(AlertTrackerBase popupTracker);

        /// <summary>
        /// Raised with the key of the chosen drop-down menu tool ("Open", "Delete" or
        /// "Preferences") and the tracker of the alert window the menu belongs to.
        /// </summary>
        public delegate void PopupOptionClickHandler(string optionKey, AlertTrackerBase popupTracker);

        # region Constants/Properties

        /// <summary>
        /// Key of the summary window in both tracker maps, and the selector passed to SetHeader and
        /// SetNewsHeader for the "more have come in" caption.
        /// </summary>
        private const string CB_SPECIALPOPUP = "SPPOPUP";

        private const string CB_SPECIALUPGD = "SPUPGRADE";

        /// <summary>
        /// OpenToolName stored on alert summary trackers.
        /// </summary>
        private const string CB_ALERT = "Alert";

        /// <summary>
        /// Tool type that selects the news icon in InitPopupStyles, and the caption selector for a
        /// normal news headline in SetNewsHeader.
        /// </summary>
        private const string CB_STREAMINGNEWS = "Streaming News";

        /// <summary>
        /// Text longer than this is cut to 107 characters and "..." is appended, so shown text is
        /// at most 110 characters.
        /// </summary>
        private const int CN_MAX_POPUPTEXT = 107;

        /// <summary>
        /// Popup size in pixels, applied as FixedSize: 330 wide by 70 high.
        /// </summary>
        private const int HEIGHT = 70;

        private const int WIDTH = 330;

        # endregion

        private bool _disposed = false;

        /// <summary>
        /// Alert windows currently open, keyed by window key. Entries are added when a window is
        /// shown and removed by desktopAlert_DesktopAlertClosed.
        /// </summary>
        private static Dictionary<string, AlertTrackerBase> _popupAlertTrackerMap;

        /// <summary>
        /// Created on first use by Initialize and shared by alert and news windows, so
        /// InitPopupStyles runs before each Show to set the right delay, opacity and drop-down
        /// button.
        /// </summary>
        private UltraDesktopAlert _desktopAlert = null;

        [Import]
        private ILogger Logger { get; set; }

        /// <summary>
        /// Holds maxWindows - 1 from SetMaxWindows and is compared against _numActivePopups to
        /// decide when the summary window replaces normal ones.
        /// </summary>
        private int _maxNumOfPopups = 0;

        /// <summary>
        /// Auto-close delay for alert windows, in milliseconds.
        /// </summary>
        private int _lngdelay = 0;

        /// <summary>
        /// AlphaLevel computed by SetTransparency.
        /// </summary>
        private int _popupTransparency = 0;

        /// <summary>
        /// Count shown in the alert summary caption. Every normal alert resets it to 1, and each
        /// summary shown raises it.
        /// </summary>
        private int _extraPopupCount = 0;

        /// <summary>
        /// Recomputed from the map count in Show and decremented in the closed handler.
        /// </summary>
        private int _numActivePopups = 0;

        private int _maxNumOfNewsPopups = 0;

        private int _lngNewsDelay = 0;

        private int _newsPopupTransparency = 0;

        /// <summary>
        /// OpenToolName for normal news trackers, from SetNewsAlertLink.
        /// </summary>
        private string _newsPopupAlertLink = string.Empty;

        private int _extraNewsPopupCount = 0;

        private int _numActiveNewsPopups = 0;

        private static Dictionary<string, AlertTrackerBase> _newsPopupAlertTrackerMap;

        /// <summary>
        /// Icon for normal windows, chosen by InitPopupStyles from the tool type. It keeps the
        /// previous value when a tool type matches no branch.
        /// </summary>
        private Bitmap _icon = null;

        public event PopupLinkClickHandler OnPopupLinkClick;

        public event PopupOptionClickHandler OnPopupOptionClick;

        # region Public Methods

        /// <summary>
        /// SatisfyImportsOnce fills the imported Logger from ClassFactory.Container. Every catch
        /// block in this class logs through it.
        /// </summary>
        public PopupManager()
        {
            _popupAlertTrackerMap = new Dictionary<string, AlertTrackerBase>();
            _newsPopupAlertTrackerMap = new Dictionary<string, AlertTrackerBase>();

            AttributedModelServices.SatisfyImportsOnce(ClassFactory.Container, this);
        }

        /// <summary>
        /// Shows one alert popup, or the summary window once the limit is reached. Failures are
        /// logged rather than thrown. showtext's Length is read before any check, so a null text
        /// ends in the catch below.
        /// </summary>
        public void Show(string alertType, string showtext, string alertMsgID, string alertTimeStamp, string alertAccount, string alertSymbol, string toolType)
        {
            string newShowtext = string.Empty;
            string newHeader = string.Empty;

            try
            {
                if (!Initialize())
                {
                    Logger.Debug(MethodBase.GetCurrentMethod(), "UltraPopupManager::Show - Initialize failed");
                    return;
                }

                newShowtext = showtext;
                // A 150-character text becomes its first 107 characters plus "...", 110 in all.
                // Texts of 107 characters or fewer pass unchanged.
                if (newShowtext.Length > CN_MAX_POPUPTEXT)
                {
                    newShowtext = newShowtext.Substring(0, CN_MAX_POPUPTEXT);
                    newShowtext += "...";
                }

                // Restyles the shared component for alerts and picks _icon by toolType before the
                // window is shown.
                InitPopupStyles(toolType);

                // The count is raised by one whenever any window is tracked. With
                // SetMaxWindows(3), _maxNumOfPopups is 2. Zero tracked gives 0 and one tracked
                // gives 2, and both are shown normally. Two tracked gives 3, and 2 < 3 opens the
                // summary instead. With the default limit of 0, the second alert already goes to
                // the summary.
                _numActivePopups = _popupAlertTrackerMap.Count;
                if (_popupAlertTrackerMap.Count > 0)
                {
                    _numActivePopups++;
                }

                UltraDesktopAlertWindowInfo popupHandle = null;

                // too many alerts are out
                if (_maxNumOfPopups < _numActivePopups)
                {
                    _desktopAlert.Appearance.ImageBackground = Properties.Resources.pop_up_no_bdr;

                    // Summary text is fixed and not HTML-encoded. Its Key is CB_SPECIALPOPUP, so
                    // each map holds at most one summary entry.
                    UltraDesktopAlertShowWindowInfo info = new UltraDesktopAlertShowWindowInfo();
                    info.Text = "Click here to open the Alerts window.";
                    info.ScreenPosition = ScreenPosition.BottomRight;
                    info.Key = CB_SPECIALPOPUP;
                    // The summary shows the alerts icon whatever toolType was passed.
                    info.Image = Properties.Resources.popup_alerts.ToBitmap();

                    // re-use the existing one if exists
                    AlertTrackerBase existingSummaryTracker;
                    // An earlier summary window is closed, and a new one is shown carrying the
                    // current count.
                    if (_popupAlertTrackerMap.ContainsKey(CB_SPECIALPOPUP))
                    {
                        _popupAlertTrackerMap.TryGetValue(CB_SPECIALPOPUP, out existingSummaryTracker);
                        existingSummaryTracker.PopupHandle.Close();
                        
                        SetHeader(ref newHeader, CB_SPECIALPOPUP);

                        info.Caption = newHeader;

                        popupHandle = _desktopAlert.Show(info);

                        AlertTrackerBase popupTracker = new PopupAlertTracker()
                        {
                            MessageID = alertMsgID,
                            MessageType = alertType,
                            DateAndTime = alertTimeStamp,
                            AccountNumber = alertAccount,
                            OpenToolName = CB_ALERT,
                            PopupHandle = popupHandle,
                        };

                        _popupAlertTrackerMap.Add(CB_SPECIALPOPUP, popupTracker);
                    }
                    else
                    {
                        // First summary since the count was reset: the caption reads "1 more
                        // alerts have come in.", and the increment below makes the next summary
                        // read 2.
                        _extraPopupCount = 1;

                        SetHeader(ref newHeader, CB_SPECIALPOPUP);

                        info.Caption = newHeader;

                        popupHandle = _desktopAlert.Show(info);

                        AlertTrackerBase popupTracker = new PopupAlertTracker()
                        {
                            MessageID = alertMsgID,
                            MessageType = alertType,
                            DateAndTime = alertTimeStamp,
                            AccountNumber = alertAccount,
                            OpenToolName = CB_ALERT,
                            PopupHandle = popupHandle,
                        };

                        _popupAlertTrackerMap.Add(CB_SPECIALPOPUP, popupTracker);
                    }

                    // Raised after the caption is built, so a count of 3 shows "3 more" and then
                    // becomes 4 for the next summary.
                    _extraPopupCount++;
                }
                // popup as normal
                else
                {
                    // A normal alert resets the summary count, so a later summary starts again at
                    // 1.
                    _extraPopupCount = 1;
                    // Window key such as "M1|10:00|123" for message M1, timestamp 10:00 and
                    // account 123. The closed, link and menu handlers find the tracker by this
                    // key.
                    string key = string.Format("{0}|{1}|{2}", alertMsgID, alertTimeStamp, alertAccount);

                    SetHeader(ref newHeader, alertType);

                    UltraDesktopAlertShowWindowInfo info = new UltraDesktopAlertShowWindowInfo();
                    // Caption and text are HTML-encoded before display, while the summary branch
                    // sets its caption without encoding.
                    info.Caption = WebUtility.HtmlEncode(newHeader);
                    info.Text = WebUtility.HtmlEncode(newShowtext);
                    info.ScreenPosition = ScreenPosition.BottomRight;
                    info.Key = key;
                    info.Image = _icon;

                    popupHandle = _desktopAlert.Show(info);

                    AlertTrackerBase popupTracker = new PopupAlertTracker()
                    {
                        MessageID = alertMsgID,
                        MessageType = alertType,
                        DateAndTime = alertTimeStamp,
                        AccountNumber = alertAccount,
                        Symbol = alertSymbol,
                        OpenToolName = toolType,
                        PopupHandle = popupHandle,
                    };

                    // Unlike the summary tracker, this one carries the symbol and the caller's
                    // tool type as OpenToolName.
                    _popupAlertTrackerMap.Add(key, popupTracker);
                }
            }
            catch (Exception e)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Shows a streaming news popup built from the request's synopsis and headline. It follows
        /// the same limit and summary scheme as Show, using the news maps and news settings. The
        /// synopsis has tag-like spans and ".NaE" removed before truncation. Errors, including a
        /// null synopsis, are logged.
        /// </summary>
        public void ShowNewsPopup(NewsRequest newsRequest)
        {
            try
            {
                // Create display text
                string showtext = newsRequest.Synopsis;
                string newHeader = string.Empty;
                string openLinkTool = CB_STREAMINGNEWS;

                if (!this.Initialize())
                {
                    Logger.Debug(MethodBase.GetCurrentMethod(), "UltraPopupManager::ShowNewsPopup - Initialize failed");
                    return;
                }

                AlertTrackerBase existingSummaryTracker;
                UltraDesktopAlertWindowInfo popupHandle = null;

                // remove nested html tags ex. (<b> <br> </b> <quote> </quote>)
                string temp = showtext;
                // Each pass removes the span from the first "<" to the first ">", putting a space
                // in its place unless the span starts the text. "<b>Hi</b> there" becomes "Hi</b>
                // there" and then "Hi  there". The loop ends once either bracket is gone.
                int first = temp.IndexOf("<");
                int last = temp.IndexOf(">");
                while (first != -1 && last != -1)
                {
                    // A ">" before the first "<", as in "a > b <c>", discards every removal made
                    // so far and keeps the raw synopsis.
                    if (first > last)
                    {
                        temp = newsRequest.Synopsis;
                        break;
                    }

                    if (first == 0)
                    {
                        temp = showtext.Substring(last + 1, showtext.Length - (last + 1));
                    }
                    else
                    {
                        temp = showtext.Substring(0, first);
                        temp += " ";
                        temp += showtext.Substring(last + 1, showtext.Length - (last + 1));
                    }

                    showtext = temp;
                    first = showtext.IndexOf("<");
                    last = showtext.IndexOf(">");
                }

                // remove .NaE replace with space
                showtext = temp;
                temp = showtext;

                // Each occurrence is cut out with nothing inserted, so "ABC.NaE rises" becomes
                // "ABC rises". The search restarts on the shortened text.
                int index = temp.IndexOf(".NaE");
                while (index != -1)
                {
                    temp = showtext.Substring(0, index);
                    temp += showtext.Substring(index + 4, showtext.Length - (index + 4));

                    showtext = temp;
                    index = temp.IndexOf(".NaE");
                }

                showtext = temp;

                // set newStory text
                if (showtext.Length > CN_MAX_POPUPTEXT)
                {
                    showtext = showtext.Substring(0, CN_MAX_POPUPTEXT);
                    showtext += "...";
                }

                // isNews selects the news delay and opacity and hides the drop-down button, so
                // news windows offer no options menu. The tool type picks the news icon.
                InitPopupStyles(openLinkTool, true);

                // Same count rule as Show, checked against the news limit from SetNewsMaxWindows.
                _numActiveNewsPopups = _newsPopupAlertTrackerMap.Count;
                if (_newsPopupAlertTrackerMap.Count > 0)
                {
                    _numActiveNewsPopups++;
                }

                // too many alerts are out
                if (_maxNumOfNewsPopups < _numActiveNewsPopups)
                {
                    _desktopAlert.Appearance.ImageBackground = Properties.Resources.pop_up_no_bdr;

                    UltraDesktopAlertShowWindowInfo info = new UltraDesktopAlertShowWindowInfo();
                    // The news summary has empty text. All of its information is in the caption
                    // from SetNewsHeader.
                    info.Text = string.Empty;
                    info.ScreenPosition = ScreenPosition.BottomRight;
                    info.Key = CB_SPECIALPOPUP;
                    info.Image = Properties.Resources.popup_alerts.ToBitmap();

                    // re-use the existing one if exists
                    if (_newsPopupAlertTrackerMap.ContainsKey(CB_SPECIALPOPUP))
                    {
                        _newsPopupAlertTrackerMap.TryGetValue(CB_SPECIALPOPUP, out existingSummaryTracker);
                        existingSummaryTracker.PopupHandle.Close();

                        SetNewsHeader(ref newHeader, string.Empty, CB_SPECIALPOPUP);

                        info.Caption = newHeader;

                        popupHandle = this._desktopAlert.Show(info);

                        AlertTrackerBase popupTracker = new NewsPopupAlertTracker()
                        {
                            StoryID = newsRequest.StoryID,
                            OpenToolName = CB_SPECIALPOPUP,
                            PopupHandle = popupHandle,
                        };

                        _newsPopupAlertTrackerMap.Add(CB_SPECIALPOPUP, popupTracker);
                    }
                    else
                    {
                        _extraNewsPopupCount = 1;

                        this.SetNewsHeader(ref newHeader, string.Empty, CB_SPECIALPOPUP);

                        info.Caption = newHeader;

                        popupHandle = _desktopAlert.Show(info);

                        AlertTrackerBase popupTracker = new NewsPopupAlertTracker()
                        {
                            StoryID = newsRequest.StoryID,
                            OpenToolName = CB_SPECIALPOPUP,
                            PopupHandle = popupHandle,
                        };

                        _newsPopupAlertTrackerMap.Add(CB_SPECIALPOPUP, popupTracker);
                    }

                    _extraNewsPopupCount++;
                }
                // popup as normal
                else
                {
                    // Resets the news summary count, as the alert path does.
                    _extraNewsPopupCount = 1;

                    // Window key from the request key and story ID, for example "K|S1".
                    string key = string.Format("{0}|{1}", newsRequest.Key, newsRequest.StoryID);

                    this.SetNewsHeader(ref newHeader, newsRequest.Headline, CB_STREAMINGNEWS);

                    UltraDesktopAlertShowWindowInfo info = new UltraDesktopAlertShowWindowInfo();
                    // GetEncodedString reinterprets the text's bytes before HtmlEncode escapes it.
                    info.Caption = WebUtility.HtmlEncode(this.GetEncodedString(newHeader));
                    info.Text = WebUtility.HtmlEncode(this.GetEncodedString(showtext));
                    info.ScreenPosition = ScreenPosition.BottomRight;
                    info.Key = key;
                    info.Image = _icon;

                    popupHandle = this._desktopAlert.Show(info);

                    // OpenToolName comes from SetNewsAlertLink and is empty until that method is
                    // called.
                    AlertTrackerBase popupTracker = new NewsPopupAlertTracker()
                    {
                        StoryID = newsRequest.StoryID,
                        OpenToolName = this._newsPopupAlertLink,
                        PopupHandle = popupHandle,
                    };
                    _newsPopupAlertTrackerMap.Add(key, popupTracker);
                }
            }
            catch (Exception e)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Maps a 0-100 setting to an AlphaLevel: 0 gives 250, 40 gives 150 and 100 gives 0. The
        /// cast truncates, so 1 gives 250 - 2 = 248.
        /// </summary>
        public void SetTransparency(int transparency)
        {
            _popupTransparency = 250 - (int)(2.5 * transparency);
        }

        /// <summary>
        /// Converts seconds to milliseconds for AutoCloseDelay, so 5 becomes 5000.
        /// </summary>
        public void SetDelay(int delaySecs)
        {
            _lngdelay = 1000 * delaySecs;
        }

        /// <summary>
        /// Stores one less than the window count. The limit check in Show shows how this value caps
        /// the normal windows.
        /// </summary>
        public void SetMaxWindows(int maxWindows)
        {
            _maxNumOfPopups = maxWindows - 1;
        }

        /// <summary>
        /// Same mapping as SetTransparency, stored for news windows.
        /// </summary>
        public void SetNewsTransparency(int transparency)
        {
            this._newsPopupTransparency = 250 - (int)(2.5 * transparency);
        }

        public void SetNewsDelay(int delaySecs)
        {
            this._lngNewsDelay = 1000 * delaySecs;
        }

        /// <summary>
        /// Same as SetMaxWindows, read by ShowNewsPopup.
        /// </summary>
        public void SetNewsMaxWindows(int maxWindows)
        {
            this._maxNumOfNewsPopups = maxWindows - 1;
        }

        public void SetNewsAlertLink(string alertLink)
        {
            this._newsPopupAlertLink = alertLink;
        }

        # endregion

        # region Private Methods

        /// <summary>
        /// Maps an alert type code to the caption. An unknown code logs an error and yields plain
        /// "QUATEZO Alerts".
        /// </summary>
        private void SetHeader(ref string heading, string alertType)
        {
            heading = string.Empty;

            string temp = "QUATEZO Alerts - ";
            switch (alertType)
            {
                case "EX":
                    temp += "Trade Confirmations and Order Status";
                    break;
                case "MA":
                case "OP":
                    temp += "Margin Calls/Option Assignments";
                    break;
                case "TR":
                    temp += "Price Triggers";
                    break;
                case "AA":
                    temp += "Account Activity";
                    break;
                case "EQ":
                    temp += "Corporate Actions";
                    break;
                case "AD":
                    temp += "QUATEZO Education/Tips";
                    break;
                case "IPO":
                    temp += "New Issue Offerings/IPOs";
                    break;
                case "PI":
                    temp += "Product Information";
                    break;
                case "ATNG":
                    temp += "Data Download Errors";
                    break;
                case "SP":
                    temp += "System Alert";
                    break;
                case "CM":
                    temp += "Cash Management";
                    break;
                case "FIA":
                    temp += "Fixed Income Actions";
                    break;
                // Uses the current _extraPopupCount, so Show sets that count before calling here.
                case CB_SPECIALPOPUP:
                    temp = string.Format("QUATEZO Alerts - {0} more alerts have come in.", _extraPopupCount);
                    break;
                case CB_SPECIALUPGD:
                    temp = "QUATEZO - Update Available";
                    break;
                default:
                    // no match found
                    temp = "QUATEZO Alerts";
                    Logger.Error(MethodBase.GetCurrentMethod(), "UltraPopupManager::SetHeader - No style match found");
                    break;

            }

            heading = temp;
        }

        /// <summary>
        /// Builds the news caption. Streaming news gets the headline after "QUATEZO News - ", the
        /// summary gets a count of extra headlines, and any other type gets an empty string.
        /// </summary>
        private void SetNewsHeader(ref string heading, string alertHeadline, string alertType)
        {
            string temp = string.Empty;

            if (CB_STREAMINGNEWS == alertType)
            {
                temp = "QUATEZO News - " + alertHeadline;
            }
            else if (CB_SPECIALPOPUP == alertType)
            {
                temp = string.Format("QUATEZO News - {0} more headlines have come in.", _extraNewsPopupCount);
            }

            heading = temp;
        }

        /// <summary>
        /// Reapplies every display setting on the shared UltraDesktopAlert before each window.
        /// Alert and news windows therefore differ only by what is set here just before they are
        /// shown. The method does nothing until Initialize has created the component.
        /// </summary>
        private void InitPopupStyles(string toolType, bool isNews = false)
        {
            try
            {
                if (_desktopAlert != null)
                {
                    this._desktopAlert.Style = DesktopAlertStyle.Popup;
                    this._desktopAlert.AnimationStyleAutoClose = AnimationStyle.Slide;
                    this._desktopAlert.AutoClose = DefaultableBoolean.True;

                    // News windows use their own delay and opacity and hide the drop-down button,
                    // which is what opens the options menu.
                    if (isNews)
                    {
                        this._desktopAlert.AutoCloseDelay = _lngNewsDelay;
                        this._desktopAlert.Appearance.AlphaLevel = (short)_newsPopupTransparency;
                        this._desktopAlert.DropDownButtonVisible = DefaultableBoolean.False;
                    }
                    else
                    {
                        this._desktopAlert.AutoCloseDelay = _lngdelay;
                        this._desktopAlert.Appearance.AlphaLevel = (short)_popupTransparency;
                        this._desktopAlert.DropDownButtonVisible = DefaultableBoolean.True;
                    }

                    this._desktopAlert.Appearance.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;

                    this._desktopAlert.CaptionAppearance.FontData.Name = "Arial";
                    this._desktopAlert.CaptionAppearance.FontData.SizeInPoints = 8;
                    this._desktopAlert.TextAppearance.FontData.Name = "Arial";
                    this._desktopAlert.TextAppearance.FontData.SizeInPoints = 8;

                    this._desktopAlert.FixedSize = new Size(PopupManager.WIDTH, PopupManager.HEIGHT);
                    this._desktopAlert.Appearance.ForeColor = Color.FromArgb(0, 0, 0);
                    this._desktopAlert.Appearance.TextHAlign = HAlign.Left;
                    this._desktopAlert.Appearance.TextVAlign = VAlign.Middle;

                    this._desktopAlert.MultipleWindowDisplayStyle = Infragistics.Win.Misc.MultipleWindowDisplayStyle.LineUp;

                    this._desktopAlert.CloseButtonVisible = DefaultableBoolean.True;
                    // Makes the caption a link, so clicking it reaches
                    // desktopAlert_DesktopAlertLinkClicked as a Caption link, just as a text click
                    // does.
                    this._desktopAlert.TreatCaptionAsLink = DefaultableBoolean.True;

                    // Falls back to a flat background colour when the image resource is missing.
                    if (Properties.Resources.pop_up_no_bdr != null)
                    {
                        this._desktopAlert.Appearance.ImageBackground = Properties.Resources.pop_up_no_bdr;
                    }
                    else
                    {
                        _desktopAlert.Appearance.BackColor = Color.FromArgb(237, 247, 238);
                    }

                    this._desktopAlert.Appearance.ImageHAlign = HAlign.Right;
                    this._desktopAlert.Appearance.ImageVAlign = VAlign.Bottom;

                    // ToBitmap creates a new Bitmap on each call. A tool type matching no branch
                    // leaves _icon as the previous call set it, or null before any match.
                    if (toolType == Constants.NMT_ORDERSTATUS)
                    {
                        _icon = Properties.Resources.popup_orders.ToBitmap();
                    }
                    else if (toolType == Constants.NMT_ALERTS)
                    {
                        _icon = Properties.Resources.popup_alerts.ToBitmap();
                    }
                    else if (toolType == Constants.NMT_HISTORY || toolType == Constants.NMT_POSITIONS || toolType == Constants.NMT_BALANCES)
                    {
                        _icon = Properties.Resources.popup_accounts.ToBitmap();
                    }
                    else if (toolType == Constants.NMT_QUOTES)
                    {
                        _icon = Properties.Resources.popup_quotes.ToBitmap();
                    }
                    else if (toolType == Constants.NMT_WATCHLIST)
                    {
                        _icon = Properties.Resources.popup_watchlists.ToBitmap();
                    }
                    else if (toolType == CB_STREAMINGNEWS)
                    {
                        _icon = Properties.Resources.popup_news.ToBitmap();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        # endregion

        # region Private Event Handlers

        /// <summary>
        /// Handles a click on a window's caption or text. It finds the tracker by window key, first
        /// in the alert map and then in the news map, raises OnPopupLinkClick and closes the
        /// window.
        /// </summary>
        private void desktopAlert_DesktopAlertLinkClicked(object sender, DesktopAlertLinkClickedEventArgs e)
        {
            if (e.LinkType == DesktopAlertLinkType.Caption || e.LinkType == DesktopAlertLinkType.Text)
            {
                AlertTrackerBase popupTracker;
                _popupAlertTrackerMap.TryGetValue(e.WindowInfo.Key, out popupTracker);
                // Both maps can hold CB_SPECIALPOPUP, and the alert map wins when both have it.
                if (popupTracker == null)
                {
                    _newsPopupAlertTrackerMap.TryGetValue(e.WindowInfo.Key, out popupTracker);
                }

                if (popupTracker != null)
                {
                    if (OnPopupLinkClick != null)
                    {
                        OnPopupLinkClick(popupTracker);
                    }

                    popupTracker.PopupHandle.Close();
                }
            }
        }

        /// <summary>
        /// Builds a fresh toolbars manager and an Open/Delete/Preferences menu for each click on a
        /// window's drop-down button. The window key is stored in SettingsKey so that
        /// utManager_ToolClick can find the tracker from the sender alone.
        /// </summary>
        private void desktopAlert_DropDownButtonClicked(object sender, DropDownButtonClickedEventArgs e)
        {
            try
            {
                UltraToolbarsManager utManager = new UltraToolbarsManager();
                utManager.SettingsKey = e.WindowInfo.Key;

                AlertTrackerBase popupTracker;
                _popupAlertTrackerMap.TryGetValue(e.WindowInfo.Key, out popupTracker);

                ButtonTool openTool = new ButtonTool("Open");
                openTool.SharedProps.Caption = "&Open";

                ButtonTool deleteTool = new ButtonTool("Delete");
                deleteTool.SharedProps.Caption = "&Delete";
                // Delete is greyed out for an alert tracker already flagged IsDeleted. A missing
                // tracker leaves it enabled.
                if (popupTracker != null &&
                    popupTracker is PopupAlertTracker &&
                    ((PopupAlertTracker)popupTracker).IsDeleted)
                {
                    deleteTool.SharedProps.Enabled = false;
                }

                ButtonTool preferencesTool = new ButtonTool("Preferences");
                preferencesTool.SharedProps.Caption = "&Preferences";

                utManager.Tools.AddRange(new ToolBase[] { openTool, deleteTool, preferencesTool });
                utManager.ToolClick += new ToolClickEventHandler(utManager_ToolClick);

                PopupMenuTool popupMenuTool = new PopupMenuTool("popupMenuTool");
                utManager.Tools.Add(popupMenuTool);

                // The menu refers to the three tools by key, so they are added to the manager
                // first.
                popupMenuTool.Tools.AddToolRange(new string[] { "Open", "Delete", "Preferences" });

                // show the popup menu
                Rectangle buttonRectScreen = e.ButtonScreenRect;
                // The anchor point is the button's lower-right corner: a 16x16 button at (100,
                // 200) gives (116, 216).
                Point loc = buttonRectScreen.Location;
                loc.Offset(buttonRectScreen.Width, buttonRectScreen.Height);

                popupMenuTool.ShowPopup(loc, buttonRectScreen, DropDownPosition.BelowAndRight, e.WindowInfo.DesktopAlertWindow);
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Removes the tracker of a closed window and disposes its window info.
        /// </summary>
        private void desktopAlert_DesktopAlertClosed(object sender, DesktopAlertClosedEventArgs e)
        {
            // The handle comparison leaves an alert entry in place when the closing window is not
            // the one stored under that key, as with a replaced summary under CB_SPECIALPOPUP.
            // News entries are removed by key alone.
            if (_popupAlertTrackerMap.ContainsKey(e.WindowInfo.Key) && _popupAlertTrackerMap[e.WindowInfo.Key].PopupHandle == e.WindowInfo)
            {
                _popupAlertTrackerMap.Remove(e.WindowInfo.Key);
                // Show recomputes the count from the map, so this decrement only holds until the
                // next Show.
                _numActivePopups--;
            }
            else if (_newsPopupAlertTrackerMap.ContainsKey(e.WindowInfo.Key))
            {
                _newsPopupAlertTrackerMap.Remove(e.WindowInfo.Key);
                _numActiveNewsPopups--;
            }

            if (!e.WindowInfo.Disposed)
            {
                e.WindowInfo.Dispose();
            }

        }

        /// <summary>
        /// Called when the user clicks on the menu items in the menu.
        /// </summary>
        private void utManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                UltraToolbarsManager utManager = (UltraToolbarsManager)sender;

                AlertTrackerBase popupTracker;
                // Only the alert map is searched. News windows hide the drop-down button, so their
                // keys never reach this handler.
                _popupAlertTrackerMap.TryGetValue(utManager.SettingsKey, out popupTracker);

                if (popupTracker != null && OnPopupOptionClick != null)
                {
                    OnPopupOptionClick(e.Tool.Key, popupTracker);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        # endregion

        # region Initialization Methods

        /// <summary>
        /// Creates the shared UltraDesktopAlert on the first call and wires the three window events
        /// to this class, and later calls do nothing. It returns false only when creation throws,
        /// and both Show methods then return without showing.
        /// </summary>
        private bool Initialize()
        {
            bool ret = true;
            try
            {
                if (_desktopAlert == null)
                {
                    _desktopAlert = new UltraDesktopAlert();

                    if (_desktopAlert != null)
                    {
                        this._desktopAlert.DesktopAlertLinkClicked += new DesktopAlertLinkClickedHandler(desktopAlert_DesktopAlertLinkClicked);
                        this._desktopAlert.DropDownButtonClicked += new DropDownButtonClickedHandler(desktopAlert_DropDownButtonClicked);
                        this._desktopAlert.DesktopAlertClosed += new DesktopAlertClosedHandler(desktopAlert_DesktopAlertClosed);
                    }
                }

            }
            catch (Exception e)
            {
                ret = false;
                Logger.Error(MethodBase.GetCurrentMethod(), e);
            }

            return ret;
        }

        # endregion

        /// <summary>
        /// Encodes the text as Windows-1252 bytes and decodes those bytes as UTF-8. UTF-8 text that
        /// was read as 1252 is restored, so "Ã©" becomes "é", and plain ASCII passes unchanged. A
        /// lone "é" becomes byte E9, which is not valid UTF-8 and decodes as the replacement
        /// character U+FFFD.
        /// </summary>
        public string GetEncodedString(string input)
        {
            return Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(input));
        }

        # region IDisposable Implementation

        /// <summary>
        /// Releases the alert component and empties the tracker maps.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unhooks the handlers, disposes the component, then clears and nulls the static tracker
        /// maps. Because the maps are static, they are cleared for every instance. Repeat calls do
        /// nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_desktopAlert != null)
                    {
                        _desktopAlert.DesktopAlertLinkClicked -= desktopAlert_DesktopAlertLinkClicked;
                        _desktopAlert.DropDownButtonClicked -= desktopAlert_DropDownButtonClicked;
                        _desktopAlert.DesktopAlertClosed -= desktopAlert_DesktopAlertClosed;
                        _desktopAlert.Dispose();
                    }

                    if (_popupAlertTrackerMap != null)
                    {
                        _popupAlertTrackerMap.Clear();
                        _popupAlertTrackerMap = null;
                    }

                    if (_newsPopupAlertTrackerMap != null)
                    {
                        _newsPopupAlertTrackerMap.Clear();
                        _newsPopupAlertTrackerMap = null;
                    }
                }
            }
            _disposed = true;
        }

        # endregion
    }

    /// <summary>
    /// Common tracker data handed to OnPopupLinkClick and OnPopupOptionClick. PopupHandle is the
    /// shown window: it is used to close the window and, for alerts, to match close events.
    /// </summary>
    public class AlertTrackerBase
    {
        public string Symbol { get; set; }
        public string OpenToolName { get; set; }
        public UltraDesktopAlertWindowInfo PopupHandle { get; set; }
    }

    /// <summary>
    /// Tracker for alert windows; IsDeleted disables Delete in the drop-down menu.
    /// </summary>
    public class PopupAlertTracker : AlertTrackerBase
    {
        public bool IsDeleted { get; set; }
        public string MessageID { get; set; }
        public string MessageType { get; set; }
        public string DateAndTime { get; set; }
        public string AccountNumber { get; set; }
    }

    /// <summary>
    /// Tracker for news windows, identified by story ID.
    /// </summary>
    public class NewsPopupAlertTracker : AlertTrackerBase
    {
        public string StoryID { get; set; }
    }
}
