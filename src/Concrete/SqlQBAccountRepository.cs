/*
 * Reads QBAccount rows from the cuentas table through an ISqlConnectionDB, with a
 * FactorySqlConnection supplying the default connection and the named parameters. getAccounts
 * lists every account for one RFC, sorted by name. getAccountBy finds the account whose RFC and
 * list id match those of a grouped account. Both send each row through readCuenta, which maps
 * thirteen columns onto the entity, so both lookups fill accounts the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Model.Entities;
using Model.Helpers;

namespace Model.Concrete
{
    public class SqlQBAccountRepository: IQBAccountRepository
    {
        private ISqlConnectionDB sqlConnection;
        private FactorySqlConnection factoryConnection;

        /// <summary>
        /// Uses the given connection, or asks the factory for one when null is passed.
        /// </summary>
        public SqlQBAccountRepository(ISqlConnectionDB sqlConnection = null)
        {
            this.factoryConnection = new FactorySqlConnection();
            if (sqlConnection == null)
            {
                sqlConnection = factoryConnection.getConnection();
            }

            this.sqlConnection = sqlConnection;
        }

        /// <summary>
        /// Binds the RFC as the only parameter; the callback appends one account per row, so an RFC
        /// with no accounts returns an empty list.
        /// </summary>
        public IEnumerable<QBAccount> getAccounts(String rfc)
        {
            string sql = queryGetAll();
            List<QBAccount> acounts = new List<QBAccount>();
            List<IDataParameter> parameters = new List<IDataParameter>();
            parameters.Add(factoryConnection.getParameter("@rfc", rfc));

            sqlConnection.query(sql, delegate (IDataReader dataReader){
                QBAccount cuenta = new QBAccount();
                readCuenta(cuenta, dataReader);
                acounts.Add(cuenta);
            }, parameters);

            return acounts;
        }

        /// <summary>
        /// cuentaAgrupada must not be null, since its Rfc and ListId are read before querying; the
        /// result stays null when no row matches.
        /// </summary>
        public QBAccount getAccountBy(CuentaAgrupada cuentaAgrupada)
        {
            QBAccount cuenta = null;
            string sql = queryGetBy();
            List<IDataParameter> parameters = new List<IDataParameter>();
            parameters.Add(factoryConnection.getParameter("@rfc", cuentaAgrupada.Rfc));
            parameters.Add(factoryConnection.getParameter("@listId", cuentaAgrupada.ListId));


            // Each row the callback receives replaces cuenta with a fresh object, so if several
            // rows matched, the last one read would be returned.
            sqlConnection.query(sql, dataReader => {
                cuenta = new QBAccount();
                readCuenta(cuenta, dataReader);
            }, parameters);
            return cuenta;
        }

        /// <summary>
        /// Every column is read as a string except fecha, which goes through parseToDate.
        /// </summary>
        private void readCuenta(QBAccount cuenta, IDataReader dataReader)
        {
            cuenta.AccountQB = dataReader.parseToString("account");
            cuenta.Nombre = dataReader.parseToString("nombre");
            cuenta.ListId = dataReader.parseToString("listid");
            cuenta.Descripcion = dataReader.parseToString("descripcion");
            cuenta.Nivel = dataReader.parseToString("nivel");
            cuenta.Fecha = dataReader.parseToDate("fecha");
            cuenta.Naturaleza = dataReader.parseToString("naturaleza");
            cuenta.CtaBanco = dataReader.parseToString("ctaBanco");
            cuenta.Banco = dataReader.parseToString("banco");
            cuenta.Tipo = dataReader.parseToString("tipo");
            cuenta.SpecialAccount = dataReader.parseToString("specialAccount");
            cuenta.Rfc = dataReader.parseToString("rfc");
            cuenta.Padre = dataReader.parseToString("padre");
            
        }
        /// <summary>
        /// Filters by RFC and orders by nombre, so callers receive the accounts in alphabetical
        /// order.
        /// </summary>
        string queryGetAll()
        {
            string query = "SELECT * FROM cuentas WHERE rfc=@rfc ORDER BY nombre ASC";
            return query;
        }
        /// <summary>
        /// Matches on both list id and RFC, so the same list id under another RFC is not returned.
        /// </summary>
        string queryGetBy()
        {
            String sql = "SELECT * FROM cuentas WHERE listid = @listid AND rfc=@rfc";
            return sql;
        }
    }
}
