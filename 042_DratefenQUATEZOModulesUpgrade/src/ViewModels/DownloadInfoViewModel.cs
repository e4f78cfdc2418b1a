/*
 * Drives the update-notification dialog: it shows whether an upgrade is optional or required,
 * offers a list of remind-me intervals, and turns the user's choice into a dialog result and
 * stored preferences. The view binds to the properties, which raise PropertyChanged. The Download,
 * SelectedOption and IsOptional setters keep TipText and UpgradeText in step with the choice. The
 * OK command maps the selection to a RemindMeOption. For an optional upgrade that is postponed, it
 * writes that option and the current time under the "CMGRDownloadPreferences" preference through
 * the preference service, then sets DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Upgrade.Enum;
using Dratefen.QUATEZO.Modules.Upgrade.Services;
using Tellevex.Kali.Common.Abstractions;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Upgrade.ViewModels
{
    /// <summary>
    /// NonShared makes MEF build a new instance for every import, so each dialog gets its own
    /// selection state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class DownloadInfoViewModel : INotifyPropertyChanged, IDisposable
    {
        private const string Empty = "";
        /// <summary>
        /// The interval labels are both the texts shown in Remind and the case keys in GetTipText
        /// and ExecuteYesCommand, so editing one label's text changes what it matches in both
        /// switches.
        /// </summary>
        private const string NextStartup = "At Next Start Up";
        private const string NextStartupTip = "You will receive the update notification pop-up and be presented these same options the next time you start up QUATEZO.";
        private const string InDay = "In One Day";
        private const string InDayTip = "You will receive the update notification pop-up and be presented these same options in 24 hours.";
        private const string InWeek = "In One Week";
        private const string InWeekTip = "You will receive the update notification pop-up and be presented these same options one week from today.";
        private const string InMonth = "In One Month";
        private const string InMonthTip = "You will receive the update notification pop-up and be presented these same options one month from today.";
        private const string Never = "Never";
        private const string NeverTip = "";
        private const string Downloads = "Download";
        private const string DownloadTip = "Click OK to start the download process. This will not affect your current activity as QUATEZO will download in the background.";
        private const string DownloadRequiredTip = "Click OK to start the download process. This is a required download. Hitting Cancel will shutdown QUATEZO";
        private const string RequiredText = "An upgrade to the newest version of Active Trader Pro is required";
        private const string OptionalText = "An upgrade to the newest version of Active Trader Pro is available";

        private string version;
        private string versionText;
        private bool disposed;
        private List<string> remind;
        /// <summary>
        /// These services are assigned once by the importing constructor and used only when a
        /// command runs.
        /// </summary>
        private IPreferenceService PreferenceService;
        private ILogger Logger;
        private IUpgradeService UpgradeService;

        /// <summary>
        /// Setting Version also rebuilds VersionText from the new value, so two change
        /// notifications fire, VersionText's first.
        /// </summary>
        public string Version
        {
            get { return version; }
            set
            {
                version = value;
                this.VersionText = String.Format("Recent Enchancements in {0}", value);
                this.OnPropertyChanged("Version");
            }
        }
        /// <summary>
        /// The constructor fills this list with the five interval labels in display order; the
        /// setter replaces the whole list without checking its contents.
        /// </summary>
        public List<string> Remind
        {
            get { return remind; }
            set
            {
                remind = value;
                this.OnPropertyChanged("Remind");
            }
        }
        /// <summary>
        /// The name raised comes from the Downloads constant, whose value matches this property's
        /// name. Setting Download does not refresh TipText by itself; that waits for the next
        /// SelectedOption change or IsOptional set.
        /// </summary>
        public bool Download
        {
            get { return download; }
            set
            {
                download = value;
                this.OnPropertyChanged(Downloads);
            }
        }
        public string TipText
        {
            get { return tiptext; }
            set
            {
                tiptext = value;
                this.OnPropertyChanged("TipText");
            }
        }
        /// <summary>
        /// Acts only when the value differs, so reselecting the current label neither refreshes
        /// TipText nor raises a change. While Download is true, the tip and banner follow
        /// IsOptional rather than the chosen interval.
        /// </summary>
        public string SelectedOption
        {
            get { return selectedOption; }
            set
            {
                if (value != selectedOption)
                {
                    selectedOption = value;
                    if (Download)
                    {
                        if (this.IsOptional)
                        {
                            this.TipText = DownloadTip;
                            this.UpgradeText = OptionalText;
                        }
                        else
                        {
                            this.TipText = DownloadRequiredTip;
                            this.UpgradeText = RequiredText;
                        }
                    }
                    else
                    {
                        // GetTipText reads SelectedOption, so the field must already hold the new
                        // value, as assigned above.
                        this.TipText = GetTipText();
                    }

                    this.OnPropertyChanged("SelectedOption");
                }
            }
        }
        public string VersionText
        {
            get { return versionText; }
            set
            {
                versionText = value;
                this.OnPropertyChanged("VersionText");
            }
        }

        private bool isOptional;

        /// <summary>
        /// Every set, even to the same value, overwrites TipText and UpgradeText with the download
        /// texts, whatever Download or SelectedOption currently hold.
        /// </summary>
        public bool IsOptional { get { return isOptional; } set { isOptional = value; if (value) { this.TipText = DownloadTip; this.UpgradeText = OptionalText; } else { this.TipText = DownloadRequiredTip; this.UpgradeText = RequiredText; } this.OnPropertyChanged("IsOptional"); } }
        private string upgradeText;
        public string UpgradeText { get { return upgradeText; } set { upgradeText = value; this.OnPropertyChanged("UpgradeText"); } }
        public ICommand WhatsNewCommand { get; set; }
        public ICommand OkCommand { get; set; }
        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// Stays null until OK or Cancel runs; the change notification lets a bound listener see
        /// the outcome.
        /// </summary>
        private bool? dialogResult;
        public bool? DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; this.OnPropertyChanged("DialogResult"); }
        }

        /// <summary>
        /// These start values equal DownloadTip and NextStartup with Download true, so before any
        /// setter runs the dialog is in the download state. Because the first label is already
        /// stored, selecting "At Next Start Up" first is ignored by the setter's equality check.
        /// </summary>
        private string tiptext = "Click OK to start the download process. This will not affect your current activity as QUATEZO will download in the background.";
        private string selectedOption = "At Next Start Up";
        private bool download = true;

        /// <summary>
        /// MEF supplies the three services through this constructor. The commands only run later on
        /// user action, so creating them before the services are assigned is harmless.
        /// </summary>
        [ImportingConstructor]
        public DownloadInfoViewModel(ILogger logger, IPreferenceService preferenceService, IUpgradeService upgradeService)
        {
            this.OkCommand = new RelayCommand(ExecuteYesCommand);
            this.CancelCommand = new RelayCommand(ExecuteNoCommand);
            this.WhatsNewCommand = new RelayCommand(ExecuteWhatsNewCommand);
            this.PreferenceService = preferenceService;
            this.Logger = logger;
            this.UpgradeService = upgradeService;
            this.remind = new List<string>();
            this.remind.Add(NextStartup);

            this.remind.Add(InDay);
            this.remind.Add(InWeek);
            this.remind.Add(InMonth);
            this.remind.Add(Never);


        }

        /// <summary>
        /// Maps the selected label to its tip; "Never" yields an empty tip, and any label outside
        /// the five falls to the branch that depends on IsOptional.
        /// </summary>
        private string GetTipText()
        {
            var tipText = String.Empty;

            switch (SelectedOption)
            {
                case NextStartup:
                    tipText = NextStartupTip;
                    break;
                case InDay:
                    tipText = InDayTip;
                    break;
                case InWeek:
                    tipText = InWeekTip;
                    break;
                case InMonth:
                    tipText = InMonthTip;
                    break;
                case Never:
                    tipText = NeverTip;
                    break;
                default:
                    if (this.IsOptional)
                    {
                        tipText = DownloadRequiredTip;
                    }
                    else
                    {
                        tipText = DownloadTip;
                    }
                    break;
            }

            return tipText;
        }

        /// <summary>
        /// Example: Download false, SelectedOption "In One Week", IsOptional true gives
        /// IN_ONE_WEEK. That option and DateTime.Now are stored, and DialogResult becomes false.
        /// With Download true, the option stays DOWNLOAD_NOW whatever is selected.
        /// </summary>
        private void ExecuteYesCommand()
        {
            RemindMeOption remindmeOption = RemindMeOption.DOWNLOAD_NOW;
            if (Download)
            {
                remindmeOption = RemindMeOption.DOWNLOAD_NOW;
            }
            else
            {
                switch (SelectedOption)
                {
                    case NextStartup:
                        remindmeOption = RemindMeOption.AT_NEXT_START_UP;
                        break;
                    case InDay:
                        remindmeOption = RemindMeOption.IN_ONE_DAY;
                        break;
                    case InWeek:
                        remindmeOption = RemindMeOption.IN_ONE_WEEK;
                        break;
                    case InMonth:
                        remindmeOption = RemindMeOption.IN_ONE_MONTH;
                        break;
                    case Never:
                        remindmeOption = RemindMeOption.NEVER;
                        break;
                    // An unmatched label leaves the initial DOWNLOAD_NOW, which the check below
                    // treats as nothing to store.
                    default:
                        break;
                }
            }

            // Only an optional upgrade being postponed is persisted; a required upgrade, or any
            // choice that maps to DOWNLOAD_NOW, writes no preferences.
            if (this.IsOptional && remindmeOption != RemindMeOption.DOWNLOAD_NOW)
            {
                SetRemindMeOption(remindmeOption);
                SetLastStoredDate(DateTime.Now);
            }

            // DialogResult mirrors Download, so OK returns false whenever the user chose to be
            // reminded rather than download.
            if (this.Download)
            {
                this.DialogResult = true;
            }
            else
            {
                this.DialogResult = false;
            }
        }

        private void ExecuteNoCommand()
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Nothing happens when the upgrade service has no link; otherwise the link string is
        /// handed straight to Process.Start.
        /// </summary>
        private void ExecuteWhatsNewCommand()
        {
            if (!string.IsNullOrEmpty(this.UpgradeService.WhatsNewURL))
            {
                Process.Start(this.UpgradeService.WhatsNewURL);
            }
        }

        /// <summary>
        /// Stores the enum's integer value as text under key "RemindMe". The callback logs only
        /// when the service reports success; a failed write is not surfaced to the caller.
        /// </summary>
        private void SetRemindMeOption(RemindMeOption RemindMe)
        {
            var remindMeValue = (int)RemindMe;
            var request = new Request<PreferenceRequest, bool>(

                    new PreferenceRequest
                    {
                        Key = "RemindMe",
                        Value = remindMeValue.ToString(),
                        PreferenceName = "CMGRDownloadPreferences"
                    },
                    result =>
                    {
                        if (result.Result)
                        {
                            var strData = string.Format("{0}->{1}", "RemindMe", remindMeValue.ToString());
                            this.Logger.Debug(MethodBase.GetCurrentMethod(), strData);
                        }
                    });
            request.Invoke(this.PreferenceService);
        }

        /// <summary>
        /// Writes the date under key "Time" in the same preference group, formatted by
        /// DateTime.ToString, which follows the current culture. ExecuteYesCommand calls this right
        /// after SetRemindMeOption, so both values describe the same postponement.
        /// </summary>
        public void SetLastStoredDate(DateTime LastStoredDate)
        {
            var request = new Request<PreferenceRequest, bool>(

                    new PreferenceRequest
                    {
                        Key = "Time",
                        Value = LastStoredDate.ToString(),
                        PreferenceName = "CMGRDownloadPreferences"
                    },
                    result =>
                    {
                        if (result.Result)
                        {
                            var strData = string.Format("{0}->{1}", "Time", LastStoredDate.ToString());
                            this.Logger.Debug(MethodBase.GetCurrentMethod(), strData);
                        }
                    });
            request.Invoke(this.PreferenceService);


        }

        #region INotifyProperty
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler unsubscribed between the null check
            // and the call from causing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Follows the standard dispose pattern, but Dispose(bool) only marks the instance as
        /// disposed; no services or handlers are released.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            this.disposed = true;
        }
        #endregion
    }


}
