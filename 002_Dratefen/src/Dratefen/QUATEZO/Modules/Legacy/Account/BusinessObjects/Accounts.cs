using Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects
{
    /// <summary>
    /// An account as the accounts service lists it: number, name or nickname, and type.
    /// </summary>
    public class Accounts : AccountBase
    {
    }
}
