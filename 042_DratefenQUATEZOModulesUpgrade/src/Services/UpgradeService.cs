/*
 * Decides whether to offer an upgrade, downloads the installer in the background with BITS, and
 * launches it. The XML in UpgradeInfo is parsed once into an UpgradeVersionCollection.
 * GetDownloadURL takes the selected version's url, substitutes QuatezoContent into it, and caches
 * it in Url; SetupFile is the last segment of that URL. StartBITSTransfer creates a job that
 * writes to InstallationFolder plus SetupFile, and StartInstallation later runs that same path.
 * The job-status handler completes the transfer, records preference flags and sets
 * packageTransferred, which the worker's completion handler reads before raising
 * DownloadCompletedEvent. IsShowDialogInfo combines RemindMe and StoredDate to decide whether the
 * prompt should appear.
 */
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using System.Reflection;
using SharpBits.Base;
using Dratefen.QUATEZO.Modules.Upgrade.Enum;
using Tellevex.Kali.Common.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Upgrade.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using System.Windows;
namespace Dratefen.QUATEZO.Modules.Upgrade.Services
{
    /// <summary>
    ///  UpgradeService-  To Check for update and download the new setup
    /// </summary>

    [Export(typeof(IUpgradeService)), PartCreationPolicy(CreationPolicy.Shared)]
    public class UpgradeService : IDisposable, IUpgradeService
    {
        #region Fields

        /// <summary>
        /// PreferenceService
        /// </summary>
        IPreferenceService PreferenceService;

        /// <summary>
        /// disposed
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Logger
        /// </summary>
        private ILogger Logger;

        /// <summary>
        /// Installation folder
        /// </summary>
        private string installationfolder = null;

        /// <summary>
        /// To store QUATEZO setup file
        /// </summary>
        private string setupfile = null;

        /// <summary>
        /// Url
        /// </summary>
        private string url = null;

        /// <summary>
        /// BITS helper class
        /// </summary>
        private BITSHelper BITSHelper;

        /// <summary>
        /// Version Collection
        /// </summary>
        private UpgradeVersionCollection versionCollection;

        /// <summary>
        /// Set once the BITS job has transferred the package
        /// </summary>
        private bool packageTransferred;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">ILogger</param>
        /// <param name="bitsHelper">BITSHelper</param>
        /// <param name="preferenceService">preferenceService</param>
        [ImportingConstructor]
        public UpgradeService(ILogger logger, BITSHelper bitsHelper, IPreferenceService preferenceService)
        {
            //set ILogger instance
            this.Logger = logger;

            // Kept so Dispose can detach the four handlers registered below.
            this.BITSHelper = bitsHelper;

            // Used by SetLocalPackageAvailable to persist the web and disk package flags.
            this.PreferenceService = preferenceService;

            //register for BITS job event handlers
            this.BITSHelper.JobStatus += new BITSHelper.StateHandler_Status(BITSHelper_JobStatus);
            // All four handlers are removed again in Dispose, so any handler added here needs a
            // matching removal there.
            this.BITSHelper.JobProgressStatus += new BITSHelper.ProgressHandler(BITSHelper_JobProgressStatus);
            this.BITSHelper.JobStatusError += new BITSHelper.StateHandler_JobError(BITSHelper_JobStatusError);
            this.BITSHelper.JobStatusInterfaceError += new BITSHelper.StateHandler_InterfaceError(BITSHelper_JobStatusInterfaceError);

        }

        #endregion

        #region Properties

        /// <summary>
        /// InstallationFolder
        /// </summary>
        private string InstallationFolder
        {
            get
            {
                // The value is computed only while the field is empty, so the first non-empty
                // result is reused for every download and installation path.
                if (string.IsNullOrEmpty(installationfolder))
                {
                    // The trailing backslash lets callers append SetupFile directly to form the
                    // download target and the installer path.
                    installationfolder = DirectoryHelper.GetAppLogDirectory() + @"\";
                }
                return installationfolder;
            }
        }

        /// <summary>
        /// Url
        /// </summary>
        public string Url
        {
            get
            {
                // Only a non-empty URL is cached; an empty result is recomputed on the next read.
                // UpgradeInfo and QuatezoContent therefore have to be set before the first
                // successful read.
                if (string.IsNullOrEmpty(url))
                {
                    url = GetDownloadURL();
                }

                return url;
            }
        }

        /// <summary>
        /// SetupFile
        /// </summary>
        private string SetupFile
        {
            get
            {
                // Reading Url here may trigger the first URL computation.
                if (!string.IsNullOrEmpty(Url))
                {
                    // Takes the text after the last separator, so a URL ending in "/pkg/Setup.msi"
                    // gives "Setup.msi". When Url is empty the previous value, possibly null, is
                    // kept.
                    setupfile = Path.GetFileName(Url);
                }

                return setupfile;

            }
        }

        /// <summary>
        /// QuatezoContent
        /// </summary>
        public string QuatezoContent { get; set; }

        /// <summary>
        /// IsWebPackageAvailable
        /// </summary>
        public bool IsWebPackageAvailable { get; set; }

        /// <summary>
        /// IsLocalPackageAvailable
        /// </summary>
        public bool IsLocalPackageAvailable { get; set; }

        /// <summary>
        /// IsPromptToDownload
        /// </summary>
        public bool IsPromptToDownload { get; set; }

        /// <summary>
        /// IsShowDialogInfo
        /// </summary>
        public bool IsShowDialogInfo
        {
            get
            {
                // Evaluated on every read, so changes to RemindMe or StoredDate take effect
                // immediately.
                return ShowDownloadInfo();
            }
        }

        /// <summary>
        /// Upgrade Info
        /// </summary>
        public string UpgradeInfo { get; set; }

        /// <summary>
        /// Remind Me
        /// </summary>
        public string RemindMe { get; set; }

        /// <summary>
        /// Stored date for remind me
        /// </summary>
        public string StoredDate { get; set; }

        /// <summary>
        /// WhatsNewURL
        /// </summary>
        public string WhatsNewURL { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// BITSHelper_JobProgressStatus-BITS job progress status event handler
        /// </summary>
        /// <param name="job"></param>
        private void BITSHelper_JobProgressStatus(BitsJob job)
        {
            // Logs the byte totals reported by BITS for each progress notification.
            string message = "Job name - " + job.DisplayName + " Total bytes : " + job.Progress.BytesTotal + " Total downloaded : " + job.Progress.BytesTransferred;

            this.Logger.Debug(MethodBase.GetCurrentMethod(), message);
        }

        /// <summary>
        /// BITSHelper_JobStatus-BITS job status event handler
        /// </summary>
        /// <param name="jobevent"></param>
        private void BITSHelper_JobStatus(NotificationEventArgs jobevent)
        {
            string message = "Job name - " + jobevent.Job.DisplayName + " Job ID - " + jobevent.Job.JobId + " Status - " + jobevent.Job.State.ToString();

            this.Logger.Debug(MethodBase.GetCurrentMethod(), message);

            // Only the Transferred state triggers completion; every other state is just logged.
            if (jobevent.Job.State == JobState.Transferred)
            {

                // Completing the BITS job makes the downloaded file available at the destination
                // path, which StartInstallation later runs.
                jobevent.Job.Complete();

                // Persists the package flags before the transfer is marked as finished.
                SetLocalPackageAvailable();

                // Read by the worker's completion handler in StartBITSTransfer to decide whether
                // DownloadCompletedEvent is raised.
                packageTransferred = true;

                this.Logger.Debug(MethodBase.GetCurrentMethod(), message);

            }
        }

        /// <summary>
        /// BITSHelper_JobStatusError-BITS job error status event handler
        /// </summary>
        /// <param name="jobevent"></param>
        private void BITSHelper_JobStatusError(ErrorNotificationEventArgs jobevent)
        {
            string message = "Job name - " + jobevent.Job.DisplayName + " Job ID - " + jobevent.Job.JobId + " Status - " + jobevent.Job.State.ToString();

            this.Logger.Debug(MethodBase.GetCurrentMethod(), message);

            // Both the error and transient-error states cancel the job, so no automatic retry is
            // left pending.
            if (jobevent.Job.State == JobState.Error || jobevent.Job.State == JobState.TransientError)
            {
                jobevent.Job.Cancel();

                this.Logger.Debug(MethodBase.GetCurrentMethod(), message);
            }
        }

        /// <summary>
        /// BITSHelper_JobStatusInterfaceError-BITS job interface error status event handler
        /// </summary>
        /// <param name="jobevent"></param>
        private void BITSHelper_JobStatusInterfaceError(BitsInterfaceNotificationEventArgs jobevent)
        {
            string message = "Job name - " + jobevent.Job.DisplayName + " Job ID - " + jobevent.Job.JobId + " Status - " + jobevent.Job.State.ToString();
            this.Logger.Debug(MethodBase.GetCurrentMethod(), message);

            // Handled the same way as BITSHelper_JobStatusError: the job is cancelled in either
            // error state.
            if (jobevent.Job.State == JobState.Error || jobevent.Job.State == JobState.TransientError)
            {
                jobevent.Job.Cancel();

                this.Logger.Debug(MethodBase.GetCurrentMethod(), message);
            }
        }

        /// <summary>
        /// DownloadCompletedEvent
        /// </summary>
        public event Action DownloadCompletedEvent;

        /// <summary>
        /// SetLocalPackageAvailable-set package status flags
        /// </summary>
        void SetLocalPackageAvailable()
        {
            // Shared by both callbacks below; each overwrites it with its own key and value before
            // logging.
            string updatestatus = string.Empty;
            // Writes NEW_PACKAGE_AVAILABLE_ON_WEB as FALSE in the UpdateManagerConfiguration
            // preferences.
            Request<PreferenceRequest, bool> clearWebPackageRequest = new Request<PreferenceRequest, bool>(new PreferenceRequest()
            {
                Key = "NEW_PACKAGE_AVAILABLE_ON_WEB",
                Value = "FALSE",
                PreferenceName = "UpdateManagerConfiguration"
            },
           result =>
            {
                // The in-memory flag is changed only when the preference service reports success,
                // so a failed write leaves IsWebPackageAvailable unchanged.
                if (result.Result)
                {
                    updatestatus = "NEW_PACKAGE_AVAILABLE_ON_WEB" + "->" + "FALSE";
                    IsWebPackageAvailable = false;
                    Logger.Debug(MethodBase.GetCurrentMethod(), updatestatus);
                }

            });
            clearWebPackageRequest.Invoke(PreferenceService);

            // Writes NEW_PACKAGE_AVAILABLE_ON_DISK as TRUE, the counterpart of the request above.
            Request<PreferenceRequest, bool> setDiskPackageRequest = new Request<PreferenceRequest, bool>(new PreferenceRequest()
            {
                Key = "NEW_PACKAGE_AVAILABLE_ON_DISK",
                Value = "TRUE",
                PreferenceName = "UpdateManagerConfiguration"
            },
           result =>
            {
                if (result.Result)
                {
                    updatestatus = "NEW_PACKAGE_AVAILABLE_ON_DISK" + "->" + "TRUE";
                    // Like the web flag, set only on a successful write.
                    IsLocalPackageAvailable = true;

                    Logger.Debug(MethodBase.GetCurrentMethod(), updatestatus);
                }

            });

            setDiskPackageRequest.Invoke(PreferenceService);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Upgrade version collection
        /// </summary>
        public UpgradeVersionCollection UpgradeVersionCollection
        {
            get
            {
                // Parses only once: after a collection has been built, later changes to
                // UpgradeInfo are not reflected. The property returns null while UpgradeInfo is
                // empty.
                if (versionCollection == null && !string.IsNullOrEmpty(UpgradeInfo))
                {
                    List<UpgradeVersion> lst;

                    // XDocument.Parse throws an XmlException if UpgradeInfo is not well-formed
                    // XML. Elements() yields the root element, so the search below covers
                    // everything under it.
                    IEnumerable<XElement> xUpgradeInfo = (System.Xml.Linq.XDocument.Parse(UpgradeInfo)).Elements();

                    // Every "version" element at any depth becomes one UpgradeVersion, and a
                    // missing attribute becomes an empty string. For example, an element with
                    // major="5", minor="2" and snap="1" but no action or url gives Major "5",
                    // Minor "2", Snap "1", Action "" and Url "".
                    lst = xUpgradeInfo.Descendants("version").Select(ver => new UpgradeVersion
                        {
                            Major = ((ver.Attribute("major") != null) ? (ver.Attribute("major").Value) : ""),
                            Minor = ((ver.Attribute("minor") != null) ? (ver.Attribute("minor").Value) : ""),
                            Snap = ((ver.Attribute("snap") != null) ? (ver.Attribute("snap").Value) : ""),
                            Action = ((ver.Attribute("action") != null) ? (ver.Attribute("action").Value) : string.Empty),
                            Url = ((ver.Attribute("url") != null) ? (ver.Attribute("url").Value) : string.Empty)
                        }).ToList();

                    versionCollection = new UpgradeVersionCollection(lst);

                }

                return versionCollection;

            }
        }

        /// <summary>
        /// GetDownloadURL - To get Download URL
        /// </summary>
        /// <returns>Download url as string</returns>
        private string GetDownloadURL()
        {
            string downloadurl = string.Empty;

            // Requires a non-empty UpgradeInfo, since the collection property returns null
            // otherwise.
            UpgradeVersion newVersion = this.UpgradeVersionCollection.GetNewUpgradeVersion();

            if (newVersion != null)
            {
                // A selected version without a url leaves the result empty, so Url stays uncached
                // and SetupFile is not updated.
                if (!string.IsNullOrEmpty(newVersion.Url))
                {
                    // Replaces every occurrence of the placeholder token; if QuatezoContent is
                    // null, string.Replace removes the token instead.
                    downloadurl = newVersion.Url.Replace("@QUATEZO_CONTENT_URL@", QuatezoContent);
                    this.Logger.Debug(MethodBase.GetCurrentMethod(), " ->" + downloadurl);
                }
            }
            return downloadurl;
        }

        /// <summary>
        /// Starts the bits transfer.
        /// </summary>
        /// <param name="backGroundThread">Start in backgroundthread or from GUI thread.</param>
        /// <returns></returns>
        public bool StartBITSTransfer(bool backGroundThread)
        {
            // Captured by the completion lambda. In background mode the method returns right after
            // RunWorkerAsync starts the worker, before that lambda runs, so the caller gets false
            // and learns of completion through DownloadCompletedEvent instead.
            bool Transferred = false;

            if (backGroundThread)
            {
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += (sender, args) =>
                    {
                        this.Logger.Debug(MethodBase.GetCurrentMethod(), "Background thread Started");
                        // Cleared before each job so a flag left over from an earlier transfer
                        // cannot raise the completion event.
                        packageTransferred = false;
                        // The destination is the same path StartInstallation runs, so both depend
                        // on InstallationFolder and SetupFile resolving identically.
                        this.BITSHelper.CreateJob(Constants.BITSJobName, Url, InstallationFolder + SetupFile);
                    };

                worker.RunWorkerCompleted += (sender, args) =>
                    {
                        // An exception thrown by CreateJob arrives here; it is logged and the
                        // completion event is skipped.
                        if (args.Error != null)
                        {
                            this.Logger.Debug(MethodBase.GetCurrentMethod(), "Background thread failed - " + args.Error.Message);
                            return;
                        }

                        // The event fires only if the job-status handler has already seen the
                        // Transferred state by the time the worker finishes; otherwise only the
                        // log line follows.
                        if (DownloadCompletedEvent != null && packageTransferred)
                        {
                            DownloadCompletedEvent();
                        }

                        this.Logger.Debug(MethodBase.GetCurrentMethod(), "Background thread completed");

                        Transferred = true;

                    };

                worker.RunWorkerAsync();


            }
            else
            {
                // Logs the flag value, which is always False on this branch.
                this.Logger.Debug(MethodBase.GetCurrentMethod(), " ->" + backGroundThread.ToString());

                // Runs on the caller's thread. True is returned once CreateJob returns, regardless
                // of how far the transfer has progressed.
                this.BITSHelper.CreateJob(Constants.BITSJobName, Url, InstallationFolder + SetupFile);

                Transferred = true;
            }

            return Transferred;
        }

        /// <summary>
        /// Installation process
        /// </summary>
        /// <returns>bool value</returns>
        public bool StartInstallation()
        {
            // Installation is refused for non-administrators: a warning box is shown and false is
            // returned without starting a process.
            if (!Dratefen.QUATEZO.Modules.Commons.Utilities.PlatformUtils.IsUserAdministrator)
            {
                Dratefen.QUATEZO.Modules.Commons.Utilities.MessageBoxEx.Show(Dratefen.QUATEZO.Modules.Upgrade.Properties.Resources.No_Admin, "Installation Error", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.None);
                return false;
            }

            // Start the child process.
            Process p = new Process();
            // Runs the file the BITS job downloaded into the installation folder.
            p.StartInfo.FileName = InstallationFolder + SetupFile;
            p.StartInfo.CreateNoWindow = false;
            // Passes the installer the "/passive" command-line switch.
            p.StartInfo.Arguments = "/passive";
            // Returns whether a process was started; it does not wait for the installer to finish.
            return p.Start();
        }

        /// <summary>
        /// RemindMeOption - returns the MessageBox type
        /// </summary>
        /// <returns>MessageBox as Enum</returns>
        private RemindMeOption GetRemindMeOption()
        {
            // An empty RemindMe defaults to showing the prompt immediately.
            RemindMeOption remindMeOption = RemindMeOption.DOWNLOAD_NOW;

            if (!string.IsNullOrEmpty(RemindMe))
            {
                // Int32.Parse throws a FormatException on non-numeric text. The cast accepts any
                // integer, and a value that matches no case in ShowDownloadInfo results in the
                // prompt not being shown.
                remindMeOption = (RemindMeOption)(Int32.Parse(RemindMe));
                this.Logger.Debug(MethodBase.GetCurrentMethod(), RemindMe);
            }

            return remindMeOption;
        }

        /// <summary>
        /// GetLastStoredDate - To get last DateTime user chosen
        /// </summary>
        /// <param name="dtLastStoredDate">out; date value</param>
        /// <param name="bIsValueStored">Is date value stored</param>
        /// <returns>Is success</returns>
        private bool GetLastStoredDate(out DateTime dtLastStoredDate, out bool bIsValueStored)
        {
            // Three outcomes are possible: a null StoredDate returns true with no stored value, a
            // parsable date returns true with a stored value, and a parse failure returns false.
            dtLastStoredDate = new DateTime();

            bIsValueStored = false;

            try
            {
                // Only null counts as "nothing stored"; an empty string goes to DateTime.Parse,
                // which fails and returns false.
                if (StoredDate == null)
                {
                    this.Logger.Debug(MethodBase.GetCurrentMethod(), " Stored date -> Nil ");
                    return true;
                }
                else
                {
                    // Parsed using the current culture's date rules.
                    dtLastStoredDate = DateTime.Parse(StoredDate);
                }
            }
            catch (Exception)
            {
                return false;
            }

            this.Logger.Debug(MethodBase.GetCurrentMethod(), " Stored date -> " + dtLastStoredDate.ToLongDateString());

            bIsValueStored = true;
            return true;
        }

        /// <summary>
        /// ShowDownloadInfo - to identify the message should be shown or not
        /// </summary>
        /// <returns>MessageBoxResult</returns>
        private bool ShowDownloadInfo()
        {
            bool bCanIShow = false;

            RemindMeOption remindMeOption = GetRemindMeOption();

            DateTime dtLastStoredDate = new DateTime();
            bool bIsValueStored = false;

            bool bOk = GetLastStoredDate(out dtLastStoredDate, out bIsValueStored);

            TimeSpan calculatedTimeSpan = new TimeSpan();

            // If there is no date, or it could not be read, the option is overridden to
            // DOWNLOAD_NOW so the prompt is always shown.
            if (bOk && bIsValueStored != false)
            {
                // The elapsed time since the user's last choice, which the timed options compare
                // against.
                calculatedTimeSpan = DateTime.Now.Subtract(dtLastStoredDate);
                this.Logger.Debug(MethodBase.GetCurrentMethod(), " Span -> " + calculatedTimeSpan.ToString());
            }
            else
            {
                remindMeOption = RemindMeOption.DOWNLOAD_NOW;
            }

            switch (remindMeOption)
            {
                case RemindMeOption.DOWNLOAD_NOW:
                // Both options show the prompt without looking at elapsed time.
                case RemindMeOption.AT_NEXT_START_UP:
                    bCanIShow = true;
                    break;
                case RemindMeOption.IN_ONE_DAY:
                    // Days counts whole days only. A date stored 23 hours ago gives 0 and hides
                    // the prompt, while one stored 25 hours ago gives 1 and shows it.
                    if (calculatedTimeSpan.Days >= 1)
                    {
                        bCanIShow = true;
                    }
                    break;
                case RemindMeOption.IN_ONE_WEEK:
                    // Uses the same whole-day comparison against the week constant.
                    if (calculatedTimeSpan.Days >= Constants.NUM_DAYS_IN_WEEK)
                    {
                        bCanIShow = true;
                    }
                    break;
                case RemindMeOption.IN_ONE_MONTH:
                    // Uses the same whole-day comparison against the month constant.
                    if (calculatedTimeSpan.Days >= Constants.NUM_DAYS_IN_MONTH)
                    {
                        bCanIShow = true;
                    }
                    break;
            }

            this.Logger.Debug(MethodBase.GetCurrentMethod(), " Can I show -> " + bCanIShow.ToString());

            return bCanIShow;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Makes repeated calls skip the handler removal.
            if (!disposed)
            {
                if (disposing)
                {
                    // Managed resources  
                    if (this.BITSHelper != null)
                    {
                        // Removing a newly created delegate works because delegates are equal when
                        // their target and method match those added in the constructor.
                        this.BITSHelper.JobStatus -= new BITSHelper.StateHandler_Status(BITSHelper_JobStatus);
                        this.BITSHelper.JobProgressStatus -= new BITSHelper.ProgressHandler(BITSHelper_JobProgressStatus);
                        this.BITSHelper.JobStatusError -= new BITSHelper.StateHandler_JobError(BITSHelper_JobStatusError);
                        this.BITSHelper.JobStatusInterfaceError -= new BITSHelper.StateHandler_InterfaceError(BITSHelper_JobStatusInterfaceError);
                        // After this, StartBITSTransfer can no longer create a job on this
                        // instance.
                        this.BITSHelper = null;
                    }
                }

            }

            // Runs on every call, including repeated ones and calls with disposing set to false.
            this.PreferenceService = null;

            disposed = true;
        }

        #endregion

        #region Fields
        private static CountdownEvent CountDown = new CountdownEvent(7);
        #endregion

    }
}
