// The start of the program (Program.Main): database choice, clean-up, connection check, first access,
// operator, version, settings review, login and the main window the settings choose.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BancoDados;
using Cadastros;
using Cadastros.TelaLogin;
using Componentes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test prepares the database and the connection file, runs Program.Main through Iniciar,
    /// and asserts on the list of windows and messages that Ui.Executar reports, plus database rows
    /// and static session values left behind.
    /// </summary>
    public class InicioTests
    {
        /// <summary>
        /// The program's assembly, found through one of its public types; Program, its IdleTimer
        /// and Diag are reached from it by reflection.
        /// </summary>
        static readonly Assembly Programa = typeof(VallaRel.FPrincipal).Assembly;
        /// <summary>
        /// Same variable and default as BancoTeste, so the connection files written below point at
        /// the server holding the test database.
        /// </summary>
        static readonly int Porta = int.Parse(Environment.GetEnvironmentVariable("VALLAREL_DB_PORT") ?? "3306");

        // Program.Main on its own thread; the database is the one the start chooses (nothing preset).
        static List<string> Iniciar(params Resposta[] respostas) => Ui.Executar(() =>
        {
            // Clears the connection that Recriar set, so the start has to choose its database from
            // the connection file instead of reusing it.
            VallaRelOnlineEntities.StringConexao = null;
            // Main is non-public and parameterless; an exception from it arrives wrapped in
            // TargetInvocationException and makes Ui.Executar fail the run. The finally closes any
            // splash screen still up, whether Main returned or threw.
            try { Programa.GetType("VallaRel.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); }
            finally { DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false); }
        }, respostas);

        // ConexoesBD.xml with one connection per database name (servidor de teste); none = no file
        static void Conexoes(params string[] bancos)
        {
            // One fixed file in the temporary folder, assigned to the static path the program
            // reads and writes, so tests never touch a real connection list.
            FConfiguracaoBD.caminhoArquivoConexoes = Path.Combine(Path.GetTempPath(), "InicioTests-ConexoesBD.xml");
            // Deleting first makes every call start from no file; File.Delete does not throw when
            // the file is missing.
            File.Delete(FConfiguracaoBD.caminhoArquivoConexoes);
            // With no names there is no file, which tests use for the dialog's empty case or
            // before writing their own content.
            if (bancos.Length == 0) return;
            // Serialized as List<ConfiguracaoBD>, each description equal to its database name.
            // Conexoes("inexistente", "vallarel_teste") gives two entries, the first naming a
            // database Recriar never creates.
            using (var fs = File.Create(FConfiguracaoBD.caminhoArquivoConexoes))
                new XmlSerializer(typeof(List<ConfiguracaoBD>)).Serialize(fs, bancos.Select(b => new ConfiguracaoBD
                    { descricao = b, servidor = "127.0.0.1", porta = Porta, banco = b, usuario = "valla", senha = "valla" }).ToList());
        }

        // fresh database with an emitente and the settings already reviewed: the start goes straight to login
        static void Pronto()
        {
            BancoTeste.Recriar();
            // On the fresh database this emitente gets id 1, and every operator is tied to it,
            // which LoginAbreSessaoECaixa checks through EmitenteLogado.id.
            BancoTeste.Executar("INSERT INTO emitente (razaosocial, fantasia, cnpj, idnBaixa) VALUES ('Empresa', 'Empresa', '11222333000181', 0); UPDATE Operador SET idEmitente = 1");
            // Marks the settings review as done, so FAnalisaValoresConfiguracoesNovo stays away;
            // RevisaoDasConfiguracoesAteConfirmar sets it back to false.
            ConfiguracoesNovo.GravarParametro("idnExecutadoVerificacaoConfigNovo", true);
            // A single connection, so the start connects without the dialog.
            Conexoes("vallarel_teste");
        }

        /// <summary>
        /// Answers the first window that is, or directly contains, a T by clicking its button whose
        /// name or text is botao.
        /// </summary>
        static Resposta Clicar<T>(string botao) where T : Control => Resposta.Tipo<T>(c => Ui.Clicar(c, botao));
        /// <summary>
        /// Cancelling the emitente screen ends the start with the "Nenhum emitente foi cadastrado"
        /// message, so tests that only check the steps before it stop there.
        /// </summary>
        static readonly Resposta SemEmitente = Clicar<ucCadEmitente>("Cancelar");
        /// <summary>
        /// An instance field: xUnit makes a new instance for each test, so it starts false per
        /// test; a test that starts the program several times resets it itself.
        /// </summary>
        bool viuLogin; // the login screen appeared (its form has no title)
        /// <summary>
        /// A property, so each use makes a new answer bound to this instance's viuLogin.
        /// </summary>
        Resposta SemLogin => Resposta.Tipo<ucLogin>(uc => { viuLogin = true; Ui.Clicar(uc, "Cancelar"); });
        /// <summary>
        /// Substring match over Ui.Executar's entries, "caption: text" for message boxes and "Type:
        /// title" for other windows.
        /// </summary>
        static bool Viu(List<string> vistos, string texto) => vistos.Any(v => v.Contains(texto));

        [Fact]
        public void SemConexaoODialogoAdicionaUmaEConecta()
        {
            BancoTeste.Recriar();
            // No connection file, so the start must show FConfiguracaoBD to add one.
            Conexoes();
            var vistos = Iniciar(Resposta.Tipo<FConfiguracaoBD>(f =>
            {
                // The six text boxes are filled in control-tree order with description, server,
                // port, database, user and password.
                var campos = Ui.Todos(f).OfType<TextBox>().ToList();
                string[] valores = { "Teste", "127.0.0.1", Porta.ToString(), "vallarel_teste", "valla", "valla" };
                for (int i = 0; i < valores.Length; i++) campos[i].Text = valores[i];
                // Adicionar stores the entry first, and only then does Continuar connect with it.
                Ui.Clicar(f, "Adicionar");
                Ui.Clicar(f, "Continuar");
            }), SemEmitente);
            // Reaching "Primeiro Acesso" shows the connection worked, since that check follows the
            // database choice.
            Assert.True(Viu(vistos, "FConfiguracaoBD") && Viu(vistos, "Primeiro Acesso"), string.Join(" | ", vistos));
            // The added connection was saved to the file Conexoes pointed the program at.
            Assert.Contains("<banco>vallarel_teste</banco>", File.ReadAllText(FConfiguracaoBD.caminhoArquivoConexoes));
        }

        [Fact]
        public void VariasConexoesODialogoListaParaEscolher()
        {
            BancoTeste.Recriar();
            // Two connections make the dialog list them for a choice; the first names a database
            // that does not exist.
            Conexoes("inexistente", "vallarel_teste");
            int listadas = 0;
            var vistos = Iniciar(Resposta.Tipo<FConfiguracaoBD>(f =>
            {
                listadas = f.cbSelBancoDados.Items.Count;
                // Index 1 is vallarel_teste, the entry the start can connect to.
                f.cbSelBancoDados.SelectedIndex = 1;
                Ui.Clicar(f, "Continuar");
            }), SemEmitente);
            Assert.Equal(2, listadas);
            Assert.True(Viu(vistos, "Primeiro Acesso"), string.Join(" | ", vistos));
        }

        // one connection connects without asking, unless Shift alone is held (a key press through the X server)
        [Theory, InlineData(false), InlineData(true)]
        public void UmaConexaoConectaSemPerguntarSalvoComShift(bool shift)
        {
            BancoTeste.Recriar();
            Conexoes("vallarel_teste");
            // The press reaches this process before Main starts, so the start finds Shift held.
            if (shift) Tecla.Shift(true);
            List<string> vistos;
            try { vistos = Iniciar(Clicar<FConfiguracaoBD>("Continuar"), SemEmitente); }
            finally { if (shift) Tecla.Shift(false); }
            Assert.Equal(shift, Viu(vistos, "FConfiguracaoBD"));
            // no emitente registered: the message and the end
            Assert.True(Viu(vistos, "Primeiro Acesso") && Viu(vistos, "Nenhum emitente foi cadastrado"), string.Join(" | ", vistos));
        }

        [Fact]
        public void ArquivoDeConexaoIlegivelEncerra()
        {
            Conexoes();
            // Content that does not deserialize as a connection list.
            File.WriteAllText(FConfiguracaoBD.caminhoArquivoConexoes, "isto não é uma lista de conexões");
            var vistos = Iniciar();
            // StartsWith, because the message box text goes on after this phrase.
            Assert.Contains(vistos, v => v.StartsWith("Arquivo de Configuração: Erro na leitura do arquivo de conexão"));
            // The start ends at the read error, before the connection dialog and the first-access
            // check.
            Assert.False(Viu(vistos, "Primeiro Acesso") || Viu(vistos, "FConfiguracaoBD"), string.Join(" | ", vistos));
        }

        [Fact]
        public void LimpaDllsEXsdsDeixadosNaPasta()
        {
            string pasta = AppDomain.CurrentDomain.BaseDirectory;
            // The names set what the start removes (the two DLLs and .xsd files, read-only ones
            // too) against what it keeps: lote_gnre_v2.00.xsd and other DLLs.
            string[] apagar = { "ACBrNFSe64.dll", "libxml2.dll", "velho.xsd", "somenteLeitura.xsd", "Cabecmsg_v1.00.xsd" }, manter = { "lote_gnre_v2.00.xsd", "outra.dll" };
            foreach (var a in apagar.Concat(manter)) File.WriteAllText(Path.Combine(pasta, a), "x");
            File.SetAttributes(Path.Combine(pasta, "somenteLeitura.xsd"), FileAttributes.ReadOnly);
            try
            {
                Conexoes();
                // An unreadable file ends the start soon after the clean-up, so no database is
                // needed.
                File.WriteAllText(FConfiguracaoBD.caminhoArquivoConexoes, "ilegível: o início termina logo");
                Iniciar();
                // Polls up to 50 × 100 ms, about 5 seconds, for the removal to finish after
                // Iniciar returns.
                for (int i = 0; i < 50 && apagar.Any(a => File.Exists(Path.Combine(pasta, a))); i++) Thread.Sleep(100);
                Assert.All(apagar, a => Assert.False(File.Exists(Path.Combine(pasta, a)), a));
                Assert.All(manter, a => Assert.True(File.Exists(Path.Combine(pasta, a)), a));
            }
            finally { foreach (var a in manter) File.Delete(Path.Combine(pasta, a)); }
        }

        [Fact]
        public void ConexaoPreencheSelecoesERecarregaConfiguracoes()
        {
            BancoTeste.Recriar();
            Conexoes("vallarel_teste");
            // written behind the settings cache, which Recriar already loaded
            BancoTeste.Executar("INSERT INTO ConfiguracaoParametro (nomeParametro, valor) VALUES ('idnParametroDeTeste', '1')");
            // Both lists are cleared so the assertions below show the start filled them.
            tbSelecao.tabelasPermiteBotao = Cadastros.Selecao.tbSelecao2.tabelasPermiteBotao = null;
            Iniciar(SemEmitente);
            Assert.Equal(new[] { "Operador", "emitente" }, tbSelecao.tabelasPermiteBotao);
            // The second list must be the very same array, not an equal copy.
            Assert.Same(tbSelecao.tabelasPermiteBotao, Cadastros.Selecao.tbSelecao2.tabelasPermiteBotao);
            // Polls up to about 5 seconds, since the settings cache reload finishes after the
            // start; only that reload sees the parameter written behind the cache.
            for (int i = 0; i < 50 && ConfiguracoesNovo.ValorParametro<bool?>("idnParametroDeTeste") != true; i++) Thread.Sleep(100);
            Assert.True(ConfiguracoesNovo.ValorParametro<bool?>("idnParametroDeTeste"));
        }

        [Fact]
        public void BancoInacessivelEncerra()
        {
            Conexoes();
            // Port 1, so the connection attempt is refused and the start cannot reach the
            // database.
            using (var fs = File.Create(FConfiguracaoBD.caminhoArquivoConexoes))
                new XmlSerializer(typeof(List<ConfiguracaoBD>)).Serialize(fs, new List<ConfiguracaoBD>
                    { new ConfiguracaoBD { descricao = "fora", servidor = "127.0.0.1", porta = 1, banco = "vallarel_teste", usuario = "valla", senha = "valla" } });
            var vistos = Iniciar();
            // The whole entry, caption and text with its CR LF, must match exactly.
            Assert.Contains("Erro ao Conectar com o Banco de Dados: O Serviço do Banco de Dados não foi iniciado.\r\nEntre em Contato com o Suporte para iniciar o Serviço.", vistos);
            Assert.False(Viu(vistos, "Primeiro Acesso"));
        }

        // with no operator at all, the operator screen adds one after the emitente
        [Theory, InlineData(true), InlineData(false)]
        public void PrimeiroAcessoCadastraEmitenteEVinculaOperador(bool comOperador)
        {
            BancoTeste.Recriar();
            // With comOperador false no operator rows remain, so the operator screen must add one
            // after the emitente.
            if (!comOperador) BancoTeste.Executar("DELETE FROM Operador");
            ConfiguracoesNovo.GravarParametro("idnExecutadoVerificacaoConfigNovo", true);
            Conexoes("vallarel_teste");
            var vistos = Iniciar(Resposta.Tipo<ucCadEmitente>(uc =>
            {
                var campos = Ui.Todos(uc).OfType<TextBox>().ToList();
                // Only the first and third boxes are filled, the name and the CNPJ; the CNPJ goes
                // in with punctuation and is stored as digits, as the final query checks.
                campos[0].Text = "Empresa Nova Ltda";
                campos[2].Text = "11.222.333/0001-81";
                Ui.Clicar(uc, "Salvar");
            }), Resposta.Tipo<ucConsOperador>(uc =>
            {
                var campos = Ui.Todos(uc).OfType<TextBox>().ToList();
                // The first four text boxes get caixa0 to caixa3, Adicionar adds the operator, and
                // Fechar returns to the start.
                for (int i = 0; i < 4; i++) campos[i].Text = "caixa" + i;
                Ui.Clicar(uc, "Adicionar");
                Ui.Clicar(uc, "Fechar");
            }), SemLogin);
            Assert.True(Viu(vistos, "Primeiro Acesso") && viuLogin, string.Join(" | ", vistos));
            // The operator-screen message appears only when the test deleted the operators.
            Assert.Equal(!comOperador, Viu(vistos, "Nenhum Operador está ativo, cadastre"));
            // Escalar takes the first row; the join proves an operator is tied to the new
            // emitente.
            Assert.Equal("11222333000181", BancoTeste.Escalar("SELECT e.cnpj FROM Operador o JOIN emitente e ON e.id = o.idEmitente"));
        }

        // the operator screen adds or reactivates one and the start goes on to login; with none, the end
        [Theory, InlineData("Adicionar"), InlineData("Reativar"), InlineData("Fechar")]
        public void SemOperadorAtivo(string acao)
        {
            Pronto();
            // Deactivates every operator, leaving none active.
            BancoTeste.Executar("UPDATE Operador SET idnBaixa = 1");
            var vistos = Iniciar(Resposta.Tipo<ucConsOperador>(uc =>
            {
                var campos = Ui.Todos(uc).OfType<TextBox>().ToList();
                for (int i = 0; i < 4; i++) campos[i].Text = "caixa" + i;
                // For Fechar no button but Fechar is pressed, so nothing is added or reactivated.
                if (acao != "Fechar") Ui.Clicar(uc, acao);
                Ui.Clicar(uc, "Fechar");
            }), SemLogin);
            Assert.True(Viu(vistos, "Nenhum Operador está ativo, cadastre"), string.Join(" | ", vistos));
            bool ativo = acao != "Fechar";
            // Adicionar or Reativar leaves exactly one active operator, Fechar none.
            Assert.Equal(ativo ? 1L : 0L, Convert.ToInt64(BancoTeste.Escalar("SELECT COUNT(*) FROM Operador WHERE idnBaixa = 0")));
            Assert.Equal(ativo, viuLogin);
            // Without an active operator the start ends with this message instead of reaching
            // login.
            Assert.Equal(!ativo, Viu(vistos, "Nenhum Operador está ativo, não será possível iniciar o sistema!"));
        }

        // the highest versao row must be 841 with revision up to 1 (no devenv process here)
        [Theory, InlineData(841, 0, true), InlineData(841, 2, false), InlineData(840, 1, false), InlineData(null, null, false)]
        public void VersaoDoBanco(int? versao, int? revisao, bool inicia)
        {
            Pronto();
            if (versao == null) BancoTeste.Executar("DELETE FROM versao");
            else BancoTeste.Executar("INSERT INTO versao (versaoAtualizacao, revisao, versao) VALUES (@p0, @p1, @p0)", versao, revisao);
            // SemLogin is the only answer, so viuLogin alone tells whether the start got past the
            // version check.
            var vistos = Iniciar(SemLogin);
            Assert.Equal(inicia, viuLogin);
            Assert.Equal(!inicia, Viu(vistos, "Os arquivos do sistema não estão de acordo com a versão do banco de dados"));
        }

        [Fact]
        public void RevisaoDasConfiguracoesAteConfirmar()
        {
            Pronto();
            ConfiguracoesNovo.GravarParametro("idnExecutadoVerificacaoConfigNovo", false);
            // Cancelling leaves the flag false, so the next start shows the review again.
            var cancelada = Iniciar(Clicar<FAnalisaValoresConfiguracoesNovo>("Cancelar"), SemLogin);
            // Confirmar sets the flag, which the third start then honours.
            var confirmada = Iniciar(Clicar<FAnalisaValoresConfiguracoesNovo>("Confirmar"), SemLogin);
            // The first two starts reached login, so the flag is cleared before the start that
            // decides the assertion.
            viuLogin = false;
            var depois = Iniciar(SemLogin);
            Assert.True(Viu(cancelada, "FAnalisaValoresConfiguracoesNovo") && Viu(confirmada, "FAnalisaValoresConfiguracoesNovo"));
            Assert.False(Viu(depois, "FAnalisaValoresConfiguracoesNovo"), string.Join(" | ", depois));
            Assert.True(viuLogin);
        }

        /// <summary>
        /// Closes the licence dialog that follows a successful login, before the main window.
        /// </summary>
        static Resposta Liberacao => Clicar<FLiberacao>("Fechar");

        /// <summary>
        /// Matches any of the three main windows, runs the check, then closes the window so Main
        /// returns and Ui.Executar ends before its timeout.
        /// </summary>
        static Resposta JanelaPrincipal(Action<Form> ver) => new Resposta(f => f is VallaRel.FPrincipal || f is VallaRel.FPrincipal4 || f is VallaRel.FPrincipalNovo,
            f => { ver(f); f.Close(); });

        // a caixa operator: a new caixa (yesterday's closed) or the last one still open; pending OS edits cleared
        [Theory, InlineData(true), InlineData(false)]
        public void LoginAbreSessaoECaixa(bool abrirNovo)
        {
            Pronto();
            // Operator 1 becomes a caixa operator whose open caixa has id 1; the three pending
            // edits are two for operator 1 and one for operator 2.
            BancoTeste.Executar("UPDATE Operador SET idnOperadorCaixa = 1; INSERT INTO Caixa (data, sequencia, idOperador, idnFechado) VALUES (@p0, 1, 1, 0);"
                + "INSERT INTO OrdemServicoEdicao (idOperador) VALUES (1), (1), (2)", DateTime.Today.AddDays(-1));
            ConfiguracoesNovo.GravarParametro("idnAbrirNovoCaixaAutomaticamente", abrirNovo);
            // Each window takes the first unused matching answer: login, then the licence dialog,
            // then the main window.
            var vistos = Iniciar(Ui.Login(), Liberacao, JanelaPrincipal(f => { }));
            Assert.True(Viu(vistos, "FPrincipal: "), string.Join(" | ", vistos));
            Assert.Equal("admin", ConfiguracaoOperador.OperadorLogado.login);
            Assert.Equal(1, ConfiguracaoOperador.EmitenteLogado.id);
            Assert.Equal(1, ConfiguracaoOperador.OperadorConfiguracao.idOperador);
            // A new caixa gets an id other than 1; otherwise the open caixa 1 is reused.
            Assert.Equal(abrirNovo, ConfiguracaoOperador.CaixaLogado.id != 1);
            Assert.Equal(abrirNovo ? DateTime.Today : DateTime.Today.AddDays(-1), ConfiguracaoOperador.CaixaLogado.data);
            // Caixa 1 is closed only when a new one was opened.
            Assert.Equal(abrirNovo, Convert.ToBoolean(BancoTeste.Escalar("SELECT idnFechado FROM Caixa WHERE id = 1")));
            // Only the logged operator's pending edits are cleared; operator 2's row stays.
            Assert.Equal(0L, Convert.ToInt64(BancoTeste.Escalar("SELECT COUNT(*) FROM OrdemServicoEdicao WHERE idOperador = 1")));
            Assert.Equal(1L, Convert.ToInt64(BancoTeste.Escalar("SELECT COUNT(*) FROM OrdemServicoEdicao WHERE idOperador = 2")));
        }

        [Fact]
        public void LoginErradoRecusadoESemLoginEncerra()
        {
            Pronto();
            var vistos = Iniciar(Resposta.Tipo<ucLogin>(uc =>
            {
                var campos = Ui.Todos(uc).OfType<TextBox>().ToList();
                campos[0].Text = "admin";
                campos[1].Text = "errada";
                Ui.Clicar(uc, "Entrar");
                // Cancelar after the refusal ends the start with nobody logged in.
                Ui.Clicar(uc, "Cancelar");
            }), Liberacao, JanelaPrincipal(f => { }));
            Assert.Contains("Atenção: Login ou senha inválidos!", vistos);
            // Recriar cleared the session, so null shows the wrong password logged nobody in.
            Assert.Null(ConfiguracaoOperador.OperadorLogado);
            Assert.False(Viu(vistos, "FPrincipal") || Viu(vistos, "FLiberacao"), string.Join(" | ", vistos));
        }

        // nav bar of the default menu first, then tabs, else the classic window; each behind the licence dialog
        [Theory, InlineData(false, false, "FPrincipal"), InlineData(false, true, "FPrincipalNovo"), InlineData(true, true, "FPrincipal4")]
        public void JanelaPrincipalConformeConfiguracao(bool navBar, bool abas, string janela)
        {
            Pronto();
            // Only the default menu's flag changes; @p0 binds the bool.
            BancoTeste.Executar("UPDATE Menu SET idnUtilizaNavBar = @p0 WHERE idnPadrao = 1", navBar);
            ConfiguracoesNovo.GravarParametro("idnAbrirTelasEmAbas", abas);
            string aberta = null, menu = null;
            var vistos = Iniciar(Ui.Login(), Liberacao, JanelaPrincipal(f =>
            {
                aberta = f.GetType().Name;
                // The top-level menu texts joined in order, expected to be the same in all three
                // windows.
                menu = string.Join(",", f.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            }));
            Assert.Equal(janela, aberta);
            Assert.Equal("Cadastros,Movimentação,Fiscal,Caixa,Sistema", menu);
            // The licence dialog's entry must come before the main window's entry in the seen
            // list.
            Assert.True(vistos.FindIndex(v => v.StartsWith("FLiberacao")) < vistos.FindIndex(v => v.StartsWith(janela + ":")), string.Join(" | ", vistos));
        }

        // idle for Program.IdleTimer's interval, the main window closes by itself, without the backup question; mouse
        // input starts the count again
        [Fact]
        public void InatividadeFechaAJanelaPrincipal()
        {
            Pronto();
            // A unique temporary folder holds an empty updater and a Logs folder, what the backup
            // reminder looks for, so its absence after the idle close is meaningful.
            string atualizador = Path.Combine(Path.GetTempPath(), "inatividade_" + Guid.NewGuid().ToString("N"), "atualizadorNFeBasico.exe");
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(atualizador), "Logs"));
            File.WriteAllText(atualizador, "");
            ConfiguracoesNovo.GravarParametro("caminhoAtualizador", atualizador);
            // IdleTimer is a public static WinForms Timer shared by the whole process.
            var ocioso = (System.Windows.Forms.Timer)Programa.GetType("VallaRel.Program").GetField("IdleTimer").GetValue(null);
            int intervalo = ocioso.Interval;
            // Shortened to 1.5 s; the original interval comes back in the finally.
            ocioso.Interval = 1500;
            var aberta = new System.Diagnostics.Stopwatch();
            try
            {
                var vistos = Iniciar(Ui.Login(), Liberacao, new Resposta(f => f is VallaRel.FPrincipal, f =>
                {
                    // The stopwatch runs from when the main window is answered until Iniciar
                    // returns.
                    aberta.Start();
                    // Eight xdotool moves 400 ms apart, x alternating 300 and 310, give about 3.2
                    // s of mouse input; each should restart the 1.5 s count, so the close comes
                    // after roughly 4.7 s, inside the asserted 4 to 30 s.
                    new Thread(() =>
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            // WaitForExit keeps the moves in sequence and spaced by the sleep.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", $"mousemove {300 + i % 2 * 10} 300") { UseShellExecute = false }).WaitForExit();
                            Thread.Sleep(400);
                        }
                    }).Start();
                }));
                aberta.Stop();
                Assert.True(Viu(vistos, "FPrincipal: "), string.Join(" | ", vistos));
                Assert.False(Viu(vistos, "Backup do Sistema"), string.Join(" | ", vistos));
                // Under 4 s would mean the mouse input did not restart the count.
                Assert.InRange(aberta.ElapsedMilliseconds, 4000, 30000);
            }
            finally
            {
                // Restored because the timer is static and later tests start Program.Main again.
                ocioso.Interval = intervalo;
                // The idle close sets this flag; left set, later closes would skip their questions
                // as this one did.
                ConfiguracaoOperador.idnSolicitadoFechamentoPorInatividade = false;
            }
        }

        [Fact]
        public void DiagRegistraDesdeOInicio()
        {
            // Diag's private static log path.
            var arquivo = Programa.GetType("VallaRel.Diag").GetField("_logFile", BindingFlags.NonPublic | BindingFlags.Static);
            // Cleared so the start must pick a new file, which is the one read below.
            arquivo.SetValue(null, null);
            Conexoes();
            // An unreadable file ends the start right after its first steps.
            File.WriteAllText(FConfiguracaoBD.caminhoArquivoConexoes, "ilegível: o início termina logo");
            Iniciar();
            // The marker on the first line shows logging began at the start of Main, before the
            // connection file was read.
            Assert.Contains("=== DIAG START ===", File.ReadAllLines((string)arquivo.GetValue(null))[0]);
        }

        // a Shift key press or release sent through the X server to a window of this process (as a keyboard would)
        static class Tecla
        {
            [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr nome);
            [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
            [DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr d, IntPtr keysym);
            [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
            [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagar, IntPtr mascara, ref XKeyEvent e);
            /// <summary>
            /// Sequential layout in Xlib's XKeyEvent field order; resto adds 16 pointer-sized slots
            /// so the struct is at least as large as the XEvent union that XSendEvent reads.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            struct XKeyEvent
            {
                public int type; public IntPtr serial; public int send_event; public IntPtr display, window, root, subwindow, time;
                public int x, y, x_root, y_root; public uint state, keycode; public int same_screen;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public IntPtr[] resto;
            }

            /// <summary>
            /// Runs through Ui.Executar so the window lives on an STA thread with a message loop,
            /// like the program's own windows.
            /// </summary>
            public static void Shift(bool pressionada) => Ui.Executar(() =>
            {
                using (var f = new Form { Text = "Tecla", ShowInTaskbar = false })
                {
                    // Shown and pumped so its handle exists and its X window is mapped before the
                    // event targets it.
                    f.Show();
                    Application.DoEvents();
                    // A null name opens the display named by the DISPLAY environment variable.
                    IntPtr d = XOpenDisplay(IntPtr.Zero);
                    // Event types 2 and 3 are KeyPress and KeyRelease; state 1 on release is the
                    // Shift bit, since Shift is still down when its release is sent.
                    var e = new XKeyEvent { type = pressionada ? 2 : 3, display = d, window = f.Handle, root = XDefaultRootWindow(d), same_screen = 1,
                        keycode = XKeysymToKeycode(d, (IntPtr)0xffe1), state = pressionada ? 0u : 1u, resto = new IntPtr[16] };
                    // Masks 1 and 2 are KeyPressMask and KeyReleaseMask, matching the event type.
                    XSendEvent(d, f.Handle, false, (IntPtr)(pressionada ? 1 : 2), ref e);
                    XCloseDisplay(d);
                    // Pumps messages for up to 20 × 50 ms, about 1 s, until ModifierKeys is
                    // exactly Shift after a press, or anything else after a release.
                    for (int i = 0; i < 20 && (Control.ModifierKeys == Keys.Shift) != pressionada; i++) { Thread.Sleep(50); Application.DoEvents(); }
                }
            });
        }
    }
}
