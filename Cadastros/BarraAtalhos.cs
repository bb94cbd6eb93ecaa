/*
 * Builds a left-docked shortcut bar and a modal screen search dialog. Both report the chosen
 * screen through the single static AtalhoClicado event, whose sender carries the screen's controle
 * in Tag and its descricao in Text. The bar is filled from telasAtalho only when it is created.
 * Dropping a DadosArrasteMenu on it stores a shortcut through adicionarAtalho, which raises
 * ConfiguracaoOperador.OnNovoAtalhoCriado instead of adding a button itself. The search loads the
 * screens not blocked for the operator or the operator's group, then filters them in memory as the
 * user types. Each database access opens and disposes its own context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    // Barra lateral com os atalhos de telas do operador (tabela AtalhoOperador) e pesquisa de telas.
    // Um clique dispara AtalhoClicado com um sender cujo Tag é o controle da tela e Text a descrição.
    public static class BarraAtalhos
    {
        /// <summary>
        /// Static, so every handler attached stays subscribed for the life of the process, and the
        /// same handlers serve all bars and search dialogs.
        /// </summary>
        public static event EventHandler AtalhoClicado;

        public static void CriarBarraLateral(Form form, int idOperador)
        {
            FlowLayoutPanel barra = new FlowLayoutPanel();
            barra.Name = "pnTopoAtalhos";
            barra.Dock = DockStyle.Left;
            barra.Width = 140;
            barra.FlowDirection = FlowDirection.TopDown;
            barra.WrapContents = false;
            barra.AutoScroll = true;
            barra.AllowDrop = true;

            // Buttons follow telasAtalho's order (shortcut id), so the oldest shortcut is at the
            // top; an operator without shortcuts gets an empty bar that still accepts drops.
            foreach (Telas tela in telasAtalho(idOperador))
            {
                Button botao = new Button { Text = tela.descricao, Tag = tela.controle, Width = 125, Height = 40, TextAlign = ContentAlignment.MiddleLeft };
                botao.Click += (s, e) => AtalhoClicado?.Invoke(s, e);
                barra.Controls.Add(botao);
            }

            // um item de menu arrastado até a barra vira atalho
            barra.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(typeof(DadosArrasteMenu)) ? DragDropEffects.Copy : DragDropEffects.None;
            barra.DragDrop += (s, e) =>
            {
                DadosArrasteMenu dados = e.Data.GetData(typeof(DadosArrasteMenu)) as DadosArrasteMenu;
                // Data of any other type was already refused in DragEnter. BeginInvoke lets the
                // drop handler return before the database insert runs on the UI thread.
                if (dados != null)
                    form.BeginInvoke(new MethodInvoker(() => adicionarAtalho(idOperador, dados.idTela)));
            };

            form.Controls.Add(barra);
            // encaixa antes da área de preenchimento (MDI), para não ficar por baixo dela
            Control preenchimento = form.Controls.Cast<Control>().FirstOrDefault(c => c is MdiClient || c.Dock == DockStyle.Fill);
            // Docking is laid out from the highest child index down, so placing the bar one index
            // after the MDI or Fill area lays it out first and the area takes the space left;
            // without such an area the bar keeps the position Add gave it.
            if (preenchimento != null)
                form.Controls.SetChildIndex(barra, form.Controls.GetChildIndex(preenchimento) + 1);
        }

        public static void AtivarPesquisa(Form form, int idOperador)
        {
            List<Telas> telas;
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                // FirstOrDefault on a nullable projection yields null for an unknown operator,
                // which makes the filter below consider only restrictions set on the operator id.
                int? idGrupo = dc.Operador.Where(c => c.id == idOperador).Select(c => c.idGrupoOperador).FirstOrDefault();
                // Any restriction with idnBloquearAcesso for the operator or the group hides the
                // screen; loaded once, so restrictions changed while the dialog is open are not
                // seen.
                List<int> bloqueadas = dc.OperadorRestricao.Where(c => c.idnBloquearAcesso == true
                    && (c.idOperador == idOperador || (idGrupo != null && c.idGrupoOperador == idGrupo))).Select(c => c.idTela).ToList();
                // Screens with an empty or null controle are left out because nothing could be
                // opened from them.
                telas = dc.Telas.Where(c => c.controle != null && c.controle != "" && !bloqueadas.Contains(c.id)).OrderBy(c => c.descricao).ToList();
            }

            Form pesquisa = new Form { Text = "Pesquisar Telas", Size = new Size(420, 420), StartPosition = FormStartPosition.CenterParent, KeyPreview = true, ShowInTaskbar = false };
            TextBox txtPesquisa = new TextBox { Dock = DockStyle.Top };
            ListBox lstTelas = new ListBox { Dock = DockStyle.Fill, DisplayMember = "descricao" };
            // The list is added before the text box: the last-added docked control is laid out
            // first, so the box takes the top and the list fills what remains.
            pesquisa.Controls.Add(lstTelas);
            pesquisa.Controls.Add(txtPesquisa);

            Action filtrar = () =>
            {
                string texto = txtPesquisa.Text.Trim();
                // An empty or blank search matches every screen because IndexOf of an empty string
                // returns 0; a null descricao is searched as empty text.
                lstTelas.DataSource = telas.Where(c => (c.descricao ?? "").IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
            };
            Action abrir = () =>
            {
                Telas tela = lstTelas.SelectedItem as Telas;
                if (tela == null) return;
                // The dialog is closed before the event is raised, and a fresh Label stands in as
                // sender with the same Tag/Text contract as the bar's buttons.
                pesquisa.Close();
                AtalhoClicado?.Invoke(new Label { Text = tela.descricao, Tag = tela.controle }, EventArgs.Empty);
            };

            txtPesquisa.TextChanged += (s, e) => filtrar();
            lstTelas.DoubleClick += (s, e) => abrir();
            // KeyPreview routes keys here first. Enter is suppressed so the text box does not also
            // process it, and Down moves focus to the list only when there is something to select.
            pesquisa.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; abrir(); }
                else if (e.KeyCode == Keys.Escape) pesquisa.Close();
                else if (e.KeyCode == Keys.Down && txtPesquisa.Focused && lstTelas.Items.Count > 0) { e.Handled = true; lstTelas.Focus(); }
            };
            // Runs once before showing so the list starts with every screen; ShowDialog then
            // blocks until the dialog closes.
            filtrar();
            pesquisa.ActiveControl = txtPesquisa;
            pesquisa.ShowDialog(form);
        }

        /// <summary>
        /// Inner join, so shortcuts whose screen row no longer exists are dropped from the result.
        /// </summary>
        internal static List<Telas> telasAtalho(int idOperador)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                return (from a in dc.AtalhoOperador
                        join t in dc.Telas on a.idTela equals t.id
                        where a.idOperador == idOperador
                        orderby a.id
                        select t).ToList();
        }

        internal static void adicionarAtalho(int idOperador, int idTela)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                // A screen already in the operator's shortcuts is ignored, and the event below is
                // not raised.
                if (dc.AtalhoOperador.Any(c => c.idOperador == idOperador && c.idTela == idTela))
                    return;
                dc.AddToAtalhoOperador(new AtalhoOperador { idOperador = idOperador, idTela = idTela });
                dc.SaveChanges();
            }
            // Raised after the context is disposed, so listeners reading the shortcuts see the
            // saved row.
            ConfiguracaoOperador.OnNovoAtalhoCriado(EventArgs.Empty);
        }
    }
}
