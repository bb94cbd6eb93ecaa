using System.Collections.Generic;
using System.Windows.Forms;

namespace Cadastros.Selecao
{
    public class tbSelecao2 : Control
    {
        // tabelas de seleção que possuem tela de cadastro (botão para abrir o cadastro)
        public static List<string> tabelasPermiteBotao { get; set; }
    }
}
