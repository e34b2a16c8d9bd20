/*
 * Loads every row of the periodoYear table as PeriodoYear objects in ascending year order, using
 * the injected connection or a new one from the factory.
 */
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Model.Entities;
using Model.Helpers;

namespace Model.Concrete
{
    public class SqlPeriodoYearRepository: IPeriodoYearRepository
    {
        private ISqlConnectionDB sqlConnection;
        private FactorySqlConnection factoryConnection;

        public SqlPeriodoYearRepository(ISqlConnectionDB sqlConnection = null)
        {
            this.factoryConnection = new FactorySqlConnection();
            if (sqlConnection == null)
            {
                sqlConnection = factoryConnection.getConnection();
            }

            this.sqlConnection = sqlConnection;
        }

        public IEnumerable<PeriodoYear> getAll()
        {
            List<PeriodoYear> periodos = new List<PeriodoYear>();

            // Each row adds one PeriodoYear to the list in query order, and a NULL year is read as
            // 0 because parseToInt maps DBNull to 0.
            sqlConnection.query(queryGetAll(), delegate (IDataReader dataReader){
                PeriodoYear periodo = new PeriodoYear();
                periodo.Year = dataReader.parseToInt("year");
                periodos.Add(periodo);
            });
            return periodos;
        }

        string queryGetAll()
        {
            return "SELECT * FROM periodoYear ORDER BY year ASC";
        }
    }
}
