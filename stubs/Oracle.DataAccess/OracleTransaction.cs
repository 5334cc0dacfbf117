// A stand-in for Oracle's client and database: a transaction of the SQLite connection.
namespace Oracle.DataAccess.Client
{
    using Microsoft.Data.Sqlite;

    public class OracleTransaction
    {
        private readonly SqliteTransaction transaction;

        internal OracleTransaction(SqliteTransaction transaction)
        {
            this.transaction = transaction;
        }

        public void Commit()
        {
            this.transaction.Commit();
        }

        public void Rollback()
        {
            this.transaction.Rollback();
        }
    }
}
