namespace Dratefen.QUATEZO.Modules.Legacy.Alert.ViewModels
{
    using System.ComponentModel.Composition;

    using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

    /// <summary>
    /// View model of the alerts tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AlertsViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string AlertsID = "8A141C57-4C84-4a30-9582-09B57439C9EA:ALERTS";

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertsViewModel"/> class.
        /// </summary>
        public AlertsViewModel()
            : base(AlertsID)
        {
        }
    }
}
