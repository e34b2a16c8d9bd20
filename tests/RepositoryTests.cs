/*
 * Runs each SQL repository against the emptied test database. Tables are filled with run or
 * account, the repository is called, and the returned objects or their joined fields are compared
 * with what was stored. Login, company writes, QB lookups, the SAT catalogue, grouped accounts and
 * periods are covered, checking both content and row order.
 */
using System.Linq;
using Model.Concrete;
using Model.Entities;
using Xunit;

namespace Model.Tests
{
    public class RepositoryTests : DatabaseTest
    {
        [Fact]
        public void isValidTakesOnlyTheRightPasswordOfAKnownUser()
        {
            // The password is stored as a salted SHA-256 hash in base64 computed by the database,
            // while isValid is given the plain text.
            run("INSERT INTO usuarios(nombre, password) " +
                "VALUES (@p0, encode(sha256(convert_to(@p1 || 'SALT_PLACEHOLDER', 'UTF8')), 'base64'))", "ana", "secreto");
            SqlUsuarioRepository repository = new SqlUsuarioRepository();

            Assert.True(repository.isValid(new Usuario { UserName = "ana", Password = "secreto" }));
            // A case change in the password and an unknown user name are both rejected.
            Assert.False(repository.isValid(new Usuario { UserName = "ana", Password = "Secreto" }));
            Assert.False(repository.isValid(new Usuario { UserName = "luis", Password = "secreto" }));
        }

        [Fact]
        public void empresasAreSavedListedUpdatedAndDeleted()
        {
            SqlEmpresaRepository repository = new SqlEmpresaRepository();
            Empresa empresa = new Empresa { Rfc = RfcA, Nombre = "Uno", Direccion = "Calle 1", Logo = "logo.png",
                File = "uno.qbw", Banco = "Banco", Cuenta = "0123" };

            Assert.True(repository.save(empresa));
            Assert.Equivalent(empresa, Assert.Single(repository.getEmpresas()));
            empresa.Nombre = "Otro";
            // Clearing Logo checks that a null field survives update and comes back as null.
            empresa.Logo = null;
            Assert.True(repository.update(empresa));
            Assert.Equivalent(empresa, Assert.Single(repository.getEmpresas()));
            Assert.True(repository.delete(empresa));
            Assert.Empty(repository.getEmpresas());
        }

        [Fact]
        public void savingAnRfcThatIsThereReturnsFalse()
        {
            SqlEmpresaRepository repository = new SqlEmpresaRepository();

            Assert.True(repository.save(new Empresa { Rfc = RfcA, Nombre = "Uno" }));
            // A second save with the same RFC returns false and leaves the first row's name in
            // place.
            Assert.False(repository.save(new Empresa { Rfc = RfcA, Nombre = "Otra" }));
            Assert.Equal("Uno", Assert.Single(repository.getEmpresas()).Nombre);
        }

        [Fact]
        public void qbAccountsComeBackByCompanyByNameAndByGroupedAccount()
        {
            QBAccount caja = account(RfcA, "1", "Caja");
            QBAccount bancos = account(RfcA, "2", "Bancos");
            account(RfcB, "3", "Almacen");
            SqlQBAccountRepository repository = new SqlQBAccountRepository();

            QBAccount[] cuentas = repository.getAccounts(RfcA).ToArray();
            Assert.Equal(2, cuentas.Length);
            // Bancos, listid 2, comes before Caja, listid 1, so the expected order is by name
            // rather than list id, and the RfcB account is left out.
            Assert.Equivalent(bancos, cuentas[0]);
            Assert.Equivalent(caja, cuentas[1]);

            Assert.Equivalent(caja, repository.getAccountBy(new CuentaAgrupada { Rfc = RfcA, ListId = "1" }));
            // ListId 3 exists only under RfcB, so the lookup must match both RFC and list id and
            // gives null.
            Assert.Null(repository.getAccountBy(new CuentaAgrupada { Rfc = RfcA, ListId = "3" }));
        }

        [Fact]
        public void satCatalogueComesBackInAccountOrder()
        {
            // The rows go in as 102 then 101 and must come back sorted by account.
            run("INSERT INTO listaSat(account, name) VALUES (@p0, @p1), (@p2, @p3)", "102", "Bancos", "101", "Caja");

            Assert.Equal(new[] { "101 Caja", "102 Bancos" },
                new SqlSATAccountRepository().getAccounts().Select(cuenta => cuenta.AccountSat + " " + cuenta.Nombre));
        }

        [Fact]
        public void cuentasAgrupadasAreSavedListedAndRemoved()
        {
            account(RfcA, "1", "Bancos");
            // Account 2 has account 1 as parent, which getCuentasHijas finds through the join with
            // cuentas.
            account(RfcA, "2", "Banco Uno", "1");
            account(RfcA, "3", "Caja");
            SqlCuentaAgrupadaRepository repository = new SqlCuentaAgrupadaRepository();
            CuentaAgrupada hija = new CuentaAgrupada { Rfc = RfcA, ListId = "2", AccountSat = "102.01" };

            Assert.True(repository.save(hija));
            Assert.True(repository.save(new CuentaAgrupada { Rfc = RfcA, ListId = "3", AccountSat = "101.01" }));
            // The same list id under another RFC is a different key and saves.
            Assert.True(repository.save(new CuentaAgrupada { Rfc = RfcB, ListId = "2", AccountSat = "102.01" }));
            // Repeating RfcA with listid 3 fails even with a new SAT account, and the first
            // mapping stays.
            Assert.False(repository.save(new CuentaAgrupada { Rfc = RfcA, ListId = "3", AccountSat = "105.01" }));

            Assert.Equal(new[] { "2 102.01", "3 101.01" },
                repository.getCuentas(RfcA).Select(cuenta => cuenta.ListId + " " + cuenta.AccountSat));
            // Only the grouped row for account 2 has parent 1.
            Assert.Equivalent(hija, Assert.Single(repository.getCuentasHijas(RfcA, "1")));
            Assert.True(repository.remove(hija));
            Assert.Equal("3", Assert.Single(repository.getCuentas(RfcA)).ListId);
        }

        [Fact]
        public void periodsComeBackInOrder()
        {
            // Both period tables are filled in reverse order, so the assertions prove the sorting.
            run("INSERT INTO periodoMonth(numero, nombre) VALUES (2, 'Febrero'), (1, 'Enero')");
            run("INSERT INTO periodoYear(year) VALUES (2026), (2025)");

            Assert.Equal(new[] { "1 Enero", "2 Febrero" },
                new SqlPeriodoMonthRepository().getAll().Select(periodo => periodo.Numero + " " + periodo.Nombre));
            Assert.Equal(new[] { 2025, 2026 }, new SqlPeriodoYearRepository().getAll().Select(periodo => periodo.Year));
        }
    }
}
