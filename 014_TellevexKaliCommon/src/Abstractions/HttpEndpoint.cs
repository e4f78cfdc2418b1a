/*
 * Builds an HTTP endpoint description from a configuration dictionary: method, url, template,
 * template engine and an optional content type. Missing or unrecognised entries are logged as
 * errors, not thrown, so an instance can exist with some properties unset (strings and engine
 * null, Method at its default). ProcessTemplate passes the stored template and the caller's
 * arguments to the configured engine to produce a string.
 */
using System.Collections.Generic;
using Tellevex.Kali.Common.Util;
using Tellevex.Kali.Common.Abstractions;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Tellevex.Kali.Common.Abstractions
{
    public class HttpEndpoint
    {
        // Cache the string conversion
        private string GET = "GET";
        private string POST = "POST";

        public HttpEndpoint(ConfigurationDictionary properties)
        {
            string value;

            if (properties.TryGetValue("method", out value))
            {
                // String equality is ordinal and case-sensitive, so "get" or "Get" falls through
                // to the invalid-method branch and Method is left unset.
                if (value == GET)
                {
                    Method = HttpMethod.GET;
                }
                else if (value == POST)
                {
                    Method = HttpMethod.POST;
                }
                else
                {
                    Logger.Write(LogEntryFactory.ErrorEntry("Invalid method specified!"));
                }
            }
            else
            {
                Logger.Write(LogEntryFactory.ErrorEntry("No method specified!"));
            }

            if (properties.TryGetValue("url", out value))
            {
                Url = value;
            }
            else
            {
                Logger.Write(LogEntryFactory.ErrorEntry("Invalid url specified!"));
            }

            if (properties.TryGetValue("template", out value))
            {
                Template = value;
            }
            else
            {
                Logger.Write(LogEntryFactory.ErrorEntry("No template specified!"));
            }

            if (properties.TryGetValue("templateEngine", out value))
            {
                // The value is a composition export name; ClassFactory.CreateInstance logs and
                // rethrows when no matching export exists, so a bad name makes this constructor
                // throw.
                TemplateEngine = ClassFactory.CreateInstance<ITemplateEngine>(value);
            }
            else
            {
                Logger.Write(LogEntryFactory.ErrorEntry("No template engine specified!"));
            }

            // contentType is optional and nothing is logged when it is absent, leaving ContentType
            // null.
            if (properties.TryGetValue("contentType", out value))
            {
                ContentType = value;
            }
        }

        public string ContentType { get; private set; }

        public HttpMethod Method { get; private set; }

        /// <summary>
        /// Maps Method back to the same strings the constructor accepts; any other enum value
        /// yields null.
        /// </summary>
        public string MethodAsString
        { 
            get 
            {
                if (Method == HttpMethod.GET)
                {
                    return GET;
                }
                else if (Method == HttpMethod.POST)
                {
                    return POST;
                }
                return null;
            }
        }

        public string Url { get; private set; }

        public string Template { get; private set; }

        public ITemplateEngine TemplateEngine { get; private set; }

        /// <summary>
        /// Requires a template engine to have been configured; the constructor only logs when it is
        /// missing, leaving TemplateEngine null.
        /// </summary>
        public string ProcessTemplate(Dictionary<string, object> arguments)
        {
            return TemplateEngine.ProcessTemplate(Template, arguments);
        }
    }
}
