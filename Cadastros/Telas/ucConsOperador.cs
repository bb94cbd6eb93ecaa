/*
 * Lists the operators in a grid and lets the user add a new one or reactivate the selected one.
 * Carregar reads every operator ordered by id and projects each to id, apelido, nome, login and a
 * computed Ativo flag. Adicionar validates the fields, rejects a login that already exists, links
 * the new operator to the first active emitente and saves. Reativar clears idnBaixa on the
 * selected row. Each database step uses its own short-lived context, and both write paths reload
 * the grid afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucConsOperador : UserControl
    {
        private DataGridView dgvOperadores = new DataGridView
        {
            Left = 10, Top = 10, Width = 560, Height = 220, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private TextBox txtApelido = new TextBox { Left = 10, Top = 260, Width = 130 };
        private TextBox txtNome = new TextBox { Left = 150, Top = 260, Width = 190 };
        private TextBox txtLogin = new TextBox { Left = 350, Top = 260, Width = 105 };
        private TextBox txtSenha = new TextBox { Left = 465, Top = 260, Width = 105, PasswordChar = '*' };
        private Button btnAdicionar = new Button { Text = "Adicionar", Left = 290, Top = 295, Width = 90 };
        private Button btnReativar = new Button { Text = "Reativar", Left = 385, Top = 295, Width = 90 };
        private Button btnFechar = new Button { Text = "Fechar", Left = 480, Top = 295, Width = 90 };

        public ucConsOperador()
        {
            Text = "Operadores";
            Size = new Size(580, 330);
            Controls.Add(new Label { Text = "Apelido", Left = 10, Top = 242, AutoSize = true });
            Controls.Add(new Label { Text = "Nome", Left = 150, Top = 242, AutoSize = true });
            Controls.Add(new Label { Text = "Login", Left = 350, Top = 242, AutoSize = true });
            Controls.Add(new Label { Text = "Senha", Left = 465, Top = 242, AutoSize = true });
            Controls.AddRange(new Control[] { dgvOperadores, txtApelido, txtNome, txtLogin, txtSenha, btnAdicionar, btnReativar, btnFechar });
            btnAdicionar.Click += (s, e) => Adicionar();
            btnReativar.Click += (s, e) => Reativar();
            btnFechar.Click += (s, e) => FindForm()?.Close();
            Load += (s, e) => Carregar();
        }

        private void Carregar()
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // The first ToList runs the query, so the anonymous projection happens in memory;
                // Ativo is true when idnBaixa is false or null, and only a stored true shows as
                // inactive.
                dgvOperadores.DataSource = modelo.Operador.OrderBy(c => c.id).ToList()
                    .Select(c => new { c.id, c.apelido, c.nome, c.login, Ativo = c.idnBaixa != true }).ToList();
            }
        }

        private void Adicionar()
        {
            // Only the login is trimmed; the password is checked and kept exactly as typed, spaces
            // included.
            string login = txtLogin.Text.Trim();
            // Nome may be empty; apelido needs text other than spaces, login must be non-empty
            // after trimming and senha must be non-empty.
            if (string.IsNullOrWhiteSpace(txtApelido.Text) || login == "" || txtSenha.Text == "")
            {
                MessageBox.Show("Informe o apelido, o login e a senha do operador!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // The check uses the trimmed login, so " caixa1 " is compared and saved as
                // "caixa1".
                if (modelo.Operador.Any(c => c.login == login))
                {
                    MessageBox.Show("Já existe um operador com este login!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The default emitente is the one with the lowest id among those whose idnBaixa is
                // null or false; if there is none, idEmitente stays null and the operator is still
                // saved.
                emitente emitentePadrao = modelo.emitente.Where(c => c.idnBaixa == null || c.idnBaixa == false).OrderBy(c => c.id).FirstOrDefault();
                Operador novo = new Operador
                {
                    apelido = txtApelido.Text.Trim(),
                    nome = txtNome.Text.Trim(),
                    login = login,
                    senha = txtSenha.Text,
                    idEmitente = emitentePadrao?.id,
                    idnBaixa = false
                };
                modelo.AddToOperador(novo);
                modelo.SaveChanges();
            }
            // The fields are cleared only after a successful save; when validation fails or the
            // login is a duplicate, the entries stay for correction.
            txtApelido.Text = txtNome.Text = txtLogin.Text = txtSenha.Text = "";
            Carregar();
        }

        private void Reativar()
        {
            // With no selected row, nothing happens.
            if (dgvOperadores.CurrentRow == null) return;
            // Reads the id column of the anonymous rows bound by Carregar; the cast relies on that
            // binding.
            int idOperador = (int)dgvOperadores.CurrentRow.Cells["id"].Value;
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                Operador operador = modelo.Operador.Where(c => c.id == idOperador).FirstOrDefault();
                // If the operator no longer exists, the method returns without reloading the grid.
                if (operador == null) return;
                // Reactivating an operator that is already active leaves it active.
                operador.idnBaixa = false;
                modelo.SaveChanges();
            }
            Carregar();
        }
    }
}
