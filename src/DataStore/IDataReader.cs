/*
 * Steps through rows with Read and through result sets with NextResult.
 */
namespace Framework.DataStore
{
    using System;

    public interface IDataReader : IDataRecord, IDisposable
    {
        bool Read();

        bool NextResult();
    }
}
