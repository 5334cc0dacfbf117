// A stand-in for Oracle's client and database: reads the rows of an SQLite query.
namespace Oracle.DataAccess.Client
{
    using System;

    using Microsoft.Data.Sqlite;

    using Oracle.DataAccess.Types;

    /// <summary>
    /// Opened with CommandBehavior.CloseConnection, disposing it closes the connection.
    /// </summary>
    public class OracleDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal OracleDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public int FieldCount
        {
            get { return this.reader.FieldCount; }
        }

        public object this[int ordinal]
        {
            get { return this.reader.GetValue(ordinal); }
        }

        public bool Read()
        {
            return this.reader.Read();
        }

        public bool NextResult()
        {
            return this.reader.NextResult();
        }

        public string GetName(int ordinal)
        {
            return this.reader.GetName(ordinal);
        }

        public int GetOrdinal(string name)
        {
            return this.reader.GetOrdinal(name);
        }

        public bool IsDBNull(int ordinal)
        {
            return this.reader.IsDBNull(ordinal);
        }

        public string GetString(int ordinal)
        {
            return this.reader.GetString(ordinal);
        }

        public char GetChar(int ordinal)
        {
            return this.reader.GetChar(ordinal);
        }

        public double GetDouble(int ordinal)
        {
            return this.reader.GetDouble(ordinal);
        }

        public decimal GetDecimal(int ordinal)
        {
            return this.reader.GetDecimal(ordinal);
        }

        /// <summary>
        /// Reads the whole BLOB into memory at once, whereas Oracle's OracleBlob is a locator that
        /// reads from the database on demand.
        /// </summary>
        public OracleBlob GetOracleBlob(int ordinal)
        {
            return new OracleBlob(this.reader.GetFieldValue<byte[]>(ordinal));
        }

        public void Dispose()
        {
            this.reader.Dispose();
        }
    }
}
