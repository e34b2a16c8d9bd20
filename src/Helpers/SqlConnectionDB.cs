/*
 * Wraps one Npgsql connection and an optional transaction behind ISqlConnectionDB. Every query,
 * nonQuery and nonQueryScalar call goes through execute. When the connection is closed, execute
 * opens and closes it around a single command, so each command commits on its own. After open(),
 * the connection stays open and every command joins the transaction it began until commit or
 * rollback ends it, and close then shuts the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Npgsql;

namespace Model.Helpers
{
    public class SqlConnectionDB : ISqlConnectionDB
    {
        private NpgsqlConnection connection;
        private NpgsqlTransaction transaction;

        public SqlConnectionDB(string connectionString)
        {
            this.connection = new NpgsqlConnection(connectionString);
        }

        public void query(string sql, Action<IDataReader> read, List<IDataParameter> parameters = null)
        {
            execute(sql, parameters, command =>
            {
                using (IDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        read(dataReader);
                    }
                }
                // The value is unused; it only satisfies execute's Func<NpgsqlCommand, int>.
                return 0;
            });
        }

        public int nonQuery(string sql, List<IDataParameter> parameters = null)
        {
            return execute(sql, parameters, command => command.ExecuteNonQuery());
        }

        public int nonQueryScalar(string sql, List<IDataParameter> parameters = null)
        {
            // COUNT(*) comes back as a 64-bit value and is narrowed here. A query that returns no
            // row gives null, which Convert.ToInt32 turns into 0.
            return execute(sql, parameters, command => Convert.ToInt32(command.ExecuteScalar()));
        }

        public bool commit()
        {
            return endTransaction(transaction => transaction.Commit());
        }

        public bool rollback()
        {
            return endTransaction(transaction => transaction.Rollback());
        }

        public void close()
        {
            transaction = null;
            connection.Close();
        }

        public void open()
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            // A transaction is begun on every call, even when the connection was already open.
            transaction = connection.BeginTransaction();
        }

        private bool endTransaction(Action<NpgsqlTransaction> end)
        {
            bool volver = false;

            if (transaction != null)
            {
                try
                {
                    end(transaction);
                    volver = true;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
                // The transaction is dropped whether ending it worked or failed. A later command
                // on the still-open connection then runs without one.
                transaction = null;
            }
            return volver;
        }

        private int execute(string sql, List<IDataParameter> parameters, Func<NpgsqlCommand, int> run)
        {
            // openedHere makes sure that only a connection opened for this command is closed,
            // leaving one opened by open() and its transaction in place.
            bool openedHere = connection.State != ConnectionState.Open;

            if (openedHere)
            {
                connection.Open();
            }
            try
            {
                using (NpgsqlCommand command = new NpgsqlCommand(sql, connection, transaction))
                {
                    parameters?.ForEach(parameter => command.Parameters.Add(parameter));
                    return run(command);
                }
            }
            finally
            {
                if (openedHere)
                {
                    connection.Close();
                }
            }
        }
    }
}
