/*
 * Login dialog that checks login and password against active operators, then fills the session in
 * ConfiguracaoOperador with the operator's branch, settings and a session record and closes its
 * form with OK. Cancel, or Escape in the login box, closes it with Cancel, so the caller reads the
 * host form's DialogResult.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros.TelaLogin
{
    public class ucLogin : UserControl
    {
        private TextBox txtLogin = new TextBox { Left = 20, Top = 65, Width = 260 };
        private TextBox txtSenha = new TextBox { Left = 20, Top = 115, Width = 260, PasswordChar = '*' };
        private Button btnEntrar = new Button { Text = "Entrar", Left = 100, Top = 155, Width = 85 };
        private Button btnCancelar = new Button { Text = "Cancelar", Left = 195, Top = 155, Width = 85 };

        public ucLogin()
        {
            Text = "Logar Operador";
            Size = new Size(300, 195);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(new Label { Text = "Login do Operador", Left = 20, Top = 12, AutoSize = true, Font = new Font(Font.FontFamily, 12, FontStyle.Bold) });
            Controls.Add(new Label { Text = "Login", Left = 20, Top = 47, AutoSize = true });
            Controls.Add(new Label { Text = "Senha", Left = 20, Top = 97, AutoSize = true });
            Controls.AddRange(new Control[] { txtLogin, txtSenha, btnEntrar, btnCancelar });
            btnEntrar.Click += (s, e) => Entrar();
            btnCancelar.Click += (s, e) => Fechar(DialogResult.Cancel);
            txtSenha.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Entrar(); };
            // Enter in the login box moves to the password instead of submitting, so Entrar runs
            // only from the password box or the button.
            txtLogin.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) txtSenha.Focus(); else if (e.KeyCode == Keys.Escape) Fechar(DialogResult.Cancel); };
        }

        private void Entrar()
        {
            // Only the login is trimmed; the password is compared exactly as typed.
            string login = txtLogin.Text.Trim();
            string senha = txtSenha.Text;
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // Operators flagged idnBaixa are excluded, so a deactivated login fails the same
                // way as an unknown one.
                Operador operador = modelo.Operador.Where(c => c.login == login && (c.idnBaixa == null || c.idnBaixa == false)).FirstOrDefault();
                // A null stored password counts as empty, so it matches an empty input.
                if (operador == null || (operador.senha ?? "") != senha)
                {
                    MessageBox.Show("Login ou senha inválidos!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtSenha.Text = "";
                    txtSenha.Focus();
                    return;
                }

                int? idEmitente = operador.idEmitente;
                // Falls back to the active emitente with the lowest id when the operator's own is
                // unset or not found; can still be null when none exists.
                emitente emitenteOperador = modelo.emitente.Where(c => c.id == idEmitente).FirstOrDefault()
                    ?? modelo.emitente.Where(c => c.idnBaixa == null || c.idnBaixa == false).OrderBy(c => c.id).FirstOrDefault();
                int idOperador = operador.id;
                // An operator with no saved settings gets a new unsaved object, which has no
                // EntityKey and so is not detached below.
                OperadorConfiguracoes configuracao = modelo.OperadorConfiguracoes.Where(c => c.idOperador == idOperador).FirstOrDefault()
                    ?? new OperadorConfiguracoes { idOperador = idOperador };

                // desanexados para continuarem válidos na sessão depois deste contexto
                modelo.Detach(operador);
                if (emitenteOperador != null) modelo.Detach(emitenteOperador);
                if (configuracao.EntityKey != null) modelo.Detach(configuracao);

                // o operador por último: a troca avisa as telas (OperadorAlterado) já com filial e configuração
                ConfiguracaoOperador.OperadorConfiguracao = configuracao;
                ConfiguracaoOperador.EmitenteLogado = emitenteOperador;
                ConfiguracaoOperador.SessaoAtiva = new Sessao { descricao = Environment.MachineName };
                ConfiguracaoOperador.OperadorLogado = operador;
            }
            // Runs after the using block, so the context is disposed before the form closes.
            Fechar(DialogResult.OK);
        }

        /// <summary>
        /// Does nothing when the control has no hosting form.
        /// </summary>
        private void Fechar(DialogResult resultado)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = resultado;
            form.Close();
        }
    }
}
