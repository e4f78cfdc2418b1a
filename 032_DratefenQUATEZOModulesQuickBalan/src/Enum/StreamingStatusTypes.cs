/*
 * Three status values with fixed integers 0 to 2; the default value is NOT_STREAMING.
 */
namespace Dratefen.QUATEZO.Modules.QuickBalances.Enum
{
    public enum StreamingStatusTypes
    {
        STREAMINGSTATUS_NOTSTREAMING = 0,
        STREAMINGSTATUS_STREAMING = 1,
        STREAMINGSTATUS_WAITFORSTREAMING = 2
    }
}
