using Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.Legacy.Portfolio.BusinessObjects
{
    /// <summary>
    /// A portfolio as the portfolio service lists it: its ID as account number, its nickname as
    /// account name.
    /// </summary>
    public class Portfolios : AccountBase
    {
    }
}
