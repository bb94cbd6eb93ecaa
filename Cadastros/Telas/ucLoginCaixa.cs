/*
 * Cash-register screen for the logged-in operator: shows which register is active and lists the
 * operator's 50 most recent ones, and lets the user open a new register, log into an open one or
 * reopen a closed one. Each action changes ConfiguracaoOperador and then calls Fechar, which
 * closes a dialog host or, inside the main window, reloads the screen. Selected registers are read
 * again by id so the session gets a detached Caixa entity, not the grid's projected row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucLoginCaixa : UserControl
    {
        private Label lblCaixaLogado = new Label { Left = 10, Top = 10, AutoSize = true };
        private DataGridView dgvCaixas = new DataGridView
        {
            Left = 10, Top = 35, Width = 460, Height = 220, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private Button btnAbrir = new Button { Text = "Abrir Caixa", Left = 10, Top = 265, Width = 105 };
        private Button btnLogar = new Button { Text = "Logar no Caixa", Left = 125, Top = 265, Width = 105 };
        private Button btnReabrir = new Button { Text = "Reabrir Caixa", Left = 240, Top = 265, Width = 105 };
        private Button btnFechar = new Button { Text = "Fechar", Left = 365, Top = 265, Width = 105 };

        public ucLoginCaixa()
        {
            Text = "Logar Caixa";
            Size = new Size(480, 300);
            Controls.AddRange(new Control[] { lblCaixaLogado, dgvCaixas, btnAbrir, btnLogar, btnReabrir, btnFechar });
            btnAbrir.Click += (s, e) => AbrirCaixa();
            btnLogar.Click += (s, e) => LogarCaixa();
            btnReabrir.Click += (s, e) => ReabrirCaixa();
            btnFechar.Click += (s, e) => Fechar();
            // Carregar runs on Load and again from Fechar when the screen stays open.
            Load += (s, e) => Carregar();
        }

        private void Carregar()
        {
            Caixa logado = ConfiguracaoOperador.CaixaLogado;
            lblCaixaLogado.Text = logado == null ? "Nenhum caixa logado"
                : "Caixa logado: " + logado.data.ToString("dd/MM/yyyy") + " Seq: " + logado.sequencia;
            // Without a logged-in operator the grid is left unbound.
            if (ConfiguracaoOperador.OperadorLogado == null) return;
            int idOperador = ConfiguracaoOperador.OperadorLogado.id;
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // ToList comes before Select so the date formatting and the Fechado/Aberto text
                // run in memory; the projection keeps the id column that CaixaSelecionado reads.
                dgvCaixas.DataSource = modelo.Caixa.Where(c => c.idOperador == idOperador)
                    .OrderByDescending(c => c.data).ThenByDescending(c => c.sequencia).Take(50).ToList()
                    .Select(c => new { c.id, Data = c.data.ToString("dd/MM/yyyy"), Sequencia = c.sequencia, Situacao = c.idnFechado == true ? "Fechado" : "Aberto", Fechamento = c.dataFechamento }).ToList();
            }
        }

        private Caixa CaixaSelecionado()
        {
            if (dgvCaixas.CurrentRow == null) return null;
            // Relies on the "id" column generated from the projected row's id property.
            int id = (int)dgvCaixas.CurrentRow.Cells["id"].Value;
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                Caixa caixa = modelo.Caixa.Where(c => c.id == id).FirstOrDefault();
                // Detached so the entity stays usable after the context is disposed, since it may
                // be kept as CaixaLogado.
                if (caixa != null) modelo.Detach(caixa);
                return caixa;
            }
        }

        private void AbrirCaixa()
        {
            if (ConfiguracaoOperador.OperadorLogado == null) return;
            // The new register from abrirCaixaAutomaticamente replaces whatever register was
            // logged.
            ConfiguracaoOperador.CaixaLogado = ConfiguracaoOperador.abrirCaixaAutomaticamente();
            Fechar();
        }

        private void LogarCaixa()
        {
            Caixa caixa = CaixaSelecionado();
            if (caixa == null) return;
            // idnFechado is nullable; only an explicit true blocks logging in.
            if (caixa.idnFechado == true)
            {
                MessageBox.Show("Este caixa está fechado. Reabra o caixa para utilizá-lo!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ConfiguracaoOperador.CaixaLogado = caixa;
            Fechar();
        }

        private void ReabrirCaixa()
        {
            Caixa caixa = CaixaSelecionado();
            if (caixa == null) return;
            // A null idnFechado counts as open here, matching the check in LogarCaixa.
            if (caixa.idnFechado != true)
            {
                MessageBox.Show("Este caixa já está aberto!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ConfiguracaoOperador.reabrirCaixa(caixa, true, false);
            Fechar();
        }

        private void Fechar()
        {
            // aberta em aba, a tela não fecha a janela principal
            Form form = FindForm();
            // Otherwise, including when there is no form, the screen stays and Carregar refreshes
            // the label and list to show the change.
            if (form != null && form != ConfiguracaoOperador.FPrincipalSistema)
                form.Close();
            else
                Carregar();
        }
    }
}
