using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace VallaRel
{
    public static partial class Funcoes
    {
        // Wraps the control in a new Form titled titulo (or the control's Text). resizeAuto sizes the form
        // to the control (to its PreferredSize when getPreferredSize); otherwise the form gets a margin around it.
        public static Form exibeUserControl(UserControl controle, bool resizeAuto = false, bool getPreferredSize = false, string titulo = "")
        {
            Form telaCadastro = new Form();
            telaCadastro.Text = string.IsNullOrEmpty(titulo) ? controle.Text : titulo;
            telaCadastro.StartPosition = FormStartPosition.CenterScreen;
            telaCadastro.KeyPreview = true;
            try { telaCadastro.Icon = new System.Drawing.Icon("Resources\\iconeVallaRel.ico"); } catch (Exception) { }

            if (resizeAuto)
            {
                Size tamanho = getPreferredSize ? controle.PreferredSize : controle.Size;
                telaCadastro.ClientSize = tamanho.Width > 0 && tamanho.Height > 0 ? tamanho : controle.Size;
            }
            else
            {
                telaCadastro.Width = controle.Width + 50;
                telaCadastro.Height = controle.Height + 100;
            }

            controle.Dock = DockStyle.Fill;
            telaCadastro.Controls.Add(controle);
            return telaCadastro;
        }

        // Notas transmitidas que a SEFAZ rejeitou (cStat de rejeição, 2xx em diante; uso denegado 301-303 não
        // é pendência a regularizar).
        public static List<int> obterNotasPendentesComErro()
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                return dc.notafiscal.Where(nf => nf.nfeCstat >= 200 && nf.nfeCstat != 301 && nf.nfeCstat != 302 && nf.nfeCstat != 303)
                    .Select(nf => nf.id).ToList();
            }
        }
    }
}
