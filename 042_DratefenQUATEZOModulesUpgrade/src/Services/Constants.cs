using System;

namespace Dratefen.QUATEZO.Modules.Upgrade.Services
{
    /// <summary>
    /// Constants used in UpgradeModule.
    /// </summary>
    public class Constants
    {

        /// <summary>
        /// Name given to the BITS transfer job, so the same job can be looked up again by name.
        /// </summary>
        public const string BITSJobName = "ActiveTraderPro";

        #region New Event Handlers Name

        public const string NEW_PACKAGE_AVAILABLE_ON_WEB = "NEW_PACKAGE_AVAILABLE_ON_WEB";
        public const string NEW_PACKAGE_AVAILABLE_ON_DISK = "NEW_PACKAGE_AVAILABLE_ON_DISK";
        public const string UPGRADE_INFO = "UPGRADE_INFO";
        public const string PROMPT_TO_DOWNLOAD = "PROMPT_TO_DOWNLOAD";

        #endregion New Event Handlers

        #region New Preference Names

        /// <summary>
        /// Placeholder token wrapped in @ signs, to be replaced inside text by the value of the
        /// QUATEZO_CONTENT_URL preference.
        /// </summary>
        public const string AMP_QUATEZO_CONTENT_URL_AMP = "@QUATEZO_CONTENT_URL@";

        public const string QUATEZO_CONTENT_URL = "QUATEZO_CONTENT_URL";


        #endregion New Preference Names

        #region Values for XMLValue

        /// <summary>
        /// Constant used for false value.
        /// </summary>
        public const string FALSE = "FALSE";

        /// <summary>
        /// Constant used for true value.
        /// </summary>
        public const string TRUE = "TRUE";


        /// <summary>
        /// Constant of Optional value for Update manager.
        /// </summary>
        public const string OPTIONAL_UPGRADE = "O";

        /// <summary>
        /// Constant for required update management.
        /// </summary>
        public const string REQUIRED_UPGRADE = "R";

        /// <summary>
        /// Constant for disabled update management.
        /// </summary>
        public const string DISABLED_UPGRADE = "D";

        /// <summary>
        /// The Configuration file is token in local preferences
        /// </summary>
        public const string UPDATE_MANAGER_PREFERENCES = "UpdateManagerConfiguration";

        #endregion Values for XMLValue

        #region Version Keys

        /// <summary>
        /// Attribute names read from each version node of the published version list; only the
        /// version nodes matched by the XPaths below are read.
        /// </summary>
        public const string URL = "url";
        public const string MAJOR = "major";
        public const string MINOR = "minor";
        public const string SNAP = "snap";
        public const string ACTION = "action";

        /// <summary>
        /// A minor or snap value of "*" in an upgrade entry matches any value of the installed
        /// build.
        /// </summary>
        public const string WILDCARD = "*";

        #endregion

        #region Version XPATHS

        /// <summary>
        /// Entries under current describe the newest published build; entries under upgrade give
        /// the action for installed builds that match them.
        /// </summary>
        public const string CURRENT_VERSION_NODE_SELECT = "/versions/current/version";
        public const string UPGRADE_VERSION_NODE_SELECT = "/versions/upgrade/version";

        #endregion

        #region Constants for Download the Update

        /// <summary>
        /// Constant used to access the download preferences.
        /// </summary>
        public const string CMGRPDOWNLDREF = "CMGRDownloadPreferences";

        /// <summary>
        /// Constants used in the dowload preferences xml.
        /// </summary>
        public const string CMGRDWNLDPREFKEYS = "RemindMe";
       
        /// <summary>
        /// Constants used in the dowload preferences xml.
        /// </summary>
        public const string CMGRDWNLDTIMEKEY = "Time";

        /// <summary>
        /// Constants used for number of days in a week.
        /// </summary>
        public const int NUM_DAYS_IN_WEEK = 7;

        /// <summary>
        /// Constant used for number of days in a month
        /// </summary>
        public const int NUM_DAYS_IN_MONTH = 30;

        #endregion
    }

}
