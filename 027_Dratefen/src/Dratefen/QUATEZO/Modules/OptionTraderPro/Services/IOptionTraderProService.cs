/*
 * Declares the service contract: one IService form yields the model, a second yields a bool, and
 * LaunchApplication starts the tool.
 */
using System.Net;
using Tellevex.Kali.Common.Abstractions;
using OptionsTraderPro.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Services
{
    public delegate void DownloadProgressChangedCallback(object sender, DownloadProgressChangedEventArgs e);
    public interface IOptionTraderProService: IService<object, OptionsTraderProModel>,IService<object, bool>
    {
        bool LaunchApplication();
    }
}
