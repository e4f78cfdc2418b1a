using System;
using System.ComponentModel.Composition;
using System.Threading;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    /// <summary>
    /// Exported under a contract name, so importers must ask for this exact name.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.UrlProvider",typeof(IUrlProvider))]
    public class UrlProvider : IUrlProvider
    {
        #region "Private Variables"

        private bool disposed;
        private string dynamicUILinkRequestItem;
        private ManualResetEvent dynamicUILinkRequestEvent;
        private DynamicLinkInvokeCompleted OnDynamicLinkInvokeComplete;
        private string uiLinkRequestItem;
        private ManualResetEvent uiLinkRequestEvent;
        private UILinkInvokeCompleted OnUILinkInvokeComplete;
        /// <summary>
        /// Serializes the two worker procedures, so only one config request runs at a time per
        /// instance.
        /// </summary>
        private Object lockObject;
        /// <summary>
        /// Serializes callers of the public invoke methods on this shared instance.
        /// </summary>
        private readonly Object invokeLock = new Object();

        #endregion

        #region "Imported variables"

        [Import]
        private IConfigService configService { get; set; }

        #endregion

        #region "Constructor"

        /// <summary>
        /// configService is a property import, so it is set only after this constructor has run.
        /// </summary>
        [ImportingConstructor]
        public UrlProvider()
        {
            lockObject = new Object();
        }
        #endregion

        #region "IDisposable"

        /// <summary>
        /// Dispose the object
        /// </summary>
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
            disposed = true;
        }
        #endregion
        /// <summary>
        /// Invokes the Dynamic uri service
        /// </summary>
        /// <param name="urlKey">The Urikey to get the uri.</param>
        /// <param name="OnDynamicLinkInvokeComplete">Callback function</param>
        public void InvokeDynamicUILinkService(string urlKey, DynamicLinkInvokeCompleted OnDynamicLinkInvokeComplete)
        {
            lock (invokeLock)
            {
                // The worker reads the key and callback from these fields, not from its state
                // argument.
                dynamicUILinkRequestItem = urlKey;
                this.OnDynamicLinkInvokeComplete = OnDynamicLinkInvokeComplete;
                dynamicUILinkRequestEvent = new ManualResetEvent(false);
                //Initialize the event with nonsignaled
                dynamicUILinkRequestEvent.Reset();
                //Do the request
                ThreadPool.QueueUserWorkItem(DynamicUILinkWorkerProc);
                // The event is set only from the request callback.
                dynamicUILinkRequestEvent.WaitOne();
            }
        }

        /// <summary>
        /// Invokes the internal Uri service
        /// </summary>
        /// <param name="urlKey">The Urikey to get the uri.</param>
        /// <param name="OnUILinkInvokeComplete">Callback function</param>
        public void InvokeUILinkService(string urlKey, UILinkInvokeCompleted OnUILinkInvokeComplete)
        {
            lock (invokeLock)
            {
                // Uses its own fields and event, separate from the dynamic link request.
                uiLinkRequestItem = urlKey;
                this.OnUILinkInvokeComplete = OnUILinkInvokeComplete;
                uiLinkRequestEvent = new ManualResetEvent(false);
                //Initialize the event with nonsignaled
                uiLinkRequestEvent.Reset();
                //Do the request

                ThreadPool.QueueUserWorkItem(UILinkWorkerProc);
                uiLinkRequestEvent.WaitOne();
            }
        }

        #region "Private Methods"
        
        /// <summary>
        /// Invokes the service to fetch the dynamic uri using  Config API
        /// </summary>
        /// <param name="state"></param>
        private void DynamicUILinkWorkerProc(object state)
        {
            lock(lockObject)
            {
                var requestEvent = dynamicUILinkRequestEvent;
                var callback = OnDynamicLinkInvokeComplete;
                // The request is sent with no parameter values.
                var paramValues = new System.Collections.Generic.Dictionary<string, string>();
                //Create the Config UI Link request now 
                var request = new Request<ConfigDynamicUILinkRequest, string>(new ConfigDynamicUILinkRequest(dynamicUILinkRequestItem, paramValues), (value) =>
                {
                    if (!string.IsNullOrEmpty(value.Result))
                    {
                        // Success
                        requestEvent.Set();
                        // The event is set before the callback runs, so the waiting caller may
                        // resume while the callback is still executing.
                        callback.Invoke(value.Result);
                    }
                    else
                    {
                        requestEvent.Set();
                    }
                });
                request.Invoke(configService);
            }
        }

        /// <summary>
        /// Invokes the service to fetch static uri using  Config API
        /// </summary>
        /// <param name="state"></param>
        private void UILinkWorkerProc(object state)
        {
            lock (lockObject)
            {
                var requestEvent = uiLinkRequestEvent;
                var callback = OnUILinkInvokeComplete;
                var paramValues = new System.Collections.Generic.Dictionary<string, string>();
                //Create the Config UI Link request now 
                var request = new Request<ConfigUILinkRequest, string>(new ConfigUILinkRequest(uiLinkRequestItem, paramValues), (value) =>
                {
                    if (!string.IsNullOrEmpty(value.Result))
                    {
                        // Success
                        requestEvent.Set();
                        // The event is set before the callback runs, as in the dynamic link case.
                        callback.Invoke(value.Result);
                    }
                    else
                    {
                        requestEvent.Set();
                    }
                });
                request.Invoke(configService);
            }
        }
        #endregion
    }
}
