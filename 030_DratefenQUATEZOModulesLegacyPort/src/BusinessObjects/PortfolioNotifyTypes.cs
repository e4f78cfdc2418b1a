namespace Dratefen.QUATEZO.Modules.Legacy.Portfolio.BusinessObjects
{
    /// <summary>
    /// The engine's PortfolioNotify, value for value, since PortfolioServiceUpdate casts one to the
    /// other.
    /// </summary>
    public enum PortfolioNotifyTypes
    {
        PORTFOLIO_NAME_UPDATED = 0,
        PORTFOLIO_NAME_DELETED = 1,
        PORTFOLIO_POSITIONS_UPDATED = 2
    }
}
