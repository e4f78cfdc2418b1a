/*
 * Decides during startup whether the user must see the Nasdaq user agreement, shows it when
 * needed, and reports whether startup may go on. Invoke queues WorkerProc on the thread pool, and
 * WorkerProc sends four config requests. Each callback stores one answer in an instance field and
 * signals the shared countdown, and Invoke blocks until all four have signalled before it reads
 * those fields. The agreement window is then shown modally, and a refusal leads to a prompt that
 * can show it once more.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Util;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("Order", 4503)]
    [Export(typeof(IStartupSequenceItem))]
    public class NasdaqUserAgreementSequenceItem : IStartupSequenceItem
    {
        private const string NasdaqStartUrlKey = "NASDAQ_UA_START_URL";
        private const string RTQKey = "RTQ";
        private const string SignedNasDaqUAVersionKey = "SIGNED_NASDAQ_UA_VERSION";
        private const string NasdaqUAVersionKey = "NASDAQ_UA_VERSION";
        private const string NasdaqUAKey = "NASDAQ_UA";
        private const string NasdaqUAToolName = "Dratefen.QUATEZO.Modules.NasdaqUABrowser";
        private const string NasdaqUAMessage = "In order to use Dratefen Active Trader Pro\nyou must accept all user agreements.";
        private const string NasdaqUAMessageCaption = "Dratefen Active Trader Pro®";

        #region Fields

        private IConfigService configService;
        private INasdaqService nasdaqService;
        private ILogger logger;
        private bool? result;
        private bool hasSignedNasdaqUA;
        private double nasdaqUAVersion;
        private double signedNasdaqUAVersion;
        private bool isRTQ;

        /// <summary>
        /// Static and sized to four, one signal per config callback in WorkerProc; because it is
        /// static, every instance of this class shares it.
        /// </summary>
        private static CountdownEvent CountDown = new CountdownEvent(4);

        #endregion

        [ImportingConstructor]
        public NasdaqUserAgreementSequenceItem(IConfigService configService, INasdaqService nasdaqService, ILogger logger)
        {
            this.configService = configService;
            this.nasdaqService = nasdaqService;
            this.logger = logger;
        }

        #region IStartupSequenceItem Implementation
        /// <summary>
        /// Only the per-run answers below are cleared, because a single shared instance is kept;
        /// nasdaqUAVersion and isRTQ keep their earlier values until the callbacks overwrite them.
        /// </summary>
        public bool Invoke()
        {
            //Set the value for first time.
            result = false;
            hasSignedNasdaqUA = false;
            signedNasdaqUAVersion = 0;

            logger.Debug(MethodBase.GetCurrentMethod(), "Begin Data collection");

            // Reset restores the count to four before the worker starts, so a countdown finished
            // in an earlier run cannot let Wait return early.
            CountDown.Reset();
            ThreadPool.QueueUserWorkItem(WorkerProc);
            //Wait till the countdown completes
            CountDown.Wait();

            logger.Debug(MethodBase.GetCurrentMethod(), "Data collection complete");

            //Check whether to pop up the Nasdaq UA - means haven't signed NasdaqUA, have signed an old version or not RTQ.
            if (!hasSignedNasdaqUA || signedNasdaqUAVersion < nasdaqUAVersion || !isRTQ)
            {
                // Example: signed "True", signed version 1.0, current version 2.0 and RTQ "true"
                // still show the agreement, because 1.0 < 2.0; the agreement is skipped only when
                // all three checks pass.
                result = true;
            }
            else
            {
                result = false;
            }

            logger.Debug(MethodBase.GetCurrentMethod(), "Need to show Nasdaq User Agreement : " +result.Value);

            // When no agreement is needed, this item lets startup continue without opening any
            // window.
            if (!result.Value)
            {
                return true;
            }


            //Create Instance
            var nasdaqUaWindow = ClassFactory.CreateInstance<System.Windows.Window>(NasdaqUAToolName);
            //Check if the control/object is valid and show window
            if (nasdaqUaWindow != null)
            {
                // ShowModalTool returns null when the window closes without a result. Null is
                // treated as false in the final return.
                result = nasdaqUaWindow.ShowModalTool(new Context());
                //User disagreed NasdaqUA terms then pop up a message and ask to close the application.

                if (result.HasValue)
                {
                    // Only an explicit refusal gets the prompt. OK opens a fresh window once and
                    // its outcome becomes the result, while Cancel keeps the result false.
                    MessageBoxResult messageBoxResult;
                    if (result == false)
                    {
                        messageBoxResult = MessageBoxEx.Show(
                                            NasdaqUAMessage,
                                            NasdaqUAMessageCaption, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);

                        //Load NasdaqUA again if user clicks OK.
                        if (messageBoxResult == MessageBoxResult.OK)
                        {
                            nasdaqUaWindow = ClassFactory.CreateInstance<System.Windows.Window>(NasdaqUAToolName);
                            result = nasdaqUaWindow.ShowModalTool(new Context());
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }

            }

            return result.GetValueOrDefault();
        }

        private void WorkerProc(object state)
        {
            //Populate Config

            Request<ConfigUserInformationRequest, string> req = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(NasdaqUAKey), value =>
            {
                // The agreement counts as signed only when the value is exactly "True"; any other
                // text, including "true", counts as not signed.
                hasSignedNasdaqUA = value.Result == "True";
                logger.Debug(MethodBase.GetCurrentMethod(), "Is Nasdaq UA : " + hasSignedNasdaqUA);
                CountDown.Signal();
            }
            );
            req.Invoke(configService);

            Request<ConfigUserInformationRequest, string> reqNasdaqUA = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(NasdaqUAVersionKey), value =>
            {
                // An empty value skips parsing and leaves nasdaqUAVersion as it was; text that
                // fails to parse sets it to 0.
                if (!string.IsNullOrEmpty(value.Result))
                {
                    double.TryParse(value.Result, out nasdaqUAVersion);
                    logger.Debug(MethodBase.GetCurrentMethod(), "Nasdaq UA Version : " + nasdaqUAVersion);
                }
                // Signals even for an empty value, because Invoke waits for all four signals.
                CountDown.Signal();
            }
            );
            reqNasdaqUA.Invoke(configService);


            Request<ConfigUserInformationRequest, string> reqSignedNasDaq = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(SignedNasDaqUAVersionKey), value =>
            {
                // There is no empty check here: a missing or unparsable value makes TryParse set
                // the signed version to 0, which is below any positive current version.
                double.TryParse(value.Result, out signedNasdaqUAVersion);
                logger.Debug(MethodBase.GetCurrentMethod(), "Signed Nasdaq UA Version : " + signedNasdaqUAVersion);
                CountDown.Signal();
            }
            );
            reqSignedNasDaq.Invoke(configService);
            Request<ConfigUserInformationRequest, string> reqRtq = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(RTQKey), value =>
            {
                // bool.TryParse ignores case, so "true" and "True" both pass; anything else sets
                // isRTQ to false, which makes Invoke show the agreement.
                bool.TryParse(value.Result, out isRTQ);
                logger.Debug(MethodBase.GetCurrentMethod(), "RTQ : " + isRTQ);
                CountDown.Signal();
            }
            );
            reqRtq.Invoke(configService);

        }

        #endregion

        #region Imports

        [Import]
        public IViewLocator ViewLocator { get; set; }

        #endregion
    }
}
