using System.Drawing;
using System.Windows.Forms;

namespace Cadastros
{
    public class FCadastrosGeral : Form
    {
        public FCadastrosGeral(string modulo)
        {
            Name = "FCadastrosGeral";
            Text = "Cadastros - " + modulo;
            ClientSize = new Size(640, 420);
        }
    }
}
