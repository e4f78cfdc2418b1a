using System;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.Metrices.Services
{
    /// <summary>
    /// Counts usage events in the engine's metrics; started with the other engine services after
    /// login.
    /// </summary>
    public interface IMetricsService : IInitializeServiceSequence, IDisposable
    {
        void IncrementCounter(Enum.MetricsSessionIDTypes metSessionId, string counterName);
    }
}
