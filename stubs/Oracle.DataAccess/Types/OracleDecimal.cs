// A stand-in for Oracle's client and database: a NUMBER value set on an output parameter.
namespace Oracle.DataAccess.Types
{
    public struct OracleDecimal
    {
        private readonly decimal value;

        public OracleDecimal(decimal value)
        {
            this.value = value;
        }

        public int ToInt32()
        {
            return decimal.ToInt32(this.value);
        }
    }
}
