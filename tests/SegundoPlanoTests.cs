// Background checks and schedules of the main windows. Each worker is fired through its own timer
// on a window created behind the licence check after a real login; each Quartz job is scheduled by
// the window's own method and run by the scheduler. Outside servers are small listeners on loopback.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BancoDados;
using DevExpress.XtraBars.Alerter;
using Quartz;
using Quartz.Impl;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
    /// <summary>
    /// Every test shares process-wide state: the database, the static session events and the Quartz
    /// schedulers. So each test starts with Banco() and runs its window through NaJanela, whose
    /// finally block clears the events and schedulers before the next test begins.
    /// </summary>
    public class SegundoPlanoTests
    {
        /// <summary>
        /// Reaches the private instance fields and methods of the windows, of Timer and of
        /// AlertControl, which the helpers below read and invoke by name.
        /// </summary>
        const BindingFlags Membros = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Read once, when the class is first used, so the data a test inserts and the dates it
        /// expects are built from the same day.
        /// </summary>
        static readonly DateTime Hoje = DateTime.Today;

        // Fresh database with one emitente (id 1); the accountant reminder stays off unless a test turns it on.
        static void Banco()
        {
            // The database must be rebuilt before the emitente insert, so that this emitente gets
            // id 1, which later inserts and the status checks rely on.
            BancoTeste.Recriar();
            // The billing licence and the accountant's nfEmitente row use this same CNPJ.
            BancoTeste.Executar("INSERT INTO emitente (razaosocial, fantasia, cnpj) VALUES ('Empresa Teste Ltda', 'TESTE', '11222333000181')");
            // The reminder test turns this back to "0" after calling Banco().
            ConfiguracoesNovo.GravarParametro("idnNaoExibirLembreteGeracaoArquivos", "1");
        }

        static int Operador(string login, bool administrador, bool analisaAutorizacoes = false)
        {
            // @p1 and @p2 go in as booleans, so one call sets both the administrator flag and the
            // permission to analyse supervised authorisations.
            BancoTeste.Executar("INSERT INTO Operador (login, senha, apelido, nome, idnAdministrador, idnBaixa, idnPermiteAnalisarAutorizacoesSupervisionadas) VALUES (@p0, '1', @p0, @p0, @p1, 0, @p2)",
                login, administrador, analisaAutorizacoes);
            return Convert.ToInt32(BancoTeste.Escalar("SELECT id FROM Operador WHERE login = @p0", login));
        }

        /// <summary>
        /// Shorthand for the default administrator login, used by most tests.
        /// </summary>
        static List<string> NaJanela<T>(Action<T> teste, params Resposta[] respostas) where T : Form, new() => NaJanela("admin", "admin", teste, respostas);

        /// <summary>
        /// Lets a Theory pass the window type as data, because the generic NaJanela needs its type
        /// at compile time.
        /// </summary>
        static void NaJanela(Type tipo, Action<Form> teste)
        {
            // Any type other than FPrincipal is run as FPrincipalNovo.
            if (tipo == typeof(VallaRel.FPrincipal)) NaJanela<VallaRel.FPrincipal>(teste);
            else NaJanela<VallaRel.FPrincipalNovo>(teste);
        }

        // Logs in, creates and shows main window T (its licence dialog is answered by closing it) and runs the test on it.
        static List<string> NaJanela<T>(string login, string senha, Action<T> teste, params Resposta[] respostas) where T : Form, new()
        {
            // The outer finally runs even when Ui.Executar throws, so a failing test still unhooks
            // the session events and stops the schedulers.
            try
            {
                // Ui.Executar runs the body with the given answers to the dialogs that open. It
                // returns the list of windows seen, which tests search for entries such as "Form:
                // DANFENFCe".
                return Ui.Executar(() =>
                {
                    // Logging in must happen before the window is built. The login control is
                    // filled by Ui.Login(login, senha), the first answer in the array passed
                    // below.
                    VallaRel.Funcoes.efetuarLogin(new Cadastros.TelaLogin.ucLogin());
                    var janela = new T();
                    // Show, not ShowDialog, so the test keeps control on this thread and drives
                    // ticks and workers itself.
                    janela.Show();
                    // the startup tick is fired by the tests that need it, not by its 30 s delay
                    Campo<Timer>(janela, "tmInicializarMetodos").Enabled = false;
                    // The inner finally disposes the window even when an assertion inside the test
                    // fails.
                    try { teste(janela); }
                    finally
                    {
                        // Every Timer field is found by reflection and disposed, so no tick from
                        // this window fires after it is gone. A null field is skipped by the ?.
                        // call.
                        foreach (var timer in janela.GetType().GetFields(Membros).Where(c => c.FieldType == typeof(Timer))) (timer.GetValue(janela) as Timer)?.Dispose();
                        janela.Dispose();
                    }
                }, new[] { Ui.Login(login, senha), Resposta.Titulo("Liberação do Sistema", f => f.Close()) }.Concat(respostas).ToArray());
            }
            finally
            {
                // the windows subscribe to the session's static events and schedule process-wide jobs
                foreach (var campo in typeof(ConfiguracaoOperador).GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(c => typeof(Delegate).IsAssignableFrom(c.FieldType)))
                    campo.SetValue(null, null);
                // Shutdown(true) waits for running jobs, so a job scheduled by one test cannot run
                // against the next test's database.
                foreach (var agenda in new StdSchedulerFactory().GetAllSchedulers().Result) agenda.Shutdown(true).Wait();
            }
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with
        /// NullReferenceException. A wrong T fails with InvalidCastException.
        /// </summary>
        static T Campo<T>(object alvo, string nome) => (T)alvo.GetType().GetField(nome, Membros).GetValue(alvo);

        /// <summary>
        /// An exception thrown by the invoked method reaches the test wrapped in
        /// TargetInvocationException. An overloaded name makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        static void Chamar(object alvo, string metodo, params object[] args) => alvo.GetType().GetMethod(metodo, Membros).Invoke(alvo, args);

        // Fires timer tm<nome> as its interval would and waits for the worker it starts (bw<nome>).
        static void Disparar(Form janela, string nome, string worker = null)
        {
            // Timer.OnTick is protected. Invoking it raises Tick synchronously on this thread
            // whatever the timer's Enabled state, so the test does not wait for the interval.
            typeof(Timer).GetMethod("OnTick", Membros).Invoke(Campo<Timer>(janela, "tm" + nome), new object[] { EventArgs.Empty });
            // If the tick did not start the worker, IsBusy is already false and this returns at
            // once. Callers pass the worker name when it differs from bw<nome>, such as
            // bwCobrancas for the Cobranca and InicializarMetodos ticks.
            Esperar(() => !Campo<BackgroundWorker>(janela, worker ?? "bw" + nome).IsBusy);
        }

        static void Esperar(Func<bool> pronto, int segundos = 30)
        {
            // The wait gives up quietly after the limit, so the assertion that follows is what
            // reports a condition that never came true.
            var limite = DateTime.Now.AddSeconds(segundos);
            // Application.DoEvents lets RunWorkerCompleted handlers and the alert forms run on
            // this UI thread while the loop waits.
            while (!pronto() && DateTime.Now < limite) { Application.DoEvents(); Thread.Sleep(20); }
            // A last pump handles messages queued at the moment the condition became true.
            Application.DoEvents();
        }

        /// <summary>
        /// Reads the AlertInfo behind each alert form currently open on the window's acPrincipal
        /// control.
        /// </summary>
        static List<AlertInfo> Alertas(Form janela) => Campo<AlertControl>(janela, "acPrincipal").AlertFormList.Select(a => a.AlertInfo).ToList();

        // Clicks the alert (the only one, or the first that matches) as the user would; returns the screen it opened.
        static Form Clicar(Form janela, Func<AlertInfo, bool> qual = null)
        {
            // A snapshot of the open forms, so the form the click opens can be found by difference
            // afterwards.
            var antes = Application.OpenForms.Cast<Form>().ToList();
            var controle = Campo<AlertControl>(janela, "acPrincipal");
            // With no predicate, Single throws unless exactly one alert is open, which also checks
            // that the tick did not show it twice.
            var alerta = qual == null ? controle.AlertFormList.Single() : controle.AlertFormList.First(a => qual(a.AlertInfo));
            // Calls AlertControl's non-public Clicar method on the chosen alert form, as the
            // alert's own click would.
            typeof(AlertControl).GetMethod("Clicar", Membros).Invoke(controle, new object[] { alerta });
            // Exactly one new form must have opened, or Single throws.
            return Application.OpenForms.Cast<Form>().Except(antes).Single();
        }

        /// <summary>
        /// Shorthand for a scalar query, read back to check what the background code wrote.
        /// </summary>
        static object Valor(string sql, params object[] valores) => BancoTeste.Escalar(sql, valores);

        // ---- Billing ----

        [Fact]
        public void CobrancaDoCnpjLicenciadoAvisaUmaVezEAbreCobranca()
        {
            // The licence is refused, so the window shows the Liberação do Sistema dialog, and
            // NaJanela's answer closes it.
            Banco();
            // the licence of this CNPJ expired yesterday, so the licence check still refuses
            var licenca = new VallaRel.wsLiberaTryNFe.dadosLiberacao { cnpj = "11222333000181", liberado = true, dataLiberacao = Hoje.AddDays(-31), qtdDiasLiberacao = 30 };
            // The licence is serialised with Funcoes.ToXml and encrypted with
            // Funcoes.EncryptString before it is stored.
            BancoTeste.Executar("INSERT INTO liberacao (liberacao) VALUES (@p0)",
                VallaRel.Funcoes.EncryptString(VallaRel.Funcoes.ToXml(licenca, licenca.GetType()), "CHAVE_LIBERACAO_PLACEHOLDER"));
            var vistos = NaJanela<VallaRel.FPrincipal4>(janela =>
            {
                // The timer is fired twice, to show that the second run adds no alert.
                Disparar(janela, "Cobranca", "bwCobrancas");
                Disparar(janela, "Cobranca", "bwCobrancas");
                // Single fails if the second tick repeated the notice.
                var alerta = Alertas(janela).Single();
                // The expected due date is day 10 of the current month.
                Assert.Equal("Olá! Sua fatura com vencimento em " + new DateTime(Hoje.Year, Hoje.Month, 10).ToString("dd/MM/yyyy") + " já está disponível para pagamento!", alerta.Text);
                Assert.True(Campo<ToolStripItem>(janela, "tbCobranca").Visible);
                // After the first notice the billing timer is expected to stay off.
                Assert.False(Campo<Timer>(janela, "tmCobranca").Enabled);
                // The click opens a form that hosts FCobranca as its first control.
                Assert.IsType<Cadastros.FCobranca>(Clicar(janela).Controls[0]);
            });
            // Confirms the licence dialog really appeared and was answered.
            Assert.Contains("FLiberacao: Liberação do Sistema", vistos);
        }

        [Theory]
        [InlineData(true, 2, "Olá! Sua fatura com vencimento em {0} já está disponível para pagamento!")]
        [InlineData(true, 0, "Olá! Sua fatura vence hoje. Realize o pagamento para evitar o bloqueio de acesso ao sistema!")]
        [InlineData(true, -1, "Olá! Sua fatura está vencida. Realize o pagamento para evitar o bloqueio de acesso ao sistema!")]
        [InlineData(true, 5, null)]
        [InlineData(false, -1, null)]
        public void CobrancaAvisaSoAdministradorUmaVezPorSessao(bool administrador, int dias, string aviso)
        {
            Banco();
            Operador("caixa", administrador);
            // dias picks the notice: 2 gives the "available" text with the due date, 0 gives "due
            // today", -1 gives "overdue", and 5 gives none. A non-administrator gets nothing
            // whatever the date.
            var vencimento = Hoje.AddDays(dias);
            var cobrancas = new List<VallaRel.wsLiberaTryNFe.DadosCobranca> {
                new VallaRel.wsLiberaTryNFe.DadosCobranca { quitado = true, vencimento = Hoje.AddDays(20) },
                new VallaRel.wsLiberaTryNFe.DadosCobranca { quitado = false, vencimento = vencimento } };
            NaJanela<VallaRel.FPrincipal>("caixa", "1", janela =>
            {
                // Two calls stand for two worker runs in one session. The alert list must still
                // hold at most one notice.
                for (int i = 0; i < 2; i++)
                    Chamar(janela, "bwCobrancas_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(cobrancas, null, false));
                // A null aviso means no alert is expected. Otherwise {0} becomes the unpaid item's
                // due date in dd/MM/yyyy.
                Assert.Equal(aviso == null ? new string[0] : new[] { string.Format(aviso, vencimento.ToString("dd/MM/yyyy")) }, Alertas(janela).Select(a => a.Text));
                // notificadoCobranca is set only for an administrator, matching whether a notice
                // was shown.
                Assert.Equal(administrador, Campo<bool>(janela, "notificadoCobranca"));
            });
        }

        // ---- Documents pending with errors ----

        [Fact]
        public void DocumentosComErroAvisamUmaVezEAbremAConsulta()
        {
            Banco();
            // Five rows mix status codes with a NULL. The alert expects exactly two of them to
            // count as errors.
            BancoTeste.Executar("INSERT INTO notafiscal (idnEmiteNF, nfeCstat) VALUES (1, 539), (1, 100), (1, 302), (1, 204), (1, NULL)");
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                Disparar(janela, "DctosPendentes");
                // The second tick checks that the notice is not repeated, since Single below would
                // fail otherwise.
                Disparar(janela, "DctosPendentes");
                Assert.StartsWith("2 Notas Fiscais emitidas apresentam erros", Alertas(janela).Single().Text);
                // Unlike billing, this timer stays on after it has notified.
                Assert.True(Campo<Timer>(janela, "tmDctosPendentes").Enabled);
                var tela = Clicar(janela);
                Assert.IsType<Cadastros.ucConsNotasPendentes>(tela.Controls[0]);
                // The consultation opens as an MDI child of the main window.
                Assert.Same(janela, tela.MdiParent);
            });
        }

        // ---- Automatic printing of documents ----

        // each main window's printing timer runs from its start: today's document of this machine is printed once
        [Theory]
        [InlineData("FPrincipal")]
        [InlineData("FPrincipalNovo")]
        [InlineData("FPrincipal4")]
        public void DocumentoAutorizadoHojeNestaMaquinaImprimeUmaVez(string tipo)
        {
            // Row 1 is the only one that is authorised today on this machine with no terminal
            // session. Rows 2 to 5 differ in machine, day, session and status, one each.
            Banco();
            string sql = "INSERT INTO notafiscal (idnEmiteNFCe, nfeCstat, idnDocumentoEmitido, dataAtualizacaoStatusNota, nomeComputadorEmissao, terminalServerSessionName) VALUES (1, @p0, 1, @p1, @p2, @p3)";
            BancoTeste.Executar(sql, 100, DateTime.Now, Environment.MachineName, null);
            BancoTeste.Executar(sql, 100, DateTime.Now, "OUTRO-PC", null);
            BancoTeste.Executar(sql, 100, DateTime.Now.AddDays(-1), Environment.MachineName, null);
            BancoTeste.Executar(sql, 100, DateTime.Now, Environment.MachineName, "RDP-Tcp#3");
            BancoTeste.Executar(sql, 539, DateTime.Now, Environment.MachineName, null);
            // No Disparar here: the printing timer starts with the window, and the test only waits
            // for row 1 to be marked printed.
            Action<Form> teste = janela =>
            {
                Esperar(() => Valor("SELECT idnImpresso FROM notafiscal WHERE id = 1") is bool b && b);
                Assert.True(Campo<Timer>(janela, "tmImpressaoDoctos").Enabled);
            };
            // Each print preview titled DANFENFCe is closed as it opens. The list that comes back
            // counts how many opened.
            var resposta = Resposta.Titulo("DANFENFCe", f => f.Close());
            // Maps the name to the generic call. Any name other than the first two runs
            // FPrincipal4.
            var vistos = tipo == "FPrincipal" ? NaJanela<VallaRel.FPrincipal>(teste, resposta)
                : tipo == "FPrincipalNovo" ? NaJanela<VallaRel.FPrincipalNovo>(teste, resposta) : NaJanela<VallaRel.FPrincipal4>(teste, resposta);
            // Exactly one preview must have opened, even though the timer kept running while the
            // test waited.
            Assert.Single(vistos, "Form: DANFENFCe");
            // Joins the ids whose idnImpresso is true, so "1" means row 1 was printed and no other
            // row was.
            Assert.Equal("1", string.Join(",", Enumerable.Range(1, 5).Where(id => Valor("SELECT idnImpresso FROM notafiscal WHERE id = @p0", id) is bool b && b)));
        }

        [Fact]
        public void FilaDeImpressaoSeparaMaquinaSessaoEOperador()
        {
            // Rows get ids 1 to 6 in insert order: two on PC1 for operators 1 and 2, one with no
            // machine, one on PC2, and two on SRV with different terminal sessions.
            Banco();
            string sql = "INSERT INTO notafiscal (idnEmiteNF, nfeCstat, idnDocumentoEmitido, dataAtualizacaoStatusNota, nomeComputadorEmissao, terminalServerSessionName, idOperador) VALUES (1, 100, 1, NOW(), @p0, @p1, @p2)";
            BancoTeste.Executar(sql, "PC1", null, 1);
            BancoTeste.Executar(sql, "PC1", null, 2);
            BancoTeste.Executar(sql, null, null, 1);
            BancoTeste.Executar(sql, "PC2", null, 1);
            BancoTeste.Executar(sql, "SRV", "RDP-Tcp#1", 1);
            BancoTeste.Executar(sql, "SRV", "RDP-Tcp#2", 1);
            // Worked: PC1 today gives rows 1 and 2, plus row 3, which has no machine name.
            Assert.Equal(new[] { 1, 2, 3 }, VallaRel.Funcoes.obterDocumentosImprimir(Hoje, "PC1"));
            // Adding operator 1 drops row 2, which belongs to operator 2.
            Assert.Equal(new[] { 1, 3 }, VallaRel.Funcoes.obterDocumentosImprimir(Hoje, "PC1", 1));
            // The session query picks row 5 by session name and operator, leaving out row 6 from
            // the other session.
            Assert.Equal(new[] { 5 }, VallaRel.Funcoes.obterDocumentosImprimirVM(Hoje, "RDP-Tcp#1", 1));
            // A day with no documents gives an empty result.
            Assert.Empty(VallaRel.Funcoes.obterDocumentosImprimir(Hoje.AddDays(1), "PC1"));
        }

        // ---- Supervisor authorisation requests ----

        [Fact]
        public void PedidoDeAutorizacaoApareceEOSupervisorDecide()
        {
            Banco();
            // Row 1 has no answer yet. Row 2 already has a negative answer.
            BancoTeste.Executar("INSERT INTO AutorizacaoSupervisor (idnAnalisando, idnResposta) VALUES (0, NULL), (0, 0)");
            var vistos = NaJanela<VallaRel.FPrincipal4>(janela =>
            {
                var dica = Campo<DevExpress.Utils.ToolTipController>(janela, "toolTipAutorizacaoSupervisor");
                Assert.True(Campo<Timer>(janela, "tmAutorizacaoSupervisor").Enabled);
                // The first tick finds the pending request and activates the tooltip.
                Disparar(janela, "AutorizacaoSupervisor");
                Assert.True(dica.Active);
                // The hyperlink opens the Autorização Supervisionada dialog, which the answer
                // below approves by clicking Autorizar.
                Chamar(janela, "toolTipAutorizacaoSupervisor_HyperlinkClick", dica, null);
                // After the approval the second tick finds nothing pending and turns the tooltip
                // off.
                Disparar(janela, "AutorizacaoSupervisor");
                Assert.False(dica.Active);
            }, Resposta.Titulo("Autorização Supervisionada", f => Ui.Clicar(f, "Autorizar")));
            Assert.Contains("ucConsLiberacaoSupervisor: Autorização Supervisionada", vistos);
            // The approval is stored as idnResposta true on row 1, and idnAnalisando is cleared
            // again.
            Assert.Equal(true, Valor("SELECT idnResposta FROM AutorizacaoSupervisor WHERE id = 1"));
            Assert.Equal(false, Valor("SELECT idnAnalisando FROM AutorizacaoSupervisor WHERE id = 1"));
        }

        /// <summary>
        /// Cases: without the parameter, only administrators analyse. With it, a plain
        /// administrator does not, and a non-administrator with the permission does.
        /// </summary>
        [Theory]
        [InlineData(false, true, false, true)]
        [InlineData(false, false, false, false)]
        [InlineData(true, true, false, false)]
        [InlineData(true, false, true, true)]
        public void AnaliseDeAutorizacoesSegueAdministradorEPermissao(bool apenasHabilitados, bool administrador, bool permissao, bool analisa)
        {
            Banco();
            ConfiguracoesNovo.GravarParametro("idnHabilitarAnaliseAutorizacaoSupervisorApenasOperadoresHabilitados", apenasHabilitados ? "1" : "0");
            int id = Operador("supervisor", administrador, permissao);
            // Four rows: one for this operator, one for nobody, one for another operator (id + 1),
            // and one already under analysis. The alert expects two.
            BancoTeste.Executar("INSERT INTO AutorizacaoSupervisor (idOperadorAutorizar, idnAnalisando) VALUES (@p0, 0), (NULL, 0), (@p1, 0), (NULL, 1)", id, id + 1);
            NaJanela<VallaRel.FPrincipal>("supervisor", "1", janela =>
            {
                // The timer being on at startup is what decides whether this operator analyses at
                // all.
                Assert.Equal(analisa, Campo<Timer>(janela, "tmAutorizacaoSupervisor").Enabled);
                if (!analisa) return;
                Disparar(janela, "AutorizacaoSupervisor");
                Assert.Equal("Você possui <b>2</b> análise(s) da Autorização Supervisionada que precisam ser verificadas!", Alertas(janela).Single().Text);
                // The click opens the list of supervised authorisations.
                Assert.IsType<Cadastros.ucConsLiberacoesSupervisor>(Clicar(janela).Controls[0]);
            });
        }

        // ---- Pre-sale tickets ----

        [Theory]
        [InlineData("7", 7000, false)]
        [InlineData("0", 20000, false)]
        [InlineData("7", 7000, true)]
        public void TicketsDePreVendaDoAppImprimemNoIntervaloDoParametro(string intervalo, int esperado, bool navBar)
        {
            Banco();
            // FPrincipal follows the operator's setting, FPrincipal4 (nav bar menu) the global parameter
            BancoTeste.Executar("INSERT INTO OperadorConfiguracoes (idOperador, idnImprimirTickePreVendaAppAutomaticamente) VALUES (1, 1)");
            // Both the operator's setting and the global parameter are turned on, so each window
            // type has its switch on.
            ConfiguracoesNovo.GravarParametro("imprimirTickePreVendaAppAutomaticamente", "True");
            ConfiguracoesNovo.GravarParametro("intervaloImpressaoTicketPreVendaAppAutomatico", intervalo);
            // Group 4 prints its pre-sale tickets on COZINHA. Group 5 is not marked for pre-sale.
            BancoTeste.Executar("INSERT INTO ProdutoGrupoImpressora (idProdutoGrupo, nomeImpressora, idnPreVenda) VALUES (4, 'COZINHA', 1), (5, 'BAR', 0)");
            BancoTeste.Executar("INSERT INTO pedido (plataforma, dataPedido, idnSincronizadoApp) VALUES ('APP', NOW(), 1)");
            // The GUID makes the product name unique, so ticket files left in the temp folder by
            // earlier runs cannot match.
            string produto = "X-Burger " + Guid.NewGuid().ToString("N");
            BancoTeste.Executar("INSERT INTO pedidoProduto (idPedido, idProdutoGrupo, descricao, quantidade) VALUES (1, 4, @p0, 2), (1, 5, 'Cerveja', 1)", produto);
            string pasta = Path.GetTempPath();
            // One second of slack, because file write times may be coarser than DateTime.Now.
            var antes = DateTime.Now.AddSeconds(-1);
            Action<Form> teste = janela =>
            {
                // The startup tick sets the ticket timer's interval. Its work is awaited through
                // bwCobrancas.
                Disparar(janela, "InicializarMetodos", "bwCobrancas");
                var timer = Campo<Timer>(janela, "tmVerificaComandasImprimir");
                Assert.Equal(esperado, timer.Interval);
                // Two ticks must still produce a single ticket, which is checked after the window
                // closes.
                Disparar(janela, "VerificaComandasImprimir");
                Disparar(janela, "VerificaComandasImprimir");
                Assert.True(timer.Enabled);
            };
            if (navBar) NaJanela<VallaRel.FPrincipal4>(teste);
            else NaJanela<VallaRel.FPrincipal>(teste);
            // Keeps only ticket files written during this test that name this test's product.
            var ticket = Directory.GetFiles(pasta, "TicketPreVenda_*.txt").Where(f => File.GetLastWriteTime(f) >= antes && File.ReadAllText(f).Contains(produto)).ToList();
            Assert.Single(ticket);
            Assert.Contains("COZINHA", File.ReadAllText(ticket[0]));
            // Only the pre-sale group's item is marked printed. The other item's flag stays NULL.
            Assert.Equal(true, Valor("SELECT idnImpresso FROM pedidoProduto WHERE id = 1"));
            Assert.Equal(DBNull.Value, Valor("SELECT idnImpresso FROM pedidoProduto WHERE id = 2"));
        }

        // ---- Pending NF-e manifestations ----

        [Fact]
        public void ManifestacoesPendentesDoEmitenteAvisamEAbremMDe()
        {
            Banco();
            // Consultation 1 is in environment 1 and consultation 2 in environment 2, both on the
            // new service.
            BancoTeste.Executar("INSERT INTO MDeConsultaNFe (tpAmb, idnNovoWS) VALUES (1, 1), (2, 1)");
            string sql = "INSERT INTO MDeNotas (idMDeConsulta, idEmitente, dataEmissao, situacaoManifestacao, situacaoNFe, idnTransportadoraOuTerceiros) VALUES (@p0, @p1, @p2, @p3, 1, @p4)";
            // The notes vary in age (3, 29 and 40 days), manifestation state, the third-party
            // flag, emitente and consultation. The alert expects two of them to count.
            BancoTeste.Executar(sql, 1, 1, Hoje.AddDays(-3), 0, false);
            BancoTeste.Executar(sql, 1, 1, Hoje.AddDays(-29), 0, false);
            BancoTeste.Executar(sql, 1, 1, Hoje.AddDays(-40), 0, false);
            BancoTeste.Executar(sql, 1, 1, Hoje, 1, false);
            BancoTeste.Executar(sql, 1, 1, Hoje, 0, true);
            BancoTeste.Executar(sql, 1, 2, Hoje, 0, false);
            BancoTeste.Executar(sql, 2, 1, Hoje, 0, false);
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                // One tick is enough, and its alert stays open for the click below.
                Disparar(janela, "VerificaManifestacoes");
                Assert.Equal("2 Notas emitidas contra o seu CNPJ que ainda não foram Manifestadas!", Alertas(janela).Single().Text);
                Assert.True(Campo<Timer>(janela, "tmVerificaManifestacoes").Enabled);
                Assert.IsType<Cadastros.ucConsMDe>(Clicar(janela).Controls[0]);
            });
        }

        // ---- New orders from the app and iFood ----

        [Fact]
        public void NovosPedidosDoAppEDoIfoodAvisamUmaVez()
        {
            Banco();
            // idnAvisoExibido starts NULL, false or true, to cover rows that have never been shown
            // and rows already shown.
            string sql = "INSERT INTO pedido (plataforma, dataPedido, idnSincronizadoApp, idnPreVendaComanda, idnPedidoDelivery, idnAvisoExibido) VALUES (@p0, NOW(), @p1, @p2, @p3, @p4)";
            // Rows 1 and 2 are plain app orders. Row 3 is a pre-sale comanda. Row 4 was already
            // shown. Row 5 is a delivery order from the IFOOD platform.
            BancoTeste.Executar(sql, "APP", true, false, false, null);
            BancoTeste.Executar(sql, "APP", true, null, null, false);
            BancoTeste.Executar(sql, "APP", true, true, false, null);
            BancoTeste.Executar(sql, "APP", true, false, false, true);
            BancoTeste.Executar(sql, "IFOOD", false, false, true, null);
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                Disparar(janela, "VerificaNovosPedidosSincronizadosApp");
                // The second tick must not repeat either alert.
                Disparar(janela, "VerificaNovosPedidosSincronizadosApp");
                // The IFOOD alert is expected first, then the app alert that counts rows 1 and 2.
                Assert.Equal(new[] { "1 Pedidos foram Sincronizados pelo Ifood!", "2 Pedidos foram Sincronizados pelo App Mobile!" }, Alertas(janela).Select(a => a.Text));
                // The first alert carries the delivery monitoring control in its Tag.
                Assert.IsType<Cadastros.ucMonitoramentoPedidosDelivery>(Alertas(janela)[0].Tag);
                // The predicate picks the app alert out of the two.
                Assert.IsType<Cadastros.ucConsPedido>(Clicar(janela, a => a.Text.Contains("App Mobile")).Controls[0]);
            });
            // Worked: rows 1, 2 and 5 get marked shown and row 4 already was, so only pre-sale row
            // 3 stays unmarked.
            Assert.Equal("3", Valor("SELECT GROUP_CONCAT(id) FROM pedido WHERE idnAvisoExibido IS NULL OR idnAvisoExibido = 0"));
        }

        // ---- Data for the accountant ----

        [Fact]
        public void ArquivosDoMesAnteriorVaoAoContadorUmaVez()
        {
            Banco();
            // The SMTP listener is started before the port is written, so the window's mail goes
            // to this loopback server.
            var smtp = new Smtp();
            ConfiguracoesNovo.GravarParametro("servidorSMTP", "127.0.0.1");
            ConfiguracoesNovo.GravarParametro("portaSMTP", smtp.Porta);
            // Worked: today the 17th gives AddDays(-16), the 1st of this month, then
            // AddMonths(-1), the 1st of the previous month.
            var mes = Hoje.AddDays(1 - Hoje.Day).AddMonths(-1);
            BancoTeste.Executar("INSERT INTO nfEmitente (idEmitente, cnpj) VALUES (1, '11222333000181')");
            // One note is three days into the previous month and one is dated today. Only the
            // first belongs to the month sent.
            BancoTeste.Executar("INSERT INTO notafiscal (idNfEmitente, idnEmiteNF, serie, numero, nfeCstat, dataEmissao) VALUES (1, 1, '1', 321, 100, @p0), (1, 1, '1', 322, 100, @p1)", mes.AddDays(3), Hoje);
            BancoTeste.Executar("INSERT INTO EnvioDadosContador (idEmitente, diaMes, enderecoEmailPrincipal, emailsAdicionais) VALUES (1, 1, 'contador@escritorio.com.br', 'fiscal@escritorio.com.br')");
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                // Run twice, to show that a month already sent is not generated or mailed again.
                for (int i = 0; i < 2; i++)
                {
                    Chamar(janela, "lembreteGeracaoArquivosContador");
                    Esperar(() => !Campo<BackgroundWorker>(janela, "bwEnviaDadosContador").IsBusy);
                }
                // A successful send shows no alert.
                Assert.Empty(Alertas(janela));
            });
            // Both the main and the additional address receive the mail.
            Assert.Equal(new[] { "RCPT TO:<contador@escritorio.com.br>", "RCPT TO:<fiscal@escritorio.com.br>" }, smtp.Comandos.Where(c => c.StartsWith("RCPT")));
            // Single checks that only one message was sent across the two runs.
            var mensagem = MimeKit.MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(smtp.Mensagens.Single())));
            // The body counts one document, the previous month's note.
            Assert.EndsWith("(1 documento(s)).", mensagem.TextBody.Trim());
            var anexo = (MimeKit.MimePart)mensagem.Attachments.Single();
            var zip = new MemoryStream();
            anexo.Content.DecodeTo(zip);
            Assert.EndsWith(".zip", anexo.FileName);
            // Zip archives store entry names as plain bytes in their headers, so the CSV's name
            // can be found in the raw attachment without unpacking it.
            Assert.Contains("RelacaoDocumentos.csv", Encoding.ASCII.GetString(zip.ToArray()));
            // The month of the last generation is stored as the current month, which is what the
            // reminder test reads.
            Assert.Equal(Hoje.Month, ConfiguracoesNovo.ValorParametro<int?>("mesUltimaGeracaoArquivos"));
            // The status row records the message, that the mail went out, and month/year of the
            // previous month without a leading zero.
            Assert.Equal("A geração de arquivos foi concluida com sucesso.|True|" + mes.Month + "/" + mes.Year,
                Valor("SELECT CONCAT(idnMensagemStatus, '|', IF(idnEmailEnviado, 'True', 'False'), '|', mesAnoEnviado) FROM EnvioDadosContadorStatus"));
        }

        // the failed month is stored as an error, so a later run tries it again
        [Theory]
        [InlineData(typeof(VallaRel.FPrincipal))]
        [InlineData(typeof(VallaRel.FPrincipalNovo))]
        public void FalhaNoEnvioAoContadorAvisaERegistraAtividade(Type tipo)
        {
            Banco();
            ConfiguracoesNovo.GravarParametro("servidorSMTP", "127.0.0.1");
            // Nothing listens on this port once PortaLivre has stopped its listener, so connecting
            // to it fails.
            ConfiguracoesNovo.GravarParametro("portaSMTP", PortaLivre());
            BancoTeste.Executar("INSERT INTO EnvioDadosContador (idEmitente, diaMes, enderecoEmailPrincipal) VALUES (1, 1, 'contador@escritorio.com.br')");
            NaJanela(tipo, janela =>
            {
                Chamar(janela, "lembreteGeracaoArquivosContador");
                Esperar(() => !Campo<BackgroundWorker>(janela, "bwEnviaDadosContador").IsBusy);
                // Only FPrincipal is checked for a clickable failure alert, and it opens the
                // accountant data screen.
                if (tipo == typeof(VallaRel.FPrincipal)) Assert.IsType<Cadastros.ucDadosContador>(Clicar(janela).Controls[0]);
            });
            Assert.StartsWith("Falha na geração automática dos arquivos do Mês", (string)Valor("SELECT idnMensagemStatus FROM EnvioDadosContadorStatus"));
            // idnErroStatus 1 marks the month as failed.
            Assert.Equal(1, Convert.ToInt32(Valor("SELECT idnErroStatus FROM EnvioDadosContadorStatus")));
            // The failure is also logged as an activity for filial 1.
            Assert.Equal("Erro na geração de arquivo para contabilidade|1", Valor("SELECT CONCAT(descricaoAbreviada, '|', idFilial) FROM RegistroAtividades"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LembreteDeArquivosSoNoInicioDoMesSemGeracao(bool gerado)
        {
            Banco();
            // Turns the reminder back on, because Banco() disables it.
            ConfiguracoesNovo.GravarParametro("idnNaoExibirLembreteGeracaoArquivos", "0");
            // For the not-generated case the previous month's number is stored. In January that is
            // 12.
            ConfiguracoesNovo.GravarParametro("mesUltimaGeracaoArquivos", gerado ? Hoje.Month : Hoje.AddMonths(-1).Month);
            var vistos = NaJanela<VallaRel.FPrincipal>(janela => Chamar(janela, "lembreteGeracaoArquivosContador"),
                Resposta.Titulo("Lembrete de Geração de Arquivos", f => f.Close()));
            // Worked: not generated and today is the 3rd gives true. Generated, or past the 5th,
            // gives no dialog.
            Assert.Equal(!gerado && Hoje.Day <= 5, vistos.Contains("Form: Lembrete de Geração de Arquivos"));
        }

        // ---- Operator activities ----

        [Theory]
        [InlineData(true, false, 20)]
        [InlineData(false, false, 5)]
        [InlineData(false, true, -1)]
        public void PainelDeAtividadesMostraAsUltimasDoOperador(bool administrador, bool painelDesligado, int linhas)
        {
            Banco();
            int id = Operador("vendedor", administrador);
            BancoTeste.Executar("INSERT INTO OperadorConfiguracoes (idOperador, idnNaoExibirPainelAtividadesOperador) VALUES (@p0, @p1)", id, painelDesligado);
            // Worked: i % 8 == 0 for i = 0, 8, 16 and 24, so four of the 25 rows belong to this
            // operator and the rest to operator 1. Each row is a minute older than the last.
            for (int i = 0; i < 25; i++)
                BancoTeste.Executar("INSERT INTO RegistroAtividades (idOperador, dscOperador, dataHora, descricaoAbreviada) VALUES (@p0, 'X', @p1, @p2)", i % 8 == 0 ? id : 1, DateTime.Now.AddMinutes(-i - 1), "atividade " + i);
            NaJanela<VallaRel.FPrincipal>("vendedor", "1", janela =>
            {
                var timer = Campo<Timer>(janela, "tmAtividadesOperador");
                Assert.Equal(linhas >= 0, timer.Enabled);
                if (linhas < 0) return;
                // The new activity is expected to be recorded for the logged-in operator, since
                // the non-administrator case counts it among his own rows.
                Cadastros.Funcoes.registrarAtividade(1, "atividade nova", "detalhe");
                // Worked: a non-administrator sees 4 + 1 = 5 rows. An administrator has 26 but
                // sees 20, the expected cap.
                Disparar(janela, "AtividadesOperador");
                // The grid is read as a plain Control and its DataSource taken by reflection.
                var lista = (List<RegistroAtividades>)Campo<Control>(janela, "gcAtividades").GetType().GetProperty("DataSource").GetValue(Campo<Control>(janela, "gcAtividades"));
                Assert.Equal(linhas, lista.Count);
                // The newest row comes first, so the new activity is at index 0.
                Assert.Equal("atividade nova", lista[0].descricaoAbreviada);
                Assert.True(administrador || lista.All(c => c.idOperador == id));
                Assert.True(timer.Enabled);
            });
        }

        // ---- Quartz schedules ----

        static IScheduler Agenda() => new StdSchedulerFactory().GetScheduler().Result;

        // two active avisos of one filial: each gets its own job
        [Theory]
        [InlineData(typeof(VallaRel.FPrincipal))]
        [InlineData(typeof(VallaRel.FPrincipalNovo))]
        public void AvisosDeEstoqueDaMesmaFilialAgendamCadaUm(Type tipo)
        {
            // Two active notices for filial 1, so the window is expected to schedule one trigger
            // for each.
            Banco();
            BancoTeste.Executar("INSERT INTO ProdutoEstoqueMinimoAviso (idFilial, idnAvisoInativo) VALUES (1, 0), (1, 0)");
            NaJanela(tipo, janela =>
            {
                Chamar(janela, "InicializaSchedulerEstoqueMinimo");
                // Waits for the second trigger, then checks that both exist.
                Esperar(() => Gatilho("myTrigger2") != null);
                Assert.NotNull(Gatilho("myTrigger1"));
                Assert.NotNull(Gatilho("myTrigger2"));
            });
        }

        /// <summary>
        /// Returns null when the trigger is missing, or is not a simple trigger because of the as
        /// cast. Result blocks until the scheduler answers.
        /// </summary>
        static ISimpleTrigger Gatilho(string nome, string grupo = "group1") => Agenda().GetTrigger(new TriggerKey(nome, grupo)).Result as ISimpleTrigger;

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void InicioAgendaOsTrabalhosConformeCondicoesEIntervalos(bool ligados)
        {
            // With ligados, filial 1's notice is active. Filial 2's notice is always inactive, so
            // myTrigger2 must never appear.
            Banco();
            BancoTeste.Executar("INSERT INTO ProdutoEstoqueMinimoAviso (idFilial, idnAvisoInativo) VALUES (1, @p0), (2, 1)", !ligados);
            // Filial 1 has product 1 under its minimum (2 < 5) and product 2 above it. Filial 2's
            // product 3 is under its minimum but belongs to the inactive notice.
            BancoTeste.Executar("INSERT INTO ProdutoEstoque (idProduto, idFilial, quantidade, quantidadeMinima) VALUES (1, 1, 2, 5), (2, 1, 9, 5), (3, 2, 0, 5)");
            // An empty token stands for an account that cannot fetch mail, so the email job is not
            // scheduled.
            BancoTeste.Executar("INSERT INTO EmailConta (email, tokenAcess) VALUES ('loja@teste.com.br', @p0)", ligados ? "token" : "");
            foreach (var p in new[] { "idnExibirAvisoViagemReservaVencimento", "idnExibirAvisoBoletoProtestoNegativar", "idnDesabilitarAtualizacaoEstoque" })
                ConfiguracoesNovo.GravarParametro(p, ligados == (p != "idnDesabilitarAtualizacaoEstoque") ? "1" : "0");
            NaJanela<VallaRel.FPrincipalNovo>(janela =>
            {
                // The startup tick is what schedules all the jobs. It is awaited through
                // bwCobrancas.
                Disparar(janela, "InicializarMetodos", "bwCobrancas");
                // The boleto request and CIOT reconsult triggers are expected whatever the
                // settings.
                var esperados = ligados ? new[] { "myTrigger1", "triggerAtualizaEstoque", "triggerSolicitacaoBoleto", "triggerReservaVencimento", "triggerReconsultaCIOTContingencia", "triggerBoletoProtestoNegativar" }
                    : new[] { "triggerSolicitacaoBoleto", "triggerReconsultaCIOTContingencia" };
                // With ligados, the test also waits for the email trigger in emailJobs1 and for
                // the stock alert.
                Esperar(() => esperados.All(t => Gatilho(t) != null) && (!ligados || Gatilho("myTriggerEmails", "emailJobs1") != null && Alertas(janela).Any()));
                var agora = DateTimeOffset.UtcNow;
                // Gives minutes from now to the first fire, rounded, then "+" and the repeat
                // interval in minutes, or "uma vez" for a trigger with no repeats. A missing
                // trigger gives "-".
                string Descrever(string nome, string grupo = "group1")
                {
                    var t = Gatilho(nome, grupo);
                    return t == null ? "-" : (int)Math.Round((t.StartTimeUtc - agora).TotalMinutes) + "+" + (t.RepeatCount == 0 ? "uma vez" : t.RepeatInterval.TotalMinutes.ToString());
                }
                // "0+1440" means it starts now and repeats every 1440 minutes, once a day.
                Assert.Equal(ligados ? "0+1440|-" : "-|-", Descrever("myTrigger1") + "|" + Descrever("myTrigger2"));
                Assert.Equal(ligados ? "0+60" : "-", Descrever("triggerAtualizaEstoque"));
                Assert.Equal(ligados ? "0+20" : "-", Descrever("myTriggerEmails", "emailJobs1"));
                Assert.Equal("0+2", Descrever("triggerSolicitacaoBoleto"));
                // "2+uma vez" means a single fire two minutes from now.
                Assert.Equal(ligados ? "2+uma vez" : "-", Descrever("triggerReservaVencimento"));
                // The CIOT reconsult starts in two minutes and repeats every 300.
                Assert.Equal("2+300", Descrever("triggerReconsultaCIOTContingencia"));
                Assert.Equal(ligados ? "2+uma vez" : "-", Descrever("triggerBoletoProtestoNegativar"));
                // Worked: only product 1 of filial 1 is below its minimum, hence "1 Produto ...
                // [Filial: 1]".
                Assert.Equal(ligados ? new[] { "1 Produto está com a quantidade em Estoque abaixo da Mínima! [Filial: 1]" } : new string[0], Alertas(janela).Select(a => a.Text));
                if (ligados) Assert.IsType<Cadastros.ucConsEstoqueMinimo>(Alertas(janela).Single().Tag);
            });
        }

        [Theory]
        [InlineData(null, 60)]
        [InlineData("2", 5)]
        [InlineData("15", 15)]
        public void AtualizacaoDeEstoqueLancaMovimentosNoIntervaloDoParametro(string intervalo, int minutos)
        {
            Banco();
            ConfiguracoesNovo.GravarParametro("intervaloAtualizacaoEstoque", intervalo);
            BancoTeste.Executar("INSERT INTO ProdutoEstoque (idProduto, idFilial, quantidade) VALUES (1, 1, 2)");
            // Product 1 has moves of +10 and -3. Product 2 has +5 and no stock row. The +100 move
            // is already processed.
            BancoTeste.Executar("INSERT INTO ProdutoEstoqueMovimento (idProduto, idFilial, quantidade, idnProcessado) VALUES (1, 1, 10, 0), (1, 1, -3, 0), (2, 1, 5, 0), (1, 1, 100, 1)");
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                Chamar(janela, "InicializaSchedulerAtualizacaoEstoque");
                // The job runs as soon as it is scheduled. The test waits until no unprocessed
                // move is left.
                Esperar(() => Convert.ToInt32(Valor("SELECT COUNT(*) FROM ProdutoEstoqueMovimento WHERE idnProcessado = 0")) == 0);
                Assert.Equal(TimeSpan.FromMinutes(minutos), Gatilho("triggerAtualizaEstoque").RepeatInterval);
            });
            // Worked: product 1 goes 2 + 10 - 3 = 9. Product 2 gets a new row with 5. The
            // processed +100 is ignored.
            Assert.Equal("1:9.0000|2:5.0000", Valor("SELECT GROUP_CONCAT(CONCAT(idProduto, ':', quantidade) ORDER BY idProduto SEPARATOR '|') FROM ProdutoEstoque"));
        }

        [Fact]
        public void EmailsRecebidosDasContasComTokenSaoGravadosEAvisados()
        {
            Banco();
            // The first message has no charset header. The second declares UTF-8.
            var pop = new Pop3("From: Fornecedor <vendas@fornecedor.com.br>\r\nSubject: Cotação 15\r\n\r\nSegue a cotação.",
                               "From: Banco <avisos@banco.com.br>\r\nSubject: Extrato\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nExtrato do mês.");
            ConfiguracoesNovo.GravarParametro("servidorPopEmail", "127.0.0.1");
            ConfiguracoesNovo.GravarParametro("portaPopEmail", pop.Porta);
            // Only the first account is expected to log in: the second is baixada and the third
            // has no token.
            BancoTeste.Executar("INSERT INTO EmailConta (email, tokenAcess, idnBaixada) VALUES ('loja@teste.com.br', 'segredo', 0), ('antiga@teste.com.br', 'x', 1), ('semtoken@teste.com.br', NULL, 0)");
            // uid1 is already stored, so only the listener's second message counts as new.
            BancoTeste.Executar("INSERT INTO EmailRecebido (idEmailConta, uid, dataRecebimento) VALUES (1, 'uid1', NOW())");
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                Chamar(janela, "inicializaSchedulerObterEmailRecebidos");
                // The job runs on scheduling, and the alert marks its end.
                Esperar(() => Alertas(janela).Any());
                Assert.Equal("1 novo e-mail foi recebido!", Alertas(janela).Single().Text);
            });
            Assert.Equal(new[] { "USER loja@teste.com.br", "PASS segredo" }, pop.Comandos.Where(c => c.StartsWith("USER") || c.StartsWith("PASS")));
            // The new message is stored as row 2, with its uid, subject and text body.
            Assert.Equal("uid2|Extrato|Extrato do mês.", ((string)Valor("SELECT CONCAT(uid, '|', assunto, '|', mensagem) FROM EmailRecebido WHERE id = 2")).Trim());
        }

        [Fact]
        public void RetornoDeBoletosLiquidaPeloNossoNumero()
        {
            Banco();
            // A unique folder per run, so files from other runs cannot be picked up.
            string pasta = Path.Combine(Path.GetTempPath(), "retorno_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            ConfiguracoesNovo.GravarParametro("pastaRetornoBoletos", pasta);
            BancoTeste.Executar("INSERT INTO Boleto (nossoNumero, dataVencimento) VALUES ('12345', @p0), ('777', @p0)", Hoje);
            // Builds a 240-column line. Column 8 holds '3' and column 14 the segment letter. Each
            // field is copied in at its 1-based position.
            string Linha(char segmento, params (int pos, string valor)[] campos)
            {
                var c = new string(' ', 240).ToCharArray();
                c[7] = '3'; c[13] = segmento;
                // pos - 1 turns the 1-based column into the array index.
                foreach (var (pos, valor) in campos) valor.CopyTo(0, c, pos - 1, valor.Length);
                return new string(c);
            }
            // Each boleto gets a T line with the occurrence code and the nossoNumero zero-padded
            // to 20, followed by a U line with the amount and the date as day, month, year.
            File.WriteAllLines(Path.Combine(pasta, "CB181200.RET"), new[] {
                Linha('T', (16, "06"), (38, "12345".PadLeft(20, '0'))), Linha('U', (78, "000000000015075"), (138, "15122026")),
                Linha('T', (16, "02"), (38, "777".PadLeft(20, '0'))), Linha('U', (78, "000000000009900"), (138, "15122026")) });
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                // Scheduling runs the job at once. It reads the return folder and raises the
                // alert.
                Chamar(janela, "inicializaSchedulerSolicitacaoBoleto");
                Esperar(() => Alertas(janela).Any());
                Assert.Equal("1 boleto foi liquidado!", Alertas(janela).Single().Text);
            });
            Assert.Equal("1|150.7500|2026-12-15", Valor("SELECT CONCAT(idnLiquidado, '|', valorPago, '|', DATE(dataPagamento)) FROM Boleto WHERE id = 1"));
            // Boleto 2's idnLiquidado stays NULL, which IFNULL turns into an empty string.
            Assert.Equal("1|", Valor("SELECT CONCAT(idnRegistrado, '|', IFNULL(idnLiquidado, '')) FROM Boleto WHERE id = 2"));
            // The processed file is moved into a Processados subfolder.
            Assert.True(File.Exists(Path.Combine(pasta, "Processados", "CB181200.RET")));
        }

        [Theory]
        [InlineData(true, false, "2 reservas de viagem estão vencidas ou vencem hoje!")]
        [InlineData(false, true, "1 reserva de viagem está vencida ou vence hoje!")]
        public void ReservasVencidasAvisamConformeOAviso(bool todas, bool doVendedor, string aviso)
        {
            Banco();
            ConfiguracoesNovo.GravarParametro("idnExibirAvisoViagemReservaVencimento", todas ? "1" : "0");
            ConfiguracoesNovo.GravarParametro("idnExibirAvisoViagemReservaVencimentoOperadorVendedor", doVendedor ? "1" : "0");
            // idnCancelada is always NULL. The rows differ in vendor, due time and confirmation.
            string sql = "INSERT INTO ViagemReserva (idOperadorVendedor, dataVencimento, idnConfirmada, idnCancelada) VALUES (@p0, @p1, @p2, NULL)";
            // Row 1: vendor 1, due yesterday. Row 2: vendor 2, due at 15:00 today. Row 3: due
            // tomorrow. Row 4: already confirmed.
            BancoTeste.Executar(sql, 1, Hoje.AddDays(-1), null);
            BancoTeste.Executar(sql, 2, Hoje.AddHours(15), false);
            BancoTeste.Executar(sql, 1, Hoje.AddDays(1), null);
            BancoTeste.Executar(sql, 1, Hoje.AddDays(-2), true);
            // The admin login is operator 1, as the debug test's count shows, so "own
            // reservations" means vendor 1.
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                Chamar(janela, "inicializaSchedulerReservaVencimento");
                Esperar(() => Gatilho("triggerReservaVencimento") != null);
                // The trigger's first fire is two minutes away, so the job is fired at once
                // through the scheduler.
                Agenda().TriggerJob(new JobKey("jobReservaVencimento", "group1")).Wait();
                Esperar(() => Alertas(janela).Any());
                // Worked: all reservations gives rows 1 and 2. Only the vendor's own gives row 1.
                Assert.Equal(aviso, Alertas(janela).Single().Text);
            });
        }

        [Fact]
        public void CiotEmContingenciaEReconsultadoNoServico()
        {
            Banco();
            // The listener answers a CIOT number for PROT-1 and an empty body for any other
            // protocol.
            var servico = new Http(protocolo => protocolo == "PROT-1" ? "123456789012" : "");
            ConfiguracoesNovo.GravarParametro("urlServicoCIOT", "http://127.0.0.1:" + servico.Porta + "/ciot");
            // Only rows with idnCiotContingencia 1 should be queried. PROT-3 is not in
            // contingency.
            BancoTeste.Executar("INSERT INTO cteModalRodoviario (idnCiotContingencia, protocoloCiotContingencia) VALUES (1, 'PROT-1'), (1, 'PROT-2'), (0, 'PROT-3')");
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                Chamar(janela, "inicializaSchedulerReconsultaCIOTContingencia");
                Esperar(() => Gatilho("triggerReconsultaCIOTContingencia") != null);
                // Fired at once, because the trigger's first fire is two minutes away.
                Agenda().TriggerJob(new JobKey("jobReconsultaCIOTContingencia", "group1")).Wait();
                Esperar(() => Alertas(janela).Any());
                Assert.Equal("1 CIOT emitido em contingência foi regularizado!", Alertas(janela).Single().Text);
            });
            // Sorted because the requests can arrive in either order. PROT-3 never reaches the
            // listener.
            Assert.Equal(new[] { "GET /ciot?protocolo=PROT-1 HTTP/1.1", "GET /ciot?protocolo=PROT-2 HTTP/1.1" }, servico.Comandos.OrderBy(c => c));
            Assert.Equal("123456789012|0", Valor("SELECT CONCAT(ciot, '|', idnCiotContingencia) FROM cteModalRodoviario WHERE id = 1"));
            // An empty answer leaves row 2 without a CIOT and still in contingency.
            Assert.Equal("|1", Valor("SELECT CONCAT(IFNULL(ciot, ''), '|', idnCiotContingencia) FROM cteModalRodoviario WHERE id = 2"));
        }

        [Fact]
        public void BoletosNoPrazoDeProtestoAvisam()
        {
            Banco();
            ConfiguracoesNovo.GravarParametro("idnExibirAvisoBoletoProtestoNegativar", "1");
            // idnBaixado is always NULL. The rows differ in protest days and payment.
            string sql = "INSERT INTO Boleto (dataVencimento, diasProtesto, idnLiquidado, idnBaixado) VALUES (@p0, @p1, @p2, NULL)";
            // All five are due ten days ago, with protest days 5, 10, 30, none, and 5 on a
            // liquidated row. The alert expects two to count.
            BancoTeste.Executar(sql, Hoje.AddDays(-10), 5, null);
            BancoTeste.Executar(sql, Hoje.AddDays(-10), 10, false);
            BancoTeste.Executar(sql, Hoje.AddDays(-10), 30, null);
            BancoTeste.Executar(sql, Hoje.AddDays(-10), null, null);
            BancoTeste.Executar(sql, Hoje.AddDays(-10), 5, true);
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                Chamar(janela, "inicializaSchedulerBoletoProtestoNegativar");
                Esperar(() => Gatilho("triggerBoletoProtestoNegativar") != null);
                // Fired at once rather than after the trigger's two-minute delay.
                Agenda().TriggerJob(new JobKey("jobBoletoProtestoNegativar", "group1")).Wait();
                Esperar(() => Alertas(janela).Any());
                Assert.Equal("2 boletos vencidos já podem ser protestados ou negativados!", Alertas(janela).Single().Text);
            });
        }

        // ---- Debug mode ----

        [Fact]
        public void ModoDebugGravaOUsoDoSistemaEnquantoLigado()
        {
            Banco();
            ConfiguracoesNovo.GravarParametro("idnHabilitarModoDebug", "1");
            NaJanela<VallaRel.FPrincipal>(janela =>
            {
                // The startup tick turns on the debug timer, awaited through bwCobrancas.
                Disparar(janela, "InicializarMetodos", "bwCobrancas");
                var timer = Campo<Timer>(janela, "tmModoDebug");
                Esperar(() => timer.Enabled);
                // The debug timer runs once a minute.
                Assert.Equal(60000, timer.Interval);
                // Turning the parameter off lets the next tick switch the timer off.
                ConfiguracoesNovo.GravarParametro("idnHabilitarModoDebug", "0");
                Disparar(janela, "ModoDebug");
                Assert.False(timer.Enabled);
            });
            // Expects two log rows for operator 1, each with memory figures and open windows that
            // include a main window.
            Assert.Equal(2L, Valor("SELECT COUNT(*) FROM LogModoDebug WHERE idOperador = 1 AND physicalMemory > 0 AND allocatedMemory > 0 AND telasAbertas LIKE '%FPrincipal%'"));
        }

        // ---- loopback servers ----

        static int PortaLivre()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once, so nothing
            // listens on it afterwards.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        // Line-based server on loopback: each connection gets the greeting (if any), then one answer per command.
        abstract class Servidor
        {
            /// <summary>
            /// Port 0 picks a free port, which Porta reads back after Start.
            /// </summary>
            readonly TcpListener escuta = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Lines received, in arrival order. Tests read it after the window has closed.
            /// </summary>
            public readonly List<string> Comandos = new List<string>();
            public int Porta => ((IPEndPoint)escuta.LocalEndpoint).Port;

            protected Servidor(string saudacao)
            {
                // The listener is started in the constructor, so Porta is valid as soon as the
                // object exists.
                escuta.Start();
                // A background thread, so the endless accept loop does not keep the test process
                // alive.
                new Thread(() =>
                {
                    // Clients are served one at a time, each to the end of its connection.
                    while (true)
                        using (var cliente = escuta.AcceptTcpClient())
                        {
                            var fluxo = cliente.GetStream();
                            var leitor = new StreamReader(fluxo, Encoding.UTF8);
                            // No byte-order mark, and CRLF line ends, as line-based mail protocols
                            // expect.
                            var escritor = new StreamWriter(fluxo, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\r\n" };
                            // A null greeting marks the request/response mode used by Http.
                            if (saudacao != null) escritor.WriteLine(saudacao);
                            string linha;
                            while ((linha = leitor.ReadLine()) != null)
                            {
                                // Locked because the test thread reads Comandos while this thread
                                // writes it.
                                lock (Comandos) Comandos.Add(linha);
                                // Responder may read more lines and write interim replies before
                                // its final answer is written.
                                escritor.Write(Responder(linha, leitor, escritor) + "\r\n");
                                // Without a greeting, only one line is handled per connection.
                                // QUIT ends a session in any mode.
                                if (saudacao == null || linha.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase)) break;
                            }
                        }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Gets the command line plus the connection's reader and writer, for replies that span
            /// several lines.
            /// </summary>
            protected abstract string Responder(string comando, StreamReader leitor, StreamWriter escritor);
        }

        class Smtp : Servidor
        {
            /// <summary>
            /// Each entry is the data of one DATA command, joined with CRLF.
            /// </summary>
            public readonly List<string> Mensagens = new List<string>();
            /// <summary>
            /// The greeting sets the server to session mode, so every command until QUIT is
            /// answered.
            /// </summary>
            public Smtp() : base("220 smtp.teste ESMTP") { }

            protected override string Responder(string comando, StreamReader leitor, StreamWriter escritor)
            {
                string c = comando.ToUpperInvariant();
                // A multi-line EHLO reply: "250-" continues and "250 " ends.
                if (c.StartsWith("EHLO")) return "250-smtp.teste\r\n250 8BITMIME";
                // Any command other than DATA or QUIT is accepted with 250.
                if (c != "DATA") return c.StartsWith("QUIT") ? "221 fim" : "250 ok";
                // The 354 prompt must go out before the message can be read.
                escritor.Write("354 envie\r\n");
                var dados = new StringBuilder();
                string linha;
                while ((linha = leitor.ReadLine()) != null && linha != ".") dados.Append(linha).Append("\r\n");
                // Locked because the test thread reads Mensagens.
                lock (Mensagens) Mensagens.Add(dados.ToString());
                return "250 recebida";
            }
        }

        // HTTP/1.1 GET: the answer to the query's "protocolo", one request per connection.
        class Http : Servidor
        {
            /// <summary>
            /// Maps the value of protocolo to the response body.
            /// </summary>
            readonly Func<string, string> responder;
            /// <summary>
            /// The null greeting makes the base class handle one request per connection.
            /// </summary>
            public Http(Func<string, string> responder) : base(null) { this.responder = responder; }

            protected override string Responder(string comando, StreamReader leitor, StreamWriter escritor)
            {
                // Reads and discards the request headers up to the blank line that ends them.
                while (!string.IsNullOrEmpty(leitor.ReadLine())) { }
                // An absent protocolo parameter gives an empty string to responder.
                string corpo = responder(System.Text.RegularExpressions.Regex.Match(comando, "protocolo=([^ &]*)").Groups[1].Value);
                // Content-Length counts UTF-8 bytes, not characters, so non-ASCII bodies are
                // measured correctly.
                return "HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + Encoding.UTF8.GetByteCount(corpo) + "\r\nConnection: close\r\n\r\n" + corpo;
            }
        }

        class Pop3 : Servidor
        {
            /// <summary>
            /// The messages are numbered from 1 in the order given.
            /// </summary>
            readonly string[] mensagens;
            /// <summary>
            /// Session mode: every command until QUIT gets an answer.
            /// </summary>
            public Pop3(params string[] mensagens) : base("+OK pop.teste pronto") { this.mensagens = mensagens; }

            protected override string Responder(string comando, StreamReader leitor, StreamWriter escritor)
            {
                var partes = comando.Split(' ');
                // Multi-line replies end with a line holding a single dot.
                switch (partes[0].ToUpperInvariant())
                {
                    // Advertises USER and UIDL support.
                    case "CAPA": return "+OK\r\nUSER\r\nUIDL\r\n.";
                    // Sizes are counted in characters of the stored strings.
                    case "STAT": return "+OK " + mensagens.Length + " " + mensagens.Sum(m => m.Length);
                    case "LIST": return "+OK\r\n" + string.Concat(mensagens.Select((m, i) => (i + 1) + " " + m.Length + "\r\n")) + ".";
                    // Gives message n the uid "uid" + n, so the first message matches the uid1
                    // already stored by the email test.
                    case "UIDL": return "+OK\r\n" + string.Concat(mensagens.Select((m, i) => (i + 1) + " uid" + (i + 1) + "\r\n")) + ".";
                    // partes[1] is the 1-based message number from RETR.
                    case "RETR": return "+OK\r\n" + mensagens[int.Parse(partes[1]) - 1] + "\r\n.";
                    // USER, PASS, QUIT and any other command simply get +OK.
                    default: return "+OK";
                }
            }
        }
    }
}
