/*
 * Backs a dialog that uploads chosen diagnostic files once a support authorization code checks
 * out. Four checkbox properties pick the main log, its backup, the sync database log and the
 * newest crash dump. IsSendEnabled is worked out from those flags plus IsAgreed, and each checkbox
 * setter writes to it only to raise its change notice. On Send, ExecuteSendCommand reorders the
 * code with DecodeCode, turns its first five characters into a number whose digit sum must match
 * the code's checksum, and turns the rest into an expiry date that must not be past. SendFiles
 * then joins the existing file paths with semicolons and posts them through the transfer service
 * to the address loaded by RequestConfig, closing the dialog on success.
 */
namespace Dratefen.QUATEZO.Modules.SendLogFiles.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;

    using Commons.Abstractions;
    using Commons.Utilities;
    using Legacy.ApplicationContainer.Services;
    using Tellevex.Kali.Common.Abstractions;
    using MvvmFoundation.Wpf;

    /// <summary>
    /// View Model Class of SendLogFilesViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SendLogFilesViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Holds QUATEZO log file name
        /// </summary>
        private const string LOG_FILE_NAME = "atng.log";

        /// <summary>
        /// Holds QUATEZO backup log file name
        /// </summary>
        private const string BACKUP_FILE_NAME = "atng.bak";

        /// <summary>
        /// Holds CMGR log file name
        /// </summary>
        private const string CMGR_FILE_NAME = "atngcmgr.log";

        /// <summary>
        /// Holds SyncDB log file name
        /// </summary>
        private const string SYNCDB_FILE_NAME = "syncdb.log";

        /// <summary>
        /// Service contract for file transfer legacy service
        /// </summary>
        private IFileTransferLegacyService transferService;

        /// <summary>
        /// Logger service object
        /// </summary>
        private ILogger logger;

        /// <summary>
        /// Sevice contract for config service
        /// </summary>
        private IConfigService configService;

        /// <summary>
        /// To detect redundant dispose. 
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Is the user agreed?
        /// </summary>
        private bool _isAgreed = false;

        /// <summary>
        /// Should QUATEZO log be sent?
        /// </summary>
        private bool _isQuatezoLog = false;

        /// <summary>
        /// Should QUATEZO backup log be sent?
        /// </summary>
        private bool _isQuatezoLogBackup = false;

        /// <summary>
        /// Should QUATEZO critical log be sent?
        /// </summary>
        private bool _isQuatezoLogCritical = false;

        /// <summary>
        /// Should Syncdb be sent?
        /// </summary>
        private bool _isSyncDb = false;

        /// <summary>
        /// The authorization code
        /// </summary>
        private string _authCode;

        /// <summary>
        /// URL on which upload to happen
        /// </summary>
        private string _logRepository;

        /// <summary>
        /// Animate wait indicator flag
        /// </summary>
        private bool _animateWaitIndicator;

        /// <summary>
        /// Holds value whether form is closed on ok click or not.
        /// </summary>
        private bool? dialogResult;

        /// <summary>
        /// Gets SendCommand
        /// </summary>
        public ICommand SendCommand { get; set; }

        /// <summary>
        /// Gets CancelCommand
        /// </summary>
        public ICommand CancelCommand { get; set; }

        #region View Binding property
        /// <summary>
        /// Gets or Sets IsAgree Value
        /// </summary>
        public bool IsAgreed
        {
            get
            {
                return this._isAgreed;
            }

            set
            {
                this._isAgreed = value;
                // Writing IsSendEnabled does not store the value; it only raises the notice so
                // bindings re-read the getter, which looks at every flag.
                this.IsSendEnabled = value;
                this.OnPropertyChanged("IsAgreed");
            }
        }

        /// <summary>
        /// Gets or Sets IsQUATEZOLog Value
        /// </summary>
        public bool IsQUATEZOLog
        {
            get
            {
                return this._isQuatezoLog;
            }

            set
            {
                this._isQuatezoLog = value;
                // As with IsAgreed, the value given to IsSendEnabled is ignored and only triggers
                // a re-read, so clearing one box leaves Send on while another box is still ticked.
                this.IsSendEnabled = value;
                this.OnPropertyChanged("IsQUATEZOLog");
            }
        }

        /// <summary>
        /// Gets or Sets IsQUATEZOLogBackup Value
        /// </summary>
        public bool IsQUATEZOLogBackup
        {
            get
            {
                return this._isQuatezoLogBackup;
            }

            set
            {
                this._isQuatezoLogBackup = value;
                this.IsSendEnabled = value;
                this.OnPropertyChanged("IsQUATEZOLogBackup");
            }
        }

        /// <summary>
        /// Gets or Sets IsQUATEZOLogCritical Value
        /// </summary>
        public bool IsQUATEZOLogCritical
        {
            get
            {
                return this._isQuatezoLogCritical;
            }

            set
            {
                this._isQuatezoLogCritical = value;
                this.IsSendEnabled = value;
                this.OnPropertyChanged("IsQUATEZOLogCritical");
            }
        }

        /// <summary>
        /// Gets or Sets IsSyncDB Value
        /// </summary>
        public bool IsSyncDB
        {
            get
            {
                return this._isSyncDb;
            }

            set
            {
                this._isSyncDb = value;
                this.IsSendEnabled = value;
                this.OnPropertyChanged("IsSyncDB");
            }
        }

        /// <summary>
        /// Gets or Sets IsSendEnabled Value
        /// </summary>
        public bool IsSendEnabled
        {
            get
            {
                // Send is on only when at least one file type is ticked and the user has agreed,
                // so with all four boxes ticked but IsAgreed false it returns false.
                var isSelected = IsQUATEZOLog || IsQUATEZOLogBackup || IsQUATEZOLogCritical || IsSyncDB;

                if (isSelected && IsAgreed)
                {
                    return true;
                }

                return false;
            }

            set
            {
                // The setter keeps no state: the property setters call it purely to raise
                // PropertyChanged for the computed getter.
                this.OnPropertyChanged("IsSendEnabled");
            }
        }

        /// <summary>
        /// Gets or Sets AuthCode Value
        /// </summary>
        public string AuthCode
        {
            get
            {
                return this._authCode;
            }

            set
            {
                this._authCode = value;
                this.OnPropertyChanged("AuthCode");
            }
        }
        
        /// <summary>
        /// Gets or sets watching indicator
        /// </summary>
        public bool AnimateWaitIndicator
        {
            get
            {
                return this._animateWaitIndicator;
            }

            set
            {
                // The notice is raised only on a real change, so setting the same value twice does
                // not make the view update again.
                if (value != this._animateWaitIndicator)
                {
                    this._animateWaitIndicator = value;
                    this.OnPropertyChanged("AnimateWaitIndicator");
                }
            }
        }

        /// <summary>
        /// Gets or sets dialog close state
        /// </summary>
        public bool? DialogResult
        {
            get { return this.dialogResult; }
            set
            {
                // The notice is raised on every set, even with the same value; setting true from
                // the upload callback signals success, and the cancel command sets false.
                this.dialogResult = value;
                this.OnPropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// Gets logrepository path
        /// </summary>
        private string LogRepository
        {
            get
            {
                // Null and empty are treated alike, so an empty configured address also leads to a
                // new request.
                if (string.IsNullOrEmpty(this._logRepository))
                {
                    // RequestConfig fills the field through its callback; the getter then returns
                    // whatever the field holds after Invoke returns.
                    this.RequestConfig("LOG_FILE_REPOSITORY_URL");
                }

                return this._logRepository;
            }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SendLogFilesViewModel" /> class.
        /// </summary>
        /// <param name="transferService">File upload service object</param>
        /// <param name="logger">Logger service object</param>
        /// <param name="configService">config service object</param>
        [ImportingConstructor]
        public SendLogFilesViewModel(IFileTransferLegacyService transferService, ILogger logger, IConfigService configService)
        {
            this.transferService = transferService;
            this.logger = logger;
            this.configService = configService;

            // Both commands are built without a can-execute check, so whether Send can run depends
            // on IsSendEnabled in the view, not on the command.
            SendCommand = new RelayCommand(ExecuteSendCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);

            // All four file types start ticked while IsAgreed stays false, so IsSendEnabled is
            // false until the user agrees.
            IsQUATEZOLog = true;
            IsQUATEZOLogBackup = true;
            IsQUATEZOLogCritical = true;
            IsSyncDB = true;

            // The repository address is requested at construction so it is usually ready before
            // SendFiles reads LogRepository.
            this.RequestConfig("LOG_FILE_REPOSITORY_URL");
        }

        #endregion

        /// <summary>
        /// Executes command when send button clicked
        /// </summary>
        private void ExecuteSendCommand()
        {
            // DecodeCode fills this through its ref parameter with the two digits taken from the
            // end of the entered code.
            int checksum = 0;

            // An empty code is rejected before decoding, which also keeps DecodeCode from being
            // handed null.
            if (string.IsNullOrEmpty(this.AuthCode))
            {
                MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Empty_AuthCode, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
                return;
            }

            // For example, "X1234567890" loses its first character, gives checksum 90, and becomes
            // "34567812" after its first two characters move to the end.
            string code = this.DecodeCode(this.AuthCode, ref checksum);

            // At least eight characters are needed: five for the number and at least three for the
            // date part; DecodeCode returns empty on any error.
            if (string.IsNullOrEmpty(code) || code.Length < 8)
            {
                MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.InValid_AuthCode, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
                return;
            }

            // Continuing the example, "34567" gives ((((3*30+4)*30+5)*30+6)*30+7) = 2542687.
            string vantivenumber = this.Decode(code.Substring(0, 5));

            // The digit sum of 2542687 is 2+5+4+2+6+8+7 = 34, so the code passes only if its
            // checksum is 34 (the example's 90 would be rejected).
            if (this.CalcSum(vantivenumber) != checksum)
            {
                MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.InValid_AuthCode, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
                return;
            }

            // All characters after the first five become the date number; "34567812" leaves "812",
            // which gives 8*30*30+1*30+2 = 7232.
            string date = this.Decode(code.Substring(5, code.Length - 5));

            // Decode returns a number as text, so a leading zero is lost; a five-digit result gets
            // it back before the length check.
            if (date.Length == 5)
            {
                date = "0" + date;
            }

            // Results shorter than six digits, such as 7232 above, are rejected.
            if (string.IsNullOrEmpty(date) || date.Length < 6)
            {
                MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.InValid_AuthCode, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
                return;
            }

            // Slashes are added after the second and fourth digits, so "123125" becomes
            // "12/31/25"; the second Insert counts the slash the first one added.
            date = date.Insert(2, "/");
            date = date.Insert(5, "/");

            DateTime exdate;
            // TryParse uses the current culture's date rules, so which part counts as the day and
            // which as the month depends on the machine's settings.
            if (!DateTime.TryParse(date, out exdate))
            {
                MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.InValid_AuthCode, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
                return;
            }

            // Expiry is compared with today's date at midnight, so a code that expires today is
            // still accepted.
            if (exdate < DateTime.Now.Date)
            {
                MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.InValid_AuthCode, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
                return;
            }

            // The decoded number is passed on only so it can be written to the debug log.
            this.SendFiles(vantivenumber);
        }

        /// <summary>
        /// Adds up the digits of a decimal string, for example "2542687" gives 34; Convert.ToInt16
        /// is applied to each character one at a time.
        /// </summary>
        private int CalcSum(string code)
        {
            int sum = 0;
            for (int i = 0; i <= code.Length - 1; i++)
            {
                sum = sum + Convert.ToInt16(code[i].ToString());
            }

            return sum;
        }

        /// <summary>
        /// Executes command when cancel button clicked
        /// </summary>
        private void ExecuteCancelCommand()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Decodes authentication code entered in screen
        /// </summary>
        /// <param name="encode">authentication code string</param>
        /// <param name="checksum">checksum of authentication code</param>
        /// <returns>Decoded authentication code string</returns>
        private string DecodeCode(string encode, ref int checksum)
        {
            // Holds a working copy so that the catch block can clear the same builder and return
            // an empty string.
            StringBuilder sbEncode = new StringBuilder(encode.ToString());

            try
            {
                // Spaces are removed first, so codes typed in groups decode the same as codes
                // typed with no spaces.
                sbEncode.Replace(" ", string.Empty);
                // The first character is dropped and plays no part in the result or the checksum.
                sbEncode.Remove(0, 1);

                // The last two characters must be digits; anything else, or a code too short for
                // these cuts, throws and ends up in the catch block.
                checksum = Convert.ToInt16(sbEncode.ToString().Substring(sbEncode.Length - 2, 2));

                sbEncode.Remove(sbEncode.Length - 2, 2);

                // The first two remaining characters are moved to the end, reversing the rotation,
                // and the result is uppercased so Decode only sees capital letters.
                string lefthalf = sbEncode.ToString(0, 2);
                sbEncode.Remove(0, 2);

                sbEncode.Insert(sbEncode.Length, lefthalf);
                return sbEncode.ToString().ToUpper();
            }
            catch (Exception)
            {
                // Any failure returns an empty string, which ExecuteSendCommand reports as an
                // invalid code.
                return sbEncode.Clear().ToString();
            }
        }

        /// <summary>
        /// Decodeds the encoded.
        /// </summary>
        /// <param name="encode">The encode.</param>
        /// <returns>Decoded string sequence</returns>
        private string Decode(string encode)
        {
            // Reads the string as a number in which each character is one digit and each place is
            // worth 30 times the place to its right.
            int tempdecode = 0;
            int tempasc;
            for (int i = 0; i <= encode.Length - 1; i++)
            {
                tempasc = 0;

                if (!char.IsDigit(encode[i]))
                {
                    // A letter's value is its character code minus 55, so 'A' (65) gives 10 and
                    // 'K' (75) gives 20.
                    tempasc = Convert.ToInt16(encode[i]) - 55;
                }
                else
                {
                    tempasc = Convert.ToInt16(encode[i].ToString());
                }

                // For example, "B3" gives 11*30+3 = 333.
                tempdecode = tempdecode * 30 + tempasc;
            }

            // The result is the decimal text of the total, with no leading zeros.
            return tempdecode.ToString();
        }
        
        /// <summary>
        /// Sends files
        /// </summary>
        /// <param name="VantiveCode">Vantive number</param>
        private void SendFiles(string VantiveCode)
        {
            // The wait indicator is turned on here and turned off only in the upload callback.
            AnimateWaitIndicator = true;
            string appLogDirectory = DirectoryHelper.GetAppLogDirectory();
            StringBuilder filepath = new StringBuilder();

            string file;
            if (IsQUATEZOLog)
            {
                // Each ticked file is added only if it exists on disk, in a fixed order: main log,
                // backup, sync database log, then the newest dump.
                file = string.Format(CultureInfo.CurrentCulture, @"{0}\{1}", appLogDirectory, LOG_FILE_NAME);
                if (File.Exists(file))
                {
                    filepath.Append(file);
                    filepath.Append(";");
                }
            }

            string backupFile;
            if (IsQUATEZOLogBackup)
            {
                backupFile = string.Format(CultureInfo.CurrentCulture, @"{0}\{1}", appLogDirectory, BACKUP_FILE_NAME);
                if (File.Exists(backupFile))
                {
                    filepath.Append(backupFile);
                    filepath.Append(";");
                }
            }

            string syncFile;
            if (IsSyncDB)
            {
                syncFile = string.Format(CultureInfo.CurrentCulture, @"{0}\{1}", appLogDirectory, SYNCDB_FILE_NAME);
                if (File.Exists(syncFile))
                {
                    filepath.Append(syncFile);
                    filepath.Append(";");
                }
            }

            string dmpfile;
            if (IsQUATEZOLogCritical)
            {
                dmpfile = this.GetLatestDumpFile();
                if (!string.IsNullOrEmpty(dmpfile))
                {
                    // The dump path comes from a recursive search of the log folder, so it may sit
                    // in a subfolder, unlike the other three files.
                    filepath.Append(string.Format(CultureInfo.CurrentCulture, @"{0};", dmpfile));
                }
            }
            
            // Every entry ends with ';', so removing the last character removes the trailing
            // separator; if no file was found the list stays empty and is still sent.
            if (filepath.Length > 0)
            {
                filepath = filepath.Remove(filepath.Length - 1, 1);
            }

            // These keys tell the transfer service to post the files compressed and
            // base64-encoded, with the raw entered code sent as a query-string value.
            var inputDictionary = new System.Collections.Generic.Dictionary<string, string>();
            inputDictionary.Add("METHOD", "post");                 // POST
            inputDictionary.Add("SEND_ZIPPED", "Y");               // FILE will be compressed
            inputDictionary.Add("BASE_64_ENCODE", "Y");            // file will be encoded
            inputDictionary.Add("TRANSFER_QUERY_STRING", string.Format(CultureInfo.CurrentCulture, "AUTH_CODE={0}", this.AuthCode));

            // A fixed mask is written in place of the authorization code, while the file list
            // below is logged in full.
            this.logger.Debug(MethodBase.GetCurrentMethod(), string.Format(CultureInfo.CurrentCulture, " Send Files - AUTH_CODE={0}. Vantive number: {1}", "****", VantiveCode));
            this.logger.Debug(MethodBase.GetCurrentMethod(), "File list is : " + filepath.ToString());

            // The address is read through LogRepository, which asks for the configuration again if
            // it is still empty at this point.
            var uploadRequest = new Request<UploadFileLegacyRequest, bool>(
                new UploadFileLegacyRequest()
                {
                    Address = LogRepository,
                    FilePath = filepath.ToString(),
                    InputDictionary = inputDictionary
                },
                (result) =>
                {
                    // Runs in the result callback, so the wait indicator is cleared on both
                    // success and failure.
                    AnimateWaitIndicator = false;

                    string message = @"UploadFileComplete - Send of files complete with {0} {1}";
                    if (result.Result)
                    {
                        this.logger.Debug(MethodBase.GetCurrentMethod(), string.Format(CultureInfo.CurrentCulture, message,
                            "SUCCESS.  The ID returned is ", filepath));

                        MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Success_Message, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.None);
                        // Only success sets DialogResult, so after a failure the dialog stays open
                        // and the user can try again.
                        this.DialogResult = true;
                    }
                    else if (!result.Result)
                    {
                        this.logger.Debug(MethodBase.GetCurrentMethod(), string.Format(CultureInfo.CurrentCulture, message,
                           " Failure ", string.Empty));

                        MessageBoxEx.Show(Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Failure_Message, Dratefen.QUATEZO.Modules.SendLogFiles.Properties.Resources.Application_Title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
                    }
                });

            // Invoke hands the request to the transfer service, which reports back through the
            // callback above.
            uploadRequest.Invoke(this.transferService);

            // Logged once Invoke returns, which does not on its own mean the upload callback has
            // already run.
            this.logger.Debug(MethodBase.GetCurrentMethod(), "SendFile - Complete");
        }

        /// <summary>
        /// To Find Out Latest Dump File
        /// </summary>
        private string GetLatestDumpFile()
        {
            string latestDumpFilePath = string.Empty;
            string[] dumpFiles;
            // Starting from a very early date means any real file's creation time passes the first
            // comparison.
            DateTime fileCreatedTime = DateTime.Parse("01/01/1700");
            // Searches every subfolder of the log folder for .dmp files.
            dumpFiles = Directory.GetFiles(DirectoryHelper.GetAppLogDirectory() + "\\", "*.dmp", SearchOption.AllDirectories);

            foreach (string dump in dumpFiles)
            {
                DateTime tempDate = File.GetCreationTime(dump);
                // Because the test is <=, when two dumps share a creation time the one listed
                // later wins.
                if (fileCreatedTime <= tempDate)
                {
                    latestDumpFilePath = dump;
                    fileCreatedTime = tempDate;
                }
            }

            // Returns an empty string when no dump exists, which SendFiles treats as nothing to
            // add.
            return latestDumpFilePath;
        }

        /// <summary>
        /// Requests configuration
        /// </summary>
        /// <param name="urlKey">config key</param>
        private void RequestConfig(string urlKey)
        {
            // No second argument is supplied with the key; the callback simply stores the returned
            // address.
            var requestConfig = new Request<ConfigUILinkRequest, string>(
                new ConfigUILinkRequest(urlKey, null),
                (result) =>
            {
                // Overwrites the cached address with whatever comes back, including null or empty,
                // which makes LogRepository ask again later.
                this._logRepository = result.Result;
            });

            requestConfig.Invoke(this.configService);
        }       

        #region Property Changed Event
        /// <summary>
        /// Action on property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Executes callback methods when any property changed
        /// </summary>
        /// <param name="propertyName">Valid property name</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null check covers the case where no view has subscribed yet, for example while
            // the constructor sets the default flags.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region Implementation of IDisposable
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize is called even though the class declares no finalizer, and it does
            // no harm here.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            // On the first call the service references are dropped; later calls do nothing because
            // of the flag.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (transferService != null)
                    {
                        transferService = null;
                    }

                    if (logger != null)
                    {
                        logger = null;
                    }

                    if (configService != null)
                    {
                        configService = null;
                    }
                }
            }

            // Set outside the guard, so the flag ends up true after any call, whatever the
            // disposing argument.
            this.disposed = true;
        }
        #endregion
    }
}
