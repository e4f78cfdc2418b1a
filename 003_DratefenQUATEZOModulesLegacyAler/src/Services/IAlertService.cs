using System;
using System.ComponentModel;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// The alerts service: the count of stored alerts (-1 while the engine service is missing),
    /// deleting an alert shown in a popup, and the engine's alert notifications.
    /// </summary>
    public interface IAlertService : IService<string, int>, IService<AlertRequest, bool>, IConnectionStatus, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the engine's hint text, e.g. one naming DELETE or AUTOLAUNCH types.
        /// </summary>
        event Action<string> AlertsTableUpdateEvent;

        /// <summary>
        /// Raised with message id, time stamp, type, description, account and symbol.
        /// </summary>
        event Action<string, string, string, string, string, string> AlertReceivedEvent;
    }
}
