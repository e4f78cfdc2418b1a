/*
 * Builds the application's MEF container from assemblies named in configuration. Construction
 * reads Catalog, which loads the phase 0 modules on first use, and registers the container and
 * this bootstrapper with ClassFactory. ReCompose later adds the modules of further phases to the
 * same catalog. GetModuleList reads the AppModules section: its Key entry lists phase names, and
 * each phase name is a key listing assembly paths. SimpleConfiguration serves appSettings grouped
 * by prefix from a static cache shared by all instances, which SetDictionary can overwrite.
 */
namespace Tellevex.Kali.Common.Util {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Diagnostics;
    using System.Windows;

    using Tellevex.Kali.Common.Abstractions;

    using Microsoft.Practices.EnterpriseLibrary.Logging;

    public abstract class MefBootstrapper {
        private const char ModuleSplitter = ',';

        private volatile AggregateCatalog _catalog;

        public System.ComponentModel.Composition.Hosting.CompositionContainer Container { get; private set; }

        private Stopwatch sw = new Stopwatch();

        protected MefBootstrapper() {
            Console.WriteLine("Start Bootstrapper...");

            // MEFContainer builds a new container on each read, so it is read once here and kept.
            this.Container = this.MEFContainer;

            ClassFactory.Container = this.Container;
            ClassFactory.BootstrapperInstance = this;
        }



        internal void ReCompose(int phase) {
            // The stopwatch is never reset, so the logged times accumulate across phase 0 and
            // every ReCompose call.
            sw.Start();
            AggregateCatalog cat = new AggregateCatalog();
            string[] list = GetModuleList(phase);

            // A phase beyond the configured list is ignored.
            if (list == null) return;

            foreach (string m in list) {
                Console.WriteLine("*****  Adding module " + m + " to MEF Catalog (" + sw.ElapsedMilliseconds + " elapsed ms).");

                AssemblyCatalog c = new AssemblyCatalog(System.Reflection.Assembly.LoadFrom(m));
                cat.Catalogs.Add(c);
            }

            // Adding to the aggregate catalog makes the new assemblies' exports visible to the
            // container built on it.
            Catalog.Catalogs.Add(cat);
            sw.Stop();
            Console.WriteLine("Catalog populated in " + sw.ElapsedMilliseconds + " msecs.");
        }

        private CompositionContainer MEFContainer {
            get
            {
                var container = new CompositionContainer(this.Catalog);
                var batch = new CompositionBatch();
                // The container exports itself, so parts can import CompositionContainer.
                batch.AddExportedValue<CompositionContainer>(container);
                container.Compose(batch);
                return container;
            }
        }

        private AggregateCatalog Catalog {
            get
            {
                if (this._catalog == null)
                {
                    lock (this)
                    {
                        // The second null check under the lock keeps two threads from each
                        // building a catalog; _catalog is volatile so the assigned reference is
                        // seen by other threads.
                        if (this._catalog == null)
                        {
                            sw.Start();
                            this._catalog = new AggregateCatalog();

                            string[] list = GetModuleList(0);

                            foreach (string m in list)
                            {
                                Console.WriteLine("*****  Adding module " + m + " to MEF Catalog (" + sw.ElapsedMilliseconds + " elapsed ms).");
                                // _catalog is assigned before modules are added, so this inner
                                // Catalog read returns the same instance rather than recursing.
                                this.Catalog.Catalogs.Add(new AssemblyCatalog(System.Reflection.Assembly.LoadFrom(m)));
                            }

                            sw.Stop();
                            Console.WriteLine("Catalog populated in " + sw.ElapsedMilliseconds + " msecs.");
                        }
                    }
                }
                return this._catalog;
            }
        }

        private static string[] GetModuleList(int phase) {
            List<string> list = new List<string>();

            SimpleConfiguration config = new SimpleConfiguration();

            ConfigurationDictionary dict = config.GetDictionary("AppModules");

            string[] phases;
            string[] modulePaths;

            if (dict.TryGetArray("Key", out phases, ModuleSplitter)) {
                // Example: AppModules.Key set to Core,Ui makes phase 0 read AppModules.Core and
                // phase 1 read AppModules.Ui; phase 2 returns null.
                if (phase >= phases.Length) return null;

                if (dict.TryGetArray(phases[phase], out modulePaths, ModuleSplitter)) {
                    foreach (string s in modulePaths) {
                        // Entries are trimmed and blanks dropped, so a.dll, ,b.dll yields a.dll
                        // and b.dll.
                        var val = s != null ? s.Trim() : s;
                        if (val != null && val != "")
                            list.Add(val);
                    }
                }
            }

            // A missing Key entry or phase entry yields an empty array rather than null.
            return list.ToArray();
        }
    }

}

namespace Tellevex.Kali.Common.Util {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Configuration;

    using Tellevex.Kali.Common.Abstractions;

    /// <summary>
    /// The key must exist in appSettings for GetValue, since the setting's Value is read directly.
    /// </summary>
    [Export(typeof(IConfiguration))]
    public class SimpleConfiguration : IConfiguration {

        /// <summary>
        /// The cache is static and keyed by section name, so every instance sees the same
        /// dictionaries.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ConfigurationDictionary> m_configuration;

        private Configuration config;

        public SimpleConfiguration() {
            lock (this) {
                if (m_configuration == null) {
                    m_configuration = new System.Collections.Generic.Dictionary<string, ConfigurationDictionary>();
                }
            }

            // Each instance opens the executable's configuration file itself.
            this.config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        public string GetValue(string key) {
            return this.config.AppSettings.Settings[key].Value;
        }

        public ConfigurationDictionary GetDictionary(string name) {
            ConfigurationDictionary dict;

            lock (m_configuration) {
                if (m_configuration.TryGetValue(name, out dict)) {
                    return dict;
                }
            }

            dict = new ConfigurationDictionary();

            // Keys keep everything after the prefix: for name Feed, Feed.Url becomes Url and
            // Feed.Quotes.Url becomes Quotes.Url.
            string startsWith = name + ".";

            foreach (string s in this.config.AppSettings.Settings.AllKeys) {
                if (s.StartsWith(startsWith)) {
                    string key = s.Substring(startsWith.Length);
                    dict[key] = this.GetValue(s);
                }
            }

            // If another thread cached the same name since the check above, its dictionary is
            // returned instead.
            lock (m_configuration) {
                ConfigurationDictionary cached;
                if (m_configuration.TryGetValue(name, out cached)) {
                    return cached;
                }
                // Unknown names cache an empty dictionary, and later changes to appSettings are
                // not seen for a name already cached.
                m_configuration.Add(name, dict);
            }

            return dict;
        }

        /// <summary>
        /// Both branches leave data stored under name, replacing any cached or appSettings-derived
        /// dictionary for later GetDictionary calls.
        /// </summary>
        public void SetDictionary(string name, ConfigurationDictionary data) {
            ConfigurationDictionary dict;

            lock (m_configuration) {
                if (!m_configuration.TryGetValue(name, out dict)) {
                    m_configuration.Add(name, data);
                }
                else {
                    m_configuration[name] = data;
                }
            }
        }
    }

}
