namespace Dratefen.QUATEZO.Modules.Legacy.WatchList.BusinessObjects
{
    /// <summary>
    /// The engine's WLActionIndicator, value for value, since WatchlistUpdate casts one to the
    /// other: failures are negative, receipts positive.
    /// </summary>
    public enum WLActionIndicatorTypes
    {
        WL_IDX_CHANGED_FAILED = -5,
        WL_GET_FAILED = -4,
        WL_ADD_FAILED = -3,
        WL_EDIT_FAILED = -2,
        WL_DELETE_FAILED = -1,
        WL_DELETE_RECEIVED = 1,
        WL_EDIT_RECEIVED = 2,
        WL_ADD_RECEIVED = 3,
        WL_GET_RECEIVED = 4,
        WL_IDX_CHANGED_RECEIVED = 5,
        WL_MKTBRDTH_CHANGED_RECEIVED = 6,
        WL_UNKNOWN_FAILURE = 7
    }
}
