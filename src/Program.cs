/*
 * Starts the desktop application. It sets up diagnostics and a splash screen, then deletes
 * selected native libraries and schema files from the program folder on a background task. Next it
 * runs a fixed chain of checks: choosing the database connection, loading selection tables,
 * requiring at least one emitente and one active operator (showing the registration screens when
 * either is missing), comparing the built-in version numbers with the newest database row, and
 * running a login. Most failures show a message and return from Main. Once a user is logged in, a
 * shared WinForms timer, restarted by a message filter on keyboard and mouse input, closes the
 * main window after a period with no input.
 */
using BancoDados;
using Cadastros;
using Cadastros.TelaLogin;
using Componentes;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.XtraSplashScreen;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quartz;
using Quartz.Impl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VallaRel
{
    static class Program
    {
        /// <summary>
        /// 1000 ms × 60 × 120 = 7,200,000 ms, that is, 120 minutes without keyboard or mouse input.
        /// </summary>
        const int IdleTimeoutMilliseconds = 1000 * 60 * 120;
    
        [STAThread]
        static void Main()
        {
            // Must come first: Diag.Init sets the WinForms unhandled-exception mode, which is only
            // allowed before any window, the splash included, is created.
            Diag.Init();
            // The splash covers the startup work. Later steps hide it around each dialog and show
            // it again afterwards.
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(SplashScreen1), false, false);
            Cadastros.PermissaoSupervisorHelper.Registrar();

            // Started without being awaited, so it runs on a thread-pool thread alongside the rest
            // of Main. Every error inside it is swallowed, so it can neither block nor stop
            // startup.
            Task.Run(() =>
            {
                try
                {
                    var baseDir = AppDomain.CurrentDomain.BaseDirectory;
                    
                    // Only files that exist are collected, so the delete loop below touches
                    // existing names only.
                    var arquivosFixos = new List<string>();

                    // ACBr
                    if (File.Exists(Path.Combine(baseDir, "ACBrNFSe64.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "ACBrNFSe64.dll"));

                    // OpenSSL
                    if (File.Exists(Path.Combine(baseDir, "libcrypto-1_1-x64.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libcrypto-1_1-x64.dll"));

                    if (File.Exists(Path.Combine(baseDir, "libexslt.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libexslt.dll"));

                    if (File.Exists(Path.Combine(baseDir, "libiconv.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libiconv.dll"));

                    if (File.Exists(Path.Combine(baseDir, "libssl-1_1-x64.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libssl-1_1-x64.dll"));

                    if (File.Exists(Path.Combine(baseDir, "libxml2.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libxml2.dll"));

                    if (File.Exists(Path.Combine(baseDir, "libxslt.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libxslt.dll"));

                    if (File.Exists(Path.Combine(baseDir, "libcrypto-1_1.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libcrypto-1_1.dll"));

                    if (File.Exists(Path.Combine(baseDir, "libssl-1_1.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "libssl-1_1.dll"));

                    if (File.Exists(Path.Combine(baseDir, "ACBrNFSe32.dll")))
                        arquivosFixos.Add(Path.Combine(baseDir, "ACBrNFSe32.dll"));

                    // Deleta DLLs fixas
                    foreach (var arquivo in arquivosFixos)
                    {
                        // Unlike the schema loop, this loop does not clear file attributes, so a
                        // read-only or locked DLL stays in place without any notice.
                        try { File.Delete(arquivo); } catch { /* falha silenciosa */
                        }
                    }
                    // Encontra todos os XSDs, exceto os que devem ser ignorados
                    var xsdFilesIgnore = new HashSet<string>
                    {
                        "cabecMsg_v1.00.xsd",
                        "dados_gnre_v1.00.xsd",
                        "dados_gnre_v2.00.xsd",
                        "lote_gnre_consulta_v1.00.xsd",
                        "lote_gnre_v1.00.xsd",
                        "lote_gnre_v2.00.xsd",
                        "tiposBasicoGNRE_v1.00.xsd",
                        "tiposBasicoGNRE_v2.00.xsd"
                    };

                    // Only the top level of the program folder is scanned. Names go through
                    // Path.GetFileName and the set's default case-sensitive comparer, so
                    // CabecMsg_v1.00.xsd, for example, would not match its entry and would be
                    // deleted.
                    var arquivosXsdParaDeletar = Directory.GetFiles(baseDir, "*.xsd", SearchOption.TopDirectoryOnly)
                        .Where(f => !xsdFilesIgnore.Contains(Path.GetFileName(f)))
                        .ToArray();

                    // Deleta XSDs
                    foreach (var arquivo in arquivosXsdParaDeletar)
                    {
                        try
                        {
                            // Clearing the attributes first lets File.Delete remove read-only
                            // files, which it otherwise refuses.
                            File.SetAttributes(arquivo, FileAttributes.Normal);
                            File.Delete(arquivo);
                        }
                        catch { /* falha silenciosa */ }
                    }
                }
                catch { /* Ignora erros no processo em segundo plano */
                }
            });

            DevExpress.UserSkins.BonusSkins.Register();
            // Applies to the whole process: every report script from here on runs in unrestricted
            // execution mode.
            DevExpress.XtraReports.Security.ScriptPermissionManager.GlobalInstance = new DevExpress.XtraReports.Security.ScriptPermissionManager(DevExpress.XtraReports.Security.ExecutionMode.Unrestricted);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DevExpress.XtraEditors.WindowsFormsSettings.EnableMdiFormSkins();
            // HTTP requests then send their body without first waiting for a 100-Continue reply;
            // this applies to service points created after this line.
            System.Net.ServicePointManager.Expect100Continue = false;

            // Formatting of numbers and dates, and UI resources, use pt-BR on this thread, which
            // is the one that runs every form.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt-BR");
            DevExpress.XtraSplashScreen.SplashScreenManager.HideImage();
        
            try
            {
                FConfiguracaoBD frm = new FConfiguracaoBD();
                frm.MinimizeBox = false;
                // Holding Shift at this point forces the connection dialog even when a single
                // entry would be chosen automatically.
                bool shiftPressionado = Control.ModifierKeys == Keys.Shift;
                if (shiftPressionado)
                    frm.ShowDialog();
                else
                {
                    // Zero entries, or more than one, open the dialog so the user can pick.
                    // Exactly one entry is continued without showing the dialog, so a single
                    // configured database starts straight away.
                    if (frm.cbSelBancoDados.Items.Count == 0)
                        frm.ShowDialog();
                    else
                    {
                        if (frm.cbSelBancoDados.Items.Count > 1)
                            frm.ShowDialog();
                        else if (frm.cbSelBancoDados.Items.Count == 1)
                            frm.Continuar();
                    }
                }
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(SplashScreen1), false, false);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception while building or showing the connection form ends startup. Only
                // the outer message and the first inner message are shown.
                MessageBox.Show("Erro na leitura do arquivo de conexão com o Banco de Dados.\r\nEntre em Contato com o Suporte para analise." +
                    "\r\n\r\nDetalhes: " + ex.Message + (ex.InnerException != null ? "\r\nInner: " + ex.InnerException.Message : string.Empty),
                     "Arquivo de Configuração", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            

            // One context serves every check below and stays open until the main window closes,
            // because Application.Run is called inside this using block.
            using (VallaRelOnlineEntities banco = new VallaRelOnlineEntities())
            {
                try
                {
                    // This first query also serves as the connection test. It collects the tabela
                    // of every selection row that has a nomeTela, and the same list goes to both
                    // selection grids.
                    List<string> tabelasPermiteBotao = banco.selecao.Where(c => c.nomeTela != null).Select(c => c.tabela).ToList();
                    tbSelecao.tabelasPermiteBotao = tabelasPermiteBotao;
                    Cadastros.Selecao.tbSelecao2.tabelasPermiteBotao = tabelasPermiteBotao;

                    //pré-carregar configurações
                    ConfiguracoesNovo.PreCarregarCacheAsync();
                }
                catch (Exception)
                {
                    // Shown for any exception from the block above, so query errors that have
                    // nothing to do with a stopped service also produce this message.
                    MessageBox.Show("O Serviço do Banco de Dados não foi iniciado.\r\nEntre em Contato com o Suporte para iniciar o Serviço.", "Erro ao Conectar com o Banco de Dados", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (Cadastros.Funcoes.isSystemRunningTS() || Cadastros.Funcoes.isSystemRunningWeb())
                {
                }

                // Not awaited: an exception it throws surfaces only later, through the
                // unobserved-task handler that Diag.Init attached.
                Task.Run(() => {
                    Funcoes.removePDFsPasta();
                });

                // Any asks the database for existence only, without loading rows.
                bool emitenteCadastrado = banco.emitente.Any();
                if (!emitenteCadastrado)
                {
                    MessageBox.Show("Este é o primeiro acesso do sistema, por favor cadastre o emitente a ser utilizado!", "Primeiro Acesso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    var cadEmitente = new Cadastros.ucCadEmitente { primeiroAcesso = true };
                    // ShowDialog blocks until the registration screen closes; only then is the
                    // table read again.
                    Funcoes.exibeUserControl(cadEmitente, true, true).ShowDialog();
                    List<emitente> emitentes = banco.emitente.ToList();
                    // ToList already queries the database. The StoreWins refresh also overwrites
                    // any emitente entities this context was already tracking with their stored
                    // values.
                    banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, emitentes);
                    if (emitentes.Count == 0)
                    {
                        MessageBox.Show("Nenhum emitente foi cadastrado, não será possível iniciar o sistema!",
                            "Atenção",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Before the message loop starts, Application.Exit only raises the exit
                        // events; the return is what actually leaves Main.
                        Application.Exit();
                        return;
                    }

                    Operador operador = banco.Operador.FirstOrDefault();
                    // Links the first operator, if there is one, to the first issuer and saves it
                    // through this context. With none, the operator screen below asks for one.
                    if (operador != null)
                    {
                        // The emptiness check above has already returned when no emitente existed,
                        // so FirstOrDefault finds a row here.
                        operador.idEmitente = banco.emitente.FirstOrDefault().id;
                        // Copies the operator's values onto the tracked entity with the same key
                        // in that entity set, so SaveChanges writes the new idEmitente.
                        banco.ApplyCurrentValues<Operador>(operador.EntityKey.EntitySetName, operador);
                        banco.SaveChanges();
                    }
                }
                // Active means idnBaixa is null or false; the first such row the query returns is
                // taken.
                Operador operadorSelecionado = banco.Operador.Where(c => c.idnBaixa == null || c.idnBaixa == false).FirstOrDefault();
                if (operadorSelecionado == null)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.HideImage();
                    MessageBox.Show("Nenhum Operador está ativo, cadastre ou ative algum na tela a seguir!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    var cadOperador = new Cadastros.ucConsOperador();
                    Funcoes.exibeUserControl(cadOperador, true, true).ShowDialog();
                    // Read again after the dialog closes, because the screen may have created or
                    // reactivated an operator.
                    operadorSelecionado = banco.Operador.Where(c => c.idnBaixa == null || c.idnBaixa == false).FirstOrDefault();
                    if (operadorSelecionado == null)
                    {
                        MessageBox.Show("Nenhum Operador está ativo, não será possível iniciar o sistema!",
                            "Atenção",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return;
                    }
                    else
                    {
                        DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(SplashScreen1), false, false);
                    }
                }

                // Built-in numbers compared with the versao row that has the highest id. The
                // version must match exactly, and the database revision may be lower than
                // revisaoSistema but not higher: with 841/2 in the database the check fails
                // because 2 > 1, while 841/0 passes. An empty versao table gives null, which never
                // equals versaoSistema and so counts as a mismatch.
                int versaoSistema = 841;
                int revisaoSistema = 1;

                #region Verifica as versões do sistema
                var versaoRevisaoDb = banco.versao.OrderByDescending(c => c.id).Select(c => new { c.versaoAtualizacao, c.revisao }).FirstOrDefault();
                int? versaoDatabase = versaoRevisaoDb?.versaoAtualizacao;
                int? revisaoVersaoDatabase = versaoRevisaoDb?.revisao;
             
                // While a process named devenv is running, a mismatch only shows a warning. With
                // no such process, a mismatch closes the splash, shows the message and exits.
                var processes = Process.GetProcessesByName("devenv");
                if (processes.Any() == false)
                {
                    if (versaoSistema != versaoDatabase || revisaoVersaoDatabase > revisaoSistema)
                    {
                        StringBuilder mensagem = new StringBuilder("");
                        mensagem.AppendLine("Os arquivos do sistema não estão de acordo com a versão do banco de dados. Versão do sistema: " + versaoSistema.ToString() + " - Versão do banco de dados: " + versaoDatabase.ToString());
                        mensagem.AppendLine("Revisão exigida: " + revisaoVersaoDatabase.ToString() + " - Versão da revisão do arquivo: " + revisaoSistema.ToString());
                        mensagem.AppendLine("");
                        mensagem.AppendLine("Verifique se os seus arquivos estão atualizados");
                        // CloseForm removes the splash for good, because startup ends in this
                        // branch.
                        SplashScreenManager.CloseForm();

                        MessageBox.Show(mensagem.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return;
                    }
                }
                else
                {
                    if (versaoSistema != versaoDatabase || revisaoVersaoDatabase > revisaoSistema)
                    {
                        StringBuilder mensagem = new StringBuilder("");
                        mensagem.AppendLine("Os arquivos do sistema não estão de acordo com a versão do banco de dados. Versão do sistema: " + versaoSistema.ToString() + " - Versão do banco de dados: " + versaoDatabase.ToString());
                        mensagem.AppendLine("Revisão exigida: " + revisaoVersaoDatabase.ToString() + " - Versão da revisão do arquivo: " + revisaoSistema.ToString());
                        mensagem.AppendLine("");
                        mensagem.AppendLine("Verifique se os seus arquivos estão atualizados");

                        // Startup continues after this message, so the splash is hidden only while
                        // it is shown.
                        DevExpress.XtraSplashScreen.SplashScreenManager.HideImage();
                        MessageBox.Show(mensagem.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(SplashScreen1), false, false);
                    }              
                }
                #endregion 


                #region Verifica a versão da ConfigurcaoNovo
                // The analysis form opens unless the parameter reads exactly true; a missing or
                // null value, read as bool?, also opens it.
                if (ConfiguracoesNovo.ValorParametro<bool?>("idnExecutadoVerificacaoConfigNovo") != true)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.HideImage();
                    FAnalisaValoresConfiguracoesNovo analisaValores = new FAnalisaValoresConfiguracoesNovo();
                    analisaValores.ShowDialog();
                    DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(SplashScreen1), false, false);
                }
                #endregion

                // Read here and used after login to choose the main window type.
                BancoDados.Menu menu = banco.Menu.Where(c => c.idnPadrao).FirstOrDefault();

                DevExpress.XtraSplashScreen.SplashScreenManager.HideImage();
                using (var ucLogin = new ucLogin())
                {
                    // Success is judged only by ConfiguracaoOperador.OperadorLogado afterwards; if
                    // it is null, startup ends without a message.
                    Funcoes.efetuarLogin(ucLogin);
                    if (ConfiguracaoOperador.OperadorLogado == null)
                    {
                        Application.Exit();
                        return;
                    }
                }
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(SplashScreen1), false, false);
                // The main window closes by itself after IdleTimeoutMilliseconds with no keyboard or mouse input.
                Application.AddMessageFilter(new FiltroInatividade());
                // A WinForms timer raises Tick on the UI thread, and only while a message loop is
                // pumping, so the countdown effectively runs inside Application.Run below.
                IdleTimer.Tick += IdleTimer_Tick;
                IdleTimer.Start();
                // The navigation-bar flag of the default menu wins first, then the tabbed-screens
                // parameter, otherwise the classic window opens. Application.Run blocks until that
                // window closes.
                if (menu.idnUtilizaNavBar == true)
                    Application.Run(new FPrincipal4());
                else if (ConfiguracoesNovo.ValorParametro<bool?>("idnAbrirTelasEmAbas") == true)
                    Application.Run(new FPrincipalNovo());
                else
                    Application.Run(new FPrincipal());
            }
        }

        private static void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
        }

        /// <summary>
        /// Created when the class is initialised, before Main runs, with the 7,200,000 ms interval
        /// from IdleTimeoutMilliseconds.
        /// </summary>
        public static System.Windows.Forms.Timer IdleTimer = new System.Windows.Forms.Timer { Interval = IdleTimeoutMilliseconds };

        // A close for inactivity skips the exit question and the backup prompt of the main window.
        private static void IdleTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps Tick from firing again while the window closes.
            IdleTimer.Stop();
            ConfiguracaoOperador.idnSolicitadoFechamentoPorInatividade = true;
            // Closes the first open window of any of the three main types; when none is open, the
            // null-conditional does nothing.
            Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FPrincipal || f is FPrincipal4 || f is FPrincipalNovo)?.Close();
        }

        // Keyboard and mouse messages start the inactivity count again.
        private class FiltroInatividade : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // 0x100–0x109 are the Win32 keyboard messages and 0x200–0x20E the mouse messages;
                // any of them restarts the countdown at the full interval.
                if ((m.Msg >= 0x100 && m.Msg <= 0x109) || (m.Msg >= 0x200 && m.Msg <= 0x20E))
                {
                    IdleTimer.Stop();
                    // Stop before Start is what resets the count, because Start on a timer that is
                    // already running leaves its elapsed time unchanged.
                    IdleTimer.Start();
                }
                // Returning false passes every message on to its control; the filter only
                // observes.
                return false;
            }
        }

    }
}
