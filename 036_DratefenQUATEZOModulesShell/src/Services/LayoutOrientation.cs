namespace Tellevex.Kali.Common.Service
{
    /// <summary>
    /// The arrangements ILayout.ArrangeUIComponents takes.
    /// </summary>
    public static class LayoutOrientation
    {
        /// <summary>
        /// Every view side by side in rows and columns, filling the layout.
        /// </summary>
        public const int Tile = 0;
    }
}
