/*
 * Loads every row of the periodoMonth table as PeriodoMonth objects sorted by numero, through the
 * injected connection or a new one from the factory.
 */
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Model.Entities;
using Model.Helpers;

namespace Model.Concrete
{
    public class SqlPeriodoMonthRepository: IPeriodoMonthRepository
    {
        private ISqlConnectionDB sqlConnection;
        private FactorySqlConnection factoryConnection;

        public SqlPeriodoMonthRepository(ISqlConnectionDB sqlConnection = null)
        {
            // The factory is created even when a connection is injected, though here only the
            // default connection comes from it.
            this.factoryConnection = new FactorySqlConnection();
            if (sqlConnection == null)
            {
                sqlConnection = factoryConnection.getConnection();
            }

            this.sqlConnection = sqlConnection;
        }

        public IEnumerable<PeriodoMonth> getAll()
        {
            List<PeriodoMonth> periodos = new List<PeriodoMonth>();

            // The query takes no parameters. The callback runs once per row, and a NULL numero
            // becomes 0 through parseToInt.
            sqlConnection.query(queryGetAll(), delegate (IDataReader dataReader){
                PeriodoMonth periodo = new PeriodoMonth();
                periodo.Numero = dataReader.parseToInt("numero");
                periodo.Nombre = dataReader.parseToString("nombre");
                periodos.Add(periodo);
            });
            return periodos;
        }

        string queryGetAll()
        {
            return "SELECT * FROM periodoMonth ORDER BY numero ASC";
        }
    }
}
