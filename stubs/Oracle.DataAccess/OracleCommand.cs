// A stand-in for Oracle's client and database: runs its SQL on the connection's SQLite database.
namespace Oracle.DataAccess.Client
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;

    using Microsoft.Data.Sqlite;

    using Oracle.DataAccess.Types;

    public class OracleCommand : IDisposable
    {
        /// <summary>
        /// Oracle's "... RETURNING a, b INTO :p_a, :p_b": SQLite runs the statement without its
        /// INTO list, and the returned row sets those output parameters in order.
        /// </summary>
        private static readonly Regex ReturningInto = new Regex(@"\bRETURNING\b.*?(\s+INTO\s+(:\w+(?:\s*,\s*:\w+)*)\s*;?\s*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public OracleConnection Connection { get; set; }

        public OracleParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        public int ExecuteNonQuery()
        {
            Match match = ReturningInto.Match(this.CommandText);
            if (!match.Success)
            {
                using (SqliteCommand command = this.CreateSqliteCommand(this.CommandText))
                {
                    return command.ExecuteNonQuery();
                }
            }

            string[] outputNames = match.Groups[2].Value.Split(',');
            using (SqliteCommand command = this.CreateSqliteCommand(this.CommandText.Remove(match.Groups[1].Index, match.Groups[1].Length)))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    for (int i = 0; i < outputNames.Length; i++)
                    {
                        string name = outputNames[i].Trim().Substring(1);
                        this.SetOutput(this.parameters.First(p => p.ParameterName == name), reader, i);
                    }
                }

                while (reader.Read())
                {
                }

                reader.Close();
                return reader.RecordsAffected;
            }
        }

        public OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OracleDataReader(this.CreateSqliteCommand(this.CommandText).ExecuteReader(behavior));
        }

        /// <summary>
        /// Holds nothing open between runs: each run makes its own SQLite command.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// SQLite's CreateCommand joins the connection's open transaction, as Oracle's client does;
        /// after Commit, Rollback or Close there is none.
        /// </summary>
        private SqliteCommand CreateSqliteCommand(string commandText)
        {
            SqliteCommand command = this.Connection.SqliteConnection.CreateCommand();
            command.CommandText = commandText;
            // Binds each non-output parameter by name as :name. Oracle's OracleCommand binds by
            // position unless BindByName is set.
            foreach (OracleParameter parameter in this.parameters)
            {
                if (parameter.Direction != ParameterDirection.Output)
                {
                    command.Parameters.AddWithValue(":" + parameter.ParameterName, parameter.Value ?? DBNull.Value);
                }
            }

            return command;
        }

        private void SetOutput(OracleParameter parameter, SqliteDataReader reader, int ordinal)
        {
            if (reader.IsDBNull(ordinal))
            {
                parameter.Value = DBNull.Value;
                return;
            }

            switch (parameter.OracleDbType)
            {
                case OracleDbType.Decimal:
                    parameter.Value = new OracleDecimal(reader.GetDecimal(ordinal));
                    break;
                case OracleDbType.TimeStamp:
                    parameter.Value = new OracleTimeStamp(reader.GetDateTime(ordinal));
                    break;
                case OracleDbType.Blob:
                    parameter.Value = new OracleBlob(reader.GetFieldValue<byte[]>(ordinal));
                    break;
                default:
                    parameter.Value = reader.GetValue(ordinal);
                    break;
            }
        }
    }
}
