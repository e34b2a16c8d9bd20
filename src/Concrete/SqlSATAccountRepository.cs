/*
 * Loads the whole SAT account list from the listaSat table, ordered by the account column, through
 * an ISqlConnectionDB that defaults to one from FactorySqlConnection. Each row becomes a
 * SATAccount that holds only its account and name values.
 */
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Model.Entities;
using Model.Helpers;

namespace Model.Concrete
{
    public class SqlSATAccountRepository: ISATAccountRepository
    {
        private ISqlConnectionDB sqlConnection;
        private FactorySqlConnection factoryConnection;

        public SqlSATAccountRepository(ISqlConnectionDB sqlConnection = null)
        {
            this.factoryConnection = new FactorySqlConnection();
            if (sqlConnection == null)
            {
                sqlConnection = factoryConnection.getConnection();
            }

            this.sqlConnection = sqlConnection;
        }

        /// <summary>
        /// Calls query without a parameter list because the statement has no placeholders; each row
        /// yields one SATAccount, and an empty table gives an empty list.
        /// </summary>
        public IEnumerable<SATAccount> getAccounts()
        {
            string sql = queryGetAll();
            List<SATAccount> acounts = new List<SATAccount>();

            sqlConnection.query(sql, delegate (IDataReader dataReader){
                SATAccount cuenta = new SATAccount();
                readCuenta(cuenta, dataReader);
                acounts.Add(cuenta);
            });

            return acounts;
        }

        private void readCuenta(SATAccount cuenta, IDataReader dataReader)
        {
            cuenta.AccountSat = dataReader.parseToString("account");
            // The name column fills Nombre, unlike other tables here, which use nombre.
            cuenta.Nombre = dataReader.parseToString("name");
        }

        string queryGetAll()
        {
            string query = "SELECT * FROM listaSat ORDER BY account ASC";
            return query;
        }
    }
}
