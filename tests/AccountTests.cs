using System.Linq;
using Model.Concrete;
using Model.Entities;
using Xunit;

namespace Model.Tests
{
    public class AccountTests : DatabaseTest
    {
        [Fact]
        public void getAccountsGivesOneCompanysAccountsByName()
        {
            QBAccount caja = account(RfcA, "1", "Caja");
            QBAccount bancos = account(RfcA, "2", "Bancos");
            account(RfcB, "3", "Almacen");

            QBAccount[] cuentas = new SqlQBAccountRepository().getAccounts(RfcA).ToArray();

            Assert.Equal(2, cuentas.Length);
            Assert.Equivalent(bancos, cuentas[0]);
            Assert.Equivalent(caja, cuentas[1]);
        }

        [Fact]
        public void getAccountByFindsTheAccountOfAGroupedAccountOrNull()
        {
            QBAccount caja = account(RfcA, "1", "Caja");
            account(RfcB, "2", "Bancos");
            SqlQBAccountRepository repository = new SqlQBAccountRepository();

            Assert.Equivalent(caja, repository.getAccountBy(new CuentaAgrupada { Rfc = RfcA, ListId = "1" }));
            Assert.Null(repository.getAccountBy(new CuentaAgrupada { Rfc = RfcA, ListId = "2" }));
        }

        [Fact]
        public void satCatalogueComesBackInAccountOrder()
        {
            run("INSERT INTO listaSat(account, name) VALUES (@p0, @p1), (@p2, @p3)", "102", "Bancos", "101", "Caja");

            Assert.Equal(new[] { "101 Caja", "102 Bancos" },
                new SqlSATAccountRepository().getAccounts().Select(cuenta => cuenta.AccountSat + " " + cuenta.Nombre));
        }
    }
}
