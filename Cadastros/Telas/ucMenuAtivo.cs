/*
 * Shortcut picker that lists the distinct screens reachable from visible items of the default
 * menu. On confirm it stores an AtalhoOperador for the logged-in operator unless that pair already
 * exists, raises ConfiguracaoOperador.OnNovoAtalhoCriado and closes its form with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucMenuAtivo : UserControl
    {
        private DataGridView dgvTelas = new DataGridView
        {
            Left = 10, Top = 10, Width = 400, Height = 300, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private Button btnAdicionar = new Button { Text = "Criar Atalho", Left = 230, Top = 320, Width = 85 };
        private Button btnCancelar = new Button { Text = "Cancelar", Left = 325, Top = 320, Width = 85 };

        public ucMenuAtivo()
        {
            Text = "Adicionar Atalho";
            Size = new Size(420, 355);
            Controls.AddRange(new Control[] { dgvTelas, btnAdicionar, btnCancelar });
            btnAdicionar.Click += (s, e) => CriarAtalho();
            btnCancelar.Click += (s, e) => FindForm()?.Close();
            dgvTelas.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) CriarAtalho(); };
            Load += (s, e) => Carregar();
        }

        private void Carregar()
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // telas presentes nos itens do menu padrão
                BancoDados.Menu menu = modelo.Menu.Where(c => c.idnPadrao).FirstOrDefault();
                // With no default menu, id 0 is queried.
                int idMenu = menu != null ? menu.id : 0;
                // The int? cast lets the nullable idTela join the Telas key; a null idnVisivel
                // counts as visible, and Distinct drops screens listed under several items.
                dgvTelas.DataSource = (from i in modelo.MenuItens
                                       join t in modelo.Telas on i.idTela equals (int?)t.id
                                       where i.idMenu == idMenu && (i.idnVisivel == null || i.idnVisivel == true)
                                       select new { t.id, t.descricao }).Distinct().OrderBy(c => c.descricao).ToList();
                // Column names come from the projected properties; id stays hidden but is read by
                // CriarAtalho.
                dgvTelas.Columns["id"].Visible = false;
                dgvTelas.Columns["descricao"].HeaderText = "Tela";
            }
        }

        private void CriarAtalho()
        {
            // Needs both a selected row and a logged-in operator; otherwise nothing happens.
            if (dgvTelas.CurrentRow == null || ConfiguracaoOperador.OperadorLogado == null) return;
            int idTela = (int)dgvTelas.CurrentRow.Cells["id"].Value;
            int idOperador = ConfiguracaoOperador.OperadorLogado.id;
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // The same operator and screen pair is stored only once; after the warning the
                // form stays open.
                if (modelo.AtalhoOperador.Any(c => c.idOperador == idOperador && c.idTela == idTela))
                {
                    MessageBox.Show("Este atalho já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                modelo.AddToAtalhoOperador(new AtalhoOperador { idOperador = idOperador, idTela = idTela });
                modelo.SaveChanges();
            }
            // Raised only after a shortcut was actually saved.
            ConfiguracaoOperador.OnNovoAtalhoCriado(EventArgs.Empty);
            Form form = FindForm();
            if (form != null)
            {
                // OK lets the caller tell a created shortcut from Cancelar, which closes without
                // setting OK.
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }
    }
}
