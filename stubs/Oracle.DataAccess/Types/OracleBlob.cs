// A stand-in for Oracle's client and database: the bytes of a BLOB value.
namespace Oracle.DataAccess.Types
{
    using System;

    public class OracleBlob : IDisposable
    {
        private readonly byte[] value;

        public OracleBlob(byte[] value)
        {
            this.value = value;
        }

        public byte[] Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// The bytes are read whole from SQLite, so no handle is left to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
