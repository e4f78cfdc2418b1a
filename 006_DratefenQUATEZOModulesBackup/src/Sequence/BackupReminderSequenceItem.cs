#region Using Directives
using Dratefen.QUATEZO.Modules.Backup.Enum;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Service;
using System;
using System.ComponentModel.Composition;
using System.Windows;
#endregion

namespace Dratefen.QUATEZO.Modules.Backup.Sequence
{
    /// <summary>
    /// Reminds the user to back up when the session ends, before the data engine (Order 5998)
    /// closes the user. It never stops the shutdown.
    /// </summary>
    [Export(typeof(IShutdownSequenceItem))]
    [ExportMetadata("Order", 5990)]
    public class BackupReminderSequenceItem : IShutdownSequenceItem
    {
        #region Fields
        private readonly ISessionService _sessionService;
        #endregion

        #region ImportConstructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupReminderSequenceItem"/> class.
        /// </summary>
        [ImportingConstructor]
        public BackupReminderSequenceItem(ISessionService sessionService)
        {
            _sessionService = sessionService;
        }
        #endregion

        #region Properties
        [Import]
        private Lazy<IViewLocator> ViewLocator { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// False when the prompt is bypassed or the schedule is "don't prompt me"; otherwise true
        /// once the last backup plus the schedule's period has passed, or when there was none.
        /// </summary>
        public bool IsBackupDue(DateTime now)
        {
            var user = _sessionService.CurrentUser;
            if (_sessionService.ByPassBackupPrompt || user == null)
            {
                return false;
            }

            DateTime last;
            bool never = !DateTime.TryParse(user.BackupLast, out last);
            switch ((BackupRemindMeOption)user.BackupSchedule)
            {
                case BackupRemindMeOption.ONEDAY:
                    return never || now >= last.AddDays(1);
                case BackupRemindMeOption.ONEWEEK:
                    return never || now >= last.AddDays(7);
                case BackupRemindMeOption.ONEMONTH:
                    return never || now >= last.AddMonths(1);
                default:
                    return false;
            }
        }
        #endregion

        #region IShutdownSequenceItem
        public bool Confirm()
        {
            return true;
        }

        /// <summary>
        /// On Yes, opens the backup data view as the shell's Backup / Restore does.
        /// </summary>
        public void Invoke()
        {
            if (IsBackupDue(DateTime.Now) &&
                MessageBoxEx.Show("Would you like to back up your data now?",
                    "Backup", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
            {
                ViewLocator.Value.AddView("Dratefen.QUATEZO.Modules.Backup.Views.BackupDataView", null, true);
            }
        }
        #endregion
    }
}
