using System;
using System.Threading;
using Tellevex.Kali.Common.Util;

namespace Tellevex.Kali.Common.Abstractions
{
    /// <summary>
    /// Sends a service call through the before chain. The result is delivered to the callback on
    /// the synchronization context captured at Invoke.
    /// </summary>
    public class Request<Params, Result>
    {
        public SynchronizationContext Context { get; private set; }
        public Params RequestParams { get; private set; }
        private Action<Response<Result>> Callback { get; set; }
        private Action<Response<Params, Result>> CallbackP { get; set; }

        /// <summary>
        /// Created on first construction, then shared by all requests of this closed generic type.
        /// </summary>
        private static RequestFilterChains m_filterChains = null;
        private static object m_lock = new object();

        #region tors

        public Request()
        {
            Callback = null;
            CallbackP = null;

            // The lock makes concurrent first constructions create only one instance.
            lock (m_lock)
            {
                if (m_filterChains == null)
                    m_filterChains = ClassFactory.CreateInstance<RequestFilterChains>();
            }
        }

        public Request(Params parms)
            : this()
        {
            // The reason RequestParams is separate for the base constructors is because the constructors
            // don't know whether it will be param-casted or not.
            RequestParams = parms;
        }

        /// <summary>
        /// At most one of Callback and CallbackP is set, and with neither set the result is
        /// dropped. A lambda that fits both forms takes this one.
        /// </summary>
        public Request(Params parms, Action<Response<Result>> callback)
            : this(parms)
        {
            Callback = callback;
        }

        public Request(Params parms, Action<Response<Params, Result>> callback, bool withParams = true)
            : this(parms)
        {
            CallbackP = callback;
        }

        #endregion

        #region Public method

        public void Invoke(IService<Params, Result> service)
        {
            RequestFilterChainContext context = new RequestFilterChainContext();
            context.Params = RequestParams;
            // When the before chain returns false the service is skipped. Data placed by a filter
            // is delivered synchronously on the calling thread. Without Data, nothing is delivered
            // at all.
            if (m_filterChains.BeforeChain(ref context))
            {
                // Captured just before Execute so the result can be posted back to the caller's
                // thread. It is null when Invoke runs off a UI thread.
                Context = SynchronizationContext.Current;
                service.Execute(this);
            }
            else if (context.Data != null)
            {
                // The service cache has a hit
                SynchronizedInvokeComplete(context.Data);
            }
        }

        /// <summary>
        /// Called by the service when it finishes. The callback chain, which includes cache
        /// storing, runs on this thread before the result is posted, and its return value is
        /// ignored.
        /// </summary>
        public void InvokeComplete(Result result)
        {
            RequestFilterChainContext context = new RequestFilterChainContext();
            context.Params = RequestParams;
            context.Data = result;
            m_filterChains.CallbackChain(ref context);

            if (Context != null)
            {
                Context.Post(new SendOrPostCallback(SynchronizedInvokeComplete), result);
            }
            else
            {
                // No synchronization context captured, so complete on the current thread
                SynchronizedInvokeComplete(result);
            }
        }

        // This method will identify whether the callback is Response<> or Response<,> and invoke properly
        private void SynchronizedInvokeComplete(object result)
        {
            // Data from a cache hit is cast to Result too, so cached values must be of that type.
            if (Callback != null)
            {
                Response<Result> response = new Response<Result>((Result)result);
                Callback.Invoke(response);
            }
            else if (CallbackP != null)
            {
                Response<Params, Result> response = new Response<Params, Result>(RequestParams, (Result)result);
                CallbackP.Invoke(response);
            }
        }
    

        #endregion
    }
}
