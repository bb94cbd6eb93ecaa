/*
 * Lets a supervisor authorize or deny one AutorizacaoSupervisor request. Opening the form marks
 * the request as under analysis. Autorizar or Negar stores the answer, clears that mark and closes
 * with Yes or No; closing the form any other way only clears the mark. Each write reloads the row
 * by id in a fresh context.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucConsLiberacaoSupervisor : Form
    {
        private readonly int idAutorizacao;
        private bool respondida;
        private Label lblSolicitacao = new Label { Left = 15, Top = 15, AutoSize = true };
        private Button btnAutorizar = new Button { Text = "Autorizar", Left = 130, Top = 60, Width = 85 };
        private Button btnNegar = new Button { Text = "Negar", Left = 225, Top = 60, Width = 85 };
        private Button btnFechar = new Button { Text = "Fechar", Left = 320, Top = 60, Width = 85 };

        public ucConsLiberacaoSupervisor(int idAutorizacao, int idOperador)
        {
            this.idAutorizacao = idAutorizacao;
            Text = "Autorização Supervisionada";
            ClientSize = new Size(420, 100);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            lblSolicitacao.Text = "Solicitação de autorização nº " + idAutorizacao + " aguardando sua análise.";
            Controls.AddRange(new Control[] { lblSolicitacao, btnAutorizar, btnNegar, btnFechar });
            btnAutorizar.Click += (s, e) => Responder(true);
            btnNegar.Click += (s, e) => Responder(false);
            btnFechar.Click += (s, e) => Close();
            // enquanto aberta, a solicitação fica em análise e outros operadores não a abrem
            Load += (s, e) => Gravar(a => a.idnAnalisando = true);
            // respondida stops this handler from writing again after Responder has already cleared
            // idnAnalisando in the same save as the answer.
            FormClosed += (s, e) => { if (!respondida) Gravar(a => a.idnAnalisando = false); };
        }

        private void Responder(bool autorizado)
        {
            Gravar(a => { a.idnResposta = autorizado; a.idnAnalisando = false; });
            respondida = true;
            // Yes or No tells a ShowDialog caller which answer was saved; closing through Fechar
            // leaves the modal result as Cancel.
            DialogResult = autorizado ? DialogResult.Yes : DialogResult.No;
            Close();
        }

        /// <summary>
        /// Each call opens its own context, finds the request by id, applies the change and saves;
        /// if the row no longer exists, nothing is written and no message is shown.
        /// </summary>
        private void Gravar(Action<AutorizacaoSupervisor> alteracao)
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                AutorizacaoSupervisor autorizacao = modelo.AutorizacaoSupervisor.Where(c => c.id == idAutorizacao).FirstOrDefault();
                if (autorizacao == null) return;
                alteracao(autorizacao);
                modelo.SaveChanges();
            }
        }
    }
}
