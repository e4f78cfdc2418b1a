/*
 * Holds one version as three string parts plus a link and an action, and compares it with another
 * version part by part. A non-empty Url marks the instance Current and a non-empty Action marks it
 * Upgrade. Type therefore follows whichever of the two was set last, and ToString joins the parts
 * for display.
 */
using System;
using Dratefen.QUATEZO.Modules.Upgrade.Enum;

namespace Dratefen.QUATEZO.Modules.Upgrade.BusinessObjects
{
    public class UpgradeVersion
    {
        private string majorField;
        private string minorField;
        private string snapField;
        private string urlField;
        private string actionField;
        /// <summary>
        /// Has no public setter; it changes only through the Url and Action setters.
        /// </summary>
        private VersionType typeField;
        public string Major
        {
            get { return this.majorField; }
            set{this.majorField = value;}
        }
        public string Minor
        {
            get { return this.minorField; }
            set { this.minorField = value; }
        }
        public string Snap
        {
            get { return this.snapField; }
            set { this.snapField = value; }
        }
        public string Url
        {
            get { return this.urlField; }
            set
            {
                // Null or empty values are ignored, so the earlier link and Type stay in place.
                if(!string.IsNullOrEmpty(value))
                {
                    this.urlField = value;
                    this.typeField = VersionType.Current;
                }
            }
        }
        public string Action
        {
            get { return this.actionField; }
            set
            {
                // Empty input is skipped here too; a non-empty Action replaces a Current type set
                // earlier.
                if (!string.IsNullOrEmpty(value))
                {
                    this.actionField = value;
                    this.typeField=VersionType.Upgrade;
                }
            }
        }
        public Dratefen.QUATEZO.Modules.Upgrade.Enum.VersionType Type
        {
            get { return this.typeField; }
        }

        #region Equal Or Greater
        /// <summary>
        /// Checks if this upgrade version is greater or equal with product version
        /// </summary>
        /// <param name="compareToVersion">Upgrade version to be compared with product version.</param>
        /// <returns>True if upgrade version greater or equal compared with product version.</returns>
        public bool EqualOrGreater(UpgradeVersion compareToVersion)
        {
            // Compares major, then minor, then snap, and stops at the first part that differs. A
            // number that does not parse counts as greater-or-equal. Against 5.1.9, this 5.2.1
            // ties on major and 1 < 2 on minor, so the result is true. Against 6.0.0 it is false,
            // because 6 < 5 fails.
            int upgradeVersion, productVersion;

            // Major Version compare
            if (!int.TryParse(this.Major, out upgradeVersion) || !int.TryParse(compareToVersion.Major, out productVersion))
                return true;
            if (productVersion != upgradeVersion)
                return productVersion < upgradeVersion;

            // Minor Version compare
            if (!int.TryParse(this.Minor, out upgradeVersion))
                return true;

            // A "*" minor on the compared version gives false, but only once the majors match and
            // this Minor parses.
            if (compareToVersion.Minor == "*")
                return false;

            if (!int.TryParse(compareToVersion.Minor, out productVersion))
                return true;

            if (productVersion != upgradeVersion)
                return productVersion <= upgradeVersion;

            // Snap Version compare
            if (!int.TryParse(this.Snap, out upgradeVersion))
                return true;

            if (compareToVersion.Snap == "*")
                return false;

            if (!int.TryParse(compareToVersion.Snap, out productVersion))
                return true;

            // Equal snaps mean all three parts match, and that counts as true.
            if (productVersion == upgradeVersion)
                return true;
            else
                return productVersion <= upgradeVersion;
        }

        #endregion

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Null parts format as empty, so a version with only Major 5 prints "5..".
            return string.Format("{0}.{1}.{2}", Major, Minor, Snap);
        }
    }
}
