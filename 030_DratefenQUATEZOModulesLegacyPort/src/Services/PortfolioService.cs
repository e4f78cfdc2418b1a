/*
 * Wraps the data engine's COM portfolio service: Initialize looks the service up and registers
 * this object as its event sink, and FinalizeService undoes both in reverse. Execute copies a
 * string-dictionary request into a COM parameter dictionary, runs Requery and maps each row of the
 * returned ADODB recordset to a Portfolios object. The Portfolios collection is created on first
 * read and filled by RefreshAccounts, which builds a get_all_Portfolios request and invokes it on
 * this service. Each engine notification refreshes that collection, if it exists, and is then
 * forwarded to PortfolioServiceUpdateEvent subscribers. Execute only returns results after
 * Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.Portfolio.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.SelbeVex;
using IPxComDictionary = Interop.DataEngine.IPxComDictionary;
using Interop.PxCOMUtilities;
using MvvmFoundation.Wpf;
using AccountType = Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects.AccountType;

namespace Dratefen.QUATEZO.Modules.Legacy.Portfolio.Services
{
    /// <summary>
    /// Shared creation policy gives one instance behind both exported contracts, so the service
    /// sequence initializes the same object that consumers of IPortfolioService use.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IInitializeServiceSequence))]
    [Export(typeof(IPortfolioService))]
    public class PortfolioService : ObservableObject, IPortfolioService, IInitializeServiceSequence, IPxPortfolioServiceEvents, IDisposable
    {
        private bool _disposed;
        private IAppContainer _appContainer;
        private IPxPortfolioService _pxPortfolioService;
        private IConnectionPoint _connectionPoint;
        /// <summary>
        /// Token returned by Advise; Unadvise needs it to remove this sink from the connection
        /// point.
        /// </summary>
        private int _adviseCookie;

        /// <summary>
        /// The COM service is not looked up here; that waits for Initialize.
        /// </summary>
        [ImportingConstructor]
        public PortfolioService(IAppContainer appContainer)
        {
            _appContainer = appContainer;
            _pxPortfolioService = null;
        }

        [Import]
        private Lazy<ILogger> Logger { get; set; }

        // IInitialize
        // ----------------------------------------------------------------------------------------------------------
        #region IInitialize Implementation

        public bool Initialize(ConfigurationDictionary properties)
        {
            // Guarded so repeated Initialize calls neither fetch the service again nor advise
            // twice; the method returns true either way.
            if (_pxPortfolioService == null)
            {
                object portfolioService = null;
                var svcGuid = new Guid("{D0D0D7F6-23D4-499b-AD8C-2F190CFF0C24}");

                ((IPxDataEngine)_appContainer.DataEngine).GetService(Interop.SelbeVex.Services.SVC_PORTFOLIO,
                    ref svcGuid,
                    out portfolioService);

                _pxPortfolioService = (IPxPortfolioService)portfolioService;
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Portfolio Service initialized");
                AdviseToEvents();
            }

            return true;
        }

        public void FinalizeService()
        {
            if (_pxPortfolioService != null)
            {
                // Unadvise runs before the reference is dropped, because the connection point
                // belongs to that service object.
                UnadviseToEvents();
                _pxPortfolioService = null;
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Position Service disposed");
            }

            if (_portfolios != null)
            {
                // Setting the property raises PropertyChanged; a later read of Portfolios would
                // create a fresh collection and reload it.
                Portfolios.Clear();
                Portfolios = null;
            }
        }

        #endregion

        private IPxPortfolioService PortfoliosService
        {
            get { return _pxPortfolioService; }
        }

        // Connection Points
        // ----------------------------------------------------------------------------------------------------------
        #region IPxPortfolioServiceEvents_Event Members

        private void AdviseToEvents()
        {
            if (_connectionPoint == null)
            {
                // The IID of the sink interface this class implements selects which connection
                // point of the COM service to attach to.
                Guid IID_IPortfolioEvents = typeof(IPxPortfolioServiceEvents).GUID;
                IConnectionPointContainer connPointContainer = (IConnectionPointContainer)PortfoliosService;
                connPointContainer.FindConnectionPoint(ref IID_IPortfolioEvents, out _connectionPoint);
                _connectionPoint.Advise(this, out _adviseCookie);
            }
            return;
        }

        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                _connectionPoint = null;
            }
        }

        private Action<PortfolioNotifyTypes, string> _portfolioServiceUpdateEvent;

        public event Action<PortfolioNotifyTypes, string> PortfolioServiceUpdateEvent
        {
            add { _portfolioServiceUpdateEvent += value; }
            remove { _portfolioServiceUpdateEvent -= value; }
        }

        public void PortfolioServiceUpdate(PortfolioNotify ehint, string acctNum)
        {
            // Only refreshes a collection that already exists; reading Portfolios here would
            // create and load it as a side effect.
            if (_portfolios != null)
            {
                RefreshAccounts();
            }

            if (_portfolioServiceUpdateEvent != null)
            {
                // The COM enum value is cast straight to PortfolioNotifyTypes, so the two enums
                // must keep matching numeric values.
                _portfolioServiceUpdateEvent((PortfolioNotifyTypes) ehint, acctNum);
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------------------------
        #region IService<IDictionary<string, string>, IList<Portfolios>> Members

        public void Execute(Request<IDictionary<string, string>, IList<Portfolios>> request)
        {
            IList<Portfolios> accounts = null;
            try
            {
                if (PortfoliosService != null)
                {
                    var paramList = new FPxComDictionary() as IPxComDictionary;

                    // Null or empty parameters still send an empty COM dictionary to Requery.
                    if (request.RequestParams != null && request.RequestParams.Count > 0)
                    {
                        foreach (var item in request.RequestParams)
                            paramList.Insert(item.Key, item.Value);
                    }

                    ADODB.Recordset rs = (ADODB.Recordset)PortfoliosService.Requery(paramList);
                    // A null or empty recordset leaves accounts null, so the caller is completed
                    // with null rather than an empty list.
                    if (rs != null && rs.RecordCount > 0)
                    {
                        accounts = new List<Portfolios>();
                        while (!rs.EOF)
                        {
                            // Every row is tagged PORTA; ID and NICKNAME are read with ToString,
                            // so a null field value would throw and land in the catch below.
                            var portfolios = new Portfolios()
                                {
                                    AccountNumber = rs.Fields["ID"].Value.ToString(),
                                    AccountName = rs.Fields["NICKNAME"].Value.ToString(),
                                    AccountType = AccountType.PORTA,
                                };
                            accounts.Add(portfolios);
                            rs.MoveNext();
                        }
                    }
                    request.InvokeComplete(accounts);
                }
                else
                {
                    // In this branch the request's completion callback is not invoked.
                    Logger.Value.Error(MethodBase.GetCurrentMethod(),
                        "Portfolio service not yet initialized !!");
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
                // Failures complete the request with null, the same value an empty result gives.
                request.InvokeComplete(null);
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------------------------
        #region Portfolio Accounts Methods

        private void RefreshAccounts()
        {
            var paramList = new Dictionary<string, string>();
            paramList.SafeAdd("REQUEST_TYPE", "get_all_Portfolios");
            new Request<IDictionary<string, string>, IList<Portfolios>>(paramList,
                result =>
                    {
                        // A null result leaves the current contents in place, so a failed or empty
                        // query does not wipe the list.
                        if (result.Result != null)
                        {
                            Portfolios.Clear();
                            for (int index = 0; index < result.Result.Count; index++)
                            {
                                Portfolios.Add(result.Result[index]);
                            }
                        }
                    })
                .Invoke(this);
        }

        private ObservableCollection<Portfolios> _portfolios;

        public ObservableCollection<Portfolios> Portfolios
        {
            get
            {
                if (_portfolios == null)
                {
                    // The field is assigned before RefreshAccounts, so reads of Portfolios inside
                    // the refresh callback get this collection instead of creating another.
                    _portfolios = new ObservableCollection<Portfolios>();
                    RefreshAccounts();
                }
                return _portfolios;
            }
            private set
            {
                _portfolios = value;
                RaisePropertyChanged("Portfolios");
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------------------------
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// FinalizeService runs on every call, not only the first; its own null checks make a
        /// second call do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
            }

            FinalizeService();

            _appContainer = null;

            _disposed = true;
        }
    }
}
