using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.Portfolio.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;

namespace Dratefen.QUATEZO.Modules.Legacy.Portfolio.Services
{
    /// <summary>
    /// Requests take string parameters and complete with a list of accounts, or with null.
    /// </summary>
    public interface IPortfolioService : IService<IDictionary<string, string>, IList<Portfolios>>
    {
        /// <summary>
        /// Raised on each engine change notification, with the kind of change and the affected
        /// account number.
        /// </summary>
        event Action<PortfolioNotifyTypes, string> PortfolioServiceUpdateEvent;

        /// <summary>
        /// All portfolios, loaded on first read and refreshed on each engine notification.
        /// </summary>
        ObservableCollection<Portfolios> Portfolios { get; }
    }
}
