/*
 * Five named states with fixed integer values 0 through 4; the default value is NOT_STREAMING.
 */
namespace Dratefen.QUATEZO.Modules.QuickBalances.Enum
{
    public enum QBTStateTypes
    {
        NOT_STREAMING = 0,
        STANDBY_FOR_STREAMING = 1,
        STREAMING = 2,
        STOPPING_STREAMING = 3,
        START_FINAL = 4
    }
}
