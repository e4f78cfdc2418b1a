using System.Collections.Generic;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects
{
    /// <summary>
    /// The balances of one account: every column of the engine's balances row, by column name.
    /// </summary>
    public class Balances
    {
        public Balances(string accountNumber)
        {
            AccountNumber = accountNumber;
            BalancesFields = new BalancesFieldDictionary();
        }

        /// <summary>
        /// The ACCT_NUM the balances were requested for; empty when the request named none.
        /// </summary>
        public string AccountNumber { get; private set; }

        public BalancesFieldDictionary BalancesFields { get; private set; }
    }

    /// <summary>
    /// Column values as text. A column the row did not carry reads as null instead of throwing.
    /// </summary>
    public class BalancesFieldDictionary : Dictionary<string, string>
    {
        public new string this[string key]
        {
            get
            {
                string value;
                return TryGetValue(key, out value) ? value : null;
            }
            set { base[key] = value; }
        }
    }
}
