/*
 * Base for registration screens, offering a handler that closes FormPai on Escape once it is wired
 * to a KeyDown event.
 */
using System.Windows.Forms;

namespace Componentes
{
    public class ucCadastro : UserControl
    {
        public Form FormPai { get; set; }

        /// <summary>
        /// Does nothing until FormPai is set.
        /// </summary>
        public void ucCadastro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && FormPai != null)
                FormPai.Close();
        }
    }
}
