/*
 * Smoke tests: each rebuilds the test database, then checks that the version row reads 841, or
 * that logging in through the login control with Ui.Login()'s input makes "admin" the logged
 * operator.
 */
using Xunit;
namespace Tests
{
    public class FumacaTests
    {
        [Fact]
        public void BancoCarrega()
        {
            BancoTeste.Recriar();
            using (var db = new BancoDados.VallaRelOnlineEntities())
                Assert.Equal(841, System.Linq.Enumerable.First(db.versao).versaoAtualizacao);
        }

        [Fact]
        public void LoginValidoPreencheSessao()
        {
            BancoTeste.Recriar();
            Ui.Executar(() => VallaRel.Funcoes.efetuarLogin(new Cadastros.TelaLogin.ucLogin()), Ui.Login());
            Assert.Equal("admin", BancoDados.ConfiguracaoOperador.OperadorLogado.login);
        }
    }
}
