/*
 * Lists the given types in a read-only grid ordered by full name and lets the user pick one with
 * OK, a double-click or Enter. The hosting form closes on confirm and on cancel alike, so the
 * caller tells them apart by confirmou and reads the choice from dgvPesquisar.CurrentRow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cadastros
{
    public class ucControles : UserControl
    {
        /// <summary>
        /// Public so the caller can read the selected row after the form closes; columns are added
        /// by hand because AutoGenerateColumns is off.
        /// </summary>
        public DataGridView dgvPesquisar = new DataGridView
        {
            Left = 10, Top = 10, Width = 560, Height = 330, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        /// <summary>
        /// Set only by Confirmar; stays false when the form is closed by Cancelar or any other way.
        /// </summary>
        public bool confirmou;
        private Button btnOk = new Button { Text = "OK", Left = 390, Top = 350, Width = 85 };
        private Button btnCancelar = new Button { Text = "Cancelar", Left = 485, Top = 350, Width = 85 };

        public ucControles(List<Type> tipos)
        {
            Text = "Controles";
            Size = new Size(580, 385);
            dgvPesquisar.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", HeaderText = "Nome", DataPropertyName = "Name" });
            dgvPesquisar.Columns.Add(new DataGridViewTextBoxColumn { Name = "FullName", HeaderText = "Nome Completo", DataPropertyName = "FullName" });
            dgvPesquisar.DataSource = tipos.OrderBy(c => c.FullName).ToList();
            Controls.AddRange(new Control[] { dgvPesquisar, btnOk, btnCancelar });
            btnOk.Click += (s, e) => Confirmar();
            btnCancelar.Click += (s, e) => FindForm()?.Close();
            // RowIndex is -1 for a header double-click, which must not confirm.
            dgvPesquisar.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Confirmar(); };
            // Handled stops the grid's own Enter behaviour of moving down a row, so the row
            // confirmed is the one highlighted.
            dgvPesquisar.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; Confirmar(); } };
        }

        private void Confirmar()
        {
            // An empty list leaves no current row, so nothing is confirmed and the form stays
            // open.
            if (dgvPesquisar.CurrentRow == null) return;
            confirmou = true;
            FindForm()?.Close();
        }
    }
}
