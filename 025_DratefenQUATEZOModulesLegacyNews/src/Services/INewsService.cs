using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.News.Services
{
    /// <summary>
    /// Streaming news: headlines and stories as the engine delivers them, the connection state,
    /// and requesting a story for a popup (REQUEST_KEY, STORYID; completes with the engine's
    /// answer, or false without a service).
    /// </summary>
    public interface INewsService : IService<IDictionary<string, string>, bool>, IConnectionStatus, INotifyPropertyChanged
    {
        event Action<NewsRequest> NewsHeadlinePopupEvent;
        event Action<NewsRequest> NewsHeadlineUpdateEvent;
        event Action<NewsRequest> NewsStoryUpdateEvent;
    }
}
