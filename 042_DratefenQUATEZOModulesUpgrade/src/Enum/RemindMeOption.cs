namespace Dratefen.QUATEZO.Modules.Upgrade.Enum
{
    /// <summary>
    /// Choices offered for postponing an update. DOWNLOAD_NOW sits first, so its underlying value
    /// is zero and a default value means download now.
    /// </summary>
    public enum RemindMeOption
    {
        /// <summary>
        /// The download now
        /// </summary>
        DOWNLOAD_NOW,

        /// <summary>
        /// The in one day
        /// </summary>
        IN_ONE_DAY,

        /// <summary>
        /// The in one week
        /// </summary>
        IN_ONE_WEEK,

        /// <summary>
        /// The in one month
        /// </summary>
        IN_ONE_MONTH,

        /// <summary>
        /// The never
        /// </summary>
        NEVER,

        /// <summary>
        /// The at next start up
        /// </summary>
        AT_NEXT_START_UP
    }
}
