/*
 * Wraps a COM accounts service obtained from the application's data engine and exposes it as a
 * shared MEF service. Initialize fetches the COM service and registers this object as its event
 * sink through a connection point; FinalizeService undoes both steps. Each Execute overload copies
 * the request's key/value pairs into a fresh COM dictionary, calls Requery or Request, and turns
 * the returned ADODB recordset into Accounts objects or a count, which it passes to the request's
 * completion callback. The Accounts collection is filled the first time it is read, and it is
 * rebuilt when the COM side reports list changes or new accounts, by sending four categorized
 * requests back through the same Execute path. Initialize must run before any Execute call can
 * return data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using ADODB;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.SelbeVex;
using Interop.PxCOMUtilities;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// Exported to MEF under both service contracts with a shared creation policy, so one instance
    /// per container answers account queries and takes part in the initialization sequence. It also
    /// implements the COM event interface, so the data engine can call back into it.
    /// </summary>
    [Export(typeof(IAccountService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IInitializeServiceSequence))]
    public class AccountService : ObservableObject, IAccountService, IInitializeServiceSequence, IPxAccountServiceEvents, IDisposable
    {
        #region Private Members

        private bool _disposed = false;
        /// <summary>
        /// Source of the data engine from which Initialize obtains the COM accounts service; set to
        /// null on dispose.
        /// </summary>
        private IAppContainer _appContainer;
        /// <summary>
        /// Typed COM accounts service; null until Initialize succeeds and null again after
        /// FinalizeService, and every Execute overload checks it before querying.
        /// </summary>
        private IPxAccountService _accountsService;
        /// <summary>
        /// Non-null exactly while this object is registered as an event sink; AdviseToEvents and
        /// UnadviseToEvents both use it as their guard.
        /// </summary>
        private IConnectionPoint _connectionPoint;
        /// <summary>
        /// Token returned by Advise and required by Unadvise to remove this sink.
        /// </summary>
        private int _adviseCookie = 0;
        /// <summary>
        /// Backing store for Accounts; stays null until the property is first read, and the COM
        /// callbacks test it to decide whether a refresh is needed.
        /// </summary>
        private ObservableCollection<Accounts> _accounts;

        #endregion /Private Members

        #region Constructor

        /// <summary>
        /// MEF supplies the application container here; no COM work happens until Initialize.
        /// </summary>
        [ImportingConstructor]
        public AccountService(IAppContainer appContainer)
        {
            this._appContainer = appContainer;
        }

        #endregion /Constructor

        #region Imports
        
        /// <summary>
        /// Resolved on first use; every logging call goes through Value.
        /// </summary>
        [Import]
        private Lazy<ILogger> Logger { get; set; }

        #endregion /Imports

        #region IInitializeService Impl

        /// <summary>
        /// Runs only while no COM service is held; if one already exists, the method does nothing.
        /// GetService fills a dynamic out value for the accounts service identifier and the
        /// interface id passed by reference, and assigning it to the typed field converts it at run
        /// time. Event subscription comes after the assignment because AdviseToEvents casts that
        /// field. Returns true on every path that doesn't throw.
        /// </summary>
        public bool Initialize(Tellevex.Kali.Common.Abstractions.ConfigurationDictionary properties)
        {
            if (_accountsService == null)
            {
                dynamic rawData = null;
                Guid iid = new Guid("{65EA9909-396D-4235-BE43-D74032D35B00}");

                ((IPxDataEngine)_appContainer.DataEngine).GetService(
                    Interop.SelbeVex.Services.SVC_ACCOUNTS,
                    ref iid,
                    out rawData);

                _accountsService = rawData;

                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Account Service initialized");

                this.AdviseToEvents();
            }

            return true;
        }

        #endregion /IInitializeService Impl

        #region IDisposableService Impl

        /// <summary>
        /// Reverses Initialize. It unsubscribes from COM events while the cookie is still valid and
        /// drops the service. It then empties the cached account list and clears it through the
        /// setter, so bound views receive a PropertyChanged notification.
        /// </summary>
        public void FinalizeService()
        {
            if (_accountsService != null)
            {
                this.UnadviseToEvents();

                _accountsService = null;

                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Accounts Service disposed");
            }

            if (Accounts != null)
            {
                Accounts.Clear();
                Accounts = null;
            }
        }

        /// <summary>
        /// Read-only view used by the query and event code; returns null before Initialize and
        /// after FinalizeService.
        /// </summary>
        private IPxAccountService AccountsService
        {
            get
            {
                return _accountsService;
            }
        }


        #endregion IDisposableService Impl

        #region Public

        /// <summary>
        /// Registers this object as the sink for the COM service's event interface. The service is
        /// cast to IConnectionPointContainer and the connection point matching the
        /// IPxAccountServiceEvents interface id is located. Advise then returns the cookie that is
        /// kept for later removal. The null check stops a second call from registering the sink
        /// twice. AccountsService must already be set, which is why this is called from Initialize
        /// after the assignment.
        /// </summary>
        private void AdviseToEvents()
        {
            if (_connectionPoint == null)
            {
                Guid iid = typeof(IPxAccountServiceEvents).GUID;
                IConnectionPointContainer connectionPointContainer =
                    (IConnectionPointContainer)AccountsService;

                connectionPointContainer.FindConnectionPoint(
                    ref iid,
                    out _connectionPoint);

                _connectionPoint.Advise(this, out _adviseCookie);

            }

        }

        /// <summary>
        /// Uses the cookie from AdviseToEvents to stop callbacks, then nulls the connection point
        /// so a later AdviseToEvents can subscribe again.
        /// </summary>
        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                _connectionPoint = null;
            }
        }

        /// <summary>
        /// Delegate chain behind the column-name event; raised from the COM callback
        /// AccountDisplayColumnNameChanged.
        /// </summary>
        private Action<string> _accountDisplayColumnNameChanged;
        public event Action<string> AccountDisplayColumnNameChangedEvent
        {
            // Subscribes without a lock. It builds a combined delegate from a snapshot and
            // publishes it with CompareExchange only if the field still holds that snapshot. If
            // another thread changed the field in between, the loop retries with the value it
            // found, so no concurrent subscription is lost.
            add
            {
                Action<string> initialValue = _accountDisplayColumnNameChanged;
                Action<string> valueBeforeMutation;
                do
                {
                    valueBeforeMutation = initialValue;
                    Action<string> newValue = (Action<string>)Delegate.Combine(valueBeforeMutation, value);
                    initialValue = System.Threading.Interlocked
                        .CompareExchange(ref _accountDisplayColumnNameChanged, newValue, valueBeforeMutation);
                } while (initialValue != valueBeforeMutation);
            }

            // Same compare-and-swap retry as add, using Delegate.Remove; removing a handler that
            // isn't subscribed leaves the chain unchanged.
            remove
            {
                Action<string> initialValue = _accountDisplayColumnNameChanged;
                Action<string> valueBeforeMutation;
                do
                {
                    valueBeforeMutation = initialValue;
                    Action<string> newValue = (Action<string>)Delegate.Remove(valueBeforeMutation, value);
                    initialValue = System.Threading.Interlocked
                        .CompareExchange(ref _accountDisplayColumnNameChanged, newValue, valueBeforeMutation);
                } while (initialValue != valueBeforeMutation);

            }
        }

        /// <summary>
        /// Delegate chain behind AccountListUpdatedEvent, raised from the COM callback
        /// AccountListUpdated with its two flags converted to booleans.
        /// </summary>
        private Action<bool, bool> _accountListUpdated;
        public event Action<bool, bool> AccountListUpdatedEvent
        {
            // Lock-free subscription using the same CompareExchange loop as the column-name event.
            add
            {
                Action<bool, bool> initialValue = _accountListUpdated;
                Action<bool, bool> valueBeforeMutation;
                do
                {
                    valueBeforeMutation = initialValue;
                    Action<bool, bool> newValue = (Action<bool, bool>)Delegate.Combine(valueBeforeMutation, value);
                    initialValue = System.Threading.Interlocked
                        .CompareExchange(ref _accountListUpdated, newValue, valueBeforeMutation);
                } while (initialValue != valueBeforeMutation);
            }

            remove
            {
                Action<bool, bool> initialValue = _accountListUpdated;
                Action<bool, bool> valueBeforeMutation;
                do
                {
                    valueBeforeMutation = initialValue;
                    Action<bool, bool> newValue = (Action<bool, bool>)Delegate.Remove(valueBeforeMutation, value);
                    initialValue = System.Threading.Interlocked
                        .CompareExchange(ref _accountListUpdated, newValue, valueBeforeMutation);
                } while (initialValue != valueBeforeMutation);

            }
        }

        /// <summary>
        /// COM callback. The list is rebuilt only when the flag equals 1 and the collection already
        /// exists; if nothing has read Accounts yet, the first read loads it anyway. Subscribers
        /// then receive listOfAcctsHasChanged == 1 and repopulateRequired == "Y" as booleans. For
        /// example, (1, "Y") becomes (true, true) and (0, "N") becomes (false, false); any string
        /// other than "Y" counts as false.
        /// </summary>
        public void AccountListUpdated(int listOfAcctsHasChanged, string repopulateRequired)
        {
            if ((listOfAcctsHasChanged == 1) && _accounts != null)
            {
                RefreshAccounts();
            }


            if (_accountListUpdated != null)
            {
                _accountListUpdated(listOfAcctsHasChanged == 1, repopulateRequired == "Y");
            }
        }

        /// <summary>
        /// COM callback that logs that the connection point fired, then forwards the column name
        /// unchanged to subscribers.
        /// </summary>
        public void AccountDisplayColumnNameChanged(string columnName)
        {
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~AccountDisplayColumnNameChanged::  connection point/event fired");

            if (_accountDisplayColumnNameChanged != null)
            {
                _accountDisplayColumnNameChanged(columnName);
            }
        }

        /// <summary>
        /// COM callback; the account number argument isn't used, and the whole cached list is
        /// rebuilt instead, but only if it already exists.
        /// </summary>
        public void NewAccountReceived(string accountNum)
        {
            if (_accounts != null)
            {
                RefreshAccounts();
            }
        }

        /// <summary>
        /// Required by the event interface; this notification is ignored.
        /// </summary>
        public void NoAccounts()
        {
        }

        /// <summary>
        /// Required by the event interface; the error code and description are ignored, so failures
        /// reported this way don't reach any caller.
        /// </summary>
        public void RequestFailed(int errorCode, string description)
        {
        }
        #endregion /Public

        #region Services
        /// <summary>
        /// Runs a Requery with the given key/value pairs and maps each record. The account number
        /// is cut out of the ID field by GetAccountNumberFromID, the name comes from NAME and the
        /// type from px_acct_type. An empty or null recordset completes with null rather than an
        /// empty list, and any exception is logged and also completes with null. When the service
        /// isn't initialized, only an error is logged and the completion callback is not invoked.
        /// </summary>
        public void Execute(Request<IDictionary<string, string>, IList<Accounts>> request)
        {
            IList<Accounts> accounts = null;
            try
            {
                if (AccountsService != null)
                {
                    // Creates a new COM dictionary from a fixed CLSID on each call, so parameters
                    // from earlier requests never carry over.
                    var pxDictionary = (FPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as Interop.DataEngine.IPxComDictionary;

                    // Null or empty parameters leave the dictionary empty; the query still runs.
                    if (request.RequestParams != null && request.RequestParams.Count > 0)
                    {
                        foreach (var item in request.RequestParams)
                        {
                            pxDictionary.Insert(item.Key, item.Value);
                        }
                    }

                    Recordset rsAccounts = (Recordset)AccountsService.Requery(pxDictionary);

                    if (rsAccounts != null && rsAccounts.RecordCount > 0)
                    {
                        accounts = new List<Accounts>();
                        // Walks the recordset from its current position to EOF, creating one
                        // Accounts object per row.
                        while (!rsAccounts.EOF)
                        {
                            Accounts account = new Accounts();
                            account.AccountNumber = GetAccountNumberFromID(rsAccounts.Fields["ID"].Value.ToString());
                            account.AccountName = rsAccounts.Fields["NAME"].Value.ToString();
                            account.AccountType = DetermineAccountType(rsAccounts.Fields["px_acct_type"].Value.ToString());
                            accounts.Add(account);

                            rsAccounts.MoveNext();
                        }
                    }

                    request.InvokeComplete(accounts);
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Accounts service not yet initialized !!");
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
                request.InvokeComplete(null);
            }
        }

        /// <summary>
        /// Runs the same query as the list overload but completes with the number of matching
        /// records. That is the RecordCount when it is positive, 0 otherwise, and -1 if anything
        /// throws. As in the other overloads, nothing completes when the service isn't initialized.
        /// </summary>
        public void Execute(Request<IDictionary<string, string>, int> request)
        {
            try
            {
                if (AccountsService != null)
                {
                    var pxDictionary = (FPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as Interop.DataEngine.IPxComDictionary;

                    if (request.RequestParams != null && request.RequestParams.Count > 0)
                    {
                        foreach (var item in request.RequestParams)
                        {
                            pxDictionary.Insert(item.Key, item.Value);
                        }
                    }

                    Recordset rsAccounts = (Recordset)AccountsService.Requery(pxDictionary);

                    if (rsAccounts != null && rsAccounts.RecordCount > 0)
                    {
                        request.InvokeComplete(rsAccounts.RecordCount);
                    }
                    else
                    {
                        request.InvokeComplete(0);
                    }
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Accounts service not yet initialized !!");
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
                request.InvokeComplete(-1);
            }
        }

        /// <summary>
        /// Skips the fixed prefix by its length and returns the text up to the next ampersand; it
        /// doesn't check that Id actually begins with the prefix. Example: for
        /// "REQUEST_TYPE=ACCOUNT&amp;ACCT_NUM=12345&amp;X=1", the start is the prefix length 30,
        /// the next '&amp;' is at 35, and the result is "12345". With no '&amp;' after position 30
        /// the result is empty. An Id shorter than 30 characters makes IndexOf throw, which is
        /// logged and also yields an empty string.
        /// </summary>
        private string GetAccountNumberFromID(string Id)
        {
            string accountNumber = string.Empty;
            string prefix = "REQUEST_TYPE=ACCOUNT&ACCT_NUM=";

            try
            {
                int startPoint, endPoint;
                startPoint = prefix.Length;
                endPoint = Id.IndexOf("&", startPoint);
                if (endPoint != -1)
                {
                    accountNumber = Id.Substring(startPoint, (endPoint - startPoint));
                }
            }
            catch (Exception Ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), Ex);
            }

            return accountNumber;
        }

        /// <summary>
        /// Requery variant driven by a RequeryQuery's InputDictionary. Rows are mapped by
        /// CreateAccounts, so they are read from ACCT_NUM and NICKNAME instead of ID and NAME. Null
        /// RequestParams skips the parameter copy, but a null InputDictionary throws and completes
        /// with null.
        /// </summary>
        public void Execute(Request<RequeryQuery, IList<Accounts>> request)
        {
            try
            {
                if (AccountsService != null)
                {
                    var pxDictionary = (FPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as Interop.DataEngine.IPxComDictionary;

                    if (request.RequestParams != null && request.RequestParams.InputDictionary.Count > 0)
                    {
                        foreach (var item in request.RequestParams.InputDictionary)
                        {
                            pxDictionary.Insert(item.Key, item.Value);
                        }
                    }

                    Recordset rsAccounts = (Recordset)AccountsService.Requery(pxDictionary);

                    request.InvokeComplete(CreateAccounts(rsAccounts));
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Accounts service not yet initialized !!");
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
                request.InvokeComplete(null);
            }
        }

        /// <summary>
        /// Identical to the RequeryQuery overload except that it calls the COM service's Request
        /// method instead of Requery.
        /// </summary>
        public void Execute(Request<RequestQuery, IList<Accounts>> request)
        {
            try
            {
                if (AccountsService != null)
                {
                    var pxDictionary = (FPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as Interop.DataEngine.IPxComDictionary;

                    if (request.RequestParams != null && request.RequestParams.InputDictionary.Count > 0)
                    {
                        foreach (var item in request.RequestParams.InputDictionary)
                        {
                            pxDictionary.Insert(item.Key, item.Value);
                        }
                    }

                    Recordset rsAccounts = (Recordset)AccountsService.Request(pxDictionary);

                    request.InvokeComplete(CreateAccounts(rsAccounts));
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Accounts service not yet initialized !!");
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
                request.InvokeComplete(null);
            }
        }
        #endregion /Services

        #region Private

        /// <summary>
        /// Maps ACCT_NUM, NICKNAME and px_acct_type for each row, and returns null when the
        /// recordset is null or already at EOF. The list is created before the loop, so if an
        /// exception occurs partway through, it is logged and the rows read so far are still
        /// returned.
        /// </summary>
        private IList<Accounts> CreateAccounts(Recordset rsAccounts)
        {
            IList<Accounts> accounts = null;
            try
            {
                if (rsAccounts != null && !rsAccounts.EOF)
                {
                    accounts = new List<Accounts>();
                    while (!rsAccounts.EOF)
                    {
                        Accounts account = new Accounts();
                        account.AccountNumber = rsAccounts.Fields["ACCT_NUM"].Value.ToString();
                        account.AccountNickName = rsAccounts.Fields["NICKNAME"].Value.ToString();
                        account.AccountType = DetermineAccountType(rsAccounts.Fields["px_acct_type"].Value.ToString());
                        accounts.Add(account);

                        rsAccounts.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }

            return accounts;
        }

        /// <summary>
        /// Case-sensitive single-letter mapping: T gives Fully, A gives AdvisorByFAIP and C gives
        /// Closed. B, any other value and the empty string all give None.
        /// </summary>
        private AccountType DetermineAccountType(string pxAcctType)
        {
            AccountType accountType = AccountType.None;
            switch (pxAcctType)
            {
                case "B":
                    accountType = AccountType.None;
                    break;

                case "T":
                    accountType = AccountType.Fully;
                    break;

                case "A":
                    accountType = AccountType.AdvisorByFAIP;
                    break;

                case "C":
                    accountType = AccountType.Closed;
                    break;

                default:
                    accountType = AccountType.None;
                    break;
            }
            return accountType;
        }

        /// <summary>
        /// Rebuilds the cached list by clearing it and sending four requests to this service, in
        /// the order OWNED, AUTHORIZED, ASSETTRACKER and CLOSED. Each callback adds only accounts
        /// whose number isn't already present, so an account returned under several types appears
        /// once, as whichever entry was added first. Reading Accounts here doesn't recurse during
        /// lazy creation, because the getter assigns the backing field before calling this method.
        /// </summary>
        private void RefreshAccounts()
        {
            IDictionary<string, string> paramsDictionary = new Dictionary<string, string>();

            this.Accounts.Clear();

            paramsDictionary.SafeAdd("REQUEST_TYPE", "OWNED");
            Request<IDictionary<string, string>, IList<Accounts>> ownedReq = new Request<IDictionary<string, string>, IList<Accounts>>(paramsDictionary,
                (result) =>
                {
                    if (result.Result != null)
                    {
                        for (int indx = 0; indx < result.Result.Count; indx++)
                        {
                            // Takes a snapshot copy so Exists can run against the observable
                            // collection; the check uses ordinal string equality on AccountNumber.
                            if (!Accounts.ToList().Exists(acc => acc.AccountNumber.Equals(result.Result[indx].AccountNumber)))
                            {
                                Accounts.Add(result.Result[indx]);
                            }
                        }
                    }
                });
            ownedReq.Invoke(this);

            // A new dictionary for each request, so setting REQUEST_TYPE doesn't change the
            // parameters already handed to the previous request.
            paramsDictionary = new Dictionary<string, string>();
            paramsDictionary.SafeAdd("REQUEST_TYPE", "AUTHORIZED");
            Request<IDictionary<string, string>, IList<Accounts>> authorizedReq = new Request<IDictionary<string, string>, IList<Accounts>>(paramsDictionary,
              (result) =>
              {
                  if (result.Result != null)
                  {
                      for (int indx = 0; indx < result.Result.Count; indx++)
                      {
                          if (!Accounts.ToList().Exists(acc => acc.AccountNumber.Equals(result.Result[indx].AccountNumber)))
                          {
                              Accounts.Add(result.Result[indx]);
                          }
                      }
                  }
              });
            authorizedReq.Invoke(this);

            paramsDictionary = new Dictionary<string, string>();
            paramsDictionary.SafeAdd("REQUEST_TYPE", "ASSETTRACKER");
            Request<IDictionary<string, string>, IList<Accounts>> assetTrackerReq = new Request<IDictionary<string, string>, IList<Accounts>>(paramsDictionary,
              (result) =>
              {
                  if (result.Result != null)
                  {
                      for (int indx = 0; indx < result.Result.Count; indx++)
                      {
                          if (!Accounts.ToList().Exists(acc => acc.AccountNumber.Equals(result.Result[indx].AccountNumber)))
                          {
                              Accounts.Add(result.Result[indx]);
                          }
                      }
                  }
              });
            assetTrackerReq.Invoke(this);

            paramsDictionary = new Dictionary<string, string>();
            paramsDictionary.SafeAdd("REQUEST_TYPE", "CLOSED");
            Request<IDictionary<string, string>, IList<Accounts>> closedReq = new Request<IDictionary<string, string>, IList<Accounts>>(paramsDictionary,
              (result) =>
              {
                  if (result.Result != null)
                  {
                      for (int indx = 0; indx < result.Result.Count; indx++)
                      {
                          if (!Accounts.ToList().Exists(acc => acc.AccountNumber.Equals(result.Result[indx].AccountNumber)))
                          {
                              Accounts.Add(result.Result[indx]);
                          }
                      }
                  }
              });
            closedReq.Invoke(this);
        }

        #endregion # Private

        #region Properties

        /// <summary>
        /// Created lazily: the first read makes an empty collection and fills it through
        /// RefreshAccounts. The private setter is used only to clear the collection in
        /// FinalizeService, and it raises PropertyChanged for bindings.
        /// </summary>
        public ObservableCollection<Accounts> Accounts
        {
            get
            {
                if (_accounts == null)
                {
                    _accounts = new ObservableCollection<Accounts>();
                    RefreshAccounts();
                }

                return this._accounts;
            }
            private set
            {
                this._accounts = value;
                RaisePropertyChanged("Accounts");
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Standard dispose entry point; SuppressFinalize tells the runtime not to finalize an
        /// object that has already been cleaned up.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs the same teardown whatever the disposing argument is. FinalizeService
        /// unsubscribes and releases the COM service, and then the container reference is dropped.
        /// </summary>
        private void Dispose(bool disposing)
        {
            FinalizeService();
            _appContainer = null;
            _disposed = true;
        }

        #endregion
    }
}
