/*
 * Wraps a COM balances service obtained from the application container's data engine. It forwards
 * the engine's connection-point callbacks as .NET events and turns balance request and requery
 * results into Balances objects. Initialize fetches the engine service once and registers this
 * object as its event sink. FinalizeService removes that registration and drops the reference, and
 * Dispose calls FinalizeService. Both Execute overloads copy the request's input pairs into a COM
 * dictionary, call the engine and complete the request with the built Balances or null. The
 * write-only setters pass values to the engine only while it is initialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Extensions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Abstractions = Dratefen.QUATEZO.Modules.Commons.Abstractions;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection;
using System.Runtime.InteropServices;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using ServiceModel = Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// Shared creation policy makes MEF hand the same instance to importers of both exported
    /// contracts, so the engine service is fetched and subscribed once per container.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(Abstractions.IInitializeServiceSequence)),
    Export(typeof(IBalanceService))]
    public class BalanceService : IBalanceService, Interop.DataEngine.IPxBalancesServiceEvents
    {
        #region Private data members

        /// <summary>
        /// Key looked up in a request's input pairs to tag the resulting Balances with its account
        /// number.
        /// </summary>
        private const string CB_ACCT_NUM = "ACCT_NUM";
        private bool _disposed;
        private IAppContainer _appContainer;
        /// <summary>
        /// Null until Initialize and null again after FinalizeService; Execute and the setters test
        /// it to detect an uninitialized service.
        /// </summary>
        private Interop.DataEngine.IPxBalancesService _pxBalanceService;
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs the same value to cancel this subscription.
        /// </summary>
        private int _adviseCookie;
        /// <summary>
        /// Non-null only while subscribed, which keeps AdviseToEvents and UnadviseToEvents from
        /// running twice in a row.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint _connectionPoint;


        #endregion

        #region Constructor

        [ImportingConstructor]
        public BalanceService(IAppContainer appContainer)
        {
            _appContainer = appContainer;
            _pxBalanceService = null;

          
        }
       
        #endregion

        #region IInitializeServiceSequence Implementation

        /// <summary>
        /// Property import set by MEF after the constructor runs, so the constructor must not log.
        /// </summary>
        [Import] private Lazy<Dratefen.QUATEZO.Modules.Commons.Abstractions.ILogger> Logger { get; set; }

        /// <summary>
        /// Asks the data engine for the balances service by service id and interface id, casts the
        /// result and subscribes to its events; once the field is set, later calls do nothing, and
        /// every path returns true.
        /// </summary>
        public bool Initialize(Tellevex.Kali.Common.Abstractions.ConfigurationDictionary properties)
        {
            if (_pxBalanceService == null)
            {
                object rawService = null;

                Guid iidBalancesService = new Guid("{7B54E7A7-05EC-44dd-8533-67F693E54AC7}");

                _appContainer.DataEngine.GetService(Interop.SelbeVex.Services.SVC_BALANCES, ref iidBalancesService, out rawService);
                _pxBalanceService = (Interop.DataEngine.IPxBalancesService)rawService;

                Logger.Value.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "Balance Service initialized");
                // Must follow the assignment above, because AdviseToEvents reads the service
                // through BalancesService.
                AdviseToEvents();
            }
            return true;
        }

        public void FinalizeService()
        {
            // Unsubscribes before clearing the reference, while the connection point still belongs
            // to a live service.
            if (_pxBalanceService != null)
            {
                UnadviseToEvents();
                _pxBalanceService = null;
                Logger.Value.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "Balances Service disposed");
            }
        }

        #endregion


        #region ConnectionPoint Events


        private Interop.DataEngine.IPxBalancesService BalancesService
        {
            get { return _pxBalanceService; }
        }

        /// <summary>
        /// Uses COM connection points: the service is cast to IConnectionPointContainer, the point
        /// matching the events interface GUID is found, and this object is registered as sink so
        /// the engine calls the callback methods below.
        /// </summary>
        private void AdviseToEvents()
        {
            if (_connectionPoint == null)
            {
                Guid iidBalancesEvents = typeof(Interop.DataEngine.IPxBalancesServiceEvents).GUID;
                IConnectionPointContainer icpc = (IConnectionPointContainer)BalancesService;

                icpc.FindConnectionPoint(ref iidBalancesEvents, out _connectionPoint);

                // _connectionPoint are initialized.
                _connectionPoint.Advise(this, out _adviseCookie);
            }
        }



        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                _connectionPoint = null;
            }
        }


        /// <summary>
        /// Raised from the engine callbacks below; the null-conditional invoke means a callback
        /// with no subscribers just logs.
        /// </summary>
        public event Action<string, string, int> BalancesTableUpdateEvent;
        public event Action<Dictionary<string, string>> RealTimeBalancesUpdateEvent;
        public event Action<Dictionary<string, string>> IntradayAndRealTimeBalancesUpdateEvent;
        public event Action<string, string, string, string> BalancesBDTUpdateEvent;
        public event Action<string> MultiMarginBalanceUpdateEvent;
        public event Action<string> QuickBalancesUpdateEvent;
        public event Action<string, string> OnRTBalancesFailedEvent;
        public event Action<string> QuickBalancesRequestFailedEvent;
        public event Action RefershBrowserBalanceEvent;

        /// <summary>
        /// Each callback logs and then forwards its arguments unchanged to the matching event, so
        /// isDayTrader reaches subscribers as the raw int.
        /// </summary>
        public void BalancesTableUpdate(string acctNum, string updateSrc, int isDayTrader)
        {   		
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~BalancesTableUpdate::  connection point/event fired");
            BalancesTableUpdateEvent?.Invoke(acctNum, updateSrc, isDayTrader);
        }

        /// <summary>
        /// Engine callbacks carrying a dictionary; subscribers get its pairs as a
        /// Dictionary (e.g. "ACCT_NUM=X1&amp;CASH=5" gives ACCT_NUM and CASH).
        /// </summary>
        public void RealTimeBalancesUpdate(Interop.DataEngine.IPxComDictionary pIPxCOMDict)
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~RealTimeBalancesUpdate::  connection point/event fired");
            RealTimeBalancesUpdateEvent?.Invoke(pIPxCOMDict.GetDictionary());
        }

        /// <summary>
        /// Converts the engine dictionary the same way as RealTimeBalancesUpdate.
        /// </summary>
        public void IntradayAndRealTimeBalancesUpdate(Interop.DataEngine.IPxComDictionary pIPxCOMDict)
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~IntradayAndRealTimeBalancesUpdate::  connection point/event fired");
            IntradayAndRealTimeBalancesUpdateEvent?.Invoke(pIPxCOMDict.GetDictionary());
        }

        public void BalancesBDTUpdate(string AcctNum, string AcctType, string DBCol, string NewBalance)
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~BalancesBDTUpdate::  connection point/event fired");
            BalancesBDTUpdateEvent?.Invoke(AcctNum, AcctType, DBCol, NewBalance);
        }

        public void MultiMarginBalanceUpdate(string acctNum)
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~MultiMarginBalanceUpdate::  connection point/event fired");
            MultiMarginBalanceUpdateEvent?.Invoke(acctNum);
        }

        public void QuickBalancesUpdate(string AcctNum)
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~QuickBalancesUpdate::  connection point/event fired");
            QuickBalancesUpdateEvent?.Invoke(AcctNum);
        }
        public void OnRTBalancesFailed(string AcctNum, string requestFrom)
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~OnRTBalancesFailed::  connection point/event fired");
            OnRTBalancesFailedEvent?.Invoke(AcctNum,requestFrom);
        }
        public void QuickBalancesRequestFailed(string AcctNum)
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~QuickBalancesRequestFailed::  connection point/event fired");
            QuickBalancesRequestFailedEvent?.Invoke(AcctNum);
        }
        /// <summary>
        /// Takes no arguments and raises its event with none.
        /// </summary>
        public void RefershBrowserBalance()
        {
            Logger.Value.Debug(MethodInfo.GetCurrentMethod(), "~~~~~~QuickBalancesRequestFailed::  connection point/event fired");
            RefershBrowserBalanceEvent?.Invoke();
        }

        #endregion

        #region IBalancesCL implementation

        /// <summary>
        /// Account number comes from the ACCT_NUM input pair or stays empty; for example input
        /// {ACCT_NUM: "X1", FLAG: "1"} inserts both pairs and yields accNo "X1". The request is
        /// completed with null when the service is not initialized.
        /// </summary>
        public void Execute(ServiceModel.Request<RequestQuery, Balances> request)
        {
            if (BalancesService != null)
            {
                // A fresh COM dictionary is created for each call, so pairs from earlier requests
                // never carry over.
                Interop.DataEngine.IPxComDictionary inputDict = (Interop.PxCOMUtilities.FPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as Interop.DataEngine.IPxComDictionary;
                string accNo= string.Empty;
                // Null or empty input sends an empty dictionary and leaves the account number
                // empty.
                if (request.RequestParams.InputDictionary != null && request.RequestParams.InputDictionary.Count > 0)
                {
                    foreach (KeyValuePair<string, string> item in request.RequestParams.InputDictionary)
                    {
                        inputDict.Insert(item.Key, item.Value);
                    }
                    if (request.RequestParams.InputDictionary.ContainsKey(CB_ACCT_NUM))
                    {
                        accNo = request.RequestParams.InputDictionary[CB_ACCT_NUM];
                    }
                }
                // Exceptions thrown by the engine call are not caught here and propagate to the
                // caller.
                ADODB.Recordset rsBalances = (ADODB.Recordset)BalancesService.Request(inputDict);
                request.InvokeComplete(CreateBalances(rsBalances, accNo));
            }
            else
            {
                Logger.Value.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Balances service not yet initialized !!");
                request.InvokeComplete(null);
            }
        }
        /// <summary>
        /// Same flow as the overload above, except that the engine's Requery is called instead of
        /// Request.
        /// </summary>
        public void Execute(ServiceModel.Request<RequeryQuery, Balances> request)
        {
            if (BalancesService != null)
            {
                Interop.DataEngine.IPxComDictionary inputDict = (Interop.PxCOMUtilities.FPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as Interop.DataEngine.IPxComDictionary;
                string accNo = string.Empty;
                if (request.RequestParams.InputDictionary != null && request.RequestParams.InputDictionary.Count > 0)
                {
                    foreach (KeyValuePair<string, string> item in request.RequestParams.InputDictionary)
                    {
                        inputDict.Insert(item.Key, item.Value);
                    }
                    if (request.RequestParams.InputDictionary.ContainsKey(CB_ACCT_NUM))
                    {
                        accNo = request.RequestParams.InputDictionary[CB_ACCT_NUM];
                    }
                }
                ADODB.Recordset rsBalances = (ADODB.Recordset)BalancesService.Requery(inputDict);
                request.InvokeComplete(CreateBalances(rsBalances, accNo));
            }
            else
            {
                Logger.Value.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Balances service not yet initialized !!");
                request.InvokeComplete(null);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Reads only the current row of the recordset, adding each field's name and string value;
        /// for example a row with CASH=5 and EQUITY=10 gives BalancesFields {CASH: "5", EQUITY:
        /// "10"}. Returns null for a null or EOF recordset, or when any step throws (the exception
        /// is logged).
        /// </summary>
        private Balances CreateBalances(ADODB.Recordset rsBalances, string accNumber)
        {
            Balances balances = null;
            try
            {

                if (rsBalances != null && !rsBalances.EOF)
                {
                    balances = new Balances(accNumber);
                    for (int i = 0; i < rsBalances.Fields.Count; i++)
                    {
                        balances.BalancesFields.Add(rsBalances.Fields[i].Name, rsBalances.Fields[i].Value.ToString());
                    }                    
                }

            }
            catch (Exception ex)
            {
                Logger.Value.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }

            return balances;
        }
        /// <summary>
        /// These setters turn a bool into 1 or 0 for the engine and are silently ignored before
        /// Initialize or after FinalizeService.
        /// </summary>
        public bool QBTVisibilty { set { if (BalancesService != null) BalancesService.SetBalanceToolVisiblity(value==true?1:0); } }
        public bool IsRapidBalance { set { if (BalancesService != null) BalancesService.SetRapidBalances(value == true ? 1 : 0); } }
        public string AccountNumber { set { if (BalancesService != null) BalancesService.SetAccountNumber(value); } }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// Suppresses finalization because Dispose(true) has already released the COM subscription.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs FinalizeService and clears the container on every call; FinalizeService's own null
        /// check makes repeat calls do nothing further.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
            }

            FinalizeService();

            // Initialize reads _appContainer, so it must not be called after Dispose.
            _appContainer = null;
            _disposed = true;
        }
        #endregion

    }
}
