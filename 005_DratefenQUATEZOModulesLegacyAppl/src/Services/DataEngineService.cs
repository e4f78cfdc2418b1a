/*
 * Wraps a COM data engine taken from the app container. It builds a Jet OLE DB connection string
 * for a user's database file and initializes the engine with it. It also subscribes to the
 * engine's connection-point events and turns those callbacks into session state changes and .NET
 * events. OpenUser syncs and opens the database and records the user in the session, Login queues
 * a completion callback before asking the engine to log in, and ConfigurationReceived or a failed
 * LoginComplete drains that queue with the result. Processing starts when the session reaches
 * STARTUPSUCEEDED, and the shutdown sequence tears everything down through FinalizeService.
 */
using System;
using System.IO;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices.ComTypes;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using System.Collections.Generic;
using System.Threading;
using Tellevex.Kali.Common.Sequence;
using System.Reflection;
using Interop.SelbeVex;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    #region "DataEngineService"
    /// <summary>
    /// One shared instance serves both exports, so the shutdown sequence finalizes the same object
    /// that callers open users and log in with.
    /// </summary>
    [Export(typeof(IDataEngineService))]
    [ExportMetadata("Order", 5998)]
    [Export(typeof(IShutdownSequenceItem))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataEngineService : IDataEngineService, IPxDataEngineEvents, IShutdownSequenceItem
    {
        #region "Variables"

        bool _disposed = false;

        private IAppContainer _appContainer;
        private IPxDataEngine _dataEngine;
		
		private ISessionService _sessionService;

        /// <summary>
        /// Cookie returned by Advise; zero means no subscription is active, and UnadviseToEvents
        /// checks it before unadvising.
        /// </summary>
        private Int32 _adviseCookie = 0;
        private IConnectionPoint _connectionPoint = null;
        /// <summary>
        /// True between a successful DataEngine.Init and the matching Finalize in CloseUser or
        /// Dispose.
        /// </summary>
        private bool _dataEngineInitialized;
		/// <summary>
		/// True while the engine reference is held and events are advised; set once in Init and
		/// cleared by FinalizeService.
		/// </summary>
		private bool _serviceInitialized;
        /// <summary>
        /// Serializes StartProcessing, which is reached both from the session state handler and
        /// from outside callers.
        /// </summary>
        private object _startProcessingLock = new object();
        /// <summary>
        /// Completion callbacks from Login waiting for the engine's answer; NotifyLoginResult runs
        /// and removes all of them with one result, and Init clears it so callbacks queued for an
        /// earlier database are dropped.
        /// </summary>
        private Queue<Action<bool>> _loginRequestQueue;

        #endregion "Variables"

        /// <summary>
        /// Filled by property import after the constructor runs, so the constructor must not log.
        /// </summary>
        [Import]
        public ILogger logger { get; set; }

        #region "constructor"

        [ImportingConstructor]
        public DataEngineService(IAppContainer appContainer, ISessionService SessionService)
        {
            _appContainer = appContainer;
            _dataEngineInitialized = false;
            _sessionService = SessionService;
            _loginRequestQueue = new Queue<Action<bool>>();
            // Each change of the session to STARTUPSUCEEDED (the start-up sequence, login
            // included, succeeded) starts engine processing.
            _sessionService.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName.Equals("CurrentState"))
                {
                    if (_sessionService.CurrentState == ApplicationState.STARTUPSUCEEDED)
                        StartProcessing();
                }
            };
        }
        #endregion "constructor"

        #region "Private methods"

        /// <summary>
        /// Returns true only if every step succeeds; any exception is logged and yields false. The
        /// engine reference and event subscription are taken once until FinalizeService runs, while
        /// DataEngine.Init runs on every call, and the session moves to Initialized only after the
        /// engine accepted the connection string.
        /// </summary>
        private bool Init(String connectionString)
        {
            bool returnValue = false;
            try
            {
                logger.Debug(MethodBase.GetCurrentMethod(), "Initialize begin");
                if (!_serviceInitialized)
                {
                    // The engine must be held before AdviseToEvents, which casts it to
                    // IConnectionPointContainer.
                    DataEngine = _appContainer.DataEngine;
					AdviseToEvents();
					_serviceInitialized = true;
                }
                // Clear Login Request Queue
                _loginRequestQueue.Clear();
                DataEngine.Init(connectionString);
                _dataEngineInitialized = true;
                _sessionService.SetState(ApplicationState.Initialized);
                returnValue = true;
                logger.Debug(MethodBase.GetCurrentMethod(), "Initialize complete");
            }
            catch (Exception ex)
            {
                logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Order matters: CloseUser still uses the engine (IsConnected, Finalize) before the
        /// subscription is dropped and the reference released. Does nothing when the service is not
        /// initialized.
        /// </summary>
        private void FinalizeService()
        {
            if (_serviceInitialized)
            {
                CloseUser();
                UnadviseToEvents();
				DataEngine = null;
				_serviceInitialized = false;
            }
        }

        /// <summary>
        /// Never holds up shutdown.
        /// </summary>
        bool IShutdownSequenceItem.Confirm()
        {
            return true;
        }

        void IShutdownSequenceItem.Invoke()
        {
            FinalizeService();
        }

        #endregion "Private methods"

        #region "properties"

        private IPxDataEngine DataEngine
        {
            get { return _dataEngine; }
            set { _dataEngine = value; }
        }

        #endregion "properties"

        #region "IDataEngineService"

        /// <summary>
        /// A null user, or the current user with an initialized engine, returns true and changes
        /// nothing. A different user first tears down the current session. Returns false only when
        /// the database cannot be opened.
        /// </summary>
        public bool OpenUser(UserInformation user, string dbPassword)
        {
            // Example: the same user opened again after a successful open skips this block and
            // returns true; the same user after CloseUser cleared _dataEngineInitialized goes
            // through a full reopen.
            if (user != null && (!user.Equals(_sessionService.CurrentUser) || !_dataEngineInitialized))
            {
                // Tearing down logs out, finalizes the engine and unadvises, so the following Init
                // takes the engine again and re-advises.
                if (_serviceInitialized)
                    FinalizeService();

                logger.Debug(MethodBase.GetCurrentMethod(), "New user. Initialize dataengine");
                if (!OpenDatabase(user, dbPassword))
                {
                    logger.Error(MethodBase.GetCurrentMethod(), "Error while trying to open database file");
                    return false;
                }
                // CurrentUser is read after OpenDatabase, which set it to the new user on success.
                _appContainer.OnUserOpened(_sessionService.CurrentUser);
            }
            else
            {
                logger.Info(MethodBase.GetCurrentMethod(), "User empty or already initialized");
            }
            return true;
        }

        /// <summary>
        /// Always returns true and does nothing unless the service is initialized. A logged-in user
        /// is closed by calling LogoutComplete(1) directly, so the session goes to UserLoggedOff
        /// and LogoutCompleteEvent fires synchronously; then the container is told, the engine is
        /// finalized if initialized and the session goes Offline.
        /// </summary>
        public bool CloseUser()
        {
            if (_serviceInitialized)
            {
                if (IsLoggedIn)
                {
                    logger.Debug(MethodBase.GetCurrentMethod(), "Starting User logout...");
                    LogoutComplete(1);
                    logger.Info(MethodBase.GetCurrentMethod(), "User logout complete");
                }
                
                _appContainer.OnUserClosed();
				
				if (_dataEngineInitialized)
				{
					DataEngine.Finalize();
					_dataEngineInitialized = false;
				}
				_sessionService.SetState(ApplicationState.Offline);
            }
            return true;
        }

        /// <summary>
        /// The user must equal the session's current user set by OpenUser; otherwise only an error
        /// is logged and loginComplete is not invoked. The callback is queued before the engine
        /// call so a result raised during DataEngine.Login still finds it, and the engine gets the
        /// decrypted SSN of the stored session user rather than anything from the user argument.
        /// </summary>
        public void Login(UserInformation user, string userPin, Action<bool> loginComplete)
        {
            if (_serviceInitialized && _sessionService.CurrentUser.Equals(user))
            {
                _loginRequestQueue.Enqueue(loginComplete);

                DataEngine.Login(SimpleCryptString.Decrypt(_sessionService.CurrentUser.SSN), userPin);
                
                _sessionService.SetUserPin(userPin);
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "User db not initialized before login");
            }
        }

        /// <summary>
        /// Only asks the engine; the session state change comes from the LogoutComplete callback
        /// when the engine raises it.
        /// </summary>
        public void Logout()
        {
            if (IsLoggedIn)
            {
                DataEngine.Logout();
            }
        }

        #endregion "IDataEngineService"

        /// <summary>
        /// Always returns true, even when nothing was started because either flag is false.
        /// </summary>
        public bool StartProcessing()
        {
			Monitor.Enter(_startProcessingLock);
            try
            {
				if (_serviceInitialized && _dataEngineInitialized)
					DataEngine.StartProcessing();
			}
			finally{ Monitor.Exit(_startProcessingLock);}
            return true;
        }

        public bool IsLoggedIn
        {
            // Short-circuit order keeps the engine from being called when it is not held or not
            // initialized; the engine reports a connection as 1.
            get { return _serviceInitialized && _dataEngineInitialized && DataEngine.IsConnected() == 1; }
        }

        /// <summary>
        /// Returns false when the file is missing or when sync or SetUser throws (logged at Debug
        /// level); Init catches its own errors and returns false. The user is recorded in the
        /// session only after Init succeeds.
        /// </summary>
        private bool OpenDatabase(UserInformation user, string dbPassword)
        {
            bool returnvalue = false;
            if (File.Exists(user.DatabaseLocation))
            {
                try
                {
                    // Sync Database changes into users database
                    _appContainer.SyncDatabase(user, dbPassword);

                    // Open Database
                    string strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};Jet OLEDB:Database Password={1}"
                                                    , user.DatabaseLocation, dbPassword);

                    returnvalue = Init(strConn);
                    if (returnvalue)
                    {
                        _sessionService.SetUser(user, dbPassword);
                    }
                }
                catch (Exception ex)
                {
                    logger.Debug(MethodBase.GetCurrentMethod(), ex.Message);
                }
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "User db not found - " + user.DatabaseLocation);
            }
            return returnvalue;
        }

        #region "events"
        #region "connection point implementation"

        /// <summary>
        /// Finds the engine's connection point for IPxDataEngineEvents by its interface GUID and
        /// registers this object as sink, so the engine's callbacks arrive in the public methods
        /// below. Skipped while a connection point is held.
        /// </summary>
        private void AdviseToEvents()
        {
            if (this._connectionPoint == null)
            {
                Guid dataEngineEventsGuid = typeof(IPxDataEngineEvents).GUID;
                IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)DataEngine;
                connectionPointContainer.FindConnectionPoint(ref dataEngineEventsGuid, out _connectionPoint);
                this._connectionPoint.Advise(this, out this._adviseCookie);
            }
        }

        /// <summary>
        /// Every queued callback gets the same result; each is dequeued before it runs, so the
        /// queue ends empty.
        /// </summary>
        private void NotifyLoginResult(bool result)
        {
            while (_loginRequestQueue.Count > 0)
            {
                Action<bool> loginRequestResult = _loginRequestQueue.Dequeue();
                loginRequestResult(result);
            }
        }

        /// <summary>
        /// Resets both fields so a later AdviseToEvents subscribes again.
        /// </summary>
        private void UnadviseToEvents()
        {
            if (_connectionPoint != null && _adviseCookie != 0)
            {
                this._connectionPoint.Unadvise(this._adviseCookie);
                this._connectionPoint = null;
                this._adviseCookie = 0;
            }
        }

        #endregion "connection point implementation"

        #region "IPxDataEngineEvents"

        /// <summary>
        /// Each is raised by its callback after the session state has been updated.
        /// </summary>
        public event Action<Int32> ConfigurationReceivedEvent;
        public event Action CredentialsTimedoutEvent;
        public event Action LineDroppedEvent;
        public event Action<Int32> LoginCompleteEvent;
        public event Action LoginRequiredEvent;
        public event Action<Int32> LogoutCompleteEvent;
        public event Action<Int32, Int32> RequestCompleteEvent;
        public event Action<Int32, String> RequestStartedEvent;

        /// <summary>
        /// A value of 1 means success: the state goes Authenticated then AllServicesInitialized and
        /// queued login callbacks get true; any other value sets Exited and they get false. A
        /// successful login is therefore reported here, not in LoginComplete.
        /// </summary>
        public void ConfigurationReceived(Int32 lConfigReceived)
        {
            _sessionService.SetState(lConfigReceived == 1 ? ApplicationState.Authenticated : ApplicationState.Exited);
            // Every Authenticated handler, the services' initialization among them, has run by now.
            if (lConfigReceived == 1)
                _sessionService.SetState(ApplicationState.AllServicesInitialized);
            if (ConfigurationReceivedEvent != null)
                ConfigurationReceivedEvent(lConfigReceived);

            //Notify Login Result
            NotifyLoginResult(lConfigReceived == 1);
        }

        public void CredentialsTimedout()
        {
            _sessionService.SetState(ApplicationState.Timedout);
            logger.Debug(MethodBase.GetCurrentMethod(), "~~~~~~CredentialsTimedout::  connection point/event fired");
            if (this.CredentialsTimedoutEvent != null)
            {
                this.CredentialsTimedoutEvent();
            }
        }

        public void LineDropped()
        {
            _sessionService.SetState(ApplicationState.LineDropped);
            logger.Debug(MethodBase.GetCurrentMethod(), "~~~~~~LineDropped::  connection point/event fired");
            if (LineDroppedEvent != null)
                LineDroppedEvent();
        }

        /// <summary>
        /// Only a failure completes queued logins here; success waits for ConfigurationReceived.
        /// The event carries the status code as its integer value.
        /// </summary>
        public void LoginComplete(LoginStatusCodes loginStatusCode)
        {
            _sessionService.SetLoginState(ToUserLoginStatus(loginStatusCode));
            if (loginStatusCode != LoginStatusCodes.LOGIN_SUCCEEDED)
            {
                _sessionService.SetState(ApplicationState.Exited);                
                NotifyLoginResult(false);
            }
            if (LoginCompleteEvent != null)
                LoginCompleteEvent((Int32)loginStatusCode);
        }

        /// <summary>
        /// The session's login state for the engine's login status code.
        /// </summary>
        private static UserLoginStatus ToUserLoginStatus(LoginStatusCodes loginStatusCode)
        {
            // NO_CONNECTION and any code not listed map to a server error.
            switch (loginStatusCode)
            {
                case LoginStatusCodes.LOGIN_SUCCEEDED:
                    return UserLoginStatus.Succeeded;
                case LoginStatusCodes.INVALID_SSN_OR_PIN:
                    return UserLoginStatus.FailedDueToInvalidCredentials;
                case LoginStatusCodes.LOGIN_FAILED:
                    return UserLoginStatus.FailedDueToInvalidPin;
                case LoginStatusCodes.INVALID_APP_VERSION:
                    return UserLoginStatus.ClientVersionNotCompliant;
                case LoginStatusCodes.PIN_LOCKED:
                    return UserLoginStatus.FailedDueToInvalidPinorntidLocked;
                case LoginStatusCodes.CERTIFICATE_INVALID:
                    return UserLoginStatus.FailedDueToSecurityError;
                case LoginStatusCodes.NO_CONNECTION:
                default:
                    return UserLoginStatus.FailedDueToServerError;
            }
        }

        public void LoginRequired()
        {
            _sessionService.SetState(ApplicationState.LoginRequired);
            if (LoginRequiredEvent != null)
                LoginRequiredEvent();
        }

        /// <summary>
        /// Also called directly by CloseUser with 1.
        /// </summary>
        public void LogoutComplete(Int32 bDisconnected)
        {
            _sessionService.SetState(ApplicationState.UserLoggedOff);
            logger.Debug(MethodBase.GetCurrentMethod(), "~~~~~~LogoutComplete::  connection point/event fired");
            if (LogoutCompleteEvent != null)
                LogoutCompleteEvent(bDisconnected);
        }

        public void RequestComplete(Int32 lPriority, Int32 lOutstandingRequests)
        {
            if (RequestCompleteEvent != null)
                RequestCompleteEvent(lPriority, lOutstandingRequests);
        }

        public void RequestStarted(Int32 lPriority, String bszRequest)
        {
            if (RequestStartedEvent != null)
                RequestStartedEvent(lPriority, bszRequest);
        }

        #endregion "IPxDataEngineEvents"

        #endregion "events"
    
        #region "IDisposable Members"

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Implement IDisposable.
        private void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
            }
            _disposed = true;
            UnadviseToEvents();

            if (DataEngine != null)
            {
                DataEngine.Finalize();
                _dataEngineInitialized = false;
				
                DataEngine = null;
            }
        }
        #endregion "IDisposable Members"
    }
    #endregion "DataEngineService"
}
