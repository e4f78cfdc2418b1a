/*
 * Checks that the launcher, composed in its own application domain set up like the executable,
 * loads exactly the modules the configuration's first phase lists, in the same order. The test
 * reads that list from the config file, then creates a LauncherProbe inside the new domain and
 * compares the assemblies it reports, unloading the domain afterwards.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Configuration;
using System.IO;
using System.Linq;
using Xunit;

namespace QUATEZO.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Composes the launcher as QUATEZO.exe does, in a domain whose configuration is
        /// QUATEZO.exe.config, from the executable's folder; returns the module assemblies its
        /// catalog loaded.
        /// </summary>
        public class LauncherProbe : MarshalByRefObject
        {
            public string[] LoadModules(string exeFolder)
            {
                string current = Environment.CurrentDirectory;
                // The previous directory is restored in finally, so the change does not outlast
                // the call even if composition throws.
                Environment.CurrentDirectory = exeFolder;
                try
                {
                    object launcher = Activator.CreateInstance(Type.GetType("Dratefen.QUATEZO.Launcher, QUATEZO", true));
                    var container = (CompositionContainer)launcher.GetType().GetProperty("Container").GetValue(launcher, null);
                    // Cast throws InvalidCastException if the aggregate holds any catalog that is
                    // not an AssemblyCatalog.
                    return ((AggregateCatalog)container.Catalog).Catalogs.Cast<AssemblyCatalog>().Select(c => c.Assembly.Location).ToArray();
                }
                finally
                {
                    Environment.CurrentDirectory = current;
                }
            }
        }

        [Fact]
        public void TheLauncherLoadsEveryModuleAppConfigListsFromTheExecutablesFolder()
        {
            // Replace rewrites every occurrence, e.g. ".../tests/QUATEZO.Tests/bin/Debug" becomes
            // ".../012_DratefenQUATEZO/bin/Debug".
            string exeFolder = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "QUATEZO.Tests"), "012_DratefenQUATEZO");
            string configFile = Path.Combine(exeFolder, "QUATEZO.exe.config");

            // The modules of the first phase, the ones the launcher loads.
            var settings = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = configFile }, ConfigurationUserLevel.None).AppSettings.Settings;
            // For a key value of "Main, Extra" the phase is "Main", so the next line reads
            // "AppModules.Main".
            string firstPhase = settings["AppModules.Key"].Value.Split(',')[0].Trim();
            string[] listed = settings["AppModules." + firstPhase].Value.Split(',').Select(module => module.Trim()).ToArray();
            Assert.Contains("Shell.dll", listed);

            AppDomain domain = AppDomain.CreateDomain("QUATEZO", null,
                new AppDomainSetup { ApplicationBase = exeFolder, ConfigurationFile = configFile });
            try
            {
                // Because LauncherProbe derives from MarshalByRefObject, this returns a proxy and
                // LoadModules runs in the new domain.
                var probe = (LauncherProbe)domain.CreateInstanceFromAndUnwrap(typeof(LauncherProbe).Assembly.Location, typeof(LauncherProbe).FullName);
                string[] loaded = probe.LoadModules(exeFolder);

                // Equal compares in order, so the loaded modules must match both the listed names
                // and their sequence.
                Assert.Equal(listed, loaded.Select(Path.GetFileName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
