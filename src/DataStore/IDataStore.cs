/*
 * A named store with a connection string that opens sessions at an isolation level and creates
 * commands.
 */
namespace Framework.DataStore
{
    using System.Data;

    public interface IDataStore
    {
        string Name { get; }

        string ConnectionString { get; }

        IDataSession CreateDataSession(IsolationLevel isolationLevel);

        IDataCommand CreateCommand(CommandType commandType, string commandText);
    }
}
