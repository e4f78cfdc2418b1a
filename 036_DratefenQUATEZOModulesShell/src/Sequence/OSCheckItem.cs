/*
 * Checks at startup whether the operating system reports the expected support level, and reports
 * the result as a true or false value. MEF exports it as a shared IStartupSequenceItem with Order
 * metadata 500 and supplies its logger. When the level differs, it logs OS and machine details and
 * shows a warning box. When the level cannot be read, it lets startup continue.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using CommonModule = Dratefen.QUATEZO.Modules.Commons;
using Dratefen.QUATEZO.Modules.Commons;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Shell.Properties;
using Tellevex.Kali.Common.Sequence;

namespace Dratefen.QUATEZO.Modules.Shell.Sequence
{
    /// <summary>
    ///  Startup Sequence Item for OS Check 
    /// </summary>
    [Export(typeof(IStartupSequenceItem))]
    [ExportMetadata("Order", 500)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class OSCheckItem : IStartupSequenceItem
    {
        private ILogger logger;

        [ImportingConstructor]
        public OSCheckItem(ILogger logger)
        {
            this.logger = logger;
        }

        #region  IStartupSequenceItem Members

        /// <summary>
        /// The one method that every command has to implement that does the real work.
        /// </summary>
        public bool Invoke()
        {
            bool OSSupport = false;

            try {
                // Only LEVEL_ZERO_SUPPORT_LEVEL counts as supported; any other level leaves the
                // result false.
                OSSupport = (PlatformUtils.GetOsLevelOfSupport() == OS_SUPPORT_LEVEL.LEVEL_ZERO_SUPPORT_LEVEL);
                if (!OSSupport) {
                    // This inner catch keeps a failure while gathering detail strings from
                    // skipping the warning box below.
                    try {
                        logger.Fatal(MethodBase.GetCurrentMethod(), "OS Detected - " + PlatformUtils.OSStringInfo());
                        logger.Fatal(MethodBase.GetCurrentMethod(), "PC Details - " + PlatformUtils.StringInfo());
                    }
                    catch (Exception ex) {
                        //eat the exception.
                        logger.Fatal(MethodBase.GetCurrentMethod(), "OS Detected is unsupported, but throws and exception");
                    }
                    MessageBoxEx.Show(Resources.BadOperatingSystem, Resources.CaptionOperatingSystemWarning, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.None);
                }

            }
            catch (Exception) {
                //OS cannot be read ... allow it to run...hope for the best.
                logger.Fatal(MethodBase.GetCurrentMethod(), "OS unable to be detected (throws and exception), allowing execution");
                // Any exception thrown before this point lands here, including one from the
                // warning box, so the result becomes true.
                OSSupport = true;
            }

            // The result is false only when the level was read, differed from level zero, and the
            // warning was shown without throwing.
            return(OSSupport);
        }

        #endregion
    }
}
