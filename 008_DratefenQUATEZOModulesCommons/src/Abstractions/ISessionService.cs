using System;
using System.ComponentModel;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// The state of a connection and the way it is kept.
    /// </summary>
    public interface IConnectionStatus
    {
        ConnectionMode CurrentMode { get; }
        ConnectionStatus CurrentStatus { get; }
        ConnectionMode PreferredMode { get; }
        bool IsConnected();
    }

    /// <summary>
    /// The user's session: application state, current user, the user's database password and PIN.
    /// </summary>
    public interface ISessionService : IConnectionStatus, INotifyPropertyChanged, IDisposable
    {
        UserInformation CurrentUser { get; }
        ApplicationState CurrentState { get; }
        UserLoginStatus UserLoginState { get; }
        bool AutoLogin { get; set; }
        bool ByPassBackupPrompt { get; set; }
        string DatabasePassword { get; }
        string UserPin { get; }

        /// <summary>
        /// Returns the previous state.
        /// </summary>
        ApplicationState SetState(ApplicationState newState);

        /// <summary>
        /// Returns the previous user.
        /// </summary>
        UserInformation SetUser(UserInformation user, string dbPassword);

        UserLoginStatus SetLoginState(UserLoginStatus newState);
        void SetUserPin(string userPin);

        /// <summary>
        /// An open connection to the current user's database, or null.
        /// </summary>
        IDbConnector CreateUserDBConnection();
    }
}
