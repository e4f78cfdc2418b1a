/*
 * Obtains a COM streaming news service from the application container's data engine, subscribes to
 * its connection-point events, and re-raises headline, story and status callbacks as .NET events
 * carrying NewsRequest objects. Initialize must run first: it fetches the service, advises this
 * object as the event sink and derives PreferredMode from the service's update interval.
 * FinalizeService, also reached through Dispose, unadvises, drops the service and resets the three
 * observable connection properties. Status callbacks drive CurrentStatus and CurrentMode. Execute
 * turns a parameter dictionary into a COM dictionary to request a popup story. MEF shares one
 * instance across all three exported contracts.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.SelbeVex;
using Interop.PxCOMUtilities;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Legacy.News.Services
{
    /// <summary>
    /// News streaming service uses COM events from the data engine to receive
    /// streaming news events
    /// </summary>
    [Export(typeof(INewsEvents))]
    [Export(typeof(IInitializeServiceSequence))]
    [Export(typeof(INewsService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NewsStreamingService : ObservableObject, INewsService, IInitializeServiceSequence, INewsEvents, IPxStreamingNewsServiceEvents, IDisposable
    {
        /// <summary>
        /// Set to true at the end of Dispose(bool).
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Provides the DataEngine queried in Initialize; set to null by Dispose.
        /// </summary>
        private IAppContainer _appContainer;
        /// <summary>
        /// Imported by MEF and resolved on first use of Value, from Initialize, FinalizeService and
        /// the error handlers.
        /// </summary>
        [Import]
        private Lazy<ILogger> _logger { get; set; }

        /// <summary>
        /// Null until Initialize and again after FinalizeService; its nullness guards
        /// re-initialization, GetStreamingServer, Execute and IsConnected.
        /// </summary>
        private IPxStreamingNewsService _pxNewsService;
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs it to remove exactly this subscription.
        /// </summary>
        private int _adviseCookie;
        /// <summary>
        /// Non-null exactly while this object is advised as the sink, which keeps AdviseToEvents
        /// from registering twice.
        /// </summary>
        private IConnectionPoint _connectionPoint;

        /// <summary>
        /// Each event is raised synchronously from the COM callback of the same name, and only when
        /// it has subscribers.
        /// </summary>
        public event Action<NewsRequest> NewsHeadlinePopupEvent;
        public event Action<NewsRequest> NewsHeadlineUpdateEvent;
        public event Action<NewsRequest> NewsStoryUpdateEvent;
        public event Action<LocalNewsStatusCodes> NewsStatusUpdateEvent;


        /// <summary>
        /// Only stores the container; no COM work happens until Initialize.
        /// </summary>
        [ImportingConstructor]
        public NewsStreamingService(IAppContainer appContainer)
        {
            _appContainer = appContainer; 
            _pxNewsService = null;
           
        }

        /// <summary>
        /// The service is fetched and advised only while the field is null, so a repeated call just
        /// resets the modes and rereads the interval; always returns true.
        /// </summary>
        public bool Initialize(ConfigurationDictionary properties)
        {
            if (_pxNewsService == null)
            {
                object pxService = null;
                // This GUID is passed by reference to GetService together with the streaming-news
                // service constant, and the returned object is cast to IPxStreamingNewsService.
                Guid guid = new Guid("{C227E9E9-949B-4bcd-BBD8-4FE3F62DD649}");
                ((Interop.SelbeVex.IPxDataEngine)_appContainer.DataEngine).GetService(Interop.SelbeVex.Services.SVC_STREAMING_NEWS, ref guid, out pxService);
                _pxNewsService = (Interop.DataEngine.IPxStreamingNewsService)pxService;
                // Advising must follow the assignment because AdviseToEvents casts NewsService to
                // IConnectionPointContainer.
                AdviseToEvents();
                _logger.Value.Debug(MethodBase.GetCurrentMethod(), "Streaing News Service initialized");
            }

            // Starting from NotConnected gives a known state; setters raise PropertyChanged only
            // when a value actually changes.
            CurrentMode = ConnectionMode.NotConnected;
            PreferredMode = ConnectionMode.NotConnected;
            CurrentStatus = ConnectionStatus.NotConnected;

            // The interval's integer value goes through SetPreferredMode, e.g. 2 makes
            // PreferredMode Live.
            tagNewsUpdateInterval interval;
            NewsService.GetNewsUpdateInterval(out interval);
            SetPreferredMode((int)interval);

            return true;
        }

        /// <summary>
        /// Unadvises before dropping the service reference; once the field is null, further calls
        /// only reset the three properties.
        /// </summary>
        public void FinalizeService()
        {
            if (_pxNewsService != null)
            {
                UnadviseToEvents();
                _pxNewsService = null;
                _logger.Value.Debug(MethodBase.GetCurrentMethod(), "Streaing News Service disposed");
            }
            CurrentMode = ConnectionMode.NotConnected;
            PreferredMode = ConnectionMode.NotConnected;
            CurrentStatus = ConnectionStatus.NotConnected;
        }

        private IPxStreamingNewsService NewsService
        {
            get { return _pxNewsService; }
        }

        /// <summary>
        /// The events interface IID comes from the interop type's GUID; after Advise, the service
        /// calls the methods in the events region below.
        /// </summary>
        private void AdviseToEvents()
        {
            if (_connectionPoint == null)
            {
                Guid iid = typeof(IPxStreamingNewsServiceEvents).GUID;

                IConnectionPointContainer cpc = (IConnectionPointContainer)NewsService;
                cpc.FindConnectionPoint(ref iid, out _connectionPoint);

                _connectionPoint.Advise(this, out _adviseCookie);
            }                    
        }

        /// <summary>
        /// Clearing the field lets a later AdviseToEvents register again.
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
        /// 0, 1 and 2 map to Infrequent, Frequent and Live; any other value leaves PreferredMode
        /// unchanged.
        /// </summary>
        private void SetPreferredMode(int mode)
        {
            switch (mode)
            {
                case 0:
                    PreferredMode = ConnectionMode.Infrequent;
                    break;
                case 1:
                    PreferredMode = ConnectionMode.Frequent;
                    break;
                case 2:
                    PreferredMode = ConnectionMode.Live;
                    break;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs FinalizeService whatever the disposing flag is, then drops the container.
        /// </summary>
        private void Dispose(bool disposing)
        {
            FinalizeService();
            _appContainer = null;
            _disposed = true;
        }

        #region Implementation of IPxStreamingNewsServiceEvents
        /// <summary>
        /// Callbacks invoked by the COM event source; several have empty bodies, so those
        /// notifications are ignored.
        /// </summary>
        public void NewsCodeListUpdate(string szCodeID)
        {
        }

        /// <summary>
        /// Copies the strings into a NewsRequest; the alert and story flags are true only for
        /// exactly "Y", so "y", "N" or null give false.
        /// </summary>
        public void NewsHeadlinePopup(string szKey, string szFilter, string szStoryID, string szDateTime,
            string szSymbolList, string szHeadline, string szProvider, string szSynopsis, string szAlertShown,
            string szStoryShown)
        {
            if (NewsHeadlinePopupEvent != null)
            {
                NewsHeadlinePopupEvent(new NewsRequest
                {
                    Key = szKey,
                    Filter = szFilter,
                    StoryID = szStoryID,
                    DateAndTime = szDateTime,
                    SymbolList = szSymbolList,
                    Synopsis = szSynopsis,
                    Headline = szHeadline,
                    Provider = szProvider,
                    IsAlertShown = (szAlertShown == "Y" ? true : false),
                    IsStoryShown = (szStoryShown == "Y" ? true : false)
                });
            }
        }

        /// <summary>
        /// Same field mapping as NewsHeadlinePopup, raised as NewsHeadlineUpdateEvent.
        /// </summary>
        public void NewsHeadlineUpdate(string szKey, string szFilter, string szStoryID, string szDateTime, string szSymbolList,
            string szHeadline, string szProvider, string szSynopsis, string szAlertShown, string szStoryShown)
        {            
            if (NewsHeadlineUpdateEvent != null)
            {
                NewsHeadlineUpdateEvent(new NewsRequest
                {
                    Key = szKey,
                    Filter = szFilter,
                    StoryID = szStoryID,
                    DateAndTime = szDateTime,
                    SymbolList = szSymbolList,
                    Synopsis = szSynopsis,
                    Headline = szHeadline,
                    Provider = szProvider,
                    IsAlertShown = (szAlertShown == "Y" ? true : false),
                    IsStoryShown = (szStoryShown == "Y" ? true : false)
                });
            }

        }

        public void NewsHeadlineUpdateComplete(string szKey)
        {
        }

        public void NewsHistoryHeadlineUpdate(string szKey, string szFilter, string szStoryID, string szDateTime,
            string szSymbolList, string szHeadline, string szProvider, string szSynopsis, string szStoryShown)
        {
        }

        /// <summary>
        /// Error, connection failure and logout mark Disconnected; the adapter connection means
        /// Connected/Frequent; streaming connected or delayed means Connected/Live. Other codes
        /// leave both properties as they are but are still forwarded.
        /// </summary>
        public void NewsStatusUpdate(NewsStatusCodes newStatus)
        {
            switch (newStatus)
            {
                case NewsStatusCodes.NEWS_STREAMING_ERROR:
                case NewsStatusCodes.NEWS_STREAMING_CONNECTION_FAILURE:
                case NewsStatusCodes.QUATEZO_LOGOUT:
                    CurrentStatus = ConnectionStatus.Disconnected;
                    CurrentMode = ConnectionMode.NotConnected;
                    break;
                case NewsStatusCodes.NEWS_FMDNEWSADAPTER_CONNECTED:
                    CurrentStatus = ConnectionStatus.Connected;
                    CurrentMode = ConnectionMode.Frequent;
                    break;
                case NewsStatusCodes.NEWS_STREAMING_CONNECTED:
                case NewsStatusCodes.NEWS_STREAMING_CONNECTION_DELAYED:
                    CurrentStatus = ConnectionStatus.Connected;
                    CurrentMode = ConnectionMode.Live;
                    break;
            }

            // Raised after the properties change, so handlers already see the new CurrentStatus;
            // the cast keeps the numeric value of the COM code.
            if (NewsStatusUpdateEvent != null)
                NewsStatusUpdateEvent((LocalNewsStatusCodes)newStatus);
        }

        public void NewsStoryFailed(string szStoryID, string szErrorText, string szRequestor)
        {
        }

        /// <summary>
        /// Story updates carry body, requestor, type, sectors and keywords but no Key or Filter.
        /// </summary>
        public void NewsStoryUpdate(string szStoryID, string szNewsStory, string szRequestor, string szSymbolList,
            string szNewsType, string szSectors, string szHeadline, string szKeywords)
        {
            if (NewsStoryUpdateEvent != null)
            {
                NewsStoryUpdateEvent(new NewsRequest
                {
                    StoryID = szStoryID,
                    NewsStory = szNewsStory,
                    Requestor = szRequestor,
                    SymbolList = szSymbolList,
                    NewsType = szNewsType,
                    Sectors = szSectors,
                    Headline = szHeadline,
                    Keywords = szKeywords
                });
            }
        }

        /// <summary>
        /// Reuses the Initialize mapping, so PreferredMode follows interval changes made at the
        /// service.
        /// </summary>
        public void NewsUpdateIntervalChanged(tagNewsUpdateInterval newInterval)
        {
            SetPreferredMode((int)newInterval);
        }

        public void SymbolTranslationFailed(string szSymbols, string szErrorCode, string szErrorDesc)
        {
        }

        public void SymbolTranslationSuccess(string szSymbols, string szSubjectlist)
        {
        }
        #endregion

        #region INewsService implementation
        /// <summary>
        /// Returns an empty string when no service is held or when the COM call throws, in which
        /// case the exception is logged.
        /// </summary>
        public string GetStreamingServer()
        {
            string ret = string.Empty;
            try
            {
                if (_pxNewsService != null)
                {
                    ret = _pxNewsService.GetStreamingServer();
                }
            }
            catch (Exception e)
            {
                _logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
            return ret;
        }

        /// <summary>
        /// Copies the request parameters into a COM dictionary and completes the request with the
        /// bool from RequestPopupNewsStory; without a service it completes with false. Exceptions
        /// are logged.
        /// </summary>
        public void Execute(Request<System.Collections.Generic.IDictionary<string, string>, bool> request)
        {
            try
            {
                if (NewsService != null)
                {
                    // The dictionary is created from a registered COM class id; the as-cast yields
                    // null if the object does not implement IPxComDictionary.
                    Type type = Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"));
                    Interop.DataEngine.IPxComDictionary dict = Activator.CreateInstance(type) as Interop.DataEngine.IPxComDictionary;

                    // Insert property into the dictionary
                    if (request.RequestParams != null && request.RequestParams.Count > 0)
                    {
                        // A null or empty parameter set leaves the dictionary empty before the
                        // request is sent.
                        foreach (var parameter in request.RequestParams)
                        {
                            dict.Insert(parameter.Key, parameter.Value);
                        }
                    }

                    request.InvokeComplete(NewsService.RequestPopupNewsStory(dict));
                }
                else
                {
                    request.InvokeComplete(false);
                }
            }
            catch (Exception ex)
            {
                _logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }


        /// <summary>
        /// The private setters are called only from Initialize, FinalizeService and
        /// NewsStatusUpdate.
        /// </summary>
        private ConnectionMode _currentMode;
        public ConnectionMode CurrentMode
        {
            get { return _currentMode; }
            private set
            {
                if (_currentMode != value)
                {
                    _currentMode = value;
                    RaisePropertyChanged("CurrentMode");
                }
            }
        }

        private ConnectionStatus _currentStatus;
        public ConnectionStatus CurrentStatus
        {
            get { return _currentStatus; }
            private set
            {
                if (_currentStatus != value)
                {
                    _currentStatus = value;
                    RaisePropertyChanged("CurrentStatus");
                }
            }
        }

        /// <summary>
        /// Reports false whenever no service is held, even if CurrentStatus still reads Connected.
        /// </summary>
        public bool IsConnected()
        {
            bool isConnected = false;

            if (NewsService != null)
            {
                isConnected = CurrentStatus == ConnectionStatus.Connected;
            }

            return isConnected;
        }

        /// <summary>
        /// Follows the service's update interval, not the status callbacks.
        /// </summary>
        private ConnectionMode _preferredMode;
        public ConnectionMode PreferredMode
        {
            get { return _preferredMode; }
            private set
            {
                if (_preferredMode != value)
                {
                    _preferredMode = value;
                    RaisePropertyChanged("PreferredMode");
                }
            }
        }
        #endregion
    }
}
