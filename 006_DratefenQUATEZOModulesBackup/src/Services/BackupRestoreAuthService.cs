using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;

namespace Dratefen.QUATEZO.Modules.Backup.Services
{
    #region Export BackupRestoreAuth Service
    /// <summary>
    /// Shared creation means every importer gets this same instance, its open connection and its
    /// user list.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BackupRestoreAuthService : IDisposable
    {
        #region Constants
        const string AuthKeysFileName = "/Login;component/Data/AuthKeys.xml";
        const string selectAuthSQL = "SELECT * FROM Authentication";
        const string selectDBVerSQL = "SELECT * FROM PxDatabaseVersion";
        const string strPxAuthMDB = "pxAuth.mdb";
        const string strPxAuthLDB = "pxAuth.ldb";

        // Connection statement to connect to DB
        const string connStringFormat = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";

        #endregion

        #region Disposing Backup Restore Auth
        private bool disposed = false;

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Private implementation of Dispose pattern.
        private void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                if (disposing == true)
                {
                    #region Release All References
                    if (authConnection != null)
                    {
                        authConnection = null;
                    }

                    if (userAuthDetails != null)
                    {
                        userAuthDetails = null;
                    }

                    if (logger != null)
                    {
                        logger = null;
                    }
                    #endregion
                }
            }

            // This is set even when disposing is false, so later calls do nothing.
            disposed = true; // Flag Disposed so if method is called again it will just return
        }
        #endregion

        #region Default Constructor
        [ImportingConstructor]
        public BackupRestoreAuthService(ILogger logger)
        {
            #region Variable Initializing Section
            this.logger = logger;
            #endregion

            #region Initialize
            // Initialize the setting contents
            Initialize();
            #endregion
        }
        #endregion

        #region Private Methods

        #region Get Auth Keys
        /// <summary>
        /// Every "key" element at any depth is returned in document order, and that order is the
        /// order in which keys are tried.
        /// </summary>
        public static IList<string> GetAuthKeys()
        {
            #region Get Auth External File
            XDocument xDoc;

            var uri = new Uri(AuthKeysFileName, UriKind.Relative);
            var resourceInfo = Application.GetResourceStream(uri);

            using (var reader = System.Xml.XmlReader.Create(resourceInfo.Stream))
            {
                xDoc = XDocument.Load(reader);
            }
            #endregion

            #region Query the XML for Auth Entries
            var authkeys = from authkey in xDoc.Descendants("key")
                           where authkey != null
                           select authkey.Value;

            var keys = authkeys.ToList();

            return keys;
            #endregion
        }
        #endregion

        /// <summary>
        /// Any failure is logged and swallowed, so construction always completes. Fields assigned
        /// after the failing step stay null.
        /// </summary>
        private void Initialize()
        {
            try
            {

                #region Create Auth Connect Object
                authConnection = new DbConnector();
                #endregion

                 #region Resolve Where Database Exist
                // Get the data directory
                DataDirPath = DirectoryHelper.GetAppDataDirectory();
                SystemDirPath = DirectoryHelper.GetAppSystemDirectory(); ;
                #endregion

                #region Create Lock File Path
                string authLDB = string.Format(@"{0}\{1}", DataDirPath, strPxAuthLDB);
                #endregion

                #region Create Database File Path
                string authMdb = string.Format(@"{0}\{1}", DataDirPath, strPxAuthMDB);
                string systemAuthMdb = string.Format(@"{0}\{1}", SystemDirPath, strPxAuthMDB);
                #endregion

                #region Get Auth Keys
                // Keys must be loaded before OpenAuthDatabase, which iterates them.
                authKeys = GetAuthKeys();
                #endregion

                #region Create Auth UserAuthDetails collection object

                // The list must exist before the database is opened, because Refresh clears and
                // refills it.
                userAuthDetails = new List<UserInformation>();

                #endregion

                #region Open DB
                OpenAuthDatabase(authMdb);
                #endregion
            }
            catch (Exception ex)
            {
                #region Log Exception
                logger.Fatal(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                #endregion
            }
        }
        #endregion

        #region Open Authentication Database
        private bool OpenAuthDatabase(string authFileName)
        {
            var isConnected = false;

            #region Open Auth Database Connection
            if (authConnection != null)
            {

                #region Try each key from the keys collection
                // Keys are tried in file order. The loop stops at the first key whose Open call
                // does not throw; Open's return value is not used, so whether the database is
                // really open is decided afterwards from the connection state.
                foreach (var strPasswordKey in authKeys)
                {
                    try
                    {
                        // Create connection string from the connection 
                        var connString = string.Format(connStringFormat, authFileName, strPasswordKey);

                        // Open that DB with given connection string
                        authConnection.Open(connString);

                        // If everything is fine exit loop to Open SQL
                        break;
                    }
                    catch (Exception)
                    {
                        // Suppress the exception, because we are trying with all the available keys
                    }
                }
                #endregion

                #region If DB is Open fetch the auth details and db version
                // Success is judged from the connection state, not from how the loop ended. If
                // every key fails, nothing is loaded and false is returned.
                if (authConnection.DbConnection != null && authConnection.DbConnection.State.Equals(System.Data.ConnectionState.Open))
                {
                    isConnected = true;
                    Refresh();
                }
                #endregion
            }
            #endregion

            return isConnected;
        }
        #endregion

        #region Set Auth Application

        #region Refresh
        public void Refresh()
        {
            // The same list instance is cleared and refilled, so callers holding the
            // UserInformation list see the new contents.
            userAuthDetails.Clear();

            // Get the Auth details of all users
            using (OleDbDataReader reader = authConnection.Load(selectAuthSQL))
            {
                while (reader != null && reader.Read())
                {
                    // IS_DEFAULT is true only for the exact, case-sensitive text "Yes".
                    // BACKUP_SCHEDULE must be numeric and within the Int16 range (-32768 to
                    // 32767), otherwise Convert throws and the exception leaves Refresh.
                    var authat = new UserInformation
                    {
                        UserCode = reader["USER_CODE"].ToString(),
                        UserName = reader["USER_NAME"].ToString(),
                        DatabaseName = reader["FILENAME"].ToString(),
                        Hash = reader["HASH"].ToString(),
                        Hint = reader["HINT"].ToString(),
                        SSN = reader["SSN_NUMBER"].ToString(),
                        IsDefault = reader["IS_DEFAULT"].ToString().Equals("Yes"),
                        BackupLast = reader["BACKUP_LAST_DONE"].ToString(),
                        BackupSchedule = Convert.ToInt16(reader["BACKUP_SCHEDULE"].ToString()),
                        SSNEncrypted = reader["SSN_ENCRYPTED"].ToString()
                    };

                    // Mainly Required for User Backup restore module to detect full qualified database path
                    // Note: This is not stored in the backup restore auth file
                    authat.DatabaseLocation = string.Format(@"{0}\{1}", DirectoryHelper.GetAppDataDirectory(), authat.DatabaseName);

                    userAuthDetails.Add(authat);
                }
            }

            // Get the Database version details
            using (OleDbDataReader reader = authConnection.Load(selectDBVerSQL))
            {
                // Only the first version row is read. If the table has no rows, the previous
                // dbVersion is kept.
                if (reader != null && reader.Read())
                {
                    // Example version string: V4.2.0.0
                    var strVerMajor = reader["VERMAJOR"].ToString();
                    var strVerMinor = reader["VERMINOR"].ToString();
                    var strVerBuild = reader["BUILD"].ToString();
                    var strPatch = reader["PATCH"].ToString();

                    // For example, columns 4, 2, 0 and 0 give Version 4.2.0.0. An empty or
                    // non-numeric column makes Convert throw, and a negative value makes the
                    // Version constructor throw.
                    dbVersion = new Version(Convert.ToInt32(strVerMajor),
                                                Convert.ToInt32(strVerMinor),
                                                Convert.ToInt32(strVerBuild),
                                                Convert.ToInt32(strPatch));
                }
            }
        }
        #endregion

        #region Check the DB By creating a connection to it
        /// <summary>
        /// A separate connector is used, so the service's own auth connection is left untouched.
        /// Any exception is reported as false.
        /// </summary>
        public bool IsDbConnect(string dbname, string password)
        {
            // Create connection string from the connection 
            var connString = string.Format(connStringFormat, dbname, password);

            try
            {
                // Open that DB with given connection string
                IDbConnector connector = new DbConnector();
                var connected = connector.Open(connString);

                // Close is called only when the open succeeded.
                if (connected)
                {
                    connector.Close();
                }

                return connected;

            }
            catch
            {
                // Error Occurred while checking the connection so return false as we are not sure the database is valid.
                return false;
            }
        }
        #endregion

        #endregion

        #region Variables

        // Auth DB connection object
        private IDbConnector authConnection;

        // Logger
        private ILogger logger;

        // Databse Version object
        private Version dbVersion;

        #region Database Auth Details
        /// <summary>
        /// Complete path of the database directory in the application data directory location
        /// </summary>
        private string DataDirPath;

        /// <summary>
        /// Complete path of the database directory in the application system directory location
        /// </summary>
        private string SystemDirPath;

        /// <summary>
        /// List of keys used to open the auth database
        /// </summary>
        private IList<string> authKeys;

        #endregion

        #region UserAuthDetails Database
        /// <summary>
        /// List of UserAuthDetails Details in the database
        /// </summary>
        private List<UserInformation> userAuthDetails;
        #endregion


        #endregion

        #region Properties
        public IDbConnector DbConnector
        {
            // This returns the shared auth connection itself, not a copy.
            get { return authConnection; }
        }

        /// <summary>
        /// Database version read from the auth database
        /// </summary>
        public Version DatabaseVersion
        {
            get { return dbVersion; }
        }

        /// <summary>
        /// UserAuthDetails information in the database
        /// </summary>
        public IList<UserInformation> UserInformation
        {
            get { return userAuthDetails; }
        }
        #endregion

    }
    #endregion
}
