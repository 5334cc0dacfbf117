/*
 * Wraps an OracleDataReader and reads columns by name into nullable framework values, returning
 * null for database NULL. Each getter resolves the column ordinal by name and checks for NULL
 * before converting, so an unknown column name throws from GetOrdinal. Contains lets callers test
 * for a column first. Disposing this wrapper disposes the inner reader, which also closes the
 * connection when the command opened it for this read.
 */
namespace Framework.DataStore.OracleDatabase
{
    using System;
    using System.Xml;

    using global::Oracle.DataAccess.Client;
    using global::Oracle.DataAccess.Types;

    public class DataReader : IDataReader, IDisposable
    {
        private OracleDataReader reader = null;

        public bool Read()
        {
            return this.reader.Read();
        }

        public bool NextResult()
        {
            return this.reader.NextResult();
        }

        public bool Contains(string name)
        {
            // Linear, case-insensitive scan of the column names; an absent column returns false
            // instead of throwing.
            for (int i = 0; i < this.reader.FieldCount; i++)
            {
                if (string.Equals(this.reader.GetName(i), name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public string GetString(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
                return null;
            else
                return this.reader.GetString(ordinal);
        }

        public char? GetChar(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
                return null;
            else
                return this.reader.GetChar(ordinal);
        }

        public bool? GetBoolean(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
            {
                return null;
            }
            else
            {
                // The stored text is upper-cased and matched against DataStore.DB_TRUE. So "y",
                // "1" or "true" give true, while any other non-null text, including "N", gives
                // false.
                string value = this.reader.GetString(ordinal).ToUpperInvariant();
                foreach (string dbTrue in DataStore.DB_TRUE)
                {
                    if (value == dbTrue)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Converts whatever value the provider returns with Convert.ToInt32; a value outside the
        /// Int32 range throws OverflowException.
        /// </summary>
        public int? GetInt32(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
                return null;
            else
                return Convert.ToInt32(this.reader[ordinal]);
        }

        public double? GetDouble(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
                return null;
            else
                return this.reader.GetDouble(ordinal);
        }

        public decimal? GetDecimal(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
                return null;
            else
                return this.reader.GetDecimal(ordinal);
        }

        public DateTime? GetDateTime(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
                return null;
            else
                return Convert.ToDateTime(this.reader[ordinal]);
        }

        public XmlNode GetXml(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
            {
                return null;
            }
            else
            {
                // The column text is parsed as a whole XML document, so malformed content throws
                // XmlException.
                XmlDocument document = new XmlDocument();
                document.LoadXml(this.reader.GetString(ordinal));
                return document;
            }
        }

        /// <summary>
        /// The blob's bytes are copied out through its Value before the using block disposes the
        /// OracleBlob.
        /// </summary>
        public byte[] GetByteArray(string name)
        {
            int ordinal = this.reader.GetOrdinal(name);

            if (this.reader.IsDBNull(ordinal))
                return null;
            else
                using (OracleBlob blob = this.reader.GetOracleBlob(ordinal))
                    return blob.Value;
        }

        public void Dispose()
        {
            this.reader.Dispose();
        }

        public DataReader(OracleDataReader reader)
        {
            this.reader = reader;
        }
    }
}
