namespace Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects
{
    /// <summary>
    /// One position row of an account.
    /// </summary>
    public class Position
    {
        public Position(string accountNumber)
        {
            AccountNumber = accountNumber;
        }

        /// <summary>
        /// The ACCT_NUM the positions were requested for; empty when the request named none.
        /// </summary>
        public string AccountNumber { get; private set; }

        public string Cusip { get; set; }
        public string SecType { get; set; }
        public string Symbol { get; set; }
        public string AssetCategory { get; set; }
    }
}
