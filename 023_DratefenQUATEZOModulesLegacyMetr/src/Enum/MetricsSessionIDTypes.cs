namespace Dratefen.QUATEZO.Modules.Legacy.Metrices.Enum
{
    /// <summary>
    /// The metrics sections a counter belongs to. Each value equals the engine's MetricsSectionID
    /// of the same name, since MetricsService casts one to the other.
    /// </summary>
    public enum MetricsSessionIDTypes
    {
        PC_DATA = 0,
        ETIC = 1,
        ITIC = 2,
        STREAMING = 3,
        QUATEZO_FAULTS = 4,
        FAILED_TXNS = 5,
        FAILED_COM = 6,
        DISCONNECTS = 7,
        ENTITLEMENTS = 8,
        LAYOUTS = 9,
        QUATEZO_USAGE = 10
    }
}
