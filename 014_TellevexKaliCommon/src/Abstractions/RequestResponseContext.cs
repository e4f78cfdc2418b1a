/*
 * Carries the state of one HTTP exchange, meaning request, outgoing payload, response and parsed
 * XML, between BaseHttpService's filters and callbacks.
 */
namespace Tellevex.Kali.Common.Abstractions {
    using System.Net;
    using System.Xml.Linq;

    public class RequestResponseContext {
        public RequestResponseContext(WebRequest webRequest) {
            this.WebRequest = webRequest;
        }

        public string Payload { get; set; }

        public XDocument XmlData { get; set; }

        public WebRequest WebRequest { get; private set; }

        public WebResponse WebResponse { get; set; }
    }
}
