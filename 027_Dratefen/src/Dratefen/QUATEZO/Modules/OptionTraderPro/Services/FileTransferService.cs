using System;
using System.ComponentModel.Composition;
using System.Net;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Services
{
    /// <summary>
    /// NonShared gives each importer its own instance, so callers do not share state through this
    /// service.
    /// </summary>
    [Export(typeof(IFileTransferService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FileTransferService : IFileTransferService, IService<DownloadRequest, byte[]>, IDisposable
    {
        /// <summary>
        /// Track whether Dispose has been called.
        /// </summary>
        private bool disposed;
        
        public FileTransferService()
        {
            
        }

        public void Execute(Request<DownloadRequest, byte[]> request)
        {
            DownloadDataInBackground(request);
        }
        
        private void DownloadDataInBackground(Request<DownloadRequest, byte[]> request)
        {
            // A fresh client per call keeps concurrent downloads apart; the method returns before
            // the download finishes.
            var webClient = new WebClient();
            var uri = new Uri(request.RequestParams.Address);
            
            webClient.DownloadDataCompleted += DownloadCompleteCallBack;
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(request.RequestParams.OnDownloadProgressChanged.Invoke);
            // The request travels as user state so the completion handler can find which caller to
            // answer.
            webClient.DownloadDataAsync(uri, request);
        }

        private void DownloadCompleteCallBack(object sender, DownloadDataCompletedEventArgs e)
        {
            var request = e.UserState as Request<DownloadRequest, byte[]>;

            // Cancellation, an error and a null result all complete with null, so callers get no
            // error detail and must treat null as failure.
            if (!e.Cancelled && e.Error == null && e.Result != null)
            {
                request.InvokeComplete(e.Result);
            }
            else
            {
                request.InvokeComplete(null);
            }
        }

        #region IDisposable 
        
        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing">Specify true if called from Finalizer else false.</param>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
            }
            // The flag is set on every call; this class holds nothing to release.
            disposed = true;            
        }
        
        #endregion
    }
    
}
