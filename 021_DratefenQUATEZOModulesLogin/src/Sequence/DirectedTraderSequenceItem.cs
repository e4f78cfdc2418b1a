/*
 * Decides at startup whether to show the Directed Trader agreement, and records the user's answer.
 * Invoke resets the shared CountdownEvent to five, queues WorkerProc on the thread pool and blocks
 * until each of WorkerProc's five request callbacks has signalled. Those callbacks fill the
 * opt-in, enabled, signed-version and new-user fields. Invoke then shows
 * DirectedTraderAgreementView when the feature is enabled and either the user is new and has not
 * opted in, or has opted in under a version older than dtUAVersion. The answer is sent to the
 * direct trade service as an opt-in flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows;
using System.Threading;

using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Util;

using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;

using Dratefen.QUATEZO.Modules.Login.Views;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IStartupSequenceItem))]
    [ExportMetadata("Order", 4504)]
    public class DirectedTraderSequenceItem : IStartupSequenceItem
    {
        #region Constructor
        [ImportingConstructor]
        public DirectedTraderSequenceItem(IConfigService configService, INasdaqService nasdaqService, IDirectTradeService dtService, ILogger logger)
        {
            this.configService = configService;
            this.nasdaqService = nasdaqService;
            this.dtService = dtService;
            this.logger = logger;
        }
        #endregion

        #region Private Members
        private ILogger logger;
        private IConfigService configService;
        private INasdaqService nasdaqService;
        private IDirectTradeService dtService;

        private bool? result;
        private bool dtOptedIn;
        private bool dtEnabled;
        private bool isNewUser;
        private double dtUAVersion;
        private double dtSignedUAVersion;
        /// <summary>
        /// Static, so one counter serves every instance. Its count of five matches the five Signal
        /// calls in WorkerProc's callbacks, and Reset in Invoke restores that count before each
        /// run.
        /// </summary>
        private static CountdownEvent CountDown = new CountdownEvent(5);
        #endregion

        #region IStartupSequenceItem

        public bool Invoke()
        {
            result = false;
            dtOptedIn = false;
            dtEnabled = false;
            isNewUser = false;
            // Current agreement version: compared with the signed version below and sent to the
            // back end by WorkerProc's fourth request.
            dtUAVersion = 6.1;
            dtSignedUAVersion = 0.0;
            logger.Debug(MethodBase.GetCurrentMethod(), "Data collection begin");
            CountDown.Reset();
            ThreadPool.QueueUserWorkItem(WorkerProc);
            // Blocks the calling thread until all five callbacks have signalled; the fields are
            // read only after this returns.
            CountDown.Wait();

            // Example: enabled and opted in with a signed version of 6.0 gives 6.0 < 6.1, so the
            // dialog is shown. Enabled, not opted in and not new gives false, and Invoke returns
            // true without a dialog.
            if ((dtEnabled && !dtOptedIn && isNewUser) || (dtEnabled && dtOptedIn && dtSignedUAVersion < dtUAVersion))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            logger.Debug(MethodBase.GetCurrentMethod(), "Display Directed Trader agreement : " + result.ToString());
            if (result == true)
            {
                DirectedTraderAgreementView directedTraderAgreement = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Login.Views.DirectedTraderAgreementView") as DirectedTraderAgreementView;
                if (directedTraderAgreement == null)
                {
                    logger.Error(MethodBase.GetCurrentMethod(), "Error creating Directed Trader agreement dialog");
                    result = false;
                }
                else
                {
                    // ShowDialog returns bool?, and only true is saved as "Y", so both false and
                    // null become "N".
                    result = directedTraderAgreement.ShowDialog();
                    logger.Debug(MethodBase.GetCurrentMethod(), "Directed Trader Agreement View Dialog closed : " + result.ToString());
                    // query the back end to save our response on the agreement
                    var cdData = new Dictionary<string, string>();                    
                    cdData.Add("DT_TRAN_TYPE", "SaveOptinState");
                    cdData.Add("OPT_IN_FLAG", result == true ? "Y" : "N");
                    logger.Debug(MethodBase.GetCurrentMethod(), "Saving record. DirectedTraderAgreementView : " + result.ToString());
                    var request = new Request<Dictionary<string, string>, bool>(cdData, delegate(Response<bool> value)
                    {
                        logger.Debug(MethodBase.GetCurrentMethod(), "OptIn Flag saved");
                    });
                    request.Invoke(dtService);
                    // Once the answer is sent, Invoke returns true whatever the user chose; only a
                    // failure to create the view returns false.
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return (bool)result;
        }

        #endregion

        #region Private Methods
        private void WorkerProc(object state)
        {
            var dtOptedInRequest = new ConfigUserInformationRequest("DT_OPTED_IN");
            var request = new Request<ConfigUserInformationRequest, string>(dtOptedInRequest, delegate(Response<string> value)
            {
                // The comparison is case-sensitive: only the exact string "True" counts, so null,
                // empty or "true" give false.
                dtOptedIn = (!string.IsNullOrEmpty(value.Result)) && (value.Result == "True");
                logger.Debug(MethodBase.GetCurrentMethod(), "Opted In : " + dtOptedIn);
                CountDown.Signal();
            });
            request.Invoke(configService);

            var dtEnabledRequest = new ConfigUserInformationRequest("DT_ENABLED");
            var request2 = new Request<ConfigUserInformationRequest, string>(dtEnabledRequest, delegate(Response<string> value)
            {
                dtEnabled = (!string.IsNullOrEmpty(value.Result)) && (value.Result == "True");
                logger.Debug(MethodBase.GetCurrentMethod(), "DT Enabled : " + dtEnabled);
                CountDown.Signal();
            });
            request2.Invoke(configService);

            string key = "SIGNED_DT_UA_VERSION";
            var request3 = new Request<string, string>(key, delegate(Response<string> value)
            {
                // When parsing fails, TryParse sets dtSignedUAVersion to 0, which is below
                // dtUAVersion, so an enabled, opted-in user is then shown the agreement.
                Double.TryParse(value.Result, out dtSignedUAVersion);
                logger.Debug(MethodBase.GetCurrentMethod(), "Signed UA Version : " + dtSignedUAVersion);
                CountDown.Signal();
            });
            request3.Invoke(nasdaqService);

            // Save the user agreement version in the backend
            var request4 = new Request<DTUserAgreementRequest, bool>(new DTUserAgreementRequest(dtUAVersion), delegate(Response<bool> value)
            {
                logger.Debug(MethodBase.GetCurrentMethod(), "Updated Signed UA Version");
                CountDown.Signal();
            });
            request4.Invoke(nasdaqService);

            key = "SENT_TO_BACK_END";
            var request5 = new Request<string, string>(key, delegate(Response<string> value)
            {
                // Only "N" marks a new user; null or any other value leaves isNewUser false.
                isNewUser = ( value.Result == "N");
                logger.Debug(MethodBase.GetCurrentMethod(), "New User : " + isNewUser);
                CountDown.Signal();
            });
            request5.Invoke(nasdaqService);
        }
        #endregion
    }
}
