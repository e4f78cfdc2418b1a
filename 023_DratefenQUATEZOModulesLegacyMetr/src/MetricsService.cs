using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace Dratefen.QUATEZO.Modules.Legacy.Metrices.Services
{
    /// <summary>
    /// Metrics service
    /// </summary>
    [Export(typeof(IMetricsService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IInitializeServiceSequence))]
    public class MetricsService : IMetricsService, Interop.DataEngine.IPxMetricsServiceEvents
    {        
        #region Private Members

        private bool _disposed = false;

        private IAppContainer _appContainer;

        [Import]
        private Lazy<ILogger> Logger { get; set; }

        private Interop.DataEngine.IPxMetricsService _pxMetricsService;

        private int _adviseCookie;

        private IConnectionPoint _connectionPoint;

        #endregion Private

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public MetricsService(IAppContainer appContainer)
        {
            this._appContainer = appContainer;

            _pxMetricsService = null;
        }

        /// <summary>
        /// Initializes the IMetricsService Services
        /// </summary>
        /// <see cref="Tellevex.Kali.Common.Abstractions.IInitialize"/>
        public bool Initialize(Tellevex.Kali.Common.Abstractions.ConfigurationDictionary properties)
        {
            if (_pxMetricsService == null)
            {
                dynamic pService;
                Guid sid = new Guid("{1F9D2D05-949C-4b89-A9A9-AB21D71DE022}");

                ((Interop.SelbeVex.IPxDataEngine)this._appContainer.DataEngine).GetService(Interop.SelbeVex.Services.SVC_METRICSSERVICE, ref sid, out pService);

                // The dynamic result is converted to the interface at run time, so an object that
                // does not implement it throws here, before any subscription is made.
                _pxMetricsService = pService;

                this.Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Metrics Service initialized");

                // This must run after _pxMetricsService is set, because AdviseToEvents reaches the
                // connection point through MetricService; before that it would be null.
                AdviseToEvents();
            }

            // Repeated calls return true without fetching the service again.
            return true;
        }

        /// <summary>
        /// Dispose the Metrics service
        /// </summary>
        public void FinalizeService()
        {
            // as we hold com objects we need to ensure we dont hold references to them
            if (_pxMetricsService != null)
            {
                // Unsubscribe while the service reference is still held, because the connection
                // point came from it.
                UnadviseToEvents();
                    _pxMetricsService = null;
                this.Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Metrics Service disposed");
            }
        }

        /// <summary>
        /// Returns Metric Service
        /// </summary>
        private Interop.DataEngine.IPxMetricsService MetricService
        {
            get { return _pxMetricsService; }
        }

        /// <summary>
        /// Call IConnectionPointContainer to get IConnectionPoint for IMetricsService
        /// and subscribe for events
        /// </summary>
        private void AdviseToEvents()
        {
            // This guard keeps a second call from subscribing twice and overwriting the cookie of
            // the first subscription.
            if (_connectionPoint == null)
            {
                Guid guid = typeof(Interop.DataEngine.IPxMetricsServiceEvents).GUID;
                IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)MetricService;
                connectionPointContainer.FindConnectionPoint(ref guid, out _connectionPoint);
                // The connection point keeps a reference to this instance as the event sink until
                // Unadvise, and the cookie stored here is the only way to remove that
                // subscription.
                _connectionPoint.Advise(this, out _adviseCookie);
            }
        }

        /// <summary>
        /// Unsubscribe from IMetricsService events
        /// </summary>
        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                // Clearing this makes later calls skip Unadvise, so FinalizeService and Dispose
                // can both run without unsubscribing twice.
                _connectionPoint = null;
            }
        }

        /// <summary>
        /// IMetric Service event implementation
        /// </summary>
        /// <param name="ehint"></param>
        public void MetricsServiceUpdate(Interop.DataEngine.MetricsNotify ehint)
        {
            // do nothing
        }

        public void IncrementCounter(Enum.MetricsSessionIDTypes metSessionId, string counterName)
        {
            if (this.MetricService != null)
            {
                // The cast keeps the numeric value, so both enums must give each section the same
                // number.
                this.MetricService.IncrementCounter((Interop.DataEngine.MetricsSectionID)metSessionId, counterName);
            }
            else
            {
                // Calls made before Initialize or after FinalizeService are dropped after this log
                // entry, without an exception.
                this.Logger.Value.Error(MethodBase.GetCurrentMethod(), "Metrics service not yet initialized !!");
            }
        }

        #region IDisposable Members
        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to clean-up resources used by the instance of type IMetricsService
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
            }

            FinalizeService();
            this._appContainer = null;
            _disposed = true;
        }
        #endregion
    }
}
