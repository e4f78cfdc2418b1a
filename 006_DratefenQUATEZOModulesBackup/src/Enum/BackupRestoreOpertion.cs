namespace Dratefen.QUATEZO.Modules.Backup.Enum
{
    /// <summary>
    /// The operation a backup or restore request asks the service to perform.
    /// </summary>
    public enum BackupRestoreOpertion
    {
        /// <summary>
        /// Archive the preference tables of the current user.
        /// </summary>
        BackupPreference,

        /// <summary>
        /// Restore the preference tables from an archive.
        /// </summary>
        RestorePreference,

        /// <summary>
        /// Archive the whole user database.
        /// </summary>
        BackupData,

        /// <summary>
        /// Restore a user database, into the current or a new profile.
        /// </summary>
        RestoreData
    }
}
