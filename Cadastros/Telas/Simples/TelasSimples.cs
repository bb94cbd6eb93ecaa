using System.Drawing;
using System.Windows.Forms;

namespace Cadastros
{
    // Base das telas que o programa apenas abre: título e tamanho, sem campos.
    public abstract class TelaSimples : UserControl
    {
        protected TelaSimples(string titulo)
        {
            Text = titulo;
            Size = new Size(640, 400);
        }
    }

    public abstract class FormularioSimples : Form
    {
        protected FormularioSimples(string titulo)
        {
            Text = titulo;
            Size = new Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
