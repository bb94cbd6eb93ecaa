/*
 * Runs the main MDI window. The constructor checks system and machine release and arms a one-shot
 * 30-second timer for the background checks. Load subscribes to static ConfiguracaoOperador
 * events, so other screens can make this form rebuild its menu, shortcut bar, wallpaper, agenda
 * and operator and cash buttons. Each background check pairs a timer with a BackgroundWorker: the
 * tick starts the worker only when it is idle, DoWork puts a list or the caught exception in
 * Result, and RunWorkerCompleted alerts or prints on the UI thread and re-arms the timer. The
 * form-wide modelo context is used on the UI thread alone; workers open their own.
 */
using BancoDados;
using Cadastros;
using Componentes;
using Componentes.Controles.Geral;
using Cadastros.TelaLogin;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Net;
using System.Security.AccessControl;
using System.Net.NetworkInformation;
using System.Security.Principal;
using static Cadastros.Funcoes;
using VallaRel.wsLiberaObsaRix;
using Newtonsoft.Json;
using System.Threading;

namespace VallaRel
{
    public partial class FPrincipal4 : Form
    {
        /// <summary>
        /// Context that lives as long as the form. Load, the operator refresh, the supervisor and
        /// ticket-printing checks and the accountant-report lookup all read through it, some from
        /// worker threads, so cached entities are refreshed with RefreshMode.StoreWins wherever
        /// current database values matter.
        /// </summary>
        VallaRelOnlineEntities modelo = new VallaRelOnlineEntities();
        /// <summary>
        /// Agenda context, replaced on every carregaDataSourceAgenda call. schedulerStorage1 is
        /// bound to entities loaded by it and schedulerStorage1_AppointmentsChanged saves through
        /// it, so loading and saving always use the same instance.
        /// </summary>
        private VallaRelOnlineEntities dbAgenda;
        public int idParceiro;
        /// <summary>
        /// Fires once, 30 seconds after construction, and disables itself on its first tick, so the
        /// first background checks start only after Load has built the window.
        /// </summary>
        System.Windows.Forms.Timer tmInicializarMetodos;
        /// <summary>
        /// Created only when another process of the system is already running on a desktop install.
        /// It polls every 6 seconds until this instance is the only one left, then hands document
        /// printing back to tmImpressaoDoctos.
        /// </summary>
        System.Windows.Forms.Timer tmHabilitaImpressaoNotas;
        /// <summary>
        /// Supervisor request last offered in toolTipAutorizacaoSupervisor. The hyperlink click
        /// reloads and opens this one, so with several pending requests it is the last one looped
        /// over.
        /// </summary>
        AutorizacaoSupervisor autorizacao;
        /// <summary>
        /// Set after the first billing alert so the alert shows once per session; once true,
        /// bwCobrancas_RunWorkerCompleted keeps tmCobranca off.
        /// </summary>
        bool notificadoCobranca = false;
        bool notificadoServidor = false;

        public FPrincipal4()
        {
            InitializeComponent();
            // The release dialogs are modal, and the constructor continues after they close
            // whatever their outcome, so the rest of the setup always runs.
            if (!Funcoes.sistemaLiberado())
                new FLiberacao().ShowDialog();

            if (!Funcoes.computadorLiberado())
            {
                MessageBox.Show("Este Computador não possui liberação para acessar o Sistema. Entre em contato com o suporte!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                new FLiberacaoMaquina().ShowDialog();
            }

            // 30000 ms is 30 s. The tick handler disables the timer before starting anything, so
            // this delay happens only once per window.
            tmInicializarMetodos = new System.Windows.Forms.Timer();
            tmInicializarMetodos.Tick += tmInicializarMetodos_Tick;
            tmInicializarMetodos.Interval = 30000;
            tmInicializarMetodos.Enabled = true;

            // The icon path is relative to the working directory. If the file is missing or
            // unreadable, the exception is ignored and the form keeps its default icon.
            try
            {
                this.Icon = new Icon("Resources\\iconeVallaRel2.ico");
            }
            catch (Exception)
            {
            }

            // Only plain desktop runs, neither terminal session nor web, count processes named
            // VallaRel. With two or more, for example a second window opened on the same machine,
            // this instance stops its own document printing, because on the desktop the queue is
            // fetched by machine name alone and both would fetch the same documents.
            // tmHabilitaImpressaoNotas turns printing back on once the count falls to 1.
            if (!(Cadastros.Funcoes.isSystemRunningTS() || Cadastros.Funcoes.isSystemRunningWeb()))
            {
                int countProcess = Funcoes.IsProcessOpen("VallaRel");
                if (countProcess > 1)
                {
                    tmImpressaoDoctos.Enabled = false;
                    tmHabilitaImpressaoNotas = new System.Windows.Forms.Timer();
                    tmHabilitaImpressaoNotas.Interval = 6000;
                    tmHabilitaImpressaoNotas.Enabled = true;
                    tmHabilitaImpressaoNotas.Tick += tmHabilitaImpressaoNotas_Tick;
                }
            }

            // The splash closes only after the checks and timers above are set up.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Runs every 6 seconds while another instance exists. When IsProcessOpen reports exactly
        /// one process, for example after the other window is closed, printing is switched on here
        /// and this poll stops for good; while the count stays at 2 or more it keeps polling.
        /// </summary>
        private void tmHabilitaImpressaoNotas_Tick(object sender, EventArgs e)
        {
            int countProcess = Funcoes.IsProcessOpen("VallaRel");
            if (countProcess == 1)
            {
                tmImpressaoDoctos.Enabled = true;
                tmHabilitaImpressaoNotas.Enabled = false;
            }
        }
        private void tmInicializarMetodos_Tick(object sender, EventArgs e)
        {
            // Disabled first so the startup checks run only once; later runs come from each
            // worker's own timer.
            tmInicializarMetodos.Enabled = false;
            // bwCobrancas always starts. The other workers depend on the logged operator's
            // notification settings, and each re-arms its own timer when it completes.
            bwCobrancas.RunWorkerAsync();
            if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro)
                bwDctosPendentes.RunWorkerAsync();
            // Runs on the UI thread and may open a modal reminder, so the rest of this tick waits
            // until that reminder is closed.
            lembreteGeracaoArquivosContador();

            // Comparing the nullable flag with true treats a missing parameter as off.
            if (ConfiguracoesNovo.ValorParametro<bool?>("imprimirTickePreVendaAppAutomaticamente") == true)
            {
                // The interval comes from a parameter in seconds and defaults to 20 when unset; a
                // value of 45 gives 45 × 1000 = 45000 ms between ticket checks.
                tmVerificaComandasImprimir.Interval = (ConfiguracoesNovo.ValorParametro<int?>("intervaloImpressaoTicketPreVendaAppAutomatico") ?? 20) * 1000;
                tmVerificaComandasImprimir.Enabled = true;
            }
            if (BancoDados.ConfiguracaoOperador.idnExibirAvisoNovosPedidosApp)
                bwVerificaNovosPedidosSincronizadosApp.RunWorkerAsync();
            if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes)
                bwVerificaManifestacoes.RunWorkerAsync();
        }

        /// <summary>
        /// Opens as a separate top-level window, not as a child of this form, unlike the handlers
        /// that set MdiParent before Show.
        /// </summary>
        private void gerenciarCadastrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FCadastros2 frm = new FCadastros2();
            frm.Show();
        }

        private void emitirNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FEmissaoNF frm10 = new FEmissaoNF(false);
            frm10.Show();
        }

        private void consultarNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FConsultaNFe frm = new FConsultaNFe();
            frm.Show();
        }

        private void configuraçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void FPrincipal_Load(object sender, EventArgs e)
        {
            // Registers this form as the system's main form on ConfiguracaoOperador. The static
            // events below then let any screen ask it to refresh.
            ConfiguracaoOperador.FPrincipalSistema = this;
            // Each event maps to one refresh routine of this form. For example, a new shortcut
            // rebuilds the toolbar, and an operator change reloads operator, cash and agenda.
            ConfiguracaoOperador.OperadorAlterado += ConfiguracaoOperador_OperadorAlterado;
            ConfiguracaoOperador.OperadorCaixaAlterado += ConfiguracaoOperador_OperadorCaixaAlterado;
            ConfiguracaoOperador.NovoAtalhoCriado += ConfiguracaoOperador_NovoAtalhoCriado;
            ConfiguracaoOperador.NovoMenuCriado += ConfiguracaoOperador_NovoMenuCriado;
            ConfiguracaoOperador.NovoPapelParede += ConfiguracaoOperador_PapelParedeAlterado;
            ConfiguracaoOperador.AtualizaBotoes += ConfiguracaoOperador_AtualizaBotoes;
            ConfiguracaoOperador.AtualizaAgendaCompromissos += ConfiguracaoOperador_AtualizaAgendaCompromissos;
            ConfiguracaoOperador.DeslogarOperador += ConfiguracaoOperador_DeslogarOperador;
            ConfiguracaoOperador.AtualizaExibicaoTelas += ConfiguracaoOperador_AtualizaExibicaoTelas;

            // Switches to tabbed documents before any child window opens, so the resume and agenda
            // windows below already appear in the chosen view.
            if (ConfiguracoesNovo.ValorParametro<bool?>("idnAbrirTelasEmAbas") == true)
                atualizarDocumentManagerView();
            // Operator and cash are shown before the menu and toolbar are built; criaToolBar only
            // builds the shortcut bar when an operator is logged in.
            atualizaDadosOperador();
            atualizaDadosCaixa();
            gerarMenu();
            criaToolBar();
            carregaPapelParede();

            // Field mappings are set before the data source is assigned, so appointments bind to
            // the AgendaCompromissos properties from the first load.
            SetupSchedulerMappings();
            carregaDataSourceAgenda();
            // Hooked after the first load; from here on every appointment change is saved through
            // dbAgenda.
            schedulerStorage1.AppointmentsChanged += new PersistentObjectsEventHandler(schedulerStorage1_AppointmentsChanged);

            lblVersao.Text = Funcoes.obterVersaoSistema();

            btnConsultarEstoque.Text = "Consultar Estoque (Ctrl+F1)";
            btnConsultarEstoque.ForeColor = System.Drawing.Color.Black;

            // The resume and today's-appointments windows open, and the operator and cash buttons
            // stay as set, only when the default menu is named COMPLETO. With any other default
            // menu, or none, both buttons are hidden.
            BancoDados.Menu menu = modelo.Menu.Where(c => c.idnPadrao).FirstOrDefault();
            if (menu != null && menu.descricao == "COMPLETO")
            {
                if (BancoDados.ConfiguracaoOperador.idnExibirTelaResumoEmpresa)
                {
                    ucContasAPagar ucRelatorio = new ucContasAPagar();
                    Form tela = Funcoes.exibeUserControl(ucRelatorio, true, true, "Resumo Financeiro");
                    tela.MdiParent = this;
                    tela.Show();
                }
                // Builds a separate calendar control and asks its own storage, not this form's
                // schedulerStorage1, for today's appointments.
                ucCalendarioAgenda ucCalendario = new ucCalendarioAgenda();
                // The range runs from today at 00:00 to one tick before tomorrow, so it covers all
                // of today and nothing of tomorrow. The window opens only if at least one
                // appointment falls in it.
                if (ucCalendario.schedulerStorage1.GetAppointments(DateTime.Now.Date, DateTime.Now.Date.AddDays(1).AddTicks(-1)).Count > 0)
                {
                    Form frmCalendario = Funcoes.exibeUserControl(ucCalendario, false, false, "");
                    frmCalendario.MdiParent = this;
                    frmCalendario.Text = "Compromissos do Dia";
                    frmCalendario.Show();
                }
            }
            else
                atualizaBotoesCaixaOperador(false);

            //Exibir lembrete de aniversariantes na inicialização
            bool exibeAniversariantesInicializacao = BancoDados.ConfiguracaoOperador.OperadorConfiguracao.idnExibeAniversariantesInicializacao ?? false;
            // A null operator setting counts as false.
            if (exibeAniversariantesInicializacao)
            {
                // Compares only day and month, so a partner born on the 15th of March in any year
                // matches every 15th of March.
                var listaAniversariantes = modelo.parceiro.Where(c => c.dataNascimento.Value.Day == DateTime.Now.Day && c.dataNascimento.Value.Month == DateTime.Now.Month).ToList();
                if (listaAniversariantes.Count() > 0)
                {
                    // Uses the singular text for exactly one partner and the plural for two or
                    // more.
                    string textoQuant = " Parceiro está de aniversário hoje";
                    if (listaAniversariantes.Count() > 1)
                        textoQuant = " Parceiros estão de aniversário hoje";
                    ucConsAniversariantes ucAniversariantes = new ucConsAniversariantes();
                    acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                    // The user control passed last becomes the alert's Tag, and
                    // acPrincipal_AlertClick opens it as a child window when the alert is clicked.
                    acPrincipal.Show(this, "<b>Aniversariantes</b>",
                                listaAniversariantes.Count().ToString() + textoQuant,
                                "Clique aqui para ver a Lista", Componentes.Imagens.aniversario, ucAniversariantes);
                }
            }
        }

        private void ConfiguracaoOperador_AtualizaExibicaoTelas(EventArgs e)
        {
            atualizarDocumentManagerView();
        }

        /// <summary>
        /// Reuses the operator button handler, so a logout request from another screen goes through
        /// the same confirmation, window closing and login flow.
        /// </summary>
        private void ConfiguracaoOperador_DeslogarOperador(EventArgs e)
        {
            btnOperador_ButtonClick(btnOperador, null);
        }

        private void ConfiguracaoOperador_AtualizaAgendaCompromissos(EventArgs e)
        {
            carregaDataSourceAgenda();
        }

        private void ConfiguracaoOperador_NovoMenuCriado(EventArgs e)
        {
            gerarMenu();
        }

        private void ConfiguracaoOperador_PapelParedeAlterado(EventArgs e)
        {
            carregaPapelParede();
        }

        /// <summary>
        /// EndUpdate sits in finally, so the document manager resumes layout even if switching
        /// views throws. A missing parameter falls back to the native MDI view.
        /// </summary>
        private void atualizarDocumentManagerView()
        {
            try
            {
                documentManager1.BeginUpdate();
                if (ConfiguracoesNovo.ValorParametro<bool?>("idnAbrirTelasEmAbas") == true)
                    documentManager1.View = tabbedView1;
                else
                    documentManager1.View = nativeMdiView1;
            }
            finally
            {
                documentManager1.EndUpdate();
            }
        }

        /// <summary>
        /// Called at Load and on NovoPapelParede. The wallpaper button is always shown and reset
        /// before the image is chosen.
        /// </summary>
        private void carregaPapelParede()
        {
            btnSelecionarPapelParede.Visible = true;
            btnSelecionarPapelParede.Text = "Alterar Papel Parede";
            btnSelecionarPapelParede.ForeColor = System.Drawing.Color.Black;
            // The image replaced below is disposed at the end, which also frees its file.
            Image anterior = this.BackgroundImage;

            // The saved setting decides the image. A configured file that does not exist falls
            // back to a random built-in wallpaper.
            if (!Componentes.Properties.Settings.Default.idnNaoExibirPapelParede)
            {
                if (System.IO.File.Exists(Componentes.Properties.Settings.Default.caminhoArquivoPapelParede))
                {
                    // Image.FromFile keeps the file open while the image is in use, so the chosen
                    // file stays locked as long as it is the background.
                    this.BackgroundImage = Image.FromFile(Componentes.Properties.Settings.Default.caminhoArquivoPapelParede);

                }
                else
                {
                    Random r = new Random();
                    // Random.Next(1, 6) excludes the upper bound, so numero is 1 to 5, and each
                    // value picks one of five built-in images with equal chance.
                    int numero = r.Next(1, 6);

                    if (numero == 6)
                        numero--;

                    switch (numero)
                    {
                        case 1:
                            this.BackgroundImage = VallaRel.Imagens.PapelParede_new1;
                            break;
                        case 2:
                            this.BackgroundImage = VallaRel.Imagens.PapelParede_new2;
                            break;
                        case 3:
                            this.BackgroundImage = VallaRel.Imagens.PapelParede_new3;
                            break;
                        case 4:
                            this.BackgroundImage = VallaRel.Imagens.PapelParede_new4;
                            break;
                        case 5:
                            this.BackgroundImage = VallaRel.Imagens.PapelParede_new5;
                            break;
                        default:
                            break;
                    }
                }

                // Only Center, Stretch and Zoom change the layout; an empty or other value keeps
                // the current one, which the designer sets to Zoom.
                if (!string.IsNullOrEmpty(Componentes.Properties.Settings.Default.modoExibicaoPapelParede))
                {
                    switch (Componentes.Properties.Settings.Default.modoExibicaoPapelParede)
                    {
                        case "Center":
                            this.BackgroundImageLayout = ImageLayout.Center;
                            break;
                        case "Stretch":
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                            break;
                        case "Zoom":
                            this.BackgroundImageLayout = ImageLayout.Zoom;
                            break;
                        default:
                            break;
                    }
                }
            }
            else //nao exibe papel de parede
                this.BackgroundImage = null;
            if (anterior != this.BackgroundImage) anterior?.Dispose();
        }

        private void gerarMenu()
        {
            // GeracaoMenus builds a fresh MenuStrip, and the old strip is found by name among
            // direct children only. Repeated calls replace the menu instead of stacking menus only
            // while the generated strip is named mnPrincipal.
            GeracaoMenus gm = new GeracaoMenus(this, null, null);
            MenuStrip retorno = gm.gerarMenu(0);
            var menus = Controls.Find("mnPrincipal", false);

            if (menus.Count() > 0)
            {
                foreach (var item in menus)
                    Controls.Remove(item);
            }

            Controls.Add(retorno);
            // MainMenuStrip points at the new strip, so menus of MDI child windows merge into it.
            MainMenuStrip = retorno;
        }

        private void ConfiguracaoOperador_NovoAtalhoCriado(EventArgs e)
        {
            criaToolBar();
        }

        private void BarraAtalhos_AtalhoClicado(object sender, EventArgs e)
        {
            item_Click(sender, e);
        }

        private void ConfiguracaoOperador_OperadorCaixaAlterado(OperadorCaixaAlteradoEA e)
        {
            atualizaDadosCaixa();
        }

        private void ConfiguracaoOperador_AtualizaBotoes(EventArgs e)
        {
            // Same COMPLETO rule as Load, except that with no default menu the buttons are left as
            // they are instead of hidden.
            BancoDados.Menu menu = modelo.Menu.Where(c => c.idnPadrao).FirstOrDefault();
            if (menu != null)
            {
                if (menu.descricao == "COMPLETO")
                    atualizaBotoesCaixaOperador();
                else
                    atualizaBotoesCaixaOperador(false);
            }
        }

        private void atualizaBotoesCaixaOperador(bool habilitar = true)
        {
            // habilitar defaults to true, so the call without arguments shows both the operator
            // and cash buttons.
            btnOperador.Visible = habilitar;
            btCaixaLogado.Visible = habilitar;
        }

        private void atualizaDadosOperador()
        {
            // Both operator and issuer must be set. Otherwise the button turns red with the
            // no-operator text, and the supervisor timer keeps whatever state it had.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null && BancoDados.ConfiguracaoOperador.EmitenteLogado != null)
            {
                // Shows issuer id, operator id and nickname; issuer 3 and operator 12 with
                // nickname CAIXA1 give "[F] = 3  [O] = 12 - CAIXA1".
                btnOperador.Text = "[F] = " + BancoDados.ConfiguracaoOperador.EmitenteLogado.id + "  [O] = " + BancoDados.ConfiguracaoOperador.OperadorLogado.id + " - " + BancoDados.ConfiguracaoOperador.OperadorLogado.apelido;
                btnOperador.ForeColor = System.Drawing.Color.Black;
                this.Text = "VallaRel - drarazo sistemas      [" + BancoDados.ConfiguracaoOperador.EmitenteLogado.fantasia + "]";

                // The operator is read again through modelo and refreshed with StoreWins, so an
                // administrator flag changed in the database after login takes effect here.
                int idOper = BancoDados.ConfiguracaoOperador.OperadorLogado.id;
                Operador opr = modelo.Operador.Where(c => c.id == idOper).FirstOrDefault();
                modelo.Refresh(RefreshMode.StoreWins, opr);
                if (opr != null)
                {
                    // Only administrators poll for supervisor requests, every 5 seconds through
                    // tmAutorizacaoSupervisor; for other operators the timer is switched off, and
                    // a null flag counts as not administrator.
                    if (opr.idnAdministrador.GetValueOrDefault(false))
                        tmAutorizacaoSupervisor.Enabled = true;
                    else
                        tmAutorizacaoSupervisor.Enabled = false;
                }
            }
            else
            {
                btnOperador.Text = "Nenhum Operador logado";
                btnOperador.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void ConfiguracaoOperador_OperadorAlterado(OperadorAlteradoEA e)
        {
            // An operator change refreshes the operator button first, then the cash button, then
            // reloads the agenda for the new operator.
            atualizaDadosOperador();
            atualizaDadosCaixa();
            carregaDataSourceAgenda();
        }

        private void carregaDataSourceAgenda()
        {
            // A new context per load, so the agenda reflects the database at the moment of loading
            // and later saves go to the context that holds the new list.
            dbAgenda = new VallaRelOnlineEntities();

            // A logged operator sees their own appointments plus those with no operator; with
            // nobody logged in, only appointments without an operator are listed. ToList loads
            // them, so the storage binds to an in-memory list.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                schedulerStorage1.Appointments.DataSource = dbAgenda.AgendaCompromissos.Where(c => c.idOperador == BancoDados.ConfiguracaoOperador.OperadorLogado.id || c.idOperador == null).ToList();
            else
                schedulerStorage1.Appointments.DataSource = dbAgenda.AgendaCompromissos.Where(c => c.idOperador == null).ToList();
        }

        private void SetupSchedulerMappings()
        {
            // Each mapping string names an AgendaCompromissos property, so renaming an entity
            // property requires changing the string here too.
            schedulerStorage1.Appointments.Mappings.AllDay = "AllDay";
            schedulerStorage1.Appointments.Mappings.Description = "Description";
            schedulerStorage1.Appointments.Mappings.Label = "Label";
            schedulerStorage1.Appointments.Mappings.Location = "Location";
            schedulerStorage1.Appointments.Mappings.RecurrenceInfo = "RecurrenceInfo";
            schedulerStorage1.Appointments.Mappings.ReminderInfo = "ReminderInfo";
            schedulerStorage1.Appointments.Mappings.Status = "Status";
            schedulerStorage1.Appointments.Mappings.Subject = "Subject";
            schedulerStorage1.Appointments.Mappings.ResourceId = "ResourceID";
            schedulerStorage1.Appointments.Mappings.Type = "Type";
            // AppointmentId maps to the entity key id, which identifies each bound row when
            // appointments are edited.
            schedulerStorage1.Appointments.Mappings.AppointmentId = "id";
            schedulerStorage1.Appointments.Mappings.Start = "StartDate";
            schedulerStorage1.Appointments.Mappings.End = "EndDate";

            schedulerStorage1.Resources.Mappings.Caption = "ResourceName";
            schedulerStorage1.Resources.Mappings.Id = "id";
        }

        private void schedulerStorage1_AppointmentsChanged(object sender, PersistentObjectsEventArgs e)
        {
            // Each appointment change saves every pending change of dbAgenda at once.
            dbAgenda.SaveChanges();
        }
        private void schedulerStorage1_ReminderAlert(object sender, ReminderEventArgs e)
        {
            // A DevExpress reminders form is built for the storage that raised the alert and is
            // handed this reminder.
            RemindersForm RF = new RemindersForm((SchedulerStorage)sender);
            RF.OnReminderAlert(e);
        }

        private void gerenciarEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {

            FEstoque frm11 = new FEstoque();
            frm11.Show();
        }

        private void emissãoDeReciboAvulsoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void sintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void configuraçõesGeraisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FConfiguracao fConfiguracao = new FConfiguracao();
            fConfiguracao.Show();
        }

        private void configuraçõesDoEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void ajudaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FSuporte frm = new FSuporte();
            frm.Show();
        }

        private void cobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FCobranca frm = new FCobranca(false, null);
            frm.Show();
        }

        /// <summary>
        /// Runs on a worker thread and only fills e.Result: the invoice list from the web service,
        /// the caught exception, or nothing when the local table has no liberacao row.
        /// </summary>
        private void bwCobrancas_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // token is the key given to Funcoes.DecryptString below, and senha is sent with
                // the invoice query.
                string token = "CHAVE_LIBERACAO_PLACEHOLDER";
                string senha = "SENHA_SERVICO_PLACEHOLDER";
                VallaRel.wsLiberaObsaRix.Service1 srv = new VallaRel.wsLiberaObsaRix.Service1();
                // Proxy settings come from appSettings, and a proxy is used only when
                // proxyUtilizar is "S". A missing key or a non-numeric proxyPorta throws inside
                // this try, and the service is then called without a proxy.
                try
                {
                    string utilizarProxy = System.Configuration.ConfigurationManager.AppSettings["proxyUtilizar"].ToString();
                    if (utilizarProxy == "S")
                    {
                        string proxyEndereco = System.Configuration.ConfigurationManager.AppSettings["proxyEndereco"].ToString();
                        int proxyPorta = int.Parse(System.Configuration.ConfigurationManager.AppSettings["proxyPorta"].ToString());
                        string proxyLogin = System.Configuration.ConfigurationManager.AppSettings["proxyLogin"].ToString();
                        string proxySenha = System.Configuration.ConfigurationManager.AppSettings["proxySenha"].ToString();

                        WebProxy wp = new WebProxy(proxyEndereco, proxyPorta);
                        wp.Credentials = new NetworkCredential(proxyLogin, proxySenha); srv.Proxy = wp;
                    }
                }
                catch { }

                var db = new VallaRelOnlineEntities();
                string resultadoDados = "";
                // Only the first liberacao row counts, and it is refreshed from the store before
                // use.
                var liberacao = db.liberacao.FirstOrDefault();
                if (liberacao != null)
                    db.Refresh(RefreshMode.StoreWins, liberacao);
                if (liberacao != null)
                {
                    resultadoDados = liberacao.liberacao1;
                    // The stored liberacao1 text is decrypted with token into XML and deserialized
                    // into dadosLiberacao, whose cnpj is sent to obterCobrancas.
                    string resultadoDadosComparar = Funcoes.DecryptString(resultadoDados, token);
                    var dados = new wsLiberaObsaRix.dadosLiberacao();
                    XmlSerializer serializer = new XmlSerializer(dados.GetType());
                    StringReader sr = new StringReader(resultadoDadosComparar);
                    XmlTextReader reader = new XmlTextReader(sr);
                    // DTD processing is prohibited, so XML carrying a DTD makes Deserialize throw
                    // and the exception becomes the result.
                    reader.DtdProcessing = DtdProcessing.Prohibit;
                    dados = (wsLiberaObsaRix.dadosLiberacao)serializer.Deserialize(reader);
                    // ToList turns the service array into List<DadosCobranca>, the type the
                    // completion handler tests for.
                    e.Result = srv.obterCobrancas(dados.cnpj, senha).ToList();
                }
            }
            catch (Exception ex)
            {
                // The exception object itself becomes the result; the completion handler treats
                // any result that is not a list as no data.
                e.Result = ex;
            }
        }

        private void bwCobrancas_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A result that is not a list, either an exception or null, skips the alert.
                if (e.Result is List<wsLiberaObsaRix.DadosCobranca>)
                {
                    var cobrancas = e.Result as List<wsLiberaObsaRix.DadosCobranca>;
                    // Keeps unpaid invoices and sorts them by due date, latest first, so
                    // FirstOrDefault below takes the one due furthest ahead. With one invoice due
                    // 20 days ago and another due in 10 days, the later one is picked, and since
                    // it is not yet due the button turns OrangeRed. DarkRed appears only when even
                    // the latest open invoice is overdue.
                    var f = cobrancas.Where(c => !c.quitado).ToList().OrderByDescending(c => c.vencimento);
                    if (f != null && f.Count() > 0)
                    {
                        wsLiberaObsaRix.DadosCobranca cbr = f.FirstOrDefault();
                        tbCobranca.Visible = true;
                        tbCobranca.Text = "Consulte aqui suas faturas";
                        if (cbr.vencimento < DateTime.Now)
                            tbCobranca.ForeColor = System.Drawing.Color.DarkRed;
                        else
                            tbCobranca.ForeColor = System.Drawing.Color.OrangeRed;

                        // notificadoCobranca limits the pop-up to once per session, while the
                        // status button stays visible.
                        if (!notificadoCobranca)
                        {
                            FCobranca frm = new FCobranca(false, null);
                            acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                            acPrincipal.Show(this, "<b>Informações de Cobrança</b>",
                                "Olá! Sua fatura com vencimento em " + cbr.vencimento.ToString("dd/MM/yyyy") + " já está disponível para pagamento!",
                                "Clique para Consultar!", Componentes.Imagens.invoice_4_32, frm);
                            notificadoCobranca = true;
                        }
                    }
                }
                // After the alert, tmCobranca is stopped for good. It is armed again only when
                // this handler throws, and then its 60-second tick reruns the worker.
                if (notificadoCobranca)
                    tmCobranca.Enabled = false;
            }
            catch (Exception)
            {
                tmCobranca.Enabled = true;
            }
        }

        /// <summary>
        /// Ticks every 60 seconds while armed. The worker starts only when idle, and the timer
        /// stays off until the completion handler decides again.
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
            Funcoes.exibeUserControl(fCobranca, false, false, "").Show();
        }

        /// <summary>
        /// Opens the invoices screen as a child of this window, unlike the menu entry above, which
        /// shows it without a parent.
        /// </summary>
        private void tbCobranca_ButtonClick(object sender, EventArgs e)
        {
            FCobranca frm = new FCobranca(false, null);
            Form frmCobranca = Funcoes.exibeUserControl(frm, false, false, "");
            frmCobranca.MdiParent = this;
            frmCobranca.Show();
        }

        /// <summary>
        /// exibeUserControl wraps the user control in a Form, and MdiParent is set before Show, so
        /// it opens inside this window under the document manager's current view. The handlers
        /// below repeat this pattern.
        /// </summary>
        private void enviarNotasPorEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucDadosContador ac = new ucDadosContador();
            Form form = Funcoes.exibeUserControl(ac);
            form.MdiParent = this;
            form.Show();
        }

        private void importarNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucImportarXML ac = new ucImportarXML();
            Form form = Funcoes.exibeUserControl(ac);
            form.MdiParent = this;
            form.Show();
        }

        private void inutilizarNumeraçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucCadInutilizacao ac = new ucCadInutilizacao();
            Form form = Funcoes.exibeUserControl(ac);
            form.MdiParent = this;
            form.Show();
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
            pnTwitter.Visible = false;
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
            ucEmiteCF ac = new ucEmiteCF();
            Form form = Funcoes.exibeUserControl(ac, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void configuraçõesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ucConfiguracaoECF ac = new ucConfiguracaoECF();
            Form form = Funcoes.exibeUserControl(ac);
            form.MdiParent = this;
            form.Show();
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
            FCadastrosFinanceiros frm = new FCadastrosFinanceiros();
            frm.Show();
        }

        /// <summary>
        /// Opens the cash login as a modal dialog, blocking the main window until it closes.
        /// </summary>
        private void btCaixaLogado_ButtonClick(object sender, EventArgs e)
        {
            ucLoginCaixa ucLogin = new ucLoginCaixa();
            Funcoes.exibeUserControl(ucLogin, true, true, "Logar Caixa").ShowDialog();
        }

        /// <summary>
        /// The button is shown only to operators flagged as cashier. With a cash session open, each
        /// refresh also settles scheduled installments and, when card receipt batches are due,
        /// generates them behind a small wait window.
        /// </summary>
        private void atualizaDadosCaixa()
        {
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null && BancoDados.ConfiguracaoOperador.OperadorLogado.idnOperadorCaixa == true)
            {
                btCaixaLogado.Visible = true;
                if (BancoDados.ConfiguracaoOperador.CaixaLogado != null)
                {
                    btCaixaLogado.Text = BancoDados.ConfiguracaoOperador.CaixaLogado.data.ToString("dd/MM/yyyy") + " Seq: " + BancoDados.ConfiguracaoOperador.CaixaLogado.sequencia;
                    btCaixaLogado.ForeColor = System.Drawing.Color.Black;

                    ucLiquidacaoAutomatica ucLiquidacaoAutomatica = new ucLiquidacaoAutomatica();
                    // Scheduled installments are settled every time the cash data refreshes with a
                    // session open, for example at startup and after every operator or cash
                    // change.
                    List<FaturaParcela> faturasQuitadas = ucLiquidacaoAutomatica.liquidarFaturasAgendadas(null);
                    Form tela = null;
                    try
                    {
                        ucGeracaoLoteCartao ucLote = new ucGeracaoLoteCartao();
                        if (ucLote.possuiLotesGerar() == true)
                        {
                            // The wait window is built by hand, and Application.DoEvents lets it
                            // paint before the blocking gerarLote call runs on the UI thread.
                            Label l = new Label();
                            l.Text = "Gerando Lotes dos Recebimentos de Cartão. Aguarde...";
                            l.Location = new System.Drawing.Point(5, 60);
                            l.Font = new Font("Arial", 14, FontStyle.Regular);
                            l.AutoSize = true;
                            Panel painel = new Panel();
                            painel.Dock = DockStyle.Fill;
                            painel.Controls.Add(l);
                            tela = new Form();
                            tela.Size = new System.Drawing.Size(550, 200);
                            tela.Controls.Add(painel);
                            tela.StartPosition = FormStartPosition.CenterScreen;
                            tela.Show();
                            Application.DoEvents();
                            ucLote.gerarLote();
                        }
                    }
                    finally
                    {
                        // finally closes the wait window even when batch generation throws; the
                        // exception itself still propagates to the caller.
                        if (tela != null)
                            tela.Close();
                    }
                }
                else
                {
                    btCaixaLogado.Text = "Nenhum caixa aberto";
                    btCaixaLogado.ForeColor = System.Drawing.Color.Red;
                }
            }
            else
                btCaixaLogado.Visible = false;
        }

        private void financeiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void gerenciarCadastrosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FCadastrosOrdensDeServicos frm = new FCadastrosOrdensDeServicos();
            frm.Show();
        }

        private void mecânicaDeAutomóveisECaminhõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoMecanica frm = new FOrdemServicoMecanica();
            frm.Show();
        }

        private void finalizaçãoEncerramentoDeOrdemDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoEncerramento frm = new FOrdemServicoEncerramento();
            frm.Show();
        }

        private void monitoramentoDeOrdensDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoMonitoramento frm = new FOrdemServicoMonitoramento();
            frm.Show();
        }

        private void toolStripMenuItem8_Click_2(object sender, EventArgs e)
        {
            ucConsultaMovimento ac = new ucConsultaMovimento();
            Form form = Funcoes.exibeUserControl(ac, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void testeToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            FTeste fTeste = new FTeste();
            fTeste.MdiParent = this;
            fTeste.Show();
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            ucRelatorioMovimento ac = new ucRelatorioMovimento();
            Form form = Funcoes.exibeUserControl(ac, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void ordemDeServiçoMaquinasEEquipamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FOrdemServicoMaquinasEquipamentos frm = new FOrdemServicoMaquinasEquipamentos();
            frm.Show();
        }

        private void relatórioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelatorioOrdemServico frm = new ucRelatorioOrdemServico();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void relatórioDeProdutosEServiçosAlocadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelatorioEquipamentosRecebidos frm = new ucRelatorioEquipamentosRecebidos();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void operaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucOperacoesCupomFiscal frm = new ucOperacoesCupomFiscal();
            Form form = Funcoes.exibeUserControl(frm);
            form.MdiParent = this;
            form.Show();
        }

        private void emitirCondicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucCondicional frm = new ucCondicional();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void consultarCondicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsCondicional frm = new ucConsCondicional();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void testeToolStripMenuItem_Click_2(object sender, EventArgs e)
        {
            ConfiguracaoOperador.reabrirCaixa(ConfiguracaoOperador.modelo.Caixa.Where(c => c.id == 5).FirstOrDefault(), true, false);
        }

        private void sintegraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FGeracaoSintegra frm = new FGeracaoSintegra();
            frm.Show();
        }

        private void pISCOFINSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FSped frm = new FSped();
            frm.Show();
        }

        private void relatórioFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FRelatorioNotas frm = new FRelatorioNotas();
            frm.Show();
        }

        private void cadastrarFaturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucCadFatura ucCadFatura = new ucCadFatura(false, false);
            Form frm = Funcoes.exibeUserControl(ucCadFatura, false, false, "");
            frm.MdiParent = this;
            frm.Show();
        }

        private void consultarFaturasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsFaturas fConsFaturas = new ucConsFaturas();
            Form frm = Funcoes.exibeUserControl(fConsFaturas, false, false, "");
            frm.MdiParent = this;
            frm.Show();
        }

        private void relatórioDeFaturasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelatorioFaturas ucRelatorioFaturas = new ucRelatorioFaturas();
            Form frm = Funcoes.exibeUserControl(ucRelatorioFaturas, false, false, "");
            frm.MdiParent = this;
            frm.Show();
        }

        private void liquidaçãoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucFaturaLiquidacao ucLiquidacao = new ucFaturaLiquidacao(0, null, false);
            Form frm = exibeUserControl(ucLiquidacao);
            frm.MdiParent = this;
            frm.Show();
        }

        private void borderôDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelBorderoCaixa frm = new ucRelBorderoCaixa();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void fecharCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucFecharCaixa frm = new ucFecharCaixa();
            Form form = Funcoes.exibeUserControl(frm);
            form.MdiParent = this;
            form.Show();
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
        /// KeyPreview is on in the designer, so these shortcuts reach the form before the focused
        /// child control.
        /// </summary>
        private void FPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F10)
            {
                e.SuppressKeyPress = true;//Bloqueia o F10 nos botões
            }
            // Ctrl+Q opens the shortcut search for the logged operator's id (nothing with nobody
            // logged in, who has no shortcut bar either) and is marked handled,
            // so the focused control never sees it. Because it sits in the if branch, it also
            // never reaches the Telas lookup below.
            if (e.KeyCode == Keys.Q && e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
                    BarraAtalhos.AtivarPesquisa(this, BancoDados.ConfiguracaoOperador.OperadorLogado.id);
            }
            else
            {
                // Ctrl+Shift+Alt+O lists every Form or UserControl type in Cadastros.dll from the
                // executable's folder and opens the one picked by its assembly-qualified name.
                // Nothing opens if the list is not confirmed or no row is current.
                if (e.KeyCode == Keys.O && e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    List<Type> controles = new List<Type>();
                    var t = System.Reflection.Assembly.LoadFile(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Cadastros.dll").GetTypes();
                    controles = t.Where(c => c.IsSubclassOf(typeof(UserControl)) || c.IsSubclassOf(typeof(Form))).ToList();
                    ucControles uc = new ucControles(controles);
                    Funcoes.exibeUserControl(uc, false, false, "").ShowDialog();
                    if (uc.dgvPesquisar.CurrentRow != null && uc.confirmou)
                    {
                        Type tipo = uc.dgvPesquisar.CurrentRow.DataBoundItem as Type;
                        string controle = tipo.AssemblyQualifiedName;
                        Funcoes.AbrirTela(controle, "", this);
                    }
                }
                // Any other Ctrl or Alt combination is looked up in Telas. Mixed modifiers such as
                // Ctrl+Shift never match, because Modifiers must equal Control or Alt exactly.
                if ((e.Modifiers == Keys.Control || e.Modifiers == Keys.Alt) && (e.KeyCode != e.Modifiers))
                {
                    try
                    {
                        // A new context per key press, hiding the form's modelo, so screen
                        // shortcuts changed in the database apply at once. Any error during lookup
                        // or opening is ignored.
                        var modelo = new VallaRelOnlineEntities();
                        var modifier = e.Modifiers == Keys.Control ? "CTRL" : "ALT";
                        var tecla = e.KeyCode.ToString();
                        // Only key names one character long are looked up, which limits this to
                        // letter keys. Keys.P gives "P", so Ctrl+P searches teclaAtalho1 CTRL with
                        // teclaAtalho2 P, while keys such as D1 or F5 are skipped.
                        if (tecla.Length == 1)
                        {
                            var tela = modelo.Telas.Where(c => c.teclaAtalho1 == modifier && c.teclaAtalho2 == tecla).FirstOrDefault();
                            if (tela != null)
                            {
                                Funcoes.AbrirTela(tela.controle, tela.descricao, this);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Ctrl+F1 and Ctrl+F2 reuse the status-bar button handlers with null event args,
                // which those handlers do not read.
                if (e.KeyCode == Keys.F1 && e.Modifiers == Keys.Control)
                {
                    btnConsultarEstoque_ButtonClick(btnConsultarEstoque, null);
                }
                else if (e.KeyCode == Keys.F2 && e.Modifiers == Keys.Control)
                {
                    btnConsultaDoctos_ButtonClick(null, null);
                }
            }
        }

        private void testeToolStripMenuItem_Click_3(object sender, EventArgs e)
        {

        }

        private void testeToolStripMenuItem_Click_4(object sender, EventArgs e)
        {
            FTesteCadastro frm = new FTesteCadastro();
            frm.MdiParent = this;
            frm.Show();
        }

        private void cadastrarParceiroToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void consultarParceirosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsParceiro2 frm = new ucConsParceiro2();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void equipamentosPorParceiroToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ucRelatorioEquipamentosParceiro frm = new ucRelatorioEquipamentosParceiro();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void cadastrarProdutoToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void consultarProdutosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ucConsProduto frm = new ucConsProduto();
            Form form = Funcoes.exibeUserControl(frm, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void etiquetaDeProdutosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ucGeracaoEtiqueta fGeraEtiqueta = new ucGeracaoEtiqueta(0);
            Form frm = Funcoes.exibeUserControl(fGeraEtiqueta, false, false, "");
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Each ref string is pre-filled with spaces as a fixed-length output buffer, here 6
        /// characters, and the message shows whatever the call leaves in it. The printer menu
        /// entries below follow the same pattern with their own lengths.
        /// </summary>
        private void dataMovimentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 6);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_DataMovimento(ref StrRetorno);
            MessageBox.Show("Data do Movimento: " + StrRetorno, "Data Movimento", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void dataHoraReduçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno1 = new string(' ', 6);
            string StrRetorno2 = new string(' ', 6);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_DataHoraReducao(ref StrRetorno1, ref StrRetorno2);
            MessageBox.Show("Data/Hora da redução: " + StrRetorno1 + " - " + StrRetorno2, "Data/Hora Última Redução", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void grandeTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 18);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_GrandeTotal(ref StrRetorno);
            MessageBox.Show("Grande Total: " + StrRetorno, "Grande Total", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void cupomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 14);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_NumeroCupom(ref StrRetorno);
            MessageBox.Show("Numero do Cupom: " + StrRetorno, "Número Cupom", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void intervençõesTécnicasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 4);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_NumeroIntervencoes(ref StrRetorno);
            MessageBox.Show("Numero de Intervenções: " + StrRetorno, "Número Intervenções", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void reduçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 4);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_NumeroReducoes(ref StrRetorno);
            MessageBox.Show("Número de Reduções: " + StrRetorno, "Número Reduções", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void sérieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 20);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_NumeroSerieMFD(ref StrRetorno);
            MessageBox.Show("Número de Serie: " + StrRetorno, "Número Serie", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void substituiçõesProprietárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 4);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_NumeroSubstituicoesProprietario(ref StrRetorno);
            MessageBox.Show("Número de Substituições de Proprietário: " + StrRetorno, "Substituições Proprietário", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void caixaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 4);
            int retorno = clCupomFiscal.Bematech.Bematech_FI_NumeroCaixa(ref StrRetorno);
            MessageBox.Show("Número do caixa: " + StrRetorno, "Número Caixa", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void tipoImpressoraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Indice = 0;
            String StrRetorno = "";
            int retorno = clCupomFiscal.Bematech.Bematech_FI_VerificaTipoImpressora(ref Indice);
            // Index values 1 to 8 select a printer description; any other value leaves the text
            // empty, and an empty message box is shown.
            switch (Indice)
            {
                case 1: StrRetorno = "Impressora fiscal, gaveta, autenticaçao."; break;
                case 2: StrRetorno = "Impressora fiscal, gaveta, cutter."; break;
                case 3: StrRetorno = "Impressora fiscal, presenter, autenticaçao."; break;
                case 4: StrRetorno = "Impressora fiscal, presenter, cutter."; break;
                case 5: StrRetorno = "Impressora bilhete de passagem, gaveta, autenticaçao."; break;
                case 6: StrRetorno = "Impressora bilhete de passagem, gaveta, cutter."; break;
                case 7: StrRetorno = "Impressora bilhete de passagem, presenter, autenticaçao."; break;
                case 8: StrRetorno = "Impressora bilhete de passagem, presenter, cutter."; break;
            }
            MessageBox.Show(StrRetorno, "Tipo Impressora", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void versãoFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno = new string(' ', 6);
            int Ret = clCupomFiscal.Bematech.Bematech_FI_VersaoFirmwareMFD(ref StrRetorno);
            MessageBox.Show("Versão do Firmware: " + StrRetorno, "Versão Firmware", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void imprimeConfiguraçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int retorno = clCupomFiscal.Bematech.Bematech_FI_ImprimeConfiguracoesImpressora();
        }

        private void marcaModeloTipoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string MF = new string(' ', 15);
            string MD = new string(' ', 20);
            string TP = new string(' ', 7);

            int retorno = clCupomFiscal.Bematech.Bematech_FI_MarcaModeloTipoImpressoraMFD(ref MF, ref MD, ref TP);
            MessageBox.Show("Marca: " + MF + Environment.NewLine + "Modelo: " + MD + Environment.NewLine + "Tipo: " + TP, "Marca/Modelo/Tipo ECF", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Collects the same values as the single-value menu entries above and writes them one per
        /// line to a text file.
        /// </summary>
        private void gerarArquivoInformaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string StrRetorno1 = new string(' ', 20);
            int Ret1 = clCupomFiscal.Bematech.Bematech_FI_NumeroSerieMFD(ref StrRetorno1);

            string MF = new string(' ', 15);
            string MD = new string(' ', 20);
            string TP = new string(' ', 7);
            int retorno2 = clCupomFiscal.Bematech.Bematech_FI_MarcaModeloTipoImpressoraMFD(ref MF, ref MD, ref TP);

            string StrRetorno3 = new string(' ', 6);
            int Ret3 = clCupomFiscal.Bematech.Bematech_FI_VersaoFirmwareMFD(ref StrRetorno3);

            string StrRetorno4 = new string(' ', 4);
            int Ret4 = clCupomFiscal.Bematech.Bematech_FI_NumeroSubstituicoesProprietario(ref StrRetorno4);

            string StrRetorno5 = new string(' ', 4);
            int Ret5 = clCupomFiscal.Bematech.Bematech_FI_NumeroCaixa(ref StrRetorno5);

            string StrRetorno6 = new string(' ', 18);
            int Ret6 = clCupomFiscal.Bematech.Bematech_FI_GrandeTotal(ref StrRetorno6);

            StringBuilder informacoes = new StringBuilder("");
            informacoes.AppendLine("Número Série: " + StrRetorno1);
            informacoes.AppendLine("Marca: " + MF);
            informacoes.AppendLine("Modelo: " + MD);
            informacoes.AppendLine("Tipo: " + TP);
            informacoes.AppendLine("Versão Firmware: " + StrRetorno3);
            informacoes.AppendLine("Número Substituições Proprietário: " + StrRetorno4);
            informacoes.AppendLine("Número Caixa: " + StrRetorno5);
            informacoes.AppendLine("Grande Total: " + StrRetorno6);

            // The appSettings folder and the file name are joined by plain concatenation, so
            // arquivoAuxiliarCF must end with a path separator.
            string caminhoArquivo = System.Configuration.ConfigurationManager.AppSettings["arquivoAuxiliarCF"].ToString() + "INFORMACOES_ECF.txt";

            // StreamWriter on a path creates the file or overwrites an existing one, so each run
            // replaces the previous report.
            TextWriter arquivoConf = new StreamWriter(caminhoArquivo);
            arquivoConf.Write(informacoes.ToString());
            arquivoConf.Close();

            MessageBox.Show("Arquivo Gerado na pasta: " + caminhoArquivo, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void consultarLiquidaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucConsLiquidacao frm = new ucConsLiquidacao();
            Form frmConsulta = Funcoes.exibeUserControl(frm, false, false, "");
            frmConsulta.MdiParent = this;
            frmConsulta.Show();
        }

        /// <summary>
        /// Called from Load, on NovoAtalhoCriado and at the end of btnOperador_ButtonClick.
        /// </summary>
        public void criaToolBar()
        {
            // Detaching before attaching keeps the static AtalhoClicado event from gaining one
            // more handler on every rebuild; otherwise each clicked screen would open several
            // times.
            BarraAtalhos.AtalhoClicado -= BarraAtalhos_AtalhoClicado;

            // Any shortcut bar from a previous build, found by the name pnTopoAtalhos among direct
            // children, is removed first.
            var controles = this.Controls.Find("pnTopoAtalhos", false);

            if (controles.Count() > 0)
            {
                foreach (var item in controles)
                    this.Controls.Remove(item);
            }


            // With nobody logged in the bar stays removed, so logging out leaves no shortcuts.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
            {
                BarraAtalhos.AtalhoClicado += BarraAtalhos_AtalhoClicado;
                BarraAtalhos.CriarBarraLateral(this, BancoDados.ConfiguracaoOperador.OperadorLogado.id);
                this.Controls["pnTopoAtalhos"].ContextMenuStrip = contextMenuStrip1;
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            // A click while logged out first asks for login and drops the click if the dialog
            // closes without an operator.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado == null)
            {
                ucLogin frm = new ucLogin();
                Funcoes.exibeUserControl(frm, false, false, "").ShowDialog();
                if (BancoDados.ConfiguracaoOperador.OperadorLogado == null)
                    return;
            }

            string controle = "";
            string titulo = "";
            Control ctr = sender as Control;
            if (ctr != null)
            {
                // Tag holds the screen to open. Text, or AccessibleName when Text is empty,
                // becomes its title, and items without a Tag open nothing.
                controle = (ctr.Tag ?? "").ToString();
                titulo = string.IsNullOrEmpty(ctr.Text) ? (ctr.AccessibleName ?? "") : ctr.Text;
            }
            else
            {
                // Tool strip items are not Controls, so a TryToolStripButton sender is read
                // separately.
                TryToolStripButton item = sender as TryToolStripButton;
                if (item != null)
                {
                    controle = (item.Tag ?? "").ToString();
                    titulo = item.Text;
                }
            }

            if (string.IsNullOrEmpty(controle))
                return;

            Funcoes.AbrirTela(controle, titulo, this);
        }

        private void FPrincipal_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a logged operator, whose id selects the shortcut list to manage.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado == null)
                return;
            var tela = new ListaAcessoRapido(BancoDados.ConfiguracaoOperador.OperadorLogado.id);
            tela.gerenciarAtalhos();
        }

        private void relaçãoDeRecebimentosPagamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucRelatorioPagamentoRecebimento ac = new ucRelatorioPagamentoRecebimento();
            Form form = Funcoes.exibeUserControl(ac, false, false, "");
            form.MdiParent = this;
            form.Show();
        }

        private void lançamentoDeRecebimentosPagamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucCadFaturaAVista ucCadFaturaAVista = new ucCadFaturaAVista();
            Form frmFatura = Funcoes.exibeUserControl(ucCadFaturaAVista, false, false, "");
            frmFatura.MdiParent = this;
            frmFatura.Show();
        }

        private void testeToolStripMenuItem_Click_5(object sender, EventArgs e)
        {
            MessageBox.Show(typeof(FCobranca).AssemblyQualifiedName);
        }

        private void btnSelecionarPapelParede_ButtonClick(object sender, EventArgs e)
        {
            ucSelecionarPapelParede ucS = new ucSelecionarPapelParede();
            Funcoes.exibeUserControl(ucS, true, true, "Alterar Papel de Parede").ShowDialog();
        }

        private void btnConsultarEstoque_ButtonClick(object sender, EventArgs e)
        {
            FSelecao frm7 = new FSelecao();
            frm7.MdiParent = this;
            // The filter keeps products whose idnBaixa is 0 or null and excludes any other value.
            frm7.Filtro = "((idnBaixa = 0) or (idnBaixa is null))";
            frm7.Selecao("produto", "", false, false, false, true);
        }

        private void criarNovoAtalhoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucMenuAtivo ucMenuAtivo = new ucMenuAtivo();
            Funcoes.exibeUserControl(ucMenuAtivo, true, true, "Adicionar Atalho").ShowDialog();
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
            ucMenuAtivo ucMenuAtivo = new ucMenuAtivo();
            Funcoes.exibeUserControl(ucMenuAtivo, true, true, "Adicionar Atalho").ShowDialog();
        }

        private void btnOperador_ButtonClick(object sender, EventArgs e)
        {
            // Confirmation is asked only when someone is logged in; answering No leaves everything
            // as it was.
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
            {
                if (MessageBox.Show("Tem certeza que deseja deslogar o Operador ativo?", "Deslogar Operador?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            // All child windows are closed before the session is cleared, so no open screen is
            // left holding the old operator or cash.
            foreach (var frm in MdiChildren)
            {
                frm.Close();
            }

            BancoDados.ConfiguracaoOperador.OperadorLogado = null;
            BancoDados.ConfiguracaoOperador.CaixaLogado = null;

            ucLogin ucLogin = new ucLogin();
            // Modal login. Cancelling leaves no operator and no cash, and criaToolBar below then
            // removes the shortcut bar.
            Funcoes.exibeUserControl(ucLogin, true, true, "Logar Operador").ShowDialog();
            if (BancoDados.ConfiguracaoOperador.OperadorLogado != null)
            {
                Caixa caixaLogado = null;
                // Cash selection applies only to cashier operators; a null idnOperadorCaixa counts
                // as false.
                if (BancoDados.ConfiguracaoOperador.OperadorLogado.idnOperadorCaixa ?? false)
                {
                    // With automatic opening, old cash sessions are closed behind a wait splash
                    // and then a new one is opened; otherwise the last open session is reused.
                    if (ConfiguracoesNovo.ValorParametro<bool?>("idnAbrirNovoCaixaAutomaticamente") == true)
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(this, typeof(FAguarde), true, true);
                            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption("Fechando Caixas...");
                            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Por favor aguarde.");

                            FuncoesCaixa.fecharCaixasAutomaticamente();
                        }
                        finally
                        {
                            // The cursor and splash are restored even if closing the sessions
                            // throws; that exception then skips the automatic opening below.
                            Cursor.Current = Cursors.Default;
                            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
                        }
                        caixaLogado = ConfiguracaoOperador.abrirCaixaAutomaticamente();
                    }
                    else
                        caixaLogado = BancoDados.ConfiguracaoOperador.obterUltimoCaixaAberto();
                    BancoDados.ConfiguracaoOperador.CaixaLogado = caixaLogado;
                }
            }
            criaToolBar();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ucLiberaOffline ucLiberaOffline = new ucLiberaOffline();
            Funcoes.exibeUserControl(ucLiberaOffline).Show();
        }

        private void tmImpressaoDoctos_Tick(object sender, EventArgs e)
        {
            // The timer is off while the worker runs and back on when it completes, so passes
            // never overlap and the 6-second gap counts from the end of the previous pass.
            if (!bwImpressaoDoctos.IsBusy)
            {
                bwImpressaoDoctos.RunWorkerAsync();
                tmImpressaoDoctos.Enabled = false;
            }
        }

        /// <summary>
        /// Only collects the ids of documents to print; the printing itself happens in the
        /// completion handler on the UI thread.
        /// </summary>
        private void bwImpressaoDoctos_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<int> notasImprimir = null;
                // Only documents for today's date are requested.
                DateTime dataImprimir = DateTime.Now.Date;
                // The queue depends on where the system runs. A terminal session uses the
                // SESSIONNAME variable and the operator id, a web run uses the machine name and
                // operator id, and a desktop run uses the machine name alone. In the first two
                // cases, an absent operator makes the id access throw, and that exception becomes
                // the result.
                if (Cadastros.Funcoes.isSystemRunningTS())
                {
                    notasImprimir = Funcoes.obterDocumentosImprimirVM(dataImprimir, Environment.GetEnvironmentVariable("SESSIONNAME"), BancoDados.ConfiguracaoOperador.OperadorLogado.id);
                }
                else if (Cadastros.Funcoes.isSystemRunningWeb())
                {
                    notasImprimir = Funcoes.obterDocumentosImprimir(dataImprimir, Environment.MachineName, BancoDados.ConfiguracaoOperador.OperadorLogado.id);
                }
                else
                {
                    notasImprimir = Funcoes.obterDocumentosImprimir(dataImprimir, Environment.MachineName);
                }

                e.Result = notasImprimir.ToList();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the window waits while each document is printed or exported.
        /// </summary>
        private void bwImpressaoDoctos_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<int>)
                {
                    // Only a non-empty id list leads to printing; anything else just re-arms the
                    // timer.
                    if ((e.Result as List<int>).Count > 0)
                    {
                        // A short-lived context loads all notes in one query, with notas.Contains
                        // turned into an IN list.
                        using (var modelo = new VallaRelOnlineEntities())
                        {
                            List<int> notas = e.Result as List<int>;
                            var lista = modelo.notafiscal.Where(c => notas.Contains(c.id)).ToList();
                            foreach (var n in lista)
                            {
                                // Each note is handled by the first flag that is set, in this
                                // order: idnEmiteNFCe, idnEmiteCte, idnEmiteNF, idnEmiteCTeOS,
                                // idnEmiteMDFe; a note with none set is skipped. The operator's
                                // method "FR" calls the Imprime routine, and any other value calls
                                // the exporta routine.
                                if (n.idnEmiteNFCe ?? false)
                                {
                                    if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                        Cadastros.Funcoes.ImprimeDanfeNFCeFR(n, false, "");
                                    else
                                        Cadastros.Funcoes.exportaDanfeNFCeFR(n, true, false, null);
                                }
                                else if (n.idnEmiteCte)
                                {
                                    if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                    {
                                        Cadastros.Funcoes.ImprimeDacteFR(n, false, "");
                                    }
                                    else
                                        Cadastros.Funcoes.exportaDacteFR(n, true, true, null);
                                }
                                else if (n.idnEmiteNF)
                                {
                                    if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                    {
                                        Cadastros.Funcoes.ImprimeDanfeFR(n, false, "");
                                    }
                                    else
                                        Cadastros.Funcoes.exportaDanfeFR(n, true, false, null);
                                }
                                else if (n.idnEmiteCTeOS ?? false)
                                {
                                    if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                    {
                                        Cadastros.Funcoes.ImprimeDacteOSFR(n, false, "");
                                    }
                                    else
                                        Cadastros.Funcoes.exportaDacteOSFR(n, true, true, null);
                                }
                                else if (n.idnEmiteMDFe ?? false)
                                {
                                    if (Funcoes.indMetodoImpressaoOperador() == "FR")
                                    {
                                        Cadastros.Funcoes.ImprimeDamdfeFR(n, false, "");
                                    }
                                    else
                                        Cadastros.Funcoes.exportaDamdfeFR(n, true, true, null);
                                }
                            }

                        }
                    }
                }
                // Re-armed on success and in catch. A failing note ends this pass early, and the
                // next pass starts 6 seconds later.
                tmImpressaoDoctos.Enabled = true;
            }
            catch (Exception)
            {
                tmImpressaoDoctos.Enabled = true;
            }
        }

        private void btnConsultaDoctos_ButtonClick(object sender, EventArgs e)
        {
            ucConsDocumentosFiscais frm2 = new ucConsDocumentosFiscais();
            Funcoes.exibeUserControl(frm2, true, true, "Consultar Documentos").ShowDialog();
        }

        private void tmDctosPendentes_Tick(object sender, EventArgs e)
        {
            if (!bwDctosPendentes.IsBusy)
            {
                bwDctosPendentes.RunWorkerAsync();
                // The 300000 ms interval gives one check every 5 minutes, counted from the end of
                // the previous check.
                tmDctosPendentes.Enabled = false;
            }
        }

        private void bwDctosPendentes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if ((e.Result is List<int>) && (e.Result as List<int>).Count > 0)
                {
                    var lista = e.Result as List<int>;
                    if (lista.Count() > 0)
                    {
                        // Alerts are skipped while the window is minimized or while an alert with
                        // the same caption is still open, so the caption text here must match the
                        // one searched for exactly.
                        if (this.WindowState != FormWindowState.Minimized)
                        {
                            AlertForm frmAviso = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Atenção Notas Pendentes</b>").FirstOrDefault();
                            if (frmAviso == null)
                            {
                                ucConsNotasPendentes frm = new ucConsNotasPendentes();
                                // AppearanceCaption is shared by every alert of acPrincipal, so
                                // each Show sets its colour right before calling it; red marks
                                // this one.
                                acPrincipal.AppearanceCaption.ForeColor = Color.Red;
                                acPrincipal.Show(this, "<b>Atenção Notas Pendentes</b>",
                                    lista.Count().ToString() + " Notas Fiscais emitidas apresentam erros e não foram autorizadas. Entre em contato com o suporte para regularizar a situação!",
                                    "Clique para Consultar!", Componentes.Imagens.market_2_32, frm);
                            }
                        }
                    }
                }
                // Re-armed in both paths unless the operator turned these warnings off.
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro)
                    tmDctosPendentes.Enabled = true;
            }
            catch (Exception)
            {
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoNotasPendentesComErro)
                    tmDctosPendentes.Enabled = true;
            }
        }

        public void toolTipController1_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // Opens the pending notes list from the notes tooltip link as a modal dialog.
            ucConsNotasPendentes uc = new ucConsNotasPendentes();
            Funcoes.exibeUserControl(uc, false, false, "").ShowDialog();
        }

        /// <summary>
        /// Called once from the first startup tick, on the UI thread.
        /// </summary>
        public void lembreteGeracaoArquivosContador()
        {
            try
            {
                // Accountant exports are due once today's day of month reaches diaMes: a row with
                // diaMes 5 is due from day 5 on, until idnBaixado is true.
                int diaAtual = DateTime.Now.Day;
                string mesAnoEnviar = (DateTime.Now.AddMonths(-1).Month.ToString()) + "/" + DateTime.Now.AddMonths(-1).Year.ToString();
                List<EnvioDadosContador> lista = modelo.EnvioDadosContador.Where(edc => edc.diaMes <= diaAtual && (edc.idnBaixado == null || edc.idnBaixado.Value == false)).ToList();
                if (lista.Count > 0)
                {
                    // Generation runs in bwEnviaDadosContador; if it is still busy, RunWorkerAsync
                    // throws and the catch below ignores the call.
                    bwEnviaDadosContador.RunWorkerAsync();
                }
                else
                {
                    // Without due rows, a reminder appears on days 1 to 5 of a month whose number
                    // differs from mesUltimaGeracaoArquivos; an unset parameter reads as 0, which
                    // never equals a month.
                    if (DateTime.Now.Month != (ConfiguracoesNovo.ValorParametro<int?>("mesUltimaGeracaoArquivos") ?? 0))
                    {
                        if (int.Parse(DateTime.Now.ToString("dd")) <= 5 && !BancoDados.ConfiguracaoOperador.idnNaoExibirLembreteGeracaoArquivos)
                        {
                            ucLembreteGeracaoArquivos ucLembreteGeracaoArquivos = new ucLembreteGeracaoArquivos();
                            Funcoes.exibeUserControl(ucLembreteGeracaoArquivos, false, false, "").ShowDialog();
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
            ucConsNotasPendentes uc = new ucConsNotasPendentes();
            Funcoes.exibeUserControl(uc, false, false, "").Show();
        }

        private void bwAutorizacaoSupervisor_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread through a context of its own, as the UI thread uses the
                // shared modelo meanwhile. It returns requests that nobody is analysing and nobody
                // has answered, or null when there are none.
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    var lista = db.AutorizacaoSupervisor.Where(c => c.idnAnalisando == false && c.idnResposta == null).ToList();
                    if (lista.Count > 0)
                        e.Result = lista;
                    else
                        e.Result = null;
                }
            }
            catch (Exception)
            {
            }
        }

        private void bwAutorizacaoSupervisor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var lista = new List<AutorizacaoSupervisor>();
                // A null result, whether there are no requests or an error occurred, hides an
                // active tooltip; otherwise every request is checked in turn.
                // The requests are taken again through modelo, on this thread, for the refresh below.
                if (e.Result != null)
                    lista.AddRange((e.Result as List<AutorizacaoSupervisor>).Select(r => modelo.AutorizacaoSupervisor.First(c => c.id == r.id)));
                else if (toolTipAutorizacaoSupervisor.Active)
                    toolTipAutorizacaoSupervisor.HideHintCore();

                foreach (var a in lista)
                {
                    try
                    {
                        // Reloaded with StoreWins, so a request that another supervisor started
                        // analysing since the query is skipped.
                        modelo.Refresh(RefreshMode.StoreWins, a);
                        if (!a.idnAnalisando)
                        {
                            bool ativarToolTip = true;
                            // No tooltip is shown while any open form has the supervisor waiting
                            // control active.
                            foreach (Form form in Application.OpenForms)
                            {
                                if (form.ActiveControl is FAguardeAutorizacaoSupervisor)
                                    ativarToolTip = false;
                            }

                            if (ativarToolTip)
                            {
                                // Each pending request replaces autorizacao, so with several
                                // pending the tooltip click handles the last one checked.
                                autorizacao = new AutorizacaoSupervisor();
                                autorizacao = a;
                                toolTipAutorizacaoSupervisor.ShowHint("Para analisar esta ocorrência <href=\\><b>Clique aqui!</b></href>\r\n ",
                                    "Você possui uma análise de Parceiro pendente!", statusStrip1, (DevExpress.Utils.ToolTipLocation)8);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On any failure the error is shown, and the request is marked as not
                        // being analysed and saved.
                        MessageBox.Show("Erro ao completar a tarefa: " + ex);
                        a.idnAnalisando = false;
                        modelo.SaveChanges();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void tmAutorizacaoSupervisor_Tick(object sender, EventArgs e)
        {
            // Ticks every 5 seconds. The timer keeps running, and the IsBusy check drops ticks
            // that arrive while a query is still running.
            if (!bwAutorizacaoSupervisor.IsBusy)
                bwAutorizacaoSupervisor.RunWorkerAsync();
        }

        private void toolTipAutorizacaoSupervisor_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // Re-read before opening. Only a request still unanalysed and unanswered opens the
            // analysis dialog, which gets its id and the logged operator's id.
            modelo.Refresh(RefreshMode.StoreWins, autorizacao);
            if (autorizacao.idnAnalisando == false && !autorizacao.idnResposta.HasValue)
            {
                ucConsLiberacaoSupervisor fSupervisor = new ucConsLiberacaoSupervisor(autorizacao.id, BancoDados.ConfiguracaoOperador.OperadorLogado.id);
                fSupervisor.ShowDialog();
            }
            else
                MessageBox.Show("A solicitação está sendo analisada por outro operador no momento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void tmVerificaComandasImprimir_Tick(object sender, EventArgs e)
        {
            // Same arming pattern as document printing, at the interval set in the first startup
            // tick, 20 seconds by default.
            if (!bwVerificaComandasImprimir.IsBusy)
            {
                bwVerificaComandasImprimir.RunWorkerAsync();
                tmVerificaComandasImprimir.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on a worker thread through a context of its own, as the UI thread uses the shared
        /// modelo meanwhile; the order list or the exception becomes the result.
        /// </summary>
        private void bwVerificaComandasImprimir_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    // Looks back to yesterday at 00:00. TruncateTime compares the order date without
                    // its time, so an order placed late yesterday still counts.
                    DateTime dataOntem = DateTime.Today.AddDays(-1);
                    // The join repeats an order once per unprinted item, so three pending items give
                    // three rows, and Distinct collapses them to one order. Cancelled or invoiced
                    // orders and those not synced from the app are left out, with null flags counting
                    // as false.
                    var pedidosPendentesImprimir = (from ped in db.pedido
                                                    join pp in db.pedidoProduto on ped.id equals pp.idPedido
                                                    where ped.dataPedido.HasValue && EntityFunctions.TruncateTime(ped.dataPedido.Value) >= dataOntem
                                                       && ped.idnSincronizadoApp == true
                                                       && (!ped.idnCancelado.HasValue || ped.idnCancelado == false)
                                                       && (!ped.idnFaturado.HasValue || ped.idnFaturado == false)
                                                       && (!pp.idnImpresso.HasValue || pp.idnImpresso == false)
                                                    select ped).Distinct().ToList();
                    e.Result = pedidosPendentesImprimir;
                }
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Printing runs on the UI thread, once per pass over the pending orders.
        /// </summary>
        private void bwVerificaComandasImprimir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is List<pedido>)
                {
                    var pedidosPendentes = e.Result as List<pedido>;
                    if (pedidosPendentes.Count > 0)
                    {
                        // Only printer links flagged for pre-sale take part; with none, nothing
                        // prints.
                        var impressoras = modelo.ProdutoGrupoImpressora.Where(c => c.idnPreVenda == true).ToList();
                        if (impressoras.Count > 0)
                        {
                            bool imprimirNoMesmoTicket = ConfiguracoesNovo.ValorParametro<bool?>("idnImprimirNoMesmoTicketProdutosMesmaImpressoraPreVenda") ?? false;
                            bool imprimirApenasProdutosIncluidosApp = ConfiguracoesNovo.ValorParametro<bool?>("idnImprimirAutomaticamenteApenasProdutosIncluidosAppPreVenda") ?? false;
                            foreach (var ped in pedidosPendentes)
                            {
                                // Same-ticket mode groups product groups by printer name, so a
                                // printer linked to groups 4 and 7 gets one ticket for "4,7"
                                // holding the items of both. Otherwise every group-printer link
                                // prints its own ticket.
                                if (imprimirNoMesmoTicket)
                                {
                                    var nomeImpressora = impressoras.Select(c => c.nomeImpressora).Distinct().ToList();
                                    foreach (string imp in nomeImpressora)
                                    {
                                        List<BancoDados.pedidoProduto> prods = new List<BancoDados.pedidoProduto>();
                                        var idsProdGrupo = impressoras.Where(c => c.nomeImpressora == imp).Select(c => c.idProdutoGrupo).ToList();
                                        foreach (int idPG in idsProdGrupo)
                                            prods.AddRange(Cadastros.Funcoes.produtosComandaImprimir(ped.id, idPG, false, imprimirApenasProdutosIncluidosApp));
                                        if (prods.Count > 0)
                                        {
                                            string idsProdGrupos = string.Join(",", idsProdGrupo);
                                            Cadastros.Funcoes.imprimeTicketPreVenda(ped.id, false, idsProdGrupos, imp);
                                            // Items are marked printed for that printer right
                                            // after the ticket, so the next pass no longer finds
                                            // them.
                                            Cadastros.Funcoes.atualizaProdutosPreVendaImpressos(prods, modelo, imp);
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (var imp in impressoras)
                                    {
                                        var produtos = Cadastros.Funcoes.produtosComandaImprimir(ped.id, imp.idProdutoGrupo, false, imprimirApenasProdutosIncluidosApp);
                                        if (produtos.Count > 0)
                                        {
                                            Cadastros.Funcoes.imprimeTicketPreVenda(ped.id, false, imp.idProdutoGrupo.ToString(), imp.nomeImpressora);
                                            Cadastros.Funcoes.atualizaProdutosPreVendaImpressos(produtos, modelo, imp.nomeImpressora);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Re-armed after success and after an error alike.
                tmVerificaComandasImprimir.Enabled = true;
            }
            catch (Exception)
            {
                tmVerificaComandasImprimir.Enabled = true;
            }
        }

        private void tmVerificaManifestacoes_Tick(object sender, EventArgs e)
        {
            if (!bwVerificaManifestacoes.IsBusy)
            {
                bwVerificaManifestacoes.RunWorkerAsync();
                // The 1800000 ms interval is 30 minutes between manifestation checks.
                tmVerificaManifestacoes.Enabled = false;
            }
        }

        /// <summary>
        /// An exception becomes the result, and the completion handler then simply skips the alert.
        /// </summary>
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
                if ((e.Result is List<int>) && (e.Result as List<int>).Count > 0)
                {
                    var lista = e.Result as List<int>;
                    if (lista.Count() > 0)
                    {
                        if (this.WindowState != FormWindowState.Minimized)
                        {
                            // Same rule as the pending-notes alert: skipped while minimized or
                            // while an alert with this exact caption is open.
                            AlertForm frmAviso = acPrincipal.AlertFormList.Where(c => c.AlertInfo.Caption == "<b>Novas Notas Recebidas</b>").FirstOrDefault();
                            if (frmAviso == null)
                            {
                                ucConsMDe frm = new ucConsMDe(true);
                                acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                                acPrincipal.Show(this, "<b>Novas Notas Recebidas</b>",
                                    lista.Count().ToString() + " Notas emitidas contra o seu CNPJ que ainda não foram Manifestadas!",
                                    "Clique para Consultar!", Componentes.Imagens.relatoriosAumento, frm);
                            }
                        }
                    }
                }
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes)
                    tmVerificaManifestacoes.Enabled = true;
            }
            catch (Exception)
            {
                if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoManifestacoesPendentes)
                    tmVerificaManifestacoes.Enabled = true;
            }
        }

        private void toolTipManifestacao_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            ucConsMDe frm = new ucConsMDe(true);
            Funcoes.exibeUserControl(frm, true, true, "").ShowDialog();
        }

        private void FPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when other forms are open besides this one. Answering No cancels closing
            // and skips the backup step.
            if (Application.OpenForms.Count > 1)
            {
                if (MessageBox.Show("Deseja realmente sair do Sistema?", "Fechar Sistema?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // After confirmation, the backup updater starts unless the operator turned it off.
            if (!BancoDados.ConfiguracaoOperador.idnNaoExibirAvisoBackup)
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

        /// <summary>
        /// A failure becomes the result, and the completion handler shows nothing for it.
        /// </summary>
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
                // Orders flagged idnPedidoDelivery switch the alert to the delivery monitor, but
                // the count shown is the whole list, so 2 delivery and 3 app orders read as 5.
                // Without any delivery order the app orders screen is offered, and an empty list
                // shows nothing.
                if (e.Result is List<pedido>)
                {
                    var lista = e.Result as List<pedido>;
                    var listaIfood = lista.Where(c => c.idnPedidoDelivery ?? false).ToList();
                    if (listaIfood.Count > 0)
                    {
                        ucMonitoramentoPedidosDelivery frm = new ucMonitoramentoPedidosDelivery();
                        acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                        acPrincipal.Show(this, "<b>Novos Pedidos Sincronizados</b>",
                            lista.Count().ToString() + " Pedidos foram Sincronizados pelo Ifood!",
                            "Clique para Consultar os Pedidos!", Componentes.Imagens.relatoriosAumento, frm);
                    }
                    else if (lista.Count > 0)
                    {
                        ucConsPedido frm = new ucConsPedido();
                        acPrincipal.AppearanceCaption.ForeColor = Color.Black;
                        acPrincipal.Show(this, "<b>Novos Pedidos Sincronizados</b>",
                            lista.Count().ToString() + " Pedidos foram Sincronizados pelo App Mobile!",
                            "Clique para Consultar os Pedidos!", Componentes.Imagens.relatoriosAumento, frm);
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // finally re-arms the timer every time, with no opt-out check; the operator
                // setting only decides whether the first run in tmInicializarMetodos_Tick happens.
                tmVerificaNovosPedidosSincronizadosApp.Enabled = true;
            }
        }

        private void acPrincipal_AlertClick(object sender, AlertClickEventArgs e)
        {
            // Only alerts whose Tag is a user control open a window. The window is a child titled
            // with the caption stripped of its HTML tags, so the bold caption Aniversariantes
            // becomes plain text; it opens maximized if the operator prefers, and the alert then
            // closes.
            if (e.Info.Tag is UserControl)
            {
                Form frmRetorno = Funcoes.exibeUserControl(e.Info.Tag as UserControl, false, false, "");
                frmRetorno.MdiParent = this;
                frmRetorno.Text = Cadastros.Funcoes.StripHTML(e.Info.Caption);
                if (BancoDados.ConfiguracaoOperador.idnAbrirTelasMaximizadas)
                    frmRetorno.WindowState = FormWindowState.Maximized;
                frmRetorno.Show();
                e.AlertForm.Close();
            }
        }

        private void acPrincipal_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            // Cancels closing for every close reason except a click on the alert's link.
            e.Cancel = !(e.CloseReason == AlertFormCloseReason.HyperlinkClick);
        }

        /// <summary>
        /// Started only from lembreteGeracaoArquivosContador. Due rows and status rows go through
        /// its own dbContador context.
        /// </summary>
        private void bwEnviaDadosContador_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (var dbContador = new VallaRelOnlineEntities())
                {
                    // The period is always the whole previous month. In month 3 it runs from day 1
                    // of month 2 to the day before day 1 of month 3, and in January it rolls back
                    // to December of the previous year.
                    int diaAtual = DateTime.Now.Day;
                    // mesAnoEnviar has no zero padding: month 2 gives "2/" plus the year, and in
                    // January it is "12/" plus the previous year. Status rows are matched by this
                    // exact text.
                    string mesAnoEnviar = (DateTime.Now.AddMonths(-1).Month.ToString()) + "/" + DateTime.Now.AddMonths(-1).Year.ToString();

                    DateTime dataInicial, dataFinal;
                    if (DateTime.Now.Month == 1)
                    {
                        dataInicial = new DateTime(DateTime.Now.Year - 1, 12, 1);
                        dataFinal = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1);
                    }
                    else
                    {
                        dataInicial = new DateTime(DateTime.Now.Year, DateTime.Now.Month - 1, 1);
                        dataFinal = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1);
                    }

                    List<EnvioDadosContador> listaEnvio = dbContador.EnvioDadosContador.Where(edc => edc.diaMes <= diaAtual && (edc.idnBaixado == null || edc.idnBaixado.Value == false)).ToList();
                    foreach (EnvioDadosContador item in listaEnvio)
                    {
                        // An issuer is skipped when a status row without error already exists for
                        // that month. Error rows do not block, so a failed run is retried at the
                        // next startup.
                        var edcStatus = dbContador.EnvioDadosContadorStatus.Where(ec => ec.EnvioDadosContador.idEmitente == item.idEmitente && ec.mesAnoEnviado == mesAnoEnviar && ec.idnErroStatus == false).FirstOrDefault();
                        if (edcStatus == null)
                        {
                            // The status row is saved as started before generation, so the attempt
                            // is recorded even if generation stops. It is then updated to success,
                            // or, in catch, to failure with the exception and inner exception
                            // messages.
                            EnvioDadosContadorStatus envioStatus = new EnvioDadosContadorStatus();
                            try
                            {
                                envioStatus.dataEnvio = DateTime.Now;
                                envioStatus.idEnvioDadosContador = item.id;
                                envioStatus.idnEmailEnviado = true;
                                envioStatus.idnErroStatus = false;
                                envioStatus.idnMensagemStatus = "A geração de arquivos foi iniciada e está aguardando conclusão";
                                envioStatus.mesAnoEnviado = mesAnoEnviar;
                                dbContador.AddToEnvioDadosContadorStatus(envioStatus);
                                dbContador.SaveChanges();
                                Cadastros.Funcoes.gerarArquivosContador(1, item.idEmitente, dataInicial.Date, dataFinal.Date, false, false, false,
                                    Cadastros.Funcoes.AcaoGeracaoDadosContador.GerarArquivo, item.enderecoEmailPrincipal, item.emailsAdicionais, "");
                                envioStatus.idnMensagemStatus = "A geração de arquivos foi concluida com sucesso.";
                                dbContador.ApplyCurrentValues(envioStatus.EntityKey.EntitySetName, envioStatus);
                                dbContador.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                StringBuilder msg = new StringBuilder();
                                msg.AppendLine("Falha na geração automática dos arquivos. Uma nova tentativa será realizada ao reiniciar o sistema. Detalhes: ");
                                msg.AppendLine(ex.Message);
                                // The ?. operator keeps a missing inner exception from throwing
                                // inside the handler; the line then just ends empty.
                                msg.AppendLine("Inner exception: " + ex.InnerException?.Message);
                                envioStatus.dataEnvio = DateTime.Now;
                                envioStatus.idEnvioDadosContador = item.id;
                                envioStatus.idnEmailEnviado = false;
                                envioStatus.idnErroStatus = true;
                                envioStatus.idnMensagemStatus = msg.ToString();
                                envioStatus.mesAnoEnviado = mesAnoEnviar;
                                dbContador.ApplyCurrentValues(envioStatus.EntityKey.EntitySetName, envioStatus);
                                dbContador.SaveChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void documentManager1_DocumentActivate(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentEventArgs e)
        {
            // Captions are renumbered by position on every activation, and Tag keeps the original
            // caption the first time. Documents Produtos and Clientes show Produtos(1) and
            // Clientes(2); after Produtos closes, the next activation shows Clientes(1).
            int contador = 1;
            foreach (var doc in documentManager1.View.Documents)
            {
                if (doc.Tag == null)
                {
                    doc.Tag = doc.Caption;
                    doc.Caption = doc.Caption + "(" + contador.ToString() + ")";
                }
                else
                {
                    doc.Caption = doc.Tag.ToString() + "(" + contador.ToString() + ")";
                }
                contador++;
            }
        }
    }

}
