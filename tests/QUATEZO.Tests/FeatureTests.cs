/*
 * Exercises the upgrade, quick-balances, backup/restore and option-trader features against their
 * real services, using temporary files and a loopback HTTP server in place of the network.
 * VersionedProgram compiles a tiny 5.2.7 executable once per test run. That file serves as a
 * downloaded installer body and as the entry assembly of a separate application domain.
 * LocalServer answers a fixed queue of requests on a background thread, one answer per request in
 * arrival order. Tests that go through the service container first check TestHost.Container and
 * clear the current thread's synchronization context before driving the services.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Dratefen.QUATEZO.Modules.Backup.Enum;
using Dratefen.QUATEZO.Modules.Backup.Sequence;
using Dratefen.QUATEZO.Modules.Backup.Services;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Login.Services;
using Dratefen.QUATEZO.Modules.OptionTraderPro.Services;
using Dratefen.QUATEZO.Modules.QuickBalances.Services;
using Dratefen.QUATEZO.Modules.Upgrade.BusinessObjects;
using Dratefen.QUATEZO.Modules.Upgrade.Enum;
using Dratefen.QUATEZO.Modules.Upgrade.Services;
using Session.Services;
using Tellevex.Kali.Common.Abstractions;
using Xunit;
using Logger = Dratefen.QUATEZO.Modules.Logger.Logger;

namespace QUATEZO.Tests
{
    /// <summary>
    /// A small program that exits with 0, built once: it stands for a downloaded installer, and,
    /// run as the entry assembly of an application domain, for an installed version of the client.
    /// </summary>
    internal static class VersionedProgram
    {
        /// <summary>
        /// Null until Path is first read; after that it holds the compiled file, so every test in
        /// the run shares one executable.
        /// </summary>
        private static string path;

        public static string Path
        {
            get
            {
                if (path == null)
                {
                    // The GUID keeps the name unique across runs and leftovers; the version the
                    // code reads comes from the attributes below, not from this name.
                    string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quatezo-5.2.7-" + Guid.NewGuid().ToString("N") + ".exe");
                    var parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = file };
                    // Compiles the source in memory with the CodeDom C# provider; Main returns 0,
                    // so run as an installer the program ends with a success exit code.
                    CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                        "[assembly: System.Reflection.AssemblyFileVersion(\"5.2.7.0\")]\n" +
                        "[assembly: System.Reflection.AssemblyInformationalVersion(\"5.2.7\")]\n" +
                        "class Program { static int Main() { return 0; } }");
                    // A failed compile fails the calling test before path is set, so the next read
                    // of Path compiles again.
                    Assert.False(results.Errors.HasErrors);
                    path = file;
                }
                return path;
            }
        }
    }

    /// <summary>
    /// Serves the queued answers to the requests that reach 127.0.0.1 on a free port.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        public LocalServer(params Func<HttpListenerContext, byte[]>[] answers)
        {
            // Binding to port 0 makes the operating system choose a free port; the probe is
            // stopped at once so HttpListener can take that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            // HttpListener prefixes must end with a slash, which Url does, so tests append bare
            // file names to it.
            listener.Prefixes.Add(Url);
            listener.Start();
            // The thread serves exactly answers.Length requests, in order, and then ends; a
            // request beyond the queue gets no answer.
            thread = new Thread(() =>
            {
                foreach (var answer in answers)
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = answer(context);
                    // A null body, as NotFound returns, sends only the status the answer set, with
                    // no content.
                    if (body != null)
                    {
                        // The length is set before writing so the response is not chunked and
                        // clients know the total, which download progress percentages depend on.
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    context.Response.Close();
                }
            });
            thread.Start();
        }

        public string Url { get; private set; }

        /// <summary>
        /// An answer that makes the request fail with 404 and no body.
        /// </summary>
        public static byte[] NotFound(HttpListenerContext context)
        {
            context.Response.StatusCode = 404;
            return null;
        }

        public void Dispose()
        {
            // The join is bounded at ten seconds so a test whose queued requests never arrive
            // still finishes disposing.
            thread.Join(10000);
            listener.Close();
        }
    }

    public class UpgradeTests
    {
        private const string UpgradeInfo =
            "<versions><current><version major=\"5\" minor=\"3\" snap=\"1\" url=\"@QUATEZO_CONTENT_URL@/setup/QuatezoSetup.msi\"/></current>" +
            "<upgrade>{0}</upgrade></versions>";

        /// <summary>
        /// The preference service is null here, so services built this way are only used to read
        /// version data and reminder state.
        /// </summary>
        private static UpgradeService Service(string upgradeEntries)
        {
            return new UpgradeService(new Logger(), new BITSHelper(), null)
            {
                UpgradeInfo = string.Format(UpgradeInfo, upgradeEntries),
                QuatezoContent = "http://content.example"
            };
        }

        [Fact]
        public void UpgradeInfoNamesTheOfferedVersionAndItsDownload()
        {
            // One wildcard entry for major 5 with action O.
            UpgradeService service = Service("<version major=\"5\" minor=\"*\" snap=\"*\" action=\"O\"/>");

            Assert.Equal("5.3.1", service.UpgradeVersionCollection.GetNewUpgradeVersion().ToString());
            Assert.Equal(VersionType.Current, service.UpgradeVersionCollection.GetNewUpgradeVersion().Type);
            Assert.Equal("http://content.example/setup/QuatezoSetup.msi", service.Url);
        }

        /// <summary>
        /// The running version is the entry assembly's product version, so the actions are
        /// decided in an application domain whose entry assembly is a 5.2.7 program.
        /// </summary>
        [Fact]
        public void UpgradeActionFollowsTheFirstEntryMatchingTheRunningVersion()
        {
            // The new domain reuses the current setup information so it can load the test and
            // product assemblies.
            AppDomain domain = AppDomain.CreateDomain("5.2.7", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Running Main here makes the 5.2.7 program this domain's entry assembly before
                // any version is read.
                domain.ExecuteAssembly(VersionedProgram.Path);
                // DecideActions is static, so the delegate carries no test instance across the
                // domain boundary; its results return as strings through SetData and GetData.
                domain.DoCallBack(DecideActions);
                Assert.Equal("5.2.7", domain.GetData("running"));
                // One expected line per row of DecideActions' entries; the last flag is false in
                // every row because 5.2.7 is older than the published 5.3.1.
                Assert.Equal(new[]
                {
                    "UpgradeRequired True False",
                    "UpgradeOptional False False",
                    "UpgradeOptional False False",
                    "UpgradeDisabled False False",
                    "UpgradeNotAvailable False False",
                    "UpgradeNotAvailable False False"
                }, (string[])domain.GetData("actions"));
            }
            finally
            {
                // Unloading in finally releases the domain and its loaded assemblies even when an
                // assertion fails.
                AppDomain.Unload(domain);
            }
        }

        private static void DecideActions()
        {
            // Rows in order: a 5.*.* R entry makes the upgrade required; a lowercase o still reads
            // as optional; D disables; entries for major 4 or minor 3, and no entries at all,
            // leave no upgrade available.
            string[] entries =
            {
                "<version major=\"5\" minor=\"*\" snap=\"*\" action=\"R\"/>",
                // Snap 6 lies below the running 7; the next entry's snap 9 covers it.
                "<version major=\"5\" minor=\"2\" snap=\"6\" action=\"R\"/><version major=\"5\" minor=\"2\" snap=\"9\" action=\"o\"/>",
                // An entry without an action is passed over.
                "<version major=\"5\" minor=\"2\" snap=\"7\"/><version major=\"5\" minor=\"2\" snap=\"7\" action=\"O\"/>",
                "<version major=\"5\" minor=\"2\" snap=\"7\" action=\"D\"/>",
                "<version major=\"4\" minor=\"*\" snap=\"*\" action=\"R\"/><version major=\"5\" minor=\"3\" snap=\"*\" action=\"R\"/>",
                ""
            };
            var actions = new List<string>();
            foreach (string entry in entries)
            {
                // A fresh service per row, so nothing parsed from one row carries into the next.
                UpgradeVersionCollection versions = Service(entry).UpgradeVersionCollection;
                // Action, required flag and running-is-current flag joined with single spaces to
                // match the expected strings exactly.
                actions.Add(versions.GetUpgradeAction() + " " + versions.IsRequiredUpgrade() + " " + versions.IsRunningCurrentVersion());
            }
            // An empty upgrade list is enough here, since only the running version is read.
            AppDomain.CurrentDomain.SetData("running", Service("").UpgradeVersionCollection.GetRunningVersion().ToString());
            AppDomain.CurrentDomain.SetData("actions", actions.ToArray());
        }

        [Fact]
        public void RunningVersionIsCurrentWhenItIsNotOlderThanThePublishedOne()
        {
            // Only the three number fields matter for EqualOrGreater; Url is filled with a fixed
            // value.
            Func<string, string, string, UpgradeVersion> version = (major, minor, snap) =>
                new UpgradeVersion { Major = major, Minor = minor, Snap = snap, Url = "u" };
            UpgradeVersion running = version("5", "2", "7");

            Assert.True(running.EqualOrGreater(version("5", "2", "7")));
            Assert.True(running.EqualOrGreater(version("5", "2", "3")));
            // Fields are compared major, then minor, then snap: 5.1.9 counts as reached because
            // minor 1 below 2 decides before snap 9 is looked at.
            Assert.True(running.EqualOrGreater(version("5", "1", "9")));
            Assert.True(running.EqualOrGreater(version("4", "9", "9")));
            Assert.False(running.EqualOrGreater(version("5", "2", "8")));
            Assert.False(running.EqualOrGreater(version("5", "3", "0")));
            Assert.False(running.EqualOrGreater(version("6", "0", "0")));
            // A wildcard on the published side never counts as reached; text that is no number
            // counts as reached.
            Assert.False(running.EqualOrGreater(version("5", "*", "0")));
            Assert.False(running.EqualOrGreater(version("5", "2", "*")));
            // A non-numeric major counts as reached even though the minor and snap given are 9.
            Assert.True(running.EqualOrGreater(version("x", "9", "9")));
        }

        /// <summary>
        /// Takes the preferences the upgrade writes.
        /// </summary>
        private class Preferences : IPreferenceService
        {
            /// <summary>
            /// Records each boolean preference write as "table/key=value" in arrival order; OnDisk
            /// lets a test wait for the write that marks the package as on disk.
            /// </summary>
            public readonly List<string> Set = new List<string>();
            public readonly ManualResetEvent OnDisk = new ManualResetEvent(false);

            public event Action<string> PreferenceTableSetEvent;
            public event Action<string> PreferenceSetExceptionEvent;

            public bool Initialize(ConfigurationDictionary properties) { return true; }
            public void FinalizeService() { }
            /// <summary>
            /// String reads complete with null and click tracking with true, so callers of those
            /// requests are never left waiting.
            /// </summary>
            public void Execute(Request<PreferenceRequest, string> request) { request.InvokeComplete(null); }
            public void Execute(Request<ClickTrackRequest, bool> request) { request.InvokeComplete(true); }

            public void Execute(Request<PreferenceRequest, bool> request)
            {
                PreferenceRequest set = request.RequestParams;
                // The entry is added before OnDisk is set, so a test woken by OnDisk already finds
                // it in Set.
                Set.Add(set.PreferenceName + "/" + set.Key + "=" + set.Value);
                request.InvokeComplete(true);
                if (set.Key == "NEW_PACKAGE_AVAILABLE_ON_DISK")
                    OnDisk.Set();
            }
        }

        [Fact]
        public void PackageDownloadEndsWithTheFileInPlaceAndMarkedAsOnDisk()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            // 300000 bytes of the pattern i*7 mod 256, so a truncated, reordered or padded
            // download would not compare equal.
            byte[] package = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
            string local = Path.Combine(Path.GetTempPath(), "QuatezoSetup-" + Guid.NewGuid().ToString("N") + ".msi");
            var preferences = new Preferences();
            var bits = new BITSHelper();
            // The service gets the same BITS helper the test drives; the preferences written after
            // a job started directly on that helper show the service following the helper's jobs.
            var service = new UpgradeService(new Logger(), bits, preferences) { IsWebPackageAvailable = true };
            try
            {
                // Three answers: the package for the first job, then 404 for the refused download
                // and 404 for the transfer the service starts.
                using (var server = new LocalServer(c => package, LocalServer.NotFound, LocalServer.NotFound))
                {
                    // RunsToTheEnd fails the assertion if CreateJob has not returned within 20
                    // seconds.
                    Assert.True(RunsToTheEnd(() => bits.CreateJob(Constants.BITSJobName, server.Url + "QuatezoSetup.msi", local)));
                    Assert.True(preferences.OnDisk.WaitOne(10000));
                    Assert.Equal(package, File.ReadAllBytes(local));
                    // The web flag is cleared before the on-disk flag is set, and both are
                    // recorded on the UpdateManagerConfiguration table.
                    Assert.Equal(new[]
                    {
                        "UpdateManagerConfiguration/NEW_PACKAGE_AVAILABLE_ON_WEB=FALSE",
                        "UpdateManagerConfiguration/NEW_PACKAGE_AVAILABLE_ON_DISK=TRUE"
                    }, preferences.Set);
                    Assert.True(service.IsLocalPackageAvailable);
                    Assert.False(service.IsWebPackageAvailable);

                    // A refused download is cancelled, which ends the wait as well.
                    File.Delete(local);
                    // This job receives the first 404; the test expects it cancelled with no file
                    // left and no preference written.
                    Assert.True(RunsToTheEnd(() => bits.CreateJob(Constants.BITSJobName, server.Url + "QuatezoSetup.msi", local)));
                    Assert.False(File.Exists(local));
                    Assert.Equal(2, preferences.Set.Count);

                    // Started by the service, a refused download marks no package as on disk.
                    service.UpgradeInfo = "<versions><current><version url=\"@QUATEZO_CONTENT_URL@QuatezoSetup.msi\"/></current></versions>";
                    service.QuatezoContent = server.Url;
                    // The installed program keeps the package beside its data folder; here, in the
                    // temporary folder.
                    typeof(UpgradeService).GetField("installationfolder", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, Path.GetTempPath());
                    Assert.True(RunsToTheEnd(() => service.StartBITSTransfer(false)));
                    // Still two records: the refused transfer wrote no on-disk marker.
                    Assert.Equal(2, preferences.Set.Count);
                }
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this is harmless after the
                // delete above.
                File.Delete(local);
            }
        }

        private static bool RunsToTheEnd(ThreadStart job)
        {
            // A background thread does not keep the test process alive if the job hangs; Join
            // returns false after 20 seconds.
            var thread = new Thread(job) { IsBackground = true };
            thread.Start();
            return thread.Join(20000);
        }

        [Fact]
        public void DownloadPromptReturnsOnceTheChosenReminderHasPassed()
        {
            // RemindMe takes the enum's integer as text and StoredDate the reminder time as
            // DateTime text; null leaves either one unset.
            Func<RemindMeOption?, TimeSpan?, bool> show = (option, ago) =>
            {
                UpgradeService service = Service("");
                service.RemindMe = option.HasValue ? ((int)option.Value).ToString() : null;
                service.StoredDate = ago.HasValue ? DateTime.Now.Subtract(ago.Value).ToString() : null;
                return service.IsShowDialogInfo;
            };

            // Cases in order: nothing stored shows the dialog; an option without a date shows it;
            // next start-up shows it a minute later; one day, one week and one month hide it until
            // about 24 hours, 7 days and 30 days have passed; NEVER hides it even after 400 days.
            Assert.True(show(null, null));
            Assert.True(show(RemindMeOption.IN_ONE_MONTH, null));
            Assert.True(show(RemindMeOption.AT_NEXT_START_UP, TimeSpan.FromMinutes(1)));
            Assert.False(show(RemindMeOption.IN_ONE_DAY, TimeSpan.FromHours(23)));
            Assert.True(show(RemindMeOption.IN_ONE_DAY, TimeSpan.FromHours(25)));
            Assert.False(show(RemindMeOption.IN_ONE_WEEK, TimeSpan.FromDays(6.9)));
            Assert.True(show(RemindMeOption.IN_ONE_WEEK, TimeSpan.FromDays(7.1)));
            Assert.False(show(RemindMeOption.IN_ONE_MONTH, TimeSpan.FromDays(29.9)));
            Assert.True(show(RemindMeOption.IN_ONE_MONTH, TimeSpan.FromDays(30.1)));
            Assert.False(show(RemindMeOption.NEVER, TimeSpan.FromDays(400)));

            UpgradeService unreadable = Service("");
            unreadable.RemindMe = ((int)RemindMeOption.NEVER).ToString();
            unreadable.StoredDate = "not a date";
            // A date that cannot be parsed shows the dialog even with NEVER chosen.
            Assert.True(unreadable.IsShowDialogInfo);
        }
    }

    public class QuickBalancesTests
    {
        [Fact]
        public void TimeStampIsReadByPositionOrAsAnAmPmTime()
        {
            // Date and time are read by position, with separators and fractional seconds ignored:
            // 2:07:09 pm becomes 14:07:09 and am stays 2:07:09; a string with no date part or no
            // time part gives default(DateTime).
            Assert.Equal(new DateTime(2010, 3, 5, 14, 7, 9), QBTHelper.GetTimeStamp("2010-03-05 14:07:09"));
            Assert.Equal(new DateTime(2010, 3, 5, 14, 7, 9), QBTHelper.GetTimeStamp("2010/03/05T14:07:09.250"));
            Assert.Equal(new DateTime(2010, 3, 5, 14, 7, 9), QBTHelper.GetTimeStamp("2010-03-05 2:07:09 pm"));
            Assert.Equal(new DateTime(2010, 3, 5, 2, 7, 9), QBTHelper.GetTimeStamp("2010-03-05 2:07:09 am"));
            Assert.Equal(default(DateTime), QBTHelper.GetTimeStamp("2:07:09 pm"));
            Assert.Equal(default(DateTime), QBTHelper.GetTimeStamp("2010-03-05"));
        }
    }

    public class BackupTests
    {
        /// <summary>
        /// The export itself shows its prompts through WPF types and so cannot run here; the
        /// archive is written in its layout (the user line in UTF-16 beside the database copy).
        /// </summary>
        [Fact]
        public void RestoreCheckReadsTheArchiveAndTellsWhetherItsProfileHasAPassword()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            string name = "Ann" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(folder);
            var logger = new Logger();
            var service = new BackupRestoreService(new BackupRestoreAuthService(logger), new SessionService(), logger);
            Func<string, BackupRestoreResponse> check = archive =>
            {
                // The response is read right after Invoke, so the check relies on the service
                // completing the request before Invoke returns.
                BackupRestoreResponse response = null;
                new Request<BackupRestoreRequest, BackupRestoreResponse>(new BackupRestoreRequest
                {
                    BackupRestore = BackupRestoreOpertion.RestoreData,
                    SelectedPath = archive
                }, r => response = r.Result).Invoke(service);
                return response;
            };

            try
            {
                var responses = new List<BackupRestoreResponse>();
                foreach (string password in new[] { "", "secret", "s3cret" })
                {
                    // The stem includes the password's length, giving name0 for the empty password
                    // and name6 for the other two.
                    string stem = Path.Combine(folder, name + password.Length);
                    // The user line holds user name, database file name, password hash, hint, ssn
                    // and a final flag, written in UTF-16 as the archive layout uses.
                    File.WriteAllText(stem + ".txt", string.Join(",", "Ann", name + password.Length + ".mdb",
                        LoginHelper.ComputePasswordHashB64("Ann", password), "hint", "ssn", "Yes"), Encoding.Unicode);
                    File.WriteAllText(stem + ".mdb", "user database " + password.Length);
                    string archive = Zip(folder, name + password.Length, stem + ".txt", stem + ".mdb");
                    // The source database is deleted after zipping, so DataBaseFile read below
                    // must be the copy extracted from the archive.
                    File.Delete(stem + ".mdb");
                    responses.Add(check(archive));
                }

                // Only the profile whose stored hash comes from the empty password reports
                // PasswordNotExists.
                Assert.True(responses[0].PasswordNotExists);
                Assert.False(responses[1].PasswordNotExists);
                Assert.False(responses[2].PasswordNotExists);
                Assert.Equal("user database 6", File.ReadAllText(responses[1].DataBaseFile));
                Assert.Equal(name + "6.txt", Path.GetFileName(responses[1].VersionFile));

                // An archive path that does not exist reports PasswordNotExists and no database
                // file.
                BackupRestoreResponse missing = check(Path.Combine(folder, "none.zip"));
                Assert.True(missing.PasswordNotExists);
                Assert.Null(missing.DataBaseFile);

                // A user line too short to hold a hash leaves the restore to report the failure.
                string stem0 = Path.Combine(folder, name + "0");
                File.WriteAllText(stem0 + ".txt", "Ann," + name + "0.mdb", Encoding.Unicode);
                File.WriteAllText(stem0 + ".mdb", "user database 0");
                // A two-field user line has no hash field, and the check still reports
                // PasswordNotExists.
                Assert.True(check(Zip(folder, "short", stem0 + ".txt", stem0 + ".mdb")).PasswordNotExists);
            }
            finally
            {
                // Runs even when an assertion fails, so neither the folder nor extracted copies
                // are left behind.
                RemoveArchiveFiles(folder, name);
            }
        }

        /// <summary>
        /// Restoring data into the current profile copies only an archived database over the
        /// profile's own; an archive without one, or without a whole user line, is refused.
        /// </summary>
        [Fact]
        public void RestoreIntoTheCurrentProfileTakesOnlyAWholeDataArchive()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            string name = "Bea" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(folder);
            string database = Path.Combine(folder, "profile.mdb");
            File.WriteAllText(database, "profile database");
            var session = new SessionService();
            // The current user's DatabaseLocation points at profile.mdb, the file the restore
            // would overwrite.
            session.SetUser(new UserInformation { UserName = "bea", SSN = "", DatabaseName = name + ".mdb", DatabaseLocation = database }, "");
            var logger = new Logger();
            var service = new BackupRestoreService(new BackupRestoreAuthService(logger), session, logger);
            Func<string, string> restore = archive =>
            {
                string result = null;
                new Request<BackupRestoreRequest, string>(new BackupRestoreRequest
                {
                    BackupRestore = BackupRestoreOpertion.RestoreData,
                    SelectedPath = archive,
                    IsCurrentUserProfile = true
                }, r => result = r.Result).Invoke(service);
                return result;
            };

            try
            {
                string stem = Path.Combine(folder, name);
                File.WriteAllText(stem + ".txt", "bea," + name + ".mdb,hash,,,Yes", Encoding.Unicode);
                File.WriteAllText(stem + ".xml", "<preferences />");
                File.WriteAllText(stem + ".mdb", "archived database");

                // User line with preferences but no database, then a database with no user line:
                // both get the same refusal message.
                Assert.Equal("This archive does not contain a user database.", restore(Zip(folder, "preferences", stem + ".txt", stem + ".xml")));
                Assert.Equal("This archive does not contain a user database.", restore(Zip(folder, "nouser", stem + ".mdb")));
                File.WriteAllText(stem + ".txt", "bea," + name + ".mdb", Encoding.Unicode);
                // A user line cut to two fields gives the generic failure message.
                Assert.Equal("The desired operation has failed.", restore(Zip(folder, "short", stem + ".txt", stem + ".mdb")));
                // None of the three restores touched the profile's own database.
                Assert.Equal("profile database", File.ReadAllText(database));
            }
            finally
            {
                RemoveArchiveFiles(folder, name);
            }
        }

        /// <summary>
        /// The archive's version is compared with the database's as major, then minor. With no
        /// current user here, an archive that may be restored ends at the missing database.
        /// </summary>
        [Fact]
        public void PreferencesRestoreRefusesOnlyANewerVersionAndTakesOnlyAPreferencesArchive()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            string name = "Cai" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(folder);
            var logger = new Logger();
            var auth = new BackupRestoreAuthService(logger);
            typeof(BackupRestoreAuthService).GetField("dbVersion", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(auth, new Version(2, 0, 0, 0));
            var service = new BackupRestoreService(auth, new SessionService(), logger);
            string stem = Path.Combine(folder, name);
            // Each call zips the user line together with a single second entry under the given
            // archive name.
            Func<string, string, string> restore = (archiveName, entry) =>
            {
                string result = null;
                new Request<BackupRestoreRequest, string>(new BackupRestoreRequest
                {
                    BackupRestore = BackupRestoreOpertion.RestorePreference,
                    SelectedPath = Zip(folder, archiveName, stem + ".txt", entry)
                }, r => result = r.Result).Invoke(service);
                return result;
            };
            Func<string, string> preferences = version =>
            {
                File.WriteAllText(stem + ".xml", "<?xml version=\"1.0\" ?> <preferences>" + version + "</preferences>");
                return stem + ".xml";
            };

            try
            {
                File.WriteAllText(stem + ".txt", "cai," + name + ".mdb,hash,,,Yes", Encoding.Unicode);
                File.WriteAllText(stem + ".mdb", "archived database");
                // 1.25 is older than 2.0 and is accepted, then fails at the missing database; 2.1
                // is refused as newer; a file with no version element, or a database in place of
                // preferences, fails with the same generic message.
                Assert.Equal("The desired operation has failed.", restore("older", preferences("<version vermajor=\"1\" verminor=\"25\" build=\"0\" patch=\"0\"/>")));
                Assert.StartsWith("Archived information from a newer version", restore("newer", preferences("<version vermajor=\"2\" verminor=\"1\" build=\"0\" patch=\"0\"/>")));
                Assert.Equal("The desired operation has failed.", restore("unversioned", preferences("")));
                Assert.Equal("The desired operation has failed.", restore("data", stem + ".mdb"));
            }
            finally
            {
                RemoveArchiveFiles(folder, name);
            }
        }

        private static string Zip(string folder, string archiveName, params string[] files)
        {
            string archive = Path.Combine(folder, archiveName + ".zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                foreach (string file in files)
                {
                    // An empty directory name puts every file at the archive's root, with no
                    // folder path.
                    zip.AddFile(file, "");
                }
                zip.Save(archive);
            }
            return archive;
        }

        /// <summary>
        /// Removes the test's folder and what the restores extracted to the temp folder.
        /// </summary>
        private static void RemoveArchiveFiles(string folder, string name)
        {
            Directory.Delete(folder, true);
            // Extracted files are matched by the test's unique name prefix, so files from other
            // tests in the temp folder are left alone.
            foreach (string extracted in Directory.GetFiles(Path.GetTempPath(), name + "*"))
            {
                File.Delete(extracted);
            }
        }

        [Fact]
        public void ReminderIsDueOnceTheSchedulesPeriodHasPassedUnlessBypassedOrNotWanted()
        {
            var session = new SessionService();
            // A weekly schedule; BackupLast holds the last backup time as DateTime text.
            var user = new UserInformation { UserName = "ann", BackupSchedule = (int)BackupRemindMeOption.ONEWEEK };
            session.SetUser(user, null);
            var reminder = new BackupReminderSequenceItem(session);
            DateTime now = DateTime.Now;

            // An empty last-backup value is due at once; 8 days ago is due and 6 days ago is not,
            // for the weekly period.
            user.BackupLast = "";
            Assert.True(reminder.IsBackupDue(now));
            user.BackupLast = now.AddDays(-8).ToString();
            Assert.True(reminder.IsBackupDue(now));
            user.BackupLast = now.AddDays(-6).ToString();
            Assert.False(reminder.IsBackupDue(now));

            user.BackupLast = "";
            // DONTPROMPTME is never due, even with no backup recorded; the session's bypass flag
            // suppresses even a daily schedule with no backup recorded.
            user.BackupSchedule = (int)BackupRemindMeOption.DONTPROMPTME;
            Assert.False(reminder.IsBackupDue(now));
            user.BackupSchedule = (int)BackupRemindMeOption.ONEDAY;
            session.ByPassBackupPrompt = true;
            Assert.False(reminder.IsBackupDue(now));
        }
    }

    public class OptionTraderProTests
    {
        [Fact]
        public void FileTransferDownloadsTheBytesWithProgressAndGivesNullForAMissingFile()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            // 200000 bytes of 0 to 255 repeating.
            byte[] file = Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray();
            var percents = new List<int>();
            var results = new List<byte[]>();
            // The first download gets the file and the second a 404.
            using (var server = new LocalServer(c => file, LocalServer.NotFound))
            {
                foreach (string name in new[] { "setup.exe", "missing.exe" })
                {
                    var done = new ManualResetEvent(false);
                    // Progress may be reported from another thread, so additions to percents are
                    // locked.
                    var request = new DownloadRequest(server.Url + name, (s, e) => { lock (percents) percents.Add(e.ProgressPercentage); });
                    new Request<DownloadRequest, byte[]>(request, r => { results.Add(r.Result); done.Set(); })
                        .Invoke((IService<DownloadRequest, byte[]>)new FileTransferService());
                    // Each download is waited for before the next starts, so results[0] and
                    // results[1] match the two names in order.
                    Assert.True(done.WaitOne(20000));
                }
            }

            Assert.Equal(file, results[0]);
            Assert.Null(results[1]);
            // Progress must reach 100 at least once for the full download.
            Assert.Contains(100, percents);
        }

        [Fact]
        public void InstallerIsDownloadedToTheTempFolderAndRun()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            // The installer body is the compiled program, which exits with 0 when run.
            byte[] installer = File.ReadAllBytes(VersionedProgram.Path);
            string target = Path.Combine(Path.GetTempPath(), "optionsuiteinstall.exe");
            var configuration = new UserConfiguration();
            var service = new OptionTraderProService(configuration,
                new Lazy<IFileTransferService>(() => new FileTransferService()), new Logger(), null);
            Func<bool> install = () =>
            {
                bool? installed = null;
                var done = new ManualResetEvent(false);
                // The request takes no parameters; the install URL comes from the configuration.
                new Request<object, bool>(null, r => { installed = r.Result; done.Set(); }).Invoke(service);
                Assert.True(done.WaitOne(30000));
                return installed.Value;
            };

            try
            {
                // With no OptionTraderProUrl configured the install fails without any request.
                Assert.False(install());

                // Answers in order: the real program, an empty body, and text that cannot be
                // started as a program.
                using (var server = new LocalServer(c => installer, c => new byte[0], c => Encoding.ASCII.GetBytes("no program")))
                {
                    configuration.OptionTraderProUrl = server.Url + "optionsuiteinstall.exe";
                    // The program is saved under the fixed name in the temp folder and run; both
                    // progress flags are cleared afterwards.
                    Assert.True(install());
                    Assert.Equal(installer, File.ReadAllBytes(target));
                    Assert.False(service.Model.IsInstallInProgress);
                    Assert.False(service.Model.IsDownloadInProgress);

                    // An empty download counts as a failed install.
                    Assert.False(install());

                    // An installer that cannot be started ends the install as failed.
                    Assert.False(install());
                    Assert.False(service.Model.IsInstallInProgress);
                }
            }
            finally
            {
                // The fixed target name is shared across runs, so it is removed even when an
                // assertion fails.
                File.Delete(target);
            }
        }
    }
}
