/*
 * Collects the razão social, nome fantasia and CNPJ, inserts a new emitente row and closes the
 * host form with OK. primeiroAcesso only changes the heading, so the same control serves the
 * first-run setup and later registrations. Cancelar closes the host form without setting a result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucCadEmitente : UserControl
    {
        private bool _primeiroAcesso;
        private Label lblTitulo = new Label { Text = "Cadastro do Emitente", Left = 15, Top = 10, AutoSize = true };
        private TextBox txtRazaoSocial = new TextBox { Left = 15, Top = 55, Width = 380 };
        private TextBox txtFantasia = new TextBox { Left = 15, Top = 105, Width = 380 };
        private TextBox txtCnpj = new TextBox { Left = 15, Top = 155, Width = 180 };
        private Button btnSalvar = new Button { Text = "Salvar", Left = 225, Top = 195, Width = 80 };
        private Button btnCancelar = new Button { Text = "Cancelar", Left = 315, Top = 195, Width = 80 };

        public bool primeiroAcesso
        {
            get { return _primeiroAcesso; }
            set
            {
                _primeiroAcesso = value;
                // The setter updates the label at once, so the flag can be set before or after the
                // control is shown.
                lblTitulo.Text = value ? "Primeiro Acesso - Cadastro do Emitente" : "Cadastro do Emitente";
            }
        }

        public ucCadEmitente()
        {
            Text = "Cadastro do Emitente";
            Size = new Size(415, 235);
            Controls.Add(lblTitulo);
            Controls.Add(new Label { Text = "Razão Social", Left = 15, Top = 37, AutoSize = true });
            Controls.Add(new Label { Text = "Nome Fantasia", Left = 15, Top = 87, AutoSize = true });
            Controls.Add(new Label { Text = "CNPJ", Left = 15, Top = 137, AutoSize = true });
            Controls.AddRange(new Control[] { txtRazaoSocial, txtFantasia, txtCnpj, btnSalvar, btnCancelar });
            btnSalvar.Click += (s, e) => Salvar();
            btnCancelar.Click += (s, e) => FindForm()?.Close();
        }

        private void Salvar()
        {
            // Punctuation is removed before validation, so a masked "12.345.678/0001-99" passes as
            // 14 digits; any other digit count is rejected, and only the length is checked.
            string cnpj = new string(Array.FindAll(txtCnpj.Text.ToCharArray(), char.IsDigit));
            if (string.IsNullOrWhiteSpace(txtRazaoSocial.Text) || cnpj.Length != 14)
            {
                MessageBox.Show("Informe a Razão Social e um CNPJ com 14 dígitos!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                emitente novo = new emitente
                {
                    razaosocial = txtRazaoSocial.Text.Trim(),
                    fantasia = string.IsNullOrWhiteSpace(txtFantasia.Text) ? txtRazaoSocial.Text.Trim() : txtFantasia.Text.Trim(),
                    cnpj = cnpj,
                    idnBaixa = false
                };
                // Each Salvar adds a new row; an existing emitente with the same CNPJ is not
                // looked up or updated.
                modelo.AddToemitente(novo);
                modelo.SaveChanges();
            }

            // With no host form the row is still saved and nothing closes; with a host form, OK
            // tells a ShowDialog caller that a row was saved.
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }
    }
}
