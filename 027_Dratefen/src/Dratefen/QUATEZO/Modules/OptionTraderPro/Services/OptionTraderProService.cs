/*
 * Reports whether the installable tool is present and, on request, downloads, runs and re-checks
 * its installer, keeping all progress in one shared OptionsTraderProModel that callers can read.
 * Execute with an object/OptionsTraderProModel request reads the registry and returns the model at
 * once. Execute with an object/bool request starts an asynchronous download through the injected
 * file transfer service, whose completion delegate writes the bytes to the temp folder and hands
 * off to LaunchOTPInstaller. That method completes the caller's request when the installer process
 * exits, or with false if it cannot start. An empty URL, an empty download or a missing file also
 * complete the request with false.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;
using OptionsTraderPro.BusinessObjects;
using Microsoft.Win32;

namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Services
{
    /// <summary>
    /// The Shared creation policy gives every importer the same instance, so they all read and
    /// update one Model.
    /// </summary>
    [Export(typeof(IOptionTraderProService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class OptionTraderProService : IOptionTraderProService, IService<object, OptionsTraderProModel>, IService<object, bool>, IDisposable
    {
        /// <summary>
        /// Decimal megabytes, not 1024-based: 2,500,000 bytes / 1,000,000 shows as 2.50 MB.
        /// </summary>
        private const float MegaBytesFactor = 1000000.0f;
        /// <summary>
        /// The installer is always saved under this fixed name in the temp folder, so each download
        /// replaces the previous file.
        /// </summary>
        private const string OptionTraderProInstallExeName = "optionsuiteinstall.exe";
                
        private const string OptionTradeProKey = "MLO_IND";
        private const string EntitlementFull = "ISPFULL";
        private const string EntitlementLight = "ISPL";
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE that CheckIfSoftwareInstalled opens;
        /// InstalledValue names the value read inside it.
        /// </summary>
        private const string OptionTraderProInstallRegistryKey = @"SOFTWARE\First Traders Analytical Solutions, LLC.\Services\ftOL";
        private const string InstalledValue = "Installed";

        // Error messages
        private const string OTPErrorCaption = "OptionTrader Pro - Error";
        private const string OTPDownloadInProgressText = "Error:\nOptionTrader Pro installer download is in progress.\nPlease wait for download to complete.\nAfter download is complete, OptionTrader Pro installation will begin.";
        private const string OTPDownloadCompleteText = "Error:\nOptionTrader Pro installer download is complete.\nPlease wait for Installation to begin.\n";
        private const string OTPInstallInProgress = "Error:\nOptionTrader Pro installation is in progress.\nPlease wait for installation to complete.\nAfter installation is complete, OptionTrader Pro tool will be launched.";
        private const string OTPAlreadyRunning = "Error:\nOptionTrader Pro tool is already running.";
        private const string OTPDownloadFailed = "Error:\nFailed to request download of OptionTrader Pro installer.\nPlease call an Electronic Channel Support Representative at 1-800-555-0100.";
        private const string OTPInstallerLaunchFailed = "Error:\nFailed to launch OptionTrader Pro installer.\nPlease call an Electronic Channel Support Representative at 1-800-555-0100.";
        private const string OTPInstallFailed = "Error:\nOptionTrader Pro installation failed.\nPlease call an Electronic Channel Support Representative at 1-800-555-0100.";

        private IAppContainer appContainer;

        /// <summary>
        /// Track whether Dispose has been called.
        /// </summary>
        private bool disposed;
        
        #region Fields and Properties
        
        private ILogger logger;
        /// <summary>
        /// Lazy, so the transfer service is resolved only when the first download starts, not when
        /// this service is constructed.
        /// </summary>
        private Lazy<IFileTransferService> _fileTransferService;
        private OptionsTraderProModel _model;
        private UserConfiguration _appConfigModel;

        public OptionsTraderProModel Model
        {
            get
            {
                return _model;
            }

            set
            {
                _model = value;
            }
        }
        
        #endregion
        
        [ImportingConstructor]
        public OptionTraderProService(UserConfiguration appConfigModel, Lazy<IFileTransferService> fileTransferService, ILogger logger, IAppContainer appContainer)
        {
            _appConfigModel = appConfigModel;
            _fileTransferService = fileTransferService;
            this.logger = logger;
            this.appContainer = appContainer;
            // Model is created once here and set to null only in Dispose.
            Model = new OptionsTraderProModel();
        }

        /// <summary>
        /// The registry check runs synchronously, so IsInstalled is current before the model is
        /// handed back.
        /// </summary>
        public void Execute(Request<object, OptionsTraderProModel> request)
        {
            CheckIfSoftwareInstalled();
            request.InvokeComplete(Model);
        }

        public void Execute(Request<object, bool> request)
        {
            // A null or empty URL in the user configuration ends the request with false, and no
            // download starts.
            if (!string.IsNullOrEmpty(_appConfigModel.OptionTraderProUrl))
            {
                // Progress fields are reset before each download, so a value left from an earlier
                // attempt does not show.
                Model.IsDownloadInProgress = true;
                Model.DownloadPercent = 0;
                Model.DownloadStatus = string.Empty;

                var downloadRequest = new DownloadRequest(_appConfigModel.OptionTraderProUrl, DownloadProgressChangedCallback);

                Request<DownloadRequest, byte[]> req =
                    new Request<DownloadRequest, byte[]>(downloadRequest,
                        delegate(Response<byte[]> value)
                        {
                            // Cleared before the result is checked, so the flag drops whether the
                            // download succeeded or not.
                            Model.IsDownloadInProgress = false;
                            
                            // The transfer service passes null on cancellation or error; a
                            // zero-length result is also treated as failure.
                            if (value.Result != null && value.Result.Length > 0)
                            {
                                string fileDir = Path.GetTempPath();
                                string filePath = Path.Combine(fileDir, OptionTraderProInstallExeName);

                                try
                                {
                                    // FileMode.CreateNew below throws if the file exists, so the
                                    // old installer must be removed first.
                                    if (File.Exists(filePath))
                                    {
                                        File.Delete(filePath);
                                    }
                                }
                                catch (Exception)
                                {
                                    // Only logged; if the file is still there, the FileStream
                                    // constructor below throws and is not caught here.
                                    logger.Error(MethodInfo.GetCurrentMethod(), "File with same name exists and could not be deleted");
                                }

                                using (FileStream fileStream = new FileStream(filePath, FileMode.CreateNew))
                                {
                                    fileStream.Write(value.Result, 0, value.Result.Length);
                                    fileStream.Close();
                                }

                                // The request is not completed here; LaunchOTPInstaller completes
                                // it, either at once on failure or when the installer exits.
                                LaunchOTPInstaller(filePath, request);
                            }
                            else
                            {
                                logger.Error(MethodInfo.GetCurrentMethod(), "Option Trader Pro downloaded file empty");
                                request.InvokeComplete(false);
                            }
                        });

                // The cast needs the exported IFileTransferService object to also implement
                // IService<DownloadRequest, byte[]>. Invoke returns before the download finishes,
                // and the delegate above runs on completion.
                req.Invoke((IService<DownloadRequest, byte[]>)_fileTransferService.Value);
            }
            else
            {
                logger.Error(MethodInfo.GetCurrentMethod(), "Option Trader Pro download URL empty");
                request.InvokeComplete(false);
            }
        }

        public Boolean LaunchApplication()
        {
            // Returns true no matter what LaunchOTP does.
            appContainer.LaunchOTP();
            return true;
        }

        #region Private methods
        
        private void CheckIfSoftwareInstalled()
        {
            try
            {
                // Set false first, so a missing key, a missing value or an exception all leave the
                // tool reported as not installed.
                Model.IsInstalled = false;
                RegistryKey localMachineKey = Registry.LocalMachine;
                // OpenSubKey returns null when the key does not exist, which is checked next.
                RegistryKey otpInstallerRegistryKey = localMachineKey.OpenSubKey(OptionTraderProInstallRegistryKey);
                if (otpInstallerRegistryKey != null)
                {
                    object value = otpInstallerRegistryKey.GetValue(InstalledValue);
                    if (value != null)
                    {
                        // Only the text "true" matches, ignoring case: "True" gives true, while
                        // "1" or "yes" give false.
                        Model.IsInstalled = value.ToString().Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    }
                }
            }
            catch(Exception e)
            {
                // Registry access errors, such as missing permissions, are logged and swallowed,
                // so IsInstalled keeps its false default.
                logger.Error(MethodInfo.GetCurrentMethod(), e);
            }
        }

        void DownloadProgressChangedCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            // Example: 1,500,000 of 3,000,000 bytes at 50 percent formats as "downloaded 1.50 of
            // 3.00 MB. 50 % complete".
            Model.DownloadStatus = string.Format("downloaded {0:f} of {1:f} MB. {2} % complete", e.BytesReceived / MegaBytesFactor, e.TotalBytesToReceive / MegaBytesFactor, e.ProgressPercentage);
            Model.DownloadPercent = e.ProgressPercentage;
        }

        private void LaunchOTPInstaller(string filePath, Request<object, bool> request)
        {
            if (File.Exists(filePath))
            {
                // Set before the process starts and cleared in the Exited handler or in the catch
                // block below.
                _model.IsInstallInProgress = true;
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = filePath;
                // The file is started directly as an executable rather than through the shell, so
                // Verb has no effect.
                startInfo.UseShellExecute = false;
                startInfo.Verb = string.Empty;
                Process launchProcess = new Process();
                launchProcess.StartInfo = startInfo;
                launchProcess.StartInfo.WorkingDirectory = string.Empty;
                launchProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // Without EnableRaisingEvents the Exited handler would never run, and the request
                // would never complete on success.
                launchProcess.EnableRaisingEvents = true;
                launchProcess.Exited += new EventHandler(delegate(object s, EventArgs e)
                {
                    _model.IsInstallInProgress = false;
                    // The registry is read again only when the installer exits with code 0.
                    if (launchProcess.HasExited && launchProcess.ExitCode == 0)
                    {
                        // OTP Installation is complete.
                        CheckIfSoftwareInstalled();
                    }
                    // Completes with true whenever the installer exits, even with a non-zero code;
                    // whether it installed is reported only through Model.IsInstalled.
                    request.InvokeComplete(true);
                });
                try
                {
                    // Start can throw, for example a Win32Exception when the file cannot be
                    // executed; the catch block then reports false.
                    launchProcess.Start();
                }
                catch (Exception ex)
                {
                    logger.Error(MethodInfo.GetCurrentMethod(), ex);
                    _model.IsInstallInProgress = false;
                    request.InvokeComplete(false);
                }
            }
            else
            {
                logger.Error(MethodInfo.GetCurrentMethod(), "File not found: " + filePath);
                request.InvokeComplete(false);
            }
        }
        #endregion
        
        #region IDisposable 
        
        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing">Specify true if called from Finalizer else false.</param>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    logger = null;
                    // After this, Model is null, so no Execute call or pending download callback
                    // should run once Dispose has been called.
                    _fileTransferService = null;
                    Model = null;
                }
            }
            // Set even on repeat calls; because of the check above, only the first call clears the
            // fields.
            disposed = true;            
        }

        #endregion
    }
}
