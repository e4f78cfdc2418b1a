namespace Dratefen.QUATEZO.Modules.Upgrade.Enum
{
    /// <summary>
    /// Values start at 1, so a default value of zero matches no named member and can flag a result
    /// that was never set.
    /// </summary>
    public enum UpgradeAction
    {
        /// <summary>
        /// The upgrade not available
        /// </summary>
        UpgradeNotAvailable = 1,
        /// <summary>
        /// The upgrade optional
        /// </summary>
        UpgradeOptional = 2,
        /// <summary>
        /// The upgrade required
        /// </summary>
        UpgradeRequired = 3,
        /// <summary>
        /// The upgrade disabled
        /// </summary>
        UpgradeDisabled = 4,
        /// <summary>
        /// The upgrade check error
        /// </summary>
        UpgradeCheckError = 5
    }
}
