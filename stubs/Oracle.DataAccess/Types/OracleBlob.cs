// A stand-in for Oracle's client and database: the bytes of a BLOB value.
namespace Oracle.DataAccess.Types
{
    public class OracleBlob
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
    }
}
