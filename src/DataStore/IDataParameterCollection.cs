/*
 * Adds typed, named parameters to a command and, after it runs, reads output values back by name
 * as nullable values or bytes.
 */
namespace Framework.DataStore
{
    using System;
    using System.Data;

    public interface IDataParameterCollection
    {
        IDataParameter Add(DataType dataType, ParameterDirection direction, string name);

        int? GetInt32(string name);

        DateTime? GetDateTime(string name);

        byte[] GetByteArray(string name);
    }
}
