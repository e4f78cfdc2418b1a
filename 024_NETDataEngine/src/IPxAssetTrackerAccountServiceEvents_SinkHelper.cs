/*
 * Receives account and transaction notifications through the IPxAssetTrackerAccountServiceEvents
 * methods and passes each one, with its arguments unchanged, to the matching public delegate
 * field. A notification whose field is null is dropped silently, so a delegate must be assigned
 * before events arrive to see them.
 */
namespace NETDataEngine
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented interface to COM, not a generated class
    /// interface, and FHidden keeps the type out of type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxAssetTrackerAccountServiceEvents_SinkHelper : IPxAssetTrackerAccountServiceEvents
    {
        /// <summary>
        /// Every delegate field is public and can be replaced or cleared at any time; a null field
        /// turns its method into a no-op.
        /// </summary>
        public IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler m_ATAccountAddedDelegate;
        public IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler m_ATAccountDeletedDelegate;
        public IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler m_ATAccountUpdatedDelegate;
        public IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler m_PxAccountUpdatedDelegate;
        public IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler m_ATAccountUpdateFailedDelegate;
        public IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler m_TransactionAddedDelegate;
        public IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler m_TransactionAddFailedDelegate;
        /// <summary>
        /// Starts at 0; nothing in this class reads or changes it.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly can create the sink.
        /// </summary>
        internal IPxAssetTrackerAccountServiceEvents_SinkHelper()
        {
        }

        public void ATAccountAdded(string accountInfo)
        {
            if (this.m_ATAccountAddedDelegate != null)
            {
                this.m_ATAccountAddedDelegate(accountInfo);
            }
        }

        public void ATAccountDeleted(string accountName)
        {
            if (this.m_ATAccountDeletedDelegate != null)
            {
                this.m_ATAccountDeletedDelegate(accountName);
            }
        }

        public void ATAccountUpdated(string accountInfo)
        {
            if (this.m_ATAccountUpdatedDelegate != null)
            {
                this.m_ATAccountUpdatedDelegate(accountInfo);
            }
        }

        public void PxAccountUpdated(string accountInfo)
        {
            if (this.m_PxAccountUpdatedDelegate != null)
            {
                this.m_PxAccountUpdatedDelegate(accountInfo);
            }
        }

        public void ATAccountUpdateFailed(string accountName, string reason)
        {
            if (this.m_ATAccountUpdateFailedDelegate != null)
            {
                this.m_ATAccountUpdateFailedDelegate(accountName, reason);
            }
        }

        /// <summary>
        /// Added and failed transaction events share the same three-string shape but go to separate
        /// delegates.
        /// </summary>
        public void TransactionAdded(string accountName, string message, string custom)
        {
            if (this.m_TransactionAddedDelegate != null)
            {
                this.m_TransactionAddedDelegate(accountName, message, custom);
            }
        }

        public void TransactionAddFailed(string accountName, string message, string custom)
        {
            if (this.m_TransactionAddFailedDelegate != null)
            {
                this.m_TransactionAddFailedDelegate(accountName, message, custom);
            }
        }
    }
}
