/*
 * Works out how the running application stands against a list of version entries. The running
 * version comes from the entry assembly's file product version when that parses, otherwise from
 * the assembly version. GetUpgradeAction scans the Upgrade-type entries for the first one matching
 * the running major, minor and snap that carries a recognised action code. GetNewUpgradeVersion
 * picks the first Current-type entry, which IsRunningCurrentVersion compares with the running
 * version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Upgrade.BusinessObjects;
using Dratefen.QUATEZO.Modules.Upgrade.Enum;

namespace Dratefen.QUATEZO.Modules.Upgrade.Services
{
    public class UpgradeVersionCollection
    {

        /// <summary>
        /// Holds the list passed to the constructor as given; every query filters it again by Type.
        /// </summary>
        private List<UpgradeVersion> VersionList { get; set; }

        public UpgradeVersionCollection(List<UpgradeVersion> lstVersion)
        {
            VersionList = lstVersion;
        }

        /// <summary>
        /// True only when the first matching Upgrade entry with a recognised action has the R code.
        /// </summary>
        public bool IsRequiredUpgrade()
        {
            return GetUpgradeAction() == UpgradeAction.UpgradeRequired;
        }

        private List<UpgradeVersion> GetUpgradeVersions(VersionType versionType)
        {
            return VersionList.Where(ver => ver.Type == versionType).ToList();
        }

        /// <summary>
        /// Returns the first entry whose Type is Current, in list order, or null when there is
        /// none.
        /// </summary>
        public UpgradeVersion GetNewUpgradeVersion()
        {
            UpgradeVersion version = null;
            var lstUpgradeVersion = GetUpgradeVersions(VersionType.Current);
            if (lstUpgradeVersion != null && lstUpgradeVersion.Count > 0)
            {
                version = lstUpgradeVersion[0];
            }

            return version;
        }

        /// <summary>
        /// Example: running 3.2.15 and an entry with major 3, minor *, snap 20, action "o" gives
        /// UpgradeOptional, because 20 &gt;= 15 and the action match ignores case; an entry with
        /// snap 10 would be skipped.
        /// </summary>
        public UpgradeAction GetUpgradeAction()
        {
           
            var lstUpgradeVersion = GetUpgradeVersions(VersionType.Upgrade);
            var runningVersion = GetRunningVersion();
            var retValue = UpgradeAction.UpgradeNotAvailable;

            if (lstUpgradeVersion != null && lstUpgradeVersion.Count > -1)
            {
                foreach (var version in lstUpgradeVersion)
                {
                    if (version.Major == runningVersion.Major)
                    {
                        if (version.Minor == runningVersion.Minor || version.Minor == Constants.WILDCARD)
                        {
                            // A wildcard snap matches any build; otherwise both snaps are parsed
                            // with Convert.ToInt16 and compared as numbers, so "9" is below "10".
                            if ((version.Snap == Constants.WILDCARD) ||
                                (version.Snap != Constants.WILDCARD && Convert.ToInt16(version.Snap) >= Convert.ToInt16(runningVersion.Snap)))
                            {
                                // An entry with an empty or unrecognised action ends no search, so
                                // later entries are still checked.
                                if (!string.IsNullOrEmpty(version.Action))
                                {
                                    if (string.Equals(version.Action, Constants.REQUIRED_UPGRADE,
                                                      StringComparison.OrdinalIgnoreCase))
                                    {
                                        retValue = UpgradeAction.UpgradeRequired;
                                        break;
                                    }
                                    if (string.Equals(version.Action, Constants.OPTIONAL_UPGRADE,
                                                      StringComparison.OrdinalIgnoreCase))
                                    {
                                        retValue = UpgradeAction.UpgradeOptional;
                                        break;
                                    }
                                    if (string.Equals(version.Action, Constants.DISABLED_UPGRADE,
                                                      StringComparison.OrdinalIgnoreCase))
                                    {
                                        retValue = UpgradeAction.UpgradeDisabled;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// The first Current entry is passed to EqualOrGreater even when GetNewUpgradeVersion found
        /// none and returned null.
        /// </summary>
        public bool IsRunningCurrentVersion()
        {
            var runningVersion = GetRunningVersion();
            var upgradeVersion = GetNewUpgradeVersion();
            return runningVersion.EqualOrGreater(upgradeVersion);
        }

        public UpgradeVersion GetRunningVersion()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            var runningVersion = entryAssembly.GetName().Version;
            if (entryAssembly != null)
            {
                var info = FileVersionInfo.GetVersionInfo(entryAssembly.Location);
                Version productVersion;
                // When the product version does not parse as a Version, the assembly's own version
                // is kept.
                if (Version.TryParse(info.ProductVersion, out productVersion))
                {
                    runningVersion = productVersion;
                }
            }

            return new UpgradeVersion()
                       {
                           Major = runningVersion.Major.ToString(),
                           Minor = runningVersion.Minor.ToString(),
                           Snap = runningVersion.Build.ToString()
                       };
        }
    }
}
