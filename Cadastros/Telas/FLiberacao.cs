/*
 * Asks for a CNPJ and passes its digits to a static LiberaSistema(string) method that it finds at
 * run time in the VallaRel assembly. If the type or method cannot be found, it shows an error and
 * keeps the dialog open. If the method throws, it reports the inner exception's message and also
 * stays open. Only a call that returns normally closes the form.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Cadastros
{
    public class FLiberacao : Form
    {
        private TextBox txtCnpj = new TextBox { Left = 15, Top = 55, Width = 200 };
        private Button btnLiberar = new Button { Text = "Liberar", Left = 225, Top = 53, Width = 85 };
        private Button btnFechar = new Button { Text = "Fechar", Left = 320, Top = 53, Width = 85 };

        public FLiberacao()
        {
            Text = "Liberação do Sistema";
            ClientSize = new Size(420, 95);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            Controls.Add(new Label { Text = "O sistema não está liberado. Informe o CNPJ para solicitar a liberação:", Left = 15, Top = 12, AutoSize = true });
            Controls.Add(new Label { Text = "CNPJ", Left = 15, Top = 37, AutoSize = true });
            Controls.AddRange(new Control[] { txtCnpj, btnLiberar, btnFechar });
            AcceptButton = btnLiberar;
            btnLiberar.Click += (s, e) => Liberar();
            btnFechar.Click += (s, e) => Close();
        }

        private void Liberar()
        {
            // Keeps only the digits, so "12.345.678/0001-99" becomes "12345678000190"; the length
            // is not checked here, and an empty field passes an empty string.
            string cnpj = new string(Array.FindAll(txtCnpj.Text.ToCharArray(), char.IsDigit));
            // a rotina de liberação fica no executável (VallaRel.Funcoes.LiberaSistema), que este assembly não referencia
            Type funcoes = Type.GetType("VallaRel.Funcoes, VallaRel");
            // If the assembly or type cannot be loaded, Type.GetType returns null and the
            // null-conditional gives null; a missing method also gives null, so both cases reach
            // the same check.
            MethodInfo liberaSistema = funcoes?.GetMethod("LiberaSistema", new[] { typeof(string) });
            if (liberaSistema == null)
            {
                MessageBox.Show("Rotina de liberação não encontrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                // The target is null because the method is static; any exception thrown inside it
                // arrives wrapped in TargetInvocationException.
                liberaSistema.Invoke(null, new object[] { cnpj });
            }
            catch (TargetInvocationException ex)
            {
                MessageBox.Show("Não foi possível liberar o sistema: " + ex.InnerException?.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally
            {
                // Restores the cursor on every exit path, including the return inside the catch.
                Cursor = Cursors.Default;
            }
            Close();
        }
    }
}
