/*
 * Decides at startup whether the user must accept the user agreement, shows it when needed and
 * records acceptance. Invoke resets a shared five-count CountdownEvent, queues WorkerProc and
 * waits. WorkerProc issues four requests whose callbacks each signal once, then reads the server
 * time directly and gives the fifth signal itself. The agreement is shown for a new user, for a
 * signature more than 180 days older than the server time, or for a signed version below the
 * minimum. A decline brings one warning and a second chance; acceptance is saved with the server
 * time, the minimum version and "Y".
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows;
using System.Threading;

using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Util;

using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;

using Dratefen.QUATEZO.Modules.Login.Views;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IStartupSequenceItem))]
    [ExportMetadata("Order", 4502)]
    public class UserAgreementSequenceItem : IStartupSequenceItem
    {
        #region Constructor
        [ImportingConstructor]
        public UserAgreementSequenceItem(IConfigService configService, INasdaqService nasdaqService, ILogger logger)
        {
            this.configService = configService;
            this.nasdaqService = nasdaqService;
            this.logger = logger;
        }
        #endregion

        #region Private Members
        private ILogger logger;
        private IConfigService configService;
        private INasdaqService nasdaqService;
        private bool? result;
        private bool isNewUser;
        private double minUAVersion;
        private double signedUAVersion;
        private DateTime signedUADate;
        private DateTime FidDateTime;
        /// <summary>
        /// Five counts: four request callbacks plus the direct Signal at the end of WorkerProc.
        /// </summary>
        private static CountdownEvent CountDown = new CountdownEvent(5);
        #endregion

        #region IStartupSequenceItem

        public bool Invoke()
        {
            result = false;
            isNewUser = false;
            // Default minimum, kept when MIN_UA_VERSION comes back null or empty.
            minUAVersion = 3.0;
            signedUAVersion = 0.0;
            logger.Debug(MethodBase.GetCurrentMethod(), "Begin Data collection");
            CountDown.Reset();
            ThreadPool.QueueUserWorkItem(WorkerProc);
            CountDown.Wait();
            logger.Debug(MethodBase.GetCurrentMethod(), "Data collection complete");

            var maxValidPeriod = new TimeSpan(180, 0, 0, 0);
            // Example: with a signature 200 days before FidDateTime, adding 180 days still falls
            // short, so the dialog is shown. An AGREE_DATE that fails to parse leaves signedUADate
            // at DateTime.MinValue, which makes this test true for any real server time.
            // FidDateTime is not reset in Invoke; if it was never set, it is DateTime.MinValue and
            // the date test cannot be true.
            if (isNewUser == true || signedUADate.Add(maxValidPeriod) < FidDateTime || signedUAVersion < minUAVersion)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            logger.Debug(MethodBase.GetCurrentMethod(), "Need to show User Agreement : " + result.Value);
            if (result == true)
            {
                UserAgreementView userAgreement = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Login.Views.UserAgreementView") as UserAgreementView;
                if (userAgreement == null)
                {
                    logger.Error(MethodBase.GetCurrentMethod(), "Error creating User agreement dialog");
                    result = false;
                }
                else
                {
                    // A null dialog result is treated as a decline by the checks below.
                    result = userAgreement.ShowModalTool(new Context());
                    logger.Debug(MethodBase.GetCurrentMethod(), "UserAgreementView Dialog closed with result : " + result);
                    if ( result == false )
                    {
                        // OK gives exactly one more attempt; Cancel keeps result false, and Invoke
                        // returns false.
                        if(MessageBoxEx.Show("In order to use Dratefen Active Trader Pro \nyou must accept all user agreements.", "User Agreement Error", MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK) == MessageBoxResult.OK)
                        {
                            userAgreement = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Login.Views.UserAgreementView") as UserAgreementView;
                            result = userAgreement.ShowModalTool(new Context());
                            logger.Debug(MethodBase.GetCurrentMethod(), "Attempt 2 - UserAgreementView Dialog closed with result : " + result);
                        }
                    }

                    if (result == true)
                    {
                        // Sends FidDateTime, minUAVersion and "Y"; the version sent is the
                        // minimum, not the previously signed one.
                        var request = new Request<UserAgreementRequest, bool>(new UserAgreementRequest(FidDateTime, minUAVersion, "Y"), delegate(Response<bool> value)
                        {
                            logger.Debug(MethodBase.GetCurrentMethod(), "UserAgreementView agreed. Record saved");
                        });
                        logger.Debug(MethodBase.GetCurrentMethod(), "UserAgreementView agreed. Saving record");
                        request.Invoke(nasdaqService);
                    }
                    else
                    {
                        logger.Error(MethodBase.GetCurrentMethod(), "UserAgreementView disagreed. Terminating process");
                    }
                }
            }
            else
            {
                result = true;
            }

            return result == true;
        }

        private void WorkerProc(object state)
        {
            string key = "SENT_TO_BACK_END";
            var request = new Request<string, string>(key, delegate(Response<string> value)
            {
                // Only "N" marks a new user; null or any other value gives false.
                isNewUser = (value.Result == "N");
                logger.Debug(MethodBase.GetCurrentMethod(), "New User : " + isNewUser);
                CountDown.Signal();
            });
            request.Invoke(nasdaqService);

            var request2 = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest("MIN_UA_VERSION"), delegate(Response<string> value)
            {
                if (string.IsNullOrEmpty(value.Result) == false)
                {
                    // A non-empty value that does not parse sets minUAVersion to 0, so the version
                    // test then passes for any non-negative signed version.
                    Double.TryParse(value.Result, out minUAVersion);
                    logger.Debug(MethodBase.GetCurrentMethod(), "Min UA Version : " + minUAVersion);
                }
                CountDown.Signal();
            });
            request2.Invoke(configService);

            key = "AGREE_DATE";
            var request3 = new Request<string, string>(key, delegate(Response<string> value)
            {
                DateTime.TryParse(value.Result, out signedUADate);
                logger.Debug(MethodBase.GetCurrentMethod(), "Signed UA Date : " + signedUADate.ToString());
                CountDown.Signal();
            });
            request3.Invoke(nasdaqService);

            key = "AGREE_VERSION";
            var request4 = new Request<string, string>(key, delegate(Response<string> value)
            {
                // When parsing fails, signedUAVersion becomes 0, which is below any positive
                // minimum, so the agreement is shown.
                Double.TryParse(value.Result, out signedUAVersion);
                logger.Debug(MethodBase.GetCurrentMethod(), "Signed UA Version : " + signedUAVersion);
                CountDown.Signal();
            });
            request4.Invoke(nasdaqService);

            // Read synchronously on the worker thread rather than through a callback; a null value
            // leaves FidDateTime as it was.
            DateTime? fidTime = configService.DratefenTime;
            if (fidTime != null)
            {
                FidDateTime = fidTime.Value;
                logger.Debug(MethodBase.GetCurrentMethod(), "Dratefen Datetime : " + FidDateTime.ToString());
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "Dratefen Datetime : empty");
            }

            // The fifth signal covers the direct server-time read; without it the Wait in Invoke
            // would never return.
            CountDown.Signal();
        }
        #endregion
    }
}
