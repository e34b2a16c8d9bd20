using Model.Concrete;
using Model.Entities;
using Xunit;

namespace Model.Tests
{
    public class EmpresaTests : DatabaseTest
    {
        [Fact]
        public void empresasAreSavedListedUpdatedAndDeleted()
        {
            SqlEmpresaRepository repository = new SqlEmpresaRepository();
            Empresa empresa = new Empresa { Rfc = RfcA, Nombre = "Uno", Direccion = "Calle 1", Logo = "logo.png",
                File = "uno.qbw", Banco = "Banco", Cuenta = "0123" };

            Assert.True(repository.save(empresa));
            Assert.Equivalent(empresa, Assert.Single(repository.getEmpresas()));

            empresa.Nombre = "Otro";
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
            Assert.False(repository.save(new Empresa { Rfc = RfcA, Nombre = "Otra" }));
            Assert.Equal("Uno", Assert.Single(repository.getEmpresas()).Nombre);
        }
    }
}
