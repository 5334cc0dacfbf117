/*
 * Opens the store named example on example.db. In one serializable context it creates the codebook
 * table if it is missing, inserts a row for each argument, and reads each new key back through a
 * RETURNING output parameter before the commit. A second context then reads all rows in key order
 * into CodebookItem objects. Those items are printed with their count after that context closes.
 * Commands run only while a context is open on the thread.
 */
namespace Framework.Example
{
    using System;
    using System.Configuration;
    using System.Data;

    using Framework.DataStore;
    using Framework.Model;
    using Framework.Transactions;

    using IDataReader = Framework.DataStore.IDataReader;

    /// <summary>
    /// Stores a codebook item for each CODE=Name argument in example.db, then lists every item.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            IDataStore store = DataStoreFactory.Construct(new ConnectionStringSettings("example", "Data Source=example.db"));

            // The table creation and the inserts share this context, so Commit ends them together.
            // An exception before Commit leaves Dispose to roll them all back.
            using (TransactionContext context = TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            {
                using (IDataCommand command = store.CreateCommand(CommandType.Text, "CREATE TABLE IF NOT EXISTS codebook (entity_id INTEGER PRIMARY KEY, lastmodifiedat TIMESTAMP, code VARCHAR2(20), name VARCHAR2(100), description VARCHAR2(200), isvalid_flag CHAR(1))"))
                {
                    command.ExecuteNonQuery();
                }

                foreach (string argument in args)
                {
                    // A count of 2 keeps any later '=' signs in the name: "A=B=C" gives code A and
                    // name B=C. An argument without '=' yields one element, so reading
                    // codeAndName[1] throws.
                    string[] codeAndName = argument.Split('=', 2);
                    using (IDataCommand command = store.CreateCommand(CommandType.Text, "INSERT INTO codebook (lastmodifiedat, code, name, isvalid_flag) VALUES (:p_lastmodifiedat, :p_code, :p_name, :p_isvalid) RETURNING entity_id INTO :p_id"))
                    {
                        command.Parameters.Add(DataType.Timestamp, ParameterDirection.Input, "lastmodifiedat").Value = DateTime.Now;
                        command.Parameters.Add(DataType.AnsiString, ParameterDirection.Input, "code").Value = codeAndName[0];
                        command.Parameters.Add(DataType.AnsiString, ParameterDirection.Input, "name").Value = codeAndName[1];
                        command.Parameters.Add(DataType.Boolean, ParameterDirection.Input, "isvalid").Value = true;
                        command.Parameters.Add(DataType.Int32, ParameterDirection.Output, "id");
                        command.ExecuteNonQuery();
                        Console.WriteLine("added {0} as {1}", codeAndName[0], command.Parameters.GetInt32("id"));
                    }
                }

                context.Commit();
            }

            EntityList<CodebookItem> items = new EntityList<CodebookItem>();
            // This context is never committed. It only gives the reads a session, which Dispose
            // then rolls back.
            using (TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            using (IDataCommand command = store.CreateCommand(CommandType.Text, "SELECT entity_id, lastmodifiedat, code, name, description, isvalid_flag FROM codebook ORDER BY entity_id"))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    CodebookItem item = new CodebookItem();
                    // A null prefix reads plain column names such as code; the tests pass c to
                    // read c_code instead.
                    item.LoadData(reader, null);
                    items.Add(item);
                }
            }

            foreach (CodebookItem item in items)
            {
                Console.WriteLine("{0} {1} {2} valid={3}", item.Id, item.Code, item.Name, item.IsValid);
            }

            Console.WriteLine("{0} items", items.TotalCount);
        }
    }
}
