/*
 * Holds one open Oracle connection with one transaction begun at construction, on which commands
 * run until Commit or Rollback ends it.
 */
namespace Framework.DataStore.OracleDatabase
{
    using System.Data;

    using global::Oracle.DataAccess.Client;

    public class DataSession : IDataSession
    {
        private readonly OracleConnection connection = null;

        private readonly OracleTransaction transaction = null;

        public DataSession(string connectionString, IsolationLevel isolationLevel)
        {
            // Construction opens the connection and starts the transaction at once. A failure to
            // connect therefore throws from the constructor, and a successful session already
            // holds a database connection.
            this.connection = new OracleConnection(connectionString);
            this.connection.Open();
            this.transaction = this.connection.BeginTransaction(isolationLevel);
        }

        /// <summary>
        /// DataCommand reads this connection to run its command inside the session's transaction.
        /// </summary>
        public OracleConnection Connection
        {
            get
            {
                return this.connection;
            }
        }

        /// <summary>
        /// Commit and Rollback both close the connection, even when they throw, so the session
        /// cannot be reused afterwards.
        /// </summary>
        public void Commit()
        {
            try
            {
                this.transaction.Commit();
            }
            finally
            {
                this.connection.Close();
            }
        }

        public void Rollback()
        {
            try
            {
                this.transaction.Rollback();
            }
            finally
            {
                this.connection.Close();
            }
        }
    }
}
