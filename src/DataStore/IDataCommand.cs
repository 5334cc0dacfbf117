namespace Framework.DataStore
{
    using System;
    using System.Data;

    /// <summary>
    /// The caller disposes the command, and the reader that ExecuteReader returns.
    /// </summary>
    public interface IDataCommand : IDisposable
    {
        CommandType CommandType { get; set; }

        string CommandText { get; set; }

        int ExecuteNonQuery();

        IDataReader ExecuteReader();

        IDataParameterCollection Parameters { get; }
    }
}
