/*
 * Runs as a shutdown step that offers to install an optional upgrade that is already downloaded.
 * Confirm reads the version collection and package flags from the upgrade service and logs them.
 * It prompts only when the running version is not current, the upgrade is not required and a local
 * package exists. Invoke does nothing.
 */
using System.Threading;
using System.Windows;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Upgrade.Services;
using Tellevex.Kali.Common.Sequence;
using Dratefen.QUATEZO.Modules.Upgrade.Properties;
using System.ComponentModel.Composition;
using System.Reflection;

namespace Dratefen.QUATEZO.Modules.Upgrade.Sequence
{
    /// <summary>
    /// Application's shutdown sequence item
    /// </summary>
    [Export(typeof(IShutdownSequenceItem))]
    [ExportMetadata("Order", 3501)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UpgradeShutdownSequenceItem : IShutdownSequenceItem
    {
        /// <summary>
        /// Set by the MEF importing constructor; Confirm skips every check when the service is
        /// null.
        /// </summary>
        IUpgradeService UpgradeService;
        ILogger logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeShutdownSequenceItem" /> class.
        /// </summary>
        /// <param name="upgradeservice">Upgrade service</param>
        /// <param name="logger">logger</param>
        [ImportingConstructor]
        public UpgradeShutdownSequenceItem(IUpgradeService upgradeservice, ILogger logger)
        {
            this.UpgradeService = upgradeservice;
            this.logger = logger;
        }
        /// <summary>
        /// Invokes a command item.
        /// </summary>
        public void Invoke()
        {

        }

        /// <summary>
        /// Confirm before shutdown
        /// </summary>
        /// <returns>result</returns>
        public bool Confirm()
        {
            if (this.UpgradeService != null)
            {
                var versionCollection = this.UpgradeService.UpgradeVersionCollection;
                if (versionCollection != null)
                {
                    var message = string.Format("Shutdown Upgrade check - Is Current Version: {0} - Local Package available: {1} - Web Package available: {2}", versionCollection.IsRunningCurrentVersion(), this.UpgradeService.IsLocalPackageAvailable, this.UpgradeService.IsWebPackageAvailable);
                    logger.Debug(MethodInfo.GetCurrentMethod(), message);
                    // Required upgrades are not offered here, only optional ones with a package
                    // already on disk.
                    if (!versionCollection.IsRunningCurrentVersion() && !versionCollection.IsRequiredUpgrade() && this.UpgradeService.IsLocalPackageAvailable)
                    {
                        // OK starts the installer; Cancel or closing the box skips installation.
                        MessageBoxResult result = MessageBoxEx.Show(Properties.Resources.Optional_Version, "Active Trader Pro", MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.None);

                        if (result == MessageBoxResult.OK)
                        {
                            this.UpgradeService.StartInstallation();
                            Thread.Sleep(3000); //if user install the upgrade version, make sure upgrade version installer is working while main application is shutting down.
                        }
                    }
                }
            }
            // Returns true on every path, whether the prompt was skipped, accepted or cancelled.
            return true;
        }
    }
}
