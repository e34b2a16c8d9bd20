/*
 * Checks that writes made through one opened connection shared by two repositories are rolled back
 * or committed together. Repositories built with their own connections see only committed data.
 */
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Model.Concrete;
using Model.Entities;
using Model.Helpers;
using Xunit;

namespace Model.Tests
{
    public class ConnectionTests : DatabaseTest
    {
        [Fact]
        public void writesOnOneOpenConnectionEndTogether()
        {
            FactorySqlConnection factory = new FactorySqlConnection();
            ISqlConnectionDB connection = factory.getConnection();
            // No transaction exists before open(), so commit returns false.
            Assert.False(connection.commit());

            connection.open();
            save(connection);
            // The count runs on the shared connection inside the transaction, so it sees the
            // uncommitted row.
            Assert.Equal(1, connection.nonQueryScalar("SELECT COUNT(*) FROM Compania WHERE rfc = @rfc",
                new List<IDataParameter> { factory.getParameter("@rfc", RfcA) }));
            Assert.True(connection.rollback());
            // These repositories use fresh connections, which see nothing after the rollback.
            Assert.Empty(new SqlEmpresaRepository().getEmpresas());
            Assert.Empty(new SqlCuentaAgrupadaRepository().getCuentas(RfcA));

            connection.open();
            save(connection);
            Assert.True(connection.commit());
            connection.close();
            Assert.Single(new SqlEmpresaRepository().getEmpresas());
            Assert.Single(new SqlCuentaAgrupadaRepository().getCuentas(RfcA));
        }

        private static void save(ISqlConnectionDB connection)
        {
            Assert.True(new SqlEmpresaRepository(connection).save(new Empresa { Rfc = RfcA }));
            Assert.True(new SqlCuentaAgrupadaRepository(connection).save(new CuentaAgrupada { Rfc = RfcA, ListId = "1" }));
        }
    }
}
