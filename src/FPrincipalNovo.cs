/*
 * Main window of the application. The constructor checks the licence and the machine, and arms a
 * one-shot 30 second timer whose tick starts the first background checks and the Quartz jobs. Load
 * stores this form, its document manager and its dock manager in the static
 * BancoDados.ConfiguracaoOperador, subscribes to that class's events, and builds the menu, the
 * shortcut bar, the wallpaper, the theme and the agenda. Most periodic checks follow the same
 * cycle: a Windows Forms timer tick disables the timer and starts a BackgroundWorker, and the
 * worker's completion handler shows an acPrincipal alert and turns the timer back on. Clicking an
 * alert opens the user control attached to it as a tabbed document. The logged operator, the
 * filial, the cash register and the operator settings are all read from ConfiguracaoOperador.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using Cadastros;
using BancoDados;
using DevExpress.XtraEditors;
using System.Data;
using Funcoes = Cadastros.Funcoes;
using Quartz;
using Quartz.Impl;
using VallaRel.Quartz;
using Componentes;
using Componentes.Controles.Geral;
using DevExpress.Utils;
using System.Web;
using Newtonsoft.Json;
using DevExpress.XtraBars.Alerter;
using MailKit.Net.Pop3;
using System.Configuration;
using Cadastros.TelaLogin;
using DevExpress.XtraGrid.Views.Layout;
using System.IO;
using DevExpress.XtraEditors.Repository;
using DevExpressStartupCleanup;

namespace VallaRel
{
    public partial class FPrincipalNovo : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Context that owns the AgendaCompromissos entities bound to schedulerStorage1.
        /// carregaDataSourceAgenda replaces it on every reload, and
        /// schedulerStorage1_AppointmentsChanged saves through it. Edits can therefore only be
        /// saved for entities loaded by the latest reload.
        /// </summary>
        BancoDados.VallaRelOnlineEntities dbAgenda;
        public int idParceiro = 0;

        /// <summary>
        /// One-shot timer for the deferred startup work. atualizaDadosOperador also reads its
        /// Enabled flag: once the flag is false, the first cobrança check has already been started.
        /// </summary>
        private Timer tmInicializarMetodos;
        private Timer tmHabilitaImpressaoNotas;
        private Timer tmMonitorarServidor;
        /// <summary>
        /// Created only when the idnHabilitarModoDebug parameter is on, so it stays null otherwise.
        /// Its handlers are attached only in that same case.
        /// </summary>
        private Timer tmModoDebug;

        // Evitar notificações repetidas e múltiplos execuções concorrentes de métodos
        private bool notificadoCobranca = false;
        private bool notificadoServidor = false;

        BancoDados.AutorizacaoSupervisor autorizacao;

        /// <summary>
        /// Built with the form, but its DoWork and RunWorkerCompleted handlers are attached only in
        /// tmInicializarMetodos_Tick, and only when debug mode is enabled.
        /// </summary>
        BackgroundWorker bwModoDebug = new BackgroundWorker();

        /// <summary>
        /// Runs before the form is shown. The licence dialogs, the timer setup and the
        /// single-instance print check all happen here, and the splash screen closes only at the
        /// end.
        /// </summary>
        public FPrincipalNovo()
        {
            // Must come first, because the steps below read and change fields that the designer
            // creates, such as tmImpressaoDoctos. The designer also starts that timer already
            // enabled.
            InitializeComponent();

            // Both liberação dialogs are modal. The constructor continues once they close,
            // whatever their outcome; it does not check their result again.
            if (!Funcoes.sistemaLiberado())
                new FLiberacao().ShowDialog();

            if (!Funcoes.computadorLiberado())
            {
                MessageBox.Show("Este Computador não possui liberação para acessar o Sistema. Entre em contato com o suporte!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                new FLiberacaoMaquina().ShowDialog();
            }


            // Gives the form and the database 30 seconds after construction before the heavier
            // startup checks run. The tick handler disables the timer on its first run, so it
            // fires only once.
            tmInicializarMetodos = new Timer();
            tmInicializarMetodos.Tick += tmInicializarMetodos_Tick;
            tmInicializarMetodos.Interval = 30000; // 30 s
            tmInicializarMetodos.Enabled = true;


            try
            {
                // The relative path is resolved against the process's current directory. If
                // loading the icon fails for any reason, the icon from the designer stays in
                // place.
                this.Icon = new System.Drawing.Icon("Resources\\iconeVallaRel2.ico");
            }
            catch (Exception)
            { }


            //Se for ambiente de TS e Web server não pode ser executado
            if (!Cadastros.Funcoes.isSystemRunningTS() && !Cadastros.Funcoes.isSystemRunningWeb())
            {

                // Counts the running VallaRel processes. With two or more, this copy stops polling
                // for documents to print, so on a normal desktop only the first copy started
                // prints queued documents. Terminal-server and web sessions skip this check and
                // each of them polls.
                int countInstances = Funcoes.IsProcessOpen("VallaRel");

                if (countInstances > 1)
                {
                    this.tmImpressaoDoctos.Enabled = false;
                }

            }

            // Closed last, so the splash screen stays up while the liberação dialogs and the timer
            // setup run.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

        }

        /// <summary>
        /// Looks for a running TryNFE process whose executable sits in the Servidor folder, and
        /// starts TryNFe.exe from that folder when none is found. Any exception is swallowed, so a
        /// failed check just waits for the next tick.
        /// </summary>
        private void TmMonitorarServidor_Tick(object sender, EventArgs e)
        {
            try
            {
                //SE NÃO FOR AMBIENTE TS E NÃO FOR AMBIENTE WEB
                if (!SystemInformation.TerminalServerSession && !Cadastros.Funcoes.isSystemRunningWeb())
                {
                    // The server executable is expected in a "Servidor" folder beside the
                    // application folder. For an exe in C:\A\App\VallaRel.exe that is
                    // C:\A\Servidor\TryNFe.exe.
                    var caminhoBase = Directory.GetParent(Path.GetDirectoryName(Application.ExecutablePath));

                    var caminhoServidor = caminhoBase + @"\Servidor\TryNFe.exe";

                    if (File.Exists(caminhoServidor))
                    {
                        // A process counts only when both its name and its executable folder
                        // match, so a server started from another installation folder does not
                        // prevent this one from starting.
                        var processes = Process.GetProcesses().Where(c => c.ProcessName == "TryNFE" && Path.GetDirectoryName(c.MainModule.FileName) == Path.GetDirectoryName(caminhoServidor));
                        if (processes.Count() == 0)
                        {
                            Process proc = new Process();
                            var info = new ProcessStartInfo();
                            info.WorkingDirectory = Path.GetDirectoryName(caminhoServidor);
                            info.FileName = "TryNFe.exe";

                            proc.StartInfo = info;
                            proc.Start();
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Counterpart of the constructor's multi-instance check: once this is the only VallaRel
        /// process left, it turns document printing back on and stops itself.
        /// </summary>
        private void tmHabilitaImpressaoNotas_Tick(object sender, EventArgs e)
        {
            int countInstances = Funcoes.IsProcessOpen("VallaRel");
            if (countInstances == 1)
            {
                this.tmImpressaoDoctos.Enabled = true;
                this.tmHabilitaImpressaoNotas.Enabled = false;
            }
        }
        /// <summary>
        /// Deferred startup, run once on the UI thread. Steps that run synchronously hold back
        /// everything after them; lembreteGeracaoArquivosContador, for example, may open a modal
        /// dialog. The scheduler methods are async void, so each one returns at its first await and
        /// finishes its setup later on the UI thread, without this method waiting for it.
        /// </summary>
        private void tmInicializarMetodos_Tick(object sender, EventArgs e)
        {
            // Executa uma vez e desabilita
            tmInicializarMetodos.Enabled = false;

            // Primeiro executamos a busca de cobranças
            bwCobrancas.RunWorkerAsync();

            // Runs the pending-notes check once. Its completion handler then re-arms
            // tmDctosPendentes every 5 minutes while the flag stays off.
            if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro)
                bwDctosPendentes.RunWorkerAsync();

            // Runs synchronously. If it opens the reminder dialog, the rest of this method waits
            // until the dialog is closed.
            lembreteGeracaoArquivosContador();

            /*  INICIALIZAR TIMER PARA VERIFICAR COMANDAS A IMPRIMIR */
            if (BancoDados.ConfiguracaoOperador.OperadorConfiguracao != null)
                if (BancoDados.ConfiguracaoOperador.OperadorConfiguracao.idnImprimirTickePreVendaAppAutomaticamente.GetValueOrDefault(false))
                {
                    // The parameter is given in seconds and defaults to 20, so an empty parameter
                    // gives 20000 ms and a value of 45 gives 45000 ms. Zero or negative values
                    // keep the designer interval of 20000 ms, because a Windows Forms timer
                    // rejects an interval that is not positive.
                    if (BancoDados.ConfiguracoesNovo.ValorParametro<int?>("intervaloImpressaoTicketPreVendaAppAutomatico").GetValueOrDefault(20) * 1000 > 0)
                        tmVerificaComandasImprimir.Interval = BancoDados.ConfiguracoesNovo.ValorParametro<int?>("intervaloImpressaoTicketPreVendaAppAutomatico").GetValueOrDefault(20) * 1000;

                    // Once enabled, the comanda timer keeps itself running: its completion handler
                    // re-enables it while the operator setting stays on.
                    tmVerificaComandasImprimir.Enabled = true;
                }

            // Only the first run is started here. The completion handler re-enables the 5-minute
            // timer on every outcome, so polling continues for as long as the form is open.
            if (BancoDados.ConfiguracaoOperador.idnExibirAvisoNovosPedidosApp)
            {
                bwVerificaNovosPedidosSincronizadosApp.RunWorkerAsync();
            }

            // First manifestação check. The completion handler then re-arms the 30-minute timer
            // while the flag stays off.
            if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes)
                this.bwVerificaManifestacoes.RunWorkerAsync();

            // The minimum-stock jobs are always considered. The periodic stock update is scheduled
            // unless the idnDesabilitarAtualizacaoEstoque parameter is true.
            InicializaSchedulerEstoqueMinimo();
            if (!ConfiguracoesNovo.ValorParametro<bool?>("idnDesabilitarAtualizacaoEstoque").GetValueOrDefault(false))
                InicializaSchedulerAtualizacaoEstoque();

            inicializaSchedulerObterEmailRecebidos();

            // INICIAR TIMER PARA MODO DEBUG
            if (BancoDados.ConfiguracoesNovo.ValorParametro<bool?>("idnHabilitarModoDebug").GetValueOrDefault(false))
            {
                // The timer is created disabled. The worker starts immediately, and its completion
                // turns the timer on, so each debug snapshot comes about 60 seconds after the
                // previous one has finished.
                tmModoDebug = new Timer();
                tmModoDebug.Tick += TmModoDebug_Tick;
                tmModoDebug.Interval = 60000;

                bwModoDebug.DoWork += BwModoDebug_DoWork;
                bwModoDebug.RunWorkerCompleted += BwModoDebug_RunWorkerCompleted;
                bwModoDebug.RunWorkerAsync();
            }

            // The remaining schedulers register their Quartz jobs; each method decides for itself
            // whether its job applies.
            inicializaSchedulerSolicitacaoBoleto();

            inicializaSchedulerReservaVencimento();

            inicializaSchedulerReconsultaCIOTContingencia();

            inicializaSchedulerBoletoProtestoNegativar();
        }

        /// <summary>
        /// Schedules one Quartz job for each active minimum-stock aviso. With no active aviso, it
        /// creates no job and does not start a scheduler.
        /// </summary>
        private async void InicializaSchedulerEstoqueMinimo()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                var avisosConfigurados = db.ProdutoEstoqueMinimoAviso.Where(c => !c.idnAvisoInativo).ToList();
                if (avisosConfigurados.Any())
                {
                    // Each scheduling method builds its own factory and starts the scheduler it
                    // returns. Quartz refuses a second job or trigger with the same key in one
                    // scheduler, so every method in this form uses distinct identities.
                    StdSchedulerFactory factory = new StdSchedulerFactory();
                    var scheduler = await factory.GetScheduler();

                    await scheduler.Start();

                    foreach (var av in avisosConfigurados)
                    {
                        // Job and trigger names are keyed by the aviso's id, so several active
                        // avisos of one filial each get a job. The id reaches the job as
                        // "idParametro".
                        IJobDetail job = JobBuilder.Create<JobEstoqueAbaixoMinimo>()
                                                   .WithIdentity("myJob" + av.id.ToString(), "group1")
                                                   .UsingJobData("idParametro", av.id)
                                                   .Build();

                        // Fires at once and then every 24 hours for as long as the scheduler runs.
                        ITrigger trigger = TriggerBuilder.Create()
                                                           .WithIdentity("myTrigger" + av.id.ToString(), "group1")
                                                           .StartAt(DateTime.UtcNow)
                                                           .WithSimpleSchedule(x => x
                                                               .WithIntervalInHours(24)
                                                               .RepeatForever())
                                                           .Build();

                        await scheduler.ScheduleJob(job, trigger);
                    }
                }
            }
        }

        /// <summary>
        /// Scheduled on every startup, with no condition. The job runs at once and then every 2
        /// minutes. The context opened here is not queried.
        /// </summary>
        private async void inicializaSchedulerSolicitacaoBoleto()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                // construct a scheduler factory
                StdSchedulerFactory factory = new StdSchedulerFactory();

                // get a scheduler
                IScheduler schedulerBoleto = await factory.GetScheduler();

                // start the schedule
                await schedulerBoleto.Start();

                IJobDetail job = JobBuilder.Create<JobRetornoBoletos>()
                        .WithIdentity("jobSolicitacaoBoleto", "group1")
                        .Build();

                // Trigger the job to run now, and then repeat every 2 minutes
                ITrigger trigger = TriggerBuilder.Create()
                    .WithIdentity("triggerSolicitacaoBoleto", "group1")
                    .StartAt(DateTime.UtcNow)
                    .WithSimpleSchedule(x => x
                        .WithIntervalInMinutes(2)
                        .RepeatForever())
                    .Build();

                // Tell quartz to schedule the job using our trigger
                await schedulerBoleto.ScheduleJob(job, trigger);
            }
        }

        private async void inicializaSchedulerReservaVencimento()
        {
            // Skipped unless at least one of the two reservation-expiry notices is enabled for the
            // operator.
            if (!BancoDados.ConfiguracaoOperador.idnExibirAvisoViagemReservaVencimento
                && !BancoDados.ConfiguracaoOperador.idnExibirAvisoViagemReservaVencimentoOperadorVendedor) return;

            // construct a scheduler factory
            StdSchedulerFactory factory = new StdSchedulerFactory();

            // get a scheduler
            IScheduler schedulerReserva = await factory.GetScheduler();

            // start the schedule
            await schedulerReserva.Start();

            // The trigger has no repeat schedule, so the job runs a single time, 2 minutes after
            // startup.
            IJobDetail job = JobBuilder.Create<JobReservaVencimento>()
                    .WithIdentity("jobReservaVencimento", "group1")
                    .Build();

            // Trigger the job to run once, 2 minutes from now
            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity("triggerReservaVencimento", "group1")
                .StartAt(DateTime.UtcNow.AddMinutes(2))
                .Build();

            // Tell quartz to schedule the job using our trigger
            await schedulerReserva.ScheduleJob(job, trigger);
        }

        /// <summary>
        /// Scheduled on every startup, with no condition, so the contingency re-check always runs
        /// every 5 hours.
        /// </summary>
        private async void inicializaSchedulerReconsultaCIOTContingencia()
        {
            // construct a scheduler factory
            StdSchedulerFactory factory = new StdSchedulerFactory();

            // get a scheduler
            IScheduler scheduler = await factory.GetScheduler();

            // start the schedule
            await scheduler.Start();

            IJobDetail job = JobBuilder.Create<JobReconsultaCIOTContingencia>()
                    .WithIdentity("jobReconsultaCIOTContingencia", "group1")
                    .Build();

            // Trigger the job to run in 2 minutes, and then repeat every 5 hours
            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity("triggerReconsultaCIOTContingencia", "group1")
                .StartAt(DateTime.UtcNow.AddMinutes(2))
                .WithSimpleSchedule(x => x
                .WithIntervalInHours(5)
                .RepeatForever())
                .Build();

            // Tell quartz to schedule the job using our trigger
            await scheduler.ScheduleJob(job, trigger);
        }

        private async void inicializaSchedulerBoletoProtestoNegativar()
        {
            // Only operators who have the protest/negativação notice enabled get this single run.
            if (!BancoDados.ConfiguracaoOperador.idnExibirAvisoBoletoProtestoNegativar) return;

            // construct a scheduler factory
            StdSchedulerFactory factory = new StdSchedulerFactory();

            // get a scheduler
            IScheduler schedulerBoleto = await factory.GetScheduler();

            // start the schedule
            await schedulerBoleto.Start();

            IJobDetail job = JobBuilder.Create<JobBoletoProtestoNegativar>()
                    .WithIdentity("jobBoletoProtestoNegativar", "group1")
                    .Build();

            // Trigger the job to run once, 2 minutes from now
            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity("triggerBoletoProtestoNegativar", "group1")
                .StartAt(DateTime.UtcNow.AddMinutes(2))
                .Build();

            // Tell quartz to schedule the job using our trigger
            await schedulerBoleto.ScheduleJob(job, trigger);
        }

        /// <summary>
        /// Schedules the periodic stock update with an interval read from configuration.
        /// </summary>
        private async void InicializaSchedulerAtualizacaoEstoque()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                // construct a scheduler factory
                StdSchedulerFactory factory = new StdSchedulerFactory();

                // get a scheduler
                IScheduler schedulerEst = await factory.GetScheduler();

                // start the schedule
                await schedulerEst.Start();

                // The interval is in minutes. An unset parameter gives 60, and any value below 5
                // is raised to 5; a value of 2 therefore runs every 5 minutes.
                int intervalo = ConfiguracoesNovo.ValorParametro<int?>("intervaloAtualizacaoEstoque").GetValueOrDefault(60);

                if (intervalo < 5)
                    intervalo = 5;

                IJobDetail job = JobBuilder.Create<JobEstoqueAtualizacao>()
                        .WithIdentity("jobAtualizaEstoque", "group1")
                        .Build();

                // Trigger the job to run now, and then repeat every "intervalo" minutes
                ITrigger trigger = TriggerBuilder.Create()
                    .WithIdentity("triggerAtualizaEstoque", "group1")
                    .StartAt(DateTime.UtcNow)
                    .WithSimpleSchedule(x => x
                        .WithIntervalInMinutes(intervalo)
                        .RepeatForever())
                    .Build();

                // Tell quartz to schedule the job using our trigger
                await schedulerEst.ScheduleJob(job, trigger);
            }
        }

        /// <summary>
        /// Schedules the e-mail download job only when at least one account has a non-empty access
        /// token and is not marked idnBaixada.
        /// </summary>
        private async void inicializaSchedulerObterEmailRecebidos()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                var contasEmails = db.EmailConta.Where(c => c.tokenAcess != null && c.tokenAcess.Length > 0 && !c.idnBaixada).ToList();
                if (contasEmails.Any())
                {
                    StdSchedulerFactory factory = new StdSchedulerFactory();
                    var scheduler = await factory.GetScheduler();

                    // start the schedule
                    await scheduler.Start();

                    // Uses its own group, emailJobs1, with a single job that runs every 20 minutes
                    // from now.
                    IJobDetail job = JobBuilder.Create<JobEmailRecebidos>()
                                               .WithIdentity("myJobEmails", "emailJobs1")
                                               .Build();

                    ITrigger trigger = TriggerBuilder.Create()
                        .WithIdentity("myTriggerEmails", "emailJobs1")
                        .StartAt(DateTime.UtcNow)
                        .WithSimpleSchedule(x => x
                            .WithIntervalInMinutes(20)
                            .RepeatForever())
                        .Build();

                    await scheduler.ScheduleJob(job, trigger);
                }

            }
        }

        /// <summary>
        /// Starts a debug snapshot only when the previous one has finished, and pauses the timer
        /// until BwModoDebug_RunWorkerCompleted turns it back on.
        /// </summary>
        private void TmModoDebug_Tick(object sender, EventArgs e)
        {
            // Caso a instancia não esteja rodando
            if (!bwModoDebug.IsBusy)
            {
                this.bwModoDebug.RunWorkerAsync();
                this.tmModoDebug.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and passes the dock manager, so the saved debug information
        /// can describe the open panels.
        /// </summary>
        private void BwModoDebug_DoWork(object sender, DoWorkEventArgs e)
        {
            Funcoes.SalvarInfosModoDebug(dockManager1);
        }

        /// <summary>
        /// The parameter is read again on each completion, so switching it off in the database
        /// stops the cycle after the current run.
        /// </summary>
        private void BwModoDebug_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (BancoDados.ConfiguracoesNovo.ValorParametro<bool?>("idnHabilitarModoDebug").GetValueOrDefault(false))
                tmModoDebug.Enabled = true;
        }

        /// <summary>
        /// Runs once when the form first loads. It links the static session state to this form,
        /// then builds everything that depends on the logged operator. The context opened here
        /// serves only the menu and birthday queries.
        /// </summary>
        private void FPrincipalNovo_Load(object sender, EventArgs e)
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {

                // Operators who have not turned the activity panel off get it shown, with its
                // 10-second refresh. For the others the panel is removed, and the refresh timer is
                // never started.
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirPainelAtividadesOperador)
                {
                    dockAtividades.Visibility = DockVisibility.Visible;
                    tmAtividadesOperador.Enabled = true;
                }
                else
                {
                    dockManager1.RemovePanel(dockAtividades);
                }

                // Other parts of the program open screens through these static references, so they
                // must be set before any event handler or screen can use them.
                BancoDados.ConfiguracaoOperador.FPrincipalSistema = this;
                BancoDados.ConfiguracaoOperador.documentManager = documentManager1;
                BancoDados.ConfiguracaoOperador.dockManager = dockManager1;
                // Handlers are added to static events. Load runs once per form, so each handler is
                // added once.
                BancoDados.ConfiguracaoOperador.OperadorAlterado += ConfiguracaoOperador_OperadorAlterado;
                BancoDados.ConfiguracaoOperador.OperadorCaixaAlterado += ConfiguracaoOperador_OperadorCaixaAlterado;
                BancoDados.ConfiguracaoOperador.NovoAtalhoCriado += ConfiguracaoOperador_NovoAtalhoCriado;
                BancoDados.ConfiguracaoOperador.NovoMenuCriado += ConfiguracaoOperador_NovoMenuCriado;
                BancoDados.ConfiguracaoOperador.AtualizaTema += ConfiguracaoOperador_AtualizaTema;
                BancoDados.ConfiguracaoOperador.NovoPapelParede += ConfiguracaoOperador_PapelParedeAlterado;
                BancoDados.ConfiguracaoOperador.AtualizaBotoes += ConfiguracaoOperador_AtualizaBotoes;
                BancoDados.ConfiguracaoOperador.AtualizaAgendaCompromissos += ConfiguracaoOperador_AtualizaAgendaCompromissos;
                BancoDados.ConfiguracaoOperador.DeslogarOperador += ConfiguracaoOperador_DeslogarOperador;
                BancoDados.ConfiguracaoOperador.ExibirAvisoEstoqueAbaixoMinimo += ConfiguracaoOperador_ExibirAvisoEstoqueAbaixoMinimo;
                BancoDados.ConfiguracaoOperador.AvisosVisibilidade += ConfiguracaoOperador_AvisosMostrarEsconder;
                BancoDados.ConfiguracaoOperador.ImpressaoDocumentoFiscal += ConfiguracaoOperador_ImpressaoDocumentoFiscal;
                BancoDados.ConfiguracaoOperador.avisoNotificacao += ConfiguracaoOperador_avisoNotificacao;

                // Refreshes the operator and cash-register captions before the menu and shortcut
                // bar are built. The wallpaper and the theme come after them.
                atualizaDadosOperador();
                atualizaDadosCaixa();
                gerarMenu();
                criaToolBar();
                carregaPapelParede(BancoDados.ConfiguracaoOperador.OperadorLogado.id, BancoDados.ConfiguracaoOperador.EmitenteLogado.id, null);
                carregaTemaOperador();

                // Called before carregaDataSourceAgenda, so the agenda objects' properties are
                // already mapped when the list is assigned.
                SetupSchedulerMappings();
                carregaDataSourceAgenda();

                // Subscribed after the first load, so assigning the initial data does not call
                // SaveChanges.
                schedulerStorage1.AppointmentsChanged += schedulerStorage1_AppointmentsChanged;

                lblVersao.Text = Funcoes.obterVersaoSistema();

                btnConsultarEstoque.Text = "Consultar Estoque (Ctrl+F1)";
                btnConsultarEstoque.ForeColor = Color.Black;

                // Only when the database's default menu is the COMPLETO one can the summary tab
                // and the day's appointments tab open at startup.
                var menuOperador = db.Menu.Where(c => c.idnPadrao).FirstOrDefault();

                var mostrarResumoEmpresa = BancoDados.ConfiguracaoOperador.idnExibirTelaResumoEmpresa;
                // Numbers the tabs opened at startup. With both tabs shown they read "1 - Contas a
                // Pagar/Receber" and "2 - Compromissos do Dia"; with only the appointments tab it
                // reads "1 - Compromissos do Dia".
                var sequence = 1;
                if (menuOperador != null)
                {
                    if (menuOperador.descricao == Componentes.Enumerador.menuOperador.COMPLETO.ToString())
                    {
                        if (mostrarResumoEmpresa)
                        {
                            UserControl ucRes;
                            ucRes = new Cadastros.ucContasAPagar();
                            ucRes.Dock = DockStyle.Fill;
                            // A floating dock panel is turned into an MDI document and shown as a
                            // tab. Panel_ClosedPanel disposes it when the user closes it.
                            DockPanel panel = dockManager1.AddPanel(DockingStyle.Float);
                            panel.DockAsMdiDocument();
                            panel.Text = sequence + " - Contas a Pagar/Receber";
                            panel.Tag = sequence;
                            panel.Register(dockManager1);
                            panel.Controls.Add(ucRes);
                            panel.ClosedPanel += Panel_ClosedPanel;
                            documentManager1.View.AddDocument(panel);
                            dockManager1.Panels.LastOrDefault().Focus();

                            sequence++;
                        }

                        var ucCalendario = new ucCalendarioAgenda();
                        // The day runs from midnight to one tick before the next midnight. The
                        // calendar tab opens only when that range holds at least one appointment.
                        if (ucCalendario.schedulerStorage1.GetAppointments(DateTime.Now.Date, DateTime.Now.Date.AddDays(1).AddTicks(-1), false).Count > 0)
                        {
                            UserControl ucRes;
                            ucRes = ucCalendario;
                            ucRes.Dock = DockStyle.Fill;
                            DockPanel panel = dockManager1.AddPanel(DockingStyle.Float);
                            panel.DockAsMdiDocument();
                            panel.Text = sequence + " - Compromissos do Dia";
                            panel.Tag = sequence;
                            panel.Register(dockManager1);
                            panel.Controls.Add(ucRes);
                            panel.ClosedPanel += Panel_ClosedPanel;
                            documentManager1.View.AddDocument(panel);
                            dockManager1.Panels.LastOrDefault().Focus();
                            sequence++;
                        }
                    }
                }

                //Exibe Tela de Aniversariantes do Dia
                var mostrarAniversariantes = BancoDados.ConfiguracaoOperador.OperadorConfiguracao.idnExibeAniversariantesInicializacao.GetValueOrDefault(false);
                if (mostrarAniversariantes)
                {
                    // Matches partners whose birth day and month equal today's and who are not
                    // marked as baixado. The query runs on the database again each time Any and
                    // Count are called.
                    var consultaAniversariantesDiaHoje = db.parceiro.Where(c => c.dataNascimento.Value.Day == DateTime.Now.Day && c.dataNascimento.Value.Month == DateTime.Now.Month && (!c.idnBaixado.HasValue || c.idnBaixado == false));

                    if (consultaAniversariantesDiaHoje.Any())
                    {
                        // With one match the text reads "1 Parceiro está de aniversário hoje";
                        // with three it reads "3 Parceiros estão de aniversário hoje".
                        string mensagem = " Parceiro está de aniversário hoje";

                        if (consultaAniversariantesDiaHoje.Count() > 1)
                            mensagem = " Parceiros estão de aniversário hoje";

                        ucConsAniversariantes ucTela = new ucConsAniversariantes();

                        this.acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                        acPrincipal.Show(this, "<b>Aniversariantes</b>", consultaAniversariantesDiaHoje.Count().ToString() + mensagem, "Clique aqui para ver a Lista", Componentes.Imagens.aniversario, ucTela, true);
                    }
                }

            }
        }

        /// <summary>
        /// Prints or exports a fiscal document when ConfiguracaoOperador raises
        /// ImpressaoDocumentoFiscal. The document kind is tested in a fixed order: NF-e, NFC-e,
        /// CT-e, CT-e OS, MDF-e, then NFS-e.
        /// </summary>
        private void ConfiguracaoOperador_ImpressaoDocumentoFiscal(EventArgs e, int idNotaFiscal)
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                var nf = db.notafiscal.Where(c => c.id == idNotaFiscal).FirstOrDefault();

                if (nf != null)
                {
                    // Only notes whose nfeCstat is 100 or 150 are printed. Any other status, and
                    // any unknown id, is ignored without a message.
                    if (nf.nfeCstat == 100 || nf.nfeCstat == 150)
                    {
                        if (nf.idnEmiteNF)
                        {
                            // The FR print path for NF-e runs through Invoke, so it executes on
                            // the UI thread. The branches without Invoke run on whichever thread
                            // raised the event.
                            if (Funcoes.indMetodoImpressaoOperador() == "FR") this.Invoke(new MethodInvoker(() =>
                            {
                                Cadastros.Funcoes.ImprimeDanfeFR(nf, false, "", false, ConfiguracoesNovo.ValorParametro<bool?>("idnNaoExibirDanfe").GetValueOrDefault(false));
                            }));
                            else
                                Cadastros.Funcoes.exportaDanfeFR(nf, true, false);
                        }
                        else if (nf.idnEmiteNFCe == true)
                        {
                            if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                Cadastros.Funcoes.ImprimeDanfeNFCeFR(nf, false, "");
                            else
                                Cadastros.Funcoes.exportaDanfeNFCeFR(nf, true, false);
                        }
                        else if (nf.idnEmiteCte)
                        {
                            Cadastros.Funcoes.ImprimeDacteFR(nf, false, "");
                        }
                        else if (nf.idnEmiteCTeOS == true)
                        {
                            Cadastros.Funcoes.ImprimeDacteOSFR(nf, false, "");
                        }
                        else if (nf.idnEmiteMDFe == true)
                        {
                            Cadastros.Funcoes.ImprimeDamdfeFR(nf, false, "");
                        }
                        else if (nf.idnEmiteNFSe == true)
                        {
                            // For NFS-e the layout is chosen in this order: the FINTEL standard,
                            // the NACIONAL standard, the emitente's national-layout option, the
                            // configuration parameter, and finally the note's stored link or ACBr
                            // generation.
                            if (nf.NFSePadrao == "FINTEL")
                            {
                                if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                {
                                    Cadastros.Funcoes.ImprimeDanfseFR(nf, true);
                                }
                                else
                                {
                                    Cadastros.Funcoes.exportaDanfseFR(nf, true, true);
                                }
                            }
                            else if (nf.NFSePadrao == "NACIONAL")
                            {
                                if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                    this.Invoke(new MethodInvoker(() =>
                                    {
                                        Cadastros.Funcoes.ImprimeDanfseNacionalFR(nf, true);
                                    }));
                                else
                                {
                                    Cadastros.Funcoes.exportaDanfseFR(nf, true, true);
                                }
                            }
                            else
                            {
                                if (nf.nfEmitente?.emitente?.idnUtilizarLayoutNacional == true)
                                {
                                    if (Cadastros.Funcoes.indMetodoImpressaoOperador() == "FR")
                                        this.Invoke(new MethodInvoker(() =>
                                        {
                                            Cadastros.Funcoes.ImprimeDanfseNacionalFR(nf, true);
                                        }));
                                    else
                                    {
                                        Cadastros.Funcoes.exportaDanfseFR(nf, true, true);
                                    }
                                }
                                else
                                {
                                    // When idnUtilizarLayoutNFSeDrarazo is not true, the link
                                    // stored on the note is used first, and ACBr generation is
                                    // tried only when there is no link.
                                    var layoutTry = BancoDados.ConfiguracoesNovo.ValorParametro<bool?>("idnUtilizarLayoutNFSeDrarazo");

                                    if (layoutTry == true)
                                        Cadastros.Funcoes.imprimeDANFSe(nf, true);
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(nf.NFSeLink))
                                        {
                                            // For BETHA the link goes to openPDF. Any other
                                            // standard opens the link with Process.Start, which
                                            // hands it to the system's default handler.
                                            if (nf.NFSePadrao == "BETHA")
                                                Cadastros.Funcoes.openPDF(nf.NFSeLink);
                                            else
                                                Process.Start(nf.NFSeLink);
                                        }
                                        else if (nf.NFSePadrao == "ACBr" && string.IsNullOrEmpty(nf.NFSeLink))
                                        {
                                            try
                                            {
                                                // Builds an ACBr instance from the emitente's CNPJ,
                                                // ABRASF version and NFS-e standard, and from the
                                                // note's environment; a missing environment counts
                                                // as 0. Any exception during generation or printing
                                                // is swallowed.
                                                var acbrReturn = Cadastros.Funcoes.criaACBrNFSe(nf.nfEmitente.cnpj, nf.nfEmitente.emitente.indVersaoAbrasfACBr, nf.nfEmitente.emitente.padraoNFSe,
                                                                                                nf.nfeTpAmb.GetValueOrDefault());

                                                // Leaves the handler with nothing printed. No other
                                                // step follows this branch.
                                                if (acbrReturn == null) return;

                                                Cadastros.Funcoes.imprimePDFACBrNFSe(acbrReturn, nf.id, true);
                                            }
                                            catch (Exception) { }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        private void ConfiguracaoOperador_AvisosMostrarEsconder(EventArgs e, bool Visibilidade)
        {
            AvisosMostrarEsconder(Visibilidade);
        }

        /// <summary>
        /// Shows or hides every open alert form at once. The forms stay open either way, so hiding
        /// keeps their state for when they are shown again.
        /// </summary>
        private void AvisosMostrarEsconder(bool visibilidade)
        {
            if (acPrincipal != null)
            {
                if (acPrincipal.AlertFormList.Count > 0)
                {
                    foreach (DevExpress.XtraBars.Alerter.AlertForm f in acPrincipal.AlertFormList)
                    {
                        if (visibilidade)
                            f.Visible = true;
                        else
                            f.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the below-minimum-stock alert. The handler returns early when the form is disposed
        /// or has no handle yet, because BeginInvoke needs a window handle.
        /// </summary>
        private void ConfiguracaoOperador_ExibirAvisoEstoqueAbaixoMinimo(AvisoEstoqueAbaixoMinimoEA e)
        {
            // Evita chamada em formulário já disposto
            if (this.IsDisposed || !this.IsHandleCreated)
                return;

            // With Quantidade 3 and IdFilial 2 the text is "3 Produtos estão com a quantidade em
            // Estoque abaixo da Mínima! [Filial: 2]". With Quantidade 1 it uses "Produto está".
            string msg = e.Quantidade.ToString() + (e.Quantidade > 1 ? " Produtos estão" : " Produto está") + " com a quantidade em Estoque abaixo da Mínima! [Filial: " + e.IdFilial.ToString() + "]";

            // The user control is created inside the delegate, so it is built on the UI thread
            // even when the event comes from another thread.
            Action ui = () =>
            {
                ucConsEstoqueMinimo ucTela = new ucConsEstoqueMinimo();
                this.acPrincipal.AppearanceCaption.ForeColor = Color.Orange;
                acPrincipal.Show(this, "<b>Estoque Abaixo do Mínimo</b>", msg, "Clique para Consultar!", Componentes.Imagens.alert_32, ucTela);
            };

            if (InvokeRequired)
                BeginInvoke(ui); // sem esperar terminar, evita deadlocks
            else
                ui();
        }

        /// <summary>
        /// Reuses the status-bar logout handler, including its confirmation prompt when an operator
        /// is logged in.
        /// </summary>
        private void ConfiguracaoOperador_DeslogarOperador(EventArgs e)
        {
            btnOperador_ButtonClick(this.btnOperador, null);
        }

        private void ConfiguracaoOperador_AtualizaAgendaCompromissos(EventArgs e)
        {
            carregaDataSourceAgenda();
        }

        private void ConfiguracaoOperador_NovoMenuCriado(EventArgs e)
        {
            gerarMenu();
        }

        private void ConfiguracaoOperador_AtualizaTema(EventArgs e)
        {
            carregaTemaOperador();
        }

        /// <summary>
        /// Shows a generic alert requested through ConfiguracaoOperador, with the same
        /// disposed-form and cross-thread handling as the stock alert.
        /// </summary>
        private void ConfiguracaoOperador_avisoNotificacao(AvisoNotificacaoEA e)
        {
            // Evita chamada em formulário já disposto
            if (this.IsDisposed || !this.IsHandleCreated)
                return;

            Action ui = () =>
            {
                this.acPrincipal.AppearanceCaption.ForeColor = e.color;
                // Without a screen the alert has no tag, and acPrincipal_AlertClick acts only when
                // the tag is a UserControl, so clicking this alert opens nothing.
                if (e.tela == null)
                    acPrincipal.Show(this, "<b>" + e.titulo + "</b>", e.mensagem, e.imagem);
                else
                    acPrincipal.Show(this, "<b>" + e.titulo + "</b>", e.mensagem, "Clique para Visualizar", e.imagem, e.tela);
            };

            if (InvokeRequired)
                BeginInvoke(ui); // sem esperar terminar, evita deadlocks
            else
                ui();
        }

        private void ConfiguracaoOperador_PapelParedeAlterado(papelParedeEA ea)
        {
            // Reloads the wallpaper for the current operator and filial. The event argument may
            // carry a newly chosen image and display mode, which take precedence over the stored
            // ones.
            carregaPapelParede(BancoDados.ConfiguracaoOperador.OperadorLogado.id, BancoDados.ConfiguracaoOperador.EmitenteLogado.id, ea);
        }

        /// <summary>
        /// Chooses the wallpaper configuration and applies it to the form background. A
        /// configuration that disables the wallpaper clears the background, and when no
        /// configuration exists at all a default one is created.
        /// </summary>
        private void carregaPapelParede(int idOperador, int idFilial, papelParedeEA imagemEA)
        {
            // Disposed before any image work, so only the loaded row's own fields are used after
            // this point.
            VallaRelOnlineEntities db = new VallaRelOnlineEntities();

            btnSelecionarPapelParede.Visible = true;
            btnSelecionarPapelParede.Text = "Alterar Papel Parede";
            btnSelecionarPapelParede.ForeColor = Color.Black;

            // The most specific row wins. The lookups run in this order: the row for this operator
            // and this filial, the operator's row with no filial, the filial's row with no
            // operator, and the global row with neither.
            var pp = db.ConfiguracaoPapelParede.Where(c => c.idOperador.HasValue && c.idOperador.Value == idOperador && c.idFilial.HasValue && c.idFilial == idFilial).FirstOrDefault();

            if (pp == null)
            {
                pp = db.ConfiguracaoPapelParede.Where(c => c.idOperador.HasValue && c.idOperador.Value == idOperador && !c.idFilial.HasValue).FirstOrDefault();
                if (pp == null)
                {
                    pp = db.ConfiguracaoPapelParede.Where(c => c.idFilial == idFilial && !c.idOperador.HasValue).FirstOrDefault();
                    if (pp == null)
                        pp = db.ConfiguracaoPapelParede.Where(c => c.idFilial == null && c.idOperador == null).FirstOrDefault();
                }
            }
            db.Dispose();


            if (pp == null)
            {
                // When no row matches at any level, a global row is created, and the load is
                // repeated through it.
                criaNovoConfiguracaoPapelParede();
            }
            else if (pp != null && !pp.idnNaoExibirPapelParede.GetValueOrDefault(false))
            {
                // Remembers which configuration is active, so the wallpaper-selection screen opens
                // on it.
                BancoDados.ConfiguracaoOperador.idConfiguracaoPapelParede = pp.id;

                // Image priority: first the image just passed in the event, then the image stored
                // on the row, then a random built-in wallpaper.
                if (imagemEA != null && imagemEA.image != null)
                    this.BackgroundImage = imagemEA.image;
                else if (pp.imagem != null)
                    this.BackgroundImage = Funcoes.byteArrayToImage(pp.imagem);
                else
                {
                    Random rnd = new Random();
                    // Random.Next(1, 6) returns a value from 1 to 5, one for each built-in image
                    // in the switch.
                    int cont = rnd.Next(1, 6);
                    if (cont == 6) cont--;
                    switch (cont)
                    {
                        case 1:
                            this.BackgroundImage = Imagens.PapelParede_new1;
                            break;
                        case 2:
                            this.BackgroundImage = Imagens.PapelParede_new2;
                            break;
                        case 3:
                            this.BackgroundImage = Imagens.PapelParede_new3;
                            break;
                        case 4:
                            this.BackgroundImage = Imagens.PapelParede_new4;
                            break;
                        case 5:
                            this.BackgroundImage = Imagens.PapelParede_new5;
                            break;
                    }
                }
                // The display mode follows the same priority as the image. Any mode other than
                // CENTER, STRETCH or ZOOM leaves the current layout unchanged.
                if (imagemEA != null && imagemEA.image != null)
                {
                    switch (imagemEA.modoExibicao)
                    {
                        case "CENTER":
                            this.BackgroundImageLayout = ImageLayout.Center;
                            break;
                        case "STRETCH":
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                            break;
                        case "ZOOM":
                            this.BackgroundImageLayout = ImageLayout.Zoom;
                            break;
                    }
                }
                else if (!String.IsNullOrEmpty(pp.modoExibicao))
                {
                    switch (pp.modoExibicao)
                    {
                        case "CENTER":
                            this.BackgroundImageLayout = ImageLayout.Center;
                            break;
                        case "STRETCH":
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                            break;
                        case "ZOOM":
                            this.BackgroundImageLayout = ImageLayout.Zoom;
                            break;
                    }
                }
            }
            else
            {
                // The wallpaper is switched off for this configuration. The id is still stored, so
                // the selection screen can turn it back on.
                BancoDados.ConfiguracaoOperador.idConfiguracaoPapelParede = pp.id;
                this.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Creates the global wallpaper row from the application settings, then reloads. Operator
        /// and filial are left unset on the new row, so the reload's last lookup finds it, and the
        /// recursion stops after one pass.
        /// </summary>
        private void criaNovoConfiguracaoPapelParede()
        {
            VallaRelOnlineEntities db = new VallaRelOnlineEntities();

            ConfiguracaoPapelParede pp = new ConfiguracaoPapelParede();

            // The file is read only when it exists. Otherwise the row is saved without an image,
            // and a random built-in image is used.
            if (System.IO.File.Exists(Componentes.Properties.Settings.Default.caminhoArquivoPapelParede))
                using (Image imagem = Image.FromFile(Componentes.Properties.Settings.Default.caminhoArquivoPapelParede)) pp.imagem = Funcoes.ImageToByteArray(imagem);

            pp.modoExibicao = Componentes.Properties.Settings.Default.modoExibicaoPapelParede.ToUpper();

            db.AddToConfiguracaoPapelParede(pp);
            db.SaveChanges();
            db.Dispose();

            carregaPapelParede(BancoDados.ConfiguracaoOperador.OperadorLogado.id, BancoDados.ConfiguracaoOperador.EmitenteLogado.id, null);
        }

        /// <summary>
        /// Rebuilds the main menu strip. It runs at load and again on every NovoMenuCriado event.
        /// </summary>
        private void gerarMenu()
        {
            GeracaoMenus geracaoMenus = new GeracaoMenus(this, dockManager1, documentManager1);

            MenuStrip ms = geracaoMenus.gerarMenu(0);

            // Every control named mnPrincipal is removed before the new strip is added, so
            // repeated rebuilds do not stack menus.
            Control[] pcs = this.Controls.Find("mnPrincipal", false);
            if (pcs.Count() > 0)
            {
                foreach (Control pc in pcs)
                    this.Controls.Remove(pc);
            }

            this.Controls.Add(ms);
            this.MainMenuStrip = ms;


        }

        /// <summary>
        /// Applies the operator's skin and tab appearance. Any exception is swallowed, so a bad
        /// stored value leaves the previous look in place.
        /// </summary>
        private void carregaTemaOperador()
        {
            try
            {
                if (BancoDados.ConfiguracaoOperador.OperadorConfiguracao != null)
                {
                    // A stored skin name wins. With none stored, Office2019Colorful is set only
                    // when it is not already active, which avoids a needless skin switch.
                    if (!String.IsNullOrWhiteSpace(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.temaSistema))
                        DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.temaSistema);
                    else if (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName != DevExpress.LookAndFeel.SkinStyle.Office2019Colorful)
                        DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.Office2019Colorful);

                    // Each of the five header states keeps its font family and is set to bold at
                    // the stored size. A value of 12 makes every tab header bold at 12 points.
                    if (BancoDados.ConfiguracaoOperador.OperadorConfiguracao.tamanhoFonteAba != null)
                    {
                        int tamanhoFonte = BancoDados.ConfiguracaoOperador.OperadorConfiguracao.tamanhoFonteAba.Value;

                        tabbedView1.AppearancePage.Header.Font = new Font(tabbedView1.AppearancePage.Header.Font.Name, (float)tamanhoFonte, FontStyle.Bold);
                        tabbedView1.AppearancePage.HeaderActive.Font = new Font(tabbedView1.AppearancePage.HeaderActive.Font.Name, (float)tamanhoFonte, FontStyle.Bold);
                        tabbedView1.AppearancePage.HeaderDisabled.Font = new Font(tabbedView1.AppearancePage.HeaderDisabled.Font.Name, (float)tamanhoFonte, FontStyle.Bold);
                        tabbedView1.AppearancePage.HeaderHotTracked.Font = new Font(tabbedView1.AppearancePage.HeaderHotTracked.Font.Name, (float)tamanhoFonte, FontStyle.Bold);
                        tabbedView1.AppearancePage.HeaderSelected.Font = new Font(tabbedView1.AppearancePage.HeaderSelected.Font.Name, (float)tamanhoFonte, FontStyle.Bold);
                    }
                    // The text colour is looked up by colour name. Without a stored name, the
                    // active and hot-tracked headers get the same blue the designer sets.
                    if (!String.IsNullOrWhiteSpace(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.corTextoAba))
                    {
                        tabbedView1.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromName(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.corTextoAba);
                        tabbedView1.AppearancePage.HeaderHotTracked.ForeColor = System.Drawing.Color.FromName(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.corTextoAba);
                    }
                    else
                    {
                        tabbedView1.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromArgb(24, 114, 197);
                        tabbedView1.AppearancePage.HeaderHotTracked.ForeColor = System.Drawing.Color.FromArgb(24, 114, 197);
                    }

                    // Without a stored background colour, the active tab header background is
                    // transparent.
                    if (!String.IsNullOrWhiteSpace(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.corFundoAba))
                        tabbedView1.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromName(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.corFundoAba);
                    else
                        tabbedView1.AppearancePage.HeaderActive.BackColor = Color.Transparent;
                }
            }
            catch { }
        }

        private void ConfiguracaoOperador_NovoAtalhoCriado(EventArgs e)
        {
            criaToolBar();
        }

        private void BarraAtalhos_AtalhoClicado(object sender, EventArgs e)
        {
            item_Click(sender, e);
        }

        /// <summary>
        /// A cash register was opened or changed, so its caption, the scheduled liquidations and
        /// the card-batch check run again.
        /// </summary>
        private void ConfiguracaoOperador_OperadorCaixaAlterado(OperadorCaixaAlteradoEA e)
        {
            atualizaDadosCaixa();
        }

        private void ConfiguracaoOperador_AtualizaBotoes(EventArgs e)
        {
        }

        private void atualizaBotoesCaixaOperador(bool habilitar = true)
        {
            btCaixaLogado.Visible = habilitar;
        }

        /// <summary>
        /// Shows the cash-register button only for operators flagged idnOperadorCaixa. When a
        /// register is logged in, this also runs scheduled settlements and card-batch generation.
        /// </summary>
        private void atualizaDadosCaixa()
        {
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null && BancoDados.ConfiguracaoOperador.OperadorLogado.idnOperadorCaixa.GetValueOrDefault(false))
            {
                btCaixaLogado.Visible = true;
                if (BancoDados.ConfiguracaoOperador.CaixaLogado != null)
                {
                    // Caption format: the register date as dd/MM/yyyy, then " Seq: " with the
                    // sequence number, then "  [O] = " with the register's operator id; sequence 3
                    // and operator 7 give "... Seq: 3  [O] = 7".
                    btCaixaLogado.Text = BancoDados.ConfiguracaoOperador.CaixaLogado.data.ToString("dd/MM/yyyy") + " Seq: " + BancoDados.ConfiguracaoOperador.CaixaLogado.sequencia.ToString() + "  [O] = " + BancoDados.ConfiguracaoOperador.CaixaLogado.idOperador.ToString();
                    btCaixaLogado.ForeColor = Color.Black;

                    // Scheduled settlements run synchronously on the UI thread every time the
                    // register data is refreshed with a register logged in.
                    ucLiquidacaoAutomatica liquida = new ucLiquidacaoAutomatica();
                    var faturasAgendadas = liquida.liquidarFaturasAgendadas();

                    // Verificação automática de Lotes de Cartão Pendentes para RECEBIMENTO
                    int idFilial = BancoDados.ConfiguracaoOperador.EmitenteLogado?.id ?? 0;
                    var geradorLotes = new GeracaoLotesCartao(idFilial);
                    
                    // The pending check runs on the UI thread. The generation itself runs on a
                    // thread-pool task with its own instance, and nothing waits for it or observes
                    // its outcome.
                    if (geradorLotes.TemLotesPendentes())
                    {
                        Task.Run(() =>
                        {
                            new GeracaoLotesCartao(idFilial).ExecutarGeracao();
                        });
                    }
                }
                else
                {
                    btCaixaLogado.Text = "Nenhum caixa logado";
                    btCaixaLogado.ForeColor = Color.Red;
                }
            }
            else
                btCaixaLogado.Visible = false;
        }

        /// <summary>
        /// Refreshes the operator caption, the window title, the supervisor-authorisation polling
        /// and the administrator's cobrança check. Nothing is refreshed unless both an operator and
        /// a filial are logged in.
        /// </summary>
        private void atualizaDadosOperador()
        {
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null && BancoDados.ConfiguracaoOperador.EmitenteLogado != null)
            {
                using (BancoDados.VallaRelOnlineEntities db = new BancoDados.VallaRelOnlineEntities())
                {
                    // With filial 1, operator 5 and apelido "Ana" the caption is "[F] = 1  [O] = 5
                    // - Ana".
                    btnOperador.Text = "[F] = " + BancoDados.ConfiguracaoOperador.EmitenteLogado.id.ToString() + "  [O] = " + BancoDados.ConfiguracaoOperador.OperadorLogado.id.ToString() + " - " + BancoDados.ConfiguracaoOperador.OperadorLogado.apelido;
                    if (BancoDados.ConfiguracaoOperador.SessaoAtiva != null)
                    {
                        // Session names are cut to 8 characters, so "Turno da tarde" appears as
                        // "[S] = Turno da".
                        if (BancoDados.ConfiguracaoOperador.SessaoAtiva.descricao.Length > 8)
                            btnOperador.Text += " [S] = " + BancoDados.ConfiguracaoOperador.SessaoAtiva.descricao.Substring(0, 8);
                        else
                            btnOperador.Text += " [S] = " + BancoDados.ConfiguracaoOperador.SessaoAtiva.descricao;
                    }
                    btnOperador.ForeColor = Color.Black;

                    // The window title carries the filial's fantasia name, followed by the
                    // tax-regime description when codigoregimetributario is set.
                    this.Text = "VallaRel - drarazo sistemas      [" + BancoDados.ConfiguracaoOperador.EmitenteLogado.fantasia + "]";
                    if (BancoDados.ConfiguracaoOperador.EmitenteLogado.codigoregimetributario != null)
                        this.Text = this.Text + " - [CRT: " + BancoDados.ConfiguracaoOperador.EmitenteLogado.dscRegimeTributario + "]";

                    var idOperador = BancoDados.ConfiguracaoOperador.OperadorLogado.id;
                    // The operator is read again from the database, so the permission flags used
                    // below are the current stored ones, not those cached at login.
                    var operadorBase = db.Operador.Where(c => c.id == idOperador).FirstOrDefault();

                    if (operadorBase != null)
                    {                        
                        // With the parameter on, only operators flagged to analyse authorisations
                        // poll for requests. With it off, administrators poll as well.
                        if (ConfiguracoesNovo.ValorParametro<bool?>("idnHabilitarAnaliseAutorizacaoSupervisorApenasOperadoresHabilitados").GetValueOrDefault(false))
                            this.tmAutorizacaoSupervisor.Enabled = operadorBase.idnPermiteAnalisarAutorizacoesSupervisionadas.GetValueOrDefault(false);
                        else
                        {
                            if (operadorBase.idnAdministrador.GetValueOrDefault(false) || operadorBase.idnPermiteAnalisarAutorizacoesSupervisionadas.GetValueOrDefault(false))
                                this.tmAutorizacaoSupervisor.Enabled = true;
                            else
                                this.tmAutorizacaoSupervisor.Enabled = false;
                        }

                        if (operadorBase.idnAdministrador.GetValueOrDefault(false))
                        {
                            // The cobrança check runs again for an administrator only if no alert
                            // has been shown yet, the startup run has already started (its timer
                            // is off), the retry timer is idle and the worker is not busy.
                            if (!this.notificadoCobranca && !this.tmInicializarMetodos.Enabled && !this.tmCobranca.Enabled)
                            {
                                if (!bwCobrancas.IsBusy)
                                    bwCobrancas.RunWorkerAsync();
                            }
                        }
                    }
                    else
                    {
                        // Reached when the logged operator's id is not found in the Operador
                        // table.
                        btnOperador.Text = "Nenhum Operador logado";
                        btnOperador.ForeColor = Color.Red;
                    }

                }
            }
        }

        /// <summary>
        /// After a login or an operator change, the captions, the register data and the agenda are
        /// refreshed, the agenda being filtered by the new operator.
        /// </summary>
        private void ConfiguracaoOperador_OperadorAlterado(OperadorAlteradoEA e)
        {
            atualizaDadosOperador();
            atualizaDadosCaixa();
            carregaDataSourceAgenda();
        }

        /// <summary>
        /// Loads the agenda into schedulerStorage1 through a new context kept in dbAgenda.
        /// </summary>
        private void carregaDataSourceAgenda()
        {
            dbAgenda = new VallaRelOnlineEntities();

            // Includes the operator's own appointments and those with no operator. Entries that
            // belong to an app user are excluded.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                schedulerStorage1.Appointments.DataSource = (from a in dbAgenda.AgendaCompromissos where (a.idOperador == BancoDados.ConfiguracaoOperador.OperadorLogado.id || a.idOperador == null) && a.idUsuarioApp == null select a).ToList();
            else
                schedulerStorage1.Appointments.DataSource = (from a in dbAgenda.AgendaCompromissos where (a.idOperador == null) && a.idUsuarioApp == null select a).ToList();
        }

        /// <summary>
        /// Each mapping names the property on the bound agenda objects that feeds a scheduler
        /// field. If a property name changes in the model, the mapping here must change with it.
        /// </summary>
        private void SetupSchedulerMappings()
        {
            schedulerStorage1.Appointments.Mappings.AllDay = "AllDay";
            schedulerStorage1.Appointments.Mappings.AppointmentId = "id";
            schedulerStorage1.Appointments.Mappings.Description = "Description";
            schedulerStorage1.Appointments.Mappings.End = "EndDate";
            schedulerStorage1.Appointments.Mappings.Label = "Label";
            schedulerStorage1.Appointments.Mappings.Location = "Location";
            schedulerStorage1.Appointments.Mappings.RecurrenceInfo = "RecurrenceInfo";
            schedulerStorage1.Appointments.Mappings.ReminderInfo = "ReminderInfo";
            schedulerStorage1.Appointments.Mappings.ResourceId = "ResourceID";
            schedulerStorage1.Appointments.Mappings.Start = "StartDate";
            schedulerStorage1.Appointments.Mappings.Status = "Status";
            schedulerStorage1.Appointments.Mappings.Subject = "Subject";
            schedulerStorage1.Appointments.Mappings.Type = "Type";

            schedulerStorage1.Resources.Mappings.Caption = "ResourceName";
            schedulerStorage1.Resources.Mappings.Id = "id";
        }

        private void schedulerStorage1_AppointmentsChanged(object sender, DevExpress.XtraScheduler.PersistentObjectsEventArgs e)
        {
            // Saves through the context that loaded the bound objects. Changes to objects from any
            // other context would not be picked up.
            dbAgenda.SaveChanges();
        }

        private void schedulerStorage1_ReminderAlert(object sender, DevExpress.XtraScheduler.ReminderEventArgs e)
        {
            // A new reminders form is built for each alert, from the storage that raised it.
            DevExpress.XtraScheduler.Forms.RemindersForm remindersForm = new DevExpress.XtraScheduler.Forms.RemindersForm((DevExpress.XtraScheduler.SchedulerStorage)sender);
            remindersForm.OnReminderAlert(e);
        }

        /// <summary>
        /// Rebuilds the shortcut bar. Unsubscribing first keeps repeated calls from adding the
        /// click handler to the static event twice.
        /// </summary>
        public void criaToolBar()
        {
            Cadastros.BarraAtalhos.AtalhoClicado -= BarraAtalhos_AtalhoClicado;
            Control[] pcs = this.Controls.Find("pnTopoAtalhos", false);
            if (pcs.Count() > 0)
            {
                foreach (Control pc in pcs)
                    this.Controls.Remove(pc);
            }

            // When nobody is logged in, the bar stays removed and no click handler is attached.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado == null) return;

            Cadastros.BarraAtalhos.AtalhoClicado += BarraAtalhos_AtalhoClicado;
            Cadastros.BarraAtalhos.CriarBarraLateral(this, BancoDados.ConfiguracaoOperador.OperadorLogado.id);
            // The bar is found by the name pnTopoAtalhos and gets the context menu with the
            // "Gerenciar Painel" and "Criar novo atalho" items.
            this.Controls["pnTopoAtalhos"].ContextMenuStrip = contextMenuStrip1;
        }

        /// <summary>
        /// Opens the screen tied to a shortcut. When nobody is logged in, it asks for a login first
        /// and stops if the login is not completed.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            try
            {
                //Usuario n logado chama tela de login
                if (BancoDados.ConfiguracaoOperador.OperadorLogado == null)
                {
                    ucLogin ucLog = new ucLogin();
                    Funcoes.efetuarLogin(ucLog);
                    if (BancoDados.ConfiguracaoOperador.OperadorLogado == null) return;
                    BancoDados.ConfiguracaoOperador.atualizaPapelParede(null, "");
                }

                string tag = "";
                string descricao = "";
                // The tag holds an assembly-qualified type name. A Control's caption falls back to
                // its AccessibleName when its Text is empty.
                if (sender is Control)
                {
                    var control = sender as Control;
                    tag = (control.Tag ?? "").ToString();
                    descricao = string.IsNullOrEmpty(control.Text) ? (control.AccessibleName ?? "") : control.Text;
                }
                else if (sender is TryToolStripButton)
                {
                    var control = sender as TryToolStripButton;
                    tag = (control.Tag ?? "").ToString();
                    descricao = control.Text;
                }
                
                if (string.IsNullOrEmpty(tag))
                    return;

                // Shortcuts still pointing to FEmissaoNFAntigo are redirected to FEmissaoNF,
                // keeping the shortcut's caption.
                if (tag == "Cadastros.FEmissaoNFAntigo, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")
                    Funcoes.AbrirTela("Cadastros.FEmissaoNF, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", descricao, this, false, false, dockManager1, documentManager1);
                else
                    Funcoes.AbrirTela(tag, descricao, this, false, false, dockManager1, documentManager1);
            }
            catch (Exception ex)
            {
                // Concatenation turns InnerException into its ToString text, or into an empty
                // string when there is none.
                MessageBox.Show("Não foi possível abrir a tela, detalhes do erro: " + ex.Message + Environment.NewLine + Environment.NewLine + ex.InnerException);
            }
        }

        #region Cobrança

        /// <summary>
        /// Asks the web service for this installation's charges. The CNPJ comes from the first
        /// liberacao row, which is decrypted and read as XML. The result is a list of charges or
        /// the exception.
        /// </summary>
        private void bwCobrancas_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string senha = "<LIBERACAO_DECRYPT_KEY>";
                string cnpjAdminitrativo = "<CNPJ_ADMINISTRATIVO>";

                var web = new wsLiberaTryNFe.Service1();

                // Proxy settings come from appSettings, and a proxy is used only when
                // proxyUtilizar is "S". A missing or invalid key makes the block fail, and the
                // call then goes out without a proxy.
                try
                {
                    string proxyUtilizar = ConfigurationManager.AppSettings["proxyUtilizar"].ToString();
                    if (proxyUtilizar == "S")
                    {
                        string proxyEndereco = ConfigurationManager.AppSettings["proxyEndereco"].ToString();
                        int proxyPorta = int.Parse(ConfigurationManager.AppSettings["proxyPorta"].ToString());
                        string proxyLogin = ConfigurationManager.AppSettings["proxyLogin"].ToString();
                        string proxySenha = ConfigurationManager.AppSettings["proxySenha"].ToString();

                        var webProxy = new System.Net.WebProxy(proxyEndereco, proxyPorta);
                        webProxy.Credentials = new System.Net.NetworkCredential(proxyLogin, proxySenha);

                        web.Proxy = webProxy;
                    }
                }
                catch { }

                using (BancoDados.VallaRelOnlineEntities db = new BancoDados.VallaRelOnlineEntities())
                {
                    // With no liberacao row, e.Result stays null, and the completion handler does
                    // nothing visible.
                    var l = db.liberacao.FirstOrDefault();
                    string liberacao = "";
                    if (l != null)
                    {
                        liberacao = l.liberacao1;
                        string s = Funcoes.DecryptString(liberacao, senha);
                        wsLiberaTryNFe.dadosLiberacao d = new wsLiberaTryNFe.dadosLiberacao();
                        System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(d.GetType());
                        System.IO.StringReader sr = new System.IO.StringReader(s);
                        System.Xml.XmlTextReader xr = new System.Xml.XmlTextReader(sr);
                        // DTD processing is turned off before the decrypted text is deserialized.
                        xr.DtdProcessing = System.Xml.DtdProcessing.Prohibit;


                        d = ser.Deserialize(xr) as wsLiberaTryNFe.dadosLiberacao;

                        e.Result = web.obterCobrancas(d.cnpj, cnpjAdminitrativo).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception becomes the result, so the completion handler sees a non-list and
                // skips the alert.
                e.Result = ex;
            }
        }

        /// <summary>
        /// Shows the invoice button and, once per form, a cobrança alert for administrators.
        /// </summary>
        private void bwCobrancas_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The check runs at completion time, so an operator who logs out or changes during
                // the web call gets no alert.
                if (BancoDados.ConfiguracaoOperador.OperadorLogado == null || !BancoDados.ConfiguracaoOperador.OperadorLogado.idnAdministrador.GetValueOrDefault(false))
                    return;

                if (e.Result is List<wsLiberaTryNFe.DadosCobranca>)
                {
                    List<wsLiberaTryNFe.DadosCobranca> cobrancas = e.Result as List<wsLiberaTryNFe.DadosCobranca>;
                    // Keeps unpaid charges sorted by due date, latest first. The charge chosen
                    // below is therefore the one due last.
                    List<wsLiberaTryNFe.DadosCobranca> cobrancasAVencer = cobrancas.Where(c => c.quitado != true).OrderByDescending(c => c.vencimento).ToList();
                    if (cobrancasAVencer != null && cobrancasAVencer.Any())
                    {
                        var DadosCobrancas = cobrancasAVencer.FirstOrDefault();
                        //Caso exista cobrança exibe aviso
                        this.tbCobranca.Visible = true;
                        this.tbCobranca.Text = "Consulte aqui suas faturas";

                        // The button turns dark red when even the latest unpaid charge is already
                        // past due.
                        if (DadosCobrancas.vencimento < DateTime.Now)
                            this.tbCobranca.ForeColor = Color.DarkRed;
                        else
                            this.tbCobranca.ForeColor = Color.DarkBlue;

                        //Notifica o cliente apenas em caso de não exibir aviso especifico
                        if (!notificadoCobranca)
                        {
                            if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoCobrancaMensalidade)
                            {
                                // The charges screen is built even when none of the alert windows
                                // below applies; it becomes the alert's tag.
                                FCobranca cobranca = new FCobranca(false, null);

                                //Notifica os clientes com 1 até 3 dias de antecedencia para vencimento
                                if (DadosCobrancas.vencimento > DateTime.Today && DadosCobrancas.vencimento <= DateTime.Today.AddDays(3) && !BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoCobrancaMensalidade)
                                {
                                    // With today as day D, a due date of D+1 to D+3 lands here, D
                                    // itself takes the next branch, an earlier date the third, and
                                    // D+4 or later gets no alert.
                                    this.acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                                    acPrincipal.Show(null, "<b>Informações de Cobrança</b>", "Olá! Sua fatura com vencimento em " + DadosCobrancas.vencimento.ToString("dd/MM/yyyy") + " já está disponível para pagamento!", "Clique para Consultar!", Componentes.Imagens.invoice_4_32, cobranca);
                                }
                                //Notifica os clientes do dia do vencimento
                                else if (DadosCobrancas.vencimento == DateTime.Today)
                                {
                                    this.acPrincipal.AppearanceCaption.ForeColor = Color.Orange;
                                    acPrincipal.Show(null, "<b>Vencimento de Cobrança</b>", "Olá! Sua fatura vence hoje. Realize o pagamento para evitar o bloqueio de acesso ao sistema!", "Clique para Consultar!", Componentes.Imagens.invoice_4_32, cobranca);
                                }
                                //notifica clientes com vencimento atrasado
                                else if (DadosCobrancas.vencimento < DateTime.Today)
                                {
                                    this.acPrincipal.AppearanceCaption.ForeColor = Color.Orange;
                                    acPrincipal.Show(null, "<b>Vencimento de Cobrança</b>", "Olá! Sua fatura está vencida. Realize o pagamento para evitar o bloqueio de acesso ao sistema!", "Clique para Consultar!", Componentes.Imagens.invoice_4_32, cobranca);
                                }
                            }

                            // Set once any unpaid charge is seen, whether or not an alert was
                            // shown, so the alert is tried only once for the life of the form.
                            notificadoCobranca = true;
                        }
                    }

                    // Both lists are cleared after use. Only the caption and colour set above stay
                    // on the button.
                    cobrancas.Clear();
                    cobrancasAVencer.Clear();
                }

                // Desabilita o timer caso já tenha notificado de cobrança
                if (notificadoCobranca)
                    tmCobranca.Enabled = false;
            }
            catch (Exception ex)
            {
                // tmCobranca is turned back on only from here, when this handler itself throws. In
                // the normal case, later checks come from atualizaDadosOperador.
                tmCobranca.Enabled = true;
            }
        }

        private void tmCobranca_Tick(object sender, EventArgs e)
        {
            // The busy check stops a tick from starting a second run, and the timer stays off
            // until the completion handler decides.
            if (!bwCobrancas.IsBusy)
            {
                bwCobrancas.RunWorkerAsync();
                tmCobranca.Enabled = false;
            }
        }

        private void tbCobranca_ButtonClick(object sender, EventArgs e)
        {
            FCobranca uc = new FCobranca(false, null);
            Funcoes.exibeUserControl(uc).ShowDialog();
        }

        private void verCobrançasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FCobranca uc = new FCobranca(false, null);
            Funcoes.exibeUserControl(uc).ShowDialog();
        }

        /// <summary>
        /// Logs the operator out and shows the login. A confirmation is asked only when someone is
        /// logged in.
        /// </summary>
        private void btnOperador_ButtonClick(object sender, EventArgs e)
        {
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                if (MessageBox.Show("Tem certeza que deseja deslogar o Operador ativo?", "Deslogar Operador?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            // Iterates over a copy, because RemovePanel changes the Panels collection. Every open
            // tab is closed before the operator changes.
            foreach (DockPanel dpan in this.dockManager1.Panels.ToList())
                dockManager1.RemovePanel(dpan);

            // The register is cleared together with the operator, so the next operator has to log
            // into a register again.
            BancoDados.ConfiguracaoOperador.OperadorLogado = null;
            BancoDados.ConfiguracaoOperador.CaixaLogado = null;
            ucLogin ucLog = new ucLogin();
            Funcoes.efetuarLogin(ucLog);
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null) BancoDados.ConfiguracaoOperador.atualizaPapelParede(null, "");
            criaToolBar();

            // The comanda timer restarts only for a new operator whose settings print pre-sale
            // tickets automatically.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                if (BancoDados.ConfiguracaoOperador.OperadorConfiguracao.idnImprimirTickePreVendaAppAutomaticamente.GetValueOrDefault(false))
                {
                    tmVerificaComandasImprimir.Enabled = true;
                }
        }

        private void btCaixaLogado_ButtonClick(object sender, EventArgs e)
        {
            Funcoes.AbrirTela("Cadastros.ucLoginCaixa, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Logar Caixa", this, false, false, dockManager1, documentManager1);
            return;
        }

        private void btnSelecionarPapelParede_ButtonClick(object sender, EventArgs e)
        {
            Cadastros.ucSelecionarPapelParede ucPape = null;

            // Opens the selector on the active configuration when one was stored by
            // carregaPapelParede.
            if (BancoDados.ConfiguracaoOperador.idConfiguracaoPapelParede > 0)
                ucPape = new Cadastros.ucSelecionarPapelParede(BancoDados.ConfiguracaoOperador.idConfiguracaoPapelParede);
            else ucPape = new Cadastros.ucSelecionarPapelParede();

            Funcoes.exibeUserControl(ucPape, true, true, "Alterar Papel de Parede").ShowDialog();
        }

        private void btnConsultarEstoque_ButtonClick(object sender, EventArgs e)
        {
            // The idnUtilizarTelaSelecaoAntiga parameter picks the old selection screen. Both
            // screens filter out products with idnBaixa set.
            if (ConfiguracoesNovo.ValorParametro<bool?>("idnUtilizarTelaSelecaoAntiga").GetValueOrDefault(false))
            {
                Cadastros.FSelecao s = new Cadastros.FSelecao();
                s.Filtro = "(coalesce(idnBaixa, 0) = 0)";
                s.Selecao("produto", "", false, false, false, false);
            }
            else
            {
                Cadastros.FSelecaoProdutos s = new Cadastros.FSelecaoProdutos();
                s.Filtro = "(coalesce(idnBaixa, 0) = 0)";
                s.SelecaoUnica = true;
                s.Show();
            }
        }

        private void btnNovoAtalho_ButtonClick(object sender, EventArgs e)
        {

            ucMenuAtivo ucAto = new ucMenuAtivo();
            Funcoes.exibeUserControl(ucAto, true, true, "Adicionar Atalho").ShowDialog();
        }

        private void btnConsultaDoctos_ButtonClick(object sender, EventArgs e)
        {
            ucConsDocumentosFiscais ucDctos = new ucConsDocumentosFiscais();
            Funcoes.exibeUserControl(ucDctos, true, true, "Consultar Documentos").ShowDialog();
        }

        #endregion

        #region Impressão Documentos

        /// <summary>
        /// Pauses polling while the worker runs; the completion handler always turns the timer back
        /// on.
        /// </summary>
        private void tmImpressaoDoctos_Tick(object sender, EventArgs e)
        {
            if (!bwImpressaoDoctos.IsBusy)
            {
                bwImpressaoDoctos.RunWorkerAsync();
                tmImpressaoDoctos.Enabled = false;
            }
        }

        [Obsolete]
        private void bwImpressaoDoctos_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reads the ids of today's documents waiting to be printed. The query key depends on
            // the environment: terminal-server session name plus operator id, machine name plus
            // operator id on web, or machine name only.
            try
            {
                List<int> result = null;

                if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                {
                    // Only the date part is passed, so the query covers the current day.
                    DateTime consultar = System.DateTime.Now.Date;
                    if (Cadastros.Funcoes.isSystemRunningTS())
                    {
                        result = Funcoes.obterDocumentosImprimirVM(consultar, System.Environment.GetEnvironmentVariable("SESSIONNAME"), BancoDados.ConfiguracaoOperador.OperadorLogado.id);
                    }
                    else if (Cadastros.Funcoes.isSystemRunningWeb())
                    {
                        result = Funcoes.obterDocumentosImprimir(consultar, System.Environment.MachineName, BancoDados.ConfiguracaoOperador.OperadorLogado.id);
                    }
                    else
                    {
                        result = Funcoes.obterDocumentosImprimir(consultar, System.Environment.MachineName, 0);
                    }
                }

                // With nobody logged in, result stays null and this call throws. The catch stores
                // that exception, and the completion handler then only re-arms the timer.
                e.Result = result.ToList();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Prints each returned document according to its kind. NFS-e is not printed by this
        /// handler.
        /// </summary>
        private void bwImpressaoDoctos_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Realiza a consulta e verificação dos documentos e realiza a impressão e retorno

            try
            {
                if (e.Result is List<int>)
                {
                    if ((e.Result as List<int>).Count > 0)
                    {
                        using (BancoDados.VallaRelOnlineEntities db = new BancoDados.VallaRelOnlineEntities())
                        {
                            List<int> notas = e.Result as List<int>;
                            List<notafiscal> nfs = db.notafiscal.Where(c => notas.Contains(c.id)).ToList();

                            foreach (notafiscal nf in nfs)
                            {
                                // NFC-e is checked before NF-e here, the reverse of
                                // ConfiguracaoOperador_ImpressaoDocumentoFiscal, so a note flagged
                                // for both prints as NFC-e in this handler.
                                if (nf.idnEmiteNFCe == true)
                                {
                                    if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                        Cadastros.Funcoes.ImprimeDanfeNFCeFR(nf, false, "");
                                    else
                                        Cadastros.Funcoes.exportaDanfeNFCeFR(nf, true, false);
                                }
                                else if (nf.idnEmiteCte)
                                {
                                    Cadastros.Funcoes.ImprimeDacteFR(nf, false, "");
                                }
                                else if (nf.idnEmiteNF)
                                {
                                    if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                    {
                                        Cadastros.Funcoes.ImprimeDanfeFR(nf, false, "", false, ConfiguracoesNovo.ValorParametro<bool?>("idnNaoExibirDanfe").GetValueOrDefault(false));
                                    }
                                    else
                                        Cadastros.Funcoes.exportaDanfeFR(nf, true, false);
                                }
                                else if (nf.idnEmiteCTeOS == true)
                                {
                                    Cadastros.Funcoes.ImprimeDacteOSFR(nf, false, "");
                                }
                                else if (nf.idnEmiteMDFe == true)
                                {
                                    Cadastros.Funcoes.ImprimeDamdfeFR(nf, false, "");
                                }
                            }

                            notas.Clear();
                            nfs.Clear();
                        }
                    }
                }

                // Re-armed on success and in the catch, so a failing print does not stop later
                // polling.
                tmImpressaoDoctos.Enabled = true;
            }
            catch (Exception ex)
            {
                tmImpressaoDoctos.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// KeyPreview is set on the form, so these shortcuts run before the focused control handles
        /// the key.
        /// </summary>
        private void FPrincipalNovo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F10)
            {
                // Evita o MenuStrip reagir ao F10
                e.SuppressKeyPress = true;
            }

            // Ctrl+Q searches with the logged operator's id; with nobody logged in, who has no
            // shortcut bar either, it does nothing.
            if (e.KeyCode == Keys.Q && e.Modifiers == Keys.Control)
            {
                // Handled and suppressed first, so the focused control never receives Ctrl+Q.
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                    Cadastros.BarraAtalhos.AtivarPesquisa(this, BancoDados.ConfiguracaoOperador.OperadorLogado.id);
            }
            else
            {
                // Ctrl+Shift+Alt+O lists every Form and UserControl type in Cadastros.dll and
                // opens the chosen one. Because the modifiers combine three keys, the shortcut
                // lookup below is skipped for this key.
                if (e.KeyCode == Keys.O && e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    string path = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                    var assembly = Assembly.LoadFile(path + "\\Cadastros.dll");

                    // IsSubclassOf also matches indirect subclasses, so screens derived from other
                    // screens are listed as well.
                    List<Type> tipos = assembly.GetTypes().Where(c => c.IsSubclassOf(typeof(UserControl)) || c.IsSubclassOf(typeof(Form))).ToList();

                    ucControles ucCon = new ucControles(tipos);

                    Funcoes.exibeUserControl(ucCon).ShowDialog();

                    // Opens the chosen type only when a row is selected and the dialog was
                    // confirmed, passing its assembly-qualified name with an empty caption.
                    if (ucCon.dgvPesquisar.CurrentRow != null && ucCon.confirmou)
                    {
                        string tela = (ucCon.dgvPesquisar.CurrentRow.DataBoundItem as Type).AssemblyQualifiedName;

                        Funcoes.AbrirTela(tela, "", this, false, false, dockManager1, documentManager1);
                    }

                    tipos.Clear();
                }

                // ATALHO PARA ABERTURA DE TELAS COM TECLAS CTRL E ALT COM TECLA NUMÉRICA 
                if ((e.Modifiers == Keys.Control || e.Modifiers == Keys.Alt) && e.KeyCode != e.Modifiers)
                {
                    try
                    {
                        using (BancoDados.VallaRelOnlineEntities db = new BancoDados.VallaRelOnlineEntities())
                        {

                            // Shortcuts are stored as a modifier word, CTRL or ALT, plus a key
                            // text.
                            string modifier = e.Modifiers == Keys.Control ? "CTRL" : "ALT";

                            List<string> listaNumeros = new List<string>();
                            listaNumeros.Add("D1");
                            listaNumeros.Add("D2");
                            listaNumeros.Add("D3");
                            listaNumeros.Add("D4");
                            listaNumeros.Add("D5");
                            listaNumeros.Add("D6");
                            listaNumeros.Add("D7");
                            listaNumeros.Add("D8");
                            listaNumeros.Add("D9");
                            listaNumeros.Add("D0");

                            // Letter keys convert to one character, such as "K". Digit keys
                            // convert to names such as "D3" and are reduced to "3". Keys such as
                            // F1 give "F1", which fails both tests, so Ctrl+F1 reaches only the
                            // branch below.
                            var tecla = e.KeyCode.ToString();

                            if (tecla.Length == 1 || listaNumeros.Contains(tecla))
                            {
                                if (listaNumeros.Contains(tecla))
                                    tecla = tecla.Replace("D", "");

                                // The first screen with this modifier and key is opened; if
                                // several screens share a combination, only one of them is used.
                                var telaBase = db.Telas.Where(c => c.teclaAtalho1 == modifier && c.teclaAtalho2 == tecla).FirstOrDefault();
                                if (telaBase != null)
                                {
                                    Funcoes.AbrirTela(telaBase.controle, telaBase.descricao, this, false, false, dockManager1, documentManager1);
                                }
                            }

                            listaNumeros.Clear();

                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }

                // Ctrl+F1 opens the stock search, Ctrl+F2 the document search, and Ctrl+F4 closes
                // the active tab when there is one.
                if (e.KeyCode == Keys.F1 && e.Modifiers == Keys.Control)
                {
                    this.btnConsultarEstoque_ButtonClick(this.btnConsultarEstoque, null);
                }
                else if (e.KeyCode == Keys.F2 && e.Modifiers == Keys.Control)
                {
                    this.btnConsultaDoctos_ButtonClick(null, null);
                }
                else if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Control)
                {
                    if (documentManager1.View.ActiveDocument != null)
                        documentManager1.View.Controller.Close(documentManager1.View.ActiveDocument);
                }
            }
        }

        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Managing shortcuts needs a logged operator, whose id selects the list to edit.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado == null) return;

            Cadastros.ListaAcessoRapido luAtivo = new Cadastros.ListaAcessoRapido(BancoDados.ConfiguracaoOperador.OperadorLogado.id);
            luAtivo.gerenciarAtalhos();
        }

        private void criarNovoAtalhoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucMenuAtivo ucAto = new ucMenuAtivo();
            Funcoes.exibeUserControl(ucAto, true, true, "Adicionar Atalho").ShowDialog();
        }

        #region Consultar Notas Pendentes

        /// <summary>
        /// The worker's DoWork is attached in the designer. This tick only pauses the timer while
        /// that worker runs.
        /// </summary>
        private void tmDctosPendentes_Tick(object sender, EventArgs e)
        {
            if (!bwDctosPendentes.IsBusy)
            {
                bwDctosPendentes.RunWorkerAsync();
                tmDctosPendentes.Enabled = false;
            }
        }

        /// <summary>
        /// Warns about notes that were issued with errors and not authorised, given a list of their
        /// ids.
        /// </summary>
        private void bwDctosPendentes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<int>)
                {
                    if ((e.Result as List<int>).Count > 0)
                    {
                        List<int> notas = e.Result as List<int>;

                        if (notas.Count() > 0)
                        {
                            // Nothing is shown while the form is minimised. The timer is still
                            // re-armed, so the warning comes on a later check.
                            if (!(this.WindowState == FormWindowState.Minimized))
                            {
                                // Alerts are matched by caption, so while one notas-pendentes
                                // alert is open no second one is added. The existing one keeps its
                                // original count.
                                var registro = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Atenção Notas Pendentes</b>").FirstOrDefault();
                                if (registro == null)
                                {
                                    ucConsNotasPendentes ucTela = new ucConsNotasPendentes();
                                    this.acPrincipal.AppearanceCaption.ForeColor = Color.Orange;
                                    acPrincipal.Show(this, "<b>Atenção Notas Pendentes</b>", notas.Count().ToString() + " Notas Fiscais emitidas apresentam erros e não foram autorizadas. Entre em contato com o suporte para regularizar a situação!", "Clique para Consultar!", Componentes.Imagens.market_2_32, ucTela);
                                }
                            }
                        }

                        notas.Clear();
                    }
                }

                // Both paths re-arm the timer unless the operator has turned the warning off, so
                // disabling it stops the 5-minute cycle.
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro)
                    tmDctosPendentes.Enabled = true;
            }
            catch (Exception ex)
            {
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro)
                    this.tmDctosPendentes.Enabled = true;
            }
        }

        private void toolTipController1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            Cadastros.ucConsNotasPendentes ucTela = new Cadastros.ucConsNotasPendentes();
            Funcoes.exibeUserControl(ucTela).ShowDialog();
        }
        #endregion

        #region Autorização Supervisionada

        private void toolTipAutorizacaoSupervisor_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {

        }

        /// <summary>
        /// Counts supervised-authorisation requests that are neither being analysed nor answered,
        /// and that are addressed to this operator or to nobody in particular.
        /// </summary>
        private void bwAutorizacaoSupervisor_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // With nobody logged in, or operator 999, e.Result stays null, and the completion
                // handler closes any open alert.
                if (BancoDados.ConfiguracaoOperador.OperadorLogado == null || BancoDados.ConfiguracaoOperador.OperadorLogado.id == 999)
                    return;

                using (BancoDados.VallaRelOnlineEntities db = new BancoDados.VallaRelOnlineEntities())
                {
                    int count = db.AutorizacaoSupervisor.Where(c => c.idnAnalisando == false && c.idnResposta == null && (c.idOperadorAutorizar == BancoDados.ConfiguracaoOperador.OperadorLogado.id || c.idOperadorAutorizar == null)).Count();

                    // A zero count becomes null, so the completion handler treats "none pending"
                    // and a failed query the same way.
                    if (count > 0)
                        e.Result = count;
                    else
                        e.Result = null;
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Keeps a single alert in step with the pending count: it creates the alert, updates its
        /// text, or closes it.
        /// </summary>
        private void bwAutorizacaoSupervisor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var registro = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Análises de Venda Pendentes</b>").FirstOrDefault();

                if (e.Result != null)
                {
                    // With a count of 2 the text becomes "Você possui <b>2</b> análise(s) ...". An
                    // open alert with this caption only has its text replaced.
                    int count = e.Result as int? ?? 0;
                    if (count > 0)
                    {
                        string message = string.Format("Você possui <b>{0}</b> análise(s) da Autorização Supervisionada que precisam ser verificadas!", count);

                        if (registro == null)
                        {
                            ucConsLiberacoesSupervisor ucTela = new ucConsLiberacoesSupervisor();
                            this.acPrincipal.AppearanceCaption.ForeColor = Color.Yellow;
                            acPrincipal.Show(this, "<b>Análises de Venda Pendentes</b>", message, "Clique aqui para Consultar!", Componentes.Imagens.alert_32, ucTela);
                        }
                        else
                            registro.AlertInfo.Text = message;
                    }
                }
                else //Fecha um alerta caso necessário
                {
                    if (registro != null && registro is AlertForm)
                        registro.Close();
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// The timer is never paused here, so it fires every 5 seconds and simply skips ticks while
        /// a query is still running.
        /// </summary>
        private void tmAutorizacaoSupervisor_Tick(object sender, EventArgs e)
        {
            if (!bwAutorizacaoSupervisor.IsBusy)
                bwAutorizacaoSupervisor.RunWorkerAsync();
        }
        #endregion

        #region Impressão Comanda
        /// <summary>
        /// The comanda check pauses its timer until the completion handler decides whether printing
        /// continues.
        /// </summary>
        private void tmVerificaComandasImprimir_Tick(object sender, EventArgs e)
        {
            if (!bwVerificaComandasImprimir.IsBusy)
            {
                bwVerificaComandasImprimir.RunWorkerAsync();
                tmVerificaComandasImprimir.Enabled = false;
            }

        }

        private void bwVerificaComandasImprimir_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Exceptions become the result, and the completion handler logs them. The worker
                // itself never fails with an unhandled exception.
                ComandaImpressaoBackground cib = new ComandaImpressaoBackground();
                cib.ProcessarComandasPendentes();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        private void bwVerificaComandasImprimir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is Exception exErro)
                {
                    // The error is logged against the logged filial.
                    var idFilial = BancoDados.ConfiguracaoOperador.EmitenteLogado.id;
                    Cadastros.Funcoes.registrarAtividade(idFilial, "Erro na impressão automática de Comandas", exErro.ToString(), TipoRegistroAtividade.clErroAplicacao);
                }
            }
            finally
            {
                // Restarts only while the operator's setting is on. With no operator
                // configuration, the timer stays off.
                if (BancoDados.ConfiguracaoOperador.OperadorConfiguracao != null)
                    tmVerificaComandasImprimir.Enabled = BancoDados.ConfiguracaoOperador.OperadorConfiguracao.idnImprimirTickePreVendaAppAutomaticamente.GetValueOrDefault(false);
            }
        }
        #endregion

        /// <summary>
        /// Closes without prompting when inactivity requested the close. Otherwise the user
        /// confirms, but only when tabs are open, and then the backup updater may run.
        /// </summary>
        private void FPrincipalNovo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!BancoDados.ConfiguracaoOperador.idnSolicitadoFechamentoPorInatividade)
            {
                if (this.dockManager1.Panels.Count > 0)
                {
                    if (MessageBox.Show("Deseja realmente sair do Sistema?", "Fechar Sistema?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoBackup)
                    Funcoes.abrirAtualizadorParaBackup();
            }
        }

        private void FPrincipalNovo_Shown(object sender, EventArgs e)
        {
            // Runs once the form is first displayed, so the background cleanup does not delay
            // Load.
            DevExpressStartupCleaner.StartCleanupInBackground("v22.2", 5000);
        }

        #region Pedidos Mobile Sincronizados

        /// <summary>
        /// Pauses polling while the worker runs; the completion handler re-enables it in every
        /// case.
        /// </summary>
        private void tmVerificaNovosPedidosSincronizadosApp_Tick(object sender, EventArgs e)
        {
            if (!bwVerificaNovosPedidosSincronizadosApp.IsBusy)
            {
                bwVerificaNovosPedidosSincronizadosApp.RunWorkerAsync();
                tmVerificaNovosPedidosSincronizadosApp.Enabled = false;
            }
        }

        private void bwVerificaNovosPedidosSincronizadosApp_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = Funcoes.obterNovosPedidosSincronizadosAppEIfood();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Splits the synchronised orders into iFood orders and mobile-app orders, and shows one
        /// alert for each non-empty group.
        /// </summary>
        private void bwVerificaNovosPedidosSincronizadosApp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Verifica os pedidos sincronizados e realiza o alerta na aplicação

            try
            {
                if (e.Result is List<pedido>)
                {
                    List<pedido> ped = e.Result as List<pedido>;

                    var pedidosIfood = ped.Where(c => c.plataforma == "IFOOD").ToList();
                    // App orders are those flagged as synchronised, excluding pre-sale comandas
                    // and delivery orders. An iFood order that also meets these flags is counted
                    // in both alerts.
                    var pedidosApp = ped.Where(c => c.idnSincronizadoApp == true && c.idnPreVendaComanda != true && c.idnPedidoDelivery != true).ToList();

                    if (pedidosIfood.Count > 0)
                    {
                        ucMonitoramentoPedidosDelivery ucTela = new ucMonitoramentoPedidosDelivery();


                        this.acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                        acPrincipal.Show(this, "<b>Novos Pedidos Sincronizados</b>", pedidosIfood.Count().ToString() + " Pedidos foram Sincronizados pelo Ifood!", "Clique para Consultar os Pedidos!", Componentes.Imagens.relatoriosAumento, ucTela);
                    }
                    if (pedidosApp.Count > 0)
                    {
                        ucConsPedido ucTela = new ucConsPedido();

                        this.acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                        acPrincipal.Show(this, "<b>Novos Pedidos Sincronizados</b>", pedidosApp.Count().ToString() + " Pedidos foram Sincronizados pelo App Mobile!", "Clique para Consultar os Pedidos!", Componentes.Imagens.relatoriosAumento, ucTela);
                    }

                    pedidosIfood.Clear();
                    pedidosApp.Clear();

                    ped.Clear();
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // In finally, so a bad result or a failed alert never stops the 5-minute polling.
                tmVerificaNovosPedidosSincronizadosApp.Enabled = true;
            }
        }
        #endregion

        #region Baixar Atividade

        /// <summary>
        /// Opens the user control carried by a clicked alert as a tab, after checking the
        /// operator's access to that screen.
        /// </summary>
        private void acPrincipal_AlertClick(object sender, AlertClickEventArgs e)
        {
            if (e.Info.Tag is UserControl)
            {
                // Without a logged operator the alert is just closed, since no access check can be
                // made.
                if (BancoDados.ConfiguracaoOperador.OperadorLogado == null)
                {
                    e.AlertForm.Close();
                    return;
                }

                // The control's type name is looked up in Telas. Screens that are not registered
                // there skip both restriction checks.
                string nomeControle = ((e.Info.Tag as UserControl).GetType()).AssemblyQualifiedName;
                using (BancoDados.VallaRelOnlineEntities db = new BancoDados.VallaRelOnlineEntities())
                {
                    var telaBanco = db.Telas.Where(c => c.controle == nomeControle).FirstOrDefault();
                    if (telaBanco != null)
                    {
                        // A block on the operator is checked first, then a block on the operator's
                        // group. Either one closes the alert with a message.
                        var restricaoPorOperador = db.OperadorRestricao.Where(c => c.idOperador == BancoDados.ConfiguracaoOperador.OperadorLogado.id && c.idTela == telaBanco.id).FirstOrDefault();
                        if (restricaoPorOperador != null && restricaoPorOperador.idnBloquearAcesso.GetValueOrDefault(false))
                        {
                            MessageBox.Show("Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            e.AlertForm.Close();
                            return;
                        }

                        if (BancoDados.ConfiguracaoOperador.OperadorLogado.idGrupoOperador != null)
                        {
                            var restricaoPorGrupo = db.OperadorRestricao.Where(c => c.idGrupoOperador == BancoDados.ConfiguracaoOperador.OperadorLogado.idGrupoOperador && c.idTela == telaBanco.id).FirstOrDefault();
                            if (restricaoPorGrupo != null && restricaoPorGrupo.idnBloquearAcesso.GetValueOrDefault(false))
                            {
                                MessageBox.Show("O Grupo do operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                e.AlertForm.Close();
                                return;
                            }
                        }
                    }
                }

                // The alert's control is moved into a new tab whose title is the alert caption
                // with its HTML tags removed.
                Control ucRes;
                ucRes = e.Info.Tag as UserControl;
                ucRes.Dock = DockStyle.Fill;
                DockPanel panel = dockManager1.AddPanel(DockingStyle.Float);
                panel.DockAsMdiDocument();
                panel.Text = Cadastros.Funcoes.StripHTML(e.Info.Caption);
                panel.Register(dockManager1);
                panel.Controls.Add(ucRes);
                panel.ClosedPanel += Panel_ClosedPanel;
                documentManager1.View.AddDocument(panel);
                dockManager1.Panels.LastOrDefault().Focus();

                // The alert form is disposed once its control has been moved into the tab.
                e.AlertForm.Dispose();
            }
        }

        /// <summary>
        /// Unsubscribes before disposing, so the closed panel and the control it holds are
        /// released.
        /// </summary>
        private void Panel_ClosedPanel(object sender, DockPanelEventArgs e)
        {
            try
            {
                e.Panel.ClosedPanel -= Panel_ClosedPanel;
                e.Panel.Dispose();
            }
            catch { }
        }

        private void acPrincipal_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            // Any close not started by the user is cancelled, such as the display time running
            // out. Alerts therefore stay on screen until the user clicks, closes them, or code
            // handles them.
            e.Cancel = e.CloseReason != AlertFormCloseReason.UserClosing;
        }

        #endregion

        #region Atividades do Operador

        /// <summary>
        /// Not paused while the worker runs; a tick that finds it busy is skipped, giving a refresh
        /// about every 10 seconds.
        /// </summary>
        private void tmAtividadesOperador_Tick(object sender, EventArgs e)
        {
            if (!bwAtividadesOperador.IsBusy)
                bwAtividadesOperador.RunWorkerAsync();
        }

        private void bwAtividadesOperador_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int idOperador = 0;

                // Administrators keep idOperador 0, which matches every row through the second
                // condition. Other operators see only their own activities.
                if (!BancoDados.ConfiguracaoOperador.OperadorLogado.idnAdministrador.GetValueOrDefault(false))
                    idOperador = BancoDados.ConfiguracaoOperador.OperadorLogado.id;

                using (var db = new VallaRelOnlineEntities())
                {
                    // Returns the 20 most recent entries by dataHora. With nobody logged in, the
                    // property access throws, the catch leaves e.Result null, and the grid is
                    // emptied.
                    e.Result = db.RegistroAtividades.Where(c => c.idOperador == idOperador || idOperador == 0).OrderByDescending(c => c.dataHora).Take(20).ToList();
                }
            }
            catch { }
        }

        private void bwAtividadesOperador_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Any result that is not a list, a failure included, replaces the grid data with
                // an empty list.
                if (e.Result is List<RegistroAtividades>)
                    gcAtividades.DataSource = (e.Result as List<RegistroAtividades>);
                else
                    gcAtividades.DataSource = new List<RegistroAtividades>();
            }
            catch { }
        }

        /// <summary>
        /// Asks whether to disable the panel for good. A Yes saves
        /// idnNaoExibirPainelAtividadesOperador on the operator settings and reloads them.
        /// </summary>
        private void dockAtividades_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            if (MessageBox.Show("Deseja desativar este painel?\r\n\r\nVocê poderá habilitá-lo mais tarde, acessando as 'Configurações Gerais > Avisos/Lembretes'!", "Desativar Painel?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                {
                    using (var db = new VallaRelOnlineEntities())
                    {
                        var idOperador = BancoDados.ConfiguracaoOperador.OperadorLogado.id;
                        var opConfiguracao = db.OperadorConfiguracoes.Where(c => c.idOperador == idOperador).FirstOrDefault();
                        if (opConfiguracao != null)
                        {
                            opConfiguracao.idnNaoExibirPainelAtividadesOperador = true;

                            db.OperadorConfiguracoes.ApplyCurrentValues(opConfiguracao);
                            db.SaveChanges();

                            BancoDados.ConfiguracaoOperador.atualizaOperadorConfiguracao();
                        }
                    }
                }
            }

            // The refresh stops whether the user answered Yes or No, because the panel closes in
            // both cases.
            tmAtividadesOperador.Enabled = false;
        }

        private void dockManager1_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            // Cancels any docking move for the activity panel, so it stays on the right edge.
            if (e.Panel == dockAtividades)
                e.Cancel = true;
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Reads the focused card's activity and shows its full observacao text.
            var resultado = lvAtividades.GetRow(lvAtividades.FocusedRowHandle) as RegistroAtividades;
            if (resultado != null)
            {
                MessageBox.Show(resultado.observacao, "Detalhes da Atividade", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Funcoes.AbrirTela("Cadastros.ucConsRegistroAtividades, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Consultar Atividades", this, false, false, dockManager1, documentManager1);
        }

        /// <summary>
        /// Sends the previous month's files to the accountant for every active configuration whose
        /// day of the month has arrived. A status row records each send as started, succeeded or
        /// failed.
        /// </summary>
        private void bwEnviaDadosContador_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (var db = new VallaRelOnlineEntities())
                {
                    var diaAtual = DateTime.Now.Day;
                    // The month is written without zero padding. In month 3 of year Y the key is
                    // "2/Y", and in month 1 it is "12/" followed by Y-1.
                    var mesAnoEnviar = DateTime.Now.AddMonths(-1).Month.ToString() + "/" + DateTime.Now.AddMonths(-1).Year.ToString();

                    DateTime dataInicio;
                    DateTime dataFim;

                    // The period is always the whole previous month. In month 1 it runs from 1
                    // December to 31 December of the previous year. In month 3 it runs from 1
                    // February to the day before 1 March.
                    if (DateTime.Now.Month == 1)
                    {
                        dataInicio = new DateTime(DateTime.Now.Year - 1, 12, 1);
                        dataFim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1);
                    }
                    else
                    {
                        dataInicio = new DateTime(DateTime.Now.Year, DateTime.Now.Month - 1, 1);
                        dataFim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1);
                    }

                    // Selects configurations whose diaMes is on or before today's day, and which
                    // are not baixado, for emitentes that are not baixado either. A diaMes of 10
                    // is included from day 10 to the end of the month.
                    var opConfiguracoesBD = db.EnvioDadosContador.Join(db.emitente, edc => edc.idEmitente, em => em.id, (edc, em) => new { edc, em })
                                                                 .Where(c => c.edc.diaMes <= diaAtual && (c.edc.idnBaixado == null || c.edc.idnBaixado.Value == false) && (c.em.idnBaixa == null || c.em.idnBaixa.Value == false)).Select(c => c.edc);

                    var opConfiguracoes = opConfiguracoesBD.ToList();

                    if (opConfiguracoes.Count > 0)
                    {
                        foreach (var item in opConfiguracoes)
                        {
                            // Any status row for this emitente and month without the error flag
                            // counts as already sent, including a row still marked as started.
                            // Error rows do not block, so a failed month is retried on the next
                            // run.
                            var enviado = db.EnvioDadosContadorStatus.Where(ec => ec.EnvioDadosContador.idEmitente == item.idEmitente && ec.mesAnoEnviado == mesAnoEnviar && !ec.idnErroStatus).FirstOrDefault();

                            if (enviado != null)
                            {
                                continue;
                            }
                            else
                            {
                                var ecs = new EnvioDadosContadorStatus();
                                try
                                {
                                    ecs.dataEnvio = DateTime.Now;

                                    ecs.idEnvioDadosContador = item.id;

                                    ecs.idnErroStatus = false;
                                    ecs.idnMensagemStatus = "A geração de arquivos foi iniciada e está aguardando conclusão";
                                    ecs.mesAnoEnviado = mesAnoEnviar;

                                    // The started row is saved before generation, so it has an id
                                    // that the error path and the completion alert can find.
                                    db.AddToEnvioDadosContadorStatus(ecs);
                                    db.SaveChanges();

                                    Cadastros.Funcoes.gerarArquivosContador(1, item.idEmitente, dataInicio.Date, dataFim.Date, false, false, false, Cadastros.Funcoes.AcaoGeracaoDadosContador.emailVazio,
                                        item.enderecoEmailPrincipal, item.emailsAdicionais);

                                    ecs.idnEmailEnviado = true;

                                    ecs.idnMensagemStatus = "A geração de arquivos foi concluida com sucesso.";
                                    // The same row is then marked as sent, with its success
                                    // message.
                                    db.EnvioDadosContadorStatus.ApplyCurrentValues(ecs);
                                    db.SaveChanges();
                                }
                                catch (Exception ex)
                                {
                                    StringBuilder errorMessage = new StringBuilder();
                                    errorMessage.AppendLine($"Falha na geração automática dos arquivos do Mês {mesAnoEnviar}.");
                                    errorMessage.AppendLine($"Detalhes: {ex.Message}");

                                    if (ex.InnerException != null)
                                        errorMessage.AppendLine($"Inner exception: {ex.InnerException.Message}");

                                    try
                                    {
                                        // The error is written through a new context, so this
                                        // update does not carry whatever pending state the first
                                        // context holds after the failure.
                                        using (var dbErro = new VallaRelOnlineEntities())
                                        {
                                            var ecsErr = dbErro.EnvioDadosContadorStatus.FirstOrDefault(c => c.id == ecs.id);
                                            if (ecsErr != null)
                                            {
                                                ecsErr.dataEnvio = DateTime.Now;
                                                ecsErr.idnErroStatus = true;
                                                ecsErr.idnMensagemStatus = errorMessage.ToString();
                                                dbErro.EnvioDadosContadorStatus.ApplyCurrentValues(ecsErr);
                                                dbErro.SaveChanges();
                                            }
                                        }
                                    }
                                    catch { }

                                    // Only the last failing status id is kept. The completion
                                    // handler shows one alert even when several emitentes failed.
                                    e.Result = ecs.id;
                                }
                            }
                        }
                    }

                    opConfiguracoes.Clear();
                }
            }
            catch (Exception ex)
            {
                // An error outside the per-emitente loop is logged against filial 0, and no alert
                // is shown.
                Cadastros.Funcoes.registrarAtividade(0, "Erro na geração dos arquivos do contador", $"Ocorreu um erro na geração automática: {ex.Message}", TipoRegistroAtividade.clerroGerarArquivosContador);
            }
        }

        //Exibe banner em caso de falha na geração automatica
        private void bwEnviaDadosContador_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A non-null result means at least one generation failed. The alert offers the
                // manual generation screen, and the failure's message is logged against the
                // emitente.
                if (e.Result != null)
                {
                    ucDadosContador ucDados = new ucDadosContador();
                    this.acPrincipal.AppearanceCaption.ForeColor = Color.Red;
                    acPrincipal.Show(this, "<b>Falha na geração de arquivo</b>", "Realize a geração do arquivo para a contabilidade manualmente, e verifique os erros apresentados!", "Clique aqui para gerar o Arquivo manualmente!", Componentes.Imagens.computer_32, ucDados);

                    int codigoStatus = int.Parse(e.Result.ToString());

                    using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                    {
                        var ecs = db.EnvioDadosContadorStatus.Where(c => c.id == codigoStatus).FirstOrDefault();

                        Cadastros.Funcoes.registrarAtividade(ecs.EnvioDadosContador.idEmitente, "Erro na geração de arquivo para contabilidade", ecs.idnMensagemStatus);
                    }

                }
            }
            catch { }
        }
        /// <summary>
        /// Called from the startup timer. When any accountant-send configuration is due, it starts
        /// the automatic generation. Otherwise, in the first five days of a new month, it may
        /// remind the user to generate the files by hand.
        /// </summary>
        public void lembreteGeracaoArquivosContador()
        {
            try
            {
                using (var db = new VallaRelOnlineEntities())
                {
                    var diaAtual = DateTime.Now.Day;

                    // Uses the same due-configuration filter as bwEnviaDadosContador_DoWork, so
                    // the worker starts only when it will find work.
                    var edcBD = db.EnvioDadosContador.Join(db.emitente, edc => edc.idEmitente, em => em.id, (edc, em) => new { edc, em })
                                                 .Where(c => c.edc.diaMes <= diaAtual && (c.edc.idnBaixado == null || c.edc.idnBaixado.Value == false) && (c.em.idnBaixa == null || c.em.idnBaixa.Value == false)).Select(c => c.edc);


                    var edcLista = edcBD.ToList();
                    if (edcLista.Count > 0)
                    {
                        bwEnviaDadosContador.RunWorkerAsync();
                    }
                    else
                    {
                        // The reminder appears when the current month differs from
                        // mesUltimaGeracaoArquivos, the day is 5 or earlier, and the operator has
                        // not turned it off. On day 3 of a month other than the stored one, it
                        // shows.
                        if (DateTime.Now.Month != ConfiguracoesNovo.ValorParametro<int?>("mesUltimaGeracaoArquivos").GetValueOrDefault(0)
                            && Int32.Parse(DateTime.Now.ToString("dd")) <= 5 && !BancoDados.ConfiguracaoOperador.idnNaoExibirLembreteGeracaoArquivos)
                        {
                            ucLembreteGeracaoArquivos uc = new ucLembreteGeracaoArquivos();
                            // ShowDialog blocks the startup tick until the reminder is closed, so
                            // the remaining startup steps wait for it.
                            Funcoes.exibeUserControl(uc).ShowDialog();
                        }

                    }

                    edcLista.Clear();
                    
                }
            }
            catch { }
        }

        /// <summary>
        /// Pauses the 30-minute timer until the completion handler re-arms it.
        /// </summary>
        private void tmVerificaManifestacoes_Tick(object sender, EventArgs e)
        {
            if (!bwVerificaManifestacoes.IsBusy)
            {
                bwVerificaManifestacoes.RunWorkerAsync();
                tmVerificaManifestacoes.Enabled = false;
            }
        }

        private void bwVerificaManifestacoes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Exceptions become the result, so the completion handler skips the alert and only
                // re-arms the timer.
                e.Result = Funcoes.obterManifestacoesPendentesDeEvento();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Shows a single alert for received notes that have not been manifested yet. While the
        /// form is minimised, or while an alert with the same caption is open, nothing new is
        /// shown.
        /// </summary>
        private void bwVerificaManifestacoes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<int>)
                {
                    if ((e.Result as List<int>).Count > 0)
                    {
                        List<int> registros = e.Result as List<int>;

                        if (registros.Count() > 0)
                        {
                            if (!(this.WindowState == FormWindowState.Minimized))
                            {
                                var registro = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Novas Notas Recebidas</b>").FirstOrDefault();
                                if (registro == null)
                                {
                                    // The screen is created with the argument true, the same way
                                    // as in toolTipManifestacao_HyperlinkClick.
                                    ucConsMDe ucTela = new ucConsMDe(true);
                                    this.acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                                    acPrincipal.Show(this, "<b>Novas Notas Recebidas</b>", registros.Count().ToString() + " Notas emitidas contra o seu CNPJ que ainda não foram Manifestadas!", "Clique para Consultar!", Componentes.Imagens.relatoriosAumento, ucTela);
                                }
                            }
                        }
                    }
                }

                // Both paths re-arm the timer unless the operator has turned the warning off.
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes)
                    this.tmVerificaManifestacoes.Enabled = true;
            }
            catch (Exception ex)
            {
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes)
                    this.tmVerificaManifestacoes.Enabled = true;
            }
        }
        private void toolTipManifestacao_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            Cadastros.ucConsMDe ucTela = new Cadastros.ucConsMDe(true);
            Funcoes.exibeUserControl(ucTela).ShowDialog();
        }
    }
}
