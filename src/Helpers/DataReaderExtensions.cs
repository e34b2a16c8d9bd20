/*
 * Reads one column of the reader's current row by name. Database NULL becomes null for strings, 0
 * for integers and the default DateTime for dates, so mapping code needs no null checks.
 */
using System;
using System.Data;

namespace Model.Helpers
{
    public static class DataReaderExtensions
    {
        public static string parseToString(this IDataReader dataReader, string column)
        {
            object value = dataReader[column];
            return value == DBNull.Value ? null : Convert.ToString(value);
        }

        public static int parseToInt(this IDataReader dataReader, string column)
        {
            object value = dataReader[column];
            // A NULL and a stored 0 give the same result.
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public static DateTime parseToDate(this IDataReader dataReader, string column)
        {
            int ordinal = dataReader.GetOrdinal(column);
            return dataReader.IsDBNull(ordinal) ? default(DateTime) : dataReader.GetDateTime(ordinal);
        }
    }
}
