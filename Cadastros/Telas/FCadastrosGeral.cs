/*
 * An empty window for a registration module that keeps the given module name and shows it in the
 * title, e.g. "Cadastros - Estoque".
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cadastros
{
    public class FCadastrosGeral : Form
    {
        public string Modulo { get; }

        public FCadastrosGeral(string modulo)
        {
            Modulo = modulo;
            Name = "FCadastrosGeral";
            Text = "Cadastros - " + modulo;
            ClientSize = new Size(640, 420);
        }
    }
}
