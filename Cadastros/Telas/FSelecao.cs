/*
 * Shows the rows of a database table in a read-only grid and filters them as the user types in the
 * search box. Consultar builds the SQL from the table's selecao entry (the columns to list and the
 * joins), adds Filtro as a where clause and runs it on the context's underlying store connection.
 * The loaded DataTable is kept in dados, so Pesquisar filters its DefaultView without running
 * another query. Selecao loads the data first, then sets the search text, then shows the form
 * without blocking the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class FSelecao : Form
    {
        public string Filtro { get; set; }
        protected DataGridView dgvSelecao = new DataGridView
        {
            Left = 10, Top = 40, Width = 760, Height = 410, ReadOnly = true, AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
        };
        private TextBox txtPesquisa = new TextBox { Left = 80, Top = 10, Width = 300 };
        private DataTable dados;

        public FSelecao()
        {
            Text = "Seleção";
            ClientSize = new Size(780, 460);
            Controls.Add(new Label { Text = "Pesquisar", Left = 10, Top = 13, AutoSize = true });
            Controls.AddRange(new Control[] { txtPesquisa, dgvSelecao });
            txtPesquisa.TextChanged += (s, e) => Pesquisar();
        }

        public void Selecao(string tabela, string pesquisa, bool p3, bool p4, bool p5, bool p6)
        {
            Text = "Seleção - " + tabela;
            Carregar(tabela);
            // Set after loading, so when the text changes, TextChanged applies the initial search
            // to the new data; null becomes "", which clears the filter.
            txtPesquisa.Text = pesquisa ?? "";
            Show();
        }

        protected void Carregar(string tabela)
        {
            try
            {
                dados = Consultar(tabela);
                dgvSelecao.DataSource = dados;
            }
            catch (Exception ex)
            {
                // Any failure, such as invalid SQL from the selecao entry or from Filtro, is shown
                // as a message; dados and the grid keep whatever they held before.
                MessageBox.Show("Não foi possível carregar a seleção: " + (ex.InnerException ?? ex).Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private DataTable Consultar(string tabela)
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // mesma consulta de montarSelecao: campos, tabela e joins cadastrados em selecao
                selecao sel = modelo.selecao.Where(c => c.tabela == tabela).FirstOrDefault();
                // Without a selecao row, or with an empty camposListar, every column is selected,
                // e.g. "select * from produto". The joins text is appended directly after the
                // table name, so it needs its own leading space.
                string sql = "select " + (string.IsNullOrEmpty(sel?.camposListar) ? "*" : sel.camposListar) + " from " + tabela + (sel?.joins ?? "");
                if (!string.IsNullOrEmpty(Filtro))
                    sql += " where " + Filtro;

                // StoreConnection is the provider connection beneath the Entity Framework
                // EntityConnection; it runs the raw SQL, whose column set changes from table to
                // table.
                DbConnection conexao = ((EntityConnection)modelo.Connection).StoreConnection;
                conexao.Open();
                try
                {
                    using (DbCommand comando = conexao.CreateCommand())
                    {
                        comando.CommandText = sql;
                        DataTable tabelaDados = new DataTable();
                        using (DbDataReader leitor = comando.ExecuteReader())
                            tabelaDados.Load(leitor);
                        return tabelaDados;
                    }
                }
                finally { conexao.Close(); }
            }
        }

        private void Pesquisar()
        {
            // Before the first successful load there is nothing to filter.
            if (dados == null) return;
            // filtra as linhas que contêm o texto em qualquer coluna
            string texto = txtPesquisa.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            // Converts every column to a string and tests it with like '%texto%', joining the
            // tests with or, so a row stays visible if any column contains the text; empty text
            // removes the filter.
            dados.DefaultView.RowFilter = texto == "" ? "" : string.Join(" or ", dados.Columns.Cast<DataColumn>()
                .Select(c => "Convert([" + c.ColumnName.Replace("]", "\\]") + "], 'System.String') like '%" + texto + "%'"));
        }
    }
}
