/*
 * Obtains a file transfer service from the COM data engine during service initialization,
 * subscribes to its completion events and runs upload requests against it. Initialize fetches the
 * service by service id and interface GUID and advises this object as event sink. Execute copies
 * the request's string pairs into a COM dictionary and starts the upload, keeping the request so
 * that UploadFileComplete can complete it with true or false. The field holds one pending request
 * at a time, and FinalizeService or Dispose drop the subscription and the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.PxCOMUtilities;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    [Export(typeof(IInitializeServiceSequence))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IFileTransferLegacyService))]
    public class FileTransferLegacyService : IFileTransferLegacyService, IInitializeServiceSequence, IPxFileTransferServiceEvents
    {
        bool disposed = false;
        private IAppContainer appContainer;
        private IPxFileTransferService pxFileTransferService = null;
        private IConnectionPoint connectionPoint = null;
        private Int32 adviseCookie = 0;

        private ILogger logger;
        /// <summary>
        /// The upload awaiting its completion event; replaced by each accepted Execute and cleared
        /// by FinalizeService.
        /// </summary>
        private Request<UploadFileLegacyRequest, bool> Request;

        [ImportingConstructor]
        public FileTransferLegacyService(IAppContainer appContainer, ILogger logger)
        {
            this.appContainer = appContainer;
            this.logger = logger;
        }

        #region "IInitializeServiceSequence"

        /// <summary>
        /// Unadvises before dropping the reference. Request is cleared even when no service is
        /// held, so a late completion event finds no request to complete.
        /// </summary>
        public void FinalizeService()
        {
            if (PxFileTransferService != null)
            {
                UnadviseToEvents();
                pxFileTransferService = null;
                logger.Debug(MethodBase.GetCurrentMethod(), "File Service disposed");
            }
            Request = null;
        }

        /// <summary>
        /// Always returns true. When the container has no engine yet the service stays null and
        /// Execute completes requests with false; while a service is held, repeated calls change
        /// nothing.
        /// </summary>
        public bool Initialize(ConfigurationDictionary properties)
        {
            if (pxFileTransferService == null)
            {
                if (appContainer.DataEngine != null)
                {
                    object rawService = null;
                    Guid fileTransferServiceGuid = new Guid("{AB48E073-3023-468d-B52E-E58C0542E631}");
                    appContainer.DataEngine.GetService(Interop.SelbeVex.Services.SVC_FILE_TRANSFER, ref fileTransferServiceGuid, out rawService);
                    pxFileTransferService = (IPxFileTransferService)rawService;
                    AdviseToEvents();
                    logger.Debug(MethodBase.GetCurrentMethod(), "File Service initialized");
                }
            }
            
            return true;
        }
        #endregion "IInitializeServiceSequence"

        private IPxFileTransferService PxFileTransferService
        {
            get { return pxFileTransferService; }
        }

        private void AdviseToEvents()
        {
            if (connectionPoint == null)
            {
                Guid fileTransferServiceEventsGuid = typeof(IPxFileTransferServiceEvents).GUID;
                // The file transfer service must also be a connection point container; the sink is
                // found by the events interface GUID.
                IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)PxFileTransferService;
                connectionPointContainer.FindConnectionPoint(ref fileTransferServiceEventsGuid, out connectionPoint);
                connectionPoint.Advise(this, out adviseCookie);
            }
        }

        private void UnadviseToEvents()
        {
            if (connectionPoint != null && adviseCookie != 0)
            {
                connectionPoint.Unadvise(adviseCookie);
                connectionPoint = null;
            }
        }

        /// <summary>
        /// Download completions are ignored.
        /// </summary>
        public void DownloadFileComplete(FileTransferStatus status, string FileDownloadPath) { return; }

        /// <summary>
        /// Only FT_FILE_UPLOAD_SUCCESS completes with true; failure and any other status complete
        /// with false. The request field is left set after completion.
        /// </summary>
        public void UploadFileComplete(FileTransferStatus status, string FileDownloadPath)
        {
            if (Request != null)
            {
                if (status == FileTransferStatus.FT_FILE_UPLOAD_FAILED)
                {
                    Request.InvokeComplete(false);
                }
                else if (status == FileTransferStatus.FT_FILE_UPLOAD_SUCCESS)
                {
                    Request.InvokeComplete(true);
                }
                else
                {
                    Request.InvokeComplete(false);
                }
            }
        }

        /// <summary>
        /// An upload starts only if the service exists and Address, FilePath and InputDictionary
        /// are all set; in every other case the second check, which tests the same conditions,
        /// completes the request at once with false. Example: an empty FilePath with a service
        /// present builds the dictionary, skips the upload and completes false.
        /// </summary>
        public void Execute(Request<UploadFileLegacyRequest, bool> request)
        {
            if (PxFileTransferService != null)
            {
                IPxComDictionary inputDictionary = new FPxComDictionary() as IPxComDictionary;

                if (request.RequestParams.InputDictionary != null)
                {
                    foreach (KeyValuePair<string, string> pair in request.RequestParams.InputDictionary)
                    {
                        inputDictionary.Insert(pair.Key, pair.Value);
                    }
                }

                if (!String.IsNullOrEmpty(request.RequestParams.Address) && request.RequestParams.InputDictionary != null &&
                    !String.IsNullOrEmpty(request.RequestParams.FilePath))
                {
                    Request = request;
                    PxFileTransferService.UploadFile(request.RequestParams.Address, request.RequestParams.FilePath, inputDictionary);
                }
            }

            if (PxFileTransferService == null || request.RequestParams.InputDictionary == null || string.IsNullOrEmpty(request.RequestParams.Address) ||
                string.IsNullOrEmpty(request.RequestParams.FilePath))
            {
                request.InvokeComplete(false);
            }
        } 

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Implement IDisposable.
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
            }
            disposed = true;
            UnadviseToEvents();
            appContainer = null;
            logger = null;
            pxFileTransferService = null;
        }
    }
}
