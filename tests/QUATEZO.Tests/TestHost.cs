using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Threading;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUATEZO.Tests
{
    /// <summary>
    /// The one MEF container the tests share, as ClassFactory.Container: Request and its filter
    /// chains keep static state, so they are built once from the settings primed here.
    /// </summary>
    public static class TestHost
    {
        private static readonly AggregateCatalog Catalog = new AggregateCatalog();

        static TestHost()
        {
            Settings("RequestFilterChains", "beforeFilterChain=requestCache", "callbackFilterChain=requestCache");
            Settings("requestCache", "typeName=Tellevex.Kali.Common.Services.Filters.CacheFilter", "cacheName=requests");
            Add(typeof(SimpleConfiguration), typeof(RequestFilterChains), typeof(SimpleTemplateEngine),
                typeof(Tellevex.Kali.Common.Services.Filters.CacheFilter),
                typeof(Tellevex.Kali.Filters.CookieFilter), typeof(Tellevex.Kali.Filters.XMLBindingFilter));
            ClassFactory.Container = new CompositionContainer(Catalog);
        }

        public static CompositionContainer Container
        {
            get { return ClassFactory.Container; }
        }

        /// <summary>
        /// Adds the parts to the shared container.
        /// </summary>
        public static void Add(params Type[] parts)
        {
            Catalog.Catalogs.Add(new TypeCatalog(parts));
        }

        /// <summary>
        /// Sets the named settings dictionary from "key=value" pairs.
        /// </summary>
        public static void Settings(string name, params string[] pairs)
        {
            ConfigurationDictionary dictionary = new ConfigurationDictionary();
            foreach (string pair in pairs)
            {
                int split = pair.IndexOf('=');
                dictionary[pair.Substring(0, split)] = pair.Substring(split + 1);
            }
            new SimpleConfiguration().SetDictionary(name, dictionary);
        }

        /// <summary>
        /// A logger that writes nothing, for the services that log.
        /// </summary>
        [Export(typeof(ILogger))]
        public class QuietLogger : ILogger
        {
            public int SetTraceMask(TraceMask level) { return 0; }
            public int GetTraceMask() { return 0; }
            public bool IsMaskEnabled(TraceMask mask) { return false; }
            public void Debug(MethodBase info, string message) { }
            public void Info(MethodBase info, string message) { }
            public void Warn(MethodBase info, string message) { }
            public void Error(MethodBase info, string message) { }
            public void Error(MethodBase info, Exception ex) { }
            public void Fatal(MethodBase info, string message) { }
            public void Fatal(MethodBase info, Exception ex) { }
            public void Log(TraceMask mask, MethodBase info, string message) { }
        }

        /// <summary>
        /// Runs the action on a single-threaded apartment thread, as Windows Forms needs, and
        /// rethrows what it throws.
        /// </summary>
        public static void OnWindowsThread(Action action)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception("The Windows Forms work failed", failure);
        }

        public static Type InternalType(string fullName)
        {
            return typeof(ClassFactory).Assembly.GetType(fullName, true);
        }
    }
}
