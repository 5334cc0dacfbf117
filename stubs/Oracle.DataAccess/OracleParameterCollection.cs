// A stand-in for Oracle's client and database: a command's parameters, in the order added.
namespace Oracle.DataAccess.Client
{
    using System.Collections.Generic;

    public class OracleParameterCollection : List<OracleParameter>
    {
    }
}
