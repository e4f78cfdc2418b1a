namespace Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects
{
    /// <summary>
    /// The kind of a legacy account.
    /// </summary>
    public enum AccountType
    {
        None,
        Fully,
        AdvisorByFAIP,
        Closed,
        BROKERAGE,
        PORTA
    }
}
