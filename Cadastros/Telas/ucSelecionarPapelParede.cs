/*
 * Wallpaper editor that previews an image taken from disk, from a stored ConfiguracaoPapelParede,
 * or none, together with a display mode and a hide flag. Saving writes these to the operator's own
 * record for the current branch, copies path, mode and flag into the local user settings, and
 * passes the image on through ConfiguracaoOperador.atualizaPapelParede. The imagem and
 * caminhoArquivo fields hold the image being edited and the disk path it came from, and the button
 * handlers keep them in step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucSelecionarPapelParede : UserControl
    {
        /// <summary>
        /// Bytes of the previewed image, null for none; this is what Salvar stores.
        /// </summary>
        private byte[] imagem;
        /// <summary>
        /// Path of the file the current image came from; empty when the image was cleared.
        /// </summary>
        private string caminhoArquivo = "";
        private PictureBox pbImagem = new PictureBox { Left = 10, Top = 10, Width = 320, Height = 180, BorderStyle = BorderStyle.FixedSingle, SizeMode = PictureBoxSizeMode.Zoom };
        private Button btnArquivo = new Button { Text = "Escolher Imagem...", Left = 340, Top = 10, Width = 140 };
        private Button btnPadrao = new Button { Text = "Imagens do Sistema", Left = 340, Top = 40, Width = 140 };
        private ComboBox cbModo = new ComboBox { Left = 340, Top = 90, Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
        private CheckBox chkNaoExibir = new CheckBox { Text = "Não exibir papel de parede", Left = 10, Top = 200, Width = 250 };
        private Button btnSalvar = new Button { Text = "Salvar", Left = 300, Top = 200, Width = 85 };
        private Button btnCancelar = new Button { Text = "Cancelar", Left = 395, Top = 200, Width = 85 };

        public ucSelecionarPapelParede()
        {
            Text = "Alterar Papel de Parede";
            Size = new Size(490, 235);
            Controls.Add(new Label { Text = "Modo de exibição", Left = 340, Top = 72, AutoSize = true });
            Controls.AddRange(new Control[] { pbImagem, btnArquivo, btnPadrao, cbModo, chkNaoExibir, btnSalvar, btnCancelar });
            // valores gravados em maiúsculas em ConfiguracaoPapelParede.modoExibicao (nomes do ImageLayout)
            cbModo.Items.AddRange(new object[] { "Center", "Stretch", "Zoom" });
            // Default mode until a saved one is found below.
            cbModo.SelectedItem = "Zoom";
            btnArquivo.Click += (s, e) => EscolherArquivo();
            // Clears the image and the path together, so the local setting stops pointing at a
            // file.
            btnPadrao.Click += (s, e) => { CarregarImagem(null); caminhoArquivo = ""; };
            btnSalvar.Click += (s, e) => Salvar();
            btnCancelar.Click += (s, e) => FindForm()?.Close();

            // parte da configuração local (usada pela janela principal de NavBar)
            Componentes.Properties.Settings configuracao = Componentes.Properties.Settings.Default;
            // A saved mode missing from the list is ignored, leaving Zoom.
            if (cbModo.Items.Contains(configuracao.modoExibicaoPapelParede)) cbModo.SelectedItem = configuracao.modoExibicaoPapelParede;
            chkNaoExibir.Checked = configuracao.idnNaoExibirPapelParede;
            // A missing file leaves the preview empty; read or decode errors are swallowed and
            // leave both image and path unset.
            if (File.Exists(configuracao.caminhoArquivoPapelParede))
            {
                try { CarregarImagem(File.ReadAllBytes(configuracao.caminhoArquivoPapelParede)); caminhoArquivo = configuracao.caminhoArquivoPapelParede; }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// this() first applies the local settings, then the database record overrides them when it
        /// exists; with no record the local values remain.
        /// </summary>
        public ucSelecionarPapelParede(int idConfiguracaoPapelParede) : this()
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                ConfiguracaoPapelParede papel = modelo.ConfiguracaoPapelParede.Where(c => c.id == idConfiguracaoPapelParede).FirstOrDefault();
                if (papel == null) return;
                CarregarImagem(papel.imagem);
                // A record without an image also drops the local path; when it has one, the local
                // path is kept as is.
                if (imagem == null) caminhoArquivo = "";
                // Stored modes are upper case, so each item is upper-cased to compare: "ZOOM"
                // selects "Zoom"; an unknown value keeps the current selection.
                string modo = cbModo.Items.Cast<string>().FirstOrDefault(c => c.ToUpper() == papel.modoExibicao);
                if (modo != null) cbModo.SelectedItem = modo;
                chkNaoExibir.Checked = papel.idnNaoExibirPapelParede.GetValueOrDefault(false);
            }
        }

        private void EscolherArquivo()
        {
            using (OpenFileDialog dialogo = new OpenFileDialog { Filter = "Imagens|*.jpg;*.jpeg;*.png;*.bmp;*.gif|Todos os arquivos|*.*" })
            {
                if (dialogo.ShowDialog() != DialogResult.OK) return;
                try
                {
                    // Image.FromStream throws on data that is not an image, landing in the catch
                    // with the previous image and path unchanged.
                    CarregarImagem(File.ReadAllBytes(dialogo.FileName));
                    caminhoArquivo = dialogo.FileName;
                    // Picking a file turns the wallpaper back on.
                    chkNaoExibir.Checked = false;
                }
                catch (Exception)
                {
                    MessageBox.Show("O arquivo selecionado não é uma imagem válida!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void CarregarImagem(byte[] bytes)
        {
            // The MemoryStream is not disposed because GDI+ needs the stream for the lifetime of
            // the Image.
            pbImagem.Image = bytes == null ? null : Image.FromStream(new MemoryStream(bytes));
            imagem = bytes;
        }

        private void Salvar()
        {
            // Needs both an operator and a branch; otherwise nothing is saved and the form stays
            // open.
            if (ConfiguracaoOperador.OperadorLogado == null || ConfiguracaoOperador.EmitenteLogado == null) return;
            int idOperador = ConfiguracaoOperador.OperadorLogado.id;
            int idFilial = ConfiguracaoOperador.EmitenteLogado.id;
            string modo = (string)cbModo.SelectedItem;

            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // altera a configuração do próprio operador e filial; uma configuração geral não é alterada, cria-se uma nova
                ConfiguracaoPapelParede papel = modelo.ConfiguracaoPapelParede.Where(c => c.idOperador == idOperador && c.idFilial == idFilial).FirstOrDefault();
                // The first save for this operator and branch inserts a new record.
                if (papel == null)
                {
                    papel = new ConfiguracaoPapelParede { idOperador = idOperador, idFilial = idFilial };
                    modelo.AddToConfiguracaoPapelParede(papel);
                }
                papel.imagem = imagem;
                papel.modoExibicao = modo.ToUpper();
                papel.idnNaoExibirPapelParede = chkNaoExibir.Checked;
                modelo.SaveChanges();
                // For a new record the id is only known after SaveChanges; it is then stored in
                // the session.
                ConfiguracaoOperador.idConfiguracaoPapelParede = papel.id;
            }

            try
            {
                // Failures here are ignored; the database save has already happened.
                Componentes.Properties.Settings.Default.caminhoArquivoPapelParede = caminhoArquivo;
                Componentes.Properties.Settings.Default.modoExibicaoPapelParede = modo;
                Componentes.Properties.Settings.Default.idnNaoExibirPapelParede = chkNaoExibir.Checked;
                Componentes.Properties.Settings.Default.Save();
            }
            catch (Exception) { }

            // A separate Image is decoded for the notification instead of reusing the preview;
            // null when there is no image or it is set to hidden.
            Image imagemEvento = (imagem != null && !chkNaoExibir.Checked) ? Image.FromStream(new MemoryStream(imagem)) : null;
            // The mode goes out upper-cased, in the same form stored in the database.
            ConfiguracaoOperador.atualizaPapelParede(imagemEvento, modo.ToUpper());

            Form form = FindForm();
            if (form != null)
            {
                // OK marks a completed save for the caller.
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }
    }
}
