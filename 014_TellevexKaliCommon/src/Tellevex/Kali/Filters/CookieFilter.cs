/*
 * Carries selected cookies across web requests through one static cookie container shared by all
 * instances. Before a request is sent (no response yet) it gives the request a fresh container
 * filled with the stored cookies for its URI. After the response it reads the request container's
 * cookies for that URI and stores those whose name is on the configured interest list and whose
 * domain equals the configured domain exactly. The shared container is only touched under a lock
 * on itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using Tellevex.Kali.Common.Abstractions;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Tellevex.Kali.Common.Util;

namespace Tellevex.Kali.Filters
{
    [Export("Tellevex.Kali.Filters.CookieFilter", typeof(IFilter<RequestResponseContext>))]
    public class CookieFilter : IFilter<RequestResponseContext>, IInitialize
    {
        private List<string> m_interestList;
        private string m_domain;

        private static CookieContainer m_cookieCache = new CookieContainer();

        public bool Initialize(ConfigurationDictionary properties)
        {
            string[] interest;

            properties.TryGetArray("interestList", out interest, ',');

            m_interestList = new List<string>(interest);
            m_domain = properties["domain"];

            return true;
        }

        #region IFilter

        public bool Process(ref RequestResponseContext context)
        {
            HttpWebRequest request = context.WebRequest as HttpWebRequest;

            if (context.WebResponse == null)
            {
                request.CookieContainer = new CookieContainer();
                lock (m_cookieCache)
                {
                    foreach (Cookie cookie in m_cookieCache.GetCookies(request.RequestUri))
                    {
                        request.CookieContainer.Add(cookie);
                    }
                }
            }
            else
            {
                HttpWebResponse response = context.WebResponse as HttpWebResponse;
                // With a CookieContainer set on the request, cookies set by the response are added
                // to that container, so they are read back from it for this URI.
                response.Cookies = request.CookieContainer.GetCookies(request.RequestUri);
                lock (m_cookieCache)
                {
                    foreach (Cookie cookie in response.Cookies)
                    {
                        if (m_interestList.Contains(cookie.Name) && m_domain.CompareTo(cookie.Domain) == 0)
                            m_cookieCache.Add(cookie);
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
