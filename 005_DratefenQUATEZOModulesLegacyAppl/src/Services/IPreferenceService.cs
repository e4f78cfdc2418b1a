/*
 * Answers preference requests as either a bool or a string, and click-track requests as a bool.
 * Events report when a preference table is set and when setting one fails.
 */
using System;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public interface IPreferenceService : IInitializeServiceSequence, 
        IService<PreferenceRequest, bool>, 
        IService<PreferenceRequest, string>, 
        IService<ClickTrackRequest, bool>
    {
        event Action<string> PreferenceTableSetEvent;
        event Action<string> PreferenceSetExceptionEvent;
    }

    public enum UsageTrackingKey
    {
        DT,
        MDT,
        L2,
        TXL,
        RB,
        QUATEZO_NG_PNG,
        /// <summary>
        /// TRACK_END comes last, so its value of 6 equals the number of keys before it.
        /// </summary>
        TRACK_END
    }
}
