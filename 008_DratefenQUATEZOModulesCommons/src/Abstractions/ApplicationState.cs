namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// The states of the application and of the user's session, as set through
    /// ISessionService.SetState.
    /// </summary>
    public enum ApplicationState
    {
        Launching,
        ShellLoading,
        ShellLoaded,
        STARTING,
        STARTED,
        Started,
        READY_TO_START,
        STARTUPSUCEEDED,
        STARTUPFAILED,
        Operational,
        Online,
        Offline,
        Initialized,
        AllServicesInitialized,
        Ready,
        LoginRequired,
        LoginFormLoaded,
        UserManager,
        UserAgreementView,
        Loggingin,
        LoggedIn,
        Authenticated,
        LoginSuccess,
        LOGIN_COMPLETE,
        UserLoggedIn,
        Connected,
        LineDropped,
        Timedout,
        Locked,
        Backup,
        REBOOTING,
        MANUALLOGOUT,
        Loggingout,
        Loggedout,
        LogoutSuccess,
        UserLoggedOff,
        LOGOUT_COMPLETE,
        STOPPINGSERVICES,
        STOPPING,
        STOPPED,
        ShellClosing,
        ApplicationClosing,
        ApplicationClosed,
        ApplicationShuttingDown,
        ApplicationShutDown,
        Exited
    }

    /// <summary>
    /// The outcome of the user's last login, one value per login status code of the engine. The
    /// login view, the login sequence and the reconnect view each test the failures under names of
    /// their own, so each failure value stands under three names.
    /// </summary>
    public enum UserLoginStatus
    {
        /// <summary>
        /// No connection to the server; also the state before any login.
        /// </summary>
        Other = 0,
        Fail = Other,
        FailedDueToServerError = Other,

        /// <summary>
        /// The user name or PIN is wrong.
        /// </summary>
        FailedDueToInvalidCredentials = 1,
        IncorrectPinOrDisabled = FailedDueToInvalidCredentials,
        InvalidUser = FailedDueToInvalidCredentials,

        /// <summary>
        /// The server refused the login.
        /// </summary>
        FailedDueToInvalidPin = 2,
        PinInvalid = FailedDueToInvalidPin,
        InvalidAccountNo = FailedDueToInvalidPin,

        /// <summary>
        /// This version of the program is no longer supported.
        /// </summary>
        ClientVersionNotCompliant = 3,
        VersionIncorrect = ClientVersionNotCompliant,
        VersionOutOfDate = ClientVersionNotCompliant,

        /// <summary>
        /// Too many wrong PINs: access is restricted.
        /// </summary>
        FailedDueToInvalidPinorntidLocked = 4,
        RestrictedAccess = FailedDueToInvalidPinorntidLocked,
        PinLocked = FailedDueToInvalidPinorntidLocked,

        /// <summary>
        /// The server's security certificates are not valid.
        /// </summary>
        FailedDueToSecurityError = 5,
        CertificateValidationError = FailedDueToSecurityError,
        CertificateInvalid = FailedDueToSecurityError,

        Succeeded = 6
    }

    public enum ConnectionStatus
    {
        NotConnected,
        Connecting,
        Connected,
        StreamingActive,
        Disconnected,
        Broken,
        Stopped
    }

    public enum ConnectionMode
    {
        NotConnected,
        Offline,
        Online,
        Live,
        Streaming,
        Polling,
        PushMessaging,
        Frequent,
        Infrequent,
        Manual,
        Standby,
        Timeout,
        HTTP,
        NIGHTHAWK
    }
}
