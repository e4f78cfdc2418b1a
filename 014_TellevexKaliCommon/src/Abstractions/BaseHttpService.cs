/*
 * Sends asynchronous HTTP requests to named endpoints and hands the results back through
 * callbacks. The constructor reads a settings section named after the concrete type. From it, it
 * builds request and response filter chains out of the requestFilterChain and responseFilterChain
 * lists, and an HttpEndpoint for each name in the endpoints list. Update renders a payload from
 * the endpoint's template, builds a WebRequest, runs the request filters and starts the call.
 * Non-GET calls go through GetRequestStreamCallback to write the body, then ResponseCallback runs
 * the response filters and DataCallback. HttpServiceContext carries the request, both callbacks
 * and the RequestResponseContext across these asynchronous hops.
 */
namespace Tellevex.Kali.Common.Abstractions {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Xml.Linq;

    using Tellevex.Kali.Common.Util;

    using Microsoft.Practices.EnterpriseLibrary.Logging;

    public abstract class BaseHttpService {
        protected FilterChain<RequestResponseContext> m_requestFilterChain = new FilterChain<RequestResponseContext>();
        protected FilterChain<RequestResponseContext> m_responseFilterChain = new FilterChain<RequestResponseContext>();
        /// <summary>
        /// Endpoints are keyed by the names listed in the endpoints setting, and subclasses look
        /// them up by that name.
        /// </summary>
        protected Dictionary<string, HttpEndpoint> m_endpoints = new Dictionary<string, HttpEndpoint>();

        public BaseHttpService(IConfiguration configuration) {

            Logger.Write(LogEntryFactory.InformationEntry("Constructing ", this.GetType().FullName));

            // Uses the runtime type's short name, so a ConfigurationService instance reads the
            // section called ConfigurationService.
            ConfigurationDictionary props = configuration.GetDictionary(this.GetType().Name);

            this.InitializeFilterChains(configuration, props);

            string[] endpoints;
            props.TryGetArray("endpoints", out endpoints, ',');
            // The out value is checked rather than the return value. With no list the error is
            // logged but construction still finishes, leaving m_endpoints empty.
            if (endpoints != null) {
                this.InitializeEndpoints(configuration, endpoints);
            }
            else {
                Logger.Write(LogEntryFactory.ErrorEntry("Missing http endpoints ", this.GetType().FullName));
            }
        }

        protected void InitializeFilterChains(IConfiguration configuration, ConfigurationDictionary properties) {
            string[] filters;
            List<IFilter<RequestResponseContext>> filterInstances;

            if (properties.TryGetArray("requestFilterChain", out filters, ',')) {

                // ClassFactory creates the filters from the listed names, and they are appended in
                // the order the returned collection gives them.
                filterInstances = ClassFactory.CreateCollection<IFilter<RequestResponseContext>>(configuration, filters);
                foreach (IFilter<RequestResponseContext> r in filterInstances) {
                    this.m_requestFilterChain.Add(r);
                }
            }
            else {
                Logger.Write(LogEntryFactory.InformationEntry("No requestFilterChain defined", this.GetType().FullName));
            }

            if (properties.TryGetArray("responseFilterChain", out filters, ',')) {
                filterInstances = ClassFactory.CreateCollection<IFilter<RequestResponseContext>>(configuration, filters);
                foreach (IFilter<RequestResponseContext> r in filterInstances) {
                    this.m_responseFilterChain.Add(r);
                }
            }
            else {
                Logger.Write(LogEntryFactory.InformationEntry("No responseFilterChain defined", this.GetType().FullName));
            }
        }

        protected void InitializeEndpoints(IConfiguration configuration, string[] endpoints) {
            foreach (var v in endpoints) {
                // Each endpoint's settings come from a section named after the endpoint itself, so
                // endpoints set to A,B reads sections A and B.
                var endpoint = new HttpEndpoint(configuration.GetDictionary(v));
                // A name listed twice makes Dictionary.Add throw, which aborts the constructor.
                this.m_endpoints.Add(v, endpoint);
            }
        }

        /// <summary>
        /// Passed as the AsyncState of each Begin call so the completion callbacks can recover the
        /// request, both callbacks and the exchange state.
        /// </summary>
        protected class HttpServiceContext<P, R> {

            public Request<P, R> Request { get; set; }
            public AsyncResponseCallback<P, R> DataCallback { get; set; }
            public AsyncResponseCallback<P, R> ExceptionCallback { get; set; }
            public RequestResponseContext Context { get; set; }

            public HttpServiceContext(Request<P, R> request, AsyncResponseCallback<P, R> dataCallback, AsyncResponseCallback<P, R> exceptionCallback, RequestResponseContext requestResponseContext) {
                // Capture object values
                Request = request;
                this.DataCallback = dataCallback;
                this.ExceptionCallback = exceptionCallback;
                Context = requestResponseContext;
            }
        }

        /// <summary>
        /// Success and failure callbacks share this signature; on failure the context may have no
        /// WebResponse set.
        /// </summary>
        protected delegate void AsyncResponseCallback<P, R>(HttpServiceContext<P, R> obj);

        /// <summary>
        /// Returns as soon as the asynchronous call has started. The outcome arrives later on a
        /// callback thread, through dataCallback, or through exceptionCallback when a step fails.
        /// </summary>
        protected void Update<P, R>(HttpEndpoint endpoint, Request<P, R> request, Dictionary<string, object> arguments, AsyncResponseCallback<P, R> dataCallback, AsyncResponseCallback<P, R> exceptionCallback) {

            #region Load Paramaters
            string payload = endpoint.ProcessTemplate(arguments);
            #endregion

            #region Build Request
            WebRequest webRequest = null;
            if (endpoint.Method == HttpMethod.GET) {
                // For GET the payload becomes the query string: a Url U and a payload a=1 give
                // U?a=1, and an empty payload still leaves a trailing question mark.
                string requestString = endpoint.Url + "?" + payload;
                webRequest = WebRequest.Create(requestString);
                webRequest.Method = endpoint.MethodAsString;
            }
            else {
                webRequest = WebRequest.Create(endpoint.Url);
                webRequest.Method = endpoint.MethodAsString;
                webRequest.ContentType = endpoint.ContentType;
                // The length counts UTF-8 bytes, matching the encoding GetRequestStreamCallback
                // writes with; a payload of é is one character but two bytes.
                webRequest.ContentLength = Encoding.UTF8.GetByteCount(payload);
            }
            #endregion

            #region Context
            var context = new RequestResponseContext(webRequest);
            context.Payload = payload;
            #endregion

            var httpContext = new HttpServiceContext<P, R>(request, dataCallback, exceptionCallback, context);

            #region Request Filter Chain
            if (this.m_requestFilterChain != null) {
                this.m_requestFilterChain.Process(ref context);
            }
            #endregion

            #region Submit Request
            // GET has no body, so the response is requested directly; other methods first need the
            // request stream.
            if (endpoint.Method == HttpMethod.GET) {
                webRequest.BeginGetResponse(new AsyncCallback(ResponseCallback<P, R>), httpContext);
            }
            else {
                webRequest.BeginGetRequestStream(new AsyncCallback(GetRequestStreamCallback<P, R>), httpContext);
            }
            #endregion
        }

        protected void GetRequestStreamCallback<P, R>(IAsyncResult state) {
            HttpServiceContext<P, R> httpContext = state.AsyncState as HttpServiceContext<P, R>;
            RequestResponseContext context = httpContext.Context;
            WebRequest request = httpContext.Context.WebRequest;

            Stream outStream = null;
            try {
                // The whole payload is written and the stream closed before the response is
                // requested, so the body is complete when it is sent.
                outStream = request.EndGetRequestStream(state);

                UTF8Encoding encoding = new UTF8Encoding();
                byte[] bytes = encoding.GetBytes(context.Payload);
                outStream.Write(bytes, 0, bytes.Length);
                outStream.Close();

                request.BeginGetResponse(new AsyncCallback(ResponseCallback<P, R>), httpContext);
            }
            catch (Exception e) {
                // On failure the stream is released if it was obtained, the error is logged and
                // ExceptionCallback is called; no response is requested.
                if (outStream != null) {
                    outStream.Dispose();
                }
                Logger.Write(LogEntryFactory.ExceptionEntry(e));
                httpContext.ExceptionCallback(httpContext);
            }
        }

        protected void ResponseCallback<P, R>(IAsyncResult state) {
            HttpServiceContext<P, R> httpContext = state.AsyncState as HttpServiceContext<P, R>;
            RequestResponseContext context = httpContext.Context;

            // Called inside the try, so a failed response such as an HTTP error status is
            // logged and passed to ExceptionCallback.
            try {
                context.WebResponse = context.WebRequest.EndGetResponse(state);
                if (this.m_responseFilterChain != null) {
                    // Response filters run before DataCallback, so whatever they set on the
                    // context, such as XmlData, is what the callback sees.
                    this.m_responseFilterChain.Process(ref context, true);
                }

                // An exception thrown by DataCallback itself is also caught below, so
                // ExceptionCallback can run after DataCallback has partly run.
                httpContext.DataCallback(httpContext);
            }
            catch (Exception e) {
                Logger.Write(LogEntryFactory.ExceptionEntry(e));
                httpContext.ExceptionCallback(httpContext);
            }
        }

        /// <summary>
        /// Returns the text of the first descendant named inp in document order, or def when there
        /// is none or its text is empty. Later matches are not tried, so for
        /// &lt;a&gt;&lt;b/&gt;&lt;b&gt;x&lt;/b&gt;&lt;/a&gt; and b the result is def.
        /// </summary>
        protected string GetVal(XElement node, string inp, string def = "") {
            string result = def;
            var matches = node.Descendants(inp).GetEnumerator();

            if (matches.MoveNext() && !string.IsNullOrEmpty(matches.Current.Value)) {
                result = matches.Current.Value;
            }

            return result;
        }
    }
}
