/*
 * Keeps one shared session for the application: the current user, that user's database password
 * and PIN, the application state, the connection status and the login state, and raises a
 * property-change notification for each. The password and PIN are stored encrypted, keyed by the
 * current user's name, so a user must be set before either value is written or read. SetState maps
 * each application state onto a connection status and, on REBOOTING, may drop the user.
 * CreateUserDBConnection then combines the user's database file with the decrypted password to
 * open a Jet OLEDB connection.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using MvvmFoundation.Wpf;


namespace Session.Services
{
    /// <summary>
    /// Exported as a shared part, so every importer of ISessionService in the same container gets
    /// this one instance and sees the same state.
    /// </summary>
    [Export(typeof(ISessionService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SessionService : ObservableObject, ISessionService
    {
        private bool disposed;
        private UserInformation _currentUser;
        private ApplicationState _currentState;
        private ConnectionStatus _currentStatus;
        private UserLoginStatus _userLoginState;
        private bool _bypassBackupPrompt;
        private bool _autoLogin;
        /// <summary>
        /// Encrypts and decrypts the password and PIN, always keyed by CurrentUser.UserName.
        /// </summary>
        private CryptString crypt;
        private string _userDbPassword;
        private string _userPin;
        #region Constructor

        [ImportingConstructor]
        public SessionService()
        {
            // The status starts as NotConnected and changes only through SetState.
            crypt = new CryptString();
            CurrentStatus = ConnectionStatus.NotConnected;
        }

        #endregion

        #region Properties

        public string DatabasePassword
        {
            get
            {
                // Blank or null values are returned unchanged; any other value is decrypted with
                // the current user's name as the key, so CurrentUser must not be null at that
                // point.
                if (!string.IsNullOrWhiteSpace(_userDbPassword))
                {
                    return (crypt.Decrypt(_userDbPassword, CurrentUser.UserName));
                }
                else
                {
                    return (_userDbPassword);
                }
            }
            private set
            {
                // Only non-blank values are encrypted, so null, empty and whitespace round-trip as
                // they are; SetUser assigns CurrentUser before this setter runs because the user
                // name is the key.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _userDbPassword = crypt.Encrypt(value, CurrentUser.UserName);
                }
                else
                {
                    _userDbPassword = value;
                }
            }
        }
        public string UserPin
        {
            get
            {
                // Read back with whatever user is current now, so the key is the user name at read
                // time, not the name used when the PIN was stored.
                if (!string.IsNullOrWhiteSpace(_userPin))
                {
                    return (crypt.Decrypt(_userPin, CurrentUser.UserName));
                }
                else
                {
                    return (_userPin);
                }
            }
            private set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _userPin = crypt.Encrypt(value, CurrentUser.UserName);
                }
                else
                {
                    _userPin = value;
                }
            }
        }
        /// <summary>
        /// Call after SetUser: a non-blank PIN is encrypted with CurrentUser.UserName.
        /// </summary>
        public void SetUserPin(string userPin)
        {
            UserPin = userPin;
        }
        public UserInformation CurrentUser
        {
            get { return _currentUser; }
            private set
            {
                _currentUser = value;
                // Raises the notification on every assignment, even when the same user is set
                // again.
                RaisePropertyChanged("CurrentUser");
            }
        }
        public ApplicationState CurrentState
        {
            get
            {
                return _currentState;
            }
            private set
            {
                // Notifies only on an actual change, unlike CurrentUser and CurrentStatus, which
                // notify on every set.
                if (_currentState != value)
                {
                    _currentState = value;
                    RaisePropertyChanged("CurrentState");
                }
            }
        }
        public bool ByPassBackupPrompt
        {
            get { return _bypassBackupPrompt; }
            set 
            { 
                _bypassBackupPrompt = value;
                RaisePropertyChanged("ByPassBackupPrompt"); 
            }
        }
        public bool AutoLogin
        {
            get { return _autoLogin; }
            set 
            { 
                _autoLogin = value;
                RaisePropertyChanged("AutoLogin"); 
            }
        }

        public UserLoginStatus UserLoginState
        {
            get 
            {

                return _userLoginState;
            }
            private set
            {
                if (_userLoginState != value)
                {
                    _userLoginState = value;
                    RaisePropertyChanged("UserLoginState");
                }
            }
        }

        #endregion Properties
        
        #region Methods                
        
        /// <summary>
        /// Returns the previous state; for example, SetState(STARTED) while Initialized returns
        /// Initialized, sets the status to Connected and turns AutoLogin off. States outside the
        /// listed branches change the state but leave the status as it was.
        /// </summary>
        public ApplicationState SetState(ApplicationState newState)
        {
            ApplicationState oldState = CurrentState;
            CurrentState = newState;
            if (CurrentState == ApplicationState.STARTED)
            {
                CurrentStatus = ConnectionStatus.Connected;
                // Started turns AutoLogin off, so a later REBOOTING clears CurrentUser unless
                // AutoLogin is set again first.
                AutoLogin = false;
            }
            else if (CurrentState == ApplicationState.UserLoggedOff ||
                CurrentState == ApplicationState.Initialized ||
                CurrentState == ApplicationState.Connected ||
                CurrentState == ApplicationState.Backup)
            {
                CurrentStatus = ConnectionStatus.Connecting;
            }
            else if (CurrentState == ApplicationState.REBOOTING)
            {
                // CurrentUser is kept only when AutoLogin is set. REBOOTING always resets the
                // backup-prompt bypass.
                if (!AutoLogin)
                {
                    CurrentUser = null;
                }
                ByPassBackupPrompt = false;
            }
            return oldState;
        }
        /// <summary>
        /// Returns the replaced user. The user is set before the password so the password is
        /// encrypted under the new user's name.
        /// </summary>
        public UserInformation SetUser(UserInformation user, string dbPassword)
        {
            UserInformation oldUser = CurrentUser;
            CurrentUser = user;
            DatabasePassword = dbPassword;
            return oldUser;
        }
        public UserLoginStatus SetLoginState(UserLoginStatus newState)
        {
            UserLoginStatus oldState = UserLoginState;
            UserLoginState = newState;
            return oldState;
        }
        #endregion Methods
        /// <summary>
        /// Returns null when no user is set or the user's database file does not exist, so callers
        /// must check the result before using it.
        /// </summary>
        public IDbConnector CreateUserDBConnection()
        {
            DbConnector connector = null;
            if ((CurrentUser != null ) && File.Exists(CurrentUser.DatabaseLocation))
            {
                // The password placed in the connection string comes from the DatabasePassword
                // getter, so it is the decrypted value.
                string connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};Jet OLEDB:Database Password={1}",
                    CurrentUser.DatabaseLocation, DatabasePassword);
                connector = new DbConnector(connectionString);
            }
            return connector;
        }
        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets the flag on every call, so repeated Dispose calls are harmless.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!disposed)
            {
            }

            disposed = true;

        }
        #endregion

        #region IConnectionStatus Members

        /// <summary>
        /// Always reports Offline, whatever the status is.
        /// </summary>
        public ConnectionMode CurrentMode
        {
            get { return ConnectionMode.Offline; }
        }
        public ConnectionStatus CurrentStatus
        {
            get 
            { 
                return _currentStatus; 
            }
            private set
            {
                _currentStatus = value;
                RaisePropertyChanged("CurrentStatus");
            }
        }

        /// <summary>
        /// True only after SetState(STARTED), because that branch is the only place that sets the
        /// status to Connected.
        /// </summary>
        public bool IsConnected()
        {
            return CurrentStatus == ConnectionStatus.Connected;
        }

        #endregion

        /// <summary>
        /// Always Online, which differs from CurrentMode.
        /// </summary>
        public ConnectionMode PreferredMode
        {
            get { return ConnectionMode.Online; }
        }
    }
}
