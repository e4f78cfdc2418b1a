using System;
using System.Data.OleDb;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// One database connection: open it, read with Load, change with Execute.
    /// </summary>
    public interface IDbConnector : IDisposable
    {
        OleDbConnection DbConnection { get; }
        string ConnectionString { get; }
        OleDbDataReader Load(string sql);
        OleDbDataReader Load(string sql, OleDbTransaction transaction);
        int Execute(string sql);
        int Execute(string sql, OleDbTransaction transaction);
        bool Open(string connectionString);
        bool Close();
        bool IsOpen();
    }
}
