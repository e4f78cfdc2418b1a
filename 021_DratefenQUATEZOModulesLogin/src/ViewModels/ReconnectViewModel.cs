/*
 * Drives a reconnect prompt that re-authenticates the user already recorded in the session, asking
 * only for a PIN. The login command checks the PIN locally (not blank, 6 to 12 characters after
 * trimming), finds the entry with the session's user name in the user-auth service's list, and
 * sends a UserLogin request to the login service with OnLoginComplete as its callback. The wait
 * indicator is raised at the start of an attempt and lowered on each error path and in the
 * callback. Success sets DialogResult to true, a failure shows a message chosen from the session's
 * login state, and Cancel sets DialogResult to false. The same PIN rules feed the view's
 * validation through IDataErrorInfo.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Properties;
using Dratefen.QUATEZO.Modules.Login.Services;

using Tellevex.Kali.Common.Abstractions;

using MvvmFoundation.Wpf;


namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
    /// <summary>
    /// Reconnect during connection failover view model
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ReconnectViewModel : ObservableObject, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// User Authentication Service
        /// </summary>
        private IUserAuthService _userAuthService;

        /// <summary>
        /// LoginService
        /// </summary>
        private ILoginService _loginService;

        /// <summary>
        /// session service 
        /// </summary>
        private ISessionService _sessionService;

        /// <summary>
        /// logger
        /// </summary>
        private ILogger _logger = null;

        /// <summary>
        /// is disposed
        /// </summary>
        private bool disposed;

        /// <summary>
        /// True after a successful login, false after Cancel, null until either happens.
        /// </summary>
        private bool? dialogResult;

        /// <summary>
        ///  busy indicator value.
        /// </summary>
        private bool _animateWaitIndicator;

        /// <summary>
        /// Initializes a new instance of the ReconnectViewModel class.
        /// </summary>
        [ImportingConstructor]
        public ReconnectViewModel(IUserAuthService userAuthService, ILoginService loginService,
            ISessionService sessionService, ILogger logger)
        {
            // Kept until Dispose, which sets these three service references back to null.
            _userAuthService = userAuthService;
            _loginService = loginService;
            _sessionService = sessionService;
            _logger = logger;

            LoginCommand = new RelayCommand(ExecuteLoginCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);

            // The user is fixed here from the session; sessionService and its CurrentUser must be
            // non-null, and the name is not refreshed afterwards.
            CurrentUser = sessionService.CurrentUser.UserName;
        }

        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// Compared by exact string equality against each entry's UserName when logging in.
        /// </summary>
        public string CurrentUser { get; set; }

        /// <summary>
        /// Gets or sets the user pin.
        /// </summary>
        /// <value>The user pin.</value>
        public string UserPin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [animate wait indicator].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [animate wait indicator]; otherwise, <c>false</c>.
        /// </value>
        public bool AnimateWaitIndicator
        {
            get
            {
                return _animateWaitIndicator;
            }
            set
            {
                // Notifies only on a real change, so repeated false assignments from the error
                // paths raise no extra events.
                if (value != _animateWaitIndicator)
                {
                    _animateWaitIndicator = value;
                    RaisePropertyChanged("AnimateWaitIndicator");
                }
            }
        }

        /// <summary>
        /// Gets or sets the login command.
        /// </summary>
        /// <value>The login command.</value>
        public ICommand LoginCommand { get; set; }

        /// <summary>
        /// Gets or sets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public ICommand CancelCommand { get; set; }


        /// <summary>
        /// Executes the login command.
        /// </summary>
        private void ExecuteLoginCommand()
        {
            try
            {
                // Set before validation, so each failed check below must clear it again; ShowError
                // does that.
                AnimateWaitIndicator = true;

                // Null, empty or whitespace-only PINs stop here under the "Password Error"
                // caption, before the length rule is reached.
                if (string.IsNullOrWhiteSpace(UserPin))
                {
                    ShowError(Resources.Invalid_Pin, "Password Error");
                    return;
                }
                else
                {
                    // Length is checked on the trimmed PIN, but the untrimmed UserPin is what gets
                    // sent; for example " 123456 " passes as six characters and is sent with its
                    // spaces.
                    if (!ValidData("UserPin"))
                    {
                        ShowError(Resources.Invalid_Pin, "Login Error");
                        return;
                    }
                }

                // The list is read again on each attempt rather than cached.
                var users = _userAuthService.UserInformationList;
                // First() throws when no entry has this user name. That exception reaches the
                // catch below, which logs it and shows the error.
                var user = users.Where(details => details.UserName == CurrentUser).First();
                var userLogin = new UserLogin();
                userLogin.UserInfo = user;
                userLogin.UserPin = UserPin;
                // Only OnLoginComplete sets DialogResult to true; this method never does.
                var request = new Request<UserLogin, bool>(userLogin, OnLoginComplete);
                request.Invoke(_loginService);

            }
            catch (Exception ex)
            {
                // Any exception, from the user lookup or from invoking the login service, is
                // logged against this method and reported with a generic connection message.
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
                ShowError("Unable to connect. Please try again later.", "Login Error");
            }
        }

        /// <summary>
        /// Executes the cancel command.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            // Clears the typed PIN without notifying the view, because UserPin is a plain
            // auto-property.
            UserPin = "";
            AnimateWaitIndicator = false;
            // Signals that the reconnect was abandoned; nothing here stops a login request already
            // sent.
            DialogResult = false;
        }

        /// <summary>
        /// Shows error message box to user
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="caption">error title</param>
        private void ShowError(string message, string caption)
        {
            // Stops the indicator first so each error message appears with the indicator already
            // stopped.
            AnimateWaitIndicator = false;
            MessageBoxEx.Show(message, caption, 
                System.Windows.MessageBoxButton.OK, 
                System.Windows.MessageBoxImage.Warning, 
                System.Windows.MessageBoxResult.None);
        }

        /// <summary>
        /// Valid property
        /// </summary>
        /// <param name="propertyname"></param>
        /// <returns></returns>
        private bool ValidData(string propertyname)
        {
            bool isValid = true;

            // Only UserPin has a rule; any other property name counts as valid. Callers check
            // UserPin for null first, because Trim on a null PIN would throw.
            if (propertyname.Equals("UserPin"))
            {
                isValid = this.ValidatePin(UserPin.Trim());
            }

            return isValid;
        }

        /// <summary>
        /// Validates the pin.
        /// </summary>
        /// <param name="pin">The pin.</param>
        /// <returns>True or False</returns>
        private bool ValidatePin(string pin)
        {
            if (!string.IsNullOrEmpty(pin))
            {
                // Inclusive range 6 to 12: "12345" (5 characters) and any 13-character PIN fail,
                // while "123456" and any 12-character PIN pass.
                if (pin.Length < 6 || pin.Length > 12)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// On Login Complete
        /// </summary>
        /// <param name="result"></param>
        private void OnLoginComplete(Response<bool> result)
        {
            // Cleared for both outcomes before anything else.
            AnimateWaitIndicator = false;

            if (result.Result)
            {
                DialogResult = true;
            }
            else
            {
                // The failure reason comes from the session service, not from the response; after
                // Dispose the service is null and a failed login shows no message.
                if (_sessionService != null)
                {
                    var state = _sessionService.UserLoginState;
                    switch (state)
                    {
                        // InvalidUser and InvalidAccountNo show the same incorrect-credentials
                        // text with a warning icon.
                        case UserLoginStatus.InvalidUser:
                            {

                            string caption = "Login Error";

                            MessageBoxEx.Show("The User Name and PIN combination supplied is incorrect.", 
                                caption, 
                                System.Windows.MessageBoxButton.OK, 
                                System.Windows.MessageBoxImage.Warning, 
                                System.Windows.MessageBoxResult.None);
                            }
                            break;
                        // An out-of-date client gets an error icon and install instructions; as on
                        // every failure path, DialogResult is left unchanged.
                        case UserLoginStatus.VersionOutOfDate:
                            {
                                string message = "This version of Active Trader Pro is no longer supported.\nYou must download and install the latest version of Active Trader Pro.\nPlease start a web browser and navigate to: http://www.tradingdesk.example/quatezo\nthen click on the Download button and open the installer.\nPlease exit Active Trader Pro before installing.";

                                string caption = "Login Error";

                                MessageBoxEx.Show(message, 
                                    caption, 
                                    System.Windows.MessageBoxButton.OK, 
                                    System.Windows.MessageBoxImage.Error, 
                                    System.Windows.MessageBoxResult.None);
                                break;
                            }
                        case UserLoginStatus.InvalidAccountNo:
                            {
                                string message = "The User Name and PIN combination supplied is incorrect.";

                                string caption = "Login Error";

                                MessageBoxEx.Show(message, 
                                    caption, 
                                    System.Windows.MessageBoxButton.OK, 
                                    System.Windows.MessageBoxImage.Warning, 
                                    System.Windows.MessageBoxResult.None);
                            }
                            break;
                        case UserLoginStatus.Fail:
                            {
                                string message = "Unable to connect. Please try again later.";

                                string caption = "Login Error";

                                MessageBoxEx.Show(message, 
                                    caption, 
                                    System.Windows.MessageBoxButton.OK, 
                                    System.Windows.MessageBoxImage.Error, 
                                    System.Windows.MessageBoxResult.None);
                            }
                            break;
                        case UserLoginStatus.CertificateInvalid:
                            {
                                string message = "Unable to connect. The security certificates on the server to which you are attempting to connect are not valid. Please contact Dratefen Support immediately.";

                                string caption = "Login Error";

                                MessageBoxEx.Show(message, 
                                    caption, 
                                    System.Windows.MessageBoxButton.OK, 
                                    System.Windows.MessageBoxImage.Error, 
                                    System.Windows.MessageBoxResult.None);
                            }
                            break;
                        // A locked PIN is shown with an information icon rather than a warning or
                        // error icon.
                        case UserLoginStatus.PinLocked:
                            {
                            string message = "For your protection we have restricted access to your accounts because the\n" +
                                "number of errors made in entering your PIN has exceeded our limit.\n" +
                                "You can clear and re-establish your PIN online or contact a Dratefen Representative\n" +
                                "at 800-555-0100 seven days a week, 24 hours a day.\n" +
                                "\n" +
                                "If you are an Annuities only customer, please contact an Annuities Representative.";
                            string caption = "Login Error";

                            MessageBoxEx.Show(message, 
                                caption, 
                                System.Windows.MessageBoxButton.OK, 
                                System.Windows.MessageBoxImage.Information, 
                                System.Windows.MessageBoxResult.None);
                            }
                            break;
                        // Any other login state shows no message, so the user only sees the
                        // indicator stop.
                        default:
                            break;
                    }
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only the three service references are dropped; the logger is kept, so a later
                // login attempt that fails on a null service can still be logged in the catch
                // block.
                if (disposing)
                {
                   _userAuthService = null;
                   _loginService = null;
                   _sessionService = null;
                }
            }

            // Set on every call, so repeat calls change nothing else.
            this.disposed = true;
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Error
        /// </summary>
        public string Error
        {
            get
            {
                // No object-level error is ever reported; validation is per property, through the
                // indexer.
                return string.Empty;
            }
        }

        /// <summary>
        /// On this property will check validations
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public string this[string propertyName]
        {
            get
            {
                string validationMessage = null;

                // A null return means valid, so any property name other than UserPin is always
                // valid.
                if (propertyName == "UserPin")
                {
                    // Null or empty is handled here, before ValidData, which would throw on Trim
                    // of a null PIN; a whitespace-only PIN passes this test and then fails in
                    // ValidatePin once trimmed to empty.
                    if (string.IsNullOrEmpty(UserPin))
                    {
                        validationMessage = Resources.Invalid_Pin;
                    }
                    else
                    {
                        if (!ValidData(propertyName))
                        {
                            validationMessage = Resources.Invalid_Pin;
                        }
                    }
                }

                return validationMessage;
            }
        }


        #endregion

    }
}
