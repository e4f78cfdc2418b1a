/*
 * Wraps a data-engine Nasdaq user-agreement service object behind three request handlers: a string
 * lookup by key, saving a user agreement record, and saving a signed version number. Initialize
 * must run first because it fetches the object from the container's data engine into pxService.
 * Every Execute checks that field. When the field is null, the handler logs an error and completes
 * the request with an empty string or false instead of calling through. FinalizeService and
 * Dispose drop the reference, and after that requests fail the same way.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.SelbeVex;
using IPxComDictionary = Interop.DataEngine.IPxComDictionary;
namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    [Export(typeof(INasdaqService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IInitializeServiceSequence))]
    public class NasdaqService : INasdaqService
    {
        #region Private Variables
        private bool disposed;
        private IAppContainer appContainer;
        /// <summary>
        /// Null until Initialize succeeds and null again after FinalizeService; every Execute
        /// overload uses it as its readiness test.
        /// </summary>
        private IPxNasdaqUAService pxService;
        private ILogger logger;
        #endregion
        [ImportingConstructor]
        public NasdaqService(IAppContainer appContainer, ILogger logger)
        {
            this.appContainer = appContainer;
            this.logger = logger;
        }

        #region IInitializeService Members
        public bool Initialize(ConfigurationDictionary properties)
        {
            // Repeat calls do nothing once the object is held, so Initialize can run more than
            // once in the startup sequence.
            if (pxService == null)
            {
                dynamic service;
                // Interface ID passed by ref with the service constant; the out value is dynamic
                // and is converted to IPxNasdaqUAService when assigned to the field.
                Guid riid = new Guid("{43296696-1f1c-49f9-9a8e-7f07b6b35c30}");
                appContainer.DataEngine.GetService(Interop.SelbeVex.Services.SVC_NASDAQ_UA, ref riid, out service);
                pxService = service;
                logger.Debug(MethodInfo.GetCurrentMethod(), "Nasdaq UA Service initialized");
            }
            // Returns true whenever GetService did not throw; an exception from the data engine
            // propagates to the caller instead.
            return true;
        }

        /// <summary>
        /// Terminates this service
        /// </summary>
        public void FinalizeService()
        {
            // Only the managed reference is cleared, and the debug line is written only when there
            // was a reference to clear.
            if (pxService != null)
            {
                pxService = null;
                logger.Debug(MethodInfo.GetCurrentMethod(), "Nasdaq UA Service disposed");
            }
        }
        #endregion

        #region Private Properties
        private IPxNasdaqUAService PxNasdaqUAService { get { return pxService; } }
        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The cleanup after the disposed check runs on every call, so a second Dispose calls
        /// FinalizeService again, which does nothing because pxService is already null.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
            }
            FinalizeService();
            appContainer = null;
            disposed = true;
        }
        #endregion

        #region IService<string, string>
        public void Execute(Request<string, string> request)
        {
            // A null or empty key also takes the else branch, so it completes with an empty string
            // just as an uninitialized service does.
            if (PxNasdaqUAService != null && !string.IsNullOrEmpty(request.RequestParams))
            {
                // GetItem fills buf through its out parameter, and that value is handed to the
                // request unchanged.
                String buf = string.Empty;
                PxNasdaqUAService.GetItem(request.RequestParams, out buf);
                request.InvokeComplete(buf);
            }
            else
            {
                logger.Error(MethodInfo.GetCurrentMethod(), "Nasdaq UA service not yet initialized !!");
                request.InvokeComplete(string.Empty);
            }
        }
        #endregion

        #region IService<UserAgreementRequest, bool>
        public void Execute(Request<UserAgreementRequest, bool> request)
        {
            if (PxNasdaqUAService != null)
            {
                // Each field is stored under a fixed upper-case key; AgreeDate goes through
                // ToShortDateString, so its text follows the current culture's short date pattern,
                // and AgreeVersion is stored as its ToString text.
                IPxComDictionary pxComDictionary = new Interop.PxCOMUtilities.FPxComDictionary() as IPxComDictionary;
                pxComDictionary.Insert("NON_PROFESSIONAL", request.RequestParams.NonProfessional);
                pxComDictionary.Insert("SUBSCRIBER", request.RequestParams.Subscriber);
                pxComDictionary.Insert("SIGNATURE", request.RequestParams.Signature);
                pxComDictionary.Insert("AGENT_NAME", request.RequestParams.AgentName);
                pxComDictionary.Insert("AGENT_TITLE", request.RequestParams.AgentTitle);
                pxComDictionary.Insert("AGREE_DATE", request.RequestParams.AgreeDate.ToShortDateString());
                pxComDictionary.Insert("AGREE_VERSION", request.RequestParams.AgreeVersion.ToString());
                pxComDictionary.Insert("SENT_TO_BACK_END", request.RequestParams.SentToBackend);

                // The request completes with true only after SaveRecord returns; if SaveRecord
                // throws, the exception leaves this method and InvokeComplete is not reached.
                PxNasdaqUAService.SaveRecord(pxComDictionary);
                request.InvokeComplete(true);
            }
            else
            {
                logger.Error(MethodInfo.GetCurrentMethod(), "Nasdaq UA service not yet initialized !!");
                request.InvokeComplete(false);
            }
        }
        #endregion

        #region IService<DTUserAgreementRequest, bool>
        public void Execute(Request<DTUserAgreementRequest, bool> request)
        {
            if (PxNasdaqUAService != null)
            {
                IPxComDictionary pxComDictionary = new Interop.PxCOMUtilities.FPxComDictionary() as IPxComDictionary;
                // Only the signed version number is sent, stored as text under a single key.
                pxComDictionary.Insert("SIGNED_DT_UA_VERSION", request.RequestParams.SignedDTUAVersion.ToString());          
                PxNasdaqUAService.SaveDTUAInformation(pxComDictionary);
                request.InvokeComplete(true);
            }
            else
            {
                logger.Error(MethodInfo.GetCurrentMethod(), "Nasdaq UA service not yet initialized !!");
                request.InvokeComplete(false);
            }
        }
        #endregion

    }
}
