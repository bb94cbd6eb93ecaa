/*
 * Lists every ConfiguracaoParametro row, sorted by name, in a grid where only the value column can
 * be edited. Carregar runs on Load and keeps each loaded value in its row's Tag. Confirmar
 * compares each cell against that Tag, writes back through ConfiguracoesNovo only the rows that
 * differ, records that the check was run and closes with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class FAnalisaValoresConfiguracoesNovo : Form
    {
        private DataGridView dgvParametros = new DataGridView
        {
            Left = 10, Top = 35, Width = 560, Height = 300, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private Button btnConfirmar = new Button { Text = "Confirmar", Left = 390, Top = 345, Width = 85 };
        private Button btnCancelar = new Button { Text = "Cancelar", Left = 485, Top = 345, Width = 85 };

        public FAnalisaValoresConfiguracoesNovo()
        {
            Text = "Análise dos Valores das Configurações";
            ClientSize = new Size(580, 380);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "Confira os valores dos parâmetros do sistema e confirme.", Left = 10, Top = 10, AutoSize = true });
            Controls.AddRange(new Control[] { dgvParametros, btnConfirmar, btnCancelar });
            dgvParametros.Columns.Add("nomeParametro", "Parâmetro");
            dgvParametros.Columns.Add("valor", "Valor");
            dgvParametros.Columns["nomeParametro"].ReadOnly = true;
            btnConfirmar.Click += (s, e) => Confirmar();
            btnCancelar.Click += (s, e) => Close();
            Load += (s, e) => Carregar();
        }

        private void Carregar()
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                foreach (ConfiguracaoParametro parametro in modelo.ConfiguracaoParametro.OrderBy(c => c.nomeParametro).ToList())
                {
                    int linha = dgvParametros.Rows.Add(parametro.nomeParametro, parametro.valor);
                    // The value kept in Tag is the baseline that Confirmar compares against to
                    // find which rows the user edited.
                    dgvParametros.Rows[linha].Tag = parametro.valor;
                }
            }
        }

        private void Confirmar()
        {
            // Commits any cell that is still being edited, so the last value typed is already in
            // Cell.Value when the rows are compared.
            dgvParametros.EndEdit();
            // grava apenas os valores alterados na análise
            foreach (DataGridViewRow linha in dgvParametros.Rows)
            {
                string valor = linha.Cells["valor"].Value as string;
                // A value cleared to null against a non-null original counts as a change and is
                // written as null.
                if (valor != linha.Tag as string)
                    ConfiguracoesNovo.GravarParametro((string)linha.Cells["nomeParametro"].Value, valor);
            }
            // Written on every confirmation, even when nothing changed; closing through Cancelar
            // never reaches this line.
            ConfiguracoesNovo.GravarParametro("idnExecutadoVerificacaoConfigNovo", true);
            // OK lets a ShowDialog caller tell a confirmation apart from Cancelar or the window's
            // close box.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
