// The three main windows: activity panel, menu and status-bar commands, fiscal printer menu,
// shortcut keys, alerts, fiscal document printing and closing. Each test logs in, creates the window as
// Program.Main does and drives its own handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BancoDados;
using Cadastros;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using VallaRel;
using Xunit;

namespace Tests
{
    public class JanelasComandosTests
    {
        const string Cad = ", Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";

        // the layout view lists the newest 20 activities (all operators for an administrator, the
        // operator's own otherwise), its button shows the details, "Consultar Atividades" opens its screen, and
        // closing the panel can turn it off for the operator
        [Theory]
        [InlineData(typeof(FPrincipal))]
        [InlineData(typeof(FPrincipalNovo))]
        public void PainelDeAtividades(Type tipo)
        {
            var vistos = NaJanela(tipo, () =>
            {
                for (int i = 0; i < 25; i++)
                    BancoTeste.Executar("INSERT INTO RegistroAtividades (idOperador, dscOperador, dataHora, descricaoAbreviada, observacao) VALUES (1, 'ADMIN', @p0, @p1, @p2)",
                        DateTime.Now.AddMinutes(-i - 1), "Atividade " + i, "Detalhe " + i);
                BancoTeste.Executar("INSERT INTO RegistroAtividades (idOperador, dscOperador, dataHora, descricaoAbreviada) VALUES (2, 'OUTRO', @p0, 'Do outro')", DateTime.Now);
                BancoTeste.Executar("INSERT INTO OperadorConfiguracoes (idOperador) VALUES (1)");
            }, j =>
            {
                var grade = Campo<DataGridView>(j, "gcAtividades");
                Func<List<string>> atividades = () =>
                {
                    grade.DataSource = null;
                    Chamar(j, "tmAtividadesOperador_Tick", null, EventArgs.Empty);
                    Esperar(() => grade.Rows.Count > 0);
                    return grade.Rows.Cast<DataGridViewRow>().Select(r => (r.DataBoundItem as RegistroAtividades).descricaoAbreviada).ToList();
                };
                var lista = atividades();
                Assert.Equal(new[] { "Do outro", "Atividade 0" }, lista.Take(2));
                Assert.Equal(20, lista.Count);
                Assert.Equal("OUTRO", grade.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == "dscOperador").Value);

                int botao = grade.Columns.OfType<DataGridViewButtonColumn>().Single().Index;
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grade, new object[] { new DataGridViewCellEventArgs(botao, 1) });

                Assert.Equal(new[] { "ucConsRegistroAtividades" + (tipo == typeof(FPrincipal) ? "*" : "") + ": Consultar Atividades" },
                    Novas(j, () => Clicar(Campo<Control>(j, "simpleButton1"))).Select(SemNumero));

                ConfiguracaoOperador.OperadorLogado.idnAdministrador = false;
                Assert.DoesNotContain("Do outro", atividades());

                // closing the panel with Yes keeps it off for the operator
                var painel = Campo<DockPanel>(j, tipo == typeof(FPrincipal) ? "dockPanel1" : "dockAtividades");
                Chamar(painel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, painel.Width - 8, 8, 0));
                Assert.False(Campo<System.Windows.Forms.Timer>(j, "tmAtividadesOperador").Enabled);
                Assert.True(ConfiguracaoOperador.idnNaoExibirPainelAtividadesOperador);
            }, Resposta.Titulo("Desativar Painel?", f => Botao(f, "Yes")));
            Assert.Contains("Detalhes da Atividade: Detalhe 0", vistos);
            Assert.Equal(true, BancoTeste.Escalar("SELECT idnNaoExibirPainelAtividadesOperador FROM OperadorConfiguracoes"));
        }

        // Ctrl/Alt + letter opens the screen of Telas with those keys, Ctrl+F1 the stock lookup, Ctrl+F2 the
        // fiscal documents, Ctrl+Shift+Alt+O the list of the screens of Cadastros.dll and then the one chosen
        [Theory]
        [InlineData(typeof(FPrincipal), "FSelecaoProdutos*: Seleção de Produtos")]
        [InlineData(typeof(FPrincipalNovo), "FSelecaoProdutos: Seleção de Produtos")]
        [InlineData(typeof(FPrincipal4), "FSelecao*: Seleção - produto")]
        public void TeclasDeAtalho(Type tipo, string consultaEstoque)
        {
            var abertas = new List<string>();
            NaJanela(tipo, () =>
            {
                BancoTeste.Executar("INSERT INTO Telas (controle, descricao, teclaAtalho1, teclaAtalho2) VALUES (@p0, 'Parceiros pelo atalho', 'CTRL', 'P'), (@p1, 'Faturas pelo atalho', 'ALT', 'F')",
                    "Cadastros.ucConsParceiro2" + Cad, "Cadastros.ucConsFaturas" + Cad);
            }, j =>
            {
                foreach (var k in new[] { Keys.Control | Keys.P, Keys.Alt | Keys.F, Keys.Control | Keys.F1, Keys.Control | Keys.F2, Keys.Control | Keys.Shift | Keys.Alt | Keys.O })
                    abertas.Add(string.Join(" + ", Novas(j, () => Tecla(j, k), Resposta.Tipo<ucControles>(uc =>
                    {
                        uc.dgvPesquisar.CurrentCell = uc.dgvPesquisar.Rows.Cast<DataGridViewRow>().First(r => ((Type)r.DataBoundItem).FullName == "Cadastros.ucConsEstoqueMinimo").Cells[0];
                        Ui.Clicar(uc, "OK");
                    })).Select(SemNumero)));
            });
            string filha = tipo == typeof(FPrincipalNovo) ? "" : "*";
            Assert.Equal(new[] { "ucConsParceiro2" + filha + ": Parceiros pelo atalho", "ucConsFaturas" + filha + ": Faturas pelo atalho", consultaEstoque,
                "ucConsDocumentosFiscais: Consultar Documentos", "ucControles: Controles + ucConsEstoqueMinimo" + filha + ": " + (filha == "" ? "Nova Aba" : "") }, abertas);
        }

        // the rules the shortcut keys rest on: the modifier must be exactly Ctrl or Alt; digits count only in
        // FPrincipalNovo; the old selection screen when idnUtilizarTelaSelecaoAntiga is on (FPrincipal4 always uses it)
        [Theory]
        [InlineData(typeof(FPrincipal), "|", "FSelecao")]
        [InlineData(typeof(FPrincipalNovo), "|ucConsPedido", "FSelecao")]
        public void TeclasDeAtalhoRegras(Type tipo, string esperado, string selecaoAntiga)
        {
            var abertas = new List<string>();
            NaJanela(tipo, () =>
            {
                BancoTeste.Executar("INSERT INTO Telas (controle, descricao, teclaAtalho1, teclaAtalho2) VALUES (@p0, 'Parceiros', 'CTRL', 'P'), (@p1, 'Pedidos', 'CTRL', '3')",
                    "Cadastros.ucConsParceiro2" + Cad, "Cadastros.ucConsPedido" + Cad);
                ConfiguracoesNovo.GravarParametro("idnUtilizarTelaSelecaoAntiga", true);
            }, j =>
            {
                foreach (var k in new[] { Keys.Control | Keys.Shift | Keys.P, Keys.Control | Keys.D3, Keys.Control | Keys.F1 })
                    abertas.Add(string.Join(" + ", Novas(j, () => Tecla(j, k)).Select(d => d.Split(':')[0].TrimEnd('*'))));
            });
            Assert.Equal(esperado + "|" + selecaoAntiga, string.Join("|", abertas));
        }

        // a click on an alert opens the screen in its tag (a child window, or a tab in FPrincipalNovo)
        // and closes the alert; each window's rule on which closes an alert may make
        [Theory]
        [InlineData(typeof(FPrincipal), "HyperlinkClick")]
        [InlineData(typeof(FPrincipalNovo), "UserClosing")]
        [InlineData(typeof(FPrincipal4), "HyperlinkClick")]
        public void AvisoClicadoAbreATela(Type tipo, string fechamentosAceitos)
        {
            NaJanela(tipo, () =>
            {
                BancoTeste.Executar("INSERT INTO parceiro (dataNascimento) VALUES (@p0), (@p1)", DateTime.Today.AddYears(-30), DateTime.Today.AddYears(-41));
                BancoTeste.Executar("INSERT INTO OperadorConfiguracoes (idOperador, idnExibeAniversariantesInicializacao) VALUES (1, 1)");
            }, j =>
            {
                var alerta = Alertas(j).Single();
                Assert.Equal("2 Parceiros estão de aniversário hoje", alerta.AlertInfo.Text);
                var novas = Novas(j, () => Clicar(Ui.Todos(alerta).OfType<Label>().First(l => l.Cursor == Cursors.Hand))).Select(SemNumero);
                Assert.Equal(new[] { "ucConsAniversariantes" + (tipo == typeof(FPrincipalNovo) ? "" : "*") + ": Aniversariantes" }, novas);
                Assert.Empty(Alertas(j));

                var aceitos = Enum.GetValues(typeof(AlertFormCloseReason)).Cast<AlertFormCloseReason>().Where(m =>
                {
                    var e = new AlertFormClosingEventArgs(null, m);
                    Chamar(j, "acPrincipal_FormClosing", null, e);
                    return !e.Cancel;
                });
                Assert.Equal(fechamentosAceitos, string.Join(",", aceitos));
            });
        }

        // the stock-below-minimum notice and the generic notification raised by the background jobs, hiding
        // and showing every alert, and the screen restriction checked before an alert opens its screen
        [Theory]
        [InlineData(typeof(FPrincipal))]
        [InlineData(typeof(FPrincipalNovo))]
        public void NotificacoesEVisibilidadeDosAvisos(Type tipo)
        {
            var vistos = NaJanela(tipo, () => BancoTeste.Executar("INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (7, 1, 1)"), j =>
            {
                Task.Run(() =>
                {
                    ConfiguracaoOperador.OnExibirAvisoEstoqueAbaixoMinimo(new AvisoEstoqueAbaixoMinimoEA { Quantidade = 3, IdFilial = 1 });
                    ConfiguracaoOperador.OnavisoNotificacao(new AvisoNotificacaoEA { titulo = "Boletos", mensagem = "2 boletos retornaram", color = System.Drawing.Color.Blue, tela = new ucConsPedido() });
                    ConfiguracaoOperador.OnavisoNotificacao(new AvisoNotificacaoEA { titulo = "Aviso", mensagem = "Só texto", color = System.Drawing.Color.Black });
                });
                Esperar(() => Alertas(j).Count == 3);
                Assert.Equal(new[] { "<b>Estoque Abaixo do Mínimo</b>: 3 Produtos estão com a quantidade em Estoque abaixo da Mínima! [Filial: 1] (Clique para Consultar!)",
                    "<b>Boletos</b>: 2 boletos retornaram (Clique para Visualizar)", "<b>Aviso</b>: Só texto ()" },
                    Alertas(j).Select(a => a.AlertInfo.Caption + ": " + a.AlertInfo.Text + " (" + a.AlertInfo.HotTrackedText + ")"));
                Assert.IsType<ucConsEstoqueMinimo>(Alertas(j)[0].AlertInfo.Tag);

                ConfiguracaoOperador.OnAvisosVisibilidade(EventArgs.Empty, false);
                Assert.All(Alertas(j), a => Assert.False(a.Visible));
                ConfiguracaoOperador.OnAvisosVisibilidade(EventArgs.Empty, true);
                Assert.All(Alertas(j), a => Assert.True(a.Visible));

                Func<int, List<string>> clicar = i => Novas(j, () => Clicar(Ui.Todos(Alertas(j)[i]).OfType<Label>().First(l => l.Cursor == Cursors.Hand)));
                Assert.Empty(clicar(2));
                Assert.Empty(clicar(1));
                Assert.Equal(new[] { "ucConsEstoqueMinimo" + (tipo == typeof(FPrincipal) ? "*" : "") + ": Estoque Abaixo do Mínimo" }, clicar(0));
                // FPrincipalNovo's rule keeps the refused alert (it closes it by code, not as the user)
                Assert.Equal((tipo == typeof(FPrincipalNovo) ? "<b>Boletos</b>," : "") + "<b>Aviso</b>", string.Join(",", Alertas(j).Select(a => a.AlertInfo.Caption)));
            });
            Assert.Contains("Atenção: Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", vistos);
        }

        // ImpressaoDocumentoFiscal prints an authorized document (status 100 or 150) with the layout its
        // flags choose, through the report stand-in; an NFS-e goes by its standard, the emitente, the layout
        // parameter, its stored link or the ACBr component; the export method writes the PDF instead
        [Theory]
        [InlineData(typeof(FPrincipal))]
        [InlineData(typeof(FPrincipalNovo))]
        public void ImpressaoDoDocumentoFiscal(Type tipo)
        {
            // the stored link: a program of this machine, so that the shell can open it here; it records each opening
            string abridor = Programa("abrir.sh", "echo \"$0\" >> \"$(dirname \"$0\")/abertos.txt\"");

            var notas = new Dictionary<string, int>();
            var impressos = new List<string>();
            NaJanela(tipo, () =>
            {
                BancoTeste.Executar("INSERT INTO emitente (razaosocial, cnpj, idnUtilizarLayoutNacional, padraoNFSe, indVersaoAbrasfACBr) VALUES ('Nacional', '99888777000166', 1, NULL, NULL), ('ACBr', '55444333000122', 0, 'ISSNET', '2.04')");
                BancoTeste.Executar("INSERT INTO nfEmitente (idEmitente, cnpj) VALUES (1, '11222333000181'), (2, '99888777000166'), (3, '55444333000122')");
                Func<string, int, string, string, int, int> nota = (flag, cstat, padrao, link, nfEmitente) => Convert.ToInt32(BancoTeste.Escalar(
                    "INSERT INTO notafiscal (idNfEmitente, " + flag + ", nfeCstat, NFSePadrao, NFSeLink, numero, serie, nfeTpAmb) VALUES (@p0, 1, @p1, @p2, @p3, 10, '1', 2); SELECT LAST_INSERT_ID()",
                    nfEmitente, cstat, padrao, link));
                notas["NF-e"] = nota("idnEmiteNF", 100, null, null, 1);
                notas["NF-e rejeitada"] = nota("idnEmiteNF", 204, null, null, 1);
                notas["NFC-e"] = nota("idnEmiteNFCe", 150, null, null, 1);
                notas["CT-e"] = nota("idnEmiteCte", 100, null, null, 1);
                notas["CT-e OS"] = nota("idnEmiteCTeOS", 100, null, null, 1);
                notas["MDF-e"] = nota("idnEmiteMDFe", 100, null, null, 1);
                notas["NFS-e FINTEL"] = nota("idnEmiteNFSe", 100, "FINTEL", null, 1);
                notas["NFS-e NACIONAL"] = nota("idnEmiteNFSe", 100, "NACIONAL", null, 1);
                notas["NFS-e emitente nacional"] = nota("idnEmiteNFSe", 100, "ABRASF", null, 2);
                notas["NFS-e link"] = nota("idnEmiteNFSe", 100, "GINFES", abridor, 1);
                notas["NFS-e BETHA"] = nota("idnEmiteNFSe", 100, "BETHA", abridor, 1);
                notas["NFS-e ACBr"] = nota("idnEmiteNFSe", 100, "ACBr", null, 3);
                notas["NFS-e layout próprio"] = nota("idnEmiteNFSe", 100, "ABRASF", null, 1);
                notas["NF-e exportada"] = nota("idnEmiteNF", 100, null, null, 1);
            }, j =>
            {
                foreach (var n in notas)
                {
                    if (n.Key == "NFS-e layout próprio") ConfiguracoesNovo.GravarParametro("idnUtilizarLayoutNFSeDrarazo", true);
                    if (n.Key == "NF-e exportada") ConfiguracaoOperador.OperadorConfiguracao.indMetodoImpressao = "PDF";
                    impressos.Add(n.Key + " = " + string.Join(" + ", Novas(j, () => ConfiguracaoOperador.OnImpressaoDocumentoFiscal(EventArgs.Empty, n.Value))));
                }
            });
            Thread.Sleep(300);
            Assert.Equal(new[] { "NF-e = Form: DANFE", "NF-e rejeitada = ", "NFC-e = Form: DANFENFCe", "CT-e = Form: DACTE", "CT-e OS = Form: DACTEOS",
                "MDF-e = Form: DAMDFE", "NFS-e FINTEL = Form: DANFSe", "NFS-e NACIONAL = Form: DANFSeNacional", "NFS-e emitente nacional = Form: DANFSeNacional",
                "NFS-e link = ", "NFS-e BETHA = ", "NFS-e ACBr = ", "NFS-e layout próprio = Form: DANFSeProprio", "NF-e exportada = " }, impressos);
            Assert.Equal(new[] { abridor, abridor }, File.ReadAllLines(Path.Combine(Path.GetDirectoryName(abridor), "abertos.txt")));
            var impressas = notas.Where(n => Convert.ToBoolean(BancoTeste.Escalar("SELECT COALESCE(idnImpresso, 0) FROM notafiscal WHERE id = @p0", n.Value))).Select(n => n.Key);
            Assert.Equal(notas.Keys.Except(new[] { "NF-e rejeitada", "NFS-e link", "NFS-e BETHA" }), impressas);
        }

        // closing asks for confirmation while other screens are open (No keeps the window), then offers
        // the backup, whose Yes starts the configured updater
        [Theory]
        [InlineData(typeof(FPrincipal))]
        [InlineData(typeof(FPrincipalNovo))]
        [InlineData(typeof(FPrincipal4))]
        public void FechamentoLembraOBackup(Type tipo)
        {
            string atualizador = Atualizador();
            var vistos = NaJanela(tipo, () => ConfiguracoesNovo.GravarParametro("caminhoAtualizador", atualizador), j =>
            {
                Chamar(j, tipo == typeof(FPrincipal4) ? "configuraçõesGeraisToolStripMenuItem_Click" : "simpleButton1_Click", null, EventArgs.Empty);
                Fechar(j, atualizador);
                Assert.False(j.IsDisposed);
                Fechar(j, atualizador);
                Assert.True(j.IsDisposed);
            }, Resposta.Titulo("Fechar Sistema?", f => Botao(f, "No")), Resposta.Titulo("Fechar Sistema?", f => Botao(f, "Yes")),
               Resposta.Titulo("Backup do Sistema", f => Botao(f, "Yes")));
            Assert.Equal(new[] { "Fechar Sistema?", "Fechar Sistema?", "Backup do Sistema" }, vistos.Where(v => v.Contains("?:") || v.StartsWith("Backup")).Select(v => v.Split(':')[0]));
            string executado = Path.Combine(Path.GetDirectoryName(atualizador), "executado.txt");
            Esperar(() => File.Exists(executado));
            Assert.Equal("/naominimizar", File.ReadAllText(executado).Trim());
        }

        // ---- shared setup ----

        // A fresh database with an emitente, a login as admin, and the main window created after it as Program.Main
        // does (FPrincipal4 for a NavBar menu, FPrincipalNovo when screens open in tabs), its licence dialog closed;
        // acao runs on the shown window, which is then closed for inactivity (no questions) unless acao closed it.
        private static List<string> NaJanela(Type tipo, Action preparar, Action<Form> acao, params Resposta[] respostas)
        {
            BancoTeste.Recriar();
            foreach (var f in typeof(ConfiguracaoOperador).GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                f.SetValue(null, null);
            BancoTeste.Executar("INSERT INTO emitente (razaosocial, fantasia, cnpj) VALUES ('Empresa Teste', 'EMPRESA', '11222333000181')");
            if (tipo == typeof(FPrincipal4)) BancoTeste.Executar("UPDATE Menu SET idnUtilizaNavBar = 1");
            if (tipo == typeof(FPrincipalNovo)) ConfiguracoesNovo.GravarParametro("idnAbrirTelasEmAbas", true);
            preparar?.Invoke();
            return Ui.Executar(() =>
            {
                var antes = Application.OpenForms.Cast<Form>().ToList();
                VallaRel.Funcoes.efetuarLogin(new Cadastros.TelaLogin.ucLogin());
                var j = (Form)Activator.CreateInstance(tipo);
                try
                {
                    j.Show();
                    Application.DoEvents();
                    acao(j);
                    Application.DoEvents();
                }
                finally
                {
                    ConfiguracaoOperador.idnSolicitadoFechamentoPorInatividade = true;
                    if (!j.IsDisposed) j.Close();
                    foreach (var f in Application.OpenForms.Cast<Form>().Except(antes).ToList()) f.Dispose();
                    ConfiguracaoOperador.idnSolicitadoFechamentoPorInatividade = false;
                }
            }, new[] { Ui.Login(), Resposta.Tipo<FLiberacao>(f => f.Close()) }.Concat(respostas).ToArray());
        }

        // What comando opens on the window's thread: new windows (modal or not; closed after being described as
        // "ScreenType[* when a child window]: title") and new tabs. Message boxes are left to Ui.Executar.
        private static List<string> Novas(Form j, Action comando, params Resposta[] respostas)
        {
            var antes = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var dock = j.GetType().GetField("dockManager1", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(j) as DockManager;
            var abas = dock?.Panels.ToList() ?? new List<DockPanel>();
            var vistas = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 40 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => !antes.Contains(f) && f.Visible && !Ui.Embutida(f) && !(f is AlertForm) && f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) == null).ToList())
                {
                    antes.Add(f);
                    vistas.Add(Descrever(f));
                    var r = respostas.FirstOrDefault(x => x.Quando(f));
                    if (r != null) r.Acao(f);
                    else f.Close();
                }
            };
            timer.Start();
            try
            {
                comando();
                var fim = DateTime.Now.AddMilliseconds(400);
                while (DateTime.Now < fim) { Application.DoEvents(); Thread.Sleep(10); }
            }
            finally { timer.Dispose(); }
            foreach (var p in dock?.Panels.Except(abas).ToList() ?? new List<DockPanel>())
            {
                vistas.Add(Descrever(p));
                dock.RemovePanel(p);
            }
            return vistas;
        }

        private static string Descrever(Control c)
        {
            Control tela = c.GetType() == typeof(Form) || c is DockPanel ? Ui.Todos(c).OfType<UserControl>().FirstOrDefault() ?? c : c;
            return tela.GetType().Name + ((c as Form)?.MdiParent != null ? "*" : "") + ": " + c.Text;
        }

        // the numbers the windows give their open screens: "2 - Consultar Atividades" (a tab), "Parceiros(1)" (FPrincipal4)
        private static string SemNumero(string d) => Regex.Replace(Regex.Replace(d, @": \d+ - ", ": "), @"\(\d+\)$", "");

        private static List<AlertForm> Alertas(Form j) => Campo<AlertControl>(j, "acPrincipal").AlertFormList.ToList();

        private static T Campo<T>(object alvo, string nome) => (T)alvo.GetType().GetField(nome, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alvo);

        private static object Chamar(object alvo, string metodo, params object[] args)
        {
            try { return alvo.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(alvo, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        private static void Clicar(Control c) => Chamar(c, "OnClick", EventArgs.Empty);

        private static void Tecla(Form j, Keys k) => Chamar(j, "OnKeyDown", new KeyEventArgs(k));

        private static void Botao(Form caixa, string texto) => Ui.Todos(caixa).OfType<Button>().First(b => b.Text.Replace("&", "") == texto).PerformClick();

        private static void Esperar(Func<bool> condicao)
        {
            var fim = DateTime.Now.AddSeconds(15);
            while (!condicao() && DateTime.Now < fim) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(condicao());
        }

        // The updater stand-in: a program that records its arguments, with the Logs folder the reminder looks for.
        private static string Atualizador()
        {
            string arquivo = Programa("atualizadorNFeBasico.exe", "echo \"$@\" > \"$(dirname \"$0\")/executado.txt\"");
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(arquivo), "Logs"));
            return arquivo;
        }

        // A shell program in a new temporary folder.
        private static string Programa(string nome, string comando)
        {
            string pasta = Path.Combine(Path.GetTempPath(), "programa_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            string arquivo = Path.Combine(pasta, nome);
            File.WriteAllText(arquivo, "#!/bin/sh\n" + comando + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + arquivo).WaitForExit();
            return arquivo;
        }

        // Closes the window from the updater's folder: on Mono a relative program name (the updater is started
        // by its file name, with WorkingDirectory set) is looked up in the current directory.
        private static void Fechar(Form j, string atualizador)
        {
            string atual = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(atualizador);
            try { j.Close(); }
            finally { Environment.CurrentDirectory = atual; }
        }
    }
}
