/*
 * Downloads configuration from the endpoint named ConfigurationEndpoint and stores it in the
 * shared IConfiguration. Execute starts the request with no template arguments. On success,
 * ProcessConfigurationAsync reads appSettings add elements from the response XML, groups them by
 * category, stores each category through SetDictionary and completes the request with the grouped
 * map. On failure the request completes with null.
 */
namespace Tellevex.Kali.Common.Services {
    using System;
    using System.Collections.Generic;

    using Tellevex.Kali.Common.Abstractions;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    [Export(typeof(IConfigurationService))]
    class ConfigurationService :
        BaseHttpService, IConfigurationService, IService<object, Dictionary<string, ConfigurationDictionary>> {

        IConfiguration m_configuration;

        [ImportingConstructor]
        public ConfigurationService([Import]IConfiguration configuration) : base(configuration) { m_configuration = configuration; }

        public void Execute(Request<object, Dictionary<string, ConfigurationDictionary>> request) {

            Dictionary<string, object> args = new Dictionary<string, object>();

            // The endpoint must exist in m_endpoints, or the indexer throws before any request
            // starts.
            this.Update(
                m_endpoints["ConfigurationEndpoint"],
                request,
                args,
                ProcessConfigurationAsync,
                HandleConfigurationExceptionAsync);
        }

        protected void ProcessConfigurationAsync(HttpServiceContext<object, Dictionary<string, ConfigurationDictionary>> asyncContext) {
            Dictionary<string, ConfigurationDictionary> props = new Dictionary<string,ConfigurationDictionary>();

            var settings = asyncContext.Context.XmlData.Descendants("appSettings").Elements("add");

            foreach (var setting in settings) {
                // Each add element needs key and value attributes. A missing one throws inside
                // ResponseCallback's try, which routes to HandleConfigurationExceptionAsync and
                // completes with null.
                var key = setting.Attribute("key").Value;
                var category = "";
                var value = setting.Attribute("value").Value;

                // The split is at the last dot: Feed.Quotes.Url becomes category Feed.Quotes and
                // key Url, while a key with no dot goes to category "".
                var idx = key.LastIndexOf('.');

                // Config key.Key
                if (idx != -1) {
                    category = key.Substring(0, idx);
                    key = key.Substring(idx + 1);
                }

                ConfigurationDictionary catParams;
                if (!props.TryGetValue(category, out catParams)) {
                    catParams = new ConfigurationDictionary();

                    props.Add(category, catParams);
                }

                catParams.Add(key, value);
            }

            foreach (var catParams in props) {
                 // Each whole category is handed to SetDictionary, one call per distinct category.
                 m_configuration.SetDictionary(catParams.Key, catParams.Value); 
            }

            asyncContext.Request.InvokeComplete(props);
        }

        protected void HandleConfigurationExceptionAsync(HttpServiceContext<object, Dictionary<string, ConfigurationDictionary>> asyncContext) {
            // Null tells the requester the download or parsing failed.
            asyncContext.Request.InvokeComplete(null);
        }
    }
}
