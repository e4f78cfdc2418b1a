/*
 * Drives the login window: it either signs an existing local user in or registers a new one, and
 * it manages that user's optional local password. Commands bound to the view validate input, then
 * chain Request objects through the user-auth and login services, where each step is started from
 * the previous step's callback, and the login chains end in OnLoginComplete, which closes the
 * window or reports the failure. Field validation is split in two. Property setters raise one-shot
 * invalid flags, and the IDataErrorInfo indexer reports and clears those flags, but only after a
 * failed submit has turned on EnableValidation. State switches between login and add-user modes
 * and resizes ParentWnd through WindowTitle, so ParentWnd must be assigned before the view reads
 * that title.
 */
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Enum;
using Dratefen.QUATEZO.Modules.Login.Properties;
using Dratefen.QUATEZO.Modules.Login.Services;
using Dratefen.QUATEZO.Modules.Login.Views;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Util;
using MvvmFoundation.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;

namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
    /// <summary>
    /// The NonShared creation policy gives each MEF import its own instance, so field state such as
    /// the one-shot flags is never shared between windows.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class LoginViewModel : IToolWindow, IActivate, INotifyPropertyChanged, IDataErrorInfo
    {
        private const int LoginTabID = 0;
        /// <summary>
        /// Compared with LocalContext.TabIndex in ActivatePane to set IsChangeUser.
        /// </summary>
        private const int ChangeUserTabID = 1;
        private bool defaultUser = false;
        private bool hasPasswordField;
        private string selectedUser;
        private string userPinField;
        private LoginWindowState state;
        private ILoginService loginService = null;
        private IUserAuthService userAuthService = null;
        private ISessionService _sessionService = null;
        private ILogger logger = null;
        /// <summary>
        /// One-shot flags. The matching property setter or a failed server check sets each one, and
        /// the indexer clears it after reporting the error once, so a stale rejection shows for a
        /// single validation pass only.
        /// </summary>
        private bool isInvalidPin = false;
        private bool isInvalidSSN = false;
        private bool isInvalidUserName = false;
        /// <summary>
        /// Selects which character test HasOnlyValidCharacters applies to each character.
        /// </summary>
        enum SearchType
        {
            Numeric,
            Alphanumeric
        };
        /// <summary>
        /// Always empty, so the view gets no object-level error, and every message comes per
        /// property through the indexer.
        /// </summary>
        public string Error
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Gate for the indexer: while false, no property reports an error, so an untouched form
        /// shows no error marks. A failed submit sets it true, and changing user, opening the
        /// add-user form or canceling sets it back to false.
        /// </summary>
        bool EnableValidation = false;
        /// <summary>
        /// Only UserPin and NewSSN have format rules here, and any other name counts as valid. Both
        /// values are trimmed before checking, so they must not be null when this runs.
        /// </summary>
        private bool ValidData(string propertyname)
        {
            if (propertyname.Equals("UserPin"))
            {
                return ValidatePin(UserPin.Trim());
            }
            else if (propertyname.Equals("NewSSN"))
            {
                return ValidateSSN(NewSSN.Trim());
            }
            return true;
        }

        /// <summary>
        /// Accepts a PIN of 6 to 12 characters inclusive, of any kind, and rejects null or empty.
        /// For example, "12345" fails at length 5, "123456" passes, and a 13-character value fails.
        /// </summary>
        private bool ValidatePin(string pin)
        {
             if (!string.IsNullOrEmpty(pin))
             {
                if (pin.Length < 6 || pin.Length > 12)
                    return false;                                  
               return true;
            }
            return false;
        }
        /// <summary>
        /// Hyphens are removed before the length checks. "123-45-6789" becomes "123456789", nine
        /// digits, and passes at once. Any other value must be 6 to 15 characters long without
        /// hyphens and made only of letters or digits, so "AB12CD" passes and "AB12" fails on
        /// length.
        /// </summary>
        private bool ValidateSSN(string ssn)
        {
            string noHyphen = string.Empty;
            if (!string.IsNullOrEmpty(ssn))
            {
                noHyphen = ssn.Trim().Replace("-", string.Empty);
                if (noHyphen.Length == 9 && HasOnlyValidCharacters(noHyphen, SearchType.Numeric))
                    return true;
                if (noHyphen.Length < 6 || noHyphen.Length > 15)
                    return false;
                if (!HasOnlyValidCharacters(ssn, SearchType.Alphanumeric))
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false at the first character that fails the chosen test, and true for an empty
        /// string. char.IsNumber accepts any Unicode numeric character, not only 0 to 9.
        /// </summary>
        private bool HasOnlyValidCharacters(String data, SearchType type)
        {
            for (int i = 0; i <= data.Length - 1; i++)
            {
                switch (type)
                {
                    case SearchType.Numeric:
                        if (!char.IsNumber(data[i]))
                            return false;
                        break;
                    case SearchType.Alphanumeric:
                        if (!char.IsLetterOrDigit(data[i]))
                            return false;
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// WPF queries this for a bound property when that property raises PropertyChanged. Only
        /// the fields of the current mode are checked: Login checks UserPin and Password, and
        /// AddUser checks NewSSN, UserPin and NewUserName. Reading a set flag clears it, so the
        /// next query of the same property shows no error unless its setter has run again in
        /// between.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string result = null;
                // Reset on every query, so IsValid reflects only the property queried last.
                IsValid = true;
                if (State == LoginWindowState.Login)
                {
                    if (EnableValidation == true)
                    {
                        if (propertyName == "UserPin" && string.IsNullOrEmpty(UserPin))
                        {
                            IsValid = false;
                            result = Resources.Invalid_Pin;
                        }
                        // A non-empty PIN is checked for length first. Only when the length passes
                        // does the flag, set by the setter or by a rejected login, decide the
                        // error.
                        if (propertyName == "UserPin" && (!string.IsNullOrEmpty(UserPin)))
                        {
                            if (!ValidData(propertyName))
                            {
                                IsValid = false;
                                result = Resources.Invalid_Pin;
                            }
                            else if (isInvalidPin)
                            {
                                IsValid = false;
                                result = Resources.Invalid_Pin;
                                isInvalidPin = false;
                            }
                        }
                        // isInvalidPassword is set by the Password setter whenever LoginHelper
                        // rejects the value, and it is cleared here after one report.
                        if (propertyName == "Password" && string.IsNullOrEmpty(Password))
                        {
                            IsValid = false;
                            result = Resources.InValid_Password;
                        }
                        else if (propertyName == "Password" && isInvalidPassword)
                        {
                            IsValid = false;
                            result = Resources.InValid_Password;
                            isInvalidPassword = false;
                        }
                    }
                }
                else if (state == LoginWindowState.AddUser)
                {
                    if (EnableValidation == true)
                    {
                        // Only emptiness and the flag are checked here. The flag carries the
                        // ValidateSSN result from the NewSSN setter.
                        if (propertyName == "NewSSN" && string.IsNullOrEmpty(NewSSN))
                        {
                            IsValid = false;
                            result = Resources.Invalid_SSN;
                        }
                        else if (propertyName == "NewSSN" && isInvalidSSN)
                        {
                            IsValid = false;
                            result = Resources.Invalid_SSN;
                            isInvalidSSN = false;
                        }
                        if (propertyName == "UserPin" && string.IsNullOrEmpty(UserPin))
                        {
                            IsValid = false;
                            result = Resources.Invalid_Pin;
                        }
                        if (propertyName == "UserPin" && (!string.IsNullOrEmpty(UserPin)))
                        {
                            if (!ValidData(propertyName))
                            {
                                IsValid = false;
                                result = Resources.Invalid_Pin;
                            }
                            else if (isInvalidPin)
                            {
                                IsValid = false;
                                result = Resources.Invalid_Pin;
                                isInvalidPin = false;
                            }
                        }
                        // ExecuteLoginCommand also raises isInvalidUserName for a duplicate name,
                        // so this branch reports Invalid_UserName for that case too.
                        if (propertyName == "NewUserName" && string.IsNullOrEmpty(NewUserName))
                        {
                            IsValid = false;
                            result = Resources.Invalid_UserName;
                        }
                        else if (propertyName == "NewUserName" && isInvalidUserName)
                        {
                            IsValid = false;
                            result = Resources.Invalid_UserName;
                            isInvalidUserName = false;
                        }
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Written by each indexer read, not by the setters.
        /// </summary>
        private bool IsValid
        {
            get;
            set;
        }
        /// <summary>
        /// MEF supplies the services. The window opens in AddUser mode when the service lists no
        /// users, since there is nobody to log in as. Otherwise it opens in Login mode with the
        /// service's default user preselected.
        /// </summary>
        [ImportingConstructor]
        public LoginViewModel(IUserAuthService userAuthService, ILoginService loginService, ISessionService sessionService, ILogger logger)
        {
            this.userAuthService = userAuthService;
            this.loginService = loginService;
            this._sessionService = sessionService;
            this.logger = logger;
            LoginCommand = new RelayCommand(ExecuteLoginCommand);
            AddUserCommand = new RelayCommand(ExecuteAddUserCommand);
            ChangePasswordCommand = new RelayCommand(ExecuteChangePasswordCommand);
            CreatePasswordCommand = new RelayCommand(ExecuteCreatePasswordCommand);
            RemovePasswordCommand = new RelayCommand(ExecuteRemovePasswordCommand);
            HintCommand = new RelayCommand<string>(ExecuteHintCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);
            // When a default user exists, this runs the SelectedUser setter's side effects already
            // in the constructor. These include computing HasPassword and queuing the clearing of
            // PIN and password on DispatcherHelper.UIDispatcher, so that dispatcher must be
            // available by now.
            SelectedUser = userAuthService.DefaultUser;
            // PropertyChanged has no subscribers yet at this point, so the window size set through
            // WindowTitle takes effect only when the view first reads that property.
            State = Users.Count == 0 ? LoginWindowState.AddUser : LoginWindowState.Login;
            IsButtonEnabled = true;
            isInvalidPin = false;
            isInvalidSSN = false;
            isInvalidUserName = false;
            EnableValidation = false;
            isInvalidPassword = false;
        }

        /// <summary>
        /// Must be set before WindowTitle is read and before any path that sets DialogResult and
        /// closes the window.
        /// </summary>
        public Window ParentWnd { get; set; }

        /// <summary>
        /// Changing mode clears the add-user name, SSN and hint, and it raises WindowTitle so the
        /// view re-reads the title and the window is resized. Assigning the current mode again does
        /// nothing.
        /// </summary>
        public LoginWindowState State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    state = value;
                    NewUserName = "";
                    NewSSN = "";
                    PasswordHint = "";
                    OnPropertyChanged("WindowTitle");
                    OnPropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// This getter has side effects: it sizes and centers ParentWnd for the mode, 368 by 230
        /// for login and 362 by 390 for the taller add-user form. Any mode other than Login gets
        /// the add-user title and size.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                if (LoginWindowState.Login.Equals(State))
                {
                    ParentWnd.Height = 230;
                    ParentWnd.Width = 368;
                    ParentWnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    return "Dratefen Active Trader Pro - Login";
                }

                ParentWnd.Height = 390;
                ParentWnd.Width = 362;
                ParentWnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                return "Add User";
            }
        }
        /// <summary>
        /// Read from the service on every access, not cached, so the count in ExecuteCancelCommand
        /// includes users added during this session.
        /// </summary>
        public IList<string> Users
        {
            get { return userAuthService.UserList; }
        }

        public string SelectedUser
        {
            get { return selectedUser; }
            // Switching user refreshes DefaultUser and HasPassword, turns validation off, and
            // clears PIN and password. The clearing is queued with BeginInvoke, so it runs as a
            // later dispatcher operation rather than inside this setter.
            set
            {
                if (value != selectedUser)
                {
                    selectedUser = value;
                    OnPropertyChanged("SelectedUser");
                    OnPropertyChanged("DefaultUser");
                    ValidateHasPassword();
                    EnableValidation = false;
                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                    {
                        UserPin = "";
                        Password = "";
                    }));
                }
            }
        }

        public bool DefaultUser
        {
            // The value shown comes from the service, not from the cached field. The field only
            // records the last value set.
            get
            {
                string defaultUserName = userAuthService.DefaultUser;
                return !string.IsNullOrEmpty(defaultUserName) && defaultUserName.Equals(SelectedUser);
            }
            set
            {
                // The comparison uses the computed getter, so setting the value it already reports
                // does nothing. Otherwise the service's default user is written as SelectedUser
                // and the view is told to re-read the checkbox.
                if (value != DefaultUser)
                {
                    defaultUser = value;
                    userAuthService.DefaultUser = SelectedUser;
                    OnPropertyChanged("DefaultUser");
                }
            }
        }

        public string UserPin
        {
            get
            {
                return userPinField;
            }
            set
            {
                // The value is stored before validation so that ValidData reads the new text.
                // PropertyChanged is raised even when the value is unchanged. Submit code relies
                // on this when it assigns UserPin to itself so that the view re-queries the
                // indexer.
                userPinField = value;
                if (!ValidData("UserPin"))
                {
                    isInvalidPin = true;
                }
                OnPropertyChanged("UserPin");
            }
        }
        public string NewSSN
        {
            get
            {
                return newSSNField;
            }
            set
            {
                // Same pattern as UserPin: a failed ValidateSSN sets isInvalidSSN, and
                // PropertyChanged is always raised.
                newSSNField = value;
                if (!ValidData("NewSSN"))
                {
                    isInvalidSSN = true;
                }
                OnPropertyChanged("NewSSN");
            }
        }

        public string NewUserName
        {
            get { return newUserNameField; }
            set
            {
                // Only an empty or null name marks the field invalid here, and duplicate names are
                // caught on submit.
                newUserNameField = value;
                if (string.IsNullOrEmpty(value))
                    isInvalidUserName = true;
                OnPropertyChanged("NewUserName");
            }
        }

        private string newSSNField;
        private string newUserNameField;

        /// <summary>
        /// One-shot flag like isInvalidPin, set by the Password setter and cleared by the indexer
        /// or by the constructor.
        /// </summary>
        private bool isInvalidPassword = false;

        public string Password
        {
            get { return passwordField; }
            set
            {
                // LoginHelper.IsValidPassword decides the flag. As with UserPin, assigning the
                // same value again re-raises PropertyChanged.
                passwordField = value;
                if (!LoginHelper.IsValidPassword(value))
                {
                    isInvalidPassword = true;
                }
                OnPropertyChanged("Password");
            }
        }

        public string ReEnterPassword
        {
            get { return reEnterPasswordField; }
            set
            {
                reEnterPasswordField = value;
                OnPropertyChanged("ReEnterPassword");
            }
        }

        /// <summary>
        /// Cleared together with the new user's name and SSN whenever State changes.
        /// </summary>
        public string PasswordHint
        {
            get { return passwordHintField; }
            set
            {
                passwordHintField = value;
                OnPropertyChanged("PasswordHint");
            }
        }
        /// <summary>
        /// Maintained by ValidateHasPassword. In login mode it decides whether the entered password
        /// is checked before any request is sent.
        /// </summary>
        public bool HasPassword
        {
            get
            {
                return hasPasswordField;
            }
            set
            {
                if (value != hasPasswordField)
                {
                    hasPasswordField = value;
                    OnPropertyChanged("HasPassword");
                }
            }
        }
        /// <summary>
        /// Buttons are disabled while a request chain runs. ShowError, the exception handler,
        /// DataEngineFailed, the add-user data engine failure and OnLoginComplete set this back to
        /// false.
        /// </summary>
        public bool AnimateWaitIndicator
        {
            get { return _animateWaitIndicator; }
            set
            {
                if (value != _animateWaitIndicator)
                {
                    _animateWaitIndicator = value;
                    IsButtonEnabled = !_animateWaitIndicator;
                    OnPropertyChanged("AnimateWaitIndicator");
                }
            }
        }

        /// <summary>
        /// Starts true in the constructor and afterwards follows AnimateWaitIndicator inversely.
        /// </summary>
        public bool IsButtonEnabled
        {
            get { return _isButtonEnabled; }
            set
            {
                if (value != _isButtonEnabled)
                {
                    _isButtonEnabled = value;
                    OnPropertyChanged("IsButtonEnabled");
                }
            }
        }
        private string passwordField;
        private string reEnterPasswordField;
        private string passwordHintField;
        private bool _animateWaitIndicator;
        private bool _isButtonEnabled;
        /// <summary>
        /// Takes the hint of the first record whose UserName matches SelectedUser, and gives false
        /// when there is no such record or its hint is empty. The value is computed on each read,
        /// and ValidateHasPassword tells the view to re-read it only when the user has a password.
        /// </summary>
        public bool IsHintEnabled
        {
            get
            {
                if (!string.IsNullOrEmpty(SelectedUser))
                {
                    string hint = userAuthService.UserInformationList.Where(details => details.UserName == SelectedUser).Select(details => details.Hint).FirstOrDefault();
                    return !string.IsNullOrEmpty(hint);
                }
                return false;
            }
        }

        public ICommand LoginCommand { get; set; }

        /// <summary>
        /// Serves both modes. In AddUser mode it validates SSN, PIN, name, uniqueness and the
        /// optional password, then sends AddUser to the auth service. Its callback starts the data
        /// engine for the new user, and that callback logs in with the PIN. In Login mode it checks
        /// the PIN and, for a user with a password, that password, then sends Logout, the data
        /// engine request and the login in turn. Early validation failures return through
        /// ShowError.
        /// </summary>
        private void ExecuteLoginCommand()
        {
            // Drops any pending login rejection so that an old one does not resurface at the next
            // error query.
            isInvalidPin = false;
            var errorCaption = "Add New User Error";
            try
            {
                
                AnimateWaitIndicator = true;
                if (State == LoginWindowState.AddUser)
                {
                    if (string.IsNullOrEmpty(NewSSN))
                    {
                        // Validation is enabled before the field is reassigned, so the setter's
                        // PropertyChanged reaches an active indexer and the field shows the error
                        // as well as the dialog.
                        EnableValidation = true;
                        NewSSN = "";
                        ShowError(Resources.Invalid_SSNOrCustomerId, errorCaption);
                        return;
                    }
                    else
                    {
                        var isValidSSN = ValidData("NewSSN");
                        if (!isValidSSN)
                        {
                            EnableValidation = true;
                            // The self-assignment re-runs the setter, which sets isInvalidSSN from
                            // ValidateSSN and raises PropertyChanged.
                            NewSSN = NewSSN;
                            ShowError(Resources.Invalid_SSNOrCustomerId, errorCaption);
                            return;
                        }
                    }

                    if (string.IsNullOrEmpty(UserPin))
                    {
                        UserPin = "";
                        ShowError(Resources.Invalid_Pin, errorCaption);
                        return;
                    }
                    else
                    {
                        var isValidPin = ValidData("UserPin");
                        if (!isValidPin)
                        {
                            // The self-assignment re-runs the setter so that isInvalidPin is set
                            // again and the view re-queries the field.
                            UserPin = UserPin;
                            ShowError(Resources.Invalid_Pin, errorCaption);
                            return;
                        }
                    }

                    if (string.IsNullOrEmpty(NewUserName))
                    {
                        EnableValidation = true;
                        NewUserName = "";
                        ShowError(Resources.Invalid_UserName, errorCaption);
                        return;
                    }
                    if (userAuthService.UserList.Contains(NewUserName))
                    {
                        EnableValidation = true;
                        // The setter marks only empty names, so the flag is set directly and
                        // NewUserName is raised to make the indexer report the field.
                        isInvalidUserName = true;
                        OnPropertyChanged("NewUserName");
                        ShowError(Resources.Duplicate_Username, errorCaption);
                        return;
                    }

                    // The password is optional, and the checks run only when either box has text.
                    // For example, with both boxes empty the user is added without a password and
                    // with no hint check.
                    if (!(string.IsNullOrEmpty(Password) && (string.IsNullOrEmpty(ReEnterPassword))))
                    {
                        var passwordStatus = LoginHelper.ValidatePassword(Password, ReEnterPassword, NewUserName, UserPin, NewSSN);
                        if (passwordStatus != PasswordStatus.VALID)
                        {
                            ShowError(LoginHelper.GetPasswordErrorMessage(passwordStatus), errorCaption);
                            // After a rejected password both boxes are cleared but the hint is
                            // kept.
                            Password = "";
                            ReEnterPassword = "";
                            return;
                        }
                        if (passwordStatus == PasswordStatus.VALID)
                        {
                            // The hint is checked against the accepted password only after that
                            // password is valid.
                            var hintStatus = LoginHelper.ValidateHint(Password, PasswordHint);
                            if (hintStatus != PasswordStatus.VALID)
                            {
                                ShowError(LoginHelper.GetPasswordErrorMessage(hintStatus), errorCaption);
                                return;
                            }
                        }
                    }

                    // CurrentUser is an empty User because nobody is signed in while a user is
                    // being added.
                    var request = new UserDetailRequest
                    {
                        Action = UserAction.AddUser,
                        CurrentUser = new User(),
                        NewUser = new User
                        {
                            Name = NewUserName,
                            SSN = NewSSN,
                            Password = Password,
                            Hint = PasswordHint
                        }
                    };

                    // Runs when the auth service answers. A Custom error code shows the service's
                    // own message, and any other code is treated as success and continues the
                    // chain.
                    var serviceRequest = new Request<UserDetailRequest, LoginValidation>(request, (result) =>
                    {
                        if (result.Result.Errorcode == LoginErrorType.Custom)
                        {
                            ShowError(result.Result.CustomError, "Add New User Error");
                        }
                        else
                        {
                            // First() throws InvalidOperationException if the service does not yet
                            // list the new user.
                            var addedUser = userAuthService.UserInformationList.Where(details => details.UserName == NewUserName).First();
                            // The new user's password doubles as the data engine's file password,
                            // and it is empty when no password was chosen.
                            var dataEngineRequest = new Request<UserDB, bool>(new UserDB { UserInfo = addedUser, FilePassword = Password }, (dataEngineResult) =>
                            {
                                if (dataEngineResult.Result)
                                {
                                    //When a new user is added the Selected User should be highlighted
                                    SelectedUser = addedUser.UserName;
                                    // The login step uses the PIN entered in the form, and
                                    // OnLoginComplete receives its result.
                                    var dataRequest = new Request<UserLogin, bool>(new UserLogin { UserInfo = addedUser, UserPin = UserPin }, OnLoginComplete);
                                    dataRequest.Invoke(loginService);
                                }
                                else
                                {
                                    // Unlike DataEngineFailed in login mode, this failure logs the
                                    // result and leaves the window open.
                                    AnimateWaitIndicator = false;
                                    logger.Error(MethodBase.GetCurrentMethod(), "Data Engine Initialiation Failed with result: " + dataEngineResult.Result);
                                    MessageBoxEx.Show("Data Engine Initialiation Failed", "Login Status", MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                            });
                            dataEngineRequest.Invoke(loginService);
                        }
                    });
                    serviceRequest.Invoke(userAuthService);
                }
                else
                {
                    // In login mode the PIN is the only field that is always required.
                    if (string.IsNullOrEmpty(UserPin))
                    {
                        EnableValidation = true;
                        UserPin = "";
                        ShowError(Resources.Invalid_Pin, "Password Error");

                        return;
                    }
                    else
                    {
                        var isValidPin = ValidData("UserPin");
                        if (!isValidPin)
                        {
                            EnableValidation = true;
                            UserPin = UserPin;
                            ShowError(Resources.Invalid_Pin, "Login Error");
                            return;
                        }
                    }                   
                    if (HasPassword)
                    {
                        // An entered password is checked locally through ValidateUser before any
                        // request is sent, and an empty one is rejected outright.
                        if (string.IsNullOrEmpty(Password) || !userAuthService.ValidateUser(SelectedUser, Password))
                        {
                            EnableValidation = true;
                            // The self-assignment re-runs the setter, which sets isInvalidPassword
                            // when LoginHelper rejects the value, and raises PropertyChanged for
                            // the now-enabled indexer.
                            Password = Password;
                            ShowError(Resources.Incorrect_Password, "Password Error");                            
                            return;
                        }
                    }
                    // First() throws if SelectedUser has no record. That throw happens
                    // synchronously here, so the catch below shows it.
                    var userInfo = userAuthService.UserInformationList.Where(details => details.UserName == SelectedUser).First();
                    // Any current session is logged out before the data engine starts for this
                    // user. The callback continues only when the response and both services are
                    // present, so after Deactivate has cleared the services the chain stops
                    // without a message.
                    var logoutRequest = new Request<UserAction, bool>(UserAction.Logout, (result) =>
                    {
                        if (result != null && userAuthService != null && loginService != null && userInfo != null)
                        {
                            // The entered password serves as the file password for the user's data
                            // store.
                            var request = new Request<UserDB, bool>(new UserDB { UserInfo = userInfo, FilePassword = Password }, (dataEngineResult) =>
                            {
                                if (dataEngineResult.Result)
                                {
                                    var dataRequest = new Request<UserLogin, bool>(new UserLogin { UserInfo = userInfo, UserPin = UserPin }, OnLoginComplete);
                                    dataRequest.Invoke(loginService);
                                }
                                else
                                {
                                    DataEngineFailed();
                                }
                            });
                            request.Invoke(loginService);
                        }

                    });
                    logoutRequest.Invoke(loginService);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, "Error");
                AnimateWaitIndicator = false;
            }
        }

        /// <summary>
        /// Ends the attempt in login mode: it reports the failure, sets DialogResult to false and
        /// closes the window.
        /// </summary>
        private void DataEngineFailed()
        {
            AnimateWaitIndicator = false;
            MessageBoxEx.Show("Data Engine Initialiation Failed", "Login Status", MessageBoxButton.OK, MessageBoxImage.Error);
            DialogResult = false;
            ParentWnd.Close();
        }

        /// <summary>
        /// Final step of both login chains. Success sets DialogResult to true and closes the
        /// window. Failure returns to login mode, which clears the add-user fields, and picks a
        /// message from the session service's UserLoginState. States not listed here show nothing.
        /// </summary>
        private void OnLoginComplete(Response<bool> result)
        {
            AnimateWaitIndicator = false;
            if (result.Result)
            {
                DialogResult = true;
                ParentWnd.Close();
            }
            else
            {
                State = LoginWindowState.Login;
                if (_sessionService != null)
                {
                    if (_sessionService.UserLoginState == UserLoginStatus.FailedDueToInvalidPinorntidLocked)
                    {
                        MessageBoxEx.Show(@"For your protection we have restricted access to your accounts because the
number of errors made in entering your PIN has exceeded our limit.
You can clear and re-establish your PIN online or contact a Dratefen Representative
at 800-555-0199 seven days a week, 24 hours a day.

If you are an Annuities only customer, please contact an Annuities Representative.",                            
                            "Login Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else if (_sessionService.UserLoginState == UserLoginStatus.FailedDueToInvalidCredentials)
                    {
                        // Only this state marks the PIN field: raising UserPin makes the indexer
                        // report the flag once.
                        EnableValidation = true;
                        isInvalidPin = true;
                        OnPropertyChanged("UserPin");
                        MessageBoxEx.Show("The User Name and PIN combination supplied is incorrect.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else if (_sessionService.UserLoginState == UserLoginStatus.ClientVersionNotCompliant)
                    {
                        MessageBoxEx.Show(@"This version of Active Trader Pro is no longer supported.
You must download and install the latest version of Active Trader Pro.
Please start a web browser and navigate to: http://www.tradingdesk.example/quatezo
then click on the Download button and open the installer.
Please exit Active Trader Pro before installing.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (_sessionService.UserLoginState == UserLoginStatus.FailedDueToInvalidPin)
                    {
                        MessageBoxEx.Show("The User Name and PIN combination supplied is incorrect.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else if (_sessionService.UserLoginState == UserLoginStatus.FailedDueToServerError)
                    {
                        MessageBoxEx.Show("Unable to connect. Please try again later.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (_sessionService.UserLoginState == UserLoginStatus.FailedDueToSecurityError)
                    {
                        MessageBoxEx.Show("Unable to connect. The security certificates on the server to which you are attempting to connect are not valid. Please contact Dratefen Support immediately.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// The wait indicator stops after the message box call returns, which re-enables the
        /// buttons.
        /// </summary>
        private void ShowError(string message, string caption)
        {
            MessageBoxEx.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            AnimateWaitIndicator = false;
        }

        public ICommand HintCommand { get; set; }

        /// <summary>
        /// The view passes the user name as the parameter. First() throws if that name has no
        /// record.
        /// </summary>
        private void ExecuteHintCommand(string username)
        {
            string hint = userAuthService.UserInformationList.Where(details => details.UserName == username).Select(details => details.Hint).First();
            MessageBoxEx.Show(string.Format("QUATEZO Enhanced Security Password Hint: {0}", hint), "QUATEZO Enhanced Security Password Hint");
        }

        public ICommand AddUserCommand { get; set; }

        /// <summary>
        /// All one-shot flags are reset and validation turned off before the mode switch, so the
        /// empty add-user form opens without error marks. The mode change clears name, SSN and
        /// hint, and PIN and password boxes are cleared here.
        /// </summary>
        private void ExecuteAddUserCommand()
        {
            isInvalidPin = false;
            isInvalidSSN = false;
            isInvalidUserName = false;
            EnableValidation = false;
            State = LoginWindowState.AddUser;
            UserPin = "";
            Password = "";
            ReEnterPassword = "";
        }

        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// In login mode, or in add-user mode when there are no users to go back to, the window
        /// closes with DialogResult false. Otherwise the form returns to login mode. PIN and
        /// password are cleared in every case.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            isInvalidPin = false;
            isInvalidSSN = false;
            isInvalidUserName = false;
            EnableValidation = false;
            if (state == LoginWindowState.Login)
            {
                DialogResult = false;
                ParentWnd.Close();
            }
            else if (Users.Count == 0)
            {
                DialogResult = false;
                ParentWnd.Close();
            }
            else
            {
                State = LoginWindowState.Login;
            }
            UserPin = "";
            Password = "";           
        }

        public ICommand CreatePasswordCommand { get; set; }

        /// <summary>
        /// Creates the dialog by type name through ClassFactory and fills its view model with the
        /// selected user's name and SSN. The AddPassword request is sent only when the dialog
        /// returns true, and success refreshes HasPassword.
        /// </summary>
        private void ExecuteCreatePasswordCommand()
        {
            var createPasswordWindow = ClassFactory.CreateInstance<object>("Dratefen.QUATEZO.Modules.Login.Views.CreatePasswordWindow") as CreatePasswordWindow;

            if (createPasswordWindow != null && createPasswordWindow.DataContext != null)
            {
                var createPasswordContext = createPasswordWindow.DataContext as CreatePasswordViewModel;
                createPasswordContext.UserName = SelectedUser;
                createPasswordContext.UserId = userAuthService.UserInformationList.Where(details => details.UserName == SelectedUser).Select(details => details.SSN).First();
                var dialogResult = createPasswordWindow.ShowDialog();
                // True only when ShowDialog returned true, so false and null both skip the
                // request.
                if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                {
                    if (createPasswordContext != null)
                    {
                        var request = new UserDetailRequest
                        {
                            Action = UserAction.AddPassword,
                            CurrentUser = new User { Name = SelectedUser },
                            NewUser = new User { Name = SelectedUser, Password = createPasswordContext.Password, Hint = createPasswordContext.PasswordHint }
                        };

                        var serviceRequest = new Request<UserDetailRequest, LoginValidation>(request, (result) =>
                        {
                            if (result.Result.Errorcode == LoginErrorType.None)
                            {
                                var message = @"You have successfully added a password.
Enter this password each time you log in.";
                                MessageBoxEx.Show(message, "Add Password");
                                ValidateHasPassword();
                            }
                            else if (result.Result.Errorcode == LoginErrorType.Custom)
                            {
                                MessageBoxEx.Show(result.Result.CustomError, "Error");
                            }
                        });
                        serviceRequest.Invoke(userAuthService);
                    }
                }
            }
        }

        public ICommand ChangePasswordCommand { get; set; }

        /// <summary>
        /// First asks the auth service for the selected user's record, and that callback opens the
        /// dialog preloaded with the SSN and current hint. On OK it sends ChangePassword with the
        /// current password and the new password and hint. Only the None and Custom error codes
        /// produce a message.
        /// </summary>
        private void ExecuteChangePasswordCommand()
        {
            var serviceRequest = new Request<string, UserInformation>(SelectedUser, (userInfo) =>
            {
                if (userInfo != null)
                {
                    var changePasswordWindow = ClassFactory.CreateInstance<object>("Dratefen.QUATEZO.Modules.Login.Views.ChangePasswordWindow") as ChangePasswordWindow;

                    if (changePasswordWindow != null && changePasswordWindow.DataContext != null)
                    {
                        var changePasswordContext = changePasswordWindow.DataContext as ChangePasswordViewModel;
                        changePasswordContext.UserName = SelectedUser;
                        changePasswordContext.UserId = userInfo.Result.SSN;
                        changePasswordContext.CurrentHint = userInfo.Result.Hint;
                        var dialogResult = changePasswordWindow.ShowDialog();
                        if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                        {
                            if (changePasswordContext != null)
                            {
                                var request = new UserDetailRequest
                                {
                                    Action = UserAction.ChangePassword,
                                    CurrentUser = new User { Name = SelectedUser, Password = changePasswordContext.CurrentPassword },
                                    NewUser = new User { Name = SelectedUser, Password = changePasswordContext.NewPassword, Hint = changePasswordContext.PasswordHint }
                                };

                                var loginRequest = new Request<UserDetailRequest, LoginValidation>(request, (result) =>
                                {
                                    if (result.Result.Errorcode == LoginErrorType.None)
                                    {
                                        string message = "You have successfully changed your password.";
                                        MessageBoxEx.Show(message, "Change Password");
                                        ValidateHasPassword();
                                    }
                                    if (result.Result.Errorcode == LoginErrorType.Custom)
                                    {
                                        var errorMessage = result.Result.CustomError;
                                        MessageBoxEx.Show(errorMessage, "Password Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                                    }
                                });
                                loginRequest.Invoke(userAuthService);
                            }
                        }
                    }
                }
            });
            serviceRequest.Invoke(userAuthService);
        }

        public ICommand RemovePasswordCommand { get; set; }

        /// <summary>
        /// Same shape as ExecuteChangePasswordCommand, with the hint read from UserInformationList.
        /// On a Custom error the command executes itself again, which reopens the dialog so the
        /// user can retry. Closing that dialog without OK ends the repeat.
        /// </summary>
        void ExecuteRemovePasswordCommand()
        {
            var serviceRequest = new Request<string, UserInformation>(SelectedUser, (userInfo) =>
            {
                if (userInfo.Result != null)
                {
                    var removePasswordWindow = ClassFactory.CreateInstance<object>("Dratefen.QUATEZO.Modules.Login.Views.RemovePasswordWindow") as RemovePasswordWindow;

                    if (removePasswordWindow != null && removePasswordWindow.DataContext != null)
                    {
                        var removePasswordContext = removePasswordWindow.DataContext as RemovePasswordViewModel;
                        removePasswordContext.UserName = SelectedUser;
                        removePasswordContext.UserHint = userAuthService.UserInformationList.Where(details => details.UserName == SelectedUser).Select(details => details.Hint).First();
                        var dialogResult = removePasswordWindow.ShowDialog();
                        if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                        {
                            if (removePasswordContext != null)
                            {
                                var request = new UserDetailRequest
                                {
                                    Action = UserAction.RemovePassword,
                                    CurrentUser = new User { Name = SelectedUser, Password = removePasswordContext.Password },
                                    NewUser = new User { }
                                };

                                var loginRequest = new Request<UserDetailRequest, LoginValidation>(request, (result) =>
                                {
                                    if (result.Result.Errorcode == LoginErrorType.None)
                                    {
                                        string message = "You have successfully removed your password.";
                                        MessageBoxEx.Show(message, "Remove Password");
                                        ValidateHasPassword();
                                    }
                                    if (result.Result.Errorcode == LoginErrorType.Custom)
                                    {
                                        var errorMessage = result.Result.CustomError;
                                        MessageBoxEx.Show(errorMessage, "Password Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                                        RemovePasswordCommand.Execute(this);
                                    }
                                });
                                loginRequest.Invoke(userAuthService);
                            }
                        }
                    }
                }
            });
            serviceRequest.Invoke(userAuthService);
        }

        /// <summary>
        /// Raised so the view can observe it. The code also closes ParentWnd directly right after
        /// setting it.
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
                OnPropertyChanged("DialogResult");
            }
        }
        /// <summary>
        /// HasPassword becomes true exactly when ValidateUser rejects the empty string for the
        /// selected user. IsHintEnabled is refreshed only when the result is true, and a change of
        /// HasPassword raises its own notification.
        /// </summary>
        private void ValidateHasPassword()
        {
            HasPassword = !userAuthService.ValidateUser(selectedUser, string.Empty);
            if (HasPassword)
            {
                OnPropertyChanged("IsHintEnabled");
            }
        }
        private bool? dialogResult;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool IsChangeUser { get; set; }
        public string FullTitle { get; set; }
        public ImageSource Icon { get; set; }
        public string ShortTitle { get; set; }
        /// <summary>
        /// Marks the pane as a change-user pane when the context's tab index equals
        /// ChangeUserTabID, so LocalContext must be set first.
        /// </summary>
        public void ActivatePane()
        {
            IsChangeUser = LocalContext.TabIndex == ChangeUserTabID;
        }
        /// <summary>
        /// Drops the two service references. The login-mode logout callback checks them for null
        /// and stops, but the other commands dereference userAuthService directly.
        /// </summary>
        public void Deactivate()
        {
            loginService = null;
            userAuthService = null;
        }
        public Context LocalContext { get; set; }
        /// <summary>
        /// Always allows the tool to close.
        /// </summary>
        public bool CanCloseTool()
        {
            return true;
        }
    }
}
