/*
 * Keeps a password-protected authentication database (pxAuth.mdb) in the application data
 * directory and serves user lookups and account changes from an in-memory copy of its
 * Authentication table. On first run the database is copied from a template in the system
 * directory, then opened by trying each key from LoginHelper.GetAuthKeys until one works. Refresh
 * rebuilds the cached user list, the database version and the default user; it runs after each
 * successful write and whenever the session state becomes READY_TO_START. Password changes compact
 * the user's own data file through the JRO.JetEngine COM object into a new file with the new
 * password, swap the files, then update the stored hash and hint. Results are never returned: each
 * request is answered through request.InvokeComplete.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel;
using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Enum;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    /// <summary>
    /// Exported as a shared MEF part, so every importer gets the same instance and the same open
    /// auth connection.
    /// </summary>
    [Export(typeof(IUserAuthService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UserAuthService : IUserAuthService, IService<string, UserInformation>, IService<UserDetailRequest, LoginValidation>, IDisposable
    {
        #region Members
        
        private bool disposed;

        /// <summary>
        /// Created in Initialize and opened by OpenAuthDatabase; every query and transaction in
        /// this class goes through this one connection.
        /// </summary>
        private IDbConnector authConnection;

        private ILogger logger;

        /// <summary>
        /// The four version parts are parsed with Convert.ToInt32 in Initialize to build
        /// appVersion.
        /// </summary>
        private const string majorAppVer = "9";

        private const string minorAppVer = "3";

        private const string buildAppVer = "0";

        private const string patchAppVer = "0";

        private Version appVersion;

        /// <summary>
        /// Read from the first row of PxDatabaseVersion in Refresh; stays null if that table has no
        /// rows.
        /// </summary>
        private Version dbVersion;

        /// <summary>
        /// DataDirPath holds the live auth database and every per-user data file; SystemDirPath
        /// holds the templates they are copied from.
        /// </summary>
        private string DataDirPath;

        private string SystemDirPath;

        private const string strPxAuthMDB = "pxAuth.mdb";

        /// <summary>
        /// Lock file beside the auth database; Initialize deletes it before opening and aborts if
        /// the delete fails.
        /// </summary>
        private const string strPxAuthLDB = "pxAuth.ldb";

        /// <summary>
        /// Candidate database passwords, tried in list order by OpenAuthDatabase; the first that
        /// opens the file is kept.
        /// </summary>
        private IList<string> authKeys;

        /// <summary>
        /// Cache of all Authentication rows, cleared and refilled by Refresh; UserInformationList
        /// hands out this same list object.
        /// </summary>
        private List<UserInformation> userAuthDetails;

        /// <summary>
        /// Set only after Initialize succeeds; the session-state handler is attached before
        /// Initialize runs, so this flag keeps it from calling Refresh before authConnection and
        /// userAuthDetails exist.
        /// </summary>
        private bool IsInitialized = false;

        #region Connection strings
        /// <summary>
        /// Used only to open the auth database with a candidate key from authKeys.
        /// </summary>
        private const string connStringFormat = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source={0};Jet OLEDB:Database Password={1}";

        /// <summary>
        /// Compaction source for files opened with no password: the user template in AddUser and
        /// the current file in CompactDatabase.
        /// </summary>
        private const string connStringJetFormat = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source={0};" + "Jet OLEDB:Engine Type=5";

        /// <summary>
        /// Compaction destination format; the {1} slot becomes the password of the newly written
        /// file.
        /// </summary>
        private const string connStringJetWriteWithPwdFormat = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source={0};" + "UID=;" + "PWD={1};" + "Jet OLEDB:Engine Type=5";

        /// <summary>
        /// Compaction source for a user file that currently has a password, filled with the
        /// password the user just supplied.
        /// </summary>
        private const string connStringJetReadWithPwdFormat = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source={0};" + "Jet OLEDB:Database Password={1};" + "Jet OLEDB:Engine Type=5";
        #endregion

        #region SQL
        /// <summary>
        /// Run together with updateAuthSetDefaultSQL in one transaction by SetDefaultUser, so after
        /// a commit only the chosen row holds 'Yes'.
        /// </summary>
        private const string updateAuthNoDefaultSQL = "UPDATE Authentication SET is_default = 'No' WHERE is_default = 'Yes'";

        private const string updateAuthSetDefaultSQL = "UPDATE Authentication SET is_default = 'Yes' WHERE user_name = '{0}'";

        /// <summary>
        /// Values are filled in with string.Format; callers pass most of them through
        /// ReplaceSpecialChars first.
        /// </summary>
        private const string updateFilenameSQL = "UPDATE Authentication SET filename='{0}' WHERE user_name='{1}'";

        private const string updateAuthHashHintSQL = "UPDATE Authentication SET hash='{0}',hint='{1}' WHERE user_name='{2}'";

        private const string updateHashSQL = "UPDATE Authentication SET hash='{0}' WHERE user_name='{1}'";

        private const string updateUserNameSQL = "UPDATE Authentication SET user_name='{0}' WHERE user_name='{1}'";

        private const string selectAuthSQL = "SELECT * FROM Authentication";

        private const string selectDBVerSQL = "SELECT * FROM PxDatabaseVersion";

        private const string selectUserSQL = "SELECT user_code FROM Authentication WHERE user_name='{0}'";

        private const string selectHashSQL = "SELECT hash FROM Authentication WHERE user_name='{0}'";

        /// <summary>
        /// A new row starts with filename 'temp'; AddUser replaces it with name plus user_code once
        /// the database has assigned the code.
        /// </summary>
        private const string insertNewUserSQL = "INSERT INTO Authentication (user_name, filename, hash, hint, ssn_number, is_default, BACKUP_LAST_DONE, BACKUP_SCHEDULE, ssn_encrypted) " + "VALUES ('{0}','temp','{1}','{2}','{3}','No','',3, '')";

        /// <summary>
        /// Executed against the new user's own data file, not the auth database, right after
        /// AddUser creates that file.
        /// </summary>
        private const string insertNewNUASQL = "INSERT INTO PxNasdaqAgreement (non_professional, subscriber, signature, agent_name, agent_title, agree_date, agree_version, sent_to_back_end) " + "VALUES ('','','','','','','','N')";

        private const string deleteCurrentUserSQL = "DELETE FROM Authentication WHERE user_name = '{0}'";

        #endregion Sql
        #endregion Members
        #region Constructor

        /// <summary>
        /// Initialize runs inside the constructor, so a constructed instance has already loaded its
        /// user list and version.
        /// </summary>
        [ImportingConstructor]
        public UserAuthService(ISessionService sessionService, ILogger logger)
        {
            this.logger = logger;
            sessionService.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("CurrentState"))
                {
                    // Reloads the cache when the session reaches READY_TO_START, picking up
                    // changes made to the auth database since the last Refresh.
                    if (IsInitialized && ApplicationState.READY_TO_START.Equals(sessionService.CurrentState))
                    {
                        Refresh();
                    }
                }
            };
            IsInitialized = Initialize();
            if (!IsInitialized)
            {
                logger.Error(MethodBase.GetCurrentMethod(), Properties.Resources.Initialized_Failed);
                // Throws instead of returning, so a caller never receives an instance whose
                // connection failed to open.
                throw new TypeInitializationException(GetType().ToString(), new Exception(Properties.Resources.Initialized_Failed));
            }
        }

        #endregion Constructor
        #region Public Properties

        /// <summary>
        /// Gets the status of Auth initialized.
        /// </summary>
        public bool IsAuthInitialized
        {
            get { return IsInitialized; }
        }

        /// <summary>
        /// Gets the user information list.
        /// </summary>
        public IList<UserInformation> UserInformationList
        {
            get { return userAuthDetails; }
        }

        /// <summary>
        /// Gets the user list.
        /// </summary>
        public IList<string> UserList
        {
            get
            {
                // Builds a new sorted list of names on every read; with cached names Zoe and adam,
                // the default culture-aware comparer yields adam, Zoe. Changing the returned list
                // does not touch the cache.
                return userAuthDetails.ToList().OrderBy(details => details.UserName).Select(details => details.UserName).ToList();
            }
        }

        /// <summary>
        /// Gets the application version.
        /// </summary>
        public Version ApplicationVersion
        {
            get { return appVersion; }
        }

        /// <summary>
        /// Gets the database version.
        /// </summary>
        public Version DatabaseVersion
        {
            get { return dbVersion; }
        }

        /// <summary>
        /// Gets or sets the default user.
        /// </summary>
        public string DefaultUser
        {
            // Filled by Refresh from the row flagged as default, or the first cached row when none
            // is flagged.
            get { return defaultUser; }
            set 
            {
                // The field changes only when SetDefaultUser commits; a name with no matching row
                // updates zero rows, nothing is committed and the old value stays.
                if (value != defaultUser && SetDefaultUser(value))
                {
                    defaultUser = value;
                }
            }
        }

        private string defaultUser = null;
        #endregion Public Properties
        #region Public Methods

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">True if released.</param>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
            }
            disposed = true;
        }
        #endregion Public Methods

        /// <summary>
        /// Returns false instead of throwing; every failed step logs at Fatal level, and the
        /// constructor turns false into an exception.
        /// </summary>
        private bool Initialize()
        {
            bool ret = false;
            try
            {
                appVersion = new Version(Convert.ToInt32(majorAppVer), Convert.ToInt32(minorAppVer), Convert.ToInt32(buildAppVer), Convert.ToInt32(patchAppVer));
                authConnection = new DbConnector();
                DataDirPath = LoginHelper.GetAppDataDirectory();
                SystemDirPath = LoginHelper.GetAppSystemDirectory();
                // Paths are joined with a backslash, e.g. <data>\pxAuth.ldb, <data>\pxAuth.mdb and
                // <system>\pxAuth.mdb.
                string authLdbFilename = string.Format(@"{0}\{1}", DataDirPath, strPxAuthLDB);
                string authMdbFilename = string.Format(@"{0}\{1}", DataDirPath, strPxAuthMDB);
                string authMdbTemplateFilename = string.Format(@"{0}\{1}", SystemDirPath, strPxAuthMDB);
                authKeys = LoginHelper.GetAuthKeys();

                // delete any lock file that might exist
                if (File.Exists(authLdbFilename))
                {
                    try
                    {
                        File.Delete(authLdbFilename);
                    }
                    catch (Exception e)
                    {
                        logger.Fatal(MethodBase.GetCurrentMethod(), e);
                        return ret;
                    }
                }
                // The template is copied only when no data-directory copy exists, so an existing
                // database and its users are never overwritten here.
                if (!File.Exists(authMdbFilename))
                {
                    // doesn't exist, copy the one in the system directory to the data directory
                    if (File.Exists(authMdbTemplateFilename))
                    {
                        try
                        {
                            File.Copy(authMdbTemplateFilename, authMdbFilename);
                        }
                        catch (Exception e)
                        {
                            logger.Fatal(MethodBase.GetCurrentMethod(), e);
                            return ret;
                        }
                    }
                    else
                    {
                        logger.Fatal(MethodBase.GetCurrentMethod(), Properties.Resources.DB_TemplateNotFound);
                        return ret;
                    }
                }
                // Created before OpenAuthDatabase because a successful open calls Refresh, which
                // clears and fills this list.
                userAuthDetails = new List<UserInformation>();
                ret = OpenAuthDatabase(authMdbFilename);
            }
            catch (Exception e)
            {
                logger.Fatal(MethodBase.GetCurrentMethod(), e);
            }
            return ret;
        }

        /// <summary>
        /// Tries each key in turn, swallowing the exception from a wrong one and stopping at the
        /// first Open that succeeds. With keys k1 and k2, if k1 throws and k2 opens, the loop
        /// breaks, IsOpen is true, Refresh loads the users and true is returned.
        /// </summary>
        private bool OpenAuthDatabase(string authFileName)
        {
            bool ret = false;
            if (authConnection != null)
            {
                foreach (var authKey in authKeys)
                {
                    try
                    {
                        string connString = string.Format(connStringFormat, authFileName, authKey);
                        authConnection.Open(connString);
                        break;
                    }
                    catch (Exception) { }
                }
                if (authConnection.IsOpen())
                {
                    ret = true;
                    Refresh();
                }
                else
                {
                    logger.Error(MethodBase.GetCurrentMethod(), Properties.Resources.Failed_AuthDB);
                }
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), Properties.Resources.Null_DbConnection);
            }
            return ret;
        }

        /// <summary>
        /// Replaces the whole cache from the Authentication table, then reads the database version
        /// and recomputes the default user. Exceptions are not caught here: a non-numeric
        /// BACKUP_SCHEDULE, for example, makes Convert.ToInt16 throw to the caller.
        /// </summary>
        private void Refresh()
        {
            userAuthDetails.Clear();

            using (OleDbDataReader reader = authConnection.Load(selectAuthSQL))
            {
                while (reader != null && reader.Read())
                {
                    // add at the back
                    UserInformation info = new UserInformation()
                    {
                        UserCode = reader["USER_CODE"].ToString(),
                        UserName = reader["USER_NAME"].ToString(),
                        DatabaseName = reader["FILENAME"].ToString(),
                        Hash = reader["HASH"].ToString(),
                        Hint = reader["HINT"].ToString(),
                        SSN = reader["SSN_NUMBER"].ToString(),
                        IsDefault = reader["IS_DEFAULT"].ToString().Equals("Yes"),
                        BackupLast =reader["BACKUP_LAST_DONE"].ToString(),
                        BackupSchedule = Convert.ToInt16(reader["BACKUP_SCHEDULE"].ToString()),
                        SSNEncrypted = reader["SSN_ENCRYPTED"].ToString()
                    };

                    // The data-file path comes from DirectoryHelper's data directory combined with
                    // the FILENAME column.
                    info.DatabaseLocation = string.Format(@"{0}\{1}", DirectoryHelper.GetAppDataDirectory(), info.DatabaseName);

                    userAuthDetails.Add(info);
                }
            }
            using (OleDbDataReader reader = authConnection.Load(selectDBVerSQL))
            {
                // Only the first version row is read; with no rows dbVersion keeps its earlier
                // value.
                if (reader != null && reader.Read())
                {
                    string major = reader["VERMAJOR"].ToString();
                    string minor = reader["VERMINOR"].ToString();
                    string build = reader["BUILD"].ToString();
                    string patch = reader["PATCH"].ToString();
                    dbVersion = new Version(Convert.ToInt32(major), Convert.ToInt32(minor), Convert.ToInt32(build), Convert.ToInt32(patch));
                }
            }
            // Takes the first row flagged as default, otherwise the first cached row in table
            // order, otherwise null. Rows A(No), B(Yes) give B; rows A(No), B(No) give A.
            defaultUser = userAuthDetails.Where(details => details.IsDefault).Select(details => details.UserName).FirstOrDefault();
            if (string.IsNullOrEmpty(defaultUser) && userAuthDetails.Count > 0)
            {
                defaultUser = userAuthDetails[0].UserName;
            }
        }

        /// <summary>
        /// Checks the cache, not the database, with ordinal case-sensitive equality, so "Bob" and
        /// "bob" count as different users.
        /// </summary>
        private bool IsDuplicateUser(string userName)
        {
            var user = userAuthDetails.Where(details => details.UserName.Equals(userName)).FirstOrDefault();
            return (user != null);
        }

        /// <summary>
        /// Clears every default flag, then sets the one for userName inside one transaction; the
        /// commit and the Refresh happen only when exactly one row was updated, otherwise the
        /// transaction is disposed uncommitted and false is returned.
        /// </summary>
        private bool SetDefaultUser(string userName)
        {
            bool ret = false;
            OleDbTransaction transaction = null;
            try
            {
                transaction = authConnection.DbConnection.BeginTransaction();
                // unset others
                authConnection.Execute(updateAuthNoDefaultSQL, transaction);

                // set default
                string sql = string.Format(updateAuthSetDefaultSQL, ReplaceSpecialChars(userName));
                if (authConnection.Execute(sql, transaction) == 1)
                {
                    transaction.Commit();
                    Refresh();
                    ret = true;
                }
            }
            catch (Exception e)
            {
                transaction.Rollback();
                logger.Error(MethodBase.GetCurrentMethod(), e);
            }
            finally { transaction.Dispose(); }
            return ret;
        }

        /// <summary>
        /// Moves the current file aside, moves the new file into its name, then deletes the
        /// set-aside copy; this order is needed because File.Move throws when the destination
        /// exists. For u1.mdb the steps are u1.mdb to oldu1.mdb, newu1.mdb to u1.mdb, then
        /// oldu1.mdb is deleted. Missing files are skipped; any exception logs and returns false,
        /// possibly after some moves have already happened.
        /// </summary>
        private bool SwapDBFiles(string origMDB, string oldMDB, string newMDB)
        {
            bool ret = false;
            try
            {
                // move current to old
                if (File.Exists(origMDB))
                {
                    File.Move(origMDB, oldMDB);
                }
                // move new to current
                if (File.Exists(newMDB))
                {
                    File.Move(newMDB, origMDB);
                }
                // delete old
                if (File.Exists(oldMDB))
                {
                    File.Delete(oldMDB);
                }
                ret = true;
            }
            catch (Exception e)
            {
                logger.Fatal(MethodBase.GetCurrentMethod(), e);
            }
            return ret;
        }

        /// <summary>
        /// The hash is computed from both user name and password, so it must be rewritten whenever
        /// either changes. Errors are logged, rolled back and rethrown, so callers see the
        /// exception.
        /// </summary>
        private void UpdateHashandHint(string userName, string password, string newHint)
        {
            string hash = LoginHelper.ComputePasswordHashB64(userName, password);
            // update auth
            OleDbTransaction transaction = null;
            try
            {
                transaction = authConnection.DbConnection.BeginTransaction();
                string sql = string.Format(updateAuthHashHintSQL, ReplaceSpecialChars(hash), ReplaceSpecialChars(newHint), ReplaceSpecialChars(userName));
                authConnection.Execute(sql, transaction);
                transaction.Commit();
            }
            catch (Exception e)
            {
                logger.Error(MethodBase.GetCurrentMethod(), e);
                transaction.Rollback();
                throw e;
            }
            finally { transaction.Dispose(); }
        }

        /// <summary>
        /// Returns the cached object itself, or null when the name is empty or not cached; only the
        /// empty-name case logs a warning.
        /// </summary>
        private UserInformation GetUserInfo(string userName)
        {
            UserInformation ret = null;
            if (!string.IsNullOrEmpty(userName))
            {
                UserInformation info = userAuthDetails.Where(details => details.UserName.Equals(userName)).FirstOrDefault();
                if (info != null)
                {
                    ret = info;
                }
            }
            else
            {
                logger.Warn(MethodBase.GetCurrentMethod(), Properties.Resources.Empty_Username);
            }
            return ret;
        }

        /// <summary>
        /// Inserts the auth row, reads back the user_code the database assigned, stores the
        /// data-file name built from it, then compacts the user template into that new file, all
        /// before one commit. Every early exit completes the request with an error; the success
        /// path completes it once, at the end, with FileName set.
        /// </summary>
        private void AddUser(Request<UserDetailRequest, LoginValidation> request)
        {
            User user = request.RequestParams.NewUser;
            string fileName = string.Empty;
            LoginValidation validation = new LoginValidation();
            // The duplicate check uses the cache, so it reflects the state as of the last Refresh.
            if (IsDuplicateUser(user.Name))
            {
                string error = Properties.Resources.Duplicate_Username;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            OleDbTransaction transaction = null;
            try
            {
                transaction = authConnection.DbConnection.BeginTransaction();
                // The hash is computed from the raw name and password; only the resulting text is
                // escaped for the SQL literal.
                string hash = ReplaceSpecialChars(LoginHelper.ComputePasswordHashB64(user.Name, user.Password));
                string sql = string.Format(insertNewUserSQL, ReplaceSpecialChars(user.Name), hash, ReplaceSpecialChars(user.Hint), ReplaceSpecialChars(SimpleCryptString.Encrypt(user.SSN)));
                int result = authConnection.Execute(sql, transaction);
                if (result != 1)
                {
                    string error = Properties.Resources.Db_Insert;
                    validation.CustomError = error;
                    request.InvokeComplete(validation);

                    transaction.Rollback();
                    return;
                }
                fileName = user.Name;
                sql = string.Format(selectUserSQL, ReplaceSpecialChars(user.Name));
                using (OleDbDataReader reader = authConnection.Load(sql, transaction))
                {
                    if (reader != null && reader.Read())
                    {
                        // With name alice and user_code 7 this gives alice7.mdb; if no row is read
                        // the name stays alice with no extension.
                        fileName += reader["user_code"].ToString();
                        fileName += ".mdb";
                    }
                }
                sql = string.Format(updateFilenameSQL, ReplaceSpecialChars(fileName), ReplaceSpecialChars(user.Name));
                result = authConnection.Execute(sql, transaction);
                if (result != 1)
                {
                    string error = Properties.Resources.Db_Update;
                    validation.CustomError = error;
                    request.InvokeComplete(validation);
                    transaction.Rollback();
                    return;
                }
                // The new user's data file is a compacted copy of pxUserTemplate.mdb from the
                // system directory, written to the data directory under the name stored in the
                // auth row.
                string oldDataFileName = string.Format(@"{0}\pxUserTemplate.mdb", SystemDirPath);
                string newDataFileName = string.Format(@"{0}\{1}", DataDirPath, fileName);
                string oldConnectionString = string.Format(connStringJetFormat, oldDataFileName);
                string newConnectionString = string.Format(connStringJetWriteWithPwdFormat, newDataFileName, string.Empty);
                // Copy pxUserTemplate.mdb to new file
                if (!InvokeJRO(oldConnectionString, newConnectionString))
                {
                    validation.CustomError = Properties.Resources.Invoke_JRO;
                    request.InvokeComplete(validation);
                    return;
                }
                // Committed only after the data file exists, so a committed auth row always has
                // the file it names.
                transaction.Commit();
                Refresh();

                // Runs against the newly created user file on its own connection, after the auth
                // transaction has been committed.
                using (IDbConnector userMdbConnection = new DbConnector(newDataFileName, string.Empty))
                {
                    sql = insertNewNUASQL;
                    result = userMdbConnection.Execute(sql);
                }
            }
            catch (Exception e)
            {
                logger.Error(MethodBase.GetCurrentMethod(), e);
                transaction.Rollback();
                validation.CustomError = Properties.Resources.General_Exception;
            }
            finally { transaction.Dispose(); }
            validation.FileName = fileName;
            request.InvokeComplete(validation);
        }

        /// <summary>
        /// Every value placed inside a quoted SQL literal passes through
        /// StringHelper.ConvertToTableString here first.
        /// </summary>
        private string ReplaceSpecialChars(string data)
        {
            return StringHelper.ConvertToTableString(data);
        }

        /// <summary>
        /// Checks the current password, compacts the user's file into a new file whose password
        /// slot is empty, swaps the files, then stores the hash of an empty password with an empty
        /// hint. AddUserPassword later accepts this user only because it checks against that same
        /// empty-password hash.
        /// </summary>
        private void RemovePassword(Request<UserDetailRequest, LoginValidation> request)
        {
            User user = request.RequestParams.CurrentUser;
            UserInformation userInfo = this.GetUserInfo(user.Name);
            LoginValidation validation = new LoginValidation();
            if (userInfo == null || !this.ValidateUser(user.Name, user.Password))
            {
                string error = Properties.Resources.Cannot_ChangePassword;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            string dataFileName = string.Format(@"{0}\{1}", DataDirPath, userInfo.DatabaseName);
            string newFileName = string.Format(@"{0}\new{1}", DataDirPath, userInfo.DatabaseName);
            string oldFileName = string.Format(@"{0}\old{1}", DataDirPath, userInfo.DatabaseName);
            // The current password is needed to open the protected source file for compaction.
            string oldConnectionString = string.Format(connStringJetReadWithPwdFormat, dataFileName, user.Password);
            string newConnectionString = string.Format(connStringJetWriteWithPwdFormat, newFileName, string.Empty);

            // Copy data to new file with no password
            if (!InvokeJRO(oldConnectionString, newConnectionString) || !SwapDBFiles(dataFileName, oldFileName, newFileName))
            {
                string error = Properties.Resources.DB_Failed;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            // update the authentication database and update hash with no password
            UpdateHashandHint(user.Name, string.Empty, string.Empty);
            Refresh();
            request.InvokeComplete(validation);
        }

        /// <summary>
        /// Verifies the current name and password, rejects a new name already in the cache, then
        /// rewrites the hash and the name in one transaction. The FILENAME column is not changed,
        /// so the user's data file keeps the name built from the old user name.
        /// </summary>
        private void ChangeUserName(Request<UserDetailRequest, LoginValidation> request)
        {
            User curUser = request.RequestParams.CurrentUser;
            User newUser = request.RequestParams.NewUser;
            LoginValidation validation = new LoginValidation();

            UserInformation userInfo = this.GetUserInfo(curUser.Name);
            if (userInfo == null || !this.ValidateUser(curUser.Name, curUser.Password))
            {
                string error = Properties.Resources.Invalid_UserPassword;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            if (IsDuplicateUser(newUser.Name))
            {
                string error = Properties.Resources.Duplicate_Username;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            OleDbTransaction transaction = null;
            try
            {
                transaction = authConnection.DbConnection.BeginTransaction();
                // The hash depends on the user name, so it is recomputed for the new name together
                // with the new password.
                string hash = LoginHelper.ComputePasswordHashB64(newUser.Name, newUser.Password);
                // The hash update is keyed by the old name, so it must run before the rename
                // statement changes that key.
                string sql = string.Format(updateHashSQL, hash, ReplaceSpecialChars(curUser.Name));
                authConnection.Execute(sql, transaction);

                sql = string.Format(updateUserNameSQL, ReplaceSpecialChars(newUser.Name), ReplaceSpecialChars(curUser.Name));
                authConnection.Execute(sql, transaction);
                transaction.Commit();
                
                Refresh();
                request.InvokeComplete(validation);
                // The success path returns from inside the try; finally still disposes the
                // transaction, and the Not_Completed error below is reached only after an
                // exception.
                return;
            }
            catch (Exception e)
            {
                logger.Error(MethodBase.GetCurrentMethod(), e);
                transaction.Rollback();
            }
            finally { transaction.Dispose(); }
            validation.CustomError = Properties.Resources.Not_Completed ;
            request.InvokeComplete(validation);
        }

        /// <summary>
        /// Verifies the current password, compacts the data file from a read with the old password
        /// into a copy written with the new one, swaps the files, then stores the new hash and
        /// hint. The caller learns of success only through a validation with no CustomError.
        /// </summary>
        private void ChangeUserPassword(Request<UserDetailRequest, LoginValidation> request)
        {
            User curUser = request.RequestParams.CurrentUser;
            User newUser = request.RequestParams.NewUser;
            LoginValidation validation = new LoginValidation();

            UserInformation userInfo = this.GetUserInfo(curUser.Name);
            if (userInfo == null || !this.ValidateUser(curUser.Name, curUser.Password))
            {
                string error = Properties.Resources.Cannot_ChangePassword;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            string dataFileName = string.Format(@"{0}\{1}", DataDirPath, userInfo.DatabaseName);
            string newFileName = string.Format(@"{0}\new{1}", DataDirPath, userInfo.DatabaseName);
            string oldFileName = string.Format(@"{0}\old{1}", DataDirPath, userInfo.DatabaseName);
            string oldConnectionString = string.Format(connStringJetReadWithPwdFormat, dataFileName, curUser.Password);
            string newConnectionString = string.Format(connStringJetWriteWithPwdFormat, newFileName, newUser.Password);
            // Copy with new password
            if (!InvokeJRO(oldConnectionString, newConnectionString) || !SwapDBFiles(dataFileName, oldFileName, newFileName))
            {
                string error = "Change user password failed !";
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            // userInfo.UserName comes from the cache; it matches curUser.Name, because GetUserInfo
            // looked it up by that name with ordinal equality.
            UpdateHashandHint(userInfo.UserName, newUser.Password, newUser.Hint);
            Refresh();
            request.InvokeComplete(validation);
        }

        /// <summary>
        /// Creates the JRO.JetEngine COM object by ProgID and calls its CompactDatabase through
        /// late binding, with source and destination connection strings. If the ProgID is not
        /// registered, GetTypeFromProgID returns null and CreateInstance throws; that exception,
        /// like any other, is logged and turned into false.
        /// </summary>
        private bool InvokeJRO(string oldConnectionString, string newConnectionString)
        {
            bool ret = false;
            try
            {
                object jro = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                object[] param = { oldConnectionString, newConnectionString };
                jro.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, jro, param);
                ret = true;
            }
            catch (Exception e)
            {
                logger.Error(MethodBase.GetCurrentMethod(), e);
            }
            return ret;
        }

        /// <summary>
        /// Used when the user's file has no password: opens the source with no password and writes
        /// the copy with the new one. It returns true only when the compaction, the swap and the
        /// hash and hint update all succeed, and it catches the exception UpdateHashandHint
        /// rethrows.
        /// </summary>
        private bool CompactDatabase(string userName, string fileName, string password, string hint)
        {
            bool ret = false;
            try
            {
                string dataFileName = string.Format(@"{0}\{1}", DataDirPath, fileName);
                string newFileName = string.Format(@"{0}\new{1}", DataDirPath, fileName);
                string oldFileName = string.Format(@"{0}\old{1}", DataDirPath, fileName);
                string oldConnString = string.Format(connStringJetFormat, dataFileName);
                string newConnString = string.Format(connStringJetWriteWithPwdFormat, newFileName, password);

                // COpy to new file with password
                if (InvokeJRO(oldConnString, newConnString) && SwapDBFiles(dataFileName, oldFileName, newFileName))
                {
                    // update the authentication database hash for the implied changes
                    UpdateHashandHint(userName, password, hint);
                    ret = true;
                }
            }
            catch (Exception e)
            {
                logger.Error(MethodBase.GetCurrentMethod(), e);
            }
            return ret;
        }

        private void AddUserPassword(Request<UserDetailRequest, LoginValidation> request)
        {
            User curUser = request.RequestParams.CurrentUser;
            User newUser = request.RequestParams.NewUser;
            LoginValidation validation = new LoginValidation();

            UserInformation userInfo = this.GetUserInfo(curUser.Name);
            // Proceeds only when the stored hash equals the hash computed for an empty password,
            // which is the value RemovePassword writes.
            if (userInfo == null || !this.ValidateUser(curUser.Name, string.Empty))
            {
                string error = Properties.Resources.Set_Password;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            if (!this.CompactDatabase(userInfo.UserName, userInfo.DatabaseName, newUser.Password, newUser.Hint))
            {
                string error = Properties.Resources.Password_Failed;
                logger.Error(MethodBase.GetCurrentMethod(), error);
                validation.CustomError = error;
                request.InvokeComplete(validation);
                return;
            }
            Refresh();
            request.InvokeComplete(validation);
        }

        /// <summary>
        /// Deletes only the auth row; the user's data file is not touched, and the cache keeps the
        /// row until the next Refresh. Commits only when exactly one row was deleted.
        /// </summary>
        private void DeleteCurrentUser(Request<UserDetailRequest, LoginValidation> request)
        {
            User user = request.RequestParams.CurrentUser;
            LoginValidation validation = new LoginValidation();
            OleDbTransaction transaction = null;
            try
            {
                transaction = authConnection.DbConnection.BeginTransaction();
                string sql = string.Format(deleteCurrentUserSQL, ReplaceSpecialChars(user.Name));
                int result = authConnection.Execute(sql, transaction);
                if (result == 1)
                {
                    transaction.Commit();
                }
            }
            catch (Exception e)
            {
                logger.Error(MethodBase.GetCurrentMethod(), e);
                transaction.Rollback();
                validation.CustomError = Properties.Resources.Db_Update;
            }
            finally 
            { 
                transaction.Dispose();
                // Completing the request in finally answers it on every path; deleting zero rows
                // commits nothing and still completes with no error.
                request.InvokeComplete(validation);
            }
        }

        #region IService<string, UserInformation> Members

        /// <summary>
        /// Executes with given request parameters to retrieve user information.
        /// </summary>
        /// <param name="request">The request parameters, here stands for user name.</param>
        public void Execute(Request<string, UserInformation> request)
        {
            // Completes with null when the name is empty or not in the cache.
            request.InvokeComplete(this.GetUserInfo(request.RequestParams));
        }

        #endregion

        #region IService<UserDetailRequest,LoginValidation> Members

        /// <summary>
        /// Executes with given request parameters to perform different tasks.
        /// </summary>
        /// <param name="request">The request parameters.</param>
        public void Execute(Request<UserDetailRequest, LoginValidation> request)
        {
            // This validation is used only by the default branch; each handler answers the request
            // itself through InvokeComplete.
            LoginValidation validation = new LoginValidation();
            UserAction action = request.RequestParams.Action;
            switch (action)
            {
                case UserAction.AddPassword:
                    AddUserPassword(request);
                    break;
                case UserAction.ChangePassword:
                    this.ChangeUserPassword(request);
                    break;
                case UserAction.ChangeUserName:
                    this.ChangeUserName(request);
                    break;
                case UserAction.RemovePassword:
                    this.RemovePassword(request);
                    break;
                case UserAction.AddUser:
                    this.AddUser(request);
                    break;
                case UserAction.DeleteCurrentUser:    
                    this.DeleteCurrentUser(request);
                    break;
                default:
                    string error = "Unhandled request type";
                    validation.CustomError = error;
                    logger.Error(MethodBase.GetCurrentMethod(), error);
                    request.InvokeComplete(validation);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Validates user against authentication database.
        /// </summary>
        /// <param name="userName">User name to validate</param>
        /// <param name="password">Password to validate</param>
        /// <returns>Returns true if both user name and password validated, false otherwise.</returns>
        public bool ValidateUser(string userName, string password)
        {
            bool ret = false;
            string sql = string.Format(selectHashSQL, ReplaceSpecialChars(userName));
            string hash = string.Empty;
            using (OleDbDataReader reader = authConnection.Load(sql))
            {
                if (reader != null && reader.Read())
                {
                    hash = reader["hash"].ToString();
                }
            }
            if (!string.IsNullOrEmpty(hash))
            {
                string computedHash = LoginHelper.ComputePasswordHashB64(userName, password);
                if (hash.Equals(computedHash))
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
