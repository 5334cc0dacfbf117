// A stand-in for Oracle's client and database: the types that the parameters bind as.
namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        Blob,
        Char,
        Clob,
        Date,
        Decimal,
        RefCursor,
        TimeStamp,
        Varchar2
    }
}
