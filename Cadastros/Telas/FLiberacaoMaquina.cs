using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cadastros
{
    public class FLiberacaoMaquina : Form
    {
        public FLiberacaoMaquina()
        {
            Text = "Liberação do Computador";
            ClientSize = new Size(420, 110);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            Button btnFechar = new Button { Text = "Fechar", Left = 320, Top = 70, Width = 85 };
            Controls.Add(new Label { Text = "Informe ao suporte a identificação deste computador para solicitar a liberação:", Left = 15, Top = 12, AutoSize = true });
            Controls.Add(new TextBox { Text = Environment.MachineName, Left = 15, Top = 38, Width = 390, ReadOnly = true });
            Controls.Add(btnFechar);
            AcceptButton = btnFechar;
            btnFechar.Click += (s, e) => Close();
        }
    }
}
