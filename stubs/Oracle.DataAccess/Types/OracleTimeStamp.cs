// A stand-in for Oracle's client and database: a TIMESTAMP value set on an output parameter.
namespace Oracle.DataAccess.Types
{
    using System;

    public struct OracleTimeStamp
    {
        private readonly DateTime value;

        public OracleTimeStamp(DateTime value)
        {
            this.value = value;
        }

        public DateTime Value
        {
            get { return this.value; }
        }
    }
}
