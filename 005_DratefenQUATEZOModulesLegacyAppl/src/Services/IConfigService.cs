/*
 * Joins sequenced initialization with three services that return strings, chosen by request type:
 * user information, UI link and dynamic UI link. It adds a nullable time and a configuration
 * refresh.
 */
using System;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public interface IConfigService: IInitializeServiceSequence, IService<ConfigUserInformationRequest, string>, IService<ConfigUILinkRequest, string>, IService<ConfigDynamicUILinkRequest, string>
    {
        DateTime? DratefenTime { get; }
        void RefreshConfiguration();
    }
}
