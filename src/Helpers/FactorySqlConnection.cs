/*
 * Builds Npgsql-backed connections and parameters for the repositories.
 */
using System;
using System.Data;
using Model.Abstract;
using Npgsql;

namespace Model.Helpers
{
    public class FactorySqlConnection
    {
        public const string Setting = "MODEL_CONNECTION";
        private const string DefaultConnection = "Host=localhost;Username=postgres;Database=contabilidad";

        public ISqlConnectionDB getConnection()
        {
            // The environment variable is read on every call, and each call gives a new, separate
            // connection. Objects built from different calls therefore share no transaction.
            string connectionString = Environment.GetEnvironmentVariable(Setting) ?? DefaultConnection;
            return new SqlConnectionDB(connectionString);
        }

        public IDataParameter getParameter(string name, object value)
        {
            // A null value becomes DBNull.Value, so the command sends SQL NULL.
            return new NpgsqlParameter(name, value ?? DBNull.Value);
        }
    }
}
