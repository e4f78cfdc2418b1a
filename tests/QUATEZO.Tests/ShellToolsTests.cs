using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dratefen.QUATEZO.Modules.AlertNotification.Services;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.SendLogFiles.ViewModels;
using Microsoft.Win32;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Util;
using Xunit;

namespace QUATEZO.Tests
{
    /// <summary>
    /// The tools the shell opens: the send-log-files dialog's authorization code and file choice,
    /// and the alert and news popups' text. The checks that show a message box (the whole Send
    /// command, the purge dialog) name WPF types and cannot run under Mono. The popups are Windows
    /// Forms windows and need a display (Xvfb under Mono).
    /// </summary>
    public class ShellToolsTests
    {
        private const string InstallKey = @"SOFTWARE\Dratefen Investments\AT-NG";

        /// <summary>Answers every configuration link with a local address naming the key.</summary>
        private class LinkConfigService : IConfigService
        {
            public DateTime? DratefenTime
            {
                get { return null; }
            }

            public void Execute(Request<ConfigUILinkRequest, string> request)
            {
                request.InvokeComplete("http://localhost/" + request.RequestParams.KeyName);
            }

            public void Execute(Request<ConfigUserInformationRequest, string> request)
            {
            }

            public void Execute(Request<ConfigDynamicUILinkRequest, string> request)
            {
            }

            public void RefreshConfiguration()
            {
            }

            public bool Initialize(ConfigurationDictionary properties)
            {
                return true;
            }

            public void FinalizeService()
            {
            }
        }

        /// <summary>Keeps the upload requests it is given, and answers none.</summary>
        private class RecordingTransferService : IFileTransferLegacyService
        {
            public readonly List<UploadFileLegacyRequest> Uploads = new List<UploadFileLegacyRequest>();

            public void Execute(Request<UploadFileLegacyRequest, bool> request)
            {
                Uploads.Add(request.RequestParams);
            }

            public bool Initialize(ConfigurationDictionary properties)
            {
                return true;
            }

            public void FinalizeService()
            {
            }
        }


        public ShellToolsTests()
        {
            // Requests need the shared container, and answer on the calling thread without a
            // synchronization context.
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
        }

        [Fact]
        public void AuthorizationCodeDecodesTicketAndChecksumAndRefusesMalformedCodes()
        {
            var viewModel = new SendLogFilesViewModel(new RecordingTransferService(), new TestHost.QuietLogger(), new LinkConfigService());

            // Spaces and the first character go, the last two are the checksum, the next two move
            // to the end, and the rest is upper-cased.
            int checksum = 0;
            Assert.Equal("CDEFGHAB", DecodeCode(viewModel, "x ab cdefgh 12", ref checksum));
            Assert.Equal(12, checksum);

            // Empty, too short, or a checksum that is not two digits: an empty code, which Send
            // refuses.
            foreach (string malformed in new[] { string.Empty, "X", "X12", "XAB", "X AB CDEFGH 1Z" })
            {
                Assert.Equal(string.Empty, DecodeCode(viewModel, malformed, ref checksum));
            }

            // The ticket is read in base 30 (a digit is itself, 'A' is 10) and its decimal digits
            // must add up to the checksum.
            Assert.Equal("40", Call(viewModel, "Decode", "1A"));
            Assert.Equal("809999", Call(viewModel, "Decode", "TTTT"));
            Assert.Equal(15, Call(viewModel, "CalcSum", "12345"));
        }

        [Fact]
        public void SendUploadsTheChosenLogsAndOnlyTheNewestDump()
        {
            // The log folder is found through the installation's registry entry; the paths joined
            // with '\' resolve on Linux under MONO_IOMAP=all, as .ci/run sets.
            string root = Path.Combine(Path.GetTempPath(), "sendlogs-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(root, "Log");
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            Directory.CreateDirectory(Path.Combine(log, "crash"));
            foreach (string name in new[] { "atng.log", "atng.bak", "syncdb.log", "atngcmgr.log", "old.dmp" })
            {
                File.WriteAllText(Path.Combine(log, name), name);
            }
            File.WriteAllText(Path.Combine(log, "crash", "new.dmp"), "dump");
            File.SetLastWriteTime(Path.Combine(log, "old.dmp"), DateTime.Now.AddDays(-3));

            object previous = null;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
                {
                    previous = key.GetValue("APPDATADIR");
                    key.SetValue("APPDATADIR", Path.Combine(root, "Data"));
                }

                var transfer = new RecordingTransferService();
                var viewModel = new SendLogFilesViewModel(transfer, new TestHost.QuietLogger(), new LinkConfigService());
                viewModel.AuthCode = "A1B2 C3D4";
                Call(viewModel, "SendFiles", "12345");

                UploadFileLegacyRequest upload = transfer.Uploads.Single();
                Assert.Equal("http://localhost/LOG_FILE_REPOSITORY_URL", upload.Address);
                Assert.Equal(new[] { "atng.log", "atng.bak", "syncdb.log", "new.dmp" }, FileNames(upload.FilePath));
                Assert.Equal("post", upload.InputDictionary["METHOD"]);
                Assert.Equal("Y", upload.InputDictionary["SEND_ZIPPED"]);
                Assert.Equal("Y", upload.InputDictionary["BASE_64_ENCODE"]);
                Assert.Equal("AUTH_CODE=A1B2 C3D4", upload.InputDictionary["TRANSFER_QUERY_STRING"]);

                // Unticked kinds stay behind.
                viewModel.IsQUATEZOLog = false;
                viewModel.IsQUATEZOLogCritical = false;
                Call(viewModel, "SendFiles", "12345");
                Assert.Equal(new[] { "atng.bak", "syncdb.log" }, FileNames(transfer.Uploads[1].FilePath));
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
                {
                    if (previous == null)
                        key.DeleteValue("APPDATADIR", false);
                    else
                        key.SetValue("APPDATADIR", previous);
                }
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void NewsPopupDropsTagsAndNaEAndCutsTheSynopsis()
        {
            TestHost.OnWindowsThread(() =>
            {
                using (PopupManager popups = NewPopupManager())
                {
                    popups.SetNewsMaxWindows(10);
                    popups.SetNewsAlertLink("S");
                    popups.ShowNewsPopup(new NewsRequest { Key = "K", StoryID = "1", Headline = "Acme", Synopsis = "<b>Acme</b> beats <i>estimates</i>.NaE" });
                    popups.ShowNewsPopup(new NewsRequest { Key = "K", StoryID = "2", Headline = "Long", Synopsis = "<p>" + new string('x', 120) + "</p>" });
                    // A '>' ahead of the first '<' keeps the synopsis as it came.
                    popups.ShowNewsPopup(new NewsRequest { Key = "K", StoryID = "3", Headline = "Odd", Synopsis = "a > b <c>" });

                    var trackers = TrackerMap("_newsPopupAlertTrackerMap");
                    Assert.Equal(new[] { "QUATEZO News - Acme", "Acme  beats  estimates " }, Shown(trackers["K|1"]));
                    Assert.Equal(new string('x', 107) + "...", Shown(trackers["K|2"])[1]);
                    Assert.Equal("a > b <c>", Shown(trackers["K|3"])[1]);
                    Assert.Equal("S", trackers["K|1"].OpenToolName);
                    Assert.Equal("1", ((NewsPopupAlertTracker)trackers["K|1"]).StoryID);
                }
            });
        }

        [Fact]
        public void AlertPopupCutsTheTextAndKeepsTheAlertForItsTool()
        {
            TestHost.OnWindowsThread(() =>
            {
                using (PopupManager popups = NewPopupManager())
                {
                    popups.SetMaxWindows(10);
                    string text = "IBM crossed <150> & " + new string('y', 120);
                    popups.Show("TR", text, "M1", "0930", "X123", "IBM", "Quotes");

                    var tracker = (PopupAlertTracker)TrackerMap("_popupAlertTrackerMap")["M1|0930|X123"];
                    Assert.Equal(new[] { "QUATEZO Alerts - Price Triggers", text.Substring(0, 107) + "..." }, Shown(tracker));
                    Assert.Equal("Quotes", tracker.OpenToolName);
                    Assert.Equal("IBM", tracker.Symbol);
                    Assert.Equal("X123", tracker.AccountNumber);
                }
            });
        }

        [Fact]
        public void ANewNewsSummaryLeavesTheAlertSummaryOpen()
        {
            TestHost.OnWindowsThread(() =>
            {
                using (PopupManager popups = NewPopupManager())
                {
                    // No regular window: every alert and headline goes to its summary popup.
                    popups.SetMaxWindows(0);
                    popups.SetNewsMaxWindows(0);
                    popups.Show("TR", "IBM crossed 150", "M1", "0930", "X123", "IBM", "Quotes");
                    popups.ShowNewsPopup(new NewsRequest { Key = "K", StoryID = "1", Headline = "Acme", Synopsis = "Acme beats" });
                    // The second headline closes the news summary and shows a new one.
                    popups.ShowNewsPopup(new NewsRequest { Key = "K", StoryID = "2", Headline = "Acme", Synopsis = "Acme again" });

                    Assert.True(TrackerMap("_popupAlertTrackerMap").ContainsKey("SPPOPUP"));
                    Assert.Equal("2", ((NewsPopupAlertTracker)TrackerMap("_newsPopupAlertTrackerMap")["SPPOPUP"]).StoryID);
                }
            });
        }

        /// <summary>
        /// A popup manager whose logger comes from a container of its own, as the shared one holds
        /// no logger.
        /// </summary>
        private static PopupManager NewPopupManager()
        {
            CompositionContainer shared = TestHost.Container;
            ClassFactory.Container = new CompositionContainer(new TypeCatalog(typeof(TestHost.QuietLogger)));
            try
            {
                return new PopupManager();
            }
            finally
            {
                ClassFactory.Container = shared;
            }
        }

        private static Dictionary<string, AlertTrackerBase> TrackerMap(string field)
        {
            return (Dictionary<string, AlertTrackerBase>)typeof(PopupManager)
                .GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>The caption and the text the tracker's window shows.</summary>
        private static string[] Shown(AlertTrackerBase tracker)
        {
            Form window = tracker.PopupHandle.DesktopAlertWindow;
            return new[] { window.Text, window.Controls.OfType<Label>().Last().Text };
        }

        private static string DecodeCode(SendLogFilesViewModel viewModel, string code, ref int checksum)
        {
            object[] arguments = { code, checksum };
            string decoded = (string)typeof(SendLogFilesViewModel)
                .GetMethod("DecodeCode", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(viewModel, arguments);
            checksum = (int)arguments[1];
            return decoded;
        }

        private static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        /// <summary>The file names of a ';' list of paths, whichever separator the paths use.</summary>
        private static string[] FileNames(string paths)
        {
            return paths.Split(';').Select(path => Path.GetFileName(path.Replace('\\', '/'))).ToArray();
        }
    }
}
