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
    /// The outcome of the user's last login.
    /// </summary>
    public enum UserLoginStatus
    {
        Other,
        Fail,
        InvalidUser,
        InvalidAccountNo,
        FailedDueToInvalidCredentials,
        FailedDueToInvalidPin,
        FailedDueToInvalidPinorntidLocked,
        FailedDueToSecurityError,
        FailedDueToServerError,
        IncorrectPinOrDisabled,
        PinInvalid,
        PinLocked,
        RestrictedAccess,
        CertificateInvalid,
        CertificateValidationError,
        ClientVersionNotCompliant,
        VersionIncorrect,
        VersionOutOfDate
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
