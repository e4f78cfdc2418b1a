/*
 * Asks the config service for the user's ACTIVE_TRADER setting and returns whether it is exactly
 * "True", which decides whether startup continues. Invoke runs the request on a thread-pool thread
 * and blocks on a ManualResetEvent that the response callback sets.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    [ExportMetadata("Order", 4500)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IStartupSequenceItem))]
    public class QUATEZOEntitilementItem : IStartupSequenceItem
    {

        #region Fields

        private IConfigService configService;
        private ILogger logger;

        private ManualResetEvent requestEvent;
        private bool? result;

        #endregion

        [ImportingConstructor]
        public QUATEZOEntitilementItem(IConfigService configService, ILogger logger)
        {
            // Defaults to false, so startup stops if the response is empty.
            result = false;
            this.logger = logger;
            this.configService = configService;
            this.requestEvent = new ManualResetEvent(false);
        }

        #region IStartupSequenceItem Implementation

        public bool Invoke()
        {
            // Each run decides afresh, so an empty response never reuses an earlier user's result.
            result = false;
            // Reset clears any signal left from an earlier run, so WaitOne waits for this run's
            // response.
            requestEvent.Reset();
            ThreadPool.QueueUserWorkItem(WorkerProc);
            //Wait till the request completes
            requestEvent.WaitOne();
            logger.Debug(MethodBase.GetCurrentMethod(), "Active Trader : " + result);

            // Value cannot throw here, since result is always assigned a non-null bool.
            return result.Value;
        }

        private void WorkerProc(object state)
        {
            Request<ConfigUserInformationRequest, string> req = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest("ACTIVE_TRADER"), value =>
            {                
                // An empty response leaves result false. Otherwise only an exact, case-sensitive
                // "True" gives true, so "true" also gives false.
                if (!string.IsNullOrEmpty(value.Result))
                {
                    result = value.Result == "True";
                }
                // Set runs whether or not a value came back, since Invoke blocks until it does.
                requestEvent.Set();
            }
            );
            req.Invoke(configService);
        }
        #endregion
    }
}
