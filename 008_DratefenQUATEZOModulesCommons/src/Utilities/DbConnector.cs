using System;
using System.Data.OleDb;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Wraps one OleDbConnection. Only one command may run at a time, and an unclosed reader from
    /// Load blocks further commands on the same connection.
    /// </summary>
    public class DbConnector : IDbConnector, IDisposable
    {
        public DbConnector()
        {
            this.DbConnection = new OleDbConnection();
        }

        public DbConnector(string connectionString)
        {
            this.DbConnection = new OleDbConnection(this.ConnectionString);

            // Open closes any open connection, assigns connectionString and opens it. A null or
            // whitespace string leaves the connection unopened.
            this.Open(connectionString);
        }

        /// <summary>
        /// Instantiates and opens a DbConnector using the supplied file location and password.
        /// It is a limited version meant only for instantiating a DbConnector of connection
        /// type Microsoft Jet 4.0 OLE DB Provider.
        /// </summary>
        /// <param name="filelocation">file to connect to be queried against</param>
        /// <param name="password">optional database password</param>
        public DbConnector(string filelocation, string password)
        {
            string connectionString;

            // The password clause is added only for a non-empty password.
            if (!string.IsNullOrEmpty(password))
            {
                connectionString = string.Format(
                    "{0};Data Source={1};Jet OLEDB:Database Password={2}",
                    provider,
                    filelocation, password);
            }
            else
            {
                connectionString = string.Format(
                    "{0};Data Source={1}",
                    provider,
                    filelocation);
            }

            this.DbConnection = new OleDbConnection(connectionString);
            // The connection string is assigned again here, so it matches the one just built.
            this.Open(connectionString);
        }

        public OleDbConnection DbConnection
        {
            get;
            private set;
        }

        /// <summary>
        /// Executes a SQL query that returns a reader for traversing the selected database resource.
        /// </summary>
        /// <param name="sql">the SQL query that queries the database</param>
        /// <returns>the reader loaded by the query, or null if no database connection is open</returns>
        public OleDbDataReader Load(string sql)
        {
            return this.Load(sql, null);
        }

        public OleDbDataReader Load(string sql, OleDbTransaction transaction)
        {
            // Stays null when the connection is not open. Callers must check for null before
            // reading.
            OleDbDataReader reader = null;
            OleDbCommand cmd = null;

            try
            {
                if (this.DbConnection.State == System.Data.ConnectionState.Open)
                {
                    cmd = new OleDbCommand
                    {
                        Connection = this.DbConnection,
                        CommandText = sql,
                        Transaction = transaction
                    };

                    // The caller owns the returned reader and must close it before issuing another
                    // command on this connection.
                    reader = cmd.ExecuteReader();
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            return reader;
        }

        /// <summary>
        /// Executes a SQL query, insert, update, create, delete etc.
        /// Returning the number of rows affected, if any.
        /// </summary>
        /// <param name="sql">the SQL statement to execute against the database</param>
        /// <returns>the number of rows affected, or -1 if no database connection is open</returns>
        public int Execute(string sql)
        {
            return this.Execute(sql, null);
        }

        public int Execute(string sql, OleDbTransaction transaction)
        {
            // -1 tells the caller that nothing ran because the connection was closed. A statement
            // that touches no rows returns 0.
            int rowsAffected = -1;
            OleDbCommand cmd = null;

            try
            {
                if (this.DbConnection.State == System.Data.ConnectionState.Open)
                {
                    cmd = new OleDbCommand
                    {
                        Connection = this.DbConnection,
                        CommandText = sql
                    };

                    // Only set when supplied. The transaction must belong to this same connection.
                    if (transaction != null)
                    {
                        cmd.Transaction = transaction;
                    }

                    rowsAffected = cmd.ExecuteNonQuery();

                    //Dispose of command after usage to release the open data reader.
                    cmd.Dispose();
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            return rowsAffected;
        }

        /// <summary>
        /// The connection string of the database connection, if any, string.Empty otherwise.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (this.DbConnection != null)
                {
                    return this.DbConnection.ConnectionString;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Opens a OleDb database data source via an OleDbConnection.
        /// </summary>
        /// <param name="connectionString">OleDbConnection connection string</param>
        /// <returns>true in case the connection was opened successfully</returns>
        public bool Open(string connectionString)
        {
            bool status = false;

            // DbConnection is null after Dispose, so Open returns false instead of throwing.
            if (this.DbConnection == null || string.IsNullOrWhiteSpace(connectionString))
            {
                return status;
            }

            // OleDbConnection only allows ConnectionString to change while closed, so any open
            // connection is closed first.
            this.Close();

            this.DbConnection.ConnectionString = connectionString;
            // Throws if the database cannot be opened, so status becomes true only on success.
            this.DbConnection.Open();
            status = true;

            return status;
        }

        /// <summary>
        /// Closes the open database connection, if any.
        /// </summary>
        /// <returns>true if an open connection was closed</returns>
        public bool Close()
        {
            bool status = false;

            if (this.IsOpen())
            {
                this.DbConnection.Close();
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Returns true if the db connection is open, false otherwise.
        /// </summary>
        public bool IsOpen()
        {
            // Also false after Dispose, when DbConnection is null.
            return ((this.DbConnection != null) &&
                (this.DbConnection.State == System.Data.ConnectionState.Open));
        }

        #region IDisposable implementation

        private bool disposed;
        /// <summary>
        /// Jet 4.0 provider prefix, used only by the file/password constructor.
        /// </summary>
        private const string provider = "Provider=Microsoft.Jet.OleDb.4.0;";

        public void Dispose()
        {
            Dispose(true);

            //Take this object off the finalization queue and prevent finalization code for this object
            //from executing a second time.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.

                    if (this.DbConnection != null)
                    {
                        this.DbConnection.Dispose();
                        // Setting this to null makes ConnectionString return string.Empty and
                        // IsOpen return false after disposal.
                        this.DbConnection = null;
                    }
                }
            }

            // Set on every call, so a repeat Dispose does nothing.
            disposed = true;
        }

        #endregion IDisposable implementation
    }
}
