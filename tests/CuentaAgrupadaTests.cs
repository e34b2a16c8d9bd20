using System.Linq;
using Model.Concrete;
using Model.Entities;
using Xunit;

namespace Model.Tests
{
    public class CuentaAgrupadaTests : DatabaseTest
    {
        [Fact]
        public void cuentasAgrupadasAreSavedListedAndRemoved()
        {
            account(RfcA, "1", "Bancos");
            account(RfcA, "2", "Banco Uno", "1");
            account(RfcA, "3", "Caja");
            SqlCuentaAgrupadaRepository repository = new SqlCuentaAgrupadaRepository();
            CuentaAgrupada hija = new CuentaAgrupada { Rfc = RfcA, ListId = "2", AccountSat = "102.01" };

            Assert.True(repository.save(hija));
            Assert.True(repository.save(new CuentaAgrupada { Rfc = RfcA, ListId = "3", AccountSat = "101.01" }));
            Assert.True(repository.save(new CuentaAgrupada { Rfc = RfcB, ListId = "2", AccountSat = "102.01" }));
            Assert.False(repository.save(new CuentaAgrupada { Rfc = RfcA, ListId = "3", AccountSat = "105.01" }));

            Assert.Equal(new[] { "2 102.01", "3 101.01" },
                repository.getCuentas(RfcA).Select(cuenta => cuenta.ListId + " " + cuenta.AccountSat));
            Assert.Equivalent(hija, Assert.Single(repository.getCuentasHijas(RfcA, "1")));

            Assert.True(repository.remove(hija));
            Assert.Equal("3", Assert.Single(repository.getCuentas(RfcA)).ListId);
        }

        [Fact]
        public void periodsComeBackInOrder()
        {
            run("INSERT INTO periodoMonth(numero, nombre) VALUES (2, 'Febrero'), (1, 'Enero')");
            run("INSERT INTO periodoYear(year) VALUES (2026), (2025)");

            Assert.Equal(new[] { "1 Enero", "2 Febrero" },
                new SqlPeriodoMonthRepository().getAll().Select(periodo => periodo.Numero + " " + periodo.Nombre));
            Assert.Equal(new[] { 2025, 2026 }, new SqlPeriodoYearRepository().getAll().Select(periodo => periodo.Year));
        }
    }
}
