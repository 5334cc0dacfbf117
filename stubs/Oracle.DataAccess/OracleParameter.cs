// A stand-in for Oracle's client and database: a parameter bound by name to :name in the SQL.
namespace Oracle.DataAccess.Client
{
    using System.Data;

    public class OracleParameter : IDataParameter
    {
        public string ParameterName { get; set; }

        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public OracleDbType OracleDbType { get; set; }

        public int Size { get; set; }

        public object Value { get; set; }

        public DbType DbType { get; set; }

        public bool IsNullable
        {
            get { return true; }
        }

        public string SourceColumn { get; set; }

        public DataRowVersion SourceVersion { get; set; }
    }
}
