/*
 * Extends a generic service keyed by string over QBTModel, adding a string-carrying event, a
 * Refresh call and disposal.
 */
namespace Dratefen.QUATEZO.Modules.QuickBalances.Services
{
    using Dratefen.QUATEZO.Modules.QuickBalances.BusinessObjects;
    using Tellevex.Kali.Common.Abstractions;
    using System;

    public interface IQBTService : IService<string, QBTModel>, IDisposable
    {
        event Action<string> DefaultAccountChangedEvent;

        void Refresh();
    }
}
