using Model.Concrete;
using Model.Entities;
using Xunit;

namespace Model.Tests
{
    public class UsuarioTests : DatabaseTest
    {
        [Fact]
        public void isValidTakesOnlyTheRightPasswordOfAKnownUser()
        {
            run("INSERT INTO usuarios(nombre, password) " +
                "VALUES (@p0, encode(sha256(convert_to(@p1 || 'SALT_PLACEHOLDER', 'UTF8')), 'base64'))", "ana", "secreto");
            SqlUsuarioRepository repository = new SqlUsuarioRepository();

            Assert.True(repository.isValid(new Usuario { UserName = "ana", Password = "secreto" }));
            Assert.False(repository.isValid(new Usuario { UserName = "ana", Password = "Secreto" }));
            Assert.False(repository.isValid(new Usuario { UserName = "luis", Password = "secreto" }));
        }
    }
}
