/*
 * Holds two filter chains used around service calls: one run before a service executes and one run
 * when its result arrives. RequestFilterChainContext carries the request parameters, any result
 * data and a flag naming the phase, so one filter, such as a cache, can act in both. The chains
 * are static fields shared by every instance and are filled from the "RequestFilterChains"
 * configuration section, with filters built and initialised by ClassFactory.CreateCollection in
 * the listed order.
 */
using System.Collections.Generic;
using Tellevex.Kali.Common.Util;
using System.ComponentModel.Composition;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Tellevex.Kali.Common.Abstractions
{
    public class RequestFilterChainContext
    {
        /// <summary>
        /// Set by BeforeChain and CallbackChain; filters read it to tell the before-service phase
        /// from the result phase.
        /// </summary>
        public bool BeforeService { get; set; }
        public object Params { get; set; }
        /// <summary>
        /// In the before phase a filter may set this to supply a result and stop the service call;
        /// in the callback phase it holds the service result.
        /// </summary>
        public object Data { get; set; }
    }

    [Export]
    public class RequestFilterChains
    {
        private static FilterChain<RequestFilterChainContext> m_beforeFilterChain = new FilterChain<RequestFilterChainContext>();
        private static FilterChain<RequestFilterChainContext> m_callbackFilterChain = new FilterChain<RequestFilterChainContext>();

        [ImportingConstructor]
        public RequestFilterChains([Import]IConfiguration configuration)
        {
            string[] instances;
            ConfigurationDictionary configurationDictionary = configuration.GetDictionary("RequestFilterChains");
            // The entry is a comma-separated list of instance names, each naming its own
            // configuration section.
            if (configurationDictionary.TryGetArray("beforeFilterChain", out instances, ','))
            {
                List<IFilter<RequestFilterChainContext>> collection = ClassFactory.CreateCollection<IFilter<RequestFilterChainContext>>(configuration, instances);
                foreach (IFilter<RequestFilterChainContext> filter in collection)
                {
                    m_beforeFilterChain.Add(filter);
                }
            }
            else
            {
                // No filters is acceptable
                Logger.Write(LogEntryFactory.InformationEntry("No request beforeFilterChain defined"));
            }

            if (configurationDictionary.TryGetArray("callbackFilterChain", out instances, ','))
            {
                List<IFilter<RequestFilterChainContext>> collection = ClassFactory.CreateCollection<IFilter<RequestFilterChainContext>>(configuration, instances);
                foreach (IFilter<RequestFilterChainContext> filter in collection)
                {
                    m_callbackFilterChain.Add(filter);
                }
            }
            else
            {
                // No filters is acceptable
                Logger.Write(LogEntryFactory.InformationEntry("No request callbackFilterChain defined"));
            }
        }

        /// <summary>
        /// Every filter runs even after one fails, because FilterChain.Process is called without
        /// stopOnFailure; false tells Request.Invoke to skip the service.
        /// </summary>
        public bool BeforeChain(ref RequestFilterChainContext context)
        {
            context.BeforeService = true;
            return m_beforeFilterChain.Process(ref context);
        }

        public bool CallbackChain(ref RequestFilterChainContext context)
        {
            // Request.InvokeComplete ignores this return value and delivers the result either way.
            context.BeforeService = false;
            return m_callbackFilterChain.Process(ref context);
        }
    }
}
