namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    using System;
    using System.ComponentModel;
    using Dratefen.QUATEZO.Modules.Legacy.Quote.Enum;

    /// <summary>
    /// The state of quote streaming: its connection status and mode, and the engine's streaming
    /// status codes.
    /// </summary>
    public interface IQuoteEvents : IConnectionStatus, INotifyPropertyChanged
    {
        event Action<StreamingStatusCodeTypes> StreamingStatusEvent;
    }
}
