/*
 * Drives the store through its public interfaces against SQLite. The tests cover commit and
 * rollback through contexts, the errors for a missing context or missing settings, binding and
 * reading back each DataType, and the values GetBoolean accepts. They also cover output parameters
 * filled by RETURNING INTO and CodebookItem loading from prefixed columns, with a serialization
 * round trip. Execute and Count each run one command, so they work only inside a context the test
 * has opened.
 */
namespace Framework.Tests
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;

    using Framework.DataStore;
    using Framework.Model;
    using Framework.Transactions;

    using Xunit;

    using IDataReader = Framework.DataStore.IDataReader;

    /// <summary>
    /// Each test runs on its own SQLite file through the Oracle.DataAccess stand-in.
    /// </summary>
    public class DataStoreTests
    {
        /// <summary>
        /// The file in the temp folder is named by a new GUID in N format (32 hex digits, no
        /// dashes). xUnit builds a new instance for each test, so no test sees another's tables.
        /// </summary>
        private readonly IDataStore store = DataStoreFactory.Construct(new ConnectionStringSettings("test", "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db")));

        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery. The command takes its session from
        /// the thread's open context.
        /// </summary>
        private int Execute(string commandText)
        {
            using (IDataCommand command = this.store.CreateCommand(CommandType.Text, commandText))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// COUNT(*) always yields one row and is never NULL, so neither Read nor .Value is checked.
        /// The by-name getter finds the value under the alias n.
        /// </summary>
        private int Count(string table)
        {
            using (IDataCommand command = this.store.CreateCommand(CommandType.Text, "SELECT COUNT(*) AS n FROM " + table))
            using (IDataReader reader = command.ExecuteReader())
            {
                reader.Read();
                return reader.GetInt32("n").Value;
            }
        }

        [Fact]
        public void CommitKeepsRowsAndDisposeRollsBack()
        {
            // Creates t, inserts 1 and commits, so Dispose finds nothing left to roll back.
            using (TransactionContext context = TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            {
                this.Execute("CREATE TABLE t (v NUMBER)");
                Assert.Equal(1, this.Execute("INSERT INTO t VALUES (1)"));
                context.Commit();
            }

            // Inside its own transaction this context sees both rows. It never commits, so its
            // Dispose rolls back the insert of 2.
            using (TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            {
                this.Execute("INSERT INTO t VALUES (2)");
                Assert.Equal(2, this.Count("t"));
            }

            using (TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            {
                // A new context sees only the committed row: 1 row, not 2.
                Assert.Equal(1, this.Count("t"));
            }
        }

        [Fact]
        public void CommandsNeedAContextAndFactoryNeedsSettings()
        {
            // This test opens no context, so the handler is null and a command throws
            // NotSupportedException. A null settings object makes the factory throw the same
            // exception.
            Assert.Null(TransactionContextFactory.GetHandler());
            Assert.Throws<NotSupportedException>(() => this.Execute("CREATE TABLE t (v NUMBER)"));
            Assert.Throws<NotSupportedException>(() => DataStoreFactory.Construct(null));
        }

        [Fact]
        public void EveryDataTypeIsBoundAndReadBack()
        {
            DateTime date = new DateTime(2026, 12, 13, 10, 20, 30);
            // The 123 extra milliseconds make the ts check fail if TIMESTAMP drops fractional
            // seconds, while dt holds whole seconds for DATE.
            DateTime stamp = date.AddMilliseconds(123);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<a b=\"1\"><c>text</c></a>");

            using (TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            {
                // Column n gets a literal NULL rather than a parameter, to test what the getters
                // return for NULL.
                this.Execute("CREATE TABLE t (i NUMBER, d NUMBER, m NUMBER, dt DATE, ts TIMESTAMP, s VARCHAR2(10), f CHAR(3), yes CHAR(1), no CHAR(1), x CLOB, bl BLOB, n VARCHAR2(10))");
                using (IDataCommand command = this.store.CreateCommand(CommandType.Text, "INSERT INTO t VALUES (:p_i, :p_d, :p_m, :p_dt, :p_ts, :p_s, :p_f, :p_yes, :p_no, :p_x, :p_bl, NULL)"))
                {
                    command.Parameters.Add(DataType.Int32, ParameterDirection.Input, "i").Value = 42;
                    command.Parameters.Add(DataType.Double, ParameterDirection.Input, "d").Value = 1.5;
                    command.Parameters.Add(DataType.Decimal, ParameterDirection.Input, "m").Value = 12.345m;
                    command.Parameters.Add(DataType.DateTime, ParameterDirection.Input, "dt").Value = date;
                    command.Parameters.Add(DataType.Timestamp, ParameterDirection.Input, "ts").Value = stamp;
                    // This null string is expected to read back as string.Empty, while the literal
                    // NULL in n reads back as null.
                    command.Parameters.Add(DataType.AnsiString, ParameterDirection.Input, "s").Value = null;
                    command.Parameters.Add(DataType.AnsiStringFixedLength, ParameterDirection.Input, "f").Value = "ABC";
                    // Booleans go into CHAR(1) columns. True reads back as the character 'Y', and
                    // GetBoolean turns it into true again; false becomes false.
                    command.Parameters.Add(DataType.Boolean, ParameterDirection.Input, "yes").Value = true;
                    command.Parameters.Add(DataType.Boolean, ParameterDirection.Input, "no").Value = false;
                    command.Parameters.Add(DataType.Xml, ParameterDirection.Input, "x").Value = xml;
                    command.Parameters.Add(DataType.Blob, ParameterDirection.Input, "bl").Value = new byte[] { 1, 2, 3 };
                    Assert.Equal(1, command.ExecuteNonQuery());
                }

                // Two statements in one command give two result sets: one row of t, then one row
                // holding 7.
                using (IDataCommand command = this.store.CreateCommand(CommandType.Text, "SELECT * FROM t; SELECT 7 AS second"))
                using (IDataReader reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal(42, reader.GetInt32("i"));
                    Assert.Equal(1.5, reader.GetDouble("d"));
                    Assert.Equal(12.345m, reader.GetDecimal("m"));
                    Assert.Equal(date, reader.GetDateTime("dt"));
                    Assert.Equal(stamp, reader.GetDateTime("ts"));
                    Assert.Equal(string.Empty, reader.GetString("s"));
                    Assert.Equal("ABC", reader.GetString("f"));
                    Assert.Equal('Y', reader.GetChar("yes"));
                    Assert.True(reader.GetBoolean("yes"));
                    Assert.False(reader.GetBoolean("no"));
                    Assert.Equal(xml.OuterXml, reader.GetXml("x").OuterXml);
                    Assert.Equal(new byte[] { 1, 2, 3 }, reader.GetByteArray("bl"));
                    Assert.Null(reader.GetString("n"));
                    Assert.False(reader.GetInt32("n").HasValue);
                    // The column is named bl, so Contains matches names without regard to case.
                    Assert.True(reader.Contains("BL"));
                    Assert.False(reader.Contains("missing"));
                    Assert.False(reader.Read());

                    // NextResult moves to the second SELECT, whose single row needs its own Read.
                    Assert.True(reader.NextResult());
                    Assert.True(reader.Read());
                    Assert.Equal(7, reader.GetInt32("second"));
                }
            }
        }

        [Fact]
        public void GetBooleanReadsTheTrueValuesOnly()
        {
            // Lowercase y, 1 and TRUE all read as true, while N and X read as false. A value
            // outside that set, such as X, gives false rather than an exception.
            using (TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            using (IDataCommand command = this.store.CreateCommand(CommandType.Text, "SELECT 'y' AS a, '1' AS b, 'TRUE' AS c, 'N' AS d, 'X' AS e"))
            using (IDataReader reader = command.ExecuteReader())
            {
                reader.Read();
                Assert.True(reader.GetBoolean("a") & reader.GetBoolean("b") & reader.GetBoolean("c"));
                Assert.False(reader.GetBoolean("d") | reader.GetBoolean("e"));
            }
        }

        [Fact]
        public void OutputParametersAreReadAfterInsertReturningInto()
        {
            // The 456 milliseconds must survive the TIMESTAMP output parameter for the stamp check
            // to pass.
            DateTime stamp = new DateTime(2026, 12, 13, 10, 20, 30, 456);

            using (TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            {
                this.Execute("CREATE TABLE doc (entity_id INTEGER PRIMARY KEY, lastmodifiedat TIMESTAMP, data BLOB)");
                // This first row takes entity_id 1, so the tested insert gets 2 and the id check
                // cannot pass by a default value.
                this.Execute("INSERT INTO doc (lastmodifiedat) VALUES (NULL)");
                // RETURNING and INTO pair by position: entity_id to :p_id, lastmodifiedat to
                // :p_stamp and data to :p_data.
                using (IDataCommand command = this.store.CreateCommand(CommandType.Text, "INSERT INTO doc (lastmodifiedat, data) VALUES (:p_at, :p_bytes) RETURNING entity_id, lastmodifiedat, data INTO :p_id, :p_stamp, :p_data"))
                {
                    command.Parameters.Add(DataType.Timestamp, ParameterDirection.Input, "at").Value = stamp;
                    command.Parameters.Add(DataType.Blob, ParameterDirection.Input, "bytes").Value = new byte[] { 9, 8 };
                    // Output parameters get no value here; running the command fills them from the
                    // returned row.
                    command.Parameters.Add(DataType.Int32, ParameterDirection.Output, "id");
                    command.Parameters.Add(DataType.Timestamp, ParameterDirection.Output, "stamp");
                    command.Parameters.Add(DataType.Blob, ParameterDirection.Output, "data");

                    Assert.Equal(1, command.ExecuteNonQuery());
                    Assert.Equal(2, command.Parameters.GetInt32("id"));
                    Assert.Equal(stamp, command.Parameters.GetDateTime("stamp"));
                    Assert.Equal(new byte[] { 9, 8 }, command.Parameters.GetByteArray("data"));
                }
            }
        }

        [Fact]
        public void CodebookItemsLoadFromPrefixedColumns()
        {
            EntityList<CodebookItem> items = new EntityList<CodebookItem>();

            using (TransactionContextFactory.CreateContext(IsolationLevel.Serializable))
            {
                this.Execute("CREATE TABLE codebook (entity_id INTEGER PRIMARY KEY, lastmodifiedat TIMESTAMP, code VARCHAR2(10), name VARCHAR2(50), description VARCHAR2(200), isvalid_flag CHAR(1))");
                // Two rows with text timestamps: CZ is valid with a NULL description, and SK is
                // not valid with description x.
                this.Execute("INSERT INTO codebook VALUES (3, '2026-01-02 03:04:05', 'CZ', 'Czechia', NULL, 'Y'), (4, '2026-02-03 04:05:06', 'SK', 'Slovakia', 'x', 'N')");
                // Each column is aliased with c_, which LoadData finds when given the prefix c.
                // ORDER BY entity_id makes CZ the first item.
                using (IDataCommand command = this.store.CreateCommand(CommandType.Text, "SELECT entity_id AS c_entity_id, lastmodifiedat AS c_lastmodifiedat, code AS c_code, name AS c_name, description AS c_description, isvalid_flag AS c_isvalid_flag FROM codebook ORDER BY entity_id"))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        CodebookItem item = new CodebookItem();
                        item.LoadData(reader, "c");
                        items.Add(item);
                    }
                }
            }

            Assert.Equal(2, items.TotalCount);
            Assert.Equal(3, items[0].Id);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), items[0].DataStoreStamp.Timestamp);
            Assert.Equal("CZ", items[0].Code);
            Assert.Equal("Czechia", items[0].Name);
            // A NULL description loads as null. The flag Y loads as true, while N, for SK, gives
            // false.
            Assert.Null(items[0].Description);
            Assert.True(items[0].IsValid);
            Assert.True(items[0].IsStored);
            Assert.Equal("SK", items[1].Code);
            Assert.False(items[1].IsValid);

            // A DataContractSerializer round trip must keep the stamp's timestamp unchanged.
            DataContractSerializer serializer = new DataContractSerializer(typeof(CodebookItem));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, items[0]);
                stream.Position = 0;
                Assert.Equal(items[0].DataStoreStamp.Timestamp, ((CodebookItem)serializer.ReadObject(stream)).DataStoreStamp.Timestamp);
            }
        }
    }
}
