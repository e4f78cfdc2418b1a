/*
 * Creates objects from the static composition container, by export contract name or by type,
 * logging and rethrowing any failure. CreateCollection builds a list of initialised objects from
 * configuration: each instance name selects a configuration section whose optional typeName entry
 * picks the export, and the object's Initialize then receives that same section. Container must be
 * set before any call, and Dispose ends its use at shutdown.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using Tellevex.Kali.Common.Util;
using Tellevex.Kali.Common.Abstractions;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace Tellevex.Kali.Common.Util
{
    public class ClassFactory
    {
        public static CompositionContainer Container { get; set; }

        internal static MefBootstrapper BootstrapperInstance { get; set; }

        public static T CreateInstance<T>(string typeName)
        {
            try
            {
                // The string is used as the export contract name, matching names given in Export
                // attributes such as the filters'.
                return Container.GetExportedValue<T>(typeName);
            }
            catch (Exception ex)
            {
                Logger.Write(LogEntryFactory.ExceptionEntry(ex));
                throw ex;
            }
        }

        public static T CreateInstance<T>()
        {
            try
            {
                return Container.GetExportedValue<T>();
            }
            catch (Exception ex)
            {
                Logger.Write(LogEntryFactory.ExceptionEntry(ex));
                throw ex;
            }
        }

        public static List<T> CreateCollection<T>(IConfiguration configuration, string[] instanceNames) where T : IInitialize
        {
            List<T> collection = new List<T>(instanceNames.Length);

            foreach (string instanceName in instanceNames)
            {
                ConfigurationDictionary properties = configuration.GetDictionary(instanceName);
                string typeName = null;
                // Without typeName the default export for T is used, which needs exactly one
                // matching export.
                if (properties.TryGetValue("typeName", out typeName))
                {
                    T instance = CreateInstance<T>(typeName);
                    instance.Initialize(properties);
                    collection.Add(instance);
                }
                else
                {
                    T instance = CreateInstance<T>();
                    instance.Initialize(properties);
                    collection.Add(instance);
                }
            }
            return collection;
        }

        /// <summary>
        /// Should ONLY be called when the application is shutting down
        /// </summary>
        public static void Dispose()
        {
            ClassFactory.BootstrapperInstance = null;
            Container.Dispose();
        }

        /// <summary>
        /// Delegates to the bootstrapper for the given phase; Dispose clears BootstrapperInstance,
        /// so this cannot follow it.
        /// </summary>
        public static void ReCompose(int phase)
        {
            ClassFactory.BootstrapperInstance.ReCompose(phase);
        }
    }
}
