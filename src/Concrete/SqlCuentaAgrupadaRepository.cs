/*
 * Reads, inserts and deletes rows of the cuentasAgrupadas table, each tying a company RFC and a QB
 * list id to a SAT account. The two public reads share one private reader that binds @rfc and
 * @listid and maps each row to a CuentaAgrupada. The two writes share one private executor that
 * binds all three fields. Every command goes through the ISqlConnectionDB given to the
 * constructor, or a new one from the factory. A caller that passes an opened connection therefore
 * gets these writes inside that connection's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Model.Entities;
using Model.Helpers;

namespace Model.Concrete
{
    public class SqlCuentaAgrupadaRepository: ICuentaAgrupadaRepository
    {
        private ISqlConnectionDB sqlConnection;
        private FactorySqlConnection factoryConnection;

        public SqlCuentaAgrupadaRepository(ISqlConnectionDB sqlConnection = null)
        {
            // The factory is kept even when a connection is injected, because every method builds
            // its parameters through it.
            this.factoryConnection = new FactorySqlConnection();
            if (sqlConnection == null)
            {
                sqlConnection = factoryConnection.getConnection();
            }

            this.sqlConnection = sqlConnection;
        }

        public IEnumerable<CuentaAgrupada> getCuentas(String rfc)
        {
            // Passing null binds @listid as NULL, which this query never reads.
            return getCuentas(queryGetCuentas(), rfc, null);
        }

        public IEnumerable<CuentaAgrupada> getCuentasHijas(String rfc, String listId)
        {
            // Returns the grouped accounts whose QB account has listId as its parent. For example,
            // a row for listid 2 whose account has padre 1 is returned for listId "1".
            return getCuentas(queryGetCuentasHijas(), rfc, listId);
        }

        public bool save(CuentaAgrupada cuentaAgrupada)
        {
            return execute(querySave(), cuentaAgrupada);
        }

        public bool remove(CuentaAgrupada cuentaAgrupada)
        {
            return execute(queryRemove(), cuentaAgrupada);
        }

        private IEnumerable<CuentaAgrupada> getCuentas(string sql, String rfc, String listId)
        {
            List<CuentaAgrupada> cuentas = new List<CuentaAgrupada>();
            List<IDataParameter> parameters = new List<IDataParameter>();
            parameters.Add(factoryConnection.getParameter("@rfc", rfc));
            parameters.Add(factoryConnection.getParameter("@listid", listId));

            sqlConnection.query(sql, delegate (IDataReader dataReader){
                CuentaAgrupada cuenta = new CuentaAgrupada();
                cuenta.Rfc = dataReader.parseToString("rfc");
                cuenta.ListId = dataReader.parseToString("listid");
                cuenta.AccountSat = dataReader.parseToString("accountSat");
                cuentas.Add(cuenta);
            }, parameters);
            return cuentas;
        }

        private bool execute(string sql, CuentaAgrupada cuentaAgrupada)
        {
            // Any failure is printed and turned into false, such as inserting an rfc and listid
            // pair that is already stored. True only means the command ran, not that it changed a
            // row.
            bool volver = false;

            try
            {
                List<IDataParameter> parameters = new List<IDataParameter>();
                parameters.Add(factoryConnection.getParameter("@rfc", cuentaAgrupada.Rfc));
                parameters.Add(factoryConnection.getParameter("@listid", cuentaAgrupada.ListId));
                parameters.Add(factoryConnection.getParameter("@accountSat", cuentaAgrupada.AccountSat));

                sqlConnection.nonQuery(sql, parameters);
                volver = true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
            return volver;
        }

        string queryGetCuentas()
        {
            return "SELECT * FROM cuentasAgrupadas WHERE rfc=@rfc ORDER BY listid ASC";
        }
        string queryGetCuentasHijas()
        {
            return "SELECT a.* FROM cuentasAgrupadas a JOIN cuentas c ON c.rfc = a.rfc AND c.listid = a.listid " +
                "WHERE a.rfc=@rfc AND c.padre=@listid ORDER BY a.listid ASC";
        }
        string querySave()
        {
            return "INSERT INTO cuentasAgrupadas(rfc, listid, accountSat) VALUES (@rfc, @listid, @accountSat)";
        }
        string queryRemove()
        {
            return "DELETE FROM cuentasAgrupadas WHERE rfc=@rfc AND listid=@listid";
        }
    }
}
