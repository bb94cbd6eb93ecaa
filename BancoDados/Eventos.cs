/*
 * Argument types for ConfiguracaoOperador's static events. Two are empty markers for operator and
 * cash-register changes. The others carry a wallpaper image (null when none could be loaded) with
 * its display mode, a below-minimum stock notice, and a notification's colour, screen, title, text
 * and image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BancoDados
{
    public class OperadorAlteradoEA : EventArgs { }

    public class OperadorCaixaAlteradoEA : EventArgs { }

    public class papelParedeEA : EventArgs
    {
        public Image image { get; set; }
        public string modoExibicao { get; set; }
    }

    public class AvisoEstoqueAbaixoMinimoEA : EventArgs
    {
        public int Quantidade { get; set; }
        public int IdFilial { get; set; }
    }

    public class AvisoNotificacaoEA : EventArgs
    {
        public Color color { get; set; }
        public UserControl tela { get; set; }
        public string titulo { get; set; }
        public string mensagem { get; set; }
        public Image imagem { get; set; }
    }
}
