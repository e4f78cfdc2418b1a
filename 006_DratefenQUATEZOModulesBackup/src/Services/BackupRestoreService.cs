/*
 * Backs up and restores a user's application data through zip archives, in two forms: a
 * preferences archive holding selected tables serialized as XML, and a data archive holding a copy
 * of the user's database file, each with a comma-separated text file of user fields. The
 * string-result Execute stores the request's path and options in instance properties and
 * dispatches to one of four handlers, which read those properties. Export handlers write their
 * files to the temp directory, zip them there and copy the zip to the chosen path. Import handlers
 * unzip into the temp directory, then rewrite tables inside a transaction or replace the database
 * file. The response-result Execute only unzips an archive and checks the stored hash against the
 * archived user name.
 */
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;
using Dratefen.QUATEZO.Modules.Backup.Enum;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Ionic.Zip;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using MvvmFoundation.Wpf;
using System.Windows;
using System.Reflection;
using System.Security.Cryptography;

namespace Dratefen.QUATEZO.Modules.Backup.Services
{
    /// <summary>
    /// This handles all the specific aspect of file read export for the application
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BackupRestoreService : IService<BackupRestoreRequest, string>, IService<BackupRestoreRequest, BackupRestoreResponse>, IDisposable
    {
        #region [ Variables ]

        /// <summary>
        /// The authentication service reference
        /// </summary>
        private BackupRestoreAuthService BackupRestoreAuthService;

        /// <summary>
        /// The log reference
        /// </summary>
        private ILogger Logger;

        /// <summary>
        /// This holds the flag for disposed or not
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Whether this backup restore involves the backup for the current user or not 
        /// (restore in place or new user having backup restored)
        /// </summary>
        private bool IsCurrentUserProfile { get; set; }

        /// <summary>
        /// The profile name used in restoring a backup for a new user
        /// </summary>
        private string NewProfileName { get; set; }

        /// <summary>
        /// The selected backup snooze time in days
        /// </summary>
        private string BackupOption { get; set; }

        /// <summary>
        /// The current user backup/restore path
        /// </summary>
        private string SelectedPath { get; set; }


        /// <summary>
        /// Session source of the current user and of new connections to the user's database; GetXml
        /// and ImportPreferences each open and dispose their own connection through it.
        /// </summary>
        ISessionService _sessionService;

        /// <summary>
        /// The preference tables held in a preferences archive, with the row condition used for each
        /// </summary>
        private static readonly Dictionary<string, string> PreferenceTables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Layout", "" },
            { "LayoutComponents", "" },
            { "ApplicationProperties", "" },
            { "PxLayout", "" },
            { "PxLayoutComponents", "" },
            { "PxPreference", "" },
            { "PxPreferenceDetails", "" },
            { "PxPreferenceBigDetails", "" },
            { "PxWatchlistDetails", " WHERE ACCTID='IN-1'" }
        };

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupRestoreService"/> class.
        /// </summary>
        /// <param name="authService">The authentication service</param>
        /// <param name="sessionService">The session service</param>
        /// <param name="logger">The logger</param>
        [ImportingConstructor]
        public BackupRestoreService(BackupRestoreAuthService authService, ISessionService sessionService, ILogger logger)
            : base()
        {
            // The authentication service supplies the database version written into preference
            // archives, the user list checked for duplicate names, and the connector used for
            // AUTHENTICATION updates.
            this.BackupRestoreAuthService = authService;
            _sessionService = sessionService;
            this.Logger = logger;
        }

        #region [ Properties ]
        /// <summary>
        /// Set by MEF property import after the importing constructor has run, so it is not yet
        /// available inside the constructor.
        /// </summary>
        [Import]
        public System.Lazy<IViewLocator> ViewLocator { get; set; }

        [Import]
        public System.Lazy<ILayoutService> _layoutService { get; set; }

        #endregion

        #region [ Backup / Restore Execution]

        /// <summary>
        /// Execute this instance.
        /// </summary>
        /// <param name="request">The request object.</param>
        public void Execute(Request<BackupRestoreRequest, string> request)
        {
            // The part is shared, so these properties live on one instance per container and are
            // overwritten by each call before the chosen handler reads them.
            BackupRestoreOpertion operation = request.RequestParams.BackupRestore;
            this.SelectedPath = request.RequestParams.SelectedPath;

            // An operation value outside these four branches completes nothing, so the caller's
            // completion is never invoked.
            if (operation == BackupRestoreOpertion.BackupPreference)
            {
                // export
                request.InvokeComplete(this.ExportPreferences());
            }
            else if (operation == BackupRestoreOpertion.RestorePreference)
            {
                // import
                request.InvokeComplete(this.ImportPreferences());

            }
            else if (operation == BackupRestoreOpertion.RestoreData)
            {
                // Only the data restore reads the profile choice and new name; ImportData chooses
                // between restoring over the current profile and creating a new one from
                // IsCurrentUserProfile.
                this.IsCurrentUserProfile = request.RequestParams.IsCurrentUserProfile;
                this.NewProfileName = request.RequestParams.NewProfileName;
                this.BackupOption = request.RequestParams.BackupOption;
                // import for the current user
                request.InvokeComplete(this.ImportData(request.RequestParams.Password));
            }
            else if (operation == BackupRestoreOpertion.BackupData)
            {
                // BackupOption is passed to UpdateData after the archive is written, where it
                // becomes the stored backup schedule.
                this.BackupOption = request.RequestParams.BackupOption;
                request.InvokeComplete(this.ExportData());
            }
        }

       #endregion

        #region [Backup Restore handlers]

        /// <summary>
        /// This will encode the string by inverting the low eight bits of each character.
        /// </summary>
        /// <param name="data">The string to encode.</param>
        /// <returns>The encoded string.</returns>
        private string HashString(string data)
        {
            int original;
            String encodedData = "";
            for (int charIndex = 0; charIndex < data.Length; charIndex++)
            {
                original = (int)data[charIndex];
                // XOR with 0xFF flips only the low eight bits and leaves higher bits alone, so
                // applying it twice gives back the input; for example 'A' (0x41) becomes 0xBE, and
                // 0xBE becomes 0x41 again.
                original = original ^ 0xFF;
                encodedData += Convert.ToChar(original);
            }

            return encodedData;
        }

        /// <summary>
        /// This will decode an encoded string.
        /// </summary>
        /// <param name="data">The encoded string.</param>
        /// <returns>The decoded string.</returns>
        private string UnHashString(string data)
        {
            // Decoding is the same operation as encoding, because XOR with 0xFF undoes itself.
            return this.HashString(data);
        }

        #region [Archive support]

        /// <summary>
        /// Create the archive.
        /// </summary>
        /// <param name="filename">The archive name.</param>
        /// <param name="textfilename">The user information file to backup.</param>
        /// <param name="contentfilename">The content file to backup.</param>
        /// <returns>Whether the archive was created succesfully.</returns>
        private bool Zip(string filename, string textfilename, string contentfilename)
        {
            bool backedup = false;
            try
            {
                // The zip is disposed even when AddFile or Save throws; the catch then turns the
                // error into a false result.
                using (ZipFile zip = new ZipFile())
                {
                    // An empty directory path puts each file at the root of the archive, which
                    // UnZip relies on when it joins entry names directly onto the temp directory.
                    zip.AddFile(textfilename, "");
                    zip.AddFile(contentfilename, "");
                    zip.Save(filename);
                    backedup = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing input file, is logged and reported only through
                // the false result.
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
            return backedup;
        }

        /// <summary>
        /// Un-zip the specified archive.
        /// </summary>
        /// <param name="filename">The archive.</param>
        /// <param name="extractedfilename">The extracted prefs file name.</param>
        /// <param name="datafile">The extracted data file name.</param>
        /// <returns>Whether the archive was successfully extracted.</returns>
        private bool UnZip(string filename, out string extractedfilename, out string datafile)
        {
            bool retval = false;
            extractedfilename = string.Empty;
            datafile = string.Empty;
            try
            {
                // Returns true only when every entry was read and extracted; on an exception the
                // out values keep whatever was set before it, and entries already extracted stay
                // in the temp directory.
                using (ZipFile zip = ZipFile.Read(filename))
                {
                    foreach (ZipEntry e in zip)
                    {
                        // Each entry's full target path must start with the temp directory's full
                        // path; otherwise the exception ends the loop and the catch below turns it
                        // into a false result.
                        if (!Path.GetFullPath(Path.Combine(DirectoryHelper.GetTempDirectory(), e.FileName)).StartsWith(Path.GetFullPath(DirectoryHelper.GetTempDirectory())))
                        {
                            throw new InvalidDataException("The archive contains an entry outside its folder.");
                        }
                        // Files of the same name already in the temp directory are replaced
                        // without prompting.
                        e.Extract(DirectoryHelper.GetTempDirectory(), ExtractExistingFileAction.OverwriteSilently);

                        // Both .xml and .mdb entries go to the first out value, so a later
                        // matching entry replaces an earlier one; the extension test is
                        // case-sensitive, so an entry ending in .XML is extracted but not
                        // reported.
                        if (Path.GetExtension(e.FileName).Equals(".xml") || Path.GetExtension(e.FileName).Equals(".mdb"))
                        {
                            extractedfilename = DirectoryHelper.GetTempDirectory() + e.FileName;
                        }
                        // The .txt entry holding the comma-separated user fields goes to the
                        // second out value; callers give their variables different names but take
                        // the .xml or .mdb path from the first and the .txt path from the second.
                        if (Path.GetExtension(e.FileName).Equals(".txt"))
                        {
                            datafile = DirectoryHelper.GetTempDirectory() + e.FileName;
                        }
                    }
                }
                retval = true;
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }

            return retval;
        }

        #endregion

        #region[Export]

        /// <summary>
        /// Creates backup.
        /// </summary>
        private string ExportPreferences()
        {
            // The returned text is the only outcome the caller sees; exceptions are logged and
            // leave this failure text in place.
            string retval = "The desired operation has failed.";

            int majorver;
            int minorver;
            int build;
            string patchver;

            // Major, minor, build and revision are written into the archive's version element;
            // ImportPreferences reads back only major and minor.
            majorver = BackupRestoreAuthService.DatabaseVersion.Major;
            string majorverString = majorver.ToString();
            minorver = BackupRestoreAuthService.DatabaseVersion.Minor;
            string minorverString = minorver.ToString();
            build = BackupRestoreAuthService.DatabaseVersion.Build;
            string buildString = build.ToString();
            patchver = BackupRestoreAuthService.DatabaseVersion.Revision.ToString();

            try
            {
                // The XML is built by string concatenation, so each table fragment from GetXml
                // must already escape its values, which ReplaceSpecialChars does for row values.
                StringBuilder stringbuilderDatabase = new StringBuilder("<?xml version=\"1.0\" ?> <preferences>");

                stringbuilderDatabase.Append(String.Format("<version vermajor = \"{0}\" verminor=\"{1}\" build=\"{2}\" patch=\"{3}\"/>", majorverString, minorverString, buildString, patchver));

                // These table names and conditions must match the PreferenceTables dictionary,
                // because ImportPreferences rejects any table not listed there and deletes rows
                // using the dictionary's condition.
                stringbuilderDatabase.Append(GetXml("Layout", ""));
                stringbuilderDatabase.Append(GetXml("LayoutComponents", ""));
                stringbuilderDatabase.Append(GetXml("ApplicationProperties", ""));
                stringbuilderDatabase.Append(GetXml("PxLayout", ""));
                stringbuilderDatabase.Append(GetXml("PxLayoutComponents", ""));
                stringbuilderDatabase.Append(GetXml("PxPreference", ""));
                stringbuilderDatabase.Append(GetXml("PxPreferenceDetails", ""));
                stringbuilderDatabase.Append(GetXml("PxPreferenceBigDetails", ""));
                stringbuilderDatabase.Append(GetXml("PxWatchlistDetails", " WHERE ACCTID='IN-1'"));
                stringbuilderDatabase.Append("</preferences>");

                UserInformation user = GetCurrentUserInformation();

                // Six fields in a fixed order: user name, database name, hash, XOR-encoded hint,
                // XOR-encoded SSN, and Yes or No for the default flag. Restore splits on every
                // comma and reads the fields by position.
                string userData = string.Format("{0},{1},{2},{3},{4},{5}",
                    user.UserName, user.DatabaseName, user.Hash, HashString(user.Hint), HashString(user.SSN.ToString()), user.IsDefault ? "Yes" : "No");

                // Temp files are named after the current database name without its extension; for
                // example a database named data.mdb gives data.txt and data.xml in the temp
                // directory.
                string destFilename = DirectoryHelper.GetTempDirectory() + Path.GetFileNameWithoutExtension(_sessionService.CurrentUser.DatabaseName);
                // Written as UTF-16 with a byte order mark; the StreamReader constructor used on
                // restore detects that mark, so the text reads back as written even though
                // Encoding.Default is passed there.
                File.WriteAllText(destFilename + ".txt", userData, Encoding.Unicode);

                // Write the document to file.
                File.WriteAllText(destFilename + ".xml", stringbuilderDatabase.ToString(), Encoding.Default);
                // The zip is built in the temp directory under the target's file name with .zip,
                // and is copied to SelectedPath only once it exists.
                string backupname = DirectoryHelper.GetTempDirectory() + Path.GetFileNameWithoutExtension(SelectedPath) + ".zip";

                if (this.Zip(backupname, destFilename + ".txt", destFilename + ".xml"))
                {
                    // An existing target is replaced only after a Yes in the dialog; a No returns
                    // the cancel text.
                    if (File.Exists(SelectedPath))
                    {
                        string filechangeMessage = string.Format("{0} already exists.\r\nDo you want to replace it?", SelectedPath);
                        if (MessageBoxEx.Show(filechangeMessage, "Sample Trading Desk", MessageBoxButton.YesNo, MessageBoxImage.None, MessageBoxResult.None) == MessageBoxResult.Yes)
                        {
                            File.Copy(backupname, SelectedPath, true);
                        }
                        else
                        {
                            return "Operation Cancelled";
                        }
                    }
                    else
                    {
                        File.Copy(backupname, SelectedPath, true);
                    }
                }
                else
                {
                    return retval;
                }

                // The temp copies are removed only after the archive has reached its destination.
                File.Delete(backupname);
                File.Delete(destFilename + ".txt");
                File.Delete(destFilename + ".xml");
                retval = "The desired operation has been completed successfully.";
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }

            return retval;
        }

        #endregion

        #region[Import]

        /// <summary>
        /// Restores the preference tables from a preferences archive: it unzips, checks the archive
        /// version against the database version, then inside one transaction deletes and reinserts
        /// each table's rows, so an exception rolls back every table together.
        /// </summary>
        private string ImportPreferences()
        {
            string retval = "The desired operation has failed.";
            OleDbTransaction trans = null;

            // Validate the file exists.
            if (!File.Exists(SelectedPath))
            {
                retval = "The specified archive does not exist.";
                return retval;
            }

            string extractedPrefsFilename;
            string extractedDataFilename;
            // The .xml path arrives in the first out value and the .txt path in the second.
            bool unzipped = this.UnZip(SelectedPath, out extractedPrefsFilename, out extractedDataFilename);

            // A data archive yields an .mdb path here and is turned away by the extension check.
            if (!unzipped || string.IsNullOrEmpty(extractedPrefsFilename) || !Path.GetExtension(extractedPrefsFilename).Equals(".xml"))
            {
                return retval;
            }

            string majorverString = "";
            string minorverString = "";

            // load xml from file.
            string xml = string.Empty;
            // The whole file is read into one string so it can be parsed twice, once for the
            // version and once for the tables.
            using (StreamReader sr = new StreamReader(extractedPrefsFilename, Encoding.Default))
            {
                if (sr != null)
                {
                    xml = sr.ReadToEnd();
                    sr.Close();
                }
            }

            // Takes vermajor and verminor from any version element below the root; if several are
            // present, the last one read wins.
            foreach (XAttribute el in XDocument.Parse(xml).Elements().Descendants(XName.Get("version")).Attributes())
            {
                if (el.Name == XName.Get("vermajor"))
                {
                    majorverString = el.Value;
                }
                if (el.Name == XName.Get("verminor"))
                {
                    minorverString = el.Value;
                }
            }

            Version currentver;
            // Missing attributes leave "." or a single number, which fails to parse and ends the
            // restore with the failure text; "5.2" parses as version 5.2.
            if (!Version.TryParse(majorverString + "." + minorverString, out currentver))
            {
                return retval;
            }
            // Only major and minor are compared, so build and patch differences never block a
            // restore.
            Version desiredver = new Version(BackupRestoreAuthService.DatabaseVersion.Major, BackupRestoreAuthService.DatabaseVersion.Minor);


            // Example: an archive from 5.3 is refused on a 5.2 database, while archives from 5.2
            // or 4.9 go ahead.
            if (currentver > desiredver)
            {
                retval = "Archived information from a newer version cannot be restored to an older version.  Please upgrade to the most recent version.";
                return retval;
            }

            // Connect to the database file.
            IDbConnector db = _sessionService.CreateUserDBConnection();
            // No transaction exists yet, so returning here needs no rollback.
            if (db == null)
            {
                return retval;
            }

            try
            {
                // Transaction
                trans = db.DbConnection.BeginTransaction();
                // Each table element's name selects its row condition from PreferenceTables; the
                // dictionary ignores case, so a name differing only in case still matches.
                var tables = XDocument.Parse(xml).Elements().Descendants(XName.Get("table"));

                foreach (var el in tables)
                {
                    string table = el.Attribute(XName.Get("name")).Value;
                    string condition;
                    // An unlisted table aborts the whole restore, and the finally block rolls back
                    // any tables already rewritten.
                    if (!PreferenceTables.TryGetValue(table, out condition))
                    {
                        throw new InvalidDataException("The archive contains an unknown table.");
                    }

                    StringBuilder columnnames = new StringBuilder();
                    // Column names are bracketed by QuoteColumnName, which refuses empty names or
                    // names with brackets, then joined with commas; the trailing comma is removed
                    // next.
                    var quotedColumnNames = el.Descendants("columns").Descendants("column").Attributes("name").Select(val => QuoteColumnName(val.Value) + ",").ToList();
                    foreach (var col in quotedColumnNames)
                    {
                        columnnames.Append(col);
                    }

                    columnnames.Remove(columnnames.Length - 1, 1);

                    // Get the rows
                    var rowElements = el.Descendants("rows").Descendants("row").Select(val => val).ToList();

                    // Rows matching the dictionary's condition are deleted before inserting, so
                    // the archive's rows replace them; for PxWatchlistDetails only rows whose
                    // ACCTID is 'IN-1' are touched.
                    string delete = string.Format("DELETE FROM {0} {1}", table, condition);
                    db.Execute(delete, trans);

                    // Values are taken from each row's attributes in document order and paired
                    // with the columns by position; export writes both as c0, c1 and so on in the
                    // same field order, which keeps them aligned.
                    foreach (var r in rowElements)
                    {
                        StringBuilder allvaluessql = new StringBuilder();
                        foreach (var attribute in r.Attributes())
                        {
                            // Each value is unescaped, its single quotes doubled and the result
                            // quoted as text; for example O'Brien becomes 'O''Brien'. Boolean
                            // columns arrive as 0 or -1 from export.
                            allvaluessql.Append(string.Format("'{0}',", ReverseReplaceSpecialChars(attribute.Value).Replace("'", "''")));
                        }

                        // Remove the last comma
                        allvaluessql.Remove(allvaluessql.Length - 1, 1);

                        // The column list and the values list are both comma-joined in the same
                        // order, so an insert for three columns has three quoted values.
                        string insert = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, columnnames, allvaluessql);
                        db.Execute(insert, trans);
                    }
                }

                // Commit
                trans.Commit();

                // Delete the extracted files.
                File.Delete(extractedPrefsFilename);
                File.Delete(extractedDataFilename);
                retval = "The desired operation has been completed successfully.";
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // Rollback this transaction if not cleared.
                if (trans != null && trans.Connection != null)
                {
                    // Commit clears the transaction's Connection, so this rollback runs only when
                    // an exception skipped the commit.
                    trans.Rollback();
                }

                if (db != null)
                {
                    // The connection from CreateUserDBConnection is disposed on every exit from
                    // the try block, whether it succeeded or failed.
                    db.Dispose();
                    db = null;
                }
            }

            return retval;
        }

        #endregion

        #region [Utilities]

        /// <summary>
        /// Method to get the current login user information.
        /// </summary>
        /// <returns>UserInformation object</returns>
        public UserInformation GetCurrentUserInformation()
        {
            return _sessionService.CurrentUser;
        }

        /// <summary>
        /// Gets the XML text.
        /// </summary>
        /// <param name="tablename">Name of the table.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>The xml representation of the table.</returns>
        private string GetXml(string tablename, string condition)
        {
            // Serializes one table into a table element holding a columns list and one row element
            // per record; if the reader is null the result is an empty string and the table is
            // left out of the archive.
            StringBuilder stringbuilder = new StringBuilder();
            StringBuilder rows = new StringBuilder();
            StringBuilder columns = new StringBuilder();

            // Each table gets its own connection, disposed at the end of this method.
            IDbConnector db = _sessionService.CreateUserDBConnection();

            // The condition is appended verbatim, so it must be empty or start with WHERE; the
            // same SQL text is recorded in the source attribute.
            string sql = string.Format("SELECT * FROM {0} {1}", tablename, condition);

            OleDbDataReader reader = db.Load(sql);

            if (reader != null)
            {
                int rowcounter = 0;

                DataTable schematable = reader.GetSchemaTable();

                stringbuilder.Append(string.Format("<table name=\"{0}\" source=\"{1}\">", tablename, sql));
                if (schematable != null)
                {
                    columns.Clear();

                    StringBuilder c = new StringBuilder("<columns>");
                    foreach (DataRow row in schematable.Rows)
                    {
                        // Schema rows describe the columns in field order; positions 0, 2 and 6
                        // supply the name, size and type attributes.
                        string colname = row[0].ToString();
                        string colsize = row[2].ToString();
                        string coltype = row[6].ToString();
                        string colattr = "";
                        // Column ids c0, c1 and so on come from this counter and match the
                        // attribute names given to row values below, so a column's id equals its
                        // row attribute name.
                        string colid = string.Format("c{0}", rowcounter.ToString());

                        columns.Append(string.Format("<column name = \"{0}\" size=\"{1}\" type=\"{2}\" attributes=\"{3}\" id=\"{4}\"/>", colname, colsize, coltype, colattr, colid));

                        rowcounter++;
                    }

                    c.Append(columns);
                    c.Append("</columns>");

                    StringBuilder r = new StringBuilder("<rows>");
                    while (reader.Read())
                    {
                        StringBuilder attributes = new StringBuilder();

                        // attribute:
                        for (int x = 0; x <= reader.FieldCount - 1; x++)
                        {
                            string attributeId = string.Format("c{0}", x.ToString());
                            string attributeValue = string.Empty;
                            // Booleans are stored as 0 for False and -1 otherwise; for example
                            // True becomes -1.
                            if (reader.GetDataTypeName(x) == "DBTYPE_BOOL")
                            {
                                attributeValue = string.Format("=\"{0}\" ", reader.GetValue(x).ToString() == "False" ? "0" : "-1");
                            }
                            else
                            {
                                // Other values go through ToString and XML escaping; a database
                                // null gives an empty string, since DBNull.ToString returns one.
                                attributeValue = string.Format("=\"{0}\" ", this.ReplaceSpecialChars(reader.GetValue(x).ToString()));
                            }

                            attributes.Append(string.Format("{0}{1}", attributeId, attributeValue));
                        }

                        // The rows builder is cleared for each record and holds only the current
                        // row element before it is appended to r.
                        rows.Clear();
                        rows.Append("<row ");
                        rows.Append(attributes);

                        rows.Append(" />");

                        r.Append(rows);
                    }
                    r.Append("</rows>");

                    stringbuilder.Append(c);
                    stringbuilder.Append(r);

                    stringbuilder.Append("</table>");
                }
            }

            // The connection is disposed whether or not the reader returned data.
            db.Dispose();

            return stringbuilder.ToString();
        }

        /// <summary>
        /// Creates the data backup.
        /// </summary>
        private string ExportData()
        {
            // Backs up the whole user database: writes the user fields file, copies the live
            // database file into the temp directory, zips both, copies the zip to SelectedPath,
            // then records the backup time and schedule through UpdateData.
            string retval = "The desired operation has failed.";
            try
            {
                string destFilename = DirectoryHelper.GetTempDirectory() + Path.GetFileNameWithoutExtension(_sessionService.CurrentUser.DatabaseName);

                UserInformation user = GetCurrentUserInformation();

                string userData = string.Format("{0},{1},{2},{3},{4},{5}",
                    user.UserName, user.DatabaseName, user.Hash, HashString(user.Hint), HashString(user.SSN.ToString()), user.IsDefault ? "Yes" : "No");

                File.WriteAllText(destFilename + ".txt", userData, Encoding.Unicode);

                // The copy keeps DatabaseName's full file name, while the zip below asks for the
                // name without extension plus .mdb; these match only when DatabaseName ends in
                // .mdb, and otherwise Zip fails and the failure text is returned.
                File.Copy(_sessionService.CurrentUser.DatabaseLocation, DirectoryHelper.GetTempDirectory() + Path.GetFileName(_sessionService.CurrentUser.DatabaseName), true);

                string backupname = DirectoryHelper.GetTempDirectory() + Path.GetFileNameWithoutExtension(SelectedPath) + ".zip";


                // The .mdb entry is what UnZip later reports as the data file, and both restore
                // paths require that extension.
                if (this.Zip(backupname, destFilename + ".txt", destFilename + ".mdb"))
                {
                    if (File.Exists(SelectedPath))
                    {
                        string filechangeMessage = string.Format("{0} already exists.\r\nDo you want to replace it?", SelectedPath);
                        if (MessageBoxEx.Show(filechangeMessage, "Sample Trading Desk", MessageBoxButton.YesNo, MessageBoxImage.None, MessageBoxResult.None) == MessageBoxResult.Yes)
                        {
                            File.Copy(backupname, SelectedPath, true);
                        }
                        else
                        {
                            return "Operation Cancelled";
                        }
                    }
                    else
                    {
                        File.Copy(backupname, SelectedPath, true);
                    }
                }
                else
                {
                    return retval;
                }
                // Runs only after the archive has reached SelectedPath, so a cancelled or failed
                // backup leaves the stored backup time unchanged; an exception here is logged and
                // the failure text returned even though the archive was already copied.
                UpdateData(user.UserCode, BackupOption);

                File.Delete(backupname);
                File.Delete(destFilename + ".txt");
                File.Delete(destFilename + ".mdb");
                retval = "The desired operation has been completed successfully.";
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }

            return retval;
        }

        /// <summary>
        /// Restores the data from backup.
        /// </summary>
        private string ImportData(string password)
        {
            string retval = "The desired operation has failed.";
            // IsCurrentUserProfile and NewProfileName come from the latest RestoreData request.
            if (IsCurrentUserProfile)
            {
                // Restore data to an existing profile
                retval = this.ImportCurrentData();
            }
            else
            {
                // Restore data to a new profile
                retval = this.ImportNewProfileData(password);
            }

            return retval;
        }

        /// <summary>
        /// Replaces the current user's database file with the one in a data archive, but only when
        /// the archive's user name and decoded SSN match the session user; the replaced file is
        /// kept as a .prerestore copy in the temp directory.
        /// </summary>
        private string ImportCurrentData()
        {
            string retval = "The desired operation has failed.";
            // Validate the file exists.
            if (!File.Exists(SelectedPath))
            {
                retval = "The specified archive does not exist.";
                return retval;
            }

            string extractedDataFilename;
            string extractedPrefsFilename;
            // The first out value holds the .mdb or .xml path and the second holds the .txt user
            // fields file.
            bool unzipped = this.UnZip(SelectedPath, out extractedDataFilename, out extractedPrefsFilename);

            if (!unzipped || string.IsNullOrEmpty(extractedDataFilename))
            {
                return retval;
            }

            // Validate the file exists.
            if (!File.Exists(extractedDataFilename) || !Path.GetExtension(extractedDataFilename).Equals(".mdb") || !File.Exists(extractedPrefsFilename))
            {
                // Also returned for a preferences archive, since its .xml path fails the .mdb
                // check.
                retval = "This archive does not contain a user database.";
                return retval;
            }

            var data = new StreamReader(extractedPrefsFilename, Encoding.Default);
            string userDataStr = data.ReadToEnd();
            data.Close();

            // Fields split on every comma: 0 user name, 1 database name, 2 hash, 3 encoded hint, 4
            // encoded SSN, 5 default flag; fewer than six pieces ends with the failure text.
            string[] userData = userDataStr.Split(',');
            if (userData.Length < 6)
            {
                return retval;
            }
            string hint = this.UnHashString(userData[3]);

            // Both the decoded SSN and the user name must equal the session user's under ordinal,
            // case-sensitive comparison; otherwise the database is left alone.
            if (this.UnHashString(userData[4]) == _sessionService.CurrentUser.SSN && userData[0] == _sessionService.CurrentUser.UserName)
            {
                // The .prerestore copy is written before the overwrite, so it holds the database
                // as it was just before the restore.
                try
                {
                    // backup the existing file
                    File.Copy(_sessionService.CurrentUser.DatabaseLocation, DirectoryHelper.GetTempDirectory() + Path.GetFileNameWithoutExtension(_sessionService.CurrentUser.DatabaseName) + ".prerestore", true);

                    // now copy the data file
                    File.Copy(extractedDataFilename, _sessionService.CurrentUser.DatabaseLocation, true);

                    // Update info.
                    string SQLUpdateBackupInformation = "UPDATE AUTHENTICATION SET USER_NAME='" + userData[0].Replace("'", "''") + "',FILENAME='" + userData[1].Replace("'", "''") + "',HASH='" + userData[2].Replace("'", "''") + "',HINT='" + hint.Replace("'", "''") + "', IS_DEFAULT='" + userData[5].Replace("'", "''") + "' WHERE USER_CODE =" + GetCurrentUserInformation().UserCode;
                    // The current user code's AUTHENTICATION row is rewritten from the archived
                    // fields with single quotes doubled; the SSN column is not part of this
                    // update.
                    this.BackupRestoreAuthService.DbConnector.Execute(SQLUpdateBackupInformation);

                    // Reload the data.
                    this.BackupRestoreAuthService.Refresh();

                    // Delete the extracted files.
                    File.Delete(extractedPrefsFilename);
                    // Extracted files are deleted only on success; the .prerestore copy stays in
                    // the temp directory.
                    File.Delete(extractedDataFilename);

                    retval = "The desired operation has been completed successfully.";
                }
                catch (Exception ex)
                {
                    Logger.Error(MethodBase.GetCurrentMethod(), ex);
                }
            }
            else
            {
                retval = "This archive is not one from the current user.";
            }

            return retval;
        }

        /// <summary>
        /// Creates a new profile from a data archive: inserts an AUTHENTICATION row for
        /// NewProfileName, reads back its user code, points the row at a file named from the name
        /// and code, and copies the archived database there, all inside one transaction committed
        /// before the service reloads its data.
        /// </summary>
        private string ImportNewProfileData(string password)
        {
            string retval = "The desired operation has failed.";
            OleDbTransaction trans = null;

            if (string.IsNullOrEmpty(NewProfileName))
            {
                retval = "When restoring to a new user, you must enter a new username!";
                return retval;
            }
            UserInformation matchedUserInfo = (from user in this.BackupRestoreAuthService.UserInformation
                                               where user.UserName == NewProfileName
                                               select user).FirstOrDefault();
            // Name comparison is exact and case-sensitive, so 'Ann' and 'ann' count as different
            // names.
            if (matchedUserInfo != null && matchedUserInfo.UserName == NewProfileName)
            {
                retval = "The new username can not duplicate an existing username!";
                return retval;
            }
            string desFile = string.Empty;
            string userCode = string.Empty;
            try
            {
                // Validate the file exists.
                if (!File.Exists(SelectedPath))
                {
                    retval = "The specified archive does not exist.";
                    return retval;
                }

                string extractedDataFilename;
                string extractedPrefsFilename;
                // The first out value holds the .mdb or .xml path and the second the .txt user
                // fields file.
                bool unzipped = this.UnZip(SelectedPath, out extractedDataFilename, out extractedPrefsFilename);

                if (!unzipped || string.IsNullOrEmpty(extractedDataFilename))
                {
                    return retval;
                }

                // Validate the file exists.
                if (!File.Exists(extractedDataFilename) || !Path.GetExtension(extractedDataFilename).Equals(".mdb"))
                {
                    retval = "This archive does not contain a user database.";
                    return retval;
                }
                if (!File.Exists(extractedPrefsFilename))
                {
                    retval = "This archive does not contain a user database.";
                    return retval;
                }
                var prefInfo = new StreamReader(extractedPrefsFilename, Encoding.Default);
                string userDataStr = prefInfo.ReadToEnd();
                prefInfo.Close();

                if (string.IsNullOrEmpty(userDataStr))
                {
                    retval = "This archive does not contain a user database.";
                    return retval;
                }
                // Fields are read by position; an archive with fewer than five fields throws here,
                // and the catch logs it and returns the failure text.
                string[] userData = userDataStr.Split(',');
                string hash = userData[2];
                string hint = this.UnHashString(userData[3]);
                string ssn = this.UnHashString(userData[4]);

                // The insert, the user code lookup and the filename update all run in this
                // transaction on the authentication connector.
                trans = this.BackupRestoreAuthService.DbConnector.DbConnection.BeginTransaction();
                // Inserted with placeholder filename 'temp', not default, schedule 3 and empty
                // backup fields; FILENAME is replaced once the generated user code is known.
                string insertSql = @"INSERT INTO Authentication (user_name, filename, hash, hint, ssn_number, is_default, BACKUP_LAST_DONE, BACKUP_SCHEDULE, ssn_encrypted) VALUES ('{0}','temp','{1}','{2}','{3}','No','',3, '')";
                string getUserCodeSql = @"SELECT user_code FROM Authentication WHERE user_name='{0}'";
                string formatUserName = StringHelper.ConvertToTableString(NewProfileName);
                // The stored hash is GetMD5Hash of the new name followed by the password; for
                // example name ann with password pw hashes the text "annpw".
                string userNameWithPwdHash = NewProfileName + password;
                string insertStatement = string.Format(insertSql, formatUserName, this.GetMD5Hash(userNameWithPwdHash), hint.Replace("'", "''"), ssn.Replace("'", "''"));
                this.BackupRestoreAuthService.DbConnector.Execute(insertStatement, trans);
                string selectStatement = string.Format(getUserCodeSql, formatUserName);

                // The reader runs inside the same transaction, so it sees the row inserted above
                // before the commit.
                using (OleDbDataReader reader = this.BackupRestoreAuthService.DbConnector.Load(selectStatement, trans))
                {
                    if (reader != null && reader.Read())
                    {
                        userCode = reader["user_code"].ToString();
                    }
                }
                // Update info.
                if (!string.IsNullOrEmpty(userCode))
                {
                    // Example: if the formatted name is ann and the user code is 12, FILENAME
                    // becomes ann12.mdb; the file itself is copied under the unformatted
                    // NewProfileName followed by the code.
                    desFile = formatUserName + userCode + ".mdb";
                    string SQLUpdateBackupInformation = "UPDATE AUTHENTICATION SET FILENAME = '" + desFile + "' WHERE USER_CODE =" + userCode;
                    this.BackupRestoreAuthService.DbConnector.Execute(SQLUpdateBackupInformation, trans);
                    File.Copy(extractedDataFilename, DirectoryHelper.GetAppDataDirectory() + "\\" + NewProfileName + userCode + ".mdb", true);

                }
                // Commit clears the transaction's Connection, which keeps the finally block from
                // rolling back afterwards.
                if (trans != null && trans.Connection != null)
                {
                    trans.Commit();
                    this.BackupRestoreAuthService.Refresh();
                }

                retval = "The desired operation has been completed successfully.";
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // Rollback this transaction if not cleared.
                if (trans != null && trans.Connection != null)
                {
                    // Reached only when an exception left the transaction open; returns before
                    // BeginTransaction leave trans null.
                    trans.Rollback();
                }
            }
            return retval;
        }

        /// <summary>
        /// Encloses a column name in brackets for use in a statement.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <returns>The bracketed column name.</returns>
        private static string QuoteColumnName(string name)
        {
            // A bracket in the name could end the bracketed identifier early, so such names and
            // empty names abort the restore.
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '[', ']' }) >= 0)
            {
                throw new InvalidDataException("The archive contains an invalid column name.");
            }

            // Example: Layout Name becomes [Layout Name].
            return "[" + name + "]";
        }

        /// <summary>
        /// The reverse operation, replacing special characters
        /// </summary>
        /// <param name="data">The string to convert</param>
        /// <returns>Returns the converted string</returns>
        private string ReverseReplaceSpecialChars(string data)
        {
            // &amp; is decoded first, then &gt;, &lt; and &quot;; each Contains test looks at the
            // original input, not the partly decoded text. Example: "a &lt; b" becomes "a < b".
            StringBuilder text = new StringBuilder(data);

            if (text.Length > 0)
            {
                if (data.Contains("&amp;"))
                {
                    text = text.Replace("&amp;", "&");
                }
                if (data.Contains("&gt;"))
                {
                    text = text.Replace("&gt;", ">");
                }
                if (data.Contains("&lt;"))
                {
                    text = text.Replace("&lt;", "<");
                }
                if (data.Contains("&quot;"))
                {
                    text = text.Replace("&quot;", "\"");
                }

                // The marker VARIANT_VT_NULL is removed wherever it appears, so a value made only
                // of it is inserted as an empty string.
                if (data.Contains("VARIANT_VT_NULL"))
                {
                    text = text.Replace("VARIANT_VT_NULL", "");
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// Replaces the special characters.
        /// </summary>
        /// <param name="data">Text to replace</param>
        /// <returns>replaced text</returns>
        private string ReplaceSpecialChars(string data)
        {
            // & is escaped first so the ampersands added by later replacements are not escaped
            // again; for example a<b&c becomes a&lt;b&amp;c. Apostrophes are left as they are,
            // since values are written inside double quotes.
            StringBuilder text = new StringBuilder(data);

            if (text.Length > 0)
            {
                if (data.Contains("&"))
                {
                    text = text.Replace("&", "&amp;");
                }
                if (data.Contains(">"))
                {
                    text = text.Replace(">", "&gt;");
                }
                if (data.Contains("<"))
                {
                    text = text.Replace("<", "&lt;");
                }
                if (data.Contains("\""))
                {
                    text = text.Replace("\"", "&quot;");
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// Gets the MD 5 hash.
        /// </summary>
        /// <param name="input">The input.</param>
        private string GetMD5Hash(string input)
        {
            // Empty or null input yields an empty string instead of a hash.
            string hash = string.Empty;
            if (!string.IsNullOrEmpty(input))
            {
                MD5CryptoServiceProvider encoder = null;

                try
                {
                    encoder = new MD5CryptoServiceProvider();
                    byte[] computeHash = encoder.ComputeHash(Encoding.UTF8.GetBytes(input));
                    // The digest is cut at its first zero byte: with no zero byte, or one at index
                    // 0, all 16 bytes are encoded as 24 Base64 characters; with the first zero at
                    // index 5, only bytes 0 to 4 are encoded as 8 characters.
                    int index = Array.IndexOf(computeHash, default(byte));
                    if (index <= 0)
                    {
                        hash = Convert.ToBase64String(computeHash);
                    }
                    else
                    {
                        hash = Convert.ToBase64String(computeHash, 0, index);
                    }
                }
                finally
                {
                    if (encoder != null)
                    {
                        encoder.Dispose();
                    }
                }
            }

            return hash;
        }

        /// <summary>
        /// Updates the data.
        /// </summary>
        /// <param name="userCode">The user code.</param>
        /// <param name="backupSchedule">The backup schedule.</param>
        private void UpdateData(string userCode, string backupSchedule)
        {
            // Records the backup in AUTHENTICATION for the given user code: the last backup time
            // as local DateTime.Now text, and the schedule only when one is given; it then reloads
            // the service data and copies both values onto the session user object.
            string updateSQL = "UPDATE AUTHENTICATION SET ";

            // Update the Last Backup column
            updateSQL += " BACKUP_LAST_DONE = '" + DateTime.Now.ToString() + "' ";

            // Update the Next Backup in 
            if (!String.IsNullOrEmpty(backupSchedule))
            {
                updateSQL += ", BACKUP_SCHEDULE = " + Convert.ToInt16(backupSchedule) + " ";
            }

            // The user code must parse as a 16-bit integer, from -32768 to 32767; otherwise
            // Convert throws before any update runs.
            updateSQL += " WHERE USER_CODE = " + Convert.ToInt16(userCode);
            this.BackupRestoreAuthService.DbConnector.Execute(updateSQL);

            // Reload the data.
            this.BackupRestoreAuthService.Refresh();

            UserInformation user = this.GetCurrentUserInformation();
            if (user != null)
            {
                user.BackupSchedule = Convert.ToInt16(backupSchedule);
                user.BackupLast = DateTime.Now.ToString();
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose this instance
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Only drops the references to the injected services; nothing is closed here, and
            // later calls do nothing more.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.BackupRestoreAuthService != null)
                    {
                        this.BackupRestoreAuthService = null;
                    }

                    if (this.Logger != null)
                    {
                        this.Logger = null;
                    }
                }
            }

            this.disposed = true;
        }

         #region[API to find password file exists or not]
        /// <summary>
        /// validates current user with user database
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <param name="hash">The hash.</param>
        /// <returns>Whether the hash matches the user name.</returns>
        private bool ValidateUser(string userName, string hash)
        {
            // True only when a non-empty hash equals GetMD5Hash of the user name alone, with no
            // password in the input.
            bool retval = false;
            if (!string.IsNullOrEmpty(hash))
            {
                string md5Hash = this.GetMD5Hash(userName);
                if (hash.Equals(md5Hash))
                {
                    retval = true;
                }
            }

            return retval;
        }

        public void Execute(Request<BackupRestoreRequest,BackupRestoreResponse> request)
        {
            // PasswordNotExists starts true and keeps that value on every early exit, when the
            // archive or its files are missing or the user fields are empty; only a fields line
            // with at least three pieces replaces it with the ValidateUser result.
            BackupRestoreResponse validationResult = new BackupRestoreResponse() { PasswordNotExists = true };
            if (!File.Exists(request.RequestParams.SelectedPath))
            {
                request.InvokeComplete(validationResult);
                return;
            }
            string extractedDataFilename;
            string extractedPrefsFilename;
            // The check unzips into the temp directory and leaves the extracted files there; their
            // paths go back in the response.
            bool unzipped = this.UnZip(request.RequestParams.SelectedPath, out extractedDataFilename, out extractedPrefsFilename);
            if (unzipped == false || string.IsNullOrEmpty(extractedDataFilename))
            {
                request.InvokeComplete(validationResult);
                return;
            }
            if (!File.Exists(extractedDataFilename))
            {
                request.InvokeComplete(validationResult);
                return;
            }
            // DataBaseFile is set before the .txt check, so a response can carry it while
            // VersionFile, which receives the .txt user fields path, stays unset.
            validationResult.DataBaseFile = extractedDataFilename;
            if (!File.Exists(extractedPrefsFilename))
            {
                request.InvokeComplete(validationResult);
                return;
            }
            validationResult.VersionFile = extractedPrefsFilename;
            var prefInfo = new StreamReader(extractedPrefsFilename, Encoding.Default);
            string userDataStr = prefInfo.ReadToEnd();
            prefInfo.Close();
            if (string.IsNullOrEmpty(userDataStr))
            {
                request.InvokeComplete(validationResult);
                return;
            }
            if (!string.IsNullOrEmpty(userDataStr))
            {
                var userData = userDataStr.Split(',');
                if (userData.Length > 2)
                {
                    string hash = string.Empty;
                    if (!string.IsNullOrEmpty(userData[2]))
                    {
                        hash = userData[2];
                    }
                    // Field 0 is the archived user name and field 2 its hash; an empty hash makes
                    // ValidateUser return false.
                    validationResult.PasswordNotExists = this.ValidateUser(userData[0], hash);
                }
                request.InvokeComplete(validationResult);
            }
        }
        #endregion
    }
}
