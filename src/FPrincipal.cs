/*
 * Serves as the main MDI window: the constructor checks the licence and the machine, then arms a
 * one-shot timer that, about thirty seconds later, starts the background checks and the Quartz
 * schedulers. Load subscribes to the static events of ConfiguracaoOperador and builds the
 * operator-dependent parts of the window: status strip texts, menu, shortcut bar, wallpaper, skin
 * and agenda. Most periodic checks share one cycle: a timer tick disables its timer and starts a
 * BackgroundWorker, DoWork queries through its own short-lived context, and RunWorkerCompleted
 * runs on the UI thread, raises an acPrincipal alert and re-enables the timer. Each alert carries
 * a UserControl in its tag, which acPrincipal_AlertClick opens as an MDI child after checking
 * screen restrictions.
 */
using BancoDados;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Quartz;
using Quartz.Impl;
using VallaRel;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.LookAndFeel;
using Cadastros;
using System.Management;
using DevExpress.XtraGrid.Columns;
using clCupomFiscal;
using Componentes.Controles.Geral;
using DevExpressStartupCleanup;

namespace VallaRel
{
    public partial class FPrincipal : Form
    {
        /// <summary>
        /// Form-lifetime Entity Framework context used only from the UI thread (operator refresh,
        /// default-menu lookup, accountant reminder, group restriction check, supervisor tooltip);
        /// because it lives as long as the form, entities it tracks can hold old values, which is
        /// why the operator and the authorization are reloaded with RefreshMode.StoreWins before
        /// they are read.
        /// </summary>
        private BancoDados.VallaRelOnlineEntities modelo = new BancoDados.VallaRelOnlineEntities();
        /// <summary>
        /// Replaced on every carregaDataSourceAgenda call and kept afterwards, because the list
        /// bound to schedulerStorage1 comes from it and schedulerStorage1_AppointmentsChanged saves
        /// through it; SaveChanges writes only the entities this context tracks, so the save has to
        /// go through the same context that loaded the bound list.
        /// </summary>
        private VallaRelOnlineEntities dbAgenda;
        /// <summary>
        /// Becomes true once a billing result with an unpaid charge has been handled; from then on
        /// bwCobrancas_RunWorkerCompleted keeps tmCobranca off and atualizaDadosOperador no longer
        /// starts the billing worker when an administrator logs in.
        /// </summary>
        private Boolean notificadoCobranca = false;
        private Boolean notificadoServidor = false;
        
        public int idParceiro;
        /// <summary>
        /// One-shot startup timer; atualizaDadosOperador reads its Enabled flag, and a false value
        /// means the startup work in tmInicializarMetodos_Tick has already run.
        /// </summary>
        private Timer tmInicializarMetodos;
        private Timer tmHabilitaImpressaoNotas;
        private Timer tmMonitorarServidor;
        /// <summary>
        /// Created only when the debug-mode parameter is on; it times the pause between runs of
        /// bwModoDebug and is switched off while that worker runs.
        /// </summary>
        private Timer tmModoDebug;
        private AutorizacaoSupervisor autorizacao;
        /// <summary>
        /// Holds only the scheduler obtained by InicializaSchedulerEstoqueMinimo; the other
        /// scheduler methods keep theirs in locals. Job and trigger names differ across all these
        /// methods inside group1, so their keys do not clash even if the factories return a shared
        /// scheduler.
        /// </summary>
        private IScheduler scheduler;
        /// <summary>
        /// Built in code instead of the designer, so its DoWork and RunWorkerCompleted handlers are
        /// attached in tmInicializarMetodos_Tick; that tick disables its own timer first, so the
        /// handlers are attached once.
        /// </summary>
        private BackgroundWorker bwModoDebug = new BackgroundWorker();

        /// <summary>
        /// InitializeComponent has to run first, because the checks below read and change designer
        /// fields such as tmImpressaoDoctos.
        /// </summary>
        public FPrincipal()
        {
            InitializeComponent();

            // When the system is not released, the release dialog is shown modally; construction
            // continues once it closes, whatever happened in it.
            if (!Funcoes.sistemaLiberado())
            {
                FLiberacao fLiberacao = new FLiberacao();
                fLiberacao.ShowDialog();
            }

            // Same pattern for this computer: the warning is shown first, then the machine release
            // dialog runs modally before construction continues.
            if (!Funcoes.computadorLiberado())
            {
                MessageBox.Show("Este Computador não possui liberação para acessar o Sistema. Entre em contato com o suporte!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                FLiberacaoMaquina fLiberacaoMaquina = new FLiberacaoMaquina();
                fLiberacaoMaquina.ShowDialog();
            }

            // The 30000 ms interval makes the first tick come about thirty seconds after
            // construction, on the UI thread through the message loop, once Load and Shown have
            // already run; the tick handler disables the timer, so the startup work happens once.
            tmInicializarMetodos = new Timer();
            tmInicializarMetodos.Tick += new EventHandler(tmInicializarMetodos_Tick);
            tmInicializarMetodos.Interval = 30000;
            tmInicializarMetodos.Enabled = true;

            try
            {
                // The icon is read from a path relative to the working directory; any failure,
                // such as a missing file, is swallowed and the form keeps its default icon.
                this.Icon = new Icon("Resources\\iconeVallaRel2.ico");
            }
            catch (Exception) { }

            if (!Cadastros.Funcoes.isSystemRunningTS() && !Cadastros.Funcoes.isSystemRunningWeb())
            {
                // The count is compared with 1 here and in tmHabilitaImpressaoNotas_Tick, so it
                // includes this process: a value of 2 means one other VallaRel process is running.
                int countProcess = Funcoes.IsProcessOpen("VallaRel");

                // Outside terminal-services and web mode, an instance started while another VallaRel
                // process is running begins with the document-printing timer off.
                if (countProcess > 1)
                {
                    tmImpressaoDoctos.Enabled = false;
                }
            }
            
            // Closes whatever splash form SplashScreenManager has open, after the release dialogs
            // and the printing decision have been made.
            SplashScreenManager.CloseForm();
        }

        private void tmHabilitaImpressaoNotas_Tick(object sender, EventArgs e)
        {
            // Turns document printing back on once this is the only VallaRel process left, and then
            // stops checking.
            int countProcess = Funcoes.IsProcessOpen("VallaRel");

            if (countProcess == 1)
            {
                tmImpressaoDoctos.Enabled = true;
                tmHabilitaImpressaoNotas.Enabled = false;
            }
        }

        private void tmInicializarMetodos_Tick(object sender, EventArgs e)
        {
            // Disabling first turns this into a one-shot timer and also marks startup as done for
            // atualizaDadosOperador, which from then on may start the billing check itself when an
            // administrator logs in.
            tmInicializarMetodos.Enabled = false;

            // Started for every operator; bwCobrancas_RunWorkerCompleted returns early unless the
            // logged operator is an administrator, so the web service call still runs but nothing
            // is shown to other operators.
            bwCobrancas.RunWorkerAsync();
            if (!ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro) bwDctosPendentes.RunWorkerAsync();
            this.lembreteGeracaoArquivosContador();

            // The operator configuration may be null here, so it is checked before the nullable
            // flag is read; automatic printing of pre-sale tickets starts only when that flag is
            // true.
            if ((ConfiguracaoOperador.OperadorConfiguracao != null) &&
                (ConfiguracaoOperador.OperadorConfiguracao.idnImprimirTickePreVendaAppAutomaticamente.GetValueOrDefault()))
            {
                // The parameter is in seconds, default 20, so 15 becomes 15000 ms and a missing
                // value becomes 20000 ms; Timer.Interval rejects values of zero or less, so a
                // parameter of 0 or a negative one keeps the designer interval of 20000 ms.
                if (ConfiguracoesNovo.ValorParametro<int?>("intervaloImpressaoTicketPreVendaAppAutomatico").GetValueOrDefault(20) * 1000 > 0)
                    tmVerificaComandasImprimir.Interval = ConfiguracoesNovo.ValorParametro<int?>("intervaloImpressaoTicketPreVendaAppAutomatico").GetValueOrDefault(20) * 1000;
                tmVerificaComandasImprimir.Enabled = true;
            }

            // Each of these workers is started only when the matching operator option asks for the
            // notice; their completion handlers re-enable the polling timers under the same
            // options.
            if (ConfiguracaoOperador.idnExibirAvisoNovosPedidosApp) bwVerificaNovosPedidosSincronizadosApp.RunWorkerAsync();
            if (!ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes) bwVerificaManifestacoes.RunWorkerAsync();

            // Every scheduler method below is async void, so each call returns at its first await
            // and this tick finishes before the jobs are scheduled; failures inside them do not
            // reach this method.
            this.InicializaSchedulerEstoqueMinimo();
            // The stock-update job is scheduled unless the idnDesabilitarAtualizacaoEstoque
            // parameter is true; a missing parameter counts as false.
            if (!ConfiguracoesNovo.ValorParametro<bool?>("idnDesabilitarAtualizacaoEstoque").GetValueOrDefault()) this.InicializaSchedulerAtualizacaoEstoque();
            this.inicializaSchedulerObterEmailRecebidos();
            this.inicializaSchedulerSolicitacaoBoleto();
            this.inicializaSchedulerReservaVencimento();
            this.inicializaSchedulerBoletoProtestoNegativar();
            this.inicializaSchedulerReconsultaCIOTContingencia();

            // In debug mode the worker runs at once and the timer is created but left disabled;
            // BwModoDebug_RunWorkerCompleted enables it, so the cycle is run, wait 60 seconds,
            // tick restarts the worker and disables the timer.
            if (ConfiguracoesNovo.ValorParametro<bool?>("idnHabilitarModoDebug").GetValueOrDefault())
            {
                tmModoDebug = new Timer();
                tmModoDebug.Tick += new EventHandler(TmModoDebug_Tick);
                tmModoDebug.Interval = 60000;

                bwModoDebug.DoWork += new DoWorkEventHandler(BwModoDebug_DoWork);
                bwModoDebug.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BwModoDebug_RunWorkerCompleted);
                bwModoDebug.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Schedules one Quartz job per active minimum-stock notice and does nothing at all, not
        /// even creating a scheduler, when no active notice exists. Each job gets the notice id as
        /// idParametro in its JobDataMap, which is the only link between a job and its notice.
        /// </summary>
        private async void InicializaSchedulerEstoqueMinimo()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                // ToList runs the query before the first await, so the jobs carry only ids and
                // nothing from this context is used after the scheduler calls begin.
                List<ProdutoEstoqueMinimoAviso> avisosConfigurados = db.ProdutoEstoqueMinimoAviso.Where(c => !c.idnAvisoInativo).ToList();
                if (avisosConfigurados.Any())
                {
                    StdSchedulerFactory factory = new StdSchedulerFactory();
                    this.scheduler = await factory.GetScheduler();

                    // and start it off
                    await this.scheduler.Start();

                    foreach (ProdutoEstoqueMinimoAviso av in avisosConfigurados)
                    {
                        // The key is built from the aviso's id, so each active aviso gets its own
                        // job, even several for one filial.
                        IJobDetail job = JobBuilder.Create<VallaRel.Quartz.JobEstoqueAbaixoMinimo>()
                            .WithIdentity("myJob" + av.id.ToString(), "group1")
                            .UsingJobData("idParametro", av.id)
                            .Build();

                        // StartAt(UtcNow) with a 24-hour repeat makes each notice fire as soon as
                        // it is scheduled and then every 24 hours after that; if the startup work
                        // runs at 09:30, each notice fires at 09:30 and again at 09:30 on the
                        // following days while the scheduler runs.
                        ITrigger trigger = TriggerBuilder.Create()
                            .WithIdentity("myTrigger" + av.id.ToString(), "group1")
                            .StartAt(DateTime.UtcNow)
                            .WithSimpleSchedule(x => x
                                .WithIntervalInHours(24)
                                .RepeatForever())
                            .Build();

                        // Tell quartz to schedule the job using our trigger
                        await this.scheduler.ScheduleJob(job, trigger);
                    }
                }
            }
        }

        /// <summary>
        /// Schedules the single stock-update job unconditionally, firing immediately and then at a
        /// fixed interval in minutes.
        /// </summary>
        private async void InicializaSchedulerAtualizacaoEstoque()
        {

            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                StdSchedulerFactory factory = new StdSchedulerFactory();
                IScheduler schedulerEst = await factory.GetScheduler();

                // and start it off
                await schedulerEst.Start();

                // The interval comes from a parameter in minutes, default 60, with a floor of 5: a
                // value of 2 becomes 5, a value of 30 stays 30, and a missing value gives 60.
                var intervalo = ConfiguracoesNovo.ValorParametro<int?>("intervaloAtualizacaoEstoque").GetValueOrDefault(60);
                if (intervalo < 5) intervalo = 5;

                IJobDetail job = JobBuilder.Create<VallaRel.Quartz.JobEstoqueAtualizacao>()
                    .WithIdentity("jobAtualizaEstoque", "group1")
                    .Build();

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
        /// Schedules a single e-mail job, not one per account, and only when at least one account
        /// has a non-empty access token and is not idnBaixada; it fires at once and then every 20
        /// minutes.
        /// </summary>
        private async void inicializaSchedulerObterEmailRecebidos()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                // The token test runs in the database; null or zero-length tokens leave the
                // account out of the count that decides whether the job is scheduled.
                List<EmailConta> contasEmails = db.EmailConta.Where(c => c.tokenAcess != null && c.tokenAcess.Length > 0 && !c.idnBaixada).ToList();
                if (contasEmails.Any())
                {
                    StdSchedulerFactory factory = new StdSchedulerFactory();
                    IScheduler scheduler = await factory.GetScheduler();

                    // and start it off
                    await scheduler.Start();

                    IJobDetail job = JobBuilder.Create<VallaRel.Quartz.JobEmailRecebidos>()
                        .WithIdentity("myJobEmails", "emailJobs1")
                        .Build();

                    ITrigger trigger = TriggerBuilder.Create()
                        .WithIdentity("myTriggerEmails", "emailJobs1")
                        .StartAt(DateTime.UtcNow)
                        .WithSimpleSchedule(x => x
                            .WithIntervalInMinutes(20)
                            .RepeatForever())
                        .Build();

                    // Tell quartz to schedule the job using our trigger
                    await scheduler.ScheduleJob(job, trigger);
                }
            }
        }

        /// <summary>
        /// Schedules the boleto job unconditionally, firing immediately and then every 2 minutes.
        /// </summary>
        private async void inicializaSchedulerSolicitacaoBoleto()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                StdSchedulerFactory factory = new StdSchedulerFactory();
                IScheduler schedulerBoleto = await factory.GetScheduler();

                // and start it off
                await schedulerBoleto.Start();

                IJobDetail job = JobBuilder.Create<VallaRel.Quartz.JobRetornoBoletos>()
                    .WithIdentity("jobSolicitacaoBoleto", "group1")
                    .Build();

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

        /// <summary>
        /// Returns without scheduling unless at least one of the two operator options for
        /// reservation-expiry notices is on.
        /// </summary>
        private async void inicializaSchedulerReservaVencimento()
        {
            if (!ConfiguracaoOperador.idnExibirAvisoViagemReservaVencimento && !ConfiguracaoOperador.idnExibirAvisoViagemReservaVencimentoOperadorVendedor) return;

            StdSchedulerFactory factory = new StdSchedulerFactory();
            IScheduler schedulerReserva = await factory.GetScheduler();

            // and start it off
            await schedulerReserva.Start();

            IJobDetail job = JobBuilder.Create<VallaRel.Quartz.JobReservaVencimento>()
                .WithIdentity("jobReservaVencimento", "group1")
                .Build();

            // No schedule is set on this trigger, so Quartz gives it a simple schedule with no
            // repeats: the job fires once, two minutes after scheduling.
            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity("triggerReservaVencimento", "group1")
                .StartAt(DateTime.UtcNow.AddMinutes(2))
                .Build();

            // Tell quartz to schedule the job using our trigger
            await schedulerReserva.ScheduleJob(job, trigger);
        }

        /// <summary>
        /// Schedules the contingency CIOT re-query for every operator, with no option check: the
        /// first run is two minutes after scheduling and then every 5 hours.
        /// </summary>
        private async void inicializaSchedulerReconsultaCIOTContingencia()
        {
            StdSchedulerFactory factory = new StdSchedulerFactory();
            IScheduler scheduler = await factory.GetScheduler();

            await scheduler.Start();

            IJobDetail job = JobBuilder.Create<VallaRel.Quartz.JobReconsultaCIOTContingencia>()
                .WithIdentity("jobReconsultaCIOTContingencia", "group1")
                .Build();

            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity("triggerReconsultaCIOTContingencia", "group1")
                .StartAt(DateTime.UtcNow.AddMinutes(2))
                .WithSimpleSchedule(x => x
                        .WithIntervalInHours(5)
                        .RepeatForever())
                .Build();

            await scheduler.ScheduleJob(job, trigger);
        }

        /// <summary>
        /// Runs only when the operator option for protest/negative-listing notices is on; like the
        /// reservation job, the trigger has no repeat, so the job fires once, two minutes after
        /// scheduling.
        /// </summary>
        private async void inicializaSchedulerBoletoProtestoNegativar()
        {
            if (!ConfiguracaoOperador.idnExibirAvisoBoletoProtestoNegativar) return;

            StdSchedulerFactory factory = new StdSchedulerFactory();
            IScheduler schedulerBoleto = await factory.GetScheduler();

            await schedulerBoleto.Start();

            IJobDetail job = JobBuilder.Create<VallaRel.Quartz.JobBoletoProtestoNegativar>()
                .WithIdentity("jobBoletoProtestoNegativar", "group1")
                .Build();

            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity("triggerBoletoProtestoNegativar", "group1")
                .StartAt(DateTime.UtcNow.AddMinutes(2))
                .Build();

            await schedulerBoleto.ScheduleJob(job, trigger);
        }

        /// <summary>
        /// The IsBusy check keeps RunWorkerAsync from being called on a running worker, which would
        /// throw; the timer stays off until the worker finishes.
        /// </summary>
        private void TmModoDebug_Tick(object sender, EventArgs e)
        {
            if (!bwModoDebug.IsBusy)
            {
                bwModoDebug.RunWorkerAsync();
                tmModoDebug.Enabled = false;
            }
        }

        private void BwModoDebug_DoWork(object sender, DoWorkEventArgs e)
        {
            Funcoes.SalvarInfosModoDebug();
        }

        /// <summary>
        /// The parameter is read again after every run, so switching debug mode off while the
        /// program is running stops the cycle after the current run.
        /// </summary>
        private void BwModoDebug_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ConfiguracoesNovo.ValorParametro<bool?>("idnHabilitarModoDebug").GetValueOrDefault()) tmModoDebug.Enabled = true;
        }

        /// <summary>
        /// Forms opened without MdiParent, like this one, are top-level windows; they are not in
        /// MdiChildren, so the logout loop in btnOperador_ButtonClick does not close them, while
        /// the user-control screens given MdiParent = this are closed.
        /// </summary>
        private void gerenciarCadastrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FCadastros2 fCadastros = new FCadastros2();
            fCadastros.Show();
        }

        private void emitirNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FEmissaoNF fEmissao = new FEmissaoNF(false);
            fEmissao.Show();
        }

        private void consultarNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FConsultaNFe fConsulta = new FConsultaNFe();
            fConsulta.Show();
        }
        private void configuraçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Publishes this form through ConfiguracaoOperador and subscribes to its static events,
        /// which other screens raise to make this window rebuild its menu, shortcut bar, wallpaper,
        /// skin, agenda or alerts. Setup then needs a logged operator and emitente, since
        /// carregaPapelParede and the birthday check read them without a null test.
        /// </summary>
        private void FPrincipal_Load(object sender, EventArgs e)
        {
            ConfiguracaoOperador.FPrincipalSistema = this;
            ConfiguracaoOperador.OperadorAlterado += new ConfiguracaoOperador.OperadorAlteradoHandler(ConfiguracaoOperador_OperadorAlterado);
            ConfiguracaoOperador.OperadorCaixaAlterado += new ConfiguracaoOperador.OperadorCaixaAlteradoHandler(ConfiguracaoOperador_OperadorCaixaAlterado);
            ConfiguracaoOperador.NovoAtalhoCriado += new ConfiguracaoOperador.NovoAtalhoCriadoHandler(ConfiguracaoOperador_NovoAtalhoCriado);
            ConfiguracaoOperador.NovoMenuCriado += new ConfiguracaoOperador.NovoMenuCriadoHandler(ConfiguracaoOperador_NovoMenuCriado);
            ConfiguracaoOperador.AtualizaTema += new ConfiguracaoOperador.AtualizaTemaExibicaoOperador(ConfiguracaoOperador_AtualizaTema);
            ConfiguracaoOperador.NovoPapelParede += new ConfiguracaoOperador.PapelParedeAlterado(ConfiguracaoOperador_PapelParedeAlterado);
            ConfiguracaoOperador.AtualizaBotoes += new ConfiguracaoOperador.AtualizaBotoesHandler(ConfiguracaoOperador_AtualizaBotoes);
            ConfiguracaoOperador.AtualizaAgendaCompromissos += new ConfiguracaoOperador.AtualizaAgendaCompromissosHandler(ConfiguracaoOperador_AtualizaAgendaCompromissos);
            ConfiguracaoOperador.DeslogarOperador += new ConfiguracaoOperador.DeslogarOperadorHandler(ConfiguracaoOperador_DeslogarOperador);
            ConfiguracaoOperador.ExibirAvisoEstoqueAbaixoMinimo += new ConfiguracaoOperador.AvisoEstoqueAbaixoMinimoHandler(ConfiguracaoOperador_ExibirAvisoEstoqueAbaixoMinimo);
            ConfiguracaoOperador.AvisosVisibilidade += new ConfiguracaoOperador.AvisosVisibilidadeHandler(ConfiguracaoOperador_AvisosMostrarEsconder);
            ConfiguracaoOperador.ImpressaoDocumentoFiscal += new ConfiguracaoOperador.ImpressaoDocumentoFiscalHandler(ConfiguracaoOperador_ImpressaoDocumentoFiscal);
            ConfiguracaoOperador.avisoNotificacao += new ConfiguracaoOperador.AvisoNotificacaoHandler(ConfiguracaoOperador_avisoNotificacao);

            // Order of the setup steps: status texts for the operator and the cash register, then
            // the menu and the shortcut bar, then the wallpaper lookup keyed by operator and
            // filial, then the skin.
            this.atualizaDadosOperador();
            this.atualizaDadosCaixa();
            this.gerarMenu();
            this.criaToolBar();
            this.carregaPapelParede(ConfiguracaoOperador.OperadorLogado.id, ConfiguracaoOperador.EmitenteLogado.id, null);
            this.carregaTemaOperador();

            // The mappings give the AgendaCompromissos property names the storage reads, so they
            // are set before carregaDataSourceAgenda binds the list; the save handler is attached
            // only after that first binding.
            SetupSchedulerMappings();
            carregaDataSourceAgenda();
            schedulerStorage1.AppointmentsChanged += new DevExpress.XtraScheduler.PersistentObjectsEventHandler(schedulerStorage1_AppointmentsChanged);

            lblVersao.Text = Funcoes.obterVersaoSistema();
            btnConsultarEstoque.Text = "Consultar Estoque (Ctrl+F1)";
            btnConsultarEstoque.ForeColor = System.Drawing.Color.Black;

            // With the option on, the ten-second activities timer set up in the designer is turned
            // off and the panel stays hidden; otherwise the panel is shown and the timer keeps
            // refreshing it.
            if (ConfiguracaoOperador.idnNaoExibirPainelAtividadesOperador) tmAtividadesOperador.Enabled = false;
            else dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;

            // The company summary and the day's appointments open at startup only when the default
            // menu's description is exactly "COMPLETO"; with no default menu neither opens.
            var menuOperador = modelo.Menu.Where(c => c.idnPadrao).FirstOrDefault();
            if ((menuOperador != null) &&
                (menuOperador.descricao == "COMPLETO"))
            {
                var exibirResumoEmpresa = ConfiguracaoOperador.idnExibirTelaResumoEmpresa;
                if (exibirResumoEmpresa)
                {
                    ucContasAPagar ct = new ucContasAPagar();
                    var f = Funcoes.exibeUserControl(ct, resizeAuto: true, getPreferredSize: true);
                    f.MdiParent = this;
                    f.Show();
                }

                // A fresh ucCalendarioAgenda is created only to query its storage; today's range
                // runs from midnight to one tick before the next midnight, so with today at 00:00
                // the end is 23:59:59.9999999, and the screen opens only if at least one
                // appointment falls in it.
                ucCalendarioAgenda c = new ucCalendarioAgenda();
                if (c.schedulerStorage1.GetAppointments(DateTime.Now.Date, DateTime.Now.Date.AddDays(1).AddTicks(-1)).Count > 0)
                {
                    var f = Funcoes.exibeUserControl(c);
                    f.MdiParent = this;
                    f.Text = "Compromissos do Dia";
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.Show();
                }
            }

            // OperadorConfiguracao is read here without a null check, so Load relies on it being
            // set for the logged operator.
            bool exibirAniversariantes = ConfiguracaoOperador.OperadorConfiguracao.idnExibeAniversariantesInicializacao.GetValueOrDefault(false);
            if (exibirAniversariantes)
            {
                // The query stays deferred, so Any and each Count below are separate database
                // queries; partners with no birth date, or marked idnBaixado, are left out by the
                // conditions.
                var aniversariantes = modelo.parceiro
                    .Where(c => c.dataNascimento.Value.Day == DateTime.Now.Day && c.dataNascimento.Value.Month == DateTime.Now.Month
                        && (!c.idnBaixado.HasValue || c.idnBaixado == false));

                if (aniversariantes.Any())
                {
                    string countStr = " Parceiro está de aniversário hoje";
                    // One partner gives "1 Parceiro está de aniversário hoje", three give "3
                    // Parceiros estão de aniversário hoje"; the alert's tag is the list screen,
                    // opened by acPrincipal_AlertClick.
                    if (aniversariantes.Count() > 1) countStr = " Parceiros estão de aniversário hoje";

                    var aniver = new ucConsAniversariantes();
                    acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
                    acPrincipal.Show(this, "<b>Aniversariantes</b>", aniversariantes.Count().ToString() + countStr, "Clique aqui para ver a Lista", Componentes.Imagens.aniversario, aniver);
                }
            }
        }

        /// <summary>
        /// Prints or exports one fiscal document on request, loading it through its own context.
        /// Only documents with nfeCstat 100 or 150 are handled, and the flags are tested in a fixed
        /// order, NF-e, NFC-e, CT-e, CT-e OS, MDF-e, NFS-e, so the first true flag decides. Some
        /// calls are wrapped in Invoke, which runs them on the form's thread and waits for them.
        /// </summary>
        void ConfiguracaoOperador_ImpressaoDocumentoFiscal(EventArgs e, int idNotaFiscal)
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                BancoDados.notafiscal nf = modelo.notafiscal.Where(c => c.id == idNotaFiscal).FirstOrDefault();

                if (nf != null)
                {
                    if (nf.nfeCstat == 100 || nf.nfeCstat == 150)
                    {
                        if (nf.idnEmiteNF)
                        {
                            // indMetodoImpressaoOperador decides between printing ("FR") and
                            // exporting; any other value exports the DANFE, and the NF-e printing
                            // call is run on the form's thread through Invoke.
                            if (Cadastros.Funcoes.indMetodoImpressaoOperador() == "FR")
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    Cadastros.Funcoes.ImprimeDanfeFR(nf, false, "", false, ConfiguracoesNovo.ValorParametro<bool?>("idnNaoExibirDanfe").GetValueOrDefault(false));
                                }));
                            else
                                Cadastros.Funcoes.exportaDanfeFR(nf);
                        }
                        else if (nf.idnEmiteNFCe == true)
                        {
                            if (Cadastros.Funcoes.indMetodoImpressaoOperador() == "FR")
                                Cadastros.Funcoes.ImprimeDanfeNFCeFR(nf, false, "");
                            else
                                Cadastros.Funcoes.exportaDanfeNFCeFR(nf);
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
                            // NFS-e output depends on NFSePadrao: one standard prints or exports
                            // directly, "NACIONAL" uses the national layout, and any other
                            // standard uses the national layout when the emitter is set for it,
                            // otherwise a parameter-selected layout, then the stored link, then
                            // component-generated PDF.
                            if (nf.NFSePadrao == "FINTEL")
                            {
                                if (Cadastros.Funcoes.indMetodoImpressaoOperador() == "FR")
                                    Cadastros.Funcoes.ImprimeDanfseFR(nf, true);
                                else
                                    Cadastros.Funcoes.exportaDanfseFR(nf, true);
                            }
                            else
                            {
                                if (nf.NFSePadrao == "NACIONAL")
                                {
                                    if (Cadastros.Funcoes.indMetodoImpressaoOperador() == "FR")
                                        this.Invoke(new MethodInvoker(() =>
                                        {
                                            Cadastros.Funcoes.ImprimeDanfseNacionalFR(nf, true, "");
                                        }));
                                    else
                                        Cadastros.Funcoes.exportaDanfseFR(nf, true);
                                }
                                else
                                {
                                    // The null-conditional chain makes a missing nfEmitente or
                                    // emitente count as not using the national layout.
                                    if (nf.nfEmitente?.emitente?.idnUtilizarLayoutNacional == true)
                                    {
                                        if (Cadastros.Funcoes.indMetodoImpressaoOperador() == "FR")
                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                Cadastros.Funcoes.ImprimeDanfseNacionalFR(nf, true, "");
                                            }));
                                        else
                                            Cadastros.Funcoes.exportaDanfseFR(nf, true);
                                    }
                                    else if (ConfiguracoesNovo.ValorParametro<bool?>("idnUtilizarLayoutNFSeDrarazo") == true)
                                        Cadastros.Funcoes.imprimeDANFSe(nf, true);
                                    else if (!string.IsNullOrEmpty(nf.NFSeLink))
                                    {
                                        // With a stored link, one standard opens it as a PDF
                                        // through Cadastros, while every other standard passes it
                                        // to Process.Start, which hands the link to the shell's
                                        // default handler.
                                        if (nf.NFSePadrao == "BETHA")
                                            Cadastros.Funcoes.openPDF(nf.NFSeLink);
                                        else
                                            Process.Start(nf.NFSeLink);
                                    }
                                    else if (nf.NFSePadrao == "ACBr" && String.IsNullOrEmpty(nf.NFSeLink))
                                    {
                                        try
                                        {
                                            // The component is built from the emitter's CNPJ,
                                            // version and standard plus the document environment;
                                            // a null component ends the handler without printing,
                                            // and any exception while creating it or printing is
                                            // swallowed.
                                            var acbrNFSe = Cadastros.Funcoes.criaACBrNFSe(nf.nfEmitente.cnpj,
                                                                                                            nf.nfEmitente.emitente.indVersaoAbrasfACBr,
                                                                                                            nf.nfEmitente.emitente.padraoNFSe,
                                                                                                            nf.nfeTpAmb.GetValueOrDefault());
                                            if (acbrNFSe == null) return;

                                            Cadastros.Funcoes.imprimePDFACBrNFSe(acbrNFSe, nf.id, true);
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

        /// <summary>
        /// Shows a generic notification alert that another thread may raise. The handle and
        /// disposal checks come first because BeginInvoke needs a live window handle; without them
        /// a notice raised during shutdown would throw.
        /// </summary>
        void ConfiguracaoOperador_avisoNotificacao(AvisoNotificacaoEA e)
        {
            // Returning here drops the notice silently when the window is closing or its handle is
            // not yet created.
            if (this.IsDisposed || !this.IsHandleCreated)
                return;

            Action x = () =>
            {
                acPrincipal.AppearanceCaption.ForeColor = e.color;
                if (e.tela == null)
                    acPrincipal.Show(this, "<b>" + e.titulo + "</b>", e.mensagem, e.imagem);
                else
                    acPrincipal.Show(this, "<b>" + e.titulo + "</b>", e.mensagem, "Clique para Visualizar", e.imagem, e.tela);
            };

            // BeginInvoke queues the alert on the UI thread and returns at once, so the raising
            // thread does not wait; on the UI thread the action runs directly. With tela null the
            // alert has no click target.
            if (this.InvokeRequired)
                this.BeginInvoke(x);
            else
                x();
        }

        /// <summary>
        /// Shows the below-minimum stock alert; the text is built on the raising thread and the
        /// alert itself is shown through Invoke, which blocks the caller until the UI thread has
        /// shown it.
        /// </summary>
        void ConfiguracaoOperador_ExibirAvisoEstoqueAbaixoMinimo(AvisoEstoqueAbaixoMinimoEA e)
        {
            // With Quantidade 1 and IdFilial 2 the text is "1 Produto está com a quantidade em
            // Estoque abaixo da Mínima! [Filial: 2]"; with 4 it reads "4 Produtos estão …".
            string msg = e.Quantidade.ToString() + (e.Quantidade > 1 ? " Produtos estão" : " Produto está") + " com a quantidade em Estoque abaixo da Mínima! [Filial: " + e.IdFilial.ToString() + "]";

            Action x = () =>
            {
                Cadastros.ucConsEstoqueMinimo consEstoque = new Cadastros.ucConsEstoqueMinimo();
                acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Orange;
                acPrincipal.Show(this, "<b>Estoque Abaixo do Mínimo</b>", msg, "Clique para Consultar!", Componentes.Imagens.alert_32, consEstoque);
            };
            this.Invoke(x);
        }

        /// <summary>
        /// Logout requested elsewhere goes through the status-strip button handler, so it asks the
        /// same confirmation and then shows the login screen again.
        /// </summary>
        void ConfiguracaoOperador_DeslogarOperador(EventArgs e)
        {
            this.btnOperador_ButtonClick(this.btnOperador, null);
        }

        void ConfiguracaoOperador_AtualizaAgendaCompromissos(EventArgs e)
        {
            this.carregaDataSourceAgenda();
        }

        void ConfiguracaoOperador_NovoMenuCriado(EventArgs e)
        {
            this.gerarMenu();
        }

        void ConfiguracaoOperador_AtualizaTema(EventArgs e)
        {
            this.carregaTemaOperador();
        }

        void ConfiguracaoOperador_PapelParedeAlterado(papelParedeEA ea)
        {
            this.carregaPapelParede(ConfiguracaoOperador.OperadorLogado.id, ConfiguracaoOperador.EmitenteLogado.id, ea);
        }

        void ConfiguracaoOperador_AvisosMostrarEsconder(EventArgs e, Boolean visibilidade)
        {
            this.AvisosMostrarEsconder(visibilidade);
        }

        /// <summary>
        /// Shows or hides every open alert window at once; in effect each form's Visible is set to
        /// the value passed in, and nothing happens when no alert is open.
        /// </summary>
        private void AvisosMostrarEsconder(Boolean visibilidade)
        {
            if (acPrincipal != null)
            {
                if (acPrincipal.AlertFormList.Count > 0)
                {
                    foreach (DevExpress.XtraBars.Alerter.AlertForm f in acPrincipal.AlertFormList)
                    {
                        if (visibilidade)
                        {
                            f.Visible = true;
                        }
                        else
                        {
                            f.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the wallpaper with fallback from most to least specific: operator plus filial,
        /// operator with no filial, filial with no operator, then the global row with neither. With
        /// no row at all, a global row is created from the local settings and this method runs
        /// again. The image comes from the event first, then the stored bytes, then a random
        /// built-in image.
        /// </summary>
        private void carregaPapelParede(int idOperador, int idFilial, papelParedeEA imagemEA)
        {
            VallaRelOnlineEntities modelo = new VallaRelOnlineEntities();

            btnSelecionarPapelParede.Visible = true;
            btnSelecionarPapelParede.Text = "Alterar Papel Parede";
            btnSelecionarPapelParede.ForeColor = System.Drawing.Color.Black;

            // Example: for operator 12 at filial 3, a row (12, 3) wins; else (12, null); else
            // (null, 3); else (null, null). The context is disposed right after these lookups, and
            // only scalar values of the found row are read afterwards.
            ConfiguracaoPapelParede papel = modelo.ConfiguracaoPapelParede.Where(c => c.idOperador.HasValue && c.idOperador.Value == idOperador && c.idFilial.HasValue && c.idFilial == idFilial).FirstOrDefault();
            if (papel == null)
            {
                papel = modelo.ConfiguracaoPapelParede.Where(c => c.idOperador.HasValue && c.idOperador.Value == idOperador && !c.idFilial.HasValue).FirstOrDefault();
                if (papel == null)
                {
                    papel = modelo.ConfiguracaoPapelParede.Where(c => c.idFilial == idFilial && !c.idOperador.HasValue).FirstOrDefault();
                    if (papel == null)
                        papel = modelo.ConfiguracaoPapelParede.Where(c => !c.idFilial.HasValue && !c.idOperador.HasValue).FirstOrDefault();
                }
            }
            modelo.Dispose();

            // When nothing matched, criaNovoConfiguracaoPapelParede saves a row with no operator
            // and no filial; the last lookup above matches it on the next call, so the recursion
            // stops after one round.
            if (papel == null)
            {
                this.criaNovoConfiguracaoPapelParede();
            }
            else if (papel != null && (!papel.idnNaoExibirPapelParede.GetValueOrDefault(false)))
            {
                ConfiguracaoOperador.idConfiguracaoPapelParede = papel.id;

                // An image coming with the change event wins over the stored one, so a wallpaper
                // chosen by the user shows at once without reloading from the database.
                if ((imagemEA != null) && (imagemEA.image != null))
                    this.BackgroundImage = imagemEA.image;
                else if (papel.imagem != null)
                    this.BackgroundImage = Funcoes.byteArrayToImage(papel.imagem);
                else
                {
                    // Next(1, 6) returns a value from 1 to 5, one for each case below, so a random
                    // built-in wallpaper is picked when no image is stored.
                    Random rnd = new Random();
                    int imagemNumero = rnd.Next(1, 6);
                    if (imagemNumero == 6) imagemNumero = imagemNumero - 1;

                    switch(imagemNumero)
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

                // The layout follows the same precedence as the image; values other than CENTER,
                // STRETCH or ZOOM, or an empty mode, leave the current layout (Zoom from the
                // designer) unchanged.
                if ((imagemEA != null) && (imagemEA.image != null))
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
                else if (!String.IsNullOrEmpty(papel.modoExibicao))
                {
                    switch (papel.modoExibicao)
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
                ConfiguracaoOperador.idConfiguracaoPapelParede = papel.id;
                this.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Creates the global wallpaper row, with neither operator nor filial, from the local
        /// application settings, saves it and reloads the wallpaper.
        /// </summary>
        private void criaNovoConfiguracaoPapelParede()
        {
            VallaRelOnlineEntities modelo = new VallaRelOnlineEntities();

            ConfiguracaoPapelParede configuracaoPapelParede = new ConfiguracaoPapelParede();
            // The image is taken only when the configured file exists; the using block disposes
            // the Image, which frees the file, after its bytes are copied.
            if (File.Exists(Componentes.Properties.Settings.Default.caminhoArquivoPapelParede))
                using (Image imagem = Image.FromFile(Componentes.Properties.Settings.Default.caminhoArquivoPapelParede)) configuracaoPapelParede.imagem = Funcoes.ImageToByteArray(imagem);
            // Upper-casing the configured mode makes it match the CENTER, STRETCH and ZOOM cases
            // in carregaPapelParede.
            configuracaoPapelParede.modoExibicao = Componentes.Properties.Settings.Default.modoExibicaoPapelParede.ToUpper();
            modelo.AddToConfiguracaoPapelParede(configuracaoPapelParede);
            modelo.SaveChanges();
            modelo.Dispose();
            this.carregaPapelParede(ConfiguracaoOperador.OperadorLogado.id, ConfiguracaoOperador.EmitenteLogado.id, null);
        }

        /// <summary>
        /// Rebuilds the main menu from GeracaoMenus and makes it the form's MainMenuStrip;
        /// NovoMenuCriado calls this again at run time.
        /// </summary>
        private void gerarMenu()
        {
            GeracaoMenus geracaoMenus = new GeracaoMenus(this, null, null);
            MenuStrip menu = geracaoMenus.gerarMenu(0);

            // Find with false searches only direct children of the form; removing every control
            // named mnPrincipal before adding the new strip keeps menus from piling up when this
            // runs again.
            var v = this.Controls.Find("mnPrincipal", false);
            if (v.Count() > 0)
            {
                foreach (Control r in v)
                    this.Controls.Remove(r);
            }

            this.Controls.Add(menu);
            this.MainMenuStrip = menu;
        }

        /// <summary>
        /// Applies the operator's saved skin when one is named, otherwise the Office2019Colorful
        /// skin; nothing changes when there is no operator configuration, and any exception leaves
        /// the current skin in place.
        /// </summary>
        private void carregaTemaOperador()
        {
            try
            {
                if (ConfiguracaoOperador.OperadorConfiguracao != null)
                {
                    if (!String.IsNullOrWhiteSpace(ConfiguracaoOperador.OperadorConfiguracao.temaSistema))
                    {
                        UserLookAndFeel.Default.SetSkinStyle(ConfiguracaoOperador.OperadorConfiguracao.temaSistema);
                    }
                    else
                    {
                        // The active skin name is checked first, so SetSkinStyle is not called
                        // when the default skin is already active.
                        if (UserLookAndFeel.Default.ActiveSkinName != SkinStyle.Office2019Colorful)
                            UserLookAndFeel.Default.SetSkinStyle(SkinStyle.Office2019Colorful);
                    }
                }
            }
            catch { }
        }

        void ConfiguracaoOperador_NovoAtalhoCriado(EventArgs e)
        {
            this.criaToolBar();
        }

        void BarraAtalhos_AtalhoClicado(object sender, EventArgs e)
        {
            this.item_Click(sender, e);
        }

        void ConfiguracaoOperador_OperadorCaixaAlterado(OperadorCaixaAlteradoEA e)
        {
            this.atualizaDadosCaixa();
        }

        void ConfiguracaoOperador_AtualizaBotoes(EventArgs e)
        {
        }

        private void atualizaBotoesCaixaOperador(Boolean habilitar = true)
        {
            
            btCaixaLogado.Visible = habilitar;
        }

        /// <summary>
        /// Writes the operator's identity into the status strip and window title, reloads the
        /// operator row from the database and uses its current permissions to switch the
        /// supervisor-authorization polling on or off. For administrators it also starts the
        /// billing check when startup has already passed and no notice has been given.
        /// </summary>
        private void atualizaDadosOperador()
        {
            if ((ConfiguracaoOperador.OperadorLogado != null) && (ConfiguracaoOperador.EmitenteLogado != null))
            {
                // Example: emitente 3, operator 12 with apelido ANA gives "[F] = 3  [O] = 12 -
                // ANA"; a session described as "TARDE_PLANTAO" adds " [S] = TARDE_PL", since
                // descriptions longer than 8 characters are cut to their first 8.
                btnOperador.Text = "[F] = " + ConfiguracaoOperador.EmitenteLogado.id.ToString() + "  [O] = " + ConfiguracaoOperador.OperadorLogado.id.ToString() + " - " + ConfiguracaoOperador.OperadorLogado.apelido;
                if (ConfiguracaoOperador.SessaoAtiva != null)
                {
                    if (ConfiguracaoOperador.SessaoAtiva.descricao.Length > 8)
                        btnOperador.Text += " [S] = " + ConfiguracaoOperador.SessaoAtiva.descricao.Substring(0, 8);
                    else
                        btnOperador.Text += " [S] = " + ConfiguracaoOperador.SessaoAtiva.descricao;
                }
                btnOperador.ForeColor = System.Drawing.Color.Black;
                this.Text = "VallaRel - drarazo sistemas      [" + ConfiguracaoOperador.EmitenteLogado.fantasia + "]";

                if (ConfiguracaoOperador.EmitenteLogado.codigoregimetributario != null)
                    this.Text += " - [CRT: " + ConfiguracaoOperador.EmitenteLogado.dscRegimeTributario + "]";

                // The id is copied to a local so the query uses a plain value; Refresh with
                // StoreWins then overwrites the tracked entity with database values, so permission
                // changes made elsewhere are seen even though the form's context is long-lived.
                int idOperador = ConfiguracaoOperador.OperadorLogado.id;
                var op = modelo.Operador.Where(c => c.id == idOperador).FirstOrDefault();
                modelo.Refresh(RefreshMode.StoreWins, op);
                if (op != null)
                {
                    // With the parameter on, only the explicit analysis permission enables
                    // polling; with it off, administrators also qualify. Example: an administrator
                    // without the permission polls only when the parameter is off.
                    if (ConfiguracoesNovo.ValorParametro<bool?>("idnHabilitarAnaliseAutorizacaoSupervisorApenasOperadoresHabilitados").GetValueOrDefault(false))
                        tmAutorizacaoSupervisor.Enabled = op.idnPermiteAnalisarAutorizacoesSupervisionadas.GetValueOrDefault(false);
                    else if (op.idnAdministrador.GetValueOrDefault(false) || op.idnPermiteAnalisarAutorizacoesSupervisionadas.GetValueOrDefault(false))
                        tmAutorizacaoSupervisor.Enabled = true;
                    else
                        tmAutorizacaoSupervisor.Enabled = false;

                    if (op.idnAdministrador.GetValueOrDefault(false))
                    {
                        // The billing worker starts here only when no notice was given yet, the
                        // startup timer has already fired, the retry timer is not pending and the
                        // worker is idle; this covers an administrator who logs in after the
                        // startup check returned nothing to show.
                        if (!notificadoCobranca && !tmInicializarMetodos.Enabled && !tmCobranca.Enabled)
                            if (!bwCobrancas.IsBusy) bwCobrancas.RunWorkerAsync();
                    }
                }
            }
            else
            {
                btnOperador.Text = "Nenhum Operador logado";
                btnOperador.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// After a change of operator, the status texts, the cash-register button and the agenda
        /// are reloaded; the menu and shortcut bar change through their own events.
        /// </summary>
        void ConfiguracaoOperador_OperadorAlterado(OperadorAlteradoEA e)
        {
            this.atualizaDadosOperador();
            this.atualizaDadosCaixa();

            this.carregaDataSourceAgenda();
        }

        /// <summary>
        /// Binds the scheduler storage to the operator's appointments plus unassigned ones, always
        /// leaving out appointments that belong to an app user; with nobody logged in only
        /// unassigned appointments are bound.
        /// </summary>
        private void carregaDataSourceAgenda()
        {
            dbAgenda = new VallaRelOnlineEntities();
            
            // ToList materializes the query, so the storage is bound to entities tracked by the
            // new dbAgenda, which is the context the AppointmentsChanged handler saves through.
            if (ConfiguracaoOperador.OperadorLogado != null)
                schedulerStorage1.Appointments.DataSource = dbAgenda.AgendaCompromissos.Where(c => (c.idOperador == ConfiguracaoOperador.OperadorLogado.id || c.idOperador == null)
                    && c.idUsuarioApp == null).ToList();
            else
                schedulerStorage1.Appointments.DataSource = dbAgenda.AgendaCompromissos.Where(c => c.idOperador == null && c.idUsuarioApp == null).ToList();

        }

        /// <summary>
        /// Maps storage fields to property names of the bound entities; a name with no matching
        /// property leaves that field unfilled, so these strings must follow the entity class.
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

        /// <summary>
        /// Every change the scheduler makes to appointments is saved at once through dbAgenda, the
        /// context that loaded the bound list.
        /// </summary>
        void schedulerStorage1_AppointmentsChanged(object sender, DevExpress.XtraScheduler.PersistentObjectsEventArgs e)
        {
            this.dbAgenda.SaveChanges();
        }

        /// <summary>
        /// Each reminder builds a new RemindersForm over the sending storage and passes the event
        /// to it, which displays the reminder.
        /// </summary>
        void schedulerStorage1_ReminderAlert(object sender, DevExpress.XtraScheduler.ReminderEventArgs e)
        {
            DevExpress.XtraScheduler.Forms.RemindersForm remindersForm = new DevExpress.XtraScheduler.Forms.RemindersForm((DevExpress.XtraScheduler.SchedulerStorage)sender);
            remindersForm.OnReminderAlert(e);
        }

        private void gerenciarEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FEstoque fEstoque = new FEstoque();
            fEstoque.Show();
        }

        private void emissãoDeReciboAvulsoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        
        }
        
        private void sintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region Configurações

        private void configuraçõesGeraisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FConfiguracao fConfiguracao = new FConfiguracao();
            fConfiguracao.Show();
        }
        
        private void configuraçõesDoEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            
        }

        private void ajudaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FSuporte fSuporte = new FSuporte();
            fSuporte.Show();
        }

        private void cobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FCobranca fCobranca = new FCobranca(false, null);
            fCobranca.Show();
        }

        /// <summary>
        /// Loads the single release record, decrypts it with the consumer key, deserializes the
        /// result into the service's release data and asks the billing web service for the charges
        /// of that CNPJ. The list, or any exception, becomes e.Result for the completion handler;
        /// with no release row the result stays null.
        /// </summary>
        private void bwCobrancas_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string consumerKey = "CONSUMER_KEY_PLACEHOLDER";
                string apipassword = "API_PASSWORD_PLACEHOLDER";

                wsLiberaTryNFe.Service1 servico = new wsLiberaTryNFe.Service1();
                try
                {
                    // Proxy settings are optional: a missing key makes ToString throw on null, the
                    // empty catch swallows it, and the service keeps its default connection; a
                    // proxyUtilizar value other than "S" also skips the proxy.
                    string proxyUtilizar = System.Configuration.ConfigurationManager.AppSettings["proxyUtilizar"].ToString();
                    if (proxyUtilizar == "S")
                    {
                        string proxyEndereco = System.Configuration.ConfigurationManager.AppSettings["proxyEndereco"].ToString();
                        int proxyPorta = int.Parse(System.Configuration.ConfigurationManager.AppSettings["proxyPorta"].ToString());
                        string proxyLogin = System.Configuration.ConfigurationManager.AppSettings["proxyLogin"].ToString();
                        string proxySenha = System.Configuration.ConfigurationManager.AppSettings["proxySenha"].ToString();
                        WebProxy proxy = new WebProxy(proxyEndereco, proxyPorta);
                        proxy.Credentials = new NetworkCredential(proxyLogin, proxySenha);

                        servico.Proxy = proxy;
                    }
                }
                catch { };

                using (BancoDados.VallaRelOnlineEntities modelo = new BancoDados.VallaRelOnlineEntities())
                {
                    String strLiberacao = "";

                    liberacao liberacao = modelo.liberacao.FirstOrDefault();
                    if (liberacao != null)
                    {
                        strLiberacao = liberacao.liberacao1;

                        string strDados = Funcoes.DecryptString(strLiberacao, consumerKey);

                        wsLiberaTryNFe.dadosLiberacao dadosLiberacao = new wsLiberaTryNFe.dadosLiberacao();
                        System.Xml.Serialization.XmlSerializer ds = new System.Xml.Serialization.XmlSerializer(dadosLiberacao.GetType());
                        StringReader sr = new StringReader(strDados);
                        XmlTextReader xm = new XmlTextReader(sr);
                        // The reader refuses DTDs and has no resolver, so the decrypted XML cannot
                        // pull in external resources while it is deserialized.
                        xm.DtdProcessing = DtdProcessing.Prohibit;
                        xm.XmlResolver = null;

                        dadosLiberacao = ds.Deserialize(xm) as wsLiberaTryNFe.dadosLiberacao;

                        e.Result = servico.obterCobrancas(dadosLiberacao.cnpj, apipassword).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Turns the billing result into the status-strip button and, at most once per session, a
        /// due-date alert; only an administrator sees either. Results that are not a charge list,
        /// including exceptions passed from DoWork, leave the display unchanged.
        /// </summary>
        private void bwCobrancas_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if ((ConfiguracaoOperador.OperadorLogado == null) || (!ConfiguracaoOperador.OperadorLogado.idnAdministrador.GetValueOrDefault(false)))
                    return;

                if (e.Result is List<wsLiberaTryNFe.DadosCobranca>)
                {
                    var cobrancas = e.Result as List<wsLiberaTryNFe.DadosCobranca>;

                    // Unpaid charges sorted by due date, latest first: with unpaid charges due
                    // last month and next month, the one due next month is picked.
                    var proximasCobrancas = cobrancas.Where(c => c.quitado == false).ToList().OrderByDescending(c => c.vencimento);
                    if (proximasCobrancas != null && proximasCobrancas.Count() > 0)
                    {
                        wsLiberaTryNFe.DadosCobranca cobranca = proximasCobrancas.FirstOrDefault();

                        tbCobranca.Visible = true;
                        tbCobranca.Text = "Consulte aqui suas faturas";

                        // The button turns dark red when the picked charge's due date has passed
                        // and orange-red otherwise.
                        if (cobranca.vencimento < DateTime.Now)
                            tbCobranca.ForeColor = System.Drawing.Color.DarkRed;
                        else
                            tbCobranca.ForeColor = System.Drawing.Color.OrangeRed;

                        // Example: due in 2 days gives the "available" message; due at today's
                        // midnight gives "vence hoje"; due earlier gives "vencida"; due in 5 days
                        // shows no alert, yet the flag below is still set, so no alert follows in
                        // this session.
                        if (!notificadoCobranca)
                        {
                            if (!ConfiguracaoOperador.idnNaoExibirAvisoCobrancaMensalidade)
                            {
                                FCobranca fCobranca = new FCobranca(false, null);
                                if (cobranca.vencimento > DateTime.Today && cobranca.vencimento <= DateTime.Today.AddDays(3) && !ConfiguracaoOperador.idnNaoExibirAvisoCobrancaMensalidade)
                                {
                                    acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
                                    acPrincipal.Show(null, "<b>Informações de Cobrança</b>", "Olá! Sua fatura com vencimento em " + cobranca.vencimento.ToString("dd/MM/yyyy") + " já está disponível para pagamento!", "Clique para Consultar!", Componentes.Imagens.invoice_4_32, fCobranca);
                                }
                                else if (cobranca.vencimento == DateTime.Today)
                                {
                                    acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Orange;
                                    acPrincipal.Show(null, "<b>Vencimento de Cobrança</b>", "Olá! Sua fatura vence hoje. Realize o pagamento para evitar o bloqueio de acesso ao sistema!", "Clique para Consultar!", Componentes.Imagens.invoice_4_32, fCobranca);
                                }
                                else if (cobranca.vencimento < DateTime.Today)
                                {
                                    acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Orange;
                                    acPrincipal.Show(null, "<b>Vencimento de Cobrança</b>", "Olá! Sua fatura está vencida. Realize o pagamento para evitar o bloqueio de acesso ao sistema!", "Clique para Consultar!", Componentes.Imagens.invoice_4_32, fCobranca);
                                }
                            }

                            notificadoCobranca = true;
                        }
                    }
                }

                // After a notice, retries stop; otherwise the timer keeps its state, which the
                // tick handler left off, so only an exception inside this handler turns it on for
                // another attempt a minute later.
                if (notificadoCobranca) tmCobranca.Enabled = false;
            }
            catch (Exception)
            {
                tmCobranca.Enabled = true;
            }
        }

        /// <summary>
        /// Pattern shared by the polling timers: the IsBusy check prevents calling RunWorkerAsync
        /// on a running worker, which throws, and the timer stays off until the completion handler
        /// decides whether to turn it on.
        /// </summary>
        private void tmCobranca_Tick(object sender, EventArgs e)
        {
            if (!bwCobrancas.IsBusy)
            {
                bwCobrancas.RunWorkerAsync();
                tmCobranca.Enabled = false;
            }
        }

        private void verCobrançasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FCobranca fCobranca = new FCobranca(false, null);
            var f = Funcoes.exibeUserControl(fCobranca);
            f.Show();
        }

        private void tbCobranca_ButtonClick(object sender, EventArgs e)
        {
            FCobranca fCobranca = new FCobranca(false, null);
            var f = Funcoes.exibeUserControl(fCobranca);
            f.MdiParent = this;
            f.Show();
        }

        private void enviarNotasPorEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucDadosContador ucDadosContador = new Cadastros.ucDadosContador();
            var f = Funcoes.exibeUserControl(ucDadosContador);
            f.MdiParent = this;
            f.Show();
        }

        private void importarNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucImportarXML importarXML = new Cadastros.ucImportarXML();
            var f = Funcoes.exibeUserControl(importarXML);
            f.MdiParent = this;
            f.Show();
        }

        private void inutilizarNumeraçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucCadInutilizacao ucCadInutilizacao = new Cadastros.ucCadInutilizacao();
            var f = Funcoes.exibeUserControl(ucCadInutilizacao);
            f.MdiParent = this;
            f.Show();
        }

        private void bwTwitter_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bwTwitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void bwStatus_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bwStatus_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void pISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void cupomFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void emitirCupomFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucEmiteCF ucEmiteCF = new Cadastros.ucEmiteCF();
            var f = Funcoes.exibeUserControl(ucEmiteCF);
            f.MdiParent = this;
            f.Show();
        }

        private void configuraçõesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Cadastros.ucConfiguracaoECF ucConfiguracaoECF = new Cadastros.ucConfiguracaoECF();
            var f = Funcoes.exibeUserControl(ucConfiguracaoECF);
            f.MdiParent = this;
            f.Show();
        }

        private void emitirCTeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem8_Click_1(object sender, EventArgs e)
        {
        }

        private void testeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FTeste fTeste = new FTeste();
            fTeste.MdiParent = this;
            fTeste.Show();
        }

        private void gerenciarCadastrosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FCadastrosFinanceiros fCadastrofinan = new FCadastrosFinanceiros();
            fCadastrofinan.Show();
        }        

        #region StatusStrip

        private void btCaixaLogado_ButtonClick(object sender, EventArgs e)
        {
            Funcoes.AbrirTela("Cadastros.ucLoginCaixa, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Logar Caixa", this);
        }

        /// <summary>
        /// Shows the cash-register button only for operators flagged as cashiers. With a register
        /// open, it runs the scheduled-invoice liquidation synchronously on this thread and starts
        /// card-lot generation on the thread pool when lots are pending.
        /// </summary>
        private void atualizaDadosCaixa()
        {
            if ((ConfiguracaoOperador.OperadorLogado != null) && ConfiguracaoOperador.OperadorLogado.idnOperadorCaixa.GetValueOrDefault(false))
            {
                btCaixaLogado.Visible = true;
                if (ConfiguracaoOperador.CaixaLogado != null)
                {
                    // Example: a register opened on the 5th of the 3rd month with sequence 2 by
                    // operator 12 shows "05/03/<year> Seq: 2  [O] = 12".
                    btCaixaLogado.Text = ConfiguracaoOperador.CaixaLogado.data.ToString("dd/MM/yyyy") + " Seq: " + ConfiguracaoOperador.CaixaLogado.sequencia.ToString() + "  [O] = " + ConfiguracaoOperador.CaixaLogado.idOperador.ToString();
                    btCaixaLogado.ForeColor = System.Drawing.Color.Black;

                    ucLiquidacaoAutomatica liquida = new ucLiquidacaoAutomatica();
                    List<FaturaParcela> faturasAgendadas = liquida.liquidarFaturasAgendadas(null);

                    // With no emitente logged the filial id falls back to 0; the pending check
                    // runs on this thread, and only the generation itself runs in Task.Run, where
                    // its exceptions are not observed here.
                    int idFilialAtualizacao = ConfiguracaoOperador.EmitenteLogado?.id ?? 0;
                    if (new GeracaoLotesCartao(idFilialAtualizacao).TemLotesPendentes())
                        Task.Run(() => new GeracaoLotesCartao(idFilialAtualizacao).ExecutarGeracao());
                }
                else
                {
                    btCaixaLogado.Text = "Nenhum caixa logado";
                    btCaixaLogado.ForeColor = System.Drawing.Color.Red;
                }
            }
            else
                btCaixaLogado.Visible = false;
        }

        #endregion

        private void financeiroToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void gerenciarCadastrosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FCadastrosOrdensDeServicos fGerenciarOS = new FCadastrosOrdensDeServicos();
            fGerenciarOS.Show();
        }

        private void mecânicaDeAutomóveisECaminhõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoMecanica fServicoMecanica = new FOrdemServicoMecanica();
            fServicoMecanica.Show();
        }

        private void finalizaçãoEncerramentoDeOrdemDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoEncerramento fOrdemEncerramento = new FOrdemServicoEncerramento();
            fOrdemEncerramento.Show();
        }

        private void monitoramentoDeOrdensDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoMonitoramento fOSMonitoramento = new FOrdemServicoMonitoramento();
            fOSMonitoramento.Show();
        }

        private void toolStripMenuItem8_Click_2(object sender, EventArgs e)
        {
            Cadastros.ucConsultaMovimento ucConsultaMovimento = new Cadastros.ucConsultaMovimento();
            var f = Funcoes.exibeUserControl(ucConsultaMovimento);
            f.MdiParent = this;
            f.Show();
        }

        private void testeToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            FTeste fTeste = new FTeste();
            fTeste.MdiParent = this;
            fTeste.Show();
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            Cadastros.ucRelatorioMovimento ucRelatorioMovimento = new Cadastros.ucRelatorioMovimento();
            var f = Funcoes.exibeUserControl(ucRelatorioMovimento);
            f.MdiParent = this;
            f.Show();
        }

        private void ordemDeServiçoMaquinasEEquipamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoMaquinasEquipamentos fOSMaquinas = new FOrdemServicoMaquinasEquipamentos();
            fOSMaquinas.Show();
        }

        private void relatórioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelatorioOrdemServico fRel = new ucRelatorioOrdemServico();
            var f = Funcoes.exibeUserControl(fRel);
            f.MdiParent = this;
            f.Show();
        }

        private void relatórioDeProdutosEServiçosAlocadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelatorioEquipamentosRecebidos fRel = new ucRelatorioEquipamentosRecebidos();
            var f = Funcoes.exibeUserControl(fRel);
            f.MdiParent = this;
            f.Show();
        }

        private void operaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucOperacoesCupomFiscal ucOpECF = new Cadastros.ucOperacoesCupomFiscal(Cadastros.ModoExibicaoBotoes.Cadastro);
            var f = Funcoes.exibeUserControl(ucOpECF);
            f.MdiParent = this;
            f.Show();
        }

        #region Condicionais

        private void emitirCondicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucCondicional fCondicional = new Cadastros.ucCondicional();
            var f = Funcoes.exibeUserControl(fCondicional);
            f.MdiParent = this;
            f.Show();
        }

        private void consultarCondicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsCondicional fCondicional = new ucConsCondicional();
            var f = Funcoes.exibeUserControl(fCondicional);
            f.MdiParent = this;
            f.Show();
        }

        #endregion

        private void testeToolStripMenuItem_Click_2(object sender, EventArgs e)
        {
            ConfiguracaoOperador.reabrirCaixa(ConfiguracaoOperador.modelo.Caixa.Where(c => c.id == 5).FirstOrDefault(), true, false);
        }

        private void sintegraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FGeracaoSintegra fSintegra = new FGeracaoSintegra();
            fSintegra.Show();
        }

        private void pISCOFINSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FSped fSped = new FSped();
            fSped.Show();
        }

        private void relatórioFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FRelatorioNotas fRelatorios = new FRelatorioNotas();
            fRelatorios.Show();
        }

        private void cadastrarFaturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucCadFatura fCadasFatura = new ucCadFatura(false, false);
            var f = Funcoes.exibeUserControl(fCadasFatura);
            f.MdiParent = this;
            f.Show();
        }

        private void consultarFaturasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsFaturas fConsFaturas = new ucConsFaturas();
            var f = Funcoes.exibeUserControl(fConsFaturas);
            f.MdiParent = this;
            f.Show();
        }

        private void relatórioDeFaturasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelatorioFaturas fRelFatura = new ucRelatorioFaturas();
            var f = Funcoes.exibeUserControl(fRelFatura);
            f.MdiParent = this;
            f.Show();
        }

        private void liquidaçãoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucFaturaLiquidacao fFatLiquidacao = new ucFaturaLiquidacao(0, null, false);
            var f = Funcoes.exibeUserControl(fFatLiquidacao);
            f.MdiParent = this;
            f.Show();
        }

        private void borderôDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelBorderoCaixa ucRel = new ucRelBorderoCaixa();
            var f = Funcoes.exibeUserControl(ucRel);
            f.MdiParent = this;
            f.Show();
        }

        private void fecharCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucFecharCaixa fCaixa = new ucFecharCaixa();
            var f = Funcoes.exibeUserControl(fCaixa);
            f.MdiParent = this;
            f.Show();
        }

        private void equipamentosPorParceiroToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void cadastrarParceiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void consultarParceiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void cadastrarProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void consultarProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void etiquetaDeProdutosToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach the form before the focused control.
        /// The checks are independent: the hidden screen picker, database-defined Ctrl/Alt
        /// shortcuts, then the fixed Ctrl+F1 and Ctrl+F2 buttons.
        /// </summary>
        private void FPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 alone is suppressed, so it neither reaches the focused control nor activates the
            // menu bar.
            if (e.KeyData == Keys.F10)
            {
                e.SuppressKeyPress = true;
            }

            // Ctrl+Shift+Alt+O lists every Form and UserControl subclass in the Cadastros.dll
            // beside the executable and opens the chosen one by assembly-qualified name.
            if (e.KeyCode == Keys.O && e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
            {
                var query = from t in System.Reflection.Assembly.LoadFile(Path.GetDirectoryName(Application.ExecutablePath) + @"\Cadastros.dll").GetTypes()
                            where t.IsSubclassOf(typeof(UserControl)) || t.IsSubclassOf(typeof(Form))
                            select t;
                var tipos = query.ToList();
                ucControles ucControles = new ucControles(tipos);
                Funcoes.exibeUserControl(ucControles).ShowDialog();
                // The chosen type opens only when a row is current and the picker set confirmou;
                // closing the dialog any other way opens nothing.
                if (ucControles.dgvPesquisar.CurrentRow != null && ucControles.confirmou)
                {
                    string controle = (ucControles.dgvPesquisar.CurrentRow.DataBoundItem as Type).AssemblyQualifiedName;
                    Funcoes.AbrirTela(controle, "", this);
                }
            }

            // Shortcut keys come from the Telas table as a modifier word plus one key name: Ctrl+P
            // gives "CTRL" and "P"; F1 or D1 are longer than one character and skip the lookup, so
            // only letter keys can map to screens. Lookup errors are swallowed.
            if ((e.Modifiers == Keys.Control || e.Modifiers == Keys.Alt) && e.KeyCode != e.Modifiers)
            {
                try
                {
                    using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
                    {
                        string modifier = e.Modifiers == Keys.Control ? "CTRL" : "ALT";
                        string tecla = e.KeyCode.ToString();

                        if (tecla.Length == 1)
                        {
                            Telas tela = modelo.Telas.Where(c => c.teclaAtalho1 == modifier && c.teclaAtalho2 == tecla).FirstOrDefault();
                            if (tela != null)
                            {
                                Funcoes.AbrirTela(tela.controle, tela.descricao, this);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Ctrl+F1 and Ctrl+F2 call the status-strip handlers directly, matching the hints in
            // their button texts.
            if (e.KeyCode == Keys.F1 && e.Modifiers == Keys.Control)
            {
                btnConsultarEstoque_ButtonClick(btnConsultarEstoque, null);
            }
            else if (e.KeyCode == Keys.F2 && e.Modifiers == Keys.Control)
            {
                btnConsultaDoctos_ButtonClick(null, null);
            }
        }

        private void testeToolStripMenuItem_Click_3(object sender, EventArgs e)
        {
        }

        private void testeToolStripMenuItem_Click_4(object sender, EventArgs e)
        {
            FTesteCadastro fCadastro = new FTesteCadastro();
            fCadastro.MdiParent = this;
            fCadastro.Show();
        }

        private void cadastrarParceiroToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void consultarParceirosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsParceiro2 fConsParc = new ucConsParceiro2();
            var f = Funcoes.exibeUserControl(fConsParc);
            f.MdiParent = this;
            f.Show();
        }

        private void equipamentosPorParceiroToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ucRelatorioEquipamentosParceiro fRel = new ucRelatorioEquipamentosParceiro();
            var f = Funcoes.exibeUserControl(fRel);
            f.MdiParent = this;
            f.Show();
        }

        private void cadastrarProdutoToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void consultarProdutosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ucConsProduto fConsProduto = new ucConsProduto();
            var f = Funcoes.exibeUserControl(fConsProduto);
            f.MdiParent = this;
            f.Show();
        }

        private void etiquetaDeProdutosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ucGeracaoEtiqueta fGeraEtiqueta = new ucGeracaoEtiqueta(0, null);
            var f = Funcoes.exibeUserControl(fGeraEtiqueta);
            f.MdiParent = this;
            f.Show();
        }

        /// <summary>
        /// The fiscal-printer calls fill strings passed by ref; each buffer is pre-sized with
        /// spaces to the length the call writes, here 6 characters, and the message shows the
        /// buffer's content whatever iRetorno holds.
        /// </summary>
        private void dataMovimentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Data = new string(' ', 6);
            int iRetorno = Bematech.Bematech_FI_DataMovimento(ref Data);
            MessageBox.Show("Data do Movimento: " + Data, "Data Movimento", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void dataHoraReduçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Data = new string(' ', 6);
            string Hora = new string(' ', 6);
            int iRetorno = Bematech.Bematech_FI_DataHoraReducao(ref Data, ref Hora);
            MessageBox.Show("Data/Hora da redução: " + Data + " - " + Hora, "Data/Hora Última Redução", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void grandeTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string GrandeTotal = new string(' ', 18);
            int iRetorno = Bematech.Bematech_FI_GrandeTotal(ref GrandeTotal);
            MessageBox.Show("Grande Total: " + GrandeTotal, "Grande Total", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void cupomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string NumCupom = new string(' ', 14);
            int iRetorno = Bematech.Bematech_FI_NumeroCupom(ref NumCupom);
            MessageBox.Show("Numero do Cupom: " + NumCupom, "Número Cupom", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void intervençõesTécnicasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string NumInt = new string(' ', 4);
            int iRetorno = Bematech.Bematech_FI_NumeroIntervencoes(ref NumInt);
            MessageBox.Show("Numero de Intervenções: " + NumInt, "Número Intervenções", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void reduçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string NumReducoes = new string(' ', 4);
            int iRetorno = Bematech.Bematech_FI_NumeroReducoes(ref NumReducoes);
            MessageBox.Show("Número de Reduções: " + NumReducoes, "Número Reduções", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void sérieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string NroSerie = new string(' ', 20);
            int iRetorno = Bematech.Bematech_FI_NumeroSerieMFD(ref NroSerie);
            MessageBox.Show("Número de Serie: " + NroSerie, "Número Serie", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void substituiçõesProprietárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string NroSubs = new string(' ', 4);
            int iRetorno = Bematech.Bematech_FI_NumeroSubstituicoesProprietario(ref NroSubs);
            MessageBox.Show("Número de Substituições de Proprietário: " + NroSubs, "Substituições Proprietário", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void caixaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string NumCaixa = new string(' ', 4);
            int iRetorno = Bematech.Bematech_FI_NumeroCaixa(ref NumCaixa);
            MessageBox.Show("Número do caixa: " + NumCaixa, "Número Caixa", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Codes 1 to 8 map to a description; any other code leaves the text empty and the message
        /// box shows a blank body.
        /// </summary>
        private void tipoImpressoraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int iTipoImp = 0;
            string TipoImp = "";
            int iRetorno = Bematech.Bematech_FI_VerificaTipoImpressora(ref iTipoImp);
            switch (iTipoImp)
            {
                case 1:
                    TipoImp = "Impressora fiscal, gaveta, autenticaçao.";
                    break;
                case 2:
                    TipoImp = "Impressora fiscal, gaveta, cutter.";
                    break;
                case 3:
                    TipoImp = "Impressora fiscal, presenter, autenticaçao.";
                    break;
                case 4:
                    TipoImp = "Impressora fiscal, presenter, cutter.";
                    break;
                case 5:
                    TipoImp = "Impressora bilhete de passagem, gaveta, autenticaçao.";
                    break;
                case 6:
                    TipoImp = "Impressora bilhete de passagem, gaveta, cutter.";
                    break;
                case 7:
                    TipoImp = "Impressora bilhete de passagem, presenter, autenticaçao.";
                    break;
                case 8:
                    TipoImp = "Impressora bilhete de passagem, presenter, cutter.";
                    break;
                default: break;
            }
            MessageBox.Show(TipoImp, "Tipo Impressora", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void versãoFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string VersaoFirmware = new string(' ', 6);
            int iRetorno = Bematech.Bematech_FI_VersaoFirmwareMFD(ref VersaoFirmware);
            MessageBox.Show("Versão do Firmware: " + VersaoFirmware, "Versão Firmware", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void imprimeConfiguraçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int iRetorno = Bematech.Bematech_FI_ImprimeConfiguracoesImpressora();
        }

        private void marcaModeloTipoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Marca = new string(' ', 15);
            string Modelo = new string(' ', 20);
            string Tipo = new string(' ', 7);

            int iRetorno = Bematech.Bematech_FI_MarcaModeloTipoImpressoraMFD(ref Marca, ref Modelo, ref Tipo);

            MessageBox.Show("Marca: " + Marca + Environment.NewLine +
                            "Modelo: " + Modelo + Environment.NewLine +
                            "Tipo: " + Tipo, "Marca/Modelo/Tipo ECF", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Collects the printer's identification data into INFORMACOES_ECF.txt in the folder given
        /// by the arquivoAuxiliarCF setting; StreamWriter overwrites any existing file of that
        /// name.
        /// </summary>
        private void gerarArquivoInformaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Número de Série do ECF
            string NroSerie = new string(' ', 20);
            int iRetorno = Bematech.Bematech_FI_NumeroSerieMFD(ref NroSerie);

            // Dados do ECF
            string Marca = new string(' ', 15); // total de 15 digitos
            string Modelo = new string(' ', 20); // total de 20 digitos
            string Tipo = new string(' ', 7); // total de 07 digitos
            iRetorno = Bematech.Bematech_FI_MarcaModeloTipoImpressoraMFD(ref Marca, ref Modelo, ref Tipo);

            // Versão do firmware do ECF
            string VersaoFirmware = new string(' ', 6);
            iRetorno = Bematech.Bematech_FI_VersaoFirmwareMFD(ref VersaoFirmware);

            // Número de Substituições de Proprietário
            string NroSubs = new string(' ', 4);
            iRetorno = Bematech.Bematech_FI_NumeroSubstituicoesProprietario(ref NroSubs);

            // Número do Caixa
            string NumCaixa = new string(' ', 4);
            iRetorno = Bematech.Bematech_FI_NumeroCaixa(ref NumCaixa);

            // Grande Total
            string GrandeTotal = new string(' ', 18);
            iRetorno = Bematech.Bematech_FI_GrandeTotal(ref GrandeTotal);

            // Gravando o arquivo de Informações do ECF
            StringBuilder strArquivoInf = new StringBuilder("");
            strArquivoInf.AppendLine("Número Série: " + NroSerie);
            strArquivoInf.AppendLine("Marca: " + Marca);
            strArquivoInf.AppendLine("Modelo: " + Modelo);
            strArquivoInf.AppendLine("Tipo: " + Tipo);
            strArquivoInf.AppendLine("Versão Firmware: " + VersaoFirmware);
            strArquivoInf.AppendLine("Número Substituições Proprietário: " + NroSubs);
            strArquivoInf.AppendLine("Número Caixa: " + NumCaixa);
            strArquivoInf.AppendLine("Grande Total: " + GrandeTotal);

            // The setting and file name are joined by plain concatenation, so the setting must end
            // with a path separator; a setting without it yields a file name glued to the folder
            // name.
            String strArquivo = System.Configuration.ConfigurationManager.AppSettings["arquivoAuxiliarCF"].ToString() + "INFORMACOES_ECF.txt";

            TextWriter TxA = new StreamWriter(strArquivo);
            TxA.Write(strArquivoInf.ToString());
            TxA.Close();

            MessageBox.Show("Arquivo Gerado na pasta: " + strArquivo, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void consultarLiquidaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsLiquidacao fConsLiquidacao = new ucConsLiquidacao();
            var f = Funcoes.exibeUserControl(fConsLiquidacao);
            f.MdiParent = this;
            f.Show();
        }

        /// <summary>
        /// Rebuilds the shortcut bar for the logged operator; it runs at Load and again on every
        /// NovoAtalhoCriado event, so everything it adds is removed first.
        /// </summary>
        public void criaToolBar()
        {
            // Removing the handler before adding it again keeps repeated rebuilds from firing
            // item_Click several times per click; removing a handler that is not attached does
            // nothing.
            BarraAtalhos.AtalhoClicado -= new EventHandler(BarraAtalhos_AtalhoClicado);

            var tlbs = this.Controls.Find("pnTopoAtalhos", false);
            if (tlbs.Count() > 0)
            {
                foreach (Control t in tlbs)
                    this.Controls.Remove(t);
            }

            // With nobody logged in the old bar has already been removed and no bar is built.
            if (ConfiguracaoOperador.OperadorLogado == null) return;

            BarraAtalhos.AtalhoClicado += new EventHandler(BarraAtalhos_AtalhoClicado);
            BarraAtalhos.CriarBarraLateral(this, ConfiguracaoOperador.OperadorLogado.id);
            // The indexer finds the panel that CriarBarraLateral added under the name
            // pnTopoAtalhos, and the right-click menu for managing shortcuts is attached to it.
            this.Controls["pnTopoAtalhos"].ContextMenuStrip = contextMenuStrip1;
        }

        /// <summary>
        /// Opens the screen behind a shortcut, taking the type name from the sender's Tag and the
        /// caption from its text. Clicking with nobody logged in first shows the login; if login
        /// does not succeed nothing opens.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            String controle = "";
            String descricao = "";

            // After a login done here the wallpaper is refreshed, since it depends on the operator
            // who just logged in.
            if (ConfiguracaoOperador.OperadorLogado == null)
            {
                Cadastros.TelaLogin.ucLogin ucLogin = new Cadastros.TelaLogin.ucLogin();
                Funcoes.efetuarLogin(ucLogin);
                if (ConfiguracaoOperador.OperadorLogado == null) return;

                ConfiguracaoOperador.atualizaPapelParede(null, "");
            }

            controle = "";
            descricao = "";
            Control c = sender as Control;

            // A plain Control supplies Text, or AccessibleName when Text is empty; a
            // TryToolStripButton supplies Text; any other sender leaves controle empty and the
            // method returns.
            if (c != null)
            {
                controle = (c.Tag ?? "").ToString();
                descricao = String.IsNullOrEmpty(c.Text) ? (c.AccessibleName ?? "") : c.Text;
            }
            else
            {
                TryToolStripButton s = sender as TryToolStripButton;
                if (s != null)
                {
                    controle = (s.Tag ?? "").ToString();
                    descricao = s.Text;
                }
            }

            if (String.IsNullOrEmpty(controle))
                return;

            // Shortcuts saved with older type names are redirected: a shortcut pointing to
            // ucImportarXML2 opens ucImportarXML3, FEmissaoNFAntigo opens FEmissaoNF and
            // ucConsProduto opens ucConsProduto4.
            if (controle == "Cadastros.ucImportarXML2, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")
                controle = "Cadastros.ucImportarXML3, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
            else if (controle == "Cadastros.FEmissaoNFAntigo, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")
                controle = "Cadastros.FEmissaoNF, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
            else if (controle == "Cadastros.ucConsProduto, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")
                controle = "Cadastros.ucConsProduto4, Cadastros, Version = 1.0.0.0, Culture = neutral, PublicKeyToken = null";

            Funcoes.AbrirTela(controle, descricao, this);
        }

        private void FPrincipal_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ConfiguracaoOperador.OperadorLogado == null) return;

            ListaAcessoRapido lstAcessoRapido = new ListaAcessoRapido(ConfiguracaoOperador.OperadorLogado.id);
            lstAcessoRapido.gerenciarAtalhos();
        }

        private void relaçãoDeRecebimentosPagamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucRelatorioPagamentoRecebimento ucRelatorioPagamentoRecebimento = new Cadastros.ucRelatorioPagamentoRecebimento();
            var f = Funcoes.exibeUserControl(ucRelatorioPagamentoRecebimento);
            f.MdiParent = this;
            f.Show();
        }

        private void lançamentoDeRecebimentosPagamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucCadFaturaAVista ucCadFaturaAVista = new Cadastros.ucCadFaturaAVista();
            var f = Funcoes.exibeUserControl(ucCadFaturaAVista);
            f.MdiParent = this;
            f.Show();
        }

        /// <summary>
        /// Shows the assembly-qualified type name, the same form of string that AbrirTela receives
        /// and that the Telas table stores in controle.
        /// </summary>
        private void testeToolStripMenuItem_Click_5(object sender, EventArgs e)
        {
            MessageBox.Show(typeof(FCobranca).AssemblyQualifiedName);
        }

        private void btnSelecionarPapelParede_ButtonClick(object sender, EventArgs e)
        {
            Cadastros.ucSelecionarPapelParede ucSelecionarPapelParede = null;

            // An existing configuration id is passed so the selector starts from the current
            // wallpaper row; 0 or less opens it empty.
            if (ConfiguracaoOperador.idConfiguracaoPapelParede > 0)
                ucSelecionarPapelParede = new Cadastros.ucSelecionarPapelParede(ConfiguracaoOperador.idConfiguracaoPapelParede);
            else
                ucSelecionarPapelParede = new Cadastros.ucSelecionarPapelParede();

            Funcoes.exibeUserControl(ucSelecionarPapelParede, true, true, "Alterar Papel de Parede").ShowDialog();
        }

        /// <summary>
        /// The parameter picks the older selection form or the newer one; both get the same filter,
        /// which leaves out products whose idnBaixa is set, treating null as 0.
        /// </summary>
        private void btnConsultarEstoque_ButtonClick(object sender, EventArgs e)
        {
            if (ConfiguracoesNovo.ValorParametro<bool?>("idnUtilizarTelaSelecaoAntiga").GetValueOrDefault(false))
            {
                FSelecao fSelProduto = new FSelecao();
                fSelProduto.MdiParent = this;
                fSelProduto.Filtro = "(coalesce(idnBaixa, 0) = 0)";
                fSelProduto.Selecao("produto", "", false, false, false, true);
            }
            else
            {
                FSelecaoProdutos fSelProduto = new FSelecaoProdutos();
                fSelProduto.MdiParent = this;
                fSelProduto.Filtro = "(coalesce(idnBaixa, 0) = 0)";
                fSelProduto.SelecaoUnica = true;
                fSelProduto.Show();
            }
        }

        private void criarNovoAtalhoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cadastros.ucMenuAtivo ucMenu = new Cadastros.ucMenuAtivo();
            Funcoes.exibeUserControl(ucMenu, true, true, "Adicionar Atalho").ShowDialog();
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
            Cadastros.ucMenuAtivo ucMenu = new Cadastros.ucMenuAtivo();
            Funcoes.exibeUserControl(ucMenu, true, true, "Adicionar Atalho").ShowDialog();
        }

        /// <summary>
        /// Logs the operator out and shows the login again; confirmation is asked only when someone
        /// is logged in. All MDI children close first, then operator and register are cleared;
        /// top-level windows stay open.
        /// </summary>
        private void btnOperador_ButtonClick(object sender, EventArgs e)
        {
            if (ConfiguracaoOperador.OperadorLogado != null)
            {
                if (MessageBox.Show("Tem certeza que deseja deslogar o Operador ativo?", "Deslogar Operador?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            // MdiChildren returns an array, so closing children inside the loop does not change
            // the sequence being walked.
            foreach (Form fm in this.MdiChildren)
            {
                fm.Close();
            }

            ConfiguracaoOperador.OperadorLogado = null;
            ConfiguracaoOperador.CaixaLogado = null;

            Cadastros.TelaLogin.ucLogin ucLogin = new Cadastros.TelaLogin.ucLogin();
            Funcoes.efetuarLogin(ucLogin);

            if (ConfiguracaoOperador.OperadorLogado != null)
                ConfiguracaoOperador.atualizaPapelParede(null, "");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ucLiberaOffline ucLibera = new ucLiberaOffline();
            Funcoes.exibeUserControl(ucLibera).Show();
        }

        /// <summary>
        /// Runs every 6 seconds from the designer settings unless the constructor turned it off
        /// because another instance is running.
        /// </summary>
        private void tmImpressaoDoctos_Tick(object sender, EventArgs e)
        {
            if (!bwImpressaoDoctos.IsBusy)
            {
                bwImpressaoDoctos.RunWorkerAsync();
                tmImpressaoDoctos.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the ids of documents queued for printing: by terminal-services session name
        /// under terminal services, by machine name and operator in web mode, and by machine name
        /// alone (operator 0) otherwise.
        /// </summary>
        [Obsolete]
        private void bwImpressaoDoctos_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<int> dadosRetorno = null;

                if (ConfiguracaoOperador.OperadorLogado != null)
                {
                    var hoje = DateTime.Now.Date;

                    // With no operator logged, dadosRetorno stays null and ToList throws; the
                    // catch passes the exception as the result, which the completion handler
                    // ignores before re-enabling the timer.
                    if (Cadastros.Funcoes.isSystemRunningTS())
                    {
                        dadosRetorno = Funcoes.obterDocumentosImprimirVM(hoje, Environment.GetEnvironmentVariable("SESSIONNAME"), ConfiguracaoOperador.OperadorLogado.id);
                    }
                    else if (Cadastros.Funcoes.isSystemRunningWeb())
                    {
                        dadosRetorno = Funcoes.obterDocumentosImprimir(hoje, Environment.MachineName, ConfiguracaoOperador.OperadorLogado.id);
                    }
                    else
                    {
                        dadosRetorno = Funcoes.obterDocumentosImprimir(hoje, Environment.MachineName, 0);
                    }
                }

                e.Result = dadosRetorno.ToList();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Prints the queued documents on the UI thread, loading them by id through a short-lived
        /// context. The flag order here is NFC-e, CT-e, NF-e, CT-e OS, MDF-e, and NFS-e documents
        /// are not printed by this handler.
        /// </summary>
        private void bwImpressaoDoctos_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<int> && (e.Result as List<int>).Count > 0)
                {
                    using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
                    {
                        List<int> codigoNotas = e.Result as List<int>;
                        var notasFiscais = modelo.notafiscal.Where(c => codigoNotas.Contains(c.id)).ToList();

                        // Contains on the id list becomes a single IN query, so all queued
                        // documents load in one round trip.
                        foreach (BancoDados.notafiscal nf in notasFiscais)
                        {
                            if (nf.idnEmiteNFCe.GetValueOrDefault(false))
                            {
                                if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                    Cadastros.Funcoes.ImprimeDanfeNFCeFR(nf, false, "");
                                else
                                    Cadastros.Funcoes.exportaDanfeNFCeFR(nf);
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
                                    Cadastros.Funcoes.exportaDanfeFR(nf);
                            }
                            else if (nf.idnEmiteCTeOS.GetValueOrDefault(false))
                            {
                                Cadastros.Funcoes.ImprimeDacteOSFR(nf, false, "");
                            }
                            else if (nf.idnEmiteMDFe.GetValueOrDefault(false))
                            {
                                Cadastros.Funcoes.ImprimeDamdfeFR(nf, false, "");
                            }
                        }
                    }
                }

                // Re-enabled on both paths, so a failed print does not stop polling; the next
                // check comes 6 seconds after this handler ends.
                tmImpressaoDoctos.Enabled = true;
            }
            catch (Exception)
            {
                tmImpressaoDoctos.Enabled = true;
            }
        }

        private void btnConsultaDoctos_ButtonClick(object sender, EventArgs e)
        {
            ucConsDocumentosFiscais ucConsDocs = new ucConsDocumentosFiscais();
            Funcoes.exibeUserControl(ucConsDocs, true, true, "Consultar Documentos").ShowDialog();
        }

        private void tmDctosPendentes_Tick(object sender, EventArgs e)
        {
            if (!bwDctosPendentes.IsBusy)
            {
                bwDctosPendentes.RunWorkerAsync();
                tmDctosPendentes.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the pending-notes alert when the result lists at least one note, the window is not
        /// minimized and no alert with the same caption is open, so at most one such alert is
        /// visible at a time. Polling resumes every 5 minutes unless the operator turned the notice
        /// off.
        /// </summary>
        private void bwDctosPendentes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<int> && (e.Result as List<int>).Count > 0)
                {
                    List<int> codigoNotas = e.Result as List<int>;
                    if (codigoNotas.Count() > 0)
                    {
                        if (WindowState != FormWindowState.Minimized)
                        {
                            // The caption string is the key used to find an open alert, so it has
                            // to match the caption passed to Show below character for character.
                            var it = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Atenção Notas Pendentes</b>").FirstOrDefault();
                            if (it == null)
                            {
                                ucConsNotasPendentes ucConsNotaPend = new ucConsNotasPendentes();
                                acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Red;
                                acPrincipal.Show(this, "<b>Atenção Notas Pendentes</b>", codigoNotas.Count().ToString() + " Notas Fiscais emitidas apresentam erros e não foram autorizadas. Entre em contato com o suporte para regularizar a situação!", "Clique para Consultar!", Componentes.Imagens.market_2_32, ucConsNotaPend);
                            }
                        }
                    }
                }

                // The option is read again here, so switching it off stops the polling after the
                // current check.
                if (!ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro) tmDctosPendentes.Enabled = true;
            }
            catch (Exception)
            {
                if (!ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro) tmDctosPendentes.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the pending-notes list modally when a link in the pending-notes tooltip is
        /// clicked.
        /// </summary>
        public void toolTipController1_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            ucConsNotasPendentes ucConsNotaPend = new ucConsNotasPendentes();
            Funcoes.exibeUserControl(ucConsNotaPend).ShowDialog();
        }
               
        /// <summary>
        /// Runs once at startup on the UI thread: if any active accountant-export schedule has
        /// reached its day of the month, the export worker starts; otherwise, during days 1 to 5 of
        /// a month not yet marked as generated, a modal reminder opens. Errors are swallowed.
        /// </summary>
        public void lembreteGeracaoArquivosContador()
        {
            try
            {
                var diaAtual = DateTime.Now.Day;
                var mesAnoEnviar = (DateTime.Now.AddMonths(-1).Month).ToString() + "/" + DateTime.Now.AddMonths(-1).Year.ToString();
                // Uses the form's context; a schedule with diaMes 10 counts from the 10th on, and
                // schedules that are idnBaixado, or whose emitter is idnBaixa, are left out.
                var enviar = (from edc in modelo.EnvioDadosContador
                              join em in modelo.emitente
                              on edc.idEmitente equals em.id
                              where edc.diaMes <= diaAtual
                              && (!edc.idnBaixado.HasValue || !edc.idnBaixado.Value)
                              && (!em.idnBaixa.HasValue || !em.idnBaixa.Value)
                              select edc).ToList();
                if (enviar.Count > 0)
                    bwEnviaDadosContador.RunWorkerAsync();
                else
                {
                    // Example: on the 3rd of month 5 with mesUltimaGeracaoArquivos 4 the reminder
                    // shows; with 5 it does not; a missing parameter counts as 0, so the reminder
                    // shows during the first five days.
                    if (DateTime.Now.Month != ConfiguracoesNovo.ValorParametro<int?>("mesUltimaGeracaoArquivos").GetValueOrDefault(0))
                    {
                        if (int.Parse(DateTime.Now.ToString("dd")) <= 5 && !ConfiguracaoOperador.idnNaoExibirLembreteGeracaoArquivos)
                        {
                            ucLembreteGeracaoArquivos ucLembreteGeracaoArquivos = new ucLembreteGeracaoArquivos();
                            Funcoes.exibeUserControl(ucLembreteGeracaoArquivos).ShowDialog();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        private void documentosPendentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsNotasPendentes ucConsNotaPend = new ucConsNotasPendentes();
            Funcoes.exibeUserControl(ucConsNotaPend).Show();
        }

        /// <summary>
        /// Counts pending supervised-authorization requests addressed to the logged operator or to
        /// nobody, excluding those already being analysed or answered. The result is the list, or
        /// null when there are none, and null also when the query fails, since exceptions are
        /// swallowed.
        /// </summary>
        private void bwAutorizacaoSupervisor_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // No query runs without a logged operator or for operator id 999; the result stays
                // null, which closes any open alert.
                if ((ConfiguracaoOperador.OperadorLogado == null) || (ConfiguracaoOperador.OperadorLogado.id == 999))
                    return;

                // A context of its own: the form's modelo is used by the UI thread meanwhile.
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    List<AutorizacaoSupervisor> autorizacoes = db.AutorizacaoSupervisor
                        .Where(c => c.idnAnalisando == false && c.idnResposta == null
                            && (c.idOperadorAutorizar == ConfiguracaoOperador.OperadorLogado.id || !c.idOperadorAutorizar.HasValue))
                        .ToList();
                    if (autorizacoes.Count > 0)
                        e.Result = autorizacoes;
                    else
                        e.Result = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps a single authorization alert in step with the worker: a new one when none is open,
        /// new text on the open one when the count changes, and a close request when nothing is
        /// pending.
        /// </summary>
        private void bwAutorizacaoSupervisor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Example: 3 pending requests give "Você possui <b>3</b> análise(s)…"; if the
                // alert is already open only its text changes, so the operator sees the current
                // count without a second alert.
                var it = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Análises de Venda Pendentes</b>").FirstOrDefault();
                
                if (e.Result != null)
                {
                    var autorizacoes = e.Result as List<AutorizacaoSupervisor>;

                    if (autorizacoes.Count > 0)
                    {
                        string textoAviso = String.Format("Você possui <b>{0}</b> análise(s) da Autorização Supervisionada que precisam ser verificadas!", autorizacoes.Count);

                        if (it == null)
                        {
                            ucConsLiberacoesSupervisor ucConsLiberacoesSupervisor = new ucConsLiberacoesSupervisor();
                            acPrincipal.AppearanceCaption.ForeColor = Color.Yellow;
                            acPrincipal.Show(this, "<b>Análises de Venda Pendentes</b>", textoAviso, "Clique aqui para Consultar!", Componentes.Imagens.alert_32, ucConsLiberacoesSupervisor);
                        }
                        else
                            it.AlertInfo.Text = textoAviso;
                    }
                }
                else if (it != null)
                    it.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the other polling timers this one stays on; the IsBusy check skips ticks that
        /// fall while a query is still running, and atualizaDadosOperador alone switches it on or
        /// off.
        /// </summary>
        private void tmAutorizacaoSupervisor_Tick(object sender, EventArgs e)
        {
            if (!bwAutorizacaoSupervisor.IsBusy) bwAutorizacaoSupervisor.RunWorkerAsync();
        }

        /// <summary>
        /// Reloads the authorization from the database before reading it, so a request taken by
        /// another operator meanwhile shows as being analysed instead of opening the analysis
        /// screen.
        /// </summary>
        private void toolTipAutorizacaoSupervisor_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            modelo.Refresh(RefreshMode.StoreWins, this.autorizacao);
            if (!autorizacao.idnAnalisando && autorizacao.idnResposta == null)
            {
                ucConsLiberacaoSupervisor fSupervisor = new ucConsLiberacaoSupervisor(autorizacao.id, ConfiguracaoOperador.OperadorLogado.id);
                fSupervisor.ShowDialog();
            }
            else
                MessageBox.Show("A solicitação está sendo analisada por outro operador no momento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs every 20 seconds by default; startup may shorten or lengthen this from the
        /// parameter in seconds.
        /// </summary>
        private void tmVerificaComandasImprimir_Tick(object sender, EventArgs e)
        {
            if (!bwVerificaComandasImprimir.IsBusy)
            {
                bwVerificaComandasImprimir.RunWorkerAsync();
                tmVerificaComandasImprimir.Enabled = false;
            }
        }

        /// <summary>
        /// Any exception from processing the pending comandas becomes the result instead of failing
        /// the worker.
        /// </summary>
        private void bwVerificaComandasImprimir_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Cadastros.ComandaImpressaoBackground comandaImpressao = new Cadastros.ComandaImpressaoBackground();
                comandaImpressao.ProcessarComandasPendentes();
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
                // A failure is written to the activity log under the logged emitente, so errors
                // show in the activities panel instead of in a dialog.
                var exception = e.Result as Exception;
                if (exception != null)
                {
                    Cadastros.Funcoes.registrarAtividade(ConfiguracaoOperador.EmitenteLogado.id,
                        "Erro na impressão automática de Comandas",
                        exception.ToString(),
                        TipoRegistroAtividade.Erro);
                }
            }
            finally
            {
                // In finally so the timer state is decided even when logging fails; the operator
                // option is read again, so switching automatic printing off stops the cycle after
                // this run.
                tmVerificaComandasImprimir.Enabled = ConfiguracaoOperador.OperadorConfiguracao.idnImprimirTickePreVendaAppAutomaticamente.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Runs every 30 minutes (1800000 ms), and only after startup began the first check.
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
                e.Result = Funcoes.obterManifestacoesPendentesDeEvento();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        private void bwVerificaManifestacoes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<int> && (e.Result as List<int>).Count > 0)
                {
                    List<int> manifestacoes = e.Result as List<int>;
                    if (manifestacoes.Count() > 0)
                    {
                        if (WindowState != FormWindowState.Minimized)
                        {
                            var it = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Novas Notas Recebidas</b>").FirstOrDefault();
                            if (it == null)
                            {
                                ucConsMDe ucConsMde = new ucConsMDe(true);
                                acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
                                acPrincipal.Show(this, "<b>Novas Notas Recebidas</b>", manifestacoes.Count().ToString() + " Notas emitidas contra o seu CNPJ que ainda não foram Manifestadas!", "Clique para Consultar!", Componentes.Imagens.relatoriosAumento, ucConsMde);
                            }
                        }
                    }
                }

                if (!ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes) tmVerificaManifestacoes.Enabled = true;
            }
            catch (Exception)
            {
                if (!ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes) tmVerificaManifestacoes.Enabled = true;
            }
        }

        private void toolTipManifestacao_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            ucConsMDe ucConsMde = new ucConsMDe(true);
            Funcoes.exibeUserControl(ucConsMde, resizeAuto: true, getPreferredSize: true).ShowDialog();
        }

        /// <summary>
        /// Closing after an inactivity request skips both the confirmation and the backup prompt.
        /// OpenForms includes this form, so a count above 1 means another window is open, and only
        /// then is confirmation asked; answering No cancels the close.
        /// </summary>
        private void FPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ConfiguracaoOperador.idnSolicitadoFechamentoPorInatividade)
            {
                return;
            }

            if (Application.OpenForms.Count > 1)
            {
                if (MessageBox.Show("Deseja realmente sair do Sistema?", "Fechar Sistema?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (!ConfiguracaoOperador.idnNaoExibirAvisoBackup)
                Funcoes.abrirAtualizadorParaBackup();
        }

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

        private void bwVerificaNovosPedidosSincronizadosApp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Any other result, including an exception from DoWork, shows nothing; the timer
                // still resumes in finally.
                if (e.Result is List<pedido>)
                {
                    List<pedido> pedidos = e.Result as List<pedido>;
                    var pedidosIfood = pedidos.Where(c => c.plataforma == "IFOOD").ToList();
                    // Orders whose plataforma matches the literal go to pedidosIfood; app orders
                    // need idnSincronizadoApp true and must not be pre-sale comandas or delivery
                    // orders. Value throws when idnSincronizadoApp is null, the empty catch
                    // swallows it, and that round shows no alert.
                    var pedidosApp = pedidos.Where(c => c.idnSincronizadoApp.Value && !c.idnPreVendaComanda.GetValueOrDefault() && !c.idnPedidoDelivery.GetValueOrDefault()).ToList();

                    // No open alert is looked up here, unlike the pending-notes check, so every
                    // run that finds orders shows a new alert.
                    if (pedidosIfood.Count > 0)
                    {
                        ucMonitoramentoPedidosDelivery ucMonitoramento = new ucMonitoramentoPedidosDelivery();
                        acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
                        acPrincipal.Show(this, "<b>Novos Pedidos Sincronizados</b>", pedidosIfood.Count().ToString() + " Pedidos foram Sincronizados pelo Ifood!", "Clique para Consultar os Pedidos!", Componentes.Imagens.relatoriosAumento, ucMonitoramento);
                    }

                    if (pedidosApp.Count > 0)
                    {
                        ucConsPedido ucConsPedido = new ucConsPedido();
                        acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
                        acPrincipal.Show(this, "<b>Novos Pedidos Sincronizados</b>", pedidosApp.Count().ToString() + " Pedidos foram Sincronizados pelo App Mobile!", "Clique para Consultar os Pedidos!", Componentes.Imagens.relatoriosAumento, ucConsPedido);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The timer always resumes, so the 5-minute check continues even after a failure.
                tmVerificaNovosPedidosSincronizadosApp.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the screen attached to a clicked alert as an MDI child, after applying the
        /// screen's restrictions. A screen registered in Telas is checked first against the
        /// operator's own restriction and then against the operator group's; a screen not
        /// registered there opens without checks.
        /// </summary>
        private void acPrincipal_AlertClick(object sender, DevExpress.XtraBars.Alerter.AlertClickEventArgs e)
        {
            if (e.Info.Tag is UserControl)
            {
                string nomeControle;

                if (ConfiguracaoOperador.OperadorLogado == null)
                {
                    e.AlertForm.Close();
                }
                else
                {
                    nomeControle = (e.Info.Tag as UserControl).GetType().AssemblyQualifiedName;

                    using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
                    {
                        // The lookup key is the assembly-qualified name of the attached control,
                        // the same form of string kept in Telas.controle.
                        var telaBanco = modelo.Telas.Where(c => c.controle == nomeControle).FirstOrDefault();
                        if (telaBanco != null)
                        {
                            var op = modelo.OperadorRestricao.Where(c => c.idOperador == ConfiguracaoOperador.OperadorLogado.id && c.idTela == telaBanco.id).FirstOrDefault();
                            if (op != null)
                            {
                                if (op.idnBloquearAcesso.GetValueOrDefault(false))
                                {
                                    MessageBox.Show("Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    e.AlertForm.Close();
                                    return;
                                }
                            }

                            // The group check runs through the form's modelo rather than the local
                            // context opened above.
                            if (ConfiguracaoOperador.OperadorLogado.idGrupoOperador.HasValue)
                            {
                                var opg = this.modelo.OperadorRestricao.Where(c => c.idGrupoOperador == ConfiguracaoOperador.OperadorLogado.idGrupoOperador && c.idTela == telaBanco.id).FirstOrDefault();
                                if (opg != null)
                                {
                                    if (opg.idnBloquearAcesso.GetValueOrDefault(false))
                                    {
                                        MessageBox.Show("O Grupo do operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        e.AlertForm.Close();
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    Form f = Funcoes.exibeUserControl(e.Info.Tag as UserControl);
                    f.MdiParent = this;
                    // StripHTML removes the markup from the alert caption, so
                    // "<b>Aniversariantes</b>" gives the window title "Aniversariantes".
                    f.Text = e.Info.Caption.StripHTML();

                    if (ConfiguracaoOperador.idnAbrirTelasMaximizadas) f.WindowState = FormWindowState.Maximized;
                    f.Show();

                    e.AlertForm.Close();
                }
            }
        }

        /// <summary>
        /// Every alert close is cancelled unless it comes from a hyperlink click, so no other close
        /// reason removes an alert window.
        /// </summary>
        private void acPrincipal_FormClosing(object sender, DevExpress.XtraBars.Alerter.AlertFormClosingEventArgs e)
        {
            e.Cancel = e.CloseReason != DevExpress.XtraBars.Alerter.AlertFormCloseReason.HyperlinkClick;
        }

        /// <summary>
        /// Generates and mails the previous month's files for each due accountant schedule. A
        /// status row is saved before generation starts, then updated to success or, through a
        /// fresh context, to error. The result holds the id of the status of the last failure, or
        /// nothing when all succeeded.
        /// </summary>
        private void bwEnviaDadosContador_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (VallaRelOnlineEntities dbContext = new VallaRelOnlineEntities())
                {
                    var diaAtual = DateTime.Now.Day;
                    var mesAnoEnviar = (DateTime.Now.AddMonths(-1).Month).ToString() + "/" + DateTime.Now.AddMonths(-1).Year.ToString();
                    DateTime inicio;
                    DateTime final;
                    // The period is the whole previous month: in January it is 1 December to 31
                    // December of the previous year; in March it runs from 1 February to the day
                    // before 1 March, so leap years need no special case.
                    if (DateTime.Now.Month == 1)
                    {
                        inicio = new DateTime(DateTime.Now.Year - 1, 12, 1);
                        final = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1);
                    }
                    else
                    {
                        inicio = new DateTime(DateTime.Now.Year, (DateTime.Now.Month) - 1, 1);
                        final = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1);
                    }

                    var enviar = dbContext.EnvioDadosContador.Where(edc => edc.diaMes <= diaAtual && (!edc.idnBaixado.HasValue || !edc.idnBaixado.Value)).ToList();

                    foreach (var item in enviar)
                    {
                        EnvioDadosContadorStatus ecs;
                        // A schedule is skipped when its emitter already has a non-error status
                        // for that month, successful or still running; only months that ended in
                        // error, or were never tried, are generated again. mesAnoEnviar has no
                        // zero padding, so February is "2/" followed by the year.
                        EnvioDadosContadorStatus status = dbContext.EnvioDadosContadorStatus.Where(ec => ec.EnvioDadosContador.idEmitente == item.idEmitente && ec.mesAnoEnviado == mesAnoEnviar && !ec.idnErroStatus).FirstOrDefault();
                        if (status == null)
                        {
                            // The status row is saved before generation starts, so a run that
                            // stops midway still leaves an "iniciada" row that blocks duplicate
                            // runs for that month.
                            ecs = new EnvioDadosContadorStatus();
                            try
                            {
                                //inserir primeiro o status
                                ecs.dataEnvio = DateTime.Now;
                                ecs.idEnvioDadosContador = item.id;
                                ecs.idnErroStatus = false;
                                ecs.idnMensagemStatus = "A geração de arquivos foi iniciada e está aguardando conclusão";
                                ecs.mesAnoEnviado = mesAnoEnviar;
                                dbContext.AddToEnvioDadosContadorStatus(ecs);
                                dbContext.SaveChanges();

                                // Runs synchronously on the worker thread, with the schedule's
                                // main address and additional e-mails as recipients.
                                Cadastros.Funcoes.gerarArquivosContador(1, item.idEmitente, inicio.Date, final.Date, false, false, false, Cadastros.Funcoes.AcaoGeracaoDadosContador.Geracao, item.enderecoEmailPrincipal, item.emailsAdicionais, "");

                                ecs.idnEmailEnviado = true;
                                ecs.idnMensagemStatus = "A geração de arquivos foi concluida com sucesso.";

                                dbContext.ApplyCurrentValues(ecs.EntityKey.EntitySetName, ecs);
                                dbContext.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                StringBuilder sberro = new StringBuilder();
                                sberro.AppendLine("Falha na geração automática dos arquivos do Mês " + mesAnoEnviar + ".");
                                sberro.AppendLine("Detalhes: " + ex.Message);
                                if (ex.InnerException != null)
                                    sberro.AppendLine("Inner exception: " + ex.InnerException.Message);

                                try
                                {
                                    using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
                                    {
                                        // The error is written through a fresh context, so pending
                                        // changes left in dbContext by the failed step do not ride
                                        // along with this save.
                                        var statusErro = modelo.EnvioDadosContadorStatus.FirstOrDefault(c => c.id == ecs.id);
                                        if (statusErro != null)
                                        {
                                            statusErro.dataEnvio = DateTime.Now;
                                            statusErro.idnErroStatus = true;
                                            statusErro.idnMensagemStatus = sberro.ToString();

                                            modelo.ApplyCurrentValues(statusErro.EntityKey.EntitySetName, statusErro);
                                            modelo.SaveChanges();
                                        }
                                    }
                                }
                                catch { }

                                // Only the last failed status id reaches the completion handler
                                // when several schedules fail in one run.
                                e.Result = ecs.id;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Cadastros.Funcoes.registrarAtividade(0, "Erro na geração dos arquivos do contador", "Ocorreu um erro na geração automática: " + ex.Message, TipoRegistroAtividade.EnvioDadosContador);
            }
        }

        /// <summary>
        /// On failure, shows an alert leading to the manual export screen and logs the stored error
        /// message under the schedule's emitter; any exception here is swallowed.
        /// </summary>
        private void bwEnviaDadosContador_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result != null)
                {
                    ucDadosContador fDados = new ucDadosContador();
                    acPrincipal.AppearanceCaption.ForeColor = System.Drawing.Color.Red;
                    acPrincipal.Show(this, "<b>Falha na geração de arquivo</b>", "Realize a geração do arquivo para a contabilidade manualmente, e verifique os erros apresentados!", "Clique aqui para gerar o Arquivo manualmente!", Componentes.Imagens.computer_32, fDados);  

                    // The result is the boxed status id set in DoWork, parsed back through its
                    // text.
                    int codigoStatus = int.Parse(e.Result.ToString());
                    using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
                    {
                        var statusE = modelo.EnvioDadosContadorStatus.Where(c => c.id == codigoStatus).FirstOrDefault();
                        Cadastros.Funcoes.registrarAtividade(statusE.EnvioDadosContador.idEmitente, "Erro na geração de arquivo para contabilidade", statusE.idnMensagemStatus, TipoRegistroAtividade.Erro);
                    }
                }
            }
            catch { }
        }

        private void tmAtividadesOperador_Tick(object sender, EventArgs e)
        {
            if (!bwAtividadesOperador.IsBusy)
            {
                bwAtividadesOperador.RunWorkerAsync();
                tmAtividadesOperador.Enabled = false;
            }
        }

        /// <summary>
        /// Fetches the 20 latest activity records: all records for administrators, because
        /// idOperador stays 0 and the second condition matches every row, and only their own for
        /// other operators. With nobody logged the result stays null.
        /// </summary>
        private void bwAtividadesOperador_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (ConfiguracaoOperador.OperadorLogado != null)
                {
                    int idOperador = 0;
                    if (!ConfiguracaoOperador.OperadorLogado.idnAdministrador.GetValueOrDefault(false))
                        idOperador = ConfiguracaoOperador.OperadorLogado.id;


                    using (VallaRelOnlineEntities dbContext = new VallaRelOnlineEntities())
                    {
                        // Example: operator 12, not an administrator, gets only rows with
                        // idOperador 12, newest first.
                        e.Result = dbContext.RegistroAtividades.Where(c => c.idOperador == idOperador || idOperador == 0).OrderByDescending(c => c.dataHora).Take(20).ToList();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Binds the records to the activities panel, or an empty list when the result is null or
        /// not a record list.
        /// </summary>
        private void bwAtividadesOperador_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<RegistroAtividades>)
                    this.gcAtividades.DataSource = e.Result as List<RegistroAtividades>;
                else
                    this.gcAtividades.DataSource = new List<RegistroAtividades>();

                // Re-enabled only after a successful bind; an exception while binding is swallowed
                // and leaves the timer off.
                tmAtividadesOperador.Enabled = true;
            }
            catch
            { }
        }

        /// <summary>
        /// Asks whether to switch the panel off for good: Yes saves the option for the operator and
        /// reloads the operator configuration. Either answer stops polling, and the close is never
        /// cancelled, so the panel closes.
        /// </summary>
        private void dockPanel1_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            if (MessageBox.Show("Deseja desativar este painel?\r\n\r\nVocê poderá habilitá-lo mais tarde, acessando as 'Configurações Gerais > Avisos/Lembretes'!", 
                "Desativar Painel?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (ConfiguracaoOperador.OperadorLogado != null)
                {
                    using (VallaRelOnlineEntities dbContext = new VallaRelOnlineEntities())
                    {
                        var config = dbContext.OperadorConfiguracoes.Where(c => c.idOperador == ConfiguracaoOperador.OperadorLogado.id).FirstOrDefault();
                        if(config != null)
                        {
                            config.idnNaoExibirPainelAtividadesOperador = true;
                            dbContext.OperadorConfiguracoes.ApplyCurrentValues(config);
                            dbContext.SaveChanges();
                            ConfiguracaoOperador.atualizaOperadorConfiguracao();
                        }
                    }
                }
            }

            // Polling stops even when the operator answered No, because the panel is closing
            // anyway.
            this.tmAtividadesOperador.Enabled = false;
        }

        private void dockPanel1_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            try
            {
                this.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Cancelling every docking start keeps the activities panel fixed at the right edge: it
        /// cannot be dragged, floated or docked elsewhere.
        /// </summary>
        private void dockManager1_StartDocking(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// The details button shows the observacao of the focused card; with no focused record
        /// GetRow returns null and nothing is shown.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            RegistroAtividades r = this.lvAtividades.GetRow(this.lvAtividades.FocusedRowHandle) as RegistroAtividades;
            if (r != null)
                MessageBox.Show(r.observacao, "Detalhes da Atividade", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Funcoes.AbrirTela("Cadastros.ucConsRegistroAtividades, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Consultar Atividades", this);
        }

        /// <summary>
        /// Repaints the MDI area once the form is shown, then starts the DevExpressStartupCleaner
        /// background routine; any exception is swallowed so the form stays usable.
        /// </summary>
        private void FPrincipal_Shown(object sender, EventArgs e)
        {
            try
            {
                // refresh the MDI area
                this.Refresh();

                // Start the cleaner
                DevExpressStartupCleaner.StartCleanupInBackground("v22.2", 5000);
            }
            catch { }
        }
    }
}
