/*
 * Backs a purge dialog where the user either deletes history transactions before or after a chosen
 * date, or deletes selected closed accounts. The constructor wires the commands and at once asks
 * the account service for the closed-account summary, relabelling and sorting the results and
 * enabling the closed-account option when any arrive. The bound IsHistory and IsBefore flags pick
 * the branch ExecuteOKCommand takes, while SelectionChanged keeps the private list of chosen
 * accounts that the account branch sends on. Purge callbacks and Cancel all set DialogResult to
 * false and raise its change notification.
 */
using Dratefen.QUATEZO.Modules.Commons;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.Account.Services;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;
using MvvmFoundation.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dratefen.QUATEZO.Modules.Purge.ViewModels
{
    /// <summary>
    /// Under MEF, NonShared gives every import its own instance, so each dialog starts with fresh
    /// selection and date state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PurgeViewModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Limit in whole days for an 'After' purge, counted back from Dratefen time rather than
        /// the local clock.
        /// </summary>
        private const int MAX_HISTORYSPAN = 90;
        /// <summary>
        /// Request-type and label values sent to the account service when loading the
        /// closed-account summary in Initialize.
        /// </summary>
        private const string CB_GET_ALL_CLOSED_ACCOUNT = "CLOSED_SUMMARY";
        private const string CB_REQUEST_TYPE = "REQUEST_TYPE";
        private const string CB_LABEL_TYPE = "LABEL_TYPE";
        private const string CB_SUMMARY = "SUMMARY";
        /// <summary>
        /// User-facing texts; INVALID_AFTER_DATE takes one argument, the oldest date as a short
        /// date string.
        /// </summary>
        private const string PURGE_WARNING_HISTORY = "You may be permanently deleting history transactions that cannot be re-retrieved. Are you sure you’d like to continue?";
        private const string INVALID_AFTER_DATE = "The date entered is greater than 90 days old. Please reenter a date after {0}";
        private const string NOT_CONNECTED = "Cannot purge transactions 'After' because the program is not connected to Dratefen.";
        private const string PURGE_WARNING_ACCOUNTS = "You are  permanently deleting account information that cannot be re-retrieved. Are you sure you’d like to continue?";
        private const string PURGE_WARNING_NO_ACCOUNTS = "No Accounts Selected";
        /// <summary>
        /// Help topic path passed as the parameter of the WPF Help command.
        /// </summary>
        private const string PURGE_HELP_FILE = "00_Basics/00_BackUpRestoreData.htm#Purging_History";
        private bool disposed;
        private bool _isHistory;
        private bool _isBefore;
        private bool _isClosedAccountEnabled;
        private DateTime _selectedDate;
        private DateTime _disableStartDate;
        /// <summary>
        /// Read once in Initialize and never refreshed; null means no Dratefen time was available,
        /// and the 'After' purge then refuses to run.
        /// </summary>
        private DateTime? _dratefenTime;
        private IList<Accounts> _lstAccounts;
        /// <summary>
        /// Stays null until the first selection event, so the account branch must handle both null
        /// and empty.
        /// </summary>
        private IList<Accounts> _lstSelectedAccounts;
        private IConfigService _configService;
        private IHistoryService _historyService;
        private IAccountService _accountService;
        private bool? dialogResult;

        #region Properties

        /// <summary>
        /// Property imports are filled after the importing constructor returns, so Logger can still
        /// be null while Initialize runs; hence the null check there.
        /// </summary>
        [Import]
        private Lazy<ILogger> Logger { get; set; }
        public ICommand OkCommand { get; set;}
        public ICommand CancelCommand { get; set; }
        public ICommand HelpCommand { get; set; }
        public ICommand SelectionChangedCommand { get; set; }
        #endregion
        
        #region  Methods
        /// <summary>
        /// Services are stored before Initialize runs because Initialize sends its account request
        /// through _accountService.
        /// </summary>
        [ImportingConstructor]
        public PurgeViewModel(IConfigService configService, IHistoryService historyService, IAccountService accountService)
        {
            OkCommand = new RelayCommand(ExecuteOKCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);
            HelpCommand = new RelayCommand(ExecuteHelpCommand);
            SelectionChangedCommand = new RelayCommand<SelectionChangedEventArgs>(SelectionChanged);
            _configService = configService;
            _historyService = historyService;
            _accountService = accountService;
            Initialize();
        }

        /// <summary>
        /// Sets the default mode (history, before), loads closed accounts and picks the starting
        /// date. Errors are logged and swallowed, leaving the dialog usable with whatever state was
        /// set.
        /// </summary>
        private void Initialize()
        {
            try
            {
                IsHistory = true;
                IsBefore = true;
                var queryParms = new Dictionary<string, string>();
                queryParms.Add(CB_REQUEST_TYPE, CB_GET_ALL_CLOSED_ACCOUNT);
                queryParms.Add(CB_LABEL_TYPE, CB_SUMMARY);
                // The query carries two entries: REQUEST_TYPE = CLOSED_SUMMARY and LABEL_TYPE =
                // SUMMARY.
                RequeryQuery purgeQuery = new RequeryQuery(queryParms);
                Request<RequeryQuery, IList<Accounts>> request =
                    new Request<RequeryQuery, IList<Accounts>>(purgeQuery, result =>
                    {
                        // The returned account objects are changed in place, so the label is what
                        // the list displays and sorts on.
                        if (result.Result != null)
                        {
                            AccountsList = result.Result;
                            foreach (Accounts acc in AccountsList)
                            {
                                // A nickname of "Savings" with number 1234 becomes "Savings
                                // (1234)"; an empty nickname gives "1234 (1234)".
                                string nickname = acc.AccountNickName;
                                if (string.IsNullOrEmpty(nickname))
                                {
                                    nickname = acc.AccountNumber;
                                }
                                acc.AccountNickName = string.Format("{0} ({1})", nickname, acc.AccountNumber);
                            }
                            // Sorting uses the combined label, so accounts without a nickname sort
                            // by their number among the others.
                            AccountsList = AccountsList.OrderBy(x => x.AccountNickName).ToList();
                        }
                        // A null result leaves AccountsList as it was (null at first), which
                        // disables the closed-account option.
                        if (AccountsList != null && AccountsList.Count > 0)
                        {
                            IsClosedAccountEnabled = true;
                        }
                        else
                        {
                            IsClosedAccountEnabled = false;
                        }
                    });
                request.Invoke(_accountService);
                // Taken after the account request is sent; the date choice below does not depend
                // on that request.
                _dratefenTime = _configService.DratefenTime;
                if (_dratefenTime != null)
                {
                    // Defaults to the Dratefen date. The local date is used only when no Dratefen
                    // time is available.
                    SelectedDate = _dratefenTime.Value.Date;
                }
                else
                {
                    SelectedDate = System.DateTime.Today;
                }
            }
            catch (Exception exc)
            {
                if (Logger != null)
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), exc);
                }
            }

        }

        /// <summary>
        /// Branches on IsHistory and IsBefore into a before purge, an after purge or a
        /// closed-account purge. Every path that sends a request sets DialogResult only in the
        /// request callback; the validation paths either close at once or leave the dialog open.
        /// </summary>
        private void ExecuteOKCommand()
        {
            try
            {
                if (IsHistory)
                {
                    if (IsBefore == true)
                    {
                        // Only Yes sends the purge; No leaves the dialog open with nothing
                        // changed.
                        if (MessageBoxEx.Show(PURGE_WARNING_HISTORY, "Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.None) == MessageBoxResult.Yes)
                        {
                            // The selected date goes to the history service unchanged; how
                            // "before" is bounded is up to that service.
                            PurgeBeforeRequest beforeRequest = new PurgeBeforeRequest(SelectedDate);

                            Request<PurgeBeforeRequest, bool> request = new Request<PurgeBeforeRequest, bool>(beforeRequest, result =>
                            {
                                DialogResult = false;
                            });
                            request.Invoke(_historyService);
                        }
                    }
                    else
                    {
                        // An 'After' purge cannot be checked against the 90-day limit without
                        // Dratefen time, so the dialog is dismissed and nothing is purged.
                        if (_dratefenTime == null)
                        {
                            // Closing here stops the user from retrying an 'After' purge until
                            // Dratefen time can be read again.
                            Logger.Value.Error(MethodBase.GetCurrentMethod(), "Cannot get Dratefen Time to validate after date, dismissing purge dialog without doing purge");
                            DialogResult = false;
                        }
                        else
                        {
                            // Days truncates toward zero, and Dratefen time keeps its time of day
                            // while SelectedDate is a date. A gap of 90 days and 10 hours counts
                            // as 90 and is accepted.
                            int days = _dratefenTime.Value.Subtract(SelectedDate).Days;
                            if (days > MAX_HISTORYSPAN)
                            {
                                // The message names the first rejected day. With Dratefen day D,
                                // D-90 passes and D-91 fails, so "after D-91" describes the
                                // accepted range.
                                var oldestDate = _dratefenTime.Value.Subtract(new TimeSpan(91, 0, 0, 0));
                                // Only the error is shown; DialogResult is left alone, so the
                                // dialog stays open for another date.
                                MessageBoxEx.Show(string.Format(INVALID_AFTER_DATE, oldestDate.ToShortDateString()), "Error", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None);
                            }
                            else
                            {
                                // Reached only when the selected date is at most 90 whole days
                                // before Dratefen time.
                                PurgeAfterRequest afterRequest = new PurgeAfterRequest(SelectedDate);
                                Request<PurgeAfterRequest, bool> request = new Request<PurgeAfterRequest, bool>(afterRequest, result =>
                                {
                                    DialogResult = false;
                                });
                                request.Invoke(_historyService);
                            }
                        }
                    }
                }
                else
                {
                    // The no-accounts warning covers both an untouched selection (null list) and
                    // one that was cleared (empty list).
                    if (_lstSelectedAccounts != null && _lstSelectedAccounts.Count > 0)
                    {
                        if (MessageBoxEx.Show(PURGE_WARNING_ACCOUNTS, "Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.None) == MessageBoxResult.Yes)
                        {
                            // Builds quoted, comma-separated numbers: accounts A1 and A2 give
                            // "A1","A2" with the quotes included and no trailing comma.
                            StringBuilder sb = new StringBuilder();
                           
                            for (int i = 0; i < _lstSelectedAccounts.Count; i++)
                            {
                                if (i == 0)
                                {
                                    sb.Append("\"");
                                    sb.Append(_lstSelectedAccounts[i].AccountNumber);
                                    sb.Append("\"");
                                }
                                else
                                {
                                    sb.Append(",\"");
                                    sb.Append(_lstSelectedAccounts[i].AccountNumber);
                                    sb.Append("\"");
                                }
                            }
                  
                            var queryParms = new Dictionary<string, string>();
                            // The purge uses the same REQUEST_TYPE key as the summary query but
                            // with its own value, plus the account list under ACCOUNT_LIST.
                            queryParms.Add(CB_REQUEST_TYPE, "PURGE_CLOSED_ACCOUNTS");
                            queryParms.Add("ACCOUNT_LIST", sb.ToString());
                            RequestQuery purgeQuery = new RequestQuery(queryParms);
                            Request<RequestQuery, IList<Accounts>> request =
                                new Request<RequestQuery, IList<Accounts>>(purgeQuery, result =>
                                {
                                    DialogResult = false;
                                });
                            // The account service both lists and purges closed accounts; the
                            // returned list is ignored and only the callback's close matters.
                            request.Invoke(_accountService);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(PURGE_WARNING_NO_ACCOUNTS, "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.None);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure in the branches above lands here and the dialog stays open.
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exc);
            }
        }

        private void ExecuteCancelCommand()
        {
            // Cancel and successful purges set the same false result, so the caller cannot tell
            // them apart from DialogResult alone.
            DialogResult = false;
        }

        private void ExecuteHelpCommand()
        {
            ApplicationCommands.Help.Execute(PURGE_HELP_FILE, null);
        }

        /// <summary>
        /// Merges each event's added and removed items into _lstSelectedAccounts. The Contains
        /// checks keep the list free of duplicates and let a removal of an unknown item pass
        /// silently.
        /// </summary>
        private void SelectionChanged(SelectionChangedEventArgs eventArgs)
        {
            if (_lstSelectedAccounts == null)
            {
                _lstSelectedAccounts = new List<Accounts>();
            }
            // Each event can carry several additions and removals, and every item is used.
            foreach (var item in eventArgs.AddedItems)
            {
                var account = item as Accounts;
                if (!_lstSelectedAccounts.Contains(account))
                {
                    _lstSelectedAccounts.Add(account);
                }
            }
            foreach (var item in eventArgs.RemovedItems)
            {
                var account = item as Accounts;
                if (_lstSelectedAccounts.Contains(account))
                {
                    _lstSelectedAccounts.Remove(account);
                }
            }
        }
        #endregion

        #region Properties
        public bool IsHistory
        {
            get { return _isHistory; }
            set
            {
                // Notification fires only on a real change, so setting the default in Initialize
                // raises just once.
                if (value != _isHistory)
                {
                    _isHistory = value;
                    RaisePropertyChanged("IsHistory");
                }
            }
        }

        public bool IsBefore
        {
            get { return _isBefore; }
            set
            {
                if (value != _isBefore)
                {
                    _isBefore = value;
                    RaisePropertyChanged("IsBefore");
                }
            }
        }

        public bool IsClosedAccountEnabled
        {
            get { return _isClosedAccountEnabled; }
            set
            {
                // Unlike IsHistory, this raises a change notification on every set, even if the
                // value is the same.
                _isClosedAccountEnabled = value;
                RaisePropertyChanged("IsClosedAccountEnabled");
            }
        }

        /// <summary>
        /// Replaced as a whole, never edited in place, so bindings see every update through the
        /// notification.
        /// </summary>
        public IList<Accounts> AccountsList
        {
            get { return _lstAccounts; }
            set
            {
                _lstAccounts = value;
                RaisePropertyChanged("AccountsList");
            }
        }

        public DateTime SelectedDate
        {
            get
            {
                return _selectedDate;
            }
            set
            {
                if (value != _selectedDate)
                {
                    // Dates after the local today are dropped with no notification, and the stored
                    // date stays. If Dratefen's date is ahead of the local date, the default set
                    // in Initialize is dropped this way too.
                    if (value > DateTime.Today)
                    {
                        value = _selectedDate;
                        return;
                    }
                    _selectedDate = value;
                    RaisePropertyChanged("SelectedDate");
                }

            }
        }

        public DateTime DisableStartDate
        {
            get
            {
                // Each read recomputes tomorrow's local date and stores it, so any value given to
                // the setter lasts only until the next read.
                return _disableStartDate = DateTime.Today.AddDays(1);
            }
            set
            {
                if (value != _disableStartDate)
                {
                    _disableStartDate = value;
                    RaisePropertyChanged("DisableStartDate");
                }
            }
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                // Raises on every set, so setting false twice still notifies the view both times.
                dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }
        #endregion

        #region IDispose
        /// <summary>
        /// GC.SuppressFinalize is called even though the class declares no finalizer; it has no
        /// effect here beyond the standard pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops the service references only when called from Dispose; the disposed flag makes
        /// repeat calls do nothing more.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    _accountService = null;
                    _historyService = null;
                    _configService = null;
                }
            }
            disposed = true;
        }

        #endregion
    }
}
