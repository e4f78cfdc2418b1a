/*
 * Picks which trade tool name to return by reading one trade preference through the preference
 * service. GetDefaultTradetool queues WorkerProc on the thread pool. It then blocks on a static
 * CountdownEvent until the request callback stores the preference flag in _isDTDefault and
 * signals. The static lock keeps concurrent callers on any instance from resetting the shared
 * countdown while another caller is waiting.
 */
using System;
using System.ComponentModel.Composition;

using System.Reflection;
using System.Threading;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ITradeUtilService))]
    public class TradeUtilService : ITradeUtilService
    {

        #region "Private Parameters"

        private bool _disposed = false;
        private IConfigService _configService;
        private IPreferenceService _preferenceService;
        private bool _isDTDefault;
        /// <summary>
        /// The preference name and key that WorkerProc asks the preference service for.
        /// </summary>
        private string C_PREF_TRADE = "TradePreferences";
        private string C_DEFAULT_DT_TICKET = "DEFAULT_DT_TICKET";
        /// <summary>
        /// Static with an initial count of 1, so one Signal from the callback releases Wait after
        /// each Reset.
        /// </summary>
        private static CountdownEvent CountDown = new CountdownEvent(1);
        private static readonly object CountDownLock = new object();

        #endregion "Private Parameters"

        #region "Imported variables"

        [Import]
        private UserConfiguration AppConfigModel { get; set; }

        [Import]
        private System.Lazy<ILogger> Logger { get; set; }

        #endregion

        #region "Constructor"

        [ImportingConstructor]
        public TradeUtilService(IConfigService configService, IPreferenceService preferenceService)
        {
            _configService = configService;
            _preferenceService = preferenceService;
        }
        #endregion "Constructor"


        public string GetDefaultTradetool()
        {
            var tradeTool = string.Empty; 
             try
             {
                // Reset, queue and wait happen as one unit, so _isDTDefault is read only after
                // this caller's own callback has set it.
                lock (CountDownLock)
                {
                    CountDown.Reset();
                    //Check for the preferences
                    //But the Preference call should be async and return only when it is done before proceeding
                    ThreadPool.QueueUserWorkItem(WorkerProc);
                    // Waits with no timeout until the callback signals. After that, DIRECTTRADE is
                    // returned only when the preference flag, DTEnabled and DTOptedIn are all
                    // true. For example, a "Y" preference with DTOptedIn false returns TRADE.
                    CountDown.Wait();
                    //Preference call for Default DT Ticket
                    if (_isDTDefault && AppConfigModel.DTEnabled && AppConfigModel.DTOptedIn)
                        tradeTool = "DIRECTTRADE";
                    else
                        tradeTool = "TRADE";
                }

            }
             catch (Exception ex)
            {
                // After a logged exception the method returns an empty string, which is neither
                // tool name.
                Logger.Value.Error(MethodInfo.GetCurrentMethod(), ex);
            }

             return tradeTool;
        }

        private void WorkerProc(object state)
        {
            Request<PreferenceRequest, string> request;
            var preferenceRequest = new PreferenceRequest
            {
                Key = C_DEFAULT_DT_TICKET,
                PreferenceName = C_PREF_TRADE
            };
            
            request = new Request<PreferenceRequest, string>(preferenceRequest,
                value =>
                    {
                        // Only the exact string "Y" sets the flag; "y", "N" or an empty result all
                        // give false.
                        _isDTDefault = !string.IsNullOrEmpty(value.Result) && value.Result == "Y";
                        CountDown.Signal();
                    });
            request.Invoke(_preferenceService);
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the two service references are cleared; the static countdown and its lock remain
        /// shared by every instance.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _configService = null;
                    _preferenceService = null;
                }
            }
            _disposed = true;
        }
        #endregion

    }
}
