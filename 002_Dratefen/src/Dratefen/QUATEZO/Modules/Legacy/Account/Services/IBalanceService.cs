using System;
using System.Collections.Generic;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// The balances of an account, the engine's balance notifications, and the switches that tell
    /// the engine which account the quick balances tool shows.
    /// </summary>
    public interface IBalanceService : IInitializeServiceSequence, IDisposable,
        IService<RequestQuery, Balances>,
        IService<RequeryQuery, Balances>
    {
        event Action<string, string, int> BalancesTableUpdateEvent;

        /// <summary>
        /// Raised with the engine's dictionary as name/value pairs.
        /// </summary>
        event Action<Dictionary<string, string>> RealTimeBalancesUpdateEvent;
        event Action<Dictionary<string, string>> IntradayAndRealTimeBalancesUpdateEvent;
        event Action<string> MultiMarginBalanceUpdateEvent;
        event Action<string> QuickBalancesUpdateEvent;
        event Action<string, string> OnRTBalancesFailedEvent;
        event Action<string> QuickBalancesRequestFailedEvent;

        bool QBTVisibilty { set; }
        bool IsRapidBalance { set; }
        string AccountNumber { set; }
    }
}
