/*
 * Dialog for choosing or adding a MySQL connection, backed by an XML list file beside the
 * executable. The constructor reads the file, lays out the fields and fills the combo. Adicionar
 * validates the boxes, appends the new entry, rewrites the whole file and selects the entry.
 * Continuar stores the chosen string in VallaRelOnlineEntities.StringConexao, which every context
 * created afterwards uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BancoDados
{
    // Conexões disponíveis: arquivo ConexoesBD.xml ao lado do programa (lista XML de ConfiguracaoBD).
    public class FConfiguracaoBD : Form
    {
        /// <summary>
        /// Resolved from the application base directory, not the working directory, so the file is
        /// found wherever the program is started from.
        /// </summary>
        public static string caminhoArquivoConexoes = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConexoesBD.xml");

        public ComboBox cbSelBancoDados;
        private readonly List<ConfiguracaoBD> conexoes;
        private readonly TextBox tbDescricao = new TextBox(), tbServidor = new TextBox(), tbPorta = new TextBox { Text = "3306" },
            tbBanco = new TextBox(), tbUsuario = new TextBox(), tbSenha = new TextBox { UseSystemPasswordChar = true };

        public FConfiguracaoBD()
        {
            conexoes = lerConexoes();

            Text = "Configuração do Banco de Dados";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(380, 300);

            Controls.Add(new Label { Text = "Banco de Dados:", Left = 10, Top = 14, Width = 110 });
            // DropDownList forbids free text, so SelectedItem is always a ConfiguracaoBD or null.
            // DisplayMember shows each entry's descricao.
            cbSelBancoDados = new ComboBox { Name = "cbSelBancoDados", Left = 125, Top = 10, Width = 240, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "descricao" };
            Controls.Add(cbSelBancoDados);

            int top = 50;
            // Six rows sit 30 pixels apart starting at 50. The loop therefore leaves top at 230,
            // and the buttons go at 235.
            foreach (var campo in new[] { Tuple.Create("Descrição:", tbDescricao), Tuple.Create("Servidor:", tbServidor), Tuple.Create("Porta:", tbPorta),
                Tuple.Create("Banco:", tbBanco), Tuple.Create("Usuário:", tbUsuario), Tuple.Create("Senha:", tbSenha) })
            {
                Controls.Add(new Label { Text = campo.Item1, Left = 10, Top = top + 4, Width = 110 });
                campo.Item2.SetBounds(125, top, 240, 22);
                Controls.Add(campo.Item2);
                top += 30;
            }

            Button btAdicionar = new Button { Text = "Adicionar", Left = 125, Top = top + 5, Width = 110 };
            btAdicionar.Click += (s, e) => adicionarConexao();
            Button btContinuar = new Button { Text = "Continuar", Left = 255, Top = top + 5, Width = 110 };
            btContinuar.Click += (s, e) => Continuar();
            Controls.Add(btAdicionar);
            Controls.Add(btContinuar);
            AcceptButton = btContinuar;

            foreach (ConfiguracaoBD c in conexoes) cbSelBancoDados.Items.Add(c);
            // The first saved entry is preselected. With no file, the combo stays empty and
            // Continuar asks for a connection.
            if (cbSelBancoDados.Items.Count > 0) cbSelBancoDados.SelectedIndex = 0;
        }

        // Arquivo ausente: lista vazia. Arquivo ilegível: a exceção sobe ao chamador.
        private static List<ConfiguracaoBD> lerConexoes()
        {
            if (!File.Exists(caminhoArquivoConexoes)) return new List<ConfiguracaoBD>();
            using (FileStream fs = File.OpenRead(caminhoArquivoConexoes))
                return (List<ConfiguracaoBD>)new XmlSerializer(typeof(List<ConfiguracaoBD>)).Deserialize(fs) ?? new List<ConfiguracaoBD>();
        }

        private void adicionarConexao()
        {
            int porta;
            // Descrição, servidor and banco must not be blank, and porta must parse as an int
            // ("3306" passes, "33a" fails). Usuario and senha may be empty.
            if (string.IsNullOrWhiteSpace(tbDescricao.Text) || string.IsNullOrWhiteSpace(tbServidor.Text) || string.IsNullOrWhiteSpace(tbBanco.Text)
                || !int.TryParse(tbPorta.Text, out porta))
            {
                MessageBox.Show("Informe descrição, servidor, porta e banco.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The identifying fields are trimmed, while usuario and senha are kept exactly as
            // typed, spaces included.
            ConfiguracaoBD nova = new ConfiguracaoBD { descricao = tbDescricao.Text.Trim(), servidor = tbServidor.Text.Trim(), porta = porta,
                banco = tbBanco.Text.Trim(), usuario = tbUsuario.Text, senha = tbSenha.Text };
            conexoes.Add(nova);
            // File.Create truncates the file, so the complete list (old entries plus the new one)
            // is written each time.
            using (FileStream fs = File.Create(caminhoArquivoConexoes))
                new XmlSerializer(typeof(List<ConfiguracaoBD>)).Serialize(fs, conexoes);

            cbSelBancoDados.Items.Add(nova);
            cbSelBancoDados.SelectedItem = nova;
        }

        public void Continuar()
        {
            ConfiguracaoBD selecionada = cbSelBancoDados.SelectedItem as ConfiguracaoBD;
            if (selecionada == null)
            {
                MessageBox.Show("Selecione ou adicione uma conexão.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only contexts built after this point read the new value. A context created earlier
            // keeps its connection.
            VallaRelOnlineEntities.StringConexao = selecionada.obterStringConexao();
            // For a modal dialog, this closes the form and ShowDialog returns OK. The selection
            // itself is not saved anywhere.
            DialogResult = DialogResult.OK;
        }
    }
}
