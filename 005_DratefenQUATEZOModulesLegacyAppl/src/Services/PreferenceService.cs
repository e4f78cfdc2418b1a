/*
 * Turns a data-engine preference service object into request handlers that read and write
 * delimited preference strings and record usage click tracking. It also relays the object's two
 * callback events to managed subscribers. Initialize fetches the object once, and only when the
 * container exposes a data engine. It then registers this instance as an event sink through the
 * object's COM connection point. FinalizeService unregisters the sink before dropping the
 * reference, passing back the cookie saved at advise time. The get, set and click-track paths
 * catch exceptions, log them and report failure as false or an empty string.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.SelbeVex;
using ComInterop = System.Runtime.InteropServices.ComTypes;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IInitializeServiceSequence))]
    [Export(typeof(IPreferenceService))]
    public class PreferenceService : IPreferenceService, IPxPreferenceServiceEvents
    {
        #region constant(s)

        /// <summary>
        /// Passed to both GetPreferencesAsStrings and SetPreferences, so multi-value reads and
        /// writes use the same separator.
        /// </summary>
        private const string DELIMITER = "|";

        #endregion

        #region Private Variables
        private bool disposed;
        private IAppContainer appContainer;
        private ILogger logger;
        private IPxPreferenceService pxPreferencesService;
        /// <summary>
        /// Returned by Advise and required by Unadvise; it holds a meaningful value only while
        /// connectionPoint is non-null.
        /// </summary>
        private int adviseCookie;
        /// <summary>
        /// Doubles as the advised flag: non-null means this instance is registered as the event
        /// sink.
        /// </summary>
        private ComInterop.IConnectionPoint connectionPoint;
        #endregion
      
        [ImportingConstructor]
        public PreferenceService(IAppContainer appContainer, ILogger logger)
        {
            this.appContainer = appContainer;
            this.logger = logger;
        }


        #region IInitializeService Members

        public bool Initialize(ConfigurationDictionary properties)
        {
            // With no data engine the object is never fetched, so every later get or set reports
            // failure, yet Initialize still returns true.
            if (pxPreferencesService == null && appContainer.DataEngine != null)
            {
                dynamic service;
                Guid riid = new Guid("{7774ECFA-F30F-4880-944E-F02549DB010E}");
                appContainer.DataEngine.GetService(Interop.SelbeVex.Services.SVC_PREFERENCE, ref riid, out service);
                pxPreferencesService = service;
                // Must follow the assignment above, because AdviseToEvents casts the fetched
                // object to find its connection point.
                AdviseToEvents();
                logger.Debug(MethodInfo.GetCurrentMethod(), "Preference Service initialized");
            }
            return true;
        }

        /// <summary>
        /// Terminates this service
        /// </summary>
        public void FinalizeService()
        {
            if (pxPreferencesService != null)
            {
                // Unadvise runs while the object is still referenced; the cookie is then spent and
                // connectionPoint is cleared.
                UnadviseToEvents();
                pxPreferencesService = null;
                logger.Debug(MethodInfo.GetCurrentMethod(), "Preference Service disposed");
            }
        }
        #endregion
        
        private IPxPreferenceService PxPreferencesService { get { return pxPreferencesService; } }

        /// <summary>
        /// Obtains the preference value for the supplied field name.
        /// </summary>
        /// <param name="strPrefName">The name of the preference value.</param>
        /// <param name="strKeyName">The field name whose value needs to be
        /// obtained.</param>
        /// <param name="strKeyValue">A string value specifying the preference
        /// for the key that is passed in.</param>
        /// <returns></returns>
        private bool GetPreferenceValue(string strPrefName, string strKeyName,
                                        out string strKeyValue)
        {
            // Returns false with an empty value when the object is missing or the call throws;
            // true means GetPreferencesAsStrings returned without an exception.
            bool bSuccess = false;
            strKeyValue = string.Empty;

            try
            {
                if (PxPreferencesService != null)
                {
                    PxPreferencesService.GetPreferencesAsStrings(strPrefName, strKeyName,
                        out strKeyValue, DELIMITER);
                    bSuccess = true;
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(MethodInfo.GetCurrentMethod(), ex);
                // Reset so a partly filled out value never reaches the caller after a failure.
                strKeyValue = string.Empty;
             
            }
            return bSuccess;
        }

        /// <summary>
        /// Sets the preference values for the fields supplied.
        /// </summary>
        /// <param name="strPrefName"></param>
        /// <param name="strKeyName"></param>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        private  bool SetPreferenceValue(string strPrefName, string strKeyName, string strKeyValue)
        {
            // Same contract as the getter: false when the object is missing or SetPreferences
            // throws.
            bool bSuccess = false;
            try
            {
                if (PxPreferencesService != null)
                {
                    PxPreferencesService.SetPreferences(strPrefName, strKeyName,
                        strKeyValue, DELIMITER);
                    bSuccess = true;
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(MethodInfo.GetCurrentMethod(), ex);
                return false;
            }
            return bSuccess;
        }

        private void AdviseToEvents()
        {
            if (connectionPoint == null)
            {
                // The IID comes from the GuidAttribute of the managed sink interface via
                // Type.GUID, so it names the interface this class implements; the cast throws if
                // the object is not a connection point container.
                var iidPreferencesEvents = typeof(IPxPreferenceServiceEvents).GUID;
                var connectionPointContainer = (ComInterop.IConnectionPointContainer)PxPreferencesService;
                connectionPointContainer.FindConnectionPoint(ref iidPreferencesEvents, out connectionPoint);
                // Passing this makes the object call PreferenceTableSet and PreferenceSetException
                // on this instance.
                connectionPoint.Advise(this, out adviseCookie);
            }
        }

        private void UnadviseToEvents()
        {
            if (connectionPoint != null)
            {
                connectionPoint.Unadvise(adviseCookie);
                connectionPoint = null;
            }
        }

        #region IPreferenceService Members

        public bool ClickTrack(UsageTrackingKey keyToTrack, string strDetails)
        {
            // Values at or past TRACK_END are rejected before any COM call is made.
            if (keyToTrack >= UsageTrackingKey.TRACK_END)
            {
                return false;
            }

            try
            {
                // The five named keys map to their TrackingKey counterparts; any other value below
                // TRACK_END is sent as TrackingKey.TRACK_END.
                var trackingKey = TrackingKey.TRACK_END;
                switch (keyToTrack)
                {
                    case UsageTrackingKey.DT:
                        trackingKey = TrackingKey.DT;
                        break;

                    case UsageTrackingKey.MDT:
                        trackingKey = TrackingKey.MDT;
                        break;

                    case UsageTrackingKey.L2:
                        trackingKey = TrackingKey.L2;
                        break;

                    case UsageTrackingKey.TXL:
                        trackingKey = TrackingKey.TXL;
                        break;

                    case UsageTrackingKey.RB:
                        trackingKey = TrackingKey.RB;
                        break;
                }

                // If Initialize never fetched the object, this call throws, and the catch below
                // turns that into a false result.
                PxPreferencesService.ClickTrack(trackingKey, strDetails);
            }
            catch (System.Exception ex)
            {
                logger.Error(MethodInfo.GetCurrentMethod(), ex);
                return false;
            }
            return true;
           
        }

        #endregion

        #region IPxPreferenceServiceEvents Members

       /// <summary>
       /// Raised from the COM callback methods below; subscribers receive the hint string
       /// unchanged.
       /// </summary>
       [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Set")]
        public event Action<string> PreferenceTableSetEvent;

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Set")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "est")]
        public event Action<string> PreferenceSetExceptionEvent;
        
        #pragma warning disable 108,114

        /// <summary>
        /// Called by the COM object through the advised sink; the null check skips raising when
        /// nobody has subscribed.
        /// </summary>
        public void PreferenceTableSet(string hint)
        {
            if (PreferenceTableSetEvent != null)
            {
                PreferenceTableSetEvent(hint);
            }
        }

        public void PreferenceSetException(string hint)
        {
            if (PreferenceSetExceptionEvent != null)
            {
                PreferenceSetExceptionEvent(hint);
            }
        }

        #pragma warning restore 108,114

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
            }
            // Runs before logger is cleared because FinalizeService writes a debug line.
            FinalizeService();
            appContainer = null;
            logger = null;
            disposed = true;
        }
        #endregion

        #region IService<ClickTrackRequest, bool>
        public void Execute(Request<ClickTrackRequest, bool> request)
        {
            // The ClickTrack result, including false for rejected keys or failures, completes the
            // request directly.
            request.InvokeComplete(ClickTrack(request.RequestParams.KeyToTrack, request.RequestParams.Details));
        }
        #endregion

        #region IService<PreferenceRequest, bool>
        public void Execute(Request<PreferenceRequest, bool> request)
        {
            bool status = false;
            // Both name and key must be non-empty or nothing is written and the result is false;
            // Value may be null or empty and is passed as it is.
            if (!string.IsNullOrEmpty(request.RequestParams.PreferenceName)
                && !string.IsNullOrEmpty(request.RequestParams.Key))
            {
                status = SetPreferenceValue(request.RequestParams.PreferenceName,
                    request.RequestParams.Key, request.RequestParams.Value);
            }
            request.InvokeComplete(status);
        }
        #endregion

        #region IService<PreferenceRequest, string>
        public void Execute(Request<PreferenceRequest, string> request)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(request.RequestParams.PreferenceName)
                && !string.IsNullOrEmpty(request.RequestParams.Key))
            {
                // The getter's bool is ignored, so a failed read and an empty stored preference
                // both complete with an empty string.
                GetPreferenceValue(request.RequestParams.PreferenceName,
                    request.RequestParams.Key, out value);
            }
            request.InvokeComplete(value);
        }
        #endregion

    }
}
