/*
 * Builds a modal form in code, with a list bound to the operator's shortcuts and buttons to delete
 * or close. Each deletion removes the matching rows and reloads the list. After the dialog closes,
 * one OnNovoAtalhoCriado notification is raised, but only if at least one deletion happened.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    // Lista dos atalhos do operador, para excluí-los; a barra é refeita ao fechar, se algo mudou.
    public class ListaAcessoRapido
    {
        private readonly int idOperador;

        public ListaAcessoRapido(int idOperador)
        {
            this.idOperador = idOperador;
        }

        public void gerenciarAtalhos()
        {
            bool alterou = false;
            Form tela = new Form { Text = "Gerenciar Atalhos", Size = new Size(380, 400), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false };
            ListBox lstAtalhos = new ListBox { Dock = DockStyle.Fill, DisplayMember = "descricao", ValueMember = "id" };
            // Right-to-left flow puts the first button added, Fechar, at the right edge, with
            // Excluir to its left.
            FlowLayoutPanel botoes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft };
            Button btnFechar = new Button { Text = "Fechar", Width = 90 };
            Button btnExcluir = new Button { Text = "Excluir", Width = 90 };
            botoes.Controls.Add(btnFechar);
            botoes.Controls.Add(btnExcluir);
            tela.Controls.Add(lstAtalhos);
            tela.Controls.Add(botoes);

            // Reassigning DataSource reloads the list from the database and applies DisplayMember
            // and ValueMember again.
            Action carregar = () => lstAtalhos.DataSource = BarraAtalhos.telasAtalho(idOperador);
            btnExcluir.Click += (s, e) =>
            {
                // A selection that is not a Telas, or no selection at all, is ignored.
                Telas selecionada = lstAtalhos.SelectedItem as Telas;
                if (selecionada == null) return;
                if (MessageBox.Show("Excluir o atalho \"" + selecionada.descricao + "\"?", "Atalhos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                excluirAtalho(selecionada.id);
                alterou = true;
                carregar();
            };
            btnFechar.Click += (s, e) => tela.Close();

            carregar();
            tela.ShowDialog();
            // The event is raised after ShowDialog returns, so the bar is rebuilt once rather than
            // after each deletion.
            if (alterou)
                ConfiguracaoOperador.OnNovoAtalhoCriado(EventArgs.Empty);
        }

        private void excluirAtalho(int idTela)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                // Every row for this operator and screen is removed, duplicates included; when
                // there are none, the save has nothing to do.
                foreach (AtalhoOperador atalho in dc.AtalhoOperador.Where(c => c.idOperador == idOperador && c.idTela == idTela).ToList())
                    dc.AtalhoOperador.DeleteObject(atalho);
                dc.SaveChanges();
            }
        }
    }
}
