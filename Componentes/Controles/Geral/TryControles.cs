/*
 * Thin TextBox, NumericUpDown and ToolStripButton subclasses, plus a date box that parses its text
 * on each read of Value and raises ValueChanged on every text change.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Componentes.Controles.Geral
{
    public class TryTextBox : TextBox { }

    public class TryNumericUpDown : NumericUpDown { }

    public class TryToolStripButton : ToolStripButton { }

    // Data digitada no formato da cultura atual; texto vazio ou inválido = null.
    public class TryDateTextBox : TextBox
    {
        public event EventHandler ValueChanged;

        public DateTime? Value
        {
            get
            {
                DateTime data;
                // The time of day is dropped, and since parsing runs on every get, half-typed
                // input reads as null.
                return DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out data) ? data.Date : (DateTime?)null;
            }
            // Null clears the text; both directions use the current culture's short date pattern.
            set { Text = value.HasValue ? value.Value.ToString("d", CultureInfo.CurrentCulture) : ""; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Fires on every keystroke, including ones that leave Value null.
            ValueChanged?.Invoke(this, e);
        }
    }
}
