/*
 * Builds the underscore-joined prefixes and column names that entity LoadData methods use to find
 * columns in a data record.
 */
namespace Framework.DataAccess
{
    using System.Text;

    public static class Utils
    {
        private const string PREFIX_DELIMITER = "_";

        private const string COLUMN_PREFIX_DELIMITER = "_";

        /// <summary>
        /// Joins the non-null prefixes with the delimiter and then trims the trailing delimiter.
        /// For example, ("a", null, "b") builds "a_b_" and returns "a_b". No arguments, or only
        /// nulls, return an empty string. Empty strings are kept, so ("a", "") gives "a_".
        /// </summary>
        public static string GetFullPrefix(params string[] prefixList)
        {
            StringBuilder fullPrefix = new StringBuilder();
            foreach (string prefix in prefixList)
            {
                if (prefix == null)
                {
                    continue;
                }

                fullPrefix.Append(prefix);
                fullPrefix.Append(PREFIX_DELIMITER);
            }

            if (fullPrefix.Length >= PREFIX_DELIMITER.Length)
            {
                fullPrefix.Remove(fullPrefix.Length - PREFIX_DELIMITER.Length, PREFIX_DELIMITER.Length);
            }

            return fullPrefix.ToString();
        }

        public static string GetFullColumnName(string columnPrefix, string columnName)
        {
            // A null or empty prefix leaves the name unchanged; ("cb", "code") gives "cb_code".
            return string.IsNullOrEmpty(columnPrefix) ? columnName : columnPrefix + COLUMN_PREFIX_DELIMITER + columnName;
        }
    }
}
