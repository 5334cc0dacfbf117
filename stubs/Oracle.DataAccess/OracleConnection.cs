// A stand-in for Oracle's client and database: the connection string goes to SQLite as it is.
namespace Oracle.DataAccess.Client
{
    using System.Data;

    using Microsoft.Data.Sqlite;

    public class OracleConnection
    {
        private readonly SqliteConnection connection;

        public OracleConnection(string connectionString)
        {
            this.connection = new SqliteConnection(connectionString);
        }

        public ConnectionState State
        {
            get { return this.connection.State; }
        }

        internal SqliteConnection SqliteConnection
        {
            get { return this.connection; }
        }

        public void Open()
        {
            this.connection.Open();
        }

        public void Close()
        {
            this.connection.Close();
        }

        /// <summary>
        /// The isolation level goes to SQLite unchecked. Oracle's client accepts only ReadCommitted
        /// and Serializable.
        /// </summary>
        public OracleTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return new OracleTransaction(this.connection.BeginTransaction(isolationLevel));
        }
    }
}
