/*
 * Runs as a startup step that loads upgrade settings, then decides whether to force, offer or
 * silently start an upgrade. Invoke queues WorkerProc on the thread pool and blocks on a shared
 * countdown. Eight preference and config callbacks must first write their values into the upgrade
 * service; only then does Invoke read the version collection and package flags. A required upgrade
 * leads to a forced download-and-install or a message box, while an optional one is prompted for
 * or downloaded in the background. Invoke returns false after a required upgrade is handled, ends
 * the process when a required local install is declined, and returns true otherwise.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Upgrade.Services;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Util;
using Dratefen.QUATEZO.Modules.Upgrade.Views;
using System.ComponentModel.Composition;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Upgrade.Properties;


namespace Dratefen.QUATEZO.Modules.Upgrade.Sequence
{
    /// <summary>
    /// Application's startup sequence item
    /// </summary>
    [Export(typeof(IStartupSequenceItem))]
    [ExportMetadata("Order", 4501)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UpgradeStartupSequenceItem : IStartupSequenceItem
    {
        /// <summary>
        /// The WorkerProc callbacks fill UpgradeService on a pool thread and Invoke reads it after
        /// the wait, so it carries the settings between the two.
        /// </summary>
        IUpgradeService UpgradeService;
        IPreferenceService PreferenceService;
        IConfigService ConfigService;
        ILogger logger;
        /// <summary>
        /// Holds the last modal dialog result on the required-upgrade path; each Invoke clears it
        /// first.
        /// </summary>
        bool? result;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeStartupSequenceItem" /> class.
        /// </summary>
        /// <param name="upgradeservice">Upgrade service</param>
        /// <param name="preferenceService">Preference service</param>
        /// <param name="configService">Config service</param>
        /// <param name="logger">logger</param>
        [ImportingConstructor]
        public UpgradeStartupSequenceItem(IUpgradeService upgradeservice, IPreferenceService preferenceService, IConfigService configService, ILogger logger)
        {
            this.UpgradeService = upgradeservice;
            this.PreferenceService = preferenceService;
            this.ConfigService = configService;
            this.logger = logger;
        }

        /// <summary>
        /// Invokes a command item.
        /// </summary>
        public bool Invoke()
        {
            this.result = null;
            // Reset restores the count to eight, so every Invoke waits for a fresh set of signals
            // even after an earlier run drained it.
            CountDown.Reset();
            logger.Debug(MethodInfo.GetCurrentMethod(), "Data collection start");
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkerProc));
            // Blocks the calling thread until each WorkerProc callback has signalled once; the
            // flags read below are only filled after this point.
            CountDown.Wait();
            logger.Debug(MethodInfo.GetCurrentMethod(), "Data collection complete");


            Dratefen.QUATEZO.Modules.Upgrade.Services.UpgradeVersionCollection versionCollection = null;

            if (this.UpgradeService != null)
            {
                versionCollection = UpgradeService.UpgradeVersionCollection;
                if (versionCollection != null)
                {
                    bool isRunningCurrentVersion = versionCollection.IsRunningCurrentVersion();
                    logger.Debug(MethodInfo.GetCurrentMethod(), " IsRunningCurrentVersion-> " + isRunningCurrentVersion);      

                    // A current version needs no dialog, and the method falls through to return
                    // true.
                    if (!isRunningCurrentVersion)//if yes, No need of Upgrade
                    {
                        // The web package takes precedence; the local branch is reached only when
                        // the web flag is false.
                        if (UpgradeService.IsWebPackageAvailable)
                        {
                            bool isRequiredUpgrade = versionCollection.IsRequiredUpgrade();
                            logger.Debug(MethodInfo.GetCurrentMethod(), " IsRequiredUpgrade-> " + isRequiredUpgrade);
                            // Created before the required check because both the required and the
                            // optional prompts use it; the silent download branch never shows it.
                            Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadInfoView infoView = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadInfoView") as Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadInfoView;
                            if (isRequiredUpgrade)
                            {
                                string version = versionCollection.GetNewUpgradeVersion().ToString();
                                infoView.ViewModel.Version = version;
                                infoView.ViewModel.IsOptional = false;
                                // Shown as not optional; anything but an explicit true result,
                                // including a closed dialog, returns false without downloading.
                                result = infoView.ShowModalTool(new Context());

                                if (result.HasValue && result.Value)
                                {
                                    // Starts the transfer first, so the download is already
                                    // running while the downloading view is shown.
                                    UpgradeService.StartBITSTransfer(true);

                                    Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadingView downloadingView = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadingView") as Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadingView;
                                    result = downloadingView.ShowModalTool(new Context());
                                    if (result.HasValue && result.Value)
                                    {
                                        UpgradeService.StartInstallation();
                                        // Pauses three seconds after launching the installer, as
                                        // the shutdown step does, then returns false.
                                        Thread.Sleep(3000);
                                        return false;
                                    }
                                    // The required web path returns false whether or not the
                                    // downloading view ends with true.
                                    return false;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else if (UpgradeService.IsPromptToDownload)
                            {
                                // With prompting on but IsShowDialogInfo off, nothing is started
                                // and startup continues.
                                if (UpgradeService.IsShowDialogInfo)
                                {
                                    infoView.ViewModel.IsOptional = true;
                                    string version = versionCollection.GetNewUpgradeVersion().ToString();
                                    logger.Debug(MethodInfo.GetCurrentMethod(), " Setting the Version -> " + version);
                                    infoView.ViewModel.Version = version;
                                    bool? dialogResult = infoView.ShowModalTool(new Context());
                                    // Declining the optional dialog only skips the transfer;
                                    // Invoke still returns true.
                                    if (dialogResult.HasValue && dialogResult.Value)
                                    {
                                        UpgradeService.StartBITSTransfer(true);
                                    }
                                }
                            }
                            else
                            {
                                // With no prompt configured, an optional upgrade is downloaded
                                // without asking.
                                UpgradeService.StartBITSTransfer(true);
                            }
                        }
                        else if (UpgradeService.IsLocalPackageAvailable) // instead of else because of If value is false then the product will downloading again
                        {
                            bool isRequiredFlag = versionCollection.IsRequiredUpgrade();
                            logger.Debug(MethodInfo.GetCurrentMethod(), " IsRequired Flag -> " + isRequiredFlag);
                            // A local package that is not required is ignored here; the shutdown
                            // step offers it instead.
                            if (isRequiredFlag)
                            {
                                MessageBoxResult installNowResult = MessageBoxEx.Show(Properties.Resources.Newer_Version, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.None);
                                if (installNowResult == MessageBoxResult.OK)
                                {
                                    UpgradeService.StartInstallation();
                                    Thread.Sleep(3000);
                                    return false;
                                }
                                // Declining a required local upgrade ends the current process at
                                // once instead of returning.
                                var quatezoProcess = Process.GetCurrentProcess();
                                quatezoProcess.Kill();
                            }
                        }
                    }
                }
            }
            return true;  
        }

        /// <summary>
        /// Static, so every instance shares it, and each Invoke resets it.
        /// </summary>
        private static CountdownEvent CountDown = new CountdownEvent(8);
        /// <summary>
        /// Issues six preference reads and two config link reads in turn. Each callback stores its
        /// result on the upgrade service and signals the countdown exactly once. Adding or removing
        /// a request means changing the count of eight to match.
        /// </summary>
        private void WorkerProc(object state)
        {
            PreferenceRequest request = new PreferenceRequest() { Key = "UPGRADE_INFO", PreferenceName = "UpdateManagerConfiguration"};

            Request<PreferenceRequest, string> upgrade = new Request<PreferenceRequest, string>(request, (result) =>
            {
                string message = string.Format("{0}->{1}", "UPGRADE_INFO", result.Result);
                logger.Debug(MethodInfo.GetCurrentMethod(), message);
                this.UpgradeService.UpgradeInfo = result.Result; CountDown.Signal();
            });
            upgrade.Invoke(this.PreferenceService); 

            PreferenceRequest newPkgOnWeb = new PreferenceRequest() { Key = "NEW_PACKAGE_AVAILABLE_ON_WEB", PreferenceName = "UpdateManagerConfiguration"};
            
            Request<PreferenceRequest, string> newPkgOnWebSet = new Request<PreferenceRequest, string>(newPkgOnWeb, (result) =>
            {
                string message = string.Format("{0}->{1}", "NEW_PACKAGE_AVAILABLE_ON_WEB", result.Result);
                logger.Debug(MethodInfo.GetCurrentMethod(), message);
                // Compared case-insensitively with "TRUE", so "true" or "True" sets the flag and
                // null, empty or any other text clears it. The disk and prompt flags below use the
                // same rule.
                this.UpgradeService.IsWebPackageAvailable = string.Equals(result.Result, "TRUE", StringComparison.OrdinalIgnoreCase);
                CountDown.Signal();
            });
            newPkgOnWebSet.Invoke(this.PreferenceService);

            PreferenceRequest newPkgOnDisk = new PreferenceRequest() { Key = "NEW_PACKAGE_AVAILABLE_ON_DISK", PreferenceName = "UpdateManagerConfiguration" };
            
            Request<PreferenceRequest, string> newPkgOnDiskSet = new Request<PreferenceRequest, string>(newPkgOnDisk, (result) =>
            {
                string message = string.Format("{0}->{1}", "NEW_PACKAGE_AVAILABLE_ON_DISK", result.Result);
                logger.Debug(MethodInfo.GetCurrentMethod(), message);
                this.UpgradeService.IsLocalPackageAvailable = string.Equals(result.Result, "TRUE", StringComparison.OrdinalIgnoreCase);
                CountDown.Signal();
            });
            newPkgOnDiskSet.Invoke(this.PreferenceService);

            PreferenceRequest promptToDownload = new PreferenceRequest() { Key = "PROMPT_TO_DOWNLOAD", PreferenceName = "UpdateManagerConfiguration" };
            
            Request<PreferenceRequest, string> promptToDownloadSet = new Request<PreferenceRequest, string>(promptToDownload, (result) =>
            {
                string message = string.Format("{0}->{1}", "PROMPT_TO_DOWNLOAD", result.Result);
                logger.Debug(MethodInfo.GetCurrentMethod(), message);
                this.UpgradeService.IsPromptToDownload = string.Equals(result.Result, "TRUE", StringComparison.OrdinalIgnoreCase);
                CountDown.Signal();
            });
            promptToDownloadSet.Invoke(this.PreferenceService);

            // RemindMe and Time come from a different preference set and are stored as raw
            // strings.
            PreferenceRequest remindMe = new PreferenceRequest() { Key = "RemindMe", PreferenceName = "CMGRDownloadPreferences" };

            Request<PreferenceRequest, string> remindMeSet = new Request<PreferenceRequest, string>(remindMe, (result) =>
            {
                string message = string.Format("{0}->{1}", "RemindMe", result.Result);
                logger.Debug(MethodInfo.GetCurrentMethod(), message);
                this.UpgradeService.RemindMe = result.Result;
                CountDown.Signal();
            });
            remindMeSet.Invoke(this.PreferenceService);

            PreferenceRequest time = new PreferenceRequest() { Key = "Time", PreferenceName = "CMGRDownloadPreferences" };

            Request<PreferenceRequest, string> timeSet = new Request<PreferenceRequest, string>(time, (result) =>
            {
                string message = string.Format("{0}->{1}", "Time", result.Result);
                logger.Debug(MethodInfo.GetCurrentMethod(), message);
                this.UpgradeService.StoredDate = result.Result;
                CountDown.Signal();
            });
            timeSet.Invoke(this.PreferenceService);


            var quatezoContentRequest = new ConfigUILinkRequest("QUATEZO_CONTENT_URL");
            Request<ConfigUILinkRequest, string> quatezoContentRequestSet = new Request<ConfigUILinkRequest, string>(quatezoContentRequest, (result) =>
            {
                // The content link is stored as returned, without the decoding applied to the
                // What's New link.
                this.UpgradeService.QuatezoContent = result.Result;
                logger.Debug(MethodInfo.GetCurrentMethod(), " ->" + this.UpgradeService.QuatezoContent);
                CountDown.Signal();
            });
            quatezoContentRequestSet.Invoke(this.ConfigService);

            var quatezoWhatsNewRequest = new ConfigUILinkRequest("QUATEZO_WHATSNEW_URL");
            Request<ConfigUILinkRequest, string> quatezoWhatsNewUrlSet = new Request<ConfigUILinkRequest, string>(quatezoWhatsNewRequest, (value) =>
            {
                // Leaves WhatsNewURL unchanged when the result or its decoded form is empty.
                if (!string.IsNullOrEmpty(value.Result))
                {
                    string decodedUrl = string.Empty;
                    UrlHelper.DecodeUrl(value.Result, out decodedUrl);

                    if (!string.IsNullOrEmpty(decodedUrl))
                    {
                        this.UpgradeService.WhatsNewURL = decodedUrl;
                    }
                }
                // Signals outside the checks, so the count still reaches zero when the link is
                // missing.
                CountDown.Signal();
            });
            quatezoWhatsNewUrlSet.Invoke(this.ConfigService);
            
        }
    }
}
