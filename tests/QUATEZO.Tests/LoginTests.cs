/*
 * Tests for the password, hint and hash rules of LoginHelper, for ReadFileService answering file
 * contents, and for the entitlement start-up item deciding from one configuration key.
 * ConfigAnswer is a stub configuration service: it returns a set value and records every key it is
 * asked for, so the entitlement test can check both the outcome and the lookups. The service tests
 * first require TestHost.Container to be set before building a service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Login.Enum;
using Dratefen.QUATEZO.Modules.Login.Sequence;
using Dratefen.QUATEZO.Modules.Login.Services;
using Tellevex.Kali.Common.Abstractions;
using Xunit;

namespace QUATEZO.Tests
{
    /// <summary>
    /// The password rules of the user store, the file reader of the agreements, and the
    /// entitlement step of start-up.
    /// </summary>
    public class LoginTests
    {
        /// <summary>
        /// Answers the configuration key asked for with the value it is given.
        /// </summary>
        private class ConfigAnswer : IConfigService
        {
            /// <summary>
            /// Answer given to every user-information request; null is allowed and is one of the
            /// cases tested.
            /// </summary>
            public string Value;
            /// <summary>
            /// Every key asked for, in order; the entitlement test counts these.
            /// </summary>
            public readonly List<string> Keys = new List<string>();

            /// <summary>
            /// Records the key before completing the request, so the key is logged even when the
            /// caller rejects the answer.
            /// </summary>
            public void Execute(Request<ConfigUserInformationRequest, string> request)
            {
                Keys.Add(request.RequestParams.KeyName);
                request.InvokeComplete(Value);
            }

            /// <summary>
            /// The link requests and the remaining members answer null or do nothing; these tests
            /// never use them.
            /// </summary>
            public void Execute(Request<ConfigUILinkRequest, string> request) { request.InvokeComplete(null); }
            public void Execute(Request<ConfigDynamicUILinkRequest, string> request) { request.InvokeComplete(null); }
            public DateTime? DratefenTime { get { return null; } }
            public void RefreshConfiguration() { }
            public bool Initialize(ConfigurationDictionary properties) { return true; }
            public void FinalizeService() { }
        }


        [Fact]
        public void PasswordIsSixToTwelveWithALetterAndADigitAndNotTheNamePinOrId()
        {
            // The password is passed as its own retype, so only the content rules decide the
            // result; name, PIN and id are fixed.
            Func<string, PasswordStatus> check = password =>
                LoginHelper.ValidatePassword(password, password, "Alice1", "Pin4567", "AB1234567");

            Assert.Equal(PasswordStatus.VALID, check("abc123"));
            Assert.Equal(PasswordStatus.VALID, check("abcdef123456"));
            // Length bounds: "abc12" has 5 characters and "abcdefg123456" has 13, so both fail; 6
            // and 12 pass.
            Assert.Equal(PasswordStatus.RULEFAILED, check("abc12"));
            Assert.Equal(PasswordStatus.RULEFAILED, check("abcdefg123456"));
            Assert.Equal(PasswordStatus.RULEFAILED, check("abcdefg"));
            Assert.Equal(PasswordStatus.RULEFAILED, check("1234567"));
            // "alice1" differs from the name "Alice1" only in case and still fails, so the name,
            // PIN and id are compared ignoring case.
            Assert.Equal(PasswordStatus.RULEFAILED, check("alice1"));
            Assert.Equal(PasswordStatus.RULEFAILED, check("PIN4567"));
            Assert.Equal(PasswordStatus.RULEFAILED, check("ab1234567"));

            // IsValidPassword checks only the length and letter-and-digit rule, and returns false
            // for null.
            Assert.True(LoginHelper.IsValidPassword("abc123"));
            Assert.False(LoginHelper.IsValidPassword("abc12"));
            Assert.False(LoginHelper.IsValidPassword("abcdef"));
            Assert.False(LoginHelper.IsValidPassword(null));
        }

        [Fact]
        public void RetypedPasswordMustMatchExactly()
        {
            Assert.Equal(PasswordStatus.NOTMATCHED, LoginHelper.ValidatePassword("abc123", "abc124", "alice", "654321", ""));
            // The retype check is case-sensitive: "Abc123" against "abc123" is NOTMATCHED.
            Assert.Equal(PasswordStatus.NOTMATCHED, LoginHelper.ValidatePassword("Abc123", "abc123", "alice", "654321", ""));
            // An empty retype or a null password gives INVALID, not NOTMATCHED.
            Assert.Equal(PasswordStatus.INVALID, LoginHelper.ValidatePassword("abc123", "", "alice", "654321", ""));
            Assert.Equal(PasswordStatus.INVALID, LoginHelper.ValidatePassword(null, "abc123", "alice", "654321", ""));
        }

        [Fact]
        public void HintMayNotHoldThePasswordAsAWord()
        {
            // The password counts only as a whole word: alone or between spaces it matches, but
            // inside "xabc123" it does not.
            Assert.Equal(PasswordStatus.HINTMATCH, LoginHelper.ValidateHint("abc123", "abc123"));
            Assert.Equal(PasswordStatus.HINTMATCH, LoginHelper.ValidateHint("abc123", "it is abc123 of course"));
            Assert.Equal(PasswordStatus.VALID, LoginHelper.ValidateHint("abc123", "first abc, then 123"));
            Assert.Equal(PasswordStatus.VALID, LoginHelper.ValidateHint("abc123", "xabc123"));
            // A missing hint is accepted.
            Assert.Equal(PasswordStatus.VALID, LoginHelper.ValidateHint("abc123", null));
        }

        [Fact]
        public void PasswordHashIsBase64Md5OfNameAndPasswordCutAtTheFirstZeroByte()
        {
            Assert.Equal("DEDZ+Ayl6fQiiYJ7p+hQue==", LoginHelper.ComputePasswordHashB64("alice", "Secret12"));
            // MD5("bobpw40") is ab a9 80 2c ef 24 f5 1a 00 ...: the eight bytes before the zero.
            Assert.Equal("q6mALO8k9Ro=", LoginHelper.ComputePasswordHashB64("bob", "pw40"));
            // MD5("Anns3cret") opens with a zero byte: it is kept whole, as an empty hash never logs in.
            Assert.Equal("AOmEJA7ArxblmO3A9v+g8A==", LoginHelper.ComputePasswordHashB64("Ann", "s3cret"));
            // Empty name and password give an empty string rather than an encoded hash.
            Assert.Equal(string.Empty, LoginHelper.ComputePasswordHashB64("", ""));
        }

        [Fact]
        public void ReadFileServiceAnswersTheWholeFileOrNothingWithoutAName()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            var service = new ReadFileService();
            // A unique name keeps concurrent runs from sharing the file.
            string path = Path.Combine(Path.GetTempPath(), "UserAgreement-" + Guid.NewGuid().ToString("N") + ".txt");
            // Mixed line endings show the text comes back unchanged.
            File.WriteAllText(path, "Terms of use\r\nSecond line\n");
            try
            {
                string text = null;
                // The text is asserted right after Invoke, so the test expects the callback to
                // have run by the time Invoke returns.
                new Request<string, string>(path, response => text = response.Result).Invoke(service);
                Assert.Equal("Terms of use\r\nSecond line\n", text);

                // An empty path answers an empty string.
                new Request<string, string>("", response => text = response.Result).Invoke(service);
                Assert.Equal(string.Empty, text);
            }
            finally
            {
                // Runs even when an assertion fails, so no temp file is left behind.
                File.Delete(path);
            }
        }

        [Fact]
        public void EntitlementStepGoesOnOnlyWhenActiveTraderIsTrue()
        {
            Assert.NotNull(TestHost.Container);
            var config = new ConfigAnswer();
            var item = new QUATEZOEntitilementItem(config, new TestHost.QuietLogger());

            // Only the exact spelling "True" lets the step go on: "true", "TRUE", "1", empty and
            // null all fail.
            foreach (string answer in new[] { "False", "true", "TRUE", "1", "", null })
            {
                config.Value = answer;
                Assert.False(item.Invoke(), "ACTIVE_TRADER=" + answer);
            }
            config.Value = "True";
            Assert.True(item.Invoke());
            Assert.All(config.Keys, key => Assert.Equal("ACTIVE_TRADER", key));
            // Each Invoke asks once for ACTIVE_TRADER: six failing answers plus one passing answer
            // make 7 lookups.
            Assert.Equal(7, config.Keys.Count);
        }
    }
}
