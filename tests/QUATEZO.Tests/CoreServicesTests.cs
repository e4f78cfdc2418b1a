/*
 * Tests that drive a SessionService through its application states and check what follows: the
 * connection status and auto-login flag, the password and PIN it keeps, the login outcome
 * DataEngineService passes on, and the services started on authentication and finalized on logout.
 * The recording services share two static fields, a call list and the session they read, so a test
 * using them must set Session and clear Calls before the engine acts. DataEngineService and
 * StartupServiceSequenceItem are built with null as their first argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Legacy.StartupServices.Sequence;
using Interop.SelbeVex;
using Session.Services;
using Tellevex.Kali.Common.Abstractions;
using Xunit;

namespace QUATEZO.Tests
{
    /// <summary>
    /// The session, the engine's login events, the service start-up on login and logout, and the
    /// engine dictionary extensions. Classes that reach the engine through IAppContainer get null,
    /// since nothing can implement it without WPF.
    /// </summary>
    public class CoreServicesTests
    {
        /// <summary>
        /// An engine service that notes when it is initialized and finalized, and the session state
        /// at that moment.
        /// </summary>
        public abstract class RecordingService : IInitializeServiceSequence
        {
            /// <summary>
            /// Static, so one list serves every subclass and every test that uses them; it must be
            /// cleared before a test counts its entries.
            /// </summary>
            public static readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Must be set before any Initialize or FinalizeService call, as both read its
            /// CurrentState.
            /// </summary>
            public static ISessionService Session;

            public bool Initialize(ConfigurationDictionary properties)
            {
                // An entry reads like "QuotesService.Initialize@Authenticated": the runtime type
                // name and the session state at the moment of the call, which is what the
                // assertions match.
                Calls.Add(GetType().Name + ".Initialize@" + Session.CurrentState);
                return true;
            }

            public void FinalizeService()
            {
                Calls.Add(GetType().Name + ".Finalize@" + Session.CurrentState);
            }
        }

        /// <summary>
        /// The Export attribute lets the MEF container offer each subclass as an
        /// IInitializeServiceSequence import to the start-up step.
        /// </summary>
        [Export(typeof(IInitializeServiceSequence))]
        public class QuotesService : RecordingService
        {
        }

        [Export(typeof(IInitializeServiceSequence))]
        public class AlertsService : RecordingService
        {
        }

        [Fact]
        public void SessionStateSetsConnectionStatus()
        {
            var session = new SessionService();
            var changes = new List<string>();
            session.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            // SetState returns the state it replaces: Launching here, Initialized at the next
            // call. While only initialized, the session is expected to be connecting and not
            // connected.
            Assert.Equal(ApplicationState.Launching, session.SetState(ApplicationState.Initialized));
            Assert.Equal(ConnectionStatus.Connecting, session.CurrentStatus);
            Assert.False(session.IsConnected());

            // Reaching STARTED with AutoLogin set is expected to connect the session and clear the
            // flag.
            session.AutoLogin = true;
            Assert.Equal(ApplicationState.Initialized, session.SetState(ApplicationState.STARTED));
            Assert.True(session.IsConnected());
            Assert.False(session.AutoLogin);

            // Cleared first so that only the notifications of the repeated call count: setting the
            // current state again raises no CurrentState change.
            changes.Clear();
            session.SetState(ApplicationState.STARTED);
            Assert.DoesNotContain("CurrentState", changes);

            // Logging off is expected to put the status back to Connecting.
            session.SetState(ApplicationState.UserLoggedOff);
            Assert.Equal(ConnectionStatus.Connecting, session.CurrentStatus);
        }

        [Fact]
        public void SessionKeepsPasswordAndPinEncryptedUnderTheUserName()
        {
            var session = new SessionService();
            var user = new UserInformation { UserName = "alice", DatabaseLocation = "/nonexistent/alice.mdb" };

            // SetUser returns null when no user was set before, and the same user object when that
            // user was already set.
            Assert.Null(session.SetUser(user, "secret"));
            session.SetUserPin("1234");

            Assert.Equal("secret", session.DatabasePassword);
            Assert.Equal("1234", session.UserPin);
            // Reflection reads the private field to check that the stored value differs from the
            // plain password, while DatabasePassword still returns it.
            var stored = typeof(SessionService).GetField("_userDbPassword", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.NotEqual("secret", stored.GetValue(session));
            // The database path does not exist, so no connection is expected.
            Assert.Null(session.CreateUserDBConnection());

            // A null password clears DatabasePassword.
            Assert.Same(user, session.SetUser(user, null));
            Assert.Null(session.DatabasePassword);
        }

        [Fact]
        public void EngineLoginOutcomeReachesTheSession()
        {
            var session = new SessionService();
            var engine = new DataEngineService(null, session);
            // Each failure code the engine reports, paired with the login status the session
            // should then hold; every failure should also move the session to Exited.
            var failures = new Dictionary<LoginStatusCodes, UserLoginStatus>
            {
                { LoginStatusCodes.INVALID_SSN_OR_PIN, UserLoginStatus.InvalidUser },
                { LoginStatusCodes.INVALID_APP_VERSION, UserLoginStatus.VersionIncorrect },
                { LoginStatusCodes.LOGIN_FAILED, UserLoginStatus.FailedDueToInvalidPin },
                { LoginStatusCodes.NO_CONNECTION, UserLoginStatus.Fail },
                { LoginStatusCodes.PIN_LOCKED, UserLoginStatus.RestrictedAccess },
                { LoginStatusCodes.CERTIFICATE_INVALID, UserLoginStatus.CertificateInvalid },
            };
            foreach (var failure in failures)
            {
                // Each pass starts from Initialized, so no code is judged from the Exited state
                // the previous pass left.
                session.SetState(ApplicationState.Initialized);
                engine.LoginComplete(failure.Key);
                Assert.Equal(failure.Value, session.UserLoginState);
                Assert.Equal(ApplicationState.Exited, session.CurrentState);
            }

            // Success sets Succeeded and leaves the state at Initialized.
            session.SetState(ApplicationState.Initialized);
            engine.LoginComplete(LoginStatusCodes.LOGIN_SUCCEEDED);
            Assert.Equal(UserLoginStatus.Succeeded, session.UserLoginState);
            Assert.Equal(ApplicationState.Initialized, session.CurrentState);
        }

        [Fact]
        public void TheSameUserOpensAgainAfterTheSessionClosedIt()
        {
            var session = new SessionService();
            var engine = new DataEngineService(null, session) { logger = new TestHost.QuietLogger() };
            var user = new UserInformation { UserName = "alice", DatabaseLocation = "/nonexistent/alice.mdb" };
            session.SetUser(user, null);
            // The engine isn't open, so even the session's own user is opened, and its database is
            // looked for.
            Assert.False(engine.OpenUser(user, null));

            // The engine closing the user keeps it for the backup window; the shell's REBOOTING,
            // before the next login, clears it.
            session.SetState(ApplicationState.Offline);
            // The user survives Offline and is only cleared by REBOOTING.
            Assert.Same(user, session.CurrentUser);
            session.SetState(ApplicationState.REBOOTING);
            Assert.Null(session.CurrentUser);
            // Opened again, the user's database is looked for, and it is missing here.
            Assert.False(engine.OpenUser(user, null));
        }

        [Fact]
        public void LoginInitializesEveryServiceThenLogoutFinalizesThem()
        {
            // Adds the two recording service types to the shared test container, so the imports
            // satisfied next include them.
            TestHost.Add(typeof(QuotesService), typeof(AlertsService));
            var session = new SessionService();
            var item = new StartupServiceSequenceItem(null, session);
            TestHost.Container.SatisfyImportsOnce(item);
            // Subscribed after the start-up step, as the services that wait for
            // AllServicesInitialized are: each state reaches it once.
            var states = new List<ApplicationState>();
            session.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "CurrentState")
                    states.Add(session.CurrentState);
            };
            RecordingService.Session = session;
            RecordingService.Calls.Clear();

            // The configuration is expected to move the session to Authenticated, which
            // initializes each service, and then to AllServicesInitialized.
            new DataEngineService(null, session).ConfigurationReceived(1);

            Assert.Equal(new List<ApplicationState> { ApplicationState.Authenticated, ApplicationState.AllServicesInitialized }, states);
            Assert.Contains("QuotesService.Initialize@Authenticated", RecordingService.Calls);
            Assert.Contains("AlertsService.Initialize@Authenticated", RecordingService.Calls);
            // Two entries mean each service was initialized once.
            Assert.Equal(2, RecordingService.Calls.Count);

            session.SetState(ApplicationState.UserLoggedOff);
            Assert.Contains("QuotesService.Finalize@UserLoggedOff", RecordingService.Calls);
            Assert.Contains("AlertsService.Finalize@UserLoggedOff", RecordingService.Calls);
            // Four entries mean each service was finalized once and none was initialized again.
            Assert.Equal(4, RecordingService.Calls.Count);
        }
    }
}
