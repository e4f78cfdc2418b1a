/*
 * Shared contracts: initialization from a ConfigurationDictionary, pane activation with a local
 * Context, template expansion from named arguments, cache keys with cache flush and shutdown, plus
 * an HTTP verb enum.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Tellevex.Kali.Common.Util;


namespace Tellevex.Kali.Common.Abstractions
{
    public interface IInitialize
    {
        /// <summary>
        /// IConnection and IFilter both inherit this, so each of them is handed its
        /// ConfigurationDictionary through this call.
        /// </summary>
        bool Initialize(ConfigurationDictionary properties);
    }

    public interface IActivate
    {
        void ActivatePane();
        void Deactivate();
        Context LocalContext { get; set; }
    }

    public interface ITemplateEngine
    {
        string ProcessTemplate(string template, Dictionary<string, object> arguments);
    }

    public interface ICacheable
    {
        string CacheKey { get; }
    }

    public interface ICache
    {
        void Flush();
        void Shutdown();
    }

    public enum HttpMethod
    {
        GET,
        POST
    }
}
