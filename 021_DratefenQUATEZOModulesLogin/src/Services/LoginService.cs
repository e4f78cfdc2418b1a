/*
 * Opens the user database, logs the user in and out through the data engine, and, once the session
 * reports all services initialized, fills the window config service with browser link definitions
 * read from the user database. Each request type is handled by its own Execute overload, which
 * completes the request through InvokeComplete with a bool. Login results come back through a
 * callback. Logout results come back through the engine's LogoutCompleteEvent, and the pending
 * request is kept in a field until that event fires. Link loading reads two tables in turn, and
 * URLs captured from the second table seed four fixed links added afterwards.
 */
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Enum;
using Tellevex.Kali.Common.Abstractions;
using System;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Reflection;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    /// <summary>
    /// Login service opens the user database and handles login and logout through the data engine
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared), Export(typeof(ILoginService))]
    public class LoginService : ILoginService, IService<UserDB, bool>, IService<UserLogin, bool>, IService<UserAction, bool>, IDisposable
    {
        #region FIELDS

        /// <summary>
        /// Set once by Dispose(bool) so that later calls do nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Engine that opens the user file and performs login and logout; all three Execute
        /// overloads depend on it.
        /// </summary>
        private IDataEngineService dataEngine;

        private ISessionService _sessionService;

        [Import]
        private IWindowConfigService WindowConfigService { get; set; }

        [Import]
        private IConfigService ConfigService { get; set; }

        private ILogger logger;

        /// <summary>
        /// Logout request awaiting LogoutCompleteEvent; set in the logout Execute and cleared by
        /// OnLogoutComplete once it has been completed.
        /// </summary>
        private Request<UserAction, bool> actionrequest;

        #endregion

        #region Properties

        private string DataDirPath { set; get; }

        private string SystemDirPath { set; get; }

        #endregion

        #region Constructors

        [ImportingConstructor]
        public LoginService(IDataEngineService dataEngine, ISessionService sessionService, ILogger logger)
        {
            this.dataEngine = dataEngine;
            _sessionService = sessionService;
            this.logger = logger;
            // Both directory paths are resolved once here and stored for the life of the shared
            // instance.
            DataDirPath = LoginHelper.GetAppDataDirectory();
            SystemDirPath = LoginHelper.GetAppSystemDirectory();
            // Runs LoadConfigProperties every time CurrentState changes to AllServicesInitialized,
            // not just the first time. The imported WindowConfigService is used only from here,
            // after MEF has finished composing the part.
            sessionService.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName.Equals("CurrentState") && sessionService.CurrentState == ApplicationState.AllServicesInitialized)
                {
                    LoadConfigProperties();
                }
            };
        }

        #endregion

        #region Implementation of IService<Request<UserInformation,>>

        /// <summary>
        /// Opens the user database with the given user info and file password, then completes the
        /// request at once with the engine's bool result.
        /// </summary>
        public void Execute(Request<UserDB, bool> request)
        {
            bool bRetVal = dataEngine.OpenUser(request.RequestParams.UserInfo, request.RequestParams.FilePassword);
            logger.Info(MethodBase.GetCurrentMethod(), "DataEngine Initialize - " + bRetVal);
            //raise event.
            request.InvokeComplete(bRetVal);
        }



        public void Execute(Request<UserLogin, bool> request)
        {
            // Login is attempted only while the engine reports no active login; if one is active,
            // the request completes with false right away and nothing is sent to the engine.
            if (!dataEngine.IsLoggedIn)
            {
                logger.Debug(MethodBase.GetCurrentMethod(), "Trying to Login...");
                // The engine reports the outcome later through this callback, which logs it and
                // passes it unchanged to the request, so completion may happen after this method
                // returns.
                dataEngine.Login(request.RequestParams.UserInfo, request.RequestParams.UserPin, (result) => { logger.Debug(MethodBase.GetCurrentMethod(), "Login request complete - " + result); request.InvokeComplete(result); });
            }
            else
            {

                logger.Error(MethodBase.GetCurrentMethod(), "Attempt to login without dataengine initialized !");
                request.InvokeComplete(false);
            }
        }

        public void Execute(Request<UserAction, bool> request)
        {
            // Only a Logout action while logged in reaches the engine; any other action value, or
            // a logout with no active login, completes with false.
            if (request.RequestParams == UserAction.Logout && dataEngine.IsLoggedIn)
            {
                // The request is stored before CloseUser so the handler can find it. The handler
                // is attached before CloseUser so that an event raised during that call is still
                // received.
                actionrequest = request;
                dataEngine.LogoutCompleteEvent += new Action<int>(OnLogoutComplete);
                logger.Debug(MethodBase.GetCurrentMethod(), "Trying to Logout...");
                dataEngine.CloseUser();
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "Attempt to logout without dataengine initialized !");
                request.InvokeComplete(false);
            }
        }

        /// <summary>
        /// Maps the engine's result code to the request's bool: 1 gives true, any other code gives
        /// false. It then clears the stored request and detaches itself; removing a new delegate
        /// for the same method and target removes the one added earlier, because delegates compare
        /// by target and method.
        /// </summary>
        void OnLogoutComplete(int resultCode)
        {
            logger.Info(MethodBase.GetCurrentMethod(), "Logout  - " + resultCode);
            actionrequest.InvokeComplete(resultCode == 1);
            actionrequest = null;
            dataEngine.LogoutCompleteEvent -= new Action<int>(OnLogoutComplete);
        }

        #endregion
        #region PRIVATE METHODS

        /// <summary>
        /// Reads PxConfigPopulateMenu, then PxConfigUILinks, adding one window property per
        /// non-blank key, then adds four fixed links whose seeds start with URLs captured from the
        /// second table. Nothing is added when the connector is null or not open.
        /// </summary>
        private void LoadConfigProperties()
        {
            // These stay empty when their keys are absent from PxConfigUILinks, in which case the
            // fixed links get only their path parts as seeds.
            string serverUrl = string.Empty,
                mirroredServerUrl = string.Empty,
                personalSiteUrl = string.Empty;
            IDbConnector userDBConnector = _sessionService.CreateUserDBConnection();
            if ((userDBConnector != null) && userDBConnector.IsOpen())
            {
                //Load links from PxConfigPopulateMenu page.
                string sqlCommand = "SELECT * from PxConfigPopulateMenu";
                using (OleDbDataReader reader = userDBConnector.Load(sqlCommand))
                {
                    while (reader.Read())
                    {
                        string linkId = reader["LINK_ID"].ToString();
                        //Copy only non-blank records.
                        if (!string.IsNullOrEmpty(linkId))
                        {
                            WindowPropertyElement propertyElement = new WindowPropertyElement();
                            propertyElement.Name = linkId;
                            string url = string.Empty;
                            // The stored URL is decoded before use, and the decoded form is what
                            // the research and @SYMBOL@ checks below test.
                            UrlHelper.DecodeUrl(reader["URL"].ToString(), out url);
                            propertyElement.UrlSeed = url;
                            // A key starting with RS_ or RESEARCH, or a decoded URL containing
                            // lowercase "research", sends the link to the research browser;
                            // everything else goes to the general browser.
                            if (linkId.StartsWith("RS_") || linkId.StartsWith("RESEARCH") || url.Contains("research"))
                            {
                                propertyElement.ContractName = "Dratefen.QUATEZO.Modules.ResearchBrowser";
                                propertyElement.Title = "Research";
                                // A non-empty LINK_NAME replaces the default Research title; a
                                // database null reads as an empty string through ToString, so the
                                // default stays.
                                if (reader["LINK_NAME"] != null && !string.IsNullOrEmpty(reader["LINK_NAME"].ToString()))
                                    propertyElement.Title = reader["LINK_NAME"].ToString();
                                // A URL with the @SYMBOL@ placeholder is seeded with a security;
                                // research links can also be linked, while general ones cannot.
                                if (url.Contains("@SYMBOL@"))
                                {
                                    propertyElement.IsLinkable = true;
                                    propertyElement.IsSeedWithSecurity = true;
                                }
                            }
                            else
                            {
                                propertyElement.ContractName = "Dratefen.QUATEZO.Modules.ComplexBrowser";
                                propertyElement.Title = "Dratefen.com";
                                if (url.Contains("@SYMBOL@"))
                                {
                                    propertyElement.IsLinkable = false;
                                    propertyElement.IsSeedWithSecurity = true;
                                }
                            }
                            // The link's Name doubles as the key it is registered under.
                            WindowConfigService.AddProperty(propertyElement.Name, propertyElement);
                        }
                    }
                }
                //Load links from PxConfigUILinks page.
                sqlCommand = "SELECT * from PxConfigUILinks";
                using (OleDbDataReader reader = userDBConnector.Load(sqlCommand))
                {
                    while (reader.Read())
                    {
                        string linkKey = reader["link_key"].ToString();
                        //Copy only non-blank records.
                        if (!string.IsNullOrEmpty(linkKey))
                        {
                            WindowPropertyElement propertyElement = new WindowPropertyElement();
                            propertyElement.Title = "Dratefen.com";
                            // Only links from this table are explicitly marked as not linked.
                            propertyElement.IsLinked = false;
                            propertyElement.Name = linkKey;
                            string url = string.Empty;
                            UrlHelper.DecodeUrl(reader["link_value"].ToString(), out url);
                            propertyElement.UrlSeed = url;
                            // Same classification as for the first table, except that no title is
                            // read from the row.
                            if (linkKey.StartsWith("RS_") || linkKey.StartsWith("RESEARCH") || url.Contains("research"))
                            {
                                propertyElement.ContractName = "Dratefen.QUATEZO.Modules.ResearchBrowser";
                                propertyElement.Title = "Research";
                                if (url.Contains("@SYMBOL@"))
                                {
                                    propertyElement.IsLinkable = true;
                                    propertyElement.IsSeedWithSecurity = true;
                                }
                            }
                            else
                            {
                                propertyElement.ContractName = "Dratefen.QUATEZO.Modules.ComplexBrowser";
                                propertyElement.Title = "Dratefen.com";
                                if (url.Contains("@SYMBOL@"))
                                {
                                    propertyElement.IsLinkable = false;
                                    propertyElement.IsSeedWithSecurity = true;
                                }
                            }
                            //Exclude the profile link.
                            if (linkKey.Equals("PROFILE_URL"))
                            {
                                continue;
                            }
                            // SECOND_OPINION_URL is registered under the name RS_09 as a linkable
                            // research link titled Second Opinion, overriding whatever the
                            // classification above set.
                            if(linkKey.Equals("SECOND_OPINION_URL"))
                            {
                                propertyElement.Name = "RS_09";
                                propertyElement.ContractName = "Dratefen.QUATEZO.Modules.ResearchBrowser";
                                propertyElement.Title = "Second Opinion";
                                propertyElement.IsLinkable = true;
                                propertyElement.IsSeedWithSecurity = true;
                            }
                            // These three keys are still registered as normal links; their URLs
                            // are also kept for the fixed links built after the loop.
                            if (linkKey.Equals("RESEARCH2_URL"))
                            {
                                serverUrl = url;
                            }
                            if (linkKey.Equals("PERSONAL_URL"))
                            {
                                personalSiteUrl = url;
                            }
                            if (linkKey.Equals("OPTIONS_SIMPLE_SCREENER_URL"))
                            {
                                mirroredServerUrl = url.Substring(0, url.IndexOf(".com") + 4);
                            }
                            WindowConfigService.AddProperty(propertyElement.Name, propertyElement);
                        }
                    }
                }
                // The connector is disposed only after both readers have been disposed by their
                // using blocks.
                userDBConnector.Dispose();
                userDBConnector = null;
                //Stock screener
                WindowPropertyElement propertyElemCust = new WindowPropertyElement();
                propertyElemCust.Name = "STOCK_SCREENER_URL";
                propertyElemCust.ContractName = "Dratefen.QUATEZO.Modules.ResearchBrowser";
                propertyElemCust.Title = "Research";
                // For example, a serverUrl of "abc.com" gives
                // "abc.com/dratefen/screeners/commonstock/index.asp?page=landing.asp".
                propertyElemCust.UrlSeed = serverUrl + "/dratefen/screeners/commonstock/index.asp?page=landing.asp";
                WindowConfigService.AddProperty(propertyElemCust.Name, propertyElemCust);
                //ETF screener
                propertyElemCust = new WindowPropertyElement();
                propertyElemCust.Name = "ETF_SCREENER_URL";
                propertyElemCust.ContractName = "Dratefen.QUATEZO.Modules.ResearchBrowser";
                propertyElemCust.Title = "Research";
                propertyElemCust.UrlSeed = serverUrl + "/dratefen/screeners/etf/index.asp?page=landing.asp";
                WindowConfigService.AddProperty(propertyElemCust.Name, propertyElemCust);
                //Options screener
                propertyElemCust = new WindowPropertyElement();
                propertyElemCust.Name = "OPTION_SCREENER_URL";
                propertyElemCust.ContractName = "Dratefen.QUATEZO.Modules.ResearchBrowser";
                propertyElemCust.Title = "Research";
                // The options screener is seeded from the trimmed host of
                // OPTIONS_SIMPLE_SCREENER_URL rather than from serverUrl.
                propertyElemCust.UrlSeed = mirroredServerUrl + "/ftgw/mloptions/goto/optionSimpleScreener";
                WindowConfigService.AddProperty(propertyElemCust.Name, propertyElemCust);
                WindowPropertyElement propertyElementLink = new WindowPropertyElement();
                propertyElementLink.Name = "WHAT_NEW_FAQ_URL";
                propertyElementLink.ContractName = "Dratefen.QUATEZO.Modules.ComplexBrowser";
                propertyElementLink.Title = "Dratefen.com";
                // The FAQ link is seeded from PERSONAL_URL; if that key is missing, the seed is
                // only the path.
                propertyElementLink.UrlSeed = personalSiteUrl + "/products/quatezo/pdf/QUATEZO_Beta_FAQ.pdf";
                WindowConfigService.AddProperty(propertyElementLink.Name, propertyElementLink);
            }
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Public entry point; marks the object disposed and removes it from the finalization
        /// queue.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs its body only once; managed disposal here writes a single info entry with an empty
        /// message and releases nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    logger.Info(MethodBase.GetCurrentMethod(), "");
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        #endregion
    }
}
