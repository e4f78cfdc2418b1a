/*
 * Two property-only data classes with no logic: one bundles the inputs for a backup or restore
 * request, the other bundles a database file, a version file and a flag set when no password
 * exists.
 */
using Dratefen.QUATEZO.Modules.Backup.Enum;

namespace Dratefen.QUATEZO.Modules.Backup.Services
{
    public class BackupRestoreRequest
    {
        public string SelectedPath { get; set; }
        public BackupRestoreOpertion BackupRestore { get; set; }
        public bool IsCurrentUserProfile { get; set; }
        public string BackupOption { get; set; }
        public string NewProfileName { get; set; }
        public string Password { get; set; }
    }

    public class BackupRestoreResponse
    {
        public string DataBaseFile { get; set; }
        public string VersionFile { get; set; }
        public bool PasswordNotExists { get; set; }
    }
}
