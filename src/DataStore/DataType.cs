/*
 * Column types that parameters bind as, passed to Parameters.Add with a name.
 */
namespace Framework.DataStore
{
    public enum DataType
    {
        Int32,
        Double,
        Decimal,
        DateTime,
        Timestamp,
        AnsiString,
        AnsiStringFixedLength,
        Boolean,
        Xml,
        RefCursor,
        Blob
    }
}
