/*
 * Shows quick balance data for one account chosen from a list of owned and authorized accounts,
 * and rebuilds that list when the account service reports changes. The constructor subscribes to
 * service events and fills the list either at once or when the session state reaches
 * STARTUPSUCEEDED. PopulateAccounts chains requests in nested callbacks: owned accounts first,
 * then authorized accounts, then the saved default account preference, but only when nothing was
 * selected before. Assigning a non-null SelectedAccount triggers GetBalances, which requests a
 * QBTModel from the QBT service and publishes it through the QBTModel property. Dispose unhooks
 * the service event handlers and drops the service references.
 */
namespace Dratefen.QUATEZO.Modules.QuickBalances.ViewModels
{
    #region Using Directives
    
using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Input;
    using System.Windows.Threading;

    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
    using Dratefen.QUATEZO.Modules.Commons.Extensions;
    using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
    using Dratefen.QUATEZO.Modules.Legacy.Account.Services;
    using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
    using Dratefen.QUATEZO.Modules.QuickBalances.BusinessObjects;
    using Dratefen.QUATEZO.Modules.QuickBalances.Services;

    using Tellevex.Kali.Common.Abstractions;
    using Tellevex.Kali.Common.Util;

    using MvvmFoundation.Wpf;

    #endregion using Directives.

    /// <summary>
    /// This class holds the underlying data and properties for QuickBalances View.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class QuickBalanceViewModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Variable to hook while disposing the objects created.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Local reference to the Account service.
        /// </summary>
        private IAccountService _accountService;

        /// <summary>
        /// Local reference to the QBT service.
        /// </summary>
        private IQBTService _qbtService;

        /// <summary>
        /// Local reference to the Preference service.
        /// </summary>
        private IPreferenceService _preferenceService;

        /// <summary>
        /// Instance of session service.
        /// </summary>
        private ISessionService _sessionService;

        /// <summary>
        /// Currently selected account to show the information.
        /// </summary>
        private Accounts _selectedAccount;

        /// <summary>
        /// List of accounts provided by account service.
        /// </summary>
        private IList<Accounts> _lstAccounts;

        /// <summary>
        /// Model for QBT module.
        /// </summary>
        private QBTModel _qbtModel;

        /// <summary>
        ///  Checks whether the account names are 
        ///  changed in the account level.
        /// </summary>
        private bool _isAccDisplayNameChange;

        /// <summary>
        /// Variable used to store group item separator text.
        /// </summary>
        private string[] SCB_SEPARATOR_MAP = new string[] 
                    { "---- Owned Accounts -----", "-- Authorized Accounts --" };

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickBalanceViewModel"/> class.
        /// </summary>
        /// <param name="accService">Account service.</param>
        /// <param name="qbtService">QBT Service.</param>
        /// <param name="preferenceService">Instance of user preference service.</param>
        /// <param name="sessionService">Instance of session service.</param>
        [ImportingConstructor]
        public QuickBalanceViewModel(ISessionService sessionService, IAccountService accService, IQBTService qbtService, IPreferenceService preferenceService)
        {
            // The services are kept in fields so that later event handlers, requests and Dispose
            // can reach them; the account and QBT services are also the sources of the events
            // subscribed below.
            _accountService = accService;
            _qbtService = qbtService;
            _preferenceService = preferenceService;
            _sessionService = sessionService;
            //// Register events:
            _qbtService.DefaultAccountChangedEvent += new Action<string>(DefaultAccountChanged);
            // AccountListUpdated and AccountDisplayColumnNameChanged both end in PopulateAccounts,
            // queued on the UI dispatcher.
            _accountService.AccountListUpdatedEvent += new Action<bool, bool>(AccountListUpdated);
            _accountService.AccountDisplayColumnNameChangedEvent += new Action<string>(AccountDisplayColumnNameChanged);
            // RefreshCommand only forwards to the QBT service's Refresh; it does not rebuild the
            // account list.
            this.RefreshCommand = new RelayCommand(Refresh);
            // Accounts are loaded at once only if startup has already succeeded; otherwise loading
            // waits for the session state change.
            if (sessionService.CurrentState == ApplicationState.STARTUPSUCEEDED)
            {
                this.PopulateAccounts();
            }
            else
            {
                // This handler stays attached to the session service, so each later CurrentState
                // notification that finds STARTUPSUCEEDED repopulates the list again.
                sessionService.PropertyChanged += (s, e) =>
                {
                    // Both the property name and the current value are checked, so unrelated
                    // property changes and other state transitions are ignored.
                    if (e.PropertyName.Equals("CurrentState") && (sessionService.CurrentState == ApplicationState.STARTUPSUCEEDED))
                    {
                        this.PopulateAccounts();
                    }
                };
            }
        }
        #endregion

        #region Functions

        #region IOC
        /// <summary>
        /// Logger object to handle exceptions.
        /// </summary>
        [Import]
        private Lazy<ILogger> Logger { get; set; }
        #endregion

        #endregion Functions.

        #region public property

        /// <summary>
        /// Hold the list of accounts.
        /// </summary>
        public IList<Accounts> AccountsList
        {
            get
            {
                return this._lstAccounts;
            }
            set
            {
                // The list is replaced as a whole by PopulateAccounts rather than edited in place,
                // so this single notification is enough for the bindings.
                this._lstAccounts = value;
                this.RaisePropertyChanged("AccountsList");
            }
        }

        /// <summary>
        /// Hold the data for QBT widget
        /// </summary>
        public QBTModel QBTModel
        {
            get
            {
                return this._qbtModel;
            }
            set
            {
                // Set only from the GetBalances callback; the view rebinds to the new model when
                // the notification is raised.
                this._qbtModel = value;
                this.RaisePropertyChanged("QBTModel");
            }
        }

        /// <summary>
        /// Gets or sets the RefreshCommand.
        /// </summary>

        public ICommand RefreshCommand { get; set; }

        #endregion public property.

        #region Property Changed

        /// <summary>
        /// To Get and Set SelectedAccount(Account.cs) instance.
        /// </summary>
        public Accounts SelectedAccount
        {
            get
            {
                return this._selectedAccount;
            }

            set
            {
                // The notification is raised before balances are fetched; assigning null only
                // clears the selection, with no request and no flag reset.
                this._selectedAccount = value;
                this.RaisePropertyChanged("SelectedAccount");
                if (this.SelectedAccount != null)
                {
                    // When the list was rebuilt only because display names changed, the reselected
                    // account is the same one, so its balances are not fetched again.
                    if (!_isAccDisplayNameChange)
                    {
                        this.GetBalances();
                    }

                    // The flag is reset on the first non-null assignment, so it suppresses exactly
                    // one balance request; it stays set while the assignments are null.
                    this._isAccDisplayNameChange = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the data on the view by making a service call
        /// </summary>
        private void GetBalances()
        {
            try
            {
                // A missing selection is logged instead of being treated as an exception.
                if (this.SelectedAccount != null)
                {
                    string accountNumber = this.SelectedAccount.AccountNumber;
                    // The account number is the only input of the request; the callback keeps the
                    // current model when the result is null, so a failed lookup leaves the
                    // previous balances in place.
                    Request<string, QBTModel> request = new Request<string, QBTModel>(accountNumber, result =>
                    {
                        if (result.Result != null)
                        {
                            QBTModel = result.Result;
                        }
                    });
                    // The request runs against the QBT service, and only its callback updates
                    // QBTModel.
                    request.Invoke(this._qbtService);
                }
                else
                {
                    this.Logger.Value.Error(MethodBase.GetCurrentMethod(), "SelectedAccount empty. Cannot get balances");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure reached through the
                // SelectedAccount setter does not propagate to the binding.
                this.Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Retrieves list of accounts to display and default to one account. 
        /// </summary>
        private void PopulateAccounts()
        {
            try
            {
                // One dictionary is shared by both account requests: SafeAdd is called for
                // REQUEST_TYPE with OWNED_PURE_BROK here and with AUTH_PURE_BROK inside the first
                // callback.
                IDictionary<string, string> dict = new Dictionary<string, string>();
                // lstAccounts is filled across the nested callbacks and is assigned to
                // AccountsList only after the authorized accounts arrive.
                IList<Accounts> lstAccounts = new List<Accounts>();
                // Remembering the previous selection lets a rebuild keep the same account selected
                // instead of falling back to the saved default.
                Accounts CurrAccount = null;
                if (this.SelectedAccount != null)
                {
                    CurrAccount = this.SelectedAccount;
                }

                dict.SafeAdd("REQUEST_TYPE", "OWNED_PURE_BROK");
                Request<IDictionary<string, string>, IList<Accounts>> ownedRequest = new Request<IDictionary<string, string>, IList<Accounts>>(dict, result =>
                {
                    if (result.Result != null)
                    {
                        // Each group is preceded by a placeholder Accounts item whose AccountName
                        // is the separator text; a group whose result is null gets neither header
                        // nor entries.
                        lstAccounts.Add(new Accounts { AccountNumber = "Seperator1", AccountName = this.SCB_SEPARATOR_MAP[0] });
                        for (int i = 0; i < result.Result.Count; i++)
                        {
                            lstAccounts.Add(result.Result[i]);
                        }
                    }

                    // The authorized request is issued only from inside the owned callback, so the
                    // two groups are always appended in owned, then authorized, order.
                    dict.SafeAdd("REQUEST_TYPE", "AUTH_PURE_BROK");
                    Request<IDictionary<string, string>, IList<Accounts>> authrequest = new Request<IDictionary<string, string>, IList<Accounts>>(dict, res =>
                    {
                        if (res.Result != null)
                        {
                            lstAccounts.Add(new Accounts { AccountNumber = "Seperator2", AccountName = this.SCB_SEPARATOR_MAP[1] });
                            for (int i = 0; i < res.Result.Count; i++)
                            {
                                lstAccounts.Add(res.Result[i]);
                            }
                        }

                        // Example: if owned returns A and B and authorized returns C, the list is
                        // Seperator1, A, B, Seperator2, C.
                        this.AccountsList = lstAccounts;

                        // A first load has no previous selection, so the saved
                        // QUICKBALANCES_DEFAULT_ACCOUNT preference decides which account is shown.
                        if (CurrAccount == null)
                        {
                            PreferenceRequest preferenceRequest = new PreferenceRequest
                            {
                                Key = "QUICKBALANCES_DEFAULT_ACCOUNT",
                                PreferenceName = "QuickBalancePreferences"
                            };

                            Request<PreferenceRequest, string> defaultAccountRequest = new Request<PreferenceRequest, string>(preferenceRequest, resPref =>
                            {
                                if (!string.IsNullOrEmpty(resPref.Result))
                                {
                                   // The stored value is matched by substring: the first account
                                   // in list order whose AccountNumber occurs within it is chosen,
                                   // and null is assigned if none matches.
                                   this.SelectedAccount = 
                                        this.AccountsList.Where(acc =>  resPref.Result.Contains(acc.AccountNumber)).FirstOrDefault();
                                }
                                else
                                {
                                    // Index 1 is the first entry after the leading separator: with
                                    // owned A, B and authorized C it is A; with no owned result
                                    // and authorized C it is C. The count check guarantees that
                                    // the index exists.
                                    if (this.AccountsList != null && this.AccountsList.Count > 1)
                                    {
                                        //// Make the select one account 
                                        this.SelectedAccount = this.AccountsList[1];
                                    }
                                }
                            });
                            defaultAccountRequest.Invoke(_preferenceService);
                        }
                        else
                        {
                            // A rebuild looks up the old account again by exact account number, so
                            // the matching instance from the fresh list is selected, or null if
                            // the account is gone.
                            this.SelectedAccount = this.AccountsList.Where(acc => acc.AccountNumber == CurrAccount.AccountNumber).FirstOrDefault();
                        }
                    });
                    authrequest.Invoke(_accountService);
                });
                // Invoking the owned request starts the whole chain; every later step runs from
                // its callback.
                ownedRequest.Invoke(this._accountService);
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown.
                this.Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        ///  Invokes on account changes
        /// </summary>
        /// <param name="isAccountListChanged">true if the account are added/deleted else false.</param>
        /// <param name="isRepopulateRequired">true if repopulate is required.</param>
        private void AccountListUpdated(bool isAccountListChanged, bool isRepopulateRequired)
        {
            try
            {
                // The isRepopulateRequired flag is not read; only a change in the account list
                // itself triggers a rebuild.
                if (isAccountListChanged)
                {
                    // BeginInvoke queues the rebuild on the UI dispatcher, so the event source
                    // does not wait for it and the list bindings are updated on the UI thread.
                    DispatcherHelper.UIDispatcher.BeginInvoke(
                         new Action(() =>
                         {
                             PopulateAccounts();
                         }));
                }
            }
            catch (Exception e)
            {
                this.Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        ///  Invokes if the account display names are changed.
        /// </summary>
        /// <param name="columnName">Name of the column</param>        
        private void AccountDisplayColumnNameChanged(string columnName)
        {
            try
            {
                DispatcherHelper.UIDispatcher.BeginInvoke(
                         new Action(() =>
                         {
                             // The flag is set inside the queued action, just before
                             // PopulateAccounts, so it applies to this rebuild; the reselected
                             // account then skips its balance request.
                             this._isAccDisplayNameChange = true;
                             PopulateAccounts();
                         }));
            }
            catch (Exception e)
            {
                this.Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Invokes when the default account is changed in the Preference controls.
        /// </summary>
        /// <param name="strAccount">Account number</param>
        private void DefaultAccountChanged(string strAccount)
        {
            try
            {
                // Uses the same substring rule as the saved default: the first account whose
                // number occurs in strAccount is selected, and its balances are fetched unless a
                // display-name rebuild is pending.
                this.SelectedAccount = this.AccountsList.Where(acc => strAccount.Contains(acc.AccountNumber)).FirstOrDefault();
            }
            catch (Exception e)
            {
                this.Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Refresh the widget
        /// </summary>
        private void Refresh()
        {
             // The null check covers calls made after Dispose, which clears the QBT service field.
             if (this._qbtService != null)
            {
                _qbtService.Refresh();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose the Resources created in this class
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) releases the managed references; SuppressFinalize tells the runtime
            // not to run a finalizer for this instance.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion


        /// <summary>
        /// Dispose method.
        /// </summary>
        /// <param name="disposing">True if the dispose is called</param>
        private void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated Dispose calls do nothing.
            if (!this._disposed)
            {
                if (disposing)
                {
                    //// Unhooking evennts.
                    if (this._accountService != null)
                    {
                        // Removing a newly created delegate works because delegates with the same
                        // target and method compare equal, so the handlers added in the
                        // constructor are detached.
                        this._accountService.AccountDisplayColumnNameChangedEvent -= new Action<string>(AccountDisplayColumnNameChanged);
                        this._accountService.AccountListUpdatedEvent -= new Action<bool, bool>(AccountListUpdated);
                    }

                    if (this._qbtService != null)
                    {
                        this._qbtService.DefaultAccountChangedEvent -= new Action<string>(DefaultAccountChanged);
                    }

                    // The QBT service is disposed by this view model before its reference is
                    // dropped; Refresh checks for the cleared field.
                    this._accountService = null;
                    this._preferenceService = null;
                    this._qbtService.Dispose();
                    this._qbtService = null;
                    this._sessionService = null;
                }
            }

            // The flag is set outside the disposing branch, so the instance is marked disposed
            // even when called with false.
            this._disposed = true;
        }
    }
}
