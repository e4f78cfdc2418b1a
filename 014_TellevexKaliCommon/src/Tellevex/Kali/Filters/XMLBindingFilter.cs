/*
 * Turns an HTTP response body into an XDocument stored in context.XmlData. A status other than 200
 * OK or an empty body returns false. Text before the first "<?" is dropped so a wrapped XML
 * declaration can be parsed.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using Tellevex.Kali.Common.Abstractions;

namespace Tellevex.Kali.Filters
{
    [Export("Tellevex.Kali.Filters.XMLBindingFilter", typeof(IFilter<RequestResponseContext>))]
    public class XMLBindingFilter : IFilter<RequestResponseContext>, IInitialize
    {
        #region IFilter

        public bool Initialize(ConfigurationDictionary properties)
        {
            /* Don't need anything for this */
            return true;
        }

        public bool Process(ref RequestResponseContext context)
        {
            return GetXml(context);
        }

        #endregion

        #region Protected methods

        protected bool GetXml(RequestResponseContext context)
        {
            HttpWebResponse response = context.WebResponse as HttpWebResponse;
            if (response.StatusCode != HttpStatusCode.OK)
                return false;
            
            Stream stream = response.GetResponseStream();
            using (StreamReader reader = new StreamReader(stream))
            {
                string data = reader.ReadToEnd();
                if (string.IsNullOrEmpty(data))
                    return false;

                // YQL sends the xml in a CDATA tag so we have to remove that ourselves.
                int xmlStart = data.IndexOf("<?");
                // Only a declaration found after position 0 trims the text; one at the start, or
                // none at all, leaves the data unchanged, e.g. "xyz<?xml..." becomes "<?xml...".
                if (xmlStart > 0)
                    data = data.Substring(xmlStart);
                if (string.IsNullOrEmpty(data))
                    return false;

                // XDocument.Load throws on malformed XML rather than returning false.
                XmlReader xmlReader = XmlReader.Create(new StringReader(data));
                context.XmlData = XDocument.Load(xmlReader);

                return true;
            }
        }

        #endregion
    }
}
