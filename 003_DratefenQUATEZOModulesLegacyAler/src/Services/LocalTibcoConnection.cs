namespace Dratefen.QUATEZO.Modules.Legacy.Alert.Services
{
    /// <summary>
    /// The engine's TibcoConnection, value for value, since AlertEMSUpdate casts one to the other.
    /// </summary>
    public enum LocalTibcoConnection
    {
        NO_EMS_CONNECTION = 0,
        EMS_STREAM = 1,
        EMS_POLL = 2
    }
}
