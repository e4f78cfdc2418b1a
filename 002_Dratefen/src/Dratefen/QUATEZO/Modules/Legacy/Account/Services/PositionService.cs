/*
 * Connects the application to a COM positions data engine. Initialize gets the positions service
 * from the container's data engine and subscribes this object to its connection-point events,
 * which are passed on as .NET events. Each Execute overload copies the request's parameters into a
 * COM dictionary, calls Request or Requery on the engine, and turns the returned ADODB recordset
 * into Position objects that are handed to the request's completion callback. Initialize must run
 * before Execute; until it does, requests complete with null. FinalizeService and Dispose
 * unsubscribe and release the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// Exported under both interfaces with a shared creation policy, so both imports resolve to the
    /// same instance; the class also implements the COM event interface so that it can be passed to
    /// Advise as the event sink.
    /// </summary>
    [Export(typeof(IPositionService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IInitializeServiceSequence))]
    public class PositionService : IPositionService, IInitializeServiceSequence, Interop.DataEngine.IPxPositionsServiceEvents
    {
        /// <summary>
        /// Recordset field names read for each row in CreatePositions; CB_ACCT_NUM is instead a key
        /// looked up in the request's input dictionary.
        /// </summary>
        private const string CB_SEC_TYPE = "SEC_TYPE";
        private const string CB_SYMBOL = "SYMBOL";
        private const string CB_CUSIP = "CUSIP";
        private const string CB_ASSET_CATEGORY = "ASSET_CATEGORY";
        private const string CB_ACCT_NUM = "ACCT_NUM";

        private bool _disposed;
        private IAppContainer _appContainer;
        /// <summary>
        /// Null until Initialize succeeds and again after FinalizeService; both Execute overloads
        /// check it through PositionsService before querying.
        /// </summary>
        private Interop.DataEngine.IPxService _pxPositionService;
        /// <summary>
        /// A non-null connection point means a subscription is active; the cookie returned by
        /// Advise must be kept because Unadvise needs it.
        /// </summary>
        private IConnectionPoint _connectionPoint;
        private int _adviseCookie;

        [ImportingConstructor]
        public PositionService(IAppContainer appContainer)
        {
            this._appContainer = appContainer;
            this._pxPositionService = null;
        }

        [Import]
        private Lazy<ILogger> Logger { get; set; }

        #region IInitializeServiceSequence 

        /// <summary>
        /// Fetches the service only when none is held, so repeated calls neither query the engine
        /// again nor subscribe twice; it always returns true.
        /// </summary>
        public bool Initialize(ConfigurationDictionary properties)
        {
            if (this._pxPositionService == null)
            {
                Object positionsService = null;
                Guid iid = new Guid("{C44C8B41-8049-11D5-95FB-0050DAB76BC5}");
                ((Interop.SelbeVex.IPxDataEngine)this._appContainer.DataEngine).GetService(Interop.SelbeVex.Services.SVC_POSITIONS, ref iid, out positionsService);

                // The cast goes through dynamic, so the conversion of the COM object is resolved
                // at run time rather than checked at compile time.
                this._pxPositionService = (dynamic)positionsService;
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Position Service initialized");
                // Subscribing comes after the field is set because AdviseToEvents reaches the
                // service through PositionsService.
                AdviseToEvents();
            }

            return true;
        }

        /// <summary>
        /// Unsubscribes before dropping the reference, since Unadvise uses the connection point
        /// obtained from that service; when nothing is initialized it does nothing, so a second
        /// call is harmless.
        /// </summary>
        public void FinalizeService()
        {
            if (this._pxPositionService != null)
            {
                UnadviseToEvents();
                this._pxPositionService = null;

                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Position Service disposed");
            }
        }

        private Interop.DataEngine.IPxService PositionsService
        {
            get
            {
                return this._pxPositionService;
            }
        }

        #endregion

        #region Event Notifications
        private void AdviseToEvents()
        {
            // The guard prevents a second Advise, which would register this object twice and
            // overwrite the first cookie.
            if (_connectionPoint == null)
            {
                // begin listening to connection point events
                Guid iidEvent = typeof(Interop.DataEngine.IPxPositionsServiceEvents).GUID;
                ((IConnectionPointContainer)PositionsService).FindConnectionPoint(ref iidEvent, out _connectionPoint);
                // From here on the engine calls PositionsTableUpdate and
                // PositionsTableUpdateFailed on this instance.
                _connectionPoint.Advise(this, out _adviseCookie);
            }
        }
        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                // Clearing the field lets a later Initialize subscribe again.
                _connectionPoint = null;
            }
        }

        /// <summary>
        /// Raised with account number, symbol and extra info; the failure event carries error code,
        /// description and account numbers.
        /// </summary>
        public event Action<string, string, string> PositionsTableUpdateEvent;
        public event Action<int, string, string> PositionsTableUpdateFailedEvent;

        /// <summary>
        /// Event callback: logs the call and passes its arguments unchanged to subscribers, doing
        /// nothing further when there are none.
        /// </summary>
        public void PositionsTableUpdate(string acctNum, string symbol, string extraInfo)
        {
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~PositionsTableUpdate::  connection point/event fired");

            if (PositionsTableUpdateEvent != null)
            {
                PositionsTableUpdateEvent.Invoke(acctNum, symbol, extraInfo);
            }
        }
        public void PositionsTableUpdateFailed(int errorCode, string description, string acctNums)
        {
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~PositionsTableUpdateFailed::  connection point/event fired");

            if (PositionsTableUpdateFailedEvent != null)
            {
                PositionsTableUpdateFailedEvent.Invoke(errorCode, description, acctNums);
            }
        }
        #endregion

        #region (RequestQuery, IList<Position>)
        /// <summary>
        /// Copies every input pair into a new COM dictionary, remembers ACCT_NUM when present, then
        /// calls Request and completes with the mapped list. Example: input {ACCT_NUM: "A1",
        /// SYMBOL: "X"} inserts both pairs, and every returned Position carries account "A1".
        /// </summary>
        public void Execute(Request<RequestQuery, IList<Position>> request)
        {
            if (this.PositionsService != null)
            {
                Interop.DataEngine.IPxComDictionary inputDictionary = new Interop.PxCOMUtilities.FPxComDictionary() as Interop.DataEngine.IPxComDictionary;
                // Stays empty when the input is null or empty or has no ACCT_NUM, in which case
                // each Position gets an empty account number.
                string accNumber = string.Empty;
                if (request.RequestParams.InputDictionary != null && request.RequestParams.InputDictionary.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kvPair in request.RequestParams.InputDictionary)
                    {
                        inputDictionary.Insert(kvPair.Key, kvPair.Value);
                    }
                    if (request.RequestParams.InputDictionary.ContainsKey(CB_ACCT_NUM))
                    {
                        accNumber = request.RequestParams.InputDictionary[CB_ACCT_NUM];
                    }
                }

                ADODB.Recordset rsPositions = (ADODB.Recordset)this.PositionsService.Request(inputDictionary);
                request.InvokeComplete(CreatePositions(rsPositions, accNumber));
            }
            else
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), "Positions service not yet initialized !!");
                // Completing with null still notifies the caller when the service has not been
                // initialized.
                request.InvokeComplete(null);
            }
        }
        #endregion

        #region (RequeryQuery, IList<Position>)
        /// <summary>
        /// Same flow as the RequestQuery overload, except that it calls Requery on the engine.
        /// </summary>
        public void Execute(Request<RequeryQuery, IList<Position>> request)
        {
            if (this.PositionsService != null)
            {
                Interop.DataEngine.IPxComDictionary inputDictionary = new Interop.PxCOMUtilities.FPxComDictionary() as Interop.DataEngine.IPxComDictionary;
                string accNumber = string.Empty;
                if (request.RequestParams.InputDictionary != null && request.RequestParams.InputDictionary.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kvPair in request.RequestParams.InputDictionary)
                    {
                        inputDictionary.Insert(kvPair.Key, kvPair.Value);
                    }
                    if (request.RequestParams.InputDictionary.ContainsKey(CB_ACCT_NUM))
                    {
                        accNumber = request.RequestParams.InputDictionary[CB_ACCT_NUM];
                    }
                }

                ADODB.Recordset rsPositions = (ADODB.Recordset)this.PositionsService.Requery(inputDictionary);
                request.InvokeComplete(CreatePositions(rsPositions, accNumber));
            }
            else
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), "Positions service not yet initialized !!");
                request.InvokeComplete(null);
            }
        }
        #endregion

        /// <summary>
        /// Returns null for a null recordset or one already at EOF; otherwise it builds one
        /// Position per row from four fields. If reading fails partway through, the error is logged
        /// and the rows built so far are returned, so a failure on row 3 yields a list of two.
        /// </summary>
        private IList<Position> CreatePositions(ADODB.Recordset rsPositions, string accNumber)
        {
            IList<Position> positions = null;
            try
            {
                if (rsPositions != null && rsPositions.EOF != true)
                {
                    positions = new List<Position>();
                    while (!rsPositions.EOF)
                    {
                        Position position = new Position(accNumber);
                        position.Cusip = rsPositions.Fields[CB_CUSIP].Value.ToString();
                        position.SecType = rsPositions.Fields[CB_SEC_TYPE].Value.ToString();
                        position.Symbol = rsPositions.Fields[CB_SYMBOL].Value.ToString();
                        position.AssetCategory = rsPositions.Fields[CB_ASSET_CATEGORY].Value.ToString();
                        positions.Add(position);
                        // Advancing the cursor is what lets the loop reach EOF.
                        rsPositions.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }
            return positions;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribes and releases the service through FinalizeService, then clears the container
        /// reference and marks the instance disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            this.FinalizeService();

            this._appContainer = null;

            this._disposed = true;
        }

        #endregion
    }
}
