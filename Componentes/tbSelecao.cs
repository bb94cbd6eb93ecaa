using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Componentes
{
    // Caixa de seleção: o código selecionado fica no texto e é ligado por CodigoSelecao.
    public class tbSelecao : TextBox
    {
        public static List<string> tabelasPermiteBotao { get; set; } = new List<string>();

        public event EventHandler CodigoSelecaoChanged;

        public string CodigoSelecao
        {
            get { return Text; }
            set { Text = value ?? ""; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            CodigoSelecaoChanged?.Invoke(this, e);
        }
    }
}
