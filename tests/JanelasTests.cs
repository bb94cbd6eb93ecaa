// The three main windows (FPrincipal, FPrincipalNovo with its screens in tabs, FPrincipal4 of the nav bar menu),
// each built as Program.Main builds it after a login: licence checks, menu and opening screens, shortcuts,
// wallpaper, theme, operator and caixa, agenda.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BancoDados;
using DevExpress.XtraBars.Docking;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test starts from BancoTeste.Recriar and drives the real windows through Ui.Executar.
    /// The login, the parameters and the wallpaper settings are static and shared between tests, so
    /// each one depends on the cleanup done in NaJanela and PapelDoComputador.
    /// </summary>
    public class JanelasTests
    {
        /// <summary>
        /// Covers both public and private instance members, because the windows' handlers such as
        /// item_Click and carregaPapelParede and designer fields such as dockManager1 are reached
        /// by name through reflection.
        /// </summary>
        const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        // Fresh database with the emitente of admin and the choice of Program.Main (nav bar menu: FPrincipal4, tabs:
        // FPrincipalNovo); admin logs in through ucLogin, the window is built (its licence dialog closed), shown at
        // 0,0, given to acao and closed. Returns what was seen.
        private static List<string> NaJanela(string janela, Action<Form> acao, params Resposta[] respostas)
        {
            // @p0 receives the bool janela == "FPrincipal4". That makes the nav bar flag true only
            // for FPrincipal4, and false for both FPrincipal and FPrincipalNovo.
            BancoTeste.Executar("INSERT INTO emitente (id, fantasia, cnpj) VALUES (1, 'LOJA', '11222333000181'); UPDATE Operador SET idEmitente = 1;"
                + "UPDATE Menu SET idnUtilizaNavBar = @p0", janela == "FPrincipal4");
            // True only for FPrincipalNovo. FPrincipal is therefore the window built when both
            // this parameter and the nav bar flag are false.
            ConfiguracoesNovo.GravarParametro("idnAbrirTelasEmAbas", janela == "FPrincipalNovo");
            // The login answer goes first and the catch-all that closes the licence dialog goes
            // last, after the test's own answers. LicencaPedidaERecusada passes its own answer for
            // that same title.
            var todas = new[] { Ui.Login() }.Concat(respostas).Concat(new[] { Resposta.Titulo("Liberação do Sistema", f => f.Close()) }).ToList();
            try
            {
                // Runs the body together with the prepared answers for the dialogs that appear.
                // The list it returns holds entries of the form "Name: Text", as the assertions
                // that compare against "FLiberacao: Liberação do Sistema" show.
                return Ui.Executar(() =>
                {
                    // The ucLogin is answered by Ui.Login(), which logs in as admin. This sets the
                    // static session that the window reads while it is being built.
                    VallaRel.Funcoes.efetuarLogin(new Cadastros.TelaLogin.ucLogin());
                    // The type is looked up by name in the assembly of FPrincipal under the
                    // VallaRel namespace. An unknown name makes GetType return null, and
                    // Activator.CreateInstance then throws ArgumentNullException.
                    var j = (Form)Activator.CreateInstance(typeof(VallaRel.FPrincipal).Assembly.GetType("VallaRel." + janela));
                    // The window gets fixed bounds so that coordinates are predictable. The drag
                    // test presses at window point 600,400, which lies inside the 1000 by 700
                    // area.
                    j.StartPosition = FormStartPosition.Manual;
                    j.Bounds = new Rectangle(0, 0, 1000, 700);
                    j.Show();
                    // Lets the window handle its Load and Shown work before acao inspects it.
                    Application.DoEvents();
                    // Even when acao throws, every open form is closed and disposed, the most
                    // recently opened first. This keeps the next test from finding leftovers in
                    // Application.OpenForms.
                    try { acao(j); }
                    finally { foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) { f.Close(); f.Dispose(); } }
                }, todas.ToArray());
            }
            finally
            {
                // the windows stay subscribed to the session's static events
                foreach (var f in typeof(ConfiguracaoOperador).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                    f.SetValue(null, null);
                // The static AtalhoClicado field of BarraAtalhos is cleared as well, so a later
                // window's shortcut bar is not wired to a disposed window.
                typeof(Cadastros.BarraAtalhos).GetField("AtalhoClicado", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
        }

        /// <summary>
        /// Looks the method up by name alone, so an overloaded name throws AmbiguousMatchException
        /// and a missing one a NullReferenceException. Exceptions raised inside the method arrive
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object Chamar(object alvo, string metodo, params object[] args) => alvo.GetType().GetMethod(metodo, Privado).Invoke(alvo, args);
        /// <summary>
        /// A missing field gives null through ?. , which is then cast to T. For reference types
        /// this yields null, which TemaDoOperador relies on for windows without tabbedView1. For a
        /// value type T the unboxing of null would throw instead.
        /// </summary>
        private static T Campo<T>(object alvo, string nome) => (T)alvo.GetType().GetField(nome, Privado)?.GetValue(alvo);

        // lets the window's queued work (BeginInvoke, background saves) finish
        private static void Esperar(Func<bool> condicao)
        {
            // Polls at most 50 times with 100 ms pauses, about 5 seconds in all. It never fails on
            // its own, so the assertions that follow decide whether the wait was enough.
            for (int i = 0; i < 50 && !condicao(); i++) { Application.DoEvents(); Thread.Sleep(100); }
        }

        // the screens open in the window: MDI children, or tabs (dock panels) in FPrincipalNovo
        private static string[] Abertas(Form j) => j is VallaRel.FPrincipalNovo
            ? Campo<DockManager>(j, "dockManager1").Panels.Where(p => p.Name != "dockAtividades").Select(p => p.Name + ": " + p.Text).ToArray()
            : j.MdiChildren.Select(f => f.Name + ": " + f.Text).ToArray();

        /// <summary>
        /// The captions of the bar's buttons in Controls order. A window without pnTopoAtalhos
        /// makes the indexer return null and this throws.
        /// </summary>
        private static string[] Barra(Form j) => j.Controls["pnTopoAtalhos"].Controls.Cast<Control>().Select(c => c.Text).ToArray();

        /// <summary>
        /// A blank bitmap encoded as PNG. The tests tell wallpapers apart only by their width, for
        /// example 3 against 4.
        /// </summary>
        private static byte[] Png(int largura, int altura)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                new Bitmap(largura, altura).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        // this computer's wallpaper settings: an image file shown stretched, while acao runs
        private static void PapelDoComputador(byte[] png, Action acao)
        {
            // Settings.Default is one shared object. Everything written to it here is undone in
            // the finally by deleting the temp image and calling Reset, which returns the settings
            // to their defaults.
            var configuracao = Componentes.Properties.Settings.Default;
            configuracao.caminhoArquivoPapelParede = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(configuracao.caminhoArquivoPapelParede, png);
            configuracao.modoExibicaoPapelParede = "Stretch";
            try { acao(); }
            finally { System.IO.File.Delete(configuracao.caminhoArquivoPapelParede); configuracao.Reset(); }
        }

        /// <summary>
        /// The assembly-qualified name of a control type in the Cadastros assembly, in the form
        /// that AbrirTela and the shortcut buttons' Tag carry.
        /// </summary>
        private static string Controle(string tipo) => "Cadastros." + tipo + ", Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";

        // Each window asks for the licence while it is built; the CNPJ typed is refused by the licence service, which
        // is said, and nothing is stored as released; the program's settings still read afterwards
        [Theory]
        [InlineData("FPrincipal")]
        [InlineData("FPrincipalNovo")]
        [InlineData("FPrincipal4")]
        public void LicencaPedidaERecusada(string janela)
        {
            // The licence dialog gets this test's own answer, which types the formatted CNPJ and
            // clicks Liberar, instead of the catch-all that only closes it.
            BancoTeste.Recriar();
            var vistos = NaJanela(janela, j => { }, Resposta.Titulo("Liberação do Sistema", f => { Ui.Achar<TextBox>(f).Text = "11.222.333/0001-81"; Ui.Clicar(f, "Liberar"); }));
            // Entries for the splash screen and for the window itself are filtered out. What
            // remains must be, in this order, an untitled Form, the licence dialog and the refusal
            // message.
            Assert.Equal(new[] { "Form: ", "FLiberacao: Liberação do Sistema", "Atenção: A tentativa de liberação não foi permitida, por favor entre em contato com o suporte!" },
                vistos.Where(v => !v.StartsWith("SplashScreen1") && !v.StartsWith(janela)));
            // A refused release must leave the liberacao table empty.
            Assert.Equal(0L, BancoTeste.Escalar("SELECT COUNT(*) FROM liberacao"));
            // The program's appSettings must still be readable after the licence flow has run.
            Assert.Equal("ENTNFE.TXT", System.Configuration.ConfigurationManager.AppSettings["arquivoImpDanfe"]);
        }

        // The menu from the database, with the group's block greyed; a menu item opens its screen in the window (an
        // MDI child, or a tab in FPrincipalNovo), maximized as the operator prefers, once, and counts the opening; its own "Fechar" closes only it
        [Theory]
        [InlineData("FPrincipal", "ucConsOperador: Operadores")]
        [InlineData("FPrincipalNovo", "ucConsOperador: 1 - Operadores")]
        [InlineData("FPrincipal4", "ucConsOperador: Operadores(1)")]
        public void MenuAbreTela(string janela, string aberta)
        {
            // Screen ids in the seeded database: 3 is Operadores, because its counter moves when
            // that item is clicked.
            BancoTeste.Recriar();
            // Blocks screen 5 for group 7 and puts admin in that group. This is why the Parceiros
            // item is expected to be disabled.
            BancoTeste.Executar("UPDATE Operador SET idGrupoOperador = 7; INSERT INTO OperadorRestricao (idTela, idGrupoOperador, idnBloquearAcesso) VALUES (5, 7, 1)");
            // Makes MDI children open maximized, which is checked for the windows that are not
            // FPrincipalNovo.
            ConfiguracoesNovo.GravarParametro("idnAbrirTelasMaximizadas", true);
            string[] abertas = null;
            object[] itens = null;
            var vistos = NaJanela(janela, j =>
            {
                var menu = (MenuStrip)j.Controls["mnPrincipal"];
                var cadastros = ((ToolStripMenuItem)menu.Items[0]).DropDownItems.Cast<ToolStripItem>().ToList();
                // Records the number of top-level menus, expected 5, and whether Parceiros is
                // enabled, expected false.
                itens = new object[] { menu.Items.Count, cadastros.Single(i => i.Text == "Parceiros").Enabled };
                // Clicking the item twice must still leave a single screen open and count only one
                // opening, since screen 3 does not allow several instances.
                cadastros.Single(i => i.Text == "Operadores").PerformClick();
                cadastros.Single(i => i.Text == "Operadores").PerformClick();
                abertas = Abertas(j);
                if (!(j is VallaRel.FPrincipalNovo)) Assert.Equal(FormWindowState.Maximized, j.MdiChildren[0].WindowState);
                // The opening counter is written in the background, so the test waits for
                // qtdVezesAberta to reach 1 rather than reading it at once.
                Esperar(() => Convert.ToInt32(BancoTeste.Escalar("SELECT qtdVezesAberta FROM Telas WHERE id = 3")) == 1);
                // the screen's own "Fechar" closes its window or tab, not the main window
                Ui.Clicar(Ui.Achar<Cadastros.ucConsOperador>(j), "Fechar");
                // Closing the screen is not immediate either, so the list of open screens is
                // polled until it is empty.
                Esperar(() => Abertas(j).Length == 0);
                Assert.Empty(Abertas(j));
                Assert.False(j.IsDisposed);
            });
            // 5 menus, with the blocked Parceiros item disabled.
            Assert.Equal(new object[] { 5, false }, itens);
            // The caption format depends on the window. Plain "Operadores" in FPrincipal, numbered
            // "1 - Operadores" in a tab of FPrincipalNovo, and with "(1)" appended in FPrincipal4.
            Assert.Equal(new[] { aberta }, abertas);
            // No "Fechar Sistema?" prompt appeared, which shows the screen's Fechar never reached
            // the main window.
            Assert.DoesNotContain(vistos, v => v.StartsWith("Fechar Sistema?"));
            // Opening the screen also stamps today's date as its last opening.
            Assert.Equal(DateTime.Today, ((DateTime)BancoTeste.Escalar("SELECT dataUltimaAbertura FROM Telas WHERE id = 3")).Date);
        }

        // A screen blocked for the operator, or for his group, is refused with the message (the general cadastros with
        // their own messages; V2 permissions with theirs); a row that does not block lets it open; with screens in tabs
        // but no dock manager the program asks to be closed
        const string Bloqueada = "Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!\r\nMenu: Cadastros > Gerenciar Cadastros > Gerenciar Restrições";

        /// <summary>
        /// Each row is a screen, the restriction SQL and the message expected, or null when the
        /// screen should open. In the third row admin's own row allows screen 3 (0), but group 7's
        /// row blocks it (1), and the operator message is still the one expected. FCadastros2 is
        /// screen 1 and FEstoque is screen 2 in these rows.
        /// </summary>
        [Theory]
        [InlineData("ucConsOperador", "INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (3, 1, 0)", null)]
        [InlineData("ucConsOperador", "INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (3, 1, 1)", Bloqueada)]
        [InlineData("ucConsOperador", "INSERT INTO OperadorRestricao (idTela, idOperador, idGrupoOperador, idnBloquearAcesso) VALUES (3, 1, NULL, 0), (3, NULL, 7, 1)", Bloqueada)]
        [InlineData("FCadastros2", "INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (1, 1, 1)", Bloqueada)]
        [InlineData("FEstoque", "INSERT INTO OperadorRestricao (idTela, idGrupoOperador, idnBloquearAcesso) VALUES (2, 7, 1)", "O Grupo do operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!")]
        [InlineData("ucConsOperador", "INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (3, 1, 1); INSERT INTO ConfiguracaoParametro (nomeParametro, valor) VALUES ('idnSistemaPermissaoV2', '1')", "Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com o Administrador do sistema para liberar o acesso.")]
        [InlineData("ucConsOperador", "INSERT INTO ConfiguracaoParametro (nomeParametro, valor) VALUES ('idnAbrirTelasEmAbas', '1')", "O Modo de exibição de telas foi alterado. O sistema será fechado!")]
        public void RestricoesAoAbrirTela(string tela, string sql, string mensagem)
        {
            // Admin is put in group 7 before the case's SQL runs, so the rows that name group 7
            // apply to him.
            BancoTeste.Recriar();
            BancoTeste.Executar("UPDATE Operador SET idGrupoOperador = 7; " + sql);
            // The parameter rows are inserted by SQL, and the cache is loaded only after that so
            // that it holds them.
            ConfiguracoesNovo.PreCarregarCacheAsync().Wait();
            using (var db = new VallaRelOnlineEntities())
                ConfiguracaoOperador.OperadorLogado = db.Operador.First();
            var abertas = new List<string>();
            var vistos = Ui.Executar(() =>
            {
                // No host is passed, so the screen appears as a form of its own titled "Tela".
                // That title is how the next line finds and closes it.
                VallaRel.Funcoes.AbrirTela(Controle(tela), "Tela");
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Tela").ToList()) { abertas.Add(f.GetType().Name); f.Close(); }
            });
            // Only the "Atenção" messages are compared. A null message expects none at all.
            Assert.Equal(mensagem == null ? new string[0] : new[] { "Atenção: " + mensagem }, vistos.Where(v => v.StartsWith("Atenção")));
            // An allowed screen opens exactly one form, and a refused one opens none.
            Assert.Equal(mensagem == null ? 1 : 0, abertas.Count);
        }

        // A screen that opens once is brought forward (restored when minimized) and not counted again; one that may open
        // several times opens again; modal when asked
        [Fact]
        public void TelaAbertaUmaVez()
        {
            BancoTeste.Recriar();
            // Screen 4 (Emitente) may open several times, while screen 3 (Operadores) keeps its
            // default.
            BancoTeste.Executar("UPDATE Telas SET idnPermiteAbrirVarias = 1 WHERE id = 4");
            using (var db = new VallaRelOnlineEntities())
                ConfiguracaoOperador.OperadorLogado = db.Operador.First();
            var nomes = new List<string>();
            bool modal = false;
            Ui.Executar(() =>
            {
                // A bare MDI container takes the place of a main window, so AbrirTela places the
                // screens as its children.
                var host = new Form { IsMdiContainer = true };
                host.Show();
                VallaRel.Funcoes.AbrirTela(Controle("ucConsOperador"), "Operadores", host);
                // Minimizing the only child before asking for the same screen again shows that the
                // second request restores it to Normal instead of opening a copy.
                host.MdiChildren[0].WindowState = FormWindowState.Minimized;
                VallaRel.Funcoes.AbrirTela(Controle("ucConsOperador"), "Operadores", host);
                Assert.Equal(FormWindowState.Normal, host.MdiChildren[0].WindowState);
                VallaRel.Funcoes.AbrirTela(Controle("ucCadEmitente"), "Emitente", host);
                VallaRel.Funcoes.AbrirTela(Controle("ucCadEmitente"), "Emitente", host);
                nomes.AddRange(host.MdiChildren.Select(f => f.Name));
                // No host and the fourth argument true open Parceiros as a form of its own. The
                // answer for that title records whether it was shown modally and then closes it.
                VallaRel.Funcoes.AbrirTela(Controle("ucConsParceiro2"), "Parceiros", null, true);
                host.Close();
            }, Resposta.Titulo("Parceiros", f => { modal = f.Modal; f.Close(); }));
            // Operadores appears once, and Emitente twice because screen 4 allows it.
            Assert.Equal(new[] { "ucConsOperador", "ucCadEmitente", "ucCadEmitente" }, nomes);
            Assert.True(modal);
            // Emitente's counter is saved in the background and is expected to reach 2.
            Esperar(() => Convert.ToInt32(BancoTeste.Escalar("SELECT qtdVezesAberta FROM Telas WHERE id = 4")) == 2);
            // Screen 3 was asked for twice but counted once, and screen 4 was counted once per
            // opening.
            Assert.Equal(new[] { 1, 2 }, new[] { 3, 4 }.Select(id => Convert.ToInt32(BancoTeste.Escalar("SELECT qtdVezesAberta FROM Telas WHERE id = @p0", id))));
        }

        // The general cadastros screens open FCadastrosGeral on their module
        [Theory]
        [InlineData("FCadastros2", "Geral")]
        [InlineData("FEstoque", "Estoque")]
        [InlineData("FCadastrosFinanceiros", "Financeiro")]
        [InlineData("FCadastrosOrdensDeServicos", "OrdemServico")]
        public void CadastrosGeraisPorModulo(string tela, string modulo)
        {
            BancoTeste.Recriar();
            using (var db = new VallaRelOnlineEntities())
                ConfiguracaoOperador.OperadorLogado = db.Operador.First();
            Cadastros.FCadastrosGeral aberta = null;
            Ui.Executar(() =>
            {
                // No host is given, so the general cadastros screen shows up as one
                // FCadastrosGeral among the open forms. Single requires exactly one of them.
                VallaRel.Funcoes.AbrirTela(Controle(tela), "Cadastros");
                aberta = Application.OpenForms.OfType<Cadastros.FCadastrosGeral>().Single();
                aberta.Close();
            });
            // Its caption comes from the second argument, and its Modulo depends on which screen
            // was asked for.
            Assert.Equal(new[] { "Cadastros", modulo }, new[] { aberta.Text, aberta.Modulo });
        }

        // The operator's shortcut bar opens its screens; a new shortcut chosen in ucMenuAtivo and one deleted in the
        // shortcut list rebuild the bar
        [Theory]
        [InlineData("FPrincipal")]
        [InlineData("FPrincipalNovo")]
        [InlineData("FPrincipal4")]
        public void BarraDeAtalhos(string janela)
        {
            BancoTeste.Recriar();
            // Gives admin one shortcut, to screen 3, which shows as "Operadores" on the bar.
            BancoTeste.Executar("INSERT INTO AtalhoOperador (idOperador, idTela) VALUES (1, 3)");
            var barras = new List<string[]>();
            string[] abertas = null;
            NaJanela(janela, j =>
            {
                barras.Add(Barra(j));
                // Clicking the shortcut must open ucConsOperador in the window.
                Ui.Clicar(j.Controls["pnTopoAtalhos"], "Operadores");
                abertas = Abertas(j);
                // the bar's context menu: "Criar novo atalho", then "Gerenciar Painel"
                Func<string, ToolStripItem> menu = texto => j.Controls["pnTopoAtalhos"].ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == texto);
                // Brings up ucMenuAtivo. Its answer selects the Emitente row and clicks Criar
                // Atalho, so the bar becomes Operadores, Emitente.
                menu("Criar novo atalho").PerformClick();
                barras.Add(Barra(j));
                // Opens "Gerenciar Atalhos". Its answer deletes the first entry and closes the
                // dialog, and the "Atalhos" dialog is answered Yes, which leaves only Emitente on
                // the bar.
                menu("Gerenciar Painel").PerformClick();
                barras.Add(Barra(j));
            }, Resposta.Tipo<Cadastros.ucMenuAtivo>(uc =>
            {
                var grade = Ui.Achar<DataGridView>(uc);
                grade.CurrentCell = grade.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["descricao"].Value == "Emitente").Cells["descricao"];
                Ui.Clicar(uc, "Criar Atalho");
            }), Resposta.Titulo("Gerenciar Atalhos", f =>
            {
                Ui.Achar<ListBox>(f).SelectedIndex = 0;
                Ui.Clicar(f, "Excluir");
                Ui.Clicar(f, "Fechar");
            }), Resposta.Titulo("Atalhos", f => f.DialogResult = DialogResult.Yes));
            // The bar is read three times: as loaded, after the new shortcut, and after the
            // deletion.
            Assert.Equal(new[] { new[] { "Operadores" }, new[] { "Operadores", "Emitente" }, new[] { "Emitente" } }, barras);
            Assert.Single(abertas, a => a.StartsWith("ucConsOperador: "));
        }

        // A menu item dragged onto the shortcut bar becomes a shortcut (the pointer is moved by xdotool)
        [Theory]
        [InlineData("FPrincipal")]
        [InlineData("FPrincipalNovo")]
        [InlineData("FPrincipal4")]
        public void ArrastarItemDoMenuParaABarra(string janela)
        {
            BancoTeste.Recriar();
            string[] barra = null;
            NaJanela(janela, j =>
            {
                var item = ((ToolStripMenuItem)((MenuStrip)j.Controls["mnPrincipal"]).Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Operadores");
                var pn = j.Controls["pnTopoAtalhos"];
                // The drop point is the centre of the bar and the press point is window point
                // 600,400, both converted to screen coordinates for xdotool.
                Point alvo = pn.PointToScreen(new Point(pn.Width / 2, pn.Height / 2)), inicio = j.PointToScreen(new Point(600, 400));
                // Runs the external xdotool program and waits for it to finish. This needs it on
                // the PATH and a display it can drive, otherwise Process.Start throws.
                Action<string> xdotool = args => Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();
                // A real press of button 1 at the start point, so the system sees a button held
                // down when the drag begins.
                xdotool($"mousemove {inicio.X} {inicio.Y} mousedown 1");
                // The moves and the release run on another thread with sleeps, since the mouse
                // handlers invoked below keep the UI thread busy. The pointer stops 5 pixels to
                // the right of the target before its final move onto it, and only then is the
                // button released.
                var soltar = new Thread(() => { Thread.Sleep(500); xdotool($"mousemove {alvo.X + 5} {alvo.Y}"); Thread.Sleep(200); xdotool($"mousemove {alvo.X} {alvo.Y}"); Thread.Sleep(200); xdotool("mouseup 1"); });
                soltar.Start();
                // The item's protected handlers are invoked directly: a left press at 5,5, then a
                // move with the button held to 30,30, 25 pixels further on each axis.
                typeof(ToolStripItem).GetMethod("OnMouseDown", Privado).Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                typeof(ToolStripItem).GetMethod("OnMouseMove", Privado).Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 30, 30, 0) });
                // Joins the helper thread so its moves and release are complete before the bar is
                // read.
                soltar.Join();
                // The new shortcut is added asynchronously, so the test waits until the bar has at
                // least one button.
                Esperar(() => Barra(j).Length > 0);
                barra = Barra(j);
            });
            Assert.Equal(new[] { "Operadores" }, barra);
            // The dropped Operadores item is stored as a shortcut to screen 3.
            Assert.Equal(3, Convert.ToInt32(BancoTeste.Escalar("SELECT idTela FROM AtalhoOperador WHERE idOperador = 1")));
        }

        // Ctrl+Q searches the screens the operator may open and opens the one chosen; logged out (no shortcut bar
        // either), it does nothing
        [Theory]
        [InlineData("FPrincipalNovo", "FPrincipalNovo_KeyDown", true)]
        [InlineData("FPrincipal4", "FPrincipal_KeyDown", true)]
        [InlineData("FPrincipalNovo", "FPrincipalNovo_KeyDown", false)]
        [InlineData("FPrincipal4", "FPrincipal_KeyDown", false)]
        public void PesquisaDeTelas(string janela, string teclas, bool logado)
        {
            BancoTeste.Recriar();
            // Screen 6 is blocked for admin, so it must be left out of the search list.
            BancoTeste.Executar("INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (6, 1, 1)");
            string[] listadas = null, abertas = null;
            var vistos = NaJanela(janela, j =>
            {
                // Logging out only clears the session's operator, with the window still open.
                if (!logado) ConfiguracaoOperador.OperadorLogado = null;
                // Calls the window's key handler directly with Ctrl+Q, passing the window as
                // sender.
                Chamar(j, teclas, j, new KeyEventArgs(Keys.Control | Keys.Q));
                abertas = Abertas(j);
            }, Resposta.Titulo("Pesquisar Telas", f =>
            {
                ((TextBox)f.ActiveControl).Text = "p";
                // The items are Telas entities, and only their descricao is kept. After typing "p"
                // the expected list matches regardless of case ("Notas Pendentes" and
                // "Operadores") and comes out in alphabetical order.
                listadas = Ui.Achar<ListBox>(f).Items.Cast<Telas>().Select(t => t.descricao).ToArray();
                // Index 2 of the expected list is Parceiros, so Enter should open ucConsParceiro2.
                Ui.Achar<ListBox>(f).SelectedIndex = 2;
                // Enter is delivered through the form's protected OnKeyDown, the path a key press
                // on the form itself takes.
                typeof(Control).GetMethod("OnKeyDown", Privado).Invoke(f, new object[] { new KeyEventArgs(Keys.Enter) });
            }));
            // The search dialog appears only while an operator is logged in.
            Assert.Equal(logado, vistos.Contains("Form: Pesquisar Telas"));
            if (!logado) return;
            Assert.Equal(new[] { "Notas Pendentes", "Operadores", "Parceiros", "Pedidos" }, listadas);
            Assert.Single(abertas, a => a.StartsWith("ucConsParceiro2: "));
        }

        // Shortcuts stored with renamed screens open the new ones
        [Theory]
        [InlineData("FPrincipal", "ucImportarXML2", "ucImportarXML3")]
        [InlineData("FPrincipal", "FEmissaoNFAntigo", "FEmissaoNF")]
        [InlineData("FPrincipal", "ucConsProduto", "ucConsProduto4")]
        [InlineData("FPrincipalNovo", "FEmissaoNFAntigo", "FEmissaoNF")]
        public void AtalhoDeTelaRenomeada(string janela, string antiga, string nova)
        {
            BancoTeste.Recriar();
            string[] telas = null;
            NaJanela(janela, j =>
            {
                // Fakes a shortcut button whose Tag names the old type. item_Click must open the
                // renamed screen instead.
                Chamar(j, "item_Click", new Button { Tag = Controle(antiga), Text = "Atalho" }, EventArgs.Empty);
                // For each form other than the window, takes the type of its first UserControl, or
                // the form's own type when it has none. The second case covers screens that are
                // forms themselves, such as FEmissaoNF.
                telas = Application.OpenForms.Cast<Form>().Where(f => f != j).Select(f => f.Controls.OfType<UserControl>().FirstOrDefault()?.GetType().Name ?? f.GetType().Name).ToArray();
            });
            Assert.Equal(new[] { nova }, telas);
        }

        // The wallpaper of the operator and filial (FPrincipal4: of this computer's settings) with its layout; choosing
        // not to show one in ucSelecionarPapelParede clears it
        [Theory]
        [InlineData("FPrincipal")]
        [InlineData("FPrincipalNovo")]
        [InlineData("FPrincipal4")]
        public void PapelDeParede(string janela)
        {
            BancoTeste.Recriar();
            // Admin's row for filial 1 holds a 3 by 2 image to be stretched. The computer's
            // settings also hold a 3 by 2 image, so every window is expected to show size 3,2.
            BancoTeste.Executar("INSERT INTO ConfiguracaoPapelParede (idOperador, idFilial, imagem, modoExibicao) VALUES (1, 1, @p0, 'STRETCH')", Png(3, 2));
            var papeis = new List<object>();
            PapelDoComputador(Png(3, 2), () => NaJanela(janela, j =>
            {
                papeis.Add(new object[] { j.BackgroundImage.Size, j.BackgroundImageLayout });
                // Opens ucSelecionarPapelParede. Its answer ticks the check box that turns the
                // wallpaper off and clicks Salvar, after which the window's BackgroundImage must
                // be null.
                Campo<ToolStripSplitButton>(j, "btnSelecionarPapelParede").PerformButtonClick();
                papeis.Add(j.BackgroundImage);
            }, Resposta.Tipo<Cadastros.ucSelecionarPapelParede>(uc => { Ui.Achar<CheckBox>(uc).Checked = true; Ui.Clicar(uc, "Salvar"); })));
            Assert.Equal(new object[] { new object[] { new Size(3, 2), ImageLayout.Stretch }, null }, papeis);
        }

        // The wallpaper row: of the operator and filial, else of the operator, else of the filial, else the general one;
        // none: one made from this computer's settings; a row without image: one of the program's images
        [Theory]
        [InlineData("FPrincipal")]
        [InlineData("FPrincipalNovo")]
        public void PapelDeParedeMaisEspecifico(string janela)
        {
            BancoTeste.Recriar();
            // Rows 1 and 2 belong to operator 2 and to filial 2, so they never match admin and
            // filial 1. Rows 3 to 6 are, in order, operator and filial, operator only, filial
            // only, and general, with widths 1 to 4.
            BancoTeste.Executar(@"INSERT INTO ConfiguracaoPapelParede (idOperador, idFilial, imagem, modoExibicao) VALUES (2, 1, @p0, 'ZOOM'), (NULL, 2, @p0, 'ZOOM'),
                (1, 1, @p1, 'CENTER'), (1, NULL, @p2, 'STRETCH'), (NULL, 1, @p3, 'ZOOM'), (NULL, NULL, @p4, 'CENTER')", Png(9, 9), Png(1, 1), Png(2, 2), Png(3, 3), Png(4, 4));
            var papeis = new List<string>();
            // The computer's own wallpaper is 5 by 5, which tells its use apart from the rows'
            // images.
            PapelDoComputador(Png(5, 5), () => NaJanela(janela, j =>
            {
                // Each round loads the wallpaper and then deletes the row just used. Id 3 gives "1
                // Center 3", then 4, 5 and 6 follow. Once none of them is left, the computer's
                // image is used with id 7, "5 Stretch 7", which shows a row 7 was stored for it.
                for (int id = 3; id <= 7; id++)
                {
                    // Called every round with the same arguments 1, 1 and null, so only the rows
                    // left in the table change the result.
                    Chamar(j, "carregaPapelParede", 1, 1, null);
                    papeis.Add(j.BackgroundImage.Width + " " + j.BackgroundImageLayout + " " + ConfiguracaoOperador.idConfiguracaoPapelParede);
                    BancoTeste.Executar("DELETE FROM ConfiguracaoPapelParede WHERE id = @p0", id);
                }
                // With the computer's image file gone as well, the window falls back to a 16 pixel
                // wide image, stretched.
                System.IO.File.Delete(Componentes.Properties.Settings.Default.caminhoArquivoPapelParede);
                Chamar(j, "carregaPapelParede", 1, 1, null);
                papeis.Add(j.BackgroundImage.Width + " " + j.BackgroundImageLayout);
            }));
            Assert.Equal(new[] { "1 Center 3", "2 Stretch 4", "3 Zoom 5", "4 Center 6", "5 Stretch 7", "16 Stretch" }, papeis);
        }

        // The operator's theme (FPrincipalNovo: also the tabs' font and colours); blank: the default skin
        [Theory]
        [InlineData("FPrincipal")]
        [InlineData("FPrincipalNovo")]
        public void TemaDoOperador(string janela)
        {
            BancoTeste.Recriar();
            // Admin's stored theme, plus a tab font size of 12 and red text on a yellow background
            // for the tabs.
            BancoTeste.Executar("INSERT INTO OperadorConfiguracoes (idOperador, temaSistema, tamanhoFonteAba, corTextoAba, corFundoAba) VALUES (1, 'Metropolis Dark', 12, 'Red', 'Yellow')");
            var temas = new List<object>();
            NaJanela(janela, j =>
            {
                // FPrincipal has no tabbedView1, so Campo gives null here and only the skin names
                // are recorded for it.
                var abas = Campo<DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView>(j, "tabbedView1")?.AppearancePage;
                temas.Add(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
                if (abas != null) temas.AddRange(new object[] { abas.Header.Font.Size, abas.HeaderActive.Font.Bold, abas.HeaderActive.ForeColor.Name, abas.HeaderActive.BackColor.Name });
                // A theme of a single space and null tab colours count as blank. Raising
                // OnAtualizaTema then makes the subscribed window fall back to the default skin.
                ConfiguracaoOperador.OperadorConfiguracao.temaSistema = " ";
                ConfiguracaoOperador.OperadorConfiguracao.corTextoAba = ConfiguracaoOperador.OperadorConfiguracao.corFundoAba = null;
                ConfiguracaoOperador.OnAtualizaTema(EventArgs.Empty);
                temas.Add(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
                // When blank, the active tab's text takes the default blue (24, 114, 197),
                // compared by ARGB value, and its background becomes Transparent.
                if (abas != null) temas.AddRange(new object[] { abas.HeaderActive.ForeColor.ToArgb() == Color.FromArgb(24, 114, 197).ToArgb(), abas.HeaderActive.BackColor.Name });
            });
            // FPrincipalNovo also reports 12, a bold active header and red on yellow before the
            // reset.
            Assert.Equal(janela == "FPrincipal" ? new object[] { "Metropolis Dark", "Office 2019 Colorful" }
                : new object[] { "Metropolis Dark", 12f, true, "Red", "Yellow", "Office 2019 Colorful", true, "Transparent" }, temas);
        }

        // The status bar shows the operator (and the caixa of a caixa operator); changing the operator closes the
        // screens, logs the other one in with his caixa (the last open one, or with automatic opening the day's next,
        // closing older ones), his wallpaper (FPrincipal4: this computer's) and his shortcuts (FPrincipal: those loaded)
        [Theory]
        [InlineData("FPrincipal", false, "4 Seq: 2  [O] = 2", "Operadores")]
        [InlineData("FPrincipal", true, "4 Seq: 3  [O] = 2", "Operadores")]
        [InlineData("FPrincipalNovo", false, "4 Seq: 2  [O] = 2", "Emitente")]
        [InlineData("FPrincipal4", false, "16 Seq: 2", "Emitente")]
        [InlineData("FPrincipal4", true, "16 Seq: 3", "Emitente")]
        public void TrocaDeOperador(string janela, bool abrirCaixa, string depois, string atalho)
        {
            BancoTeste.Recriar();
            // The operator "caixa", with id 2, has two open caixas: yesterday's sequence 1 (id 1)
            // and today's sequence 2. His wallpaper is 4 wide against admin's 3, and his shortcut
            // is screen 4 (Emitente) against admin's screen 3.
            BancoTeste.Executar(@"INSERT INTO Operador (login, senha, apelido, idEmitente, idnOperadorCaixa) VALUES ('caixa', 'caixa', 'CAIXA', 1, 1);
                INSERT INTO Caixa (data, sequencia, idOperador, idnFechado) VALUES (@p0, 1, 2, 0), (@p1, 2, 2, 0);
                INSERT INTO ConfiguracaoPapelParede (idOperador, idFilial, imagem) VALUES (1, 1, @p2), (2, 1, @p3);
                INSERT INTO AtalhoOperador (idOperador, idTela) VALUES (1, 3), (2, 4);", DateTime.Today.AddDays(-1), DateTime.Today, Png(3, 3), Png(4, 4));
            // Decides whether logging in opens a new caixa (sequence 3) or takes today's sequence
            // 2.
            ConfiguracoesNovo.GravarParametro("idnAbrirNovoCaixaAutomaticamente", abrirCaixa);
            string antes = null, apos = null;
            object[] estado = null;
            NaJanela(janela, j =>
            {
                var operador = Campo<ToolStripSplitButton>(j, "btnOperador");
                var caixa = Campo<ToolStripSplitButton>(j, "btCaixaLogado");
                // Admin is not a caixa operator, so the caixa button starts hidden, which is the
                // False in the expected text.
                antes = operador.Text + " " + caixa.Visible;
                // Opens a screen before the change to show that changing operator closes it.
                // Windows without dockManager1 or documentManager1 pass null for them.
                VallaRel.Funcoes.AbrirTela(Controle("ucConsOperador"), "Operadores", j, false, false, Campo<DockManager>(j, "dockManager1"), Campo<DevExpress.XtraBars.Docking2010.DocumentManager>(j, "documentManager1"));
                // Answered "Deslogar Operador?" with Yes and then logged in as caixa/caixa.
                operador.PerformButtonClick();
                apos = operador.Text;
                // Substring(11) drops the "dd/MM/yyyy " date of the caixa text. That leaves, for
                // example, "Seq: 2  [O] = 2", preceded by the wallpaper width: 4 from the
                // operator's row, or 16 in FPrincipal4.
                estado = new object[] { caixa.Visible, j.BackgroundImage.Width + " " + caixa.Text.Substring(11), string.Join(",", Barra(j)), Abertas(j).Length };
            }, Resposta.Titulo("Deslogar Operador?", f => f.DialogResult = DialogResult.Yes), Ui.Login("caixa", "caixa"));
            // FPrincipal and FPrincipalNovo add " [S] = " and the first 8 characters of the
            // machine name. FPrincipal4 adds nothing.
            string sessao = janela == "FPrincipal4" ? "" : " [S] = " + new string(Environment.MachineName.Take(8).ToArray());
            Assert.Equal("[F] = 1  [O] = 1 - ADMIN" + sessao + " False", antes);
            Assert.Equal("[F] = 1  [O] = 2 - CAIXA" + sessao, apos);
            Assert.Equal(new object[] { true, depois, atalho, 0 }, estado);
            // Yesterday's caixa (id 1) is closed only when a new one is opened automatically.
            Assert.Equal(abrirCaixa, Convert.ToBoolean(BancoTeste.Escalar("SELECT idnFechado FROM Caixa WHERE id = 1")));
        }

        // The caixa button opens ucLoginCaixa (FPrincipal: child window, FPrincipalNovo: tab, FPrincipal4: dialog); a
        // closed caixa reopened there becomes the operator's, and refreshing it settles the scheduled instalments due
        // and groups the card instalments due into a lot
        [Theory]
        [InlineData("FPrincipal", "  [O] = 1")]
        [InlineData("FPrincipalNovo", "  [O] = 1")]
        [InlineData("FPrincipal4", "")]
        public void ReabrirCaixa(string janela, string operadorCaixa)
        {
            BancoTeste.Recriar();
            // Admin becomes a caixa operator with today's caixa sequence 1 already closed. There
            // are two scheduled instalments of 10, due today and tomorrow, and four card
            // instalments: 20 and 5 for filial 1 today, 7 for filial 2 today, and 9 for filial 1
            // tomorrow.
            BancoTeste.Executar(@"UPDATE Operador SET idnOperadorCaixa = 1;
                INSERT INTO Caixa (data, sequencia, idOperador, idnFechado, dataFechamento) VALUES (@p0, 1, 1, 1, @p0);
                INSERT INTO FaturaParcela (idFilial, dataVencimento, valor, idnLiquidacaoAgendada, idnCartao) VALUES (1, @p0, 10, 1, 0), (1, @p1, 10, 1, 0),
                  (1, @p0, 20, 0, 1), (1, @p0, 5, 0, 1), (2, @p0, 7, 0, 1), (1, @p1, 9, 0, 1);", DateTime.Today, DateTime.Today.AddDays(1));
            Action<Cadastros.ucLoginCaixa> reabrir = uc => Ui.Clicar(uc, "Reabrir Caixa");
            string[] textos = null;
            NaJanela(janela, j =>
            {
                var caixa = Campo<ToolStripSplitButton>(j, "btCaixaLogado");
                textos = new[] { caixa.Text, null };
                caixa.PerformButtonClick();
                // In FPrincipalNovo ucLoginCaixa opens in a tab rather than as a dialog, so the
                // answer below never fires and the button is clicked here instead.
                if (j is VallaRel.FPrincipalNovo) reabrir(Ui.Achar<Cadastros.ucLoginCaixa>(j));
                // Reopening finishes asynchronously, so the test waits for the session's
                // CaixaLogado before reading the button.
                Esperar(() => ConfiguracaoOperador.CaixaLogado != null);
                textos[1] = caixa.Text;
                // The card lot is created after the caixa is logged, so the test waits for it as
                // well.
                Esperar(() => Convert.ToInt32(BancoTeste.Escalar("SELECT COUNT(*) FROM LoteCartao")) > 0);
            }, Resposta.Tipo<Cadastros.ucLoginCaixa>(reabrir));
            // FPrincipal4 words the empty state differently and does not add the "[O]" suffix
            // after reopening.
            Assert.Equal(new[] { janela == "FPrincipal4" ? "Nenhum caixa aberto" : "Nenhum caixa logado", DateTime.Today.ToString("dd/MM/yyyy") + " Seq: 1" + operadorCaixa }, textos);
            Assert.Equal(0, Convert.ToInt32(BancoTeste.Escalar("SELECT idnFechado FROM Caixa")));
            // Only today's scheduled instalment of 10 is settled, and it is settled into caixa 1.
            // Tomorrow's is left open.
            Assert.Equal("1 1 10.0000", BancoTeste.Escalar("SELECT CONCAT(COUNT(*), ' ', MIN(idCaixa), ' ', SUM(valorLiquidado)) FROM FaturaParcela WHERE dataLiquidacao IS NOT NULL"));
            // One lot for filial 1 holding the two instalments due today, 20 + 5 = 25. Filial 2's
            // 7 and tomorrow's 9 stay outside it.
            Assert.Equal("1 2 25.0000", BancoTeste.Escalar("SELECT CONCAT(idFilial, ' ', quantidadeParcelas, ' ', valorTotal) FROM LoteCartao"));
        }

        // The agenda of the operator (and the general one; FPrincipal4 also the app users') in the scheduler; a change
        // is saved and the agenda reloads when asked; with the COMPLETO menu the start shows the company summary and the
        // day's appointments
        [Theory]
        [InlineData("FPrincipal", "COMPLETO", "Hoje,Geral,Amanhã", "Contas a Pagar/Receber|Compromissos do Dia")]
        [InlineData("FPrincipalNovo", "COMPLETO", "Hoje,Geral,Amanhã", ": 1 - Contas a Pagar/Receber|: 2 - Compromissos do Dia")]
        [InlineData("FPrincipal4", "COMPLETO", "Hoje,Geral,Amanhã,App", "Resumo Financeiro(1)|Compromissos do Dia(2)")]
        [InlineData("FPrincipal", "BASICO", "Hoje,Geral,Amanhã", "")]
        public void Agenda(string janela, string menu, string compromissos, string abertas)
        {
            BancoTeste.Recriar();
            // @p2 sets the menu name. The appointments are admin's today and tomorrow, a general
            // one, one of operator 2 ("Outro") and one of app user 5 ("App"), which only
            // FPrincipal4 is expected to load.
            BancoTeste.Executar(@"UPDATE Menu SET descricao = @p2;
                INSERT INTO AgendaCompromissos (Subject, StartDate, EndDate, idOperador, idUsuarioApp) VALUES ('Hoje', @p0, @p0, 1, NULL),
                  ('Geral', @p0, @p0, NULL, NULL), ('Amanhã', @p1, @p1, 1, NULL), ('Outro', @p0, @p0, 2, NULL), ('App', @p0, @p0, NULL, 5)", DateTime.Today.AddHours(9), DateTime.Today.AddDays(1).AddHours(9), menu);
            // Turns on the start-up summary. With the BASICO menu no screens are expected to open
            // all the same.
            ConfiguracoesNovo.GravarParametro("idnExibirTelaResumoEmpresa", true);
            var vistos = new List<string>();
            NaJanela(janela, j =>
            {
                var agenda = Campo<DevExpress.XtraScheduler.SchedulerStorage>(j, "schedulerStorage1");
                vistos.Add(string.Join(",", agenda.Appointments.Items.Select(a => a.Subject)));
                vistos.Add(string.Join("|", j is VallaRel.FPrincipalNovo ? Abertas(j) : j.MdiChildren.Select(f => f.Text)));
                // Renaming the first appointment must be saved, and the row with id 1 holds the
                // new subject afterwards.
                agenda.Appointments.Items.First().Subject = "Hoje, adiado";
                BancoTeste.Executar("UPDATE AgendaCompromissos SET idOperador = 1 WHERE Subject = 'Outro'");
                // After "Outro" is given to admin in the database, raising the event reloads the
                // agenda, and "Outro" now appears right after "Amanhã".
                ConfiguracaoOperador.OnAtualizaAgendaCompromissos(EventArgs.Empty);
                vistos.Add(string.Join(",", agenda.Appointments.Items.Select(a => a.Subject)));
            });
            Assert.Equal(new[] { compromissos, abertas, compromissos.Replace("Hoje", "Hoje, adiado").Replace("Amanhã", "Amanhã,Outro") }, vistos);
            Assert.Equal("Hoje, adiado", BancoTeste.Escalar("SELECT Subject FROM AgendaCompromissos WHERE id = 1"));
        }

        // The birthdays of the day (not of partners written off; FPrincipal4 counts them too) in an alert at the start
        [Theory]
        [InlineData("FPrincipal", "1 Parceiro está de aniversário hoje")]
        [InlineData("FPrincipalNovo", "1 Parceiro está de aniversário hoje")]
        [InlineData("FPrincipal4", "2 Parceiros estão de aniversário hoje")]
        public void Aniversariantes(string janela, string aviso)
        {
            BancoTeste.Recriar();
            // Admin shows birthdays at start-up. Two partners turn 30 today, one not written off
            // (NULL) and one written off (1); a third has a birthday tomorrow and a fourth has no
            // date. The windows other than FPrincipal4 count 1, and FPrincipal4 counts 2.
            BancoTeste.Executar(@"INSERT INTO OperadorConfiguracoes (idOperador, idnExibeAniversariantesInicializacao) VALUES (1, 1);
                INSERT INTO parceiro (dataNascimento, idnBaixado) VALUES (@p0, NULL), (@p0, 1), (@p1, 0), (NULL, 0)", DateTime.Today.AddYears(-30), DateTime.Today.AddYears(-30).AddDays(1));
            string[] alertas = null;
            // Reads the caption and text of every alert the window's acPrincipal is showing.
            NaJanela(janela, j => alertas = Campo<DevExpress.XtraBars.Alerter.AlertControl>(j, "acPrincipal").AlertFormList.Select(a => a.AlertInfo.Caption + " " + a.AlertInfo.Text).ToArray());
            // Exactly one alert, with a bold caption given through markup.
            Assert.Equal(new[] { "<b>Aniversariantes</b> " + aviso }, alertas);
        }
    }
}
