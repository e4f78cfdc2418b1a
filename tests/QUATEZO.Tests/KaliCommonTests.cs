/*
 * Exercises the request pipeline and the common configuration utilities against small in-process
 * fakes. Requests are invoked on fake services, and a repeated cacheable parameter is answered
 * without a second service call. Filters are built from named settings groups, settings are
 * grouped by prefix, and templates are filled. Startup and shutdown sequences are ordered by
 * metadata, the layout storage service writes through a recording storage, and configuration is
 * fetched from a loopback HTTP listener. All tests share TestHost's container and settings, so
 * groups written with TestHost.Settings stay visible to later IConfiguration reads. Synchronous
 * tests clear the synchronization context and read callback results right after Invoke; the HTTP
 * test waits on an event instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Services;
using Tellevex.Kali.Common.Util;
using Xunit;

namespace QUATEZO.Tests
{
    public class RequestTests
    {
        /// <summary>
        /// Answers each request at once with its parameter upper-cased and counts Execute calls, so
        /// a test can tell a fresh answer from one that never reached the service.
        /// </summary>
        private class UpperService : IService<string, string>
        {
            public int Calls;

            public void Execute(Request<string, string> request)
            {
                Calls++;
                // The assertions right after Invoke depend on this completion reaching the
                // callback before Invoke returns, which the cleared synchronization context
                // provides.
                request.InvokeComplete(request.RequestParams.ToUpperInvariant());
            }
        }

        /// <summary>
        /// The cache key depends on Symbol alone, so two separate Quote objects with equal symbols
        /// give the same key, "quote:" followed by the symbol.
        /// </summary>
        private class Quote : ICacheable
        {
            public string Symbol;

            public string CacheKey { get { return "quote:" + Symbol; } }
        }

        private class QuoteService : IService<Quote, string>
        {
            public int Calls;

            public void Execute(Request<Quote, string> request)
            {
                Calls++;
                // The answer depends only on the symbol, so a cached answer reads the same as a
                // fresh one and only Calls tells them apart.
                request.InvokeComplete(request.RequestParams.Symbol + " 42.10");
            }
        }

        [Fact]
        public void RequestReachesTheServiceAndReturnsToEitherCallbackForm()
        {
            // Reading Container first makes sure the shared container exists before any Request is
            // built.
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            var service = new UpperService();
            string result = null;
            // This callback form reads only the Result of the response it is handed.
            new Request<string, string>("abc", response => result = response.Result).Invoke(service);
            Assert.Equal("ABC", result);

            Response<string, string> withParams = null;
            // Typing the lambda parameter as Response picks the other constructor overload; that
            // response also carries the original Params.
            new Request<string, string>("xyz", (Response<string, string> response) => withParams = response).Invoke(service);
            Assert.Equal("xyz", withParams.Params);
            Assert.Equal("XYZ", withParams.Result);
            // String parameters can't implement ICacheable, and the count shows that both requests
            // reached the service.
            Assert.Equal(2, service.Calls);
        }

        [Fact]
        public void CachedResultIsAnsweredWithoutTheService()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            var service = new QuoteService();
            var results = new List<string>();
            new Request<Quote, string>(new Quote { Symbol = "IBM" }, r => results.Add(r.Result)).Invoke(service);
            // Same symbol as the previous request, so this one is answered from the cache under
            // "quote:" plus the symbol.
            new Request<Quote, string>(new Quote { Symbol = "IBM" }, r => results.Add(r.Result)).Invoke(service);
            new Request<Quote, string>(new Quote { Symbol = "MSFT" }, r => results.Add(r.Result)).Invoke(service);

            Assert.Equal(new[] { "IBM 42.10", "IBM 42.10", "MSFT 42.10" }, results);
            // Three callbacks ran in request order but only two service calls were made, one for
            // each distinct cache key.
            Assert.Equal(2, service.Calls);
        }
    }

    public class ConfigurationTests
    {
        [Fact]
        public void CreateCollectionBuildsEachConfiguredFilterInOrder()
        {
            // Each call defines a named group: typeName is the class ClassFactory instantiates and
            // the other pairs configure that instance.
            TestHost.Settings("first", "typeName=Tellevex.Kali.Filters.XMLBindingFilter");
            TestHost.Settings("second", "typeName=Tellevex.Kali.Common.Services.Filters.CacheFilter", "cacheName=test");
            var configuration = TestHost.Container.GetExportedValue<IConfiguration>();

            // One instance is built for each listed group name, in list order; each list here has
            // one name, so Single checks both the count and the type.
            var filters = ClassFactory.CreateCollection<IFilter<RequestFilterChainContext>>(configuration, new[] { "second" });
            var responseFilters = ClassFactory.CreateCollection<IFilter<RequestResponseContext>>(configuration, new[] { "first" });

            Assert.IsType<Tellevex.Kali.Common.Services.Filters.CacheFilter>(filters.Single());
            Assert.IsType<Tellevex.Kali.Filters.XMLBindingFilter>(responseFilters.Single());

            // A CacheFilter group without cacheName is expected to fail with ArgumentException
            // instead of yielding a filter.
            TestHost.Settings("noCacheName", "typeName=Tellevex.Kali.Common.Services.Filters.CacheFilter");
            Assert.Throws<ArgumentException>(() => ClassFactory.CreateCollection<IFilter<RequestFilterChainContext>>(configuration, new[] { "noCacheName" }));
        }

        [Fact]
        public void SettingsAreGroupedByPrefixAndSplitIntoArrays()
        {
            // The configuration is created before the AppModules group is written yet still sees
            // it, so GetDictionary reads current settings on every call.
            var configuration = new SimpleConfiguration();
            // An unknown group gives an empty dictionary, not null.
            Assert.Empty(configuration.GetDictionary("NoSuchGroup"));

            TestHost.Settings("AppModules", "Key=Core, Late", "Core=a.dll,b.dll");
            string[] phases, modules;
            Assert.True(configuration.GetDictionary("AppModules").TryGetArray("Key", out phases));
            Assert.True(configuration.GetDictionary("AppModules").TryGetArray("Core", out modules, ','));
            // Without an explicit separator "Core, Late" still splits at the comma, and the space
            // stays in " Late", so entries aren't trimmed.
            Assert.Equal(new[] { "Core", " Late" }, phases);
            Assert.Equal(new[] { "a.dll", "b.dll" }, modules);
            // A missing key returns false and sets the out array to null, overwriting the value
            // from the previous call.
            Assert.False(configuration.GetDictionary("AppModules").TryGetArray("Late", out modules));
            Assert.Null(modules);
        }

        [Fact]
        public void TemplateFillsValuesPropertiesAndIndexes()
        {
            var engine = new SimpleTemplateEngine();
            var arguments = new Dictionary<string, object>
            {
                { "user", "jo" },
                { "symbol", new Symbol { Ticker = "IBM" } },
                { "accounts", new List<string> { "A1", "B2" } }
            };

            // Each @name@ is replaced: a plain key by its value, a dotted name by that property of
            // the value, accounts[1] by the second list element "B2" (zero-based), and an unknown
            // name by an empty string.
            string text = engine.ProcessTemplate("u=@user@&s=@symbol.Ticker@&a=@accounts[1]@&m=@missing@", arguments);

            Assert.Equal("u=jo&s=IBM&a=B2&m=", text);
        }
    }

    public class SequenceTests
    {
        /// <summary>
        /// Carries the Order both sequence kinds sort their items by.
        /// </summary>
        private class Position : IStartupSequenceItemData, IShutdownSequenceItemData
        {
            public int Order { get; set; }
        }

        /// <summary>
        /// Logs every call into one shared list and returns a fixed result, so the log shows the
        /// order in which a sequence calls items across all steps.
        /// </summary>
        private class Step : IStartupSequenceItem, IShutdownSequenceItem
        {
            private readonly string _name;
            private readonly bool _result;
            private readonly List<string> _log;

            public Step(string name, bool result, List<string> log)
            {
                _name = name;
                _result = result;
                _log = log;
            }

            public bool Invoke()
            {
                _log.Add(_name);
                return _result;
            }

            public bool Confirm()
            {
                _log.Add("confirm " + _name);
                return _result;
            }

            /// <summary>
            /// The explicit implementation keeps the void shutdown Invoke apart from the bool
            /// startup one; its "invoke " prefix tells the two kinds of call apart in the log.
            /// </summary>
            void IShutdownSequenceItem.Invoke()
            {
                _log.Add("invoke " + _name);
            }
        }

        /// <summary>
        /// Wraps an already built step together with its order metadata, in the shape a composition
        /// container would hand to the sequence.
        /// </summary>
        private static Lazy<IStartupSequenceItem, IStartupSequenceItemData> Startup(Step step, int order)
        {
            return new Lazy<IStartupSequenceItem, IStartupSequenceItemData>(() => step, new Position { Order = order });
        }

        private static Lazy<IShutdownSequenceItem, IShutdownSequenceItemData> Shutdown(Step step, int order)
        {
            return new Lazy<IShutdownSequenceItem, IShutdownSequenceItemData>(() => step, new Position { Order = order });
        }

        [Fact]
        public void StartupRunsItemsByOrderAndStopsAtTheFirstRefusal()
        {
            var log = new List<string>();
            var sequence = new StartupSequence
            {
                Items = new[]
                {
                    Startup(new Step("login", false, log), 20),
                    Startup(new Step("layouts", true, log), 30),
                    Startup(new Step("services", true, log), 10)
                }
            };

            // Orders 10, 20 and 30 run services first and then login; login returns false, so
            // layouts never runs and the sequence reports false.
            Assert.False(sequence.Invoke());
            Assert.Equal(new[] { "services", "login" }, log);
        }

        [Fact]
        public void ShutdownConfirmsEveryItemBeforeInvokingAny()
        {
            var log = new List<string>();
            var sequence = new ShutdownSequence
            {
                Items = new[]
                {
                    Shutdown(new Step("logout", true, log), 2),
                    Shutdown(new Step("save", true, log), 1)
                }
            };

            // Save (order 1) and then logout (order 2) are both confirmed before either is
            // invoked, and the invokes follow the same order.
            Assert.True(sequence.Invoke());
            Assert.Equal(new[] { "confirm save", "confirm logout", "invoke save", "invoke logout" }, log);

            log.Clear();
            sequence.Items = new[]
            {
                Shutdown(new Step("save", true, log), 1),
                Shutdown(new Step("unsaved work", false, log), 2)
            };

            // The second item refuses at its confirmation, so no item is invoked and the sequence
            // returns false.
            Assert.False(sequence.Invoke());
            Assert.Equal(new[] { "confirm save", "confirm unsaved work" }, log);
        }
    }

    public class LayoutStorageServiceTests
    {
        /// <summary>
        /// Exported as ILayoutStorage so the service resolves it from the container; loading always
        /// yields one default layout named Default, and saving records the location and list it was
        /// given.
        /// </summary>
        [Export(typeof(ILayoutStorage))]
        public class MemoryLayoutStorage : ILayoutStorage
        {
            public string Location;
            public List<LayoutProperties> Saved = new List<LayoutProperties>();

            public bool LoadLayouts(string location, out List<LayoutProperties> layouts)
            {
                layouts = new List<LayoutProperties> { new LayoutProperties { Name = "Default", IsDefault = true } };
                return true;
            }

            public bool SaveLayouts(string location, List<LayoutProperties> layouts)
            {
                Location = location;
                Saved = layouts;
                return true;
            }
        }

        [Fact]
        public void LayoutsAreListedSavedRenamedDeletedAndWrittenBack()
        {
            // The test later expects Flush to hand this location to SaveLayouts.
            TestHost.Settings("LayoutStorageService", "layoutStorageName=layouts.xml");
            // Adds the in-memory storage and the service type, looked up by name, to the shared
            // container.
            TestHost.Add(typeof(MemoryLayoutStorage), TestHost.InternalType("ShellModule.Service.LayoutStorageService"));
            var service = TestHost.Container.GetExportedValue<ILayoutStorageService>();
            var storage = (MemoryLayoutStorage)TestHost.Container.GetExportedValue<ILayoutStorage>();
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                var saved = new List<bool>();
                // Saves and renames in turn: a named layout is accepted and an empty name refused;
                // Trading is renamed to Options, but a rename onto the existing name Default
                // fails.
                new Request<LayoutProperties, bool>(new LayoutProperties { Name = "Trading" }, r => saved.Add(r.Result)).Invoke(service);
                new Request<LayoutProperties, bool>(new LayoutProperties { Name = "" }, r => saved.Add(r.Result)).Invoke(service);
                new Request<KeyValuePair<string, string>, bool>(new KeyValuePair<string, string>("Trading", "Options"), r => saved.Add(r.Result)).Invoke(service);
                new Request<KeyValuePair<string, string>, bool>(new KeyValuePair<string, string>("Options", "Default"), r => saved.Add(r.Result)).Invoke(service);
                Assert.Equal(new[] { true, false, true, false }, saved);

                var names = new List<string>();
                // This request has no callback: the service fills the passed list with layout
                // names, Default from LoadLayouts and Options from the rename.
                new Request<IList<string>, bool>(names).Invoke(service);
                Assert.Equal(new[] { "Default", "Options" }, names);

                LayoutProperties copy = null;
                new Request<string, LayoutProperties>("Default", r => copy = r.Result).Invoke(service);
                Assert.True(copy.IsDefault);

                bool deleted = false;
                // Deleting Default succeeds even though it is the default layout.
                new Request<string, bool>("Default", r => deleted = r.Result).Invoke(service);
                Assert.True(deleted);

                ((ICache)service).Flush();
                // Flush writes the layouts back through the storage; after the deletion only
                // Options remains.
                Assert.Equal("layouts.xml", storage.Location);
                Assert.Equal(new[] { "Options" }, storage.Saved.Select(l => l.Name));
            }
            finally
            {
                ((ICache)service).Shutdown();
            }
        }
    }

    public class ConfigurationServiceTests
    {
        [Fact]
        public void SettingsAreFetchedOverHttpWithTheSessionCookieKept()
        {
            int port;
            // Binding port 0 lets the OS choose a free port; the listener is stopped so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The request chain sends the session cookie; the response chain takes in cookies and
            // then binds the XML body. The endpoint group supplies the URL, and its template
            // becomes the query string.
            TestHost.Settings("ConfigurationService", "endpoints=ConfigurationEndpoint",
                "requestFilterChain=sessionCookie", "responseFilterChain=sessionCookie,xmlBody");
            // The test expects this filter to keep the SESSION cookie from one reply and send it
            // with the next request.
            TestHost.Settings("sessionCookie", "typeName=Tellevex.Kali.Filters.CookieFilter", "interestList=SESSION", "domain=127.0.0.1");
            TestHost.Settings("xmlBody", "typeName=Tellevex.Kali.Filters.XMLBindingFilter");
            TestHost.Settings("ConfigurationEndpoint", "method=GET", "url=http://127.0.0.1:" + port + "/config",
                "template=client=ng", "templateEngine=Tellevex.Kali.Common.Util.SimpleTemplateEngine");
            TestHost.Add(TestHost.InternalType("Tellevex.Kali.Common.Services.ConfigurationService"));
            var service = TestHost.Container.GetExportedValue<IConfigurationService>();

            var cookies = new List<string>();
            var queries = new List<string>();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // Serves exactly two requests, recording each query and Cookie header, setting a
                // new SESSION value and replying with settings whose feed URL ends in the request
                // index.
                var server = new Thread(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        HttpListenerContext context = listener.GetContext();
                        queries.Add(context.Request.Url.Query);
                        cookies.Add(context.Request.Headers["Cookie"]);
                        context.Response.Headers.Add("Set-Cookie", "SESSION=s" + i + "; path=/");
                        byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><configuration><appSettings>" +
                            "<add key=\"Quotes.Feed.url\" value=\"http://feed/" + i + "\"/><add key=\"Timeout\" value=\"30\"/>" +
                            "</appSettings></configuration>");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                server.Start();

                // The answer comes from another thread, so each round waits up to ten seconds on
                // its own event before reading settings.
                for (int i = 0; i < 2; i++)
                {
                    var done = new ManualResetEvent(false);
                    Dictionary<string, ConfigurationDictionary> settings = null;
                    new Request<object, Dictionary<string, ConfigurationDictionary>>(null, r => { settings = r.Result; done.Set(); }).Invoke(service);
                    Assert.True(done.WaitOne(10000));
                    // The key "Quotes.Feed.url" is split at its last dot into group "Quotes.Feed"
                    // and key "url".
                    Assert.Equal("http://feed/" + i, settings["Quotes.Feed"]["url"]);
                }
                server.Join(10000);
            }

            Assert.Equal(new[] { "?client=ng", "?client=ng" }, queries);
            // The first request has no cookie yet; the second carries the one set by the first
            // reply.
            Assert.Null(cookies[0]);
            Assert.Contains("SESSION=s0", cookies[1]);
            var configuration = TestHost.Container.GetExportedValue<IConfiguration>();
            // A key without a dot lands in the group named by the empty string, and the fetched
            // values reach the shared IConfiguration, with the second reply's feed URL replacing
            // the first.
            Assert.Equal("30", configuration.GetDictionary("")["Timeout"]);
            Assert.Equal("http://feed/1", configuration.GetDictionary("Quotes.Feed")["url"]);
        }
    }
}
