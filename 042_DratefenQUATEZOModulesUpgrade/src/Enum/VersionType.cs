namespace Dratefen.QUATEZO.Modules.Upgrade.Enum
{
    /// <summary>
    /// Selects which version entry is meant: the one installed now or the one offered.
    /// </summary>
    public enum VersionType
    {
        /// <summary>
        /// The current
        /// </summary>
        Current = 0,

        /// <summary>
        /// The upgrade
        /// </summary>
        Upgrade = 1
    }
}
