/*
 * Screen wrapper over GeracaoLotesCartao bound to the logged-in branch, exposing whether lots are
 * pending and a call that runs the generation.
 */
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucGeracaoLoteCartao : UserControl
    {
        private readonly GeracaoLotesCartao geracao;

        public ucGeracaoLoteCartao()
        {
            Text = "Geração de Lotes de Cartão";
            // With no branch logged in, id 0 is passed.
            geracao = new GeracaoLotesCartao(ConfiguracaoOperador.EmitenteLogado?.id ?? 0);
        }

        public bool possuiLotesGerar()
        {
            return geracao.TemLotesPendentes();
        }

        public void gerarLote()
        {
            geracao.ExecutarGeracao();
        }
    }
}
