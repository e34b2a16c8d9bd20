/*
 * Base class for the database tests. Its constructor empties the tables before each test, and run
 * executes SQL with positional parameters on a fresh connection. account inserts a QB account and
 * returns the object it stored, so tests can compare results with it. All tests share one
 * database, so the assembly attribute turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model.Entities;
using Model.Helpers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Model.Tests
{
    // Every test starts on empty tables of the database that MODEL_CONNECTION names (test.sh makes it).
    public abstract class DatabaseTest
    {
        /// <summary>
        /// Two company RFCs, so tests can check that reads filter by company.
        /// </summary>
        protected const string RfcA = "AAA010101AAA";
        protected const string RfcB = "BBB010101BBB";

        protected DatabaseTest()
        {
            run("TRUNCATE Compania, cuentas, listaSat, usuarios, cuentasAgrupadas, periodoMonth, periodoYear");
        }

        protected static void run(string sql, params object[] values)
        {
            FactorySqlConnection factory = new FactorySqlConnection();
            List<IDataParameter> parameters = new List<IDataParameter>();
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position: the first is @p0, the second @p1, and null values
                // become SQL NULL.
                parameters.Add(factory.getParameter("@p" + i, values[i]));
            }
            factory.getConnection().nonQuery(sql, parameters);
        }

        protected static QBAccount account(string rfc, string listId, string nombre, string padre = null)
        {
            // AccountQB is derived from listId, e.g. listId "2" gives "12", so each account gets
            // its own code.
            QBAccount cuenta = new QBAccount { Rfc = rfc, ListId = listId, Nombre = nombre, Padre = padre, AccountQB = "1" + listId,
                Descripcion = "d", Nivel = "2", Fecha = new DateTime(2026, 1, 31), Naturaleza = "D", CtaBanco = "01",
                Banco = "B", Tipo = "Bank", SpecialAccount = "No" };
            run("INSERT INTO cuentas(rfc, listid, nombre, padre, account, descripcion, nivel, fecha, naturaleza, ctaBanco, banco, tipo, specialAccount) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
                cuenta.Rfc, cuenta.ListId, cuenta.Nombre, cuenta.Padre, cuenta.AccountQB, cuenta.Descripcion, cuenta.Nivel,
                cuenta.Fecha, cuenta.Naturaleza, cuenta.CtaBanco, cuenta.Banco, cuenta.Tipo, cuenta.SpecialAccount);
            return cuenta;
        }
    }
}
