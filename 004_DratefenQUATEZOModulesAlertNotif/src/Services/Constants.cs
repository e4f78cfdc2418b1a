namespace Dratefen.QUATEZO.Modules.AlertNotification.Services
{
    /// <summary>
    /// The tool names an alert popup opens (the notification view model's tool mapping table);
    /// each tool has its own popup icon.
    /// </summary>
    public class Constants
    {
        public const string NMT_ORDERSTATUS = "Order Status";
        public const string NMT_ALERTS = "Alert";
        public const string NMT_HISTORY = "History";
        public const string NMT_POSITIONS = "Positions";
        public const string NMT_BALANCES = "Balances";
        public const string NMT_QUOTES = "Quotes";
        public const string NMT_WATCHLIST = "Watch List";
    }
}
