namespace VallaRel
{
    partial class FPrincipal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipal));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tbCobranca = new System.Windows.Forms.ToolStripSplitButton();
            this.lblVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnOperador = new System.Windows.Forms.ToolStripSplitButton();
            this.btCaixaLogado = new System.Windows.Forms.ToolStripSplitButton();
            this.btnSelecionarPapelParede = new System.Windows.Forms.ToolStripSplitButton();
            this.btnConsultarEstoque = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.btnConsultaDoctos = new System.Windows.Forms.ToolStripSplitButton();
            this.documentosPendentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bwCobrancas = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmCobranca = new System.Windows.Forms.Timer(this.components);
            this.bwTwitter = new System.ComponentModel.BackgroundWorker();
            this.bwStatus = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criarNovoAtalhoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmImpressaoDoctos = new System.Windows.Forms.Timer(this.components);
            this.bwImpressaoDoctos = new System.ComponentModel.BackgroundWorker();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipNotasPendentes = new DevExpress.Utils.ToolTipController(this.components);
            this.tmDctosPendentes = new System.Windows.Forms.Timer(this.components);
            this.bwDctosPendentes = new System.ComponentModel.BackgroundWorker();
            this.bwAutorizacaoSupervisor = new System.ComponentModel.BackgroundWorker();
            this.tmAutorizacaoSupervisor = new System.Windows.Forms.Timer(this.components);
            this.toolTipAutorizacaoSupervisor = new DevExpress.Utils.ToolTipController(this.components);
            this.tmVerificaComandasImprimir = new System.Windows.Forms.Timer(this.components);
            this.bwVerificaComandasImprimir = new System.ComponentModel.BackgroundWorker();
            this.toolTipManifestacao = new DevExpress.Utils.ToolTipController(this.components);
            this.tmVerificaManifestacoes = new System.Windows.Forms.Timer(this.components);
            this.bwVerificaManifestacoes = new System.ComponentModel.BackgroundWorker();
            this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.tmVerificaNovosPedidosSincronizadosApp = new System.Windows.Forms.Timer(this.components);
            this.bwVerificaNovosPedidosSincronizadosApp = new System.ComponentModel.BackgroundWorker();
            this.acPrincipal = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.bwEnviaDadosContador = new System.ComponentModel.BackgroundWorker();
            this.tmAtividadesOperador = new System.Windows.Forms.Timer(this.components);
            this.bwAtividadesOperador = new System.ComponentModel.BackgroundWorker();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.gcAtividades = new DevExpress.XtraGrid.GridControl();
            this.lvAtividades = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewColumn5 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn6 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn7 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutViewField3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn8 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutViewField4 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcAtividades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAtividades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbCobranca,
            this.lblVersao,
            this.btnOperador,
            this.btCaixaLogado,
            this.btnSelecionarPapelParede,
            this.btnConsultarEstoque,
            this.toolStripSplitButton1,
            this.btnConsultaDoctos});
            this.statusStrip1.Location = new System.Drawing.Point(0, 355);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1273, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tbCobranca
            // 
            this.tbCobranca.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tbCobranca.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbCobranca.Image = ((System.Drawing.Image)(resources.GetObject("tbCobranca.Image")));
            this.tbCobranca.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCobranca.Name = "tbCobranca";
            this.tbCobranca.Size = new System.Drawing.Size(36, 24);
            this.tbCobranca.Visible = false;
            this.tbCobranca.ButtonClick += new System.EventHandler(this.tbCobranca_ButtonClick);
            // 
            // lblVersao
            // 
            this.lblVersao.BackColor = System.Drawing.Color.DarkGray;
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(41, 17);
            this.lblVersao.Text = "Versão";
            // 
            // btnOperador
            // 
            this.btnOperador.AutoToolTip = false;
            this.btnOperador.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOperador.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOperador.Name = "btnOperador";
            this.btnOperador.Size = new System.Drawing.Size(16, 20);
            this.btnOperador.ButtonClick += new System.EventHandler(this.btnOperador_ButtonClick);
            // 
            // btCaixaLogado
            // 
            this.btCaixaLogado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btCaixaLogado.Image = ((System.Drawing.Image)(resources.GetObject("btCaixaLogado.Image")));
            this.btCaixaLogado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCaixaLogado.Name = "btCaixaLogado";
            this.btCaixaLogado.Size = new System.Drawing.Size(16, 20);
            this.btCaixaLogado.ButtonClick += new System.EventHandler(this.btCaixaLogado_ButtonClick);
            // 
            // btnSelecionarPapelParede
            // 
            this.btnSelecionarPapelParede.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelecionarPapelParede.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelecionarPapelParede.Name = "btnSelecionarPapelParede";
            this.btnSelecionarPapelParede.Size = new System.Drawing.Size(16, 20);
            this.btnSelecionarPapelParede.ButtonClick += new System.EventHandler(this.btnSelecionarPapelParede_ButtonClick);
            // 
            // btnConsultarEstoque
            // 
            this.btnConsultarEstoque.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConsultarEstoque.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConsultarEstoque.Name = "btnConsultarEstoque";
            this.btnConsultarEstoque.Size = new System.Drawing.Size(16, 20);
            this.btnConsultarEstoque.ButtonClick += new System.EventHandler(this.btnConsultarEstoque_ButtonClick);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(90, 20);
            this.toolStripSplitButton1.Text = "Novo Atalho";
            this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.toolStripSplitButton1_ButtonClick);
            // 
            // btnConsultaDoctos
            // 
            this.btnConsultaDoctos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConsultaDoctos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentosPendentesToolStripMenuItem});
            this.btnConsultaDoctos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConsultaDoctos.Name = "btnConsultaDoctos";
            this.btnConsultaDoctos.Size = new System.Drawing.Size(195, 20);
            this.btnConsultaDoctos.Text = "Consultar Documentos (Ctrl+F2)";
            this.btnConsultaDoctos.ButtonClick += new System.EventHandler(this.btnConsultaDoctos_ButtonClick);
            // 
            // documentosPendentesToolStripMenuItem
            // 
            this.documentosPendentesToolStripMenuItem.Name = "documentosPendentesToolStripMenuItem";
            this.documentosPendentesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.documentosPendentesToolStripMenuItem.Text = "Documentos Pendentes";
            this.documentosPendentesToolStripMenuItem.Click += new System.EventHandler(this.documentosPendentesToolStripMenuItem_Click);
            // 
            // bwCobrancas
            // 
            this.bwCobrancas.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCobrancas_DoWork);
            this.bwCobrancas.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCobrancas_RunWorkerCompleted);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Informações de Cobrança";
            // 
            // tmCobranca
            // 
            this.tmCobranca.Interval = 60000;
            this.tmCobranca.Tick += new System.EventHandler(this.tmCobranca_Tick);
            // 
            // bwTwitter
            // 
            this.bwTwitter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTwitter_DoWork);
            this.bwTwitter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTwitter_RunWorkerCompleted);
            // 
            // bwStatus
            // 
            this.bwStatus.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwStatus_DoWork);
            this.bwStatus.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwStatus_RunWorkerCompleted);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excluirToolStripMenuItem,
            this.criarNovoAtalhoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(166, 48);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.excluirToolStripMenuItem.Text = "Gerenciar Painel";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // criarNovoAtalhoToolStripMenuItem
            // 
            this.criarNovoAtalhoToolStripMenuItem.Name = "criarNovoAtalhoToolStripMenuItem";
            this.criarNovoAtalhoToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.criarNovoAtalhoToolStripMenuItem.Text = "Criar novo atalho";
            this.criarNovoAtalhoToolStripMenuItem.Click += new System.EventHandler(this.criarNovoAtalhoToolStripMenuItem_Click);
            // 
            // tmImpressaoDoctos
            // 
            this.tmImpressaoDoctos.Enabled = true;
            this.tmImpressaoDoctos.Interval = 6000;
            this.tmImpressaoDoctos.Tick += new System.EventHandler(this.tmImpressaoDoctos_Tick);
            // 
            // bwImpressaoDoctos
            // 
            this.bwImpressaoDoctos.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwImpressaoDoctos_DoWork);
            this.bwImpressaoDoctos.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwImpressaoDoctos_RunWorkerCompleted);
            // 
            // toolTip2
            // 
            this.toolTip2.IsBalloon = true;
            this.toolTip2.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.toolTip2.ToolTipTitle = "Servidor de Emissão";
            // 
            // toolTipNotasPendentes
            // 
            this.toolTipNotasPendentes.AllowHtmlText = true;
            this.toolTipNotasPendentes.Appearance.BackColor = System.Drawing.Color.Salmon;
            this.toolTipNotasPendentes.Appearance.Options.UseBackColor = true;
            this.toolTipNotasPendentes.AutoPopDelay = 30000;
            this.toolTipNotasPendentes.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipNotasPendentes.Rounded = true;
            this.toolTipNotasPendentes.ShowBeak = true;
            this.toolTipNotasPendentes.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Fixed;
            this.toolTipNotasPendentes.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            this.toolTipNotasPendentes.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
            this.toolTipNotasPendentes.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.toolTipController1_HyperlinkClick);
            // 
            // tmDctosPendentes
            // 
            this.tmDctosPendentes.Interval = 300000;
            this.tmDctosPendentes.Tick += new System.EventHandler(this.tmDctosPendentes_Tick);
            // 
            // bwDctosPendentes
            // 
            this.bwDctosPendentes.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDctosPendentes_DoWork);
            this.bwDctosPendentes.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwDctosPendentes_RunWorkerCompleted);
            // 
            // bwAutorizacaoSupervisor
            // 
            this.bwAutorizacaoSupervisor.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAutorizacaoSupervisor_DoWork);
            this.bwAutorizacaoSupervisor.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAutorizacaoSupervisor_RunWorkerCompleted);
            // 
            // tmAutorizacaoSupervisor
            // 
            this.tmAutorizacaoSupervisor.Interval = 5000;
            this.tmAutorizacaoSupervisor.Tick += new System.EventHandler(this.tmAutorizacaoSupervisor_Tick);
            // 
            // toolTipAutorizacaoSupervisor
            // 
            this.toolTipAutorizacaoSupervisor.AllowHtmlText = true;
            this.toolTipAutorizacaoSupervisor.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.toolTipAutorizacaoSupervisor.Appearance.Options.UseFont = true;
            this.toolTipAutorizacaoSupervisor.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipAutorizacaoSupervisor.IconSize = DevExpress.Utils.ToolTipIconSize.Large;
            this.toolTipAutorizacaoSupervisor.InitialDelay = 300;
            this.toolTipAutorizacaoSupervisor.Rounded = true;
            this.toolTipAutorizacaoSupervisor.RoundRadius = 10;
            this.toolTipAutorizacaoSupervisor.ShowBeak = true;
            this.toolTipAutorizacaoSupervisor.ShowShadow = false;
            this.toolTipAutorizacaoSupervisor.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Fixed;
            this.toolTipAutorizacaoSupervisor.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipAutorizacaoSupervisor.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.toolTipAutorizacaoSupervisor_HyperlinkClick);
            // 
            // tmVerificaComandasImprimir
            // 
            this.tmVerificaComandasImprimir.Interval = 20000;
            this.tmVerificaComandasImprimir.Tick += new System.EventHandler(this.tmVerificaComandasImprimir_Tick);
            // 
            // bwVerificaComandasImprimir
            // 
            this.bwVerificaComandasImprimir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwVerificaComandasImprimir_DoWork);
            this.bwVerificaComandasImprimir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwVerificaComandasImprimir_RunWorkerCompleted);
            // 
            // toolTipManifestacao
            // 
            this.toolTipManifestacao.AllowHtmlText = true;
            this.toolTipManifestacao.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.toolTipManifestacao.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.toolTipManifestacao.Appearance.Options.UseBackColor = true;
            this.toolTipManifestacao.Appearance.Options.UseFont = true;
            this.toolTipManifestacao.AutoPopDelay = 20000;
            this.toolTipManifestacao.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipManifestacao.IconSize = DevExpress.Utils.ToolTipIconSize.Large;
            this.toolTipManifestacao.Rounded = true;
            this.toolTipManifestacao.ShowBeak = true;
            this.toolTipManifestacao.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Fixed;
            this.toolTipManifestacao.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            this.toolTipManifestacao.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.toolTipManifestacao_HyperlinkClick);
            // 
            // tmVerificaManifestacoes
            // 
            this.tmVerificaManifestacoes.Interval = 1800000;
            this.tmVerificaManifestacoes.Tick += new System.EventHandler(this.tmVerificaManifestacoes_Tick);
            // 
            // bwVerificaManifestacoes
            // 
            this.bwVerificaManifestacoes.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwVerificaManifestacoes_DoWork);
            this.bwVerificaManifestacoes.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwVerificaManifestacoes_RunWorkerCompleted);
            // 
            // schedulerStorage1
            // 
            this.schedulerStorage1.ReminderAlert += new DevExpress.XtraScheduler.ReminderEventHandler(this.schedulerStorage1_ReminderAlert);
            // 
            // tmVerificaNovosPedidosSincronizadosApp
            // 
            this.tmVerificaNovosPedidosSincronizadosApp.Interval = 300000;
            this.tmVerificaNovosPedidosSincronizadosApp.Tick += new System.EventHandler(this.tmVerificaNovosPedidosSincronizadosApp_Tick);
            // 
            // bwVerificaNovosPedidosSincronizadosApp
            // 
            this.bwVerificaNovosPedidosSincronizadosApp.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwVerificaNovosPedidosSincronizadosApp_DoWork);
            this.bwVerificaNovosPedidosSincronizadosApp.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwVerificaNovosPedidosSincronizadosApp_RunWorkerCompleted);
            // 
            // acPrincipal
            // 
            this.acPrincipal.AllowHtmlText = true;
            this.acPrincipal.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.acPrincipal.AppearanceCaption.Options.UseFont = true;
            this.acPrincipal.AppearanceHotTrackedText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.acPrincipal.AppearanceHotTrackedText.Options.UseFont = true;
            this.acPrincipal.AppearanceText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.acPrincipal.AppearanceText.Options.UseFont = true;
            this.acPrincipal.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.acPrincipal_AlertClick);
            this.acPrincipal.FormClosing += new DevExpress.XtraBars.Alerter.AlertFormClosingEventHandler(this.acPrincipal_FormClosing);
            // 
            // bwEnviaDadosContador
            // 
            this.bwEnviaDadosContador.WorkerReportsProgress = true;
            this.bwEnviaDadosContador.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwEnviaDadosContador_DoWork);
            this.bwEnviaDadosContador.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwEnviaDadosContador_RunWorkerCompleted);
            // 
            // tmAtividadesOperador
            // 
            this.tmAtividadesOperador.Enabled = true;
            this.tmAtividadesOperador.Interval = 10000;
            this.tmAtividadesOperador.Tick += new System.EventHandler(this.tmAtividadesOperador_Tick);
            // 
            // bwAtividadesOperador
            // 
            this.bwAtividadesOperador.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAtividadesOperador_DoWork);
            this.bwAtividadesOperador.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAtividadesOperador_RunWorkerCompleted);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl"});
            this.dockManager1.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager1_StartDocking);
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.ID = new System.Guid("0179e5b5-d08c-4a73-a8cc-849f5f680bd9");
            this.dockPanel1.Location = new System.Drawing.Point(1043, 0);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(230, 200);
            this.dockPanel1.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.SavedIndex = 0;
            this.dockPanel1.Size = new System.Drawing.Size(230, 355);
            this.dockPanel1.Text = "Atividades do Operador";
            this.dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.dockPanel1.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockPanel1_ClosingPanel);
            this.dockPanel1.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockPanel1_ClosedPanel);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.gcAtividades);
            this.dockPanel1_Container.Controls.Add(this.panelControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(5, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(221, 328);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // gcAtividades
            // 
            this.gcAtividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcAtividades.Location = new System.Drawing.Point(0, 0);
            this.gcAtividades.MainView = this.lvAtividades;
            this.gcAtividades.Name = "gcAtividades";
            this.gcAtividades.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit2,
            this.repositoryItemButtonEdit2});
            this.gcAtividades.Size = new System.Drawing.Size(221, 305);
            this.gcAtividades.TabIndex = 9;
            this.gcAtividades.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lvAtividades});
            // 
            // lvAtividades
            // 
            this.lvAtividades.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.layoutViewColumn5,
            this.layoutViewColumn6,
            this.layoutViewColumn7,
            this.layoutViewColumn8});
            this.lvAtividades.GridControl = this.gcAtividades;
            this.lvAtividades.Name = "lvAtividades";
            this.lvAtividades.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.lvAtividades.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.lvAtividades.OptionsCustomization.AllowFilter = false;
            this.lvAtividades.OptionsCustomization.AllowSort = false;
            this.lvAtividades.OptionsMultiRecordMode.StretchCardToViewWidth = true;
            this.lvAtividades.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.AllowPartialCards;
            this.lvAtividades.OptionsView.ContentAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lvAtividades.OptionsView.PartialCardsSimpleScrolling = DevExpress.Utils.DefaultBoolean.False;
            this.lvAtividades.OptionsView.ShowCardExpandButton = false;
            this.lvAtividades.OptionsView.ShowHeaderPanel = false;
            this.lvAtividades.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.Column;
            this.lvAtividades.TemplateCard = this.layoutViewCard2;
            this.lvAtividades.ViewCaption = "Atividades do Operador";
            // 
            // layoutViewColumn5
            // 
            this.layoutViewColumn5.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutViewColumn5.AppearanceCell.Options.UseFont = true;
            this.layoutViewColumn5.Caption = "Operador";
            this.layoutViewColumn5.FieldName = "dscOperador";
            this.layoutViewColumn5.LayoutViewField = this.layoutViewField1;
            this.layoutViewColumn5.Name = "layoutViewColumn5";
            this.layoutViewColumn5.OptionsColumn.AllowEdit = false;
            this.layoutViewColumn5.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField1
            // 
            this.layoutViewField1.EditorPreferredWidth = 10;
            this.layoutViewField1.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField1.Name = "layoutViewField1";
            this.layoutViewField1.Size = new System.Drawing.Size(171, 20);
            this.layoutViewField1.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewColumn6
            // 
            this.layoutViewColumn6.Caption = "Data/Hora";
            this.layoutViewColumn6.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            this.layoutViewColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.layoutViewColumn6.FieldName = "dataHora";
            this.layoutViewColumn6.LayoutViewField = this.layoutViewField2;
            this.layoutViewColumn6.Name = "layoutViewColumn6";
            this.layoutViewColumn6.OptionsColumn.AllowEdit = false;
            this.layoutViewColumn6.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField2
            // 
            this.layoutViewField2.EditorPreferredWidth = 10;
            this.layoutViewField2.Location = new System.Drawing.Point(0, 20);
            this.layoutViewField2.Name = "layoutViewField2";
            this.layoutViewField2.Size = new System.Drawing.Size(171, 24);
            this.layoutViewField2.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewColumn7
            // 
            this.layoutViewColumn7.Caption = "Descrição";
            this.layoutViewColumn7.ColumnEdit = this.repositoryItemMemoEdit2;
            this.layoutViewColumn7.FieldName = "descricaoAbreviada";
            this.layoutViewColumn7.LayoutViewField = this.layoutViewField3;
            this.layoutViewColumn7.Name = "layoutViewColumn7";
            this.layoutViewColumn7.OptionsColumn.AllowEdit = false;
            this.layoutViewColumn7.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // layoutViewField3
            // 
            this.layoutViewField3.EditorPreferredWidth = 110;
            this.layoutViewField3.Location = new System.Drawing.Point(0, 44);
            this.layoutViewField3.Name = "layoutViewField3";
            this.layoutViewField3.Size = new System.Drawing.Size(171, 21);
            this.layoutViewField3.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewColumn8
            // 
            this.layoutViewColumn8.ColumnEdit = this.repositoryItemButtonEdit2;
            this.layoutViewColumn8.LayoutViewField = this.layoutViewField4;
            this.layoutViewColumn8.Name = "layoutViewColumn8";
            this.layoutViewColumn8.OptionsEditForm.RowSpan = 0;
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Ver Detalhes", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemButtonEdit2.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // layoutViewField4
            // 
            this.layoutViewField4.EditorPreferredWidth = 10;
            this.layoutViewField4.Location = new System.Drawing.Point(0, 65);
            this.layoutViewField4.Name = "layoutViewField4";
            this.layoutViewField4.Size = new System.Drawing.Size(171, 24);
            this.layoutViewField4.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewCard2
            // 
            this.layoutViewCard2.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField1,
            this.layoutViewField2,
            this.layoutViewField3,
            this.layoutViewField4});
            this.layoutViewCard2.Name = "layoutViewCard1";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 305);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(221, 23);
            this.panelControl1.TabIndex = 10;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(1, 0);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(219, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Exibir todas as atividades";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // FPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(1273, 377);
            this.Controls.Add(this.statusStrip1);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "FPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VallaRel";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.FPrincipal_Load);
            this.Shown += new System.EventHandler(this.FPrincipal_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FPrincipal_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcAtividades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAtividades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSplitButton tbCobranca;
        private System.ComponentModel.BackgroundWorker bwCobrancas;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer tmCobranca;
        private System.ComponentModel.BackgroundWorker bwTwitter;
        private System.ComponentModel.BackgroundWorker bwStatus;
        private System.Windows.Forms.ToolStripSplitButton btCaixaLogado;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton btnSelecionarPapelParede;
        private System.Windows.Forms.ToolStripSplitButton btnConsultarEstoque;
        private System.Windows.Forms.ToolStripMenuItem criarNovoAtalhoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripSplitButton btnOperador;
        private System.Windows.Forms.Timer tmImpressaoDoctos;
        private System.ComponentModel.BackgroundWorker bwImpressaoDoctos;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolStripSplitButton btnConsultaDoctos;
        private DevExpress.Utils.ToolTipController toolTipNotasPendentes;
        private System.Windows.Forms.Timer tmDctosPendentes;
        private System.ComponentModel.BackgroundWorker bwDctosPendentes;
        private System.Windows.Forms.ToolStripMenuItem documentosPendentesToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bwAutorizacaoSupervisor;
        private System.Windows.Forms.Timer tmAutorizacaoSupervisor;
        private DevExpress.Utils.ToolTipController toolTipAutorizacaoSupervisor;
        private System.Windows.Forms.Timer tmVerificaComandasImprimir;
        private System.ComponentModel.BackgroundWorker bwVerificaComandasImprimir;
        private DevExpress.Utils.ToolTipController toolTipManifestacao;
        private System.Windows.Forms.Timer tmVerificaManifestacoes;
        private System.ComponentModel.BackgroundWorker bwVerificaManifestacoes;
        private DevExpress.XtraScheduler.SchedulerStorage schedulerStorage1;
        private System.Windows.Forms.Timer tmVerificaNovosPedidosSincronizadosApp;
        private System.ComponentModel.BackgroundWorker bwVerificaNovosPedidosSincronizadosApp;
        private DevExpress.XtraBars.Alerter.AlertControl acPrincipal;
        private System.Windows.Forms.ToolStripStatusLabel lblVersao;
        private System.ComponentModel.BackgroundWorker bwEnviaDadosContador;
        private System.Windows.Forms.Timer tmAtividadesOperador;
        private System.ComponentModel.BackgroundWorker bwAtividadesOperador;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraGrid.GridControl gcAtividades;
        private DevExpress.XtraGrid.Views.Layout.LayoutView lvAtividades;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn5;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn6;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField3;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField4;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
    }
}
