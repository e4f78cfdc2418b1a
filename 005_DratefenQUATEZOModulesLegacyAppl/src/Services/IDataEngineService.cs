/*
 * Declares session control against a data engine: opening and closing a user, logging in and out,
 * and starting processing. Events report configuration, login, logout, timeouts, dropped lines and
 * request progress.
 */
using System;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public interface IDataEngineService
    {
        bool OpenUser(UserInformation user, string dbPassword);
        bool CloseUser();
        /// <summary>
        /// The login result comes back through the loginComplete callback, not a return value, so
        /// callers must continue there.
        /// </summary>
        void Login(UserInformation user, string userPin, Action<bool> loginComplete);
        void Logout();
        bool StartProcessing();
        bool IsLoggedIn { get; }
        event Action<int> ConfigurationReceivedEvent;
        event Action CredentialsTimedoutEvent;
        event Action LineDroppedEvent;
        event Action<int> LoginCompleteEvent;
        event Action LoginRequiredEvent;
        event Action<int> LogoutCompleteEvent;
        event Action<int, int> RequestCompleteEvent;
        event Action<int, string> RequestStartedEvent;
    }
}
