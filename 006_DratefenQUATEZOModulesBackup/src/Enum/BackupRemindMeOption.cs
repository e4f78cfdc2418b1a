namespace Dratefen.QUATEZO.Modules.Backup.Enum
{
    /// <summary>
    /// How often the user is reminded to back up. The int value is stored in the
    /// BACKUP_SCHEDULE column, where a new profile starts at 3 (one month).
    /// </summary>
    public enum BackupRemindMeOption
    {
        /// <summary>
        /// No reminder.
        /// </summary>
        DONTPROMPTME = 0,

        /// <summary>
        /// Remind after one day.
        /// </summary>
        ONEDAY = 1,

        /// <summary>
        /// Remind after one week.
        /// </summary>
        ONEWEEK = 2,

        /// <summary>
        /// Remind after one month.
        /// </summary>
        ONEMONTH = 3
    }
}
