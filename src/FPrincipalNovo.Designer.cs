namespace VallaRel
{
    partial class FPrincipalNovo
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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipalNovo));
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockAtividades = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.gcAtividades = new DevExpress.XtraGrid.GridControl();
            this.lvAtividades = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewColumn1 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn2 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn3 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutViewField_layoutViewColumn3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn4 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutViewField_layoutViewColumn4 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tbCobranca = new System.Windows.Forms.ToolStripSplitButton();
            this.verCobrançasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnOperador = new System.Windows.Forms.ToolStripSplitButton();
            this.btCaixaLogado = new System.Windows.Forms.ToolStripSplitButton();
            this.btnSelecionarPapelParede = new System.Windows.Forms.ToolStripSplitButton();
            this.btnConsultarEstoque = new System.Windows.Forms.ToolStripSplitButton();
            this.btnNovoAtalho = new System.Windows.Forms.ToolStripSplitButton();
            this.btnConsultaDoctos = new System.Windows.Forms.ToolStripSplitButton();
            this.bwCobrancas = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmCobranca = new System.Windows.Forms.Timer(this.components);
            this.tmImpressaoDoctos = new System.Windows.Forms.Timer(this.components);
            this.bwImpressaoDoctos = new System.ComponentModel.BackgroundWorker();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criarNovoAtalhoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.tmDctosPendentes = new System.Windows.Forms.Timer(this.components);
            this.bwDctosPendentes = new System.ComponentModel.BackgroundWorker();
            this.toolTipAutorizacaoSupervisor = new DevExpress.Utils.ToolTipController(this.components);
            this.bwAutorizacaoSupervisor = new System.ComponentModel.BackgroundWorker();
            this.tmAutorizacaoSupervisor = new System.Windows.Forms.Timer(this.components);
            this.tmVerificaComandasImprimir = new System.Windows.Forms.Timer(this.components);
            this.bwVerificaComandasImprimir = new System.ComponentModel.BackgroundWorker();
            this.toolTipManifestacao = new DevExpress.Utils.ToolTipController(this.components);
            this.tmVerificaManifestacoes = new System.Windows.Forms.Timer(this.components);
            this.bwVerificaManifestacoes = new System.ComponentModel.BackgroundWorker();
            this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.tmVerificaNovosPedidosSincronizadosApp = new System.Windows.Forms.Timer(this.components);
            this.bwVerificaNovosPedidosSincronizadosApp = new System.ComponentModel.BackgroundWorker();
            this.acPrincipal = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.tmAtividadesOperador = new System.Windows.Forms.Timer(this.components);
            this.bwAtividadesOperador = new System.ComponentModel.BackgroundWorker();
            this.bwEnviaDadosContador = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockAtividades.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcAtividades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAtividades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.AppearancePage.Header.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tabbedView1.AppearancePage.Header.ForeColor = System.Drawing.Color.Gray;
            this.tabbedView1.AppearancePage.Header.Options.UseFont = true;
            this.tabbedView1.AppearancePage.Header.Options.UseForeColor = true;
            this.tabbedView1.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabbedView1.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(114)))), ((int)(((byte)(197)))));
            this.tabbedView1.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tabbedView1.AppearancePage.HeaderActive.Options.UseForeColor = true;
            this.tabbedView1.AppearancePage.HeaderDisabled.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabbedView1.AppearancePage.HeaderDisabled.Options.UseFont = true;
            this.tabbedView1.AppearancePage.HeaderHotTracked.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tabbedView1.AppearancePage.HeaderHotTracked.Options.UseFont = true;
            this.tabbedView1.AppearancePage.HeaderSelected.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tabbedView1.AppearancePage.HeaderSelected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(114)))), ((int)(((byte)(197)))));
            this.tabbedView1.AppearancePage.HeaderSelected.Options.UseFont = true;
            this.tabbedView1.AppearancePage.HeaderSelected.Options.UseForeColor = true;
            this.tabbedView1.DocumentGroupProperties.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            this.tabbedView1.LoadingIndicatorProperties.Caption = "Carregando...";
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockAtividades});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            this.dockManager1.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager1_StartDocking);
            // 
            // dockAtividades
            // 
            this.dockAtividades.Controls.Add(this.dockPanel1_Container);
            this.dockAtividades.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockAtividades.ID = new System.Guid("cb9384bf-4db1-4477-8310-d61c286158e3");
            this.dockAtividades.Location = new System.Drawing.Point(1005, 0);
            this.dockAtividades.Name = "dockAtividades";
            this.dockAtividades.OriginalSize = new System.Drawing.Size(230, 200);
            this.dockAtividades.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockAtividades.SavedIndex = 0;
            this.dockAtividades.Size = new System.Drawing.Size(230, 334);
            this.dockAtividades.Text = "Atividades do Operador";
            this.dockAtividades.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.dockAtividades.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockAtividades_ClosingPanel);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.gcAtividades);
            this.dockPanel1_Container.Controls.Add(this.panelControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(5, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(221, 307);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // gcAtividades
            // 
            this.gcAtividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcAtividades.Location = new System.Drawing.Point(0, 0);
            this.gcAtividades.MainView = this.lvAtividades;
            this.gcAtividades.Name = "gcAtividades";
            this.gcAtividades.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemButtonEdit1});
            this.gcAtividades.Size = new System.Drawing.Size(221, 284);
            this.gcAtividades.TabIndex = 6;
            this.gcAtividades.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lvAtividades});
            // 
            // lvAtividades
            // 
            this.lvAtividades.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.layoutViewColumn1,
            this.layoutViewColumn2,
            this.layoutViewColumn3,
            this.layoutViewColumn4});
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
            this.lvAtividades.TemplateCard = this.layoutViewCard1;
            this.lvAtividades.ViewCaption = "Atividades do Operador";
            // 
            // layoutViewColumn1
            // 
            this.layoutViewColumn1.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutViewColumn1.AppearanceCell.Options.UseFont = true;
            this.layoutViewColumn1.Caption = "Operador";
            this.layoutViewColumn1.FieldName = "dscOperador";
            this.layoutViewColumn1.LayoutViewField = this.layoutViewField_layoutViewColumn1;
            this.layoutViewColumn1.Name = "layoutViewColumn1";
            this.layoutViewColumn1.OptionsColumn.AllowEdit = false;
            this.layoutViewColumn1.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField_layoutViewColumn1
            // 
            this.layoutViewField_layoutViewColumn1.EditorPreferredWidth = 10;
            this.layoutViewField_layoutViewColumn1.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1.Name = "layoutViewField_layoutViewColumn1";
            this.layoutViewField_layoutViewColumn1.Size = new System.Drawing.Size(171, 20);
            this.layoutViewField_layoutViewColumn1.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewColumn2
            // 
            this.layoutViewColumn2.Caption = "Data/Hora";
            this.layoutViewColumn2.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            this.layoutViewColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.layoutViewColumn2.FieldName = "dataHora";
            this.layoutViewColumn2.LayoutViewField = this.layoutViewField_layoutViewColumn2;
            this.layoutViewColumn2.Name = "layoutViewColumn2";
            this.layoutViewColumn2.OptionsColumn.AllowEdit = false;
            this.layoutViewColumn2.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField_layoutViewColumn2
            // 
            this.layoutViewField_layoutViewColumn2.EditorPreferredWidth = 10;
            this.layoutViewField_layoutViewColumn2.Location = new System.Drawing.Point(0, 20);
            this.layoutViewField_layoutViewColumn2.Name = "layoutViewField_layoutViewColumn2";
            this.layoutViewField_layoutViewColumn2.Size = new System.Drawing.Size(171, 24);
            this.layoutViewField_layoutViewColumn2.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewColumn3
            // 
            this.layoutViewColumn3.Caption = "Descrição";
            this.layoutViewColumn3.ColumnEdit = this.repositoryItemMemoEdit1;
            this.layoutViewColumn3.FieldName = "descricaoAbreviada";
            this.layoutViewColumn3.LayoutViewField = this.layoutViewField_layoutViewColumn3;
            this.layoutViewColumn3.Name = "layoutViewColumn3";
            this.layoutViewColumn3.OptionsColumn.AllowEdit = false;
            this.layoutViewColumn3.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // layoutViewField_layoutViewColumn3
            // 
            this.layoutViewField_layoutViewColumn3.EditorPreferredWidth = 110;
            this.layoutViewField_layoutViewColumn3.Location = new System.Drawing.Point(0, 44);
            this.layoutViewField_layoutViewColumn3.Name = "layoutViewField_layoutViewColumn3";
            this.layoutViewField_layoutViewColumn3.Size = new System.Drawing.Size(171, 21);
            this.layoutViewField_layoutViewColumn3.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewColumn4
            // 
            this.layoutViewColumn4.ColumnEdit = this.repositoryItemButtonEdit1;
            this.layoutViewColumn4.LayoutViewField = this.layoutViewField_layoutViewColumn4;
            this.layoutViewColumn4.Name = "layoutViewColumn4";
            this.layoutViewColumn4.OptionsEditForm.RowSpan = 0;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Ver Detalhes", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemButtonEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // layoutViewField_layoutViewColumn4
            // 
            this.layoutViewField_layoutViewColumn4.EditorPreferredWidth = 10;
            this.layoutViewField_layoutViewColumn4.Location = new System.Drawing.Point(0, 65);
            this.layoutViewField_layoutViewColumn4.Name = "layoutViewField_layoutViewColumn4";
            this.layoutViewField_layoutViewColumn4.Size = new System.Drawing.Size(171, 24);
            this.layoutViewField_layoutViewColumn4.TextSize = new System.Drawing.Size(54, 13);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_layoutViewColumn1,
            this.layoutViewField_layoutViewColumn2,
            this.layoutViewField_layoutViewColumn3,
            this.layoutViewField_layoutViewColumn4});
            this.layoutViewCard1.Name = "layoutViewCard1";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 284);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(221, 23);
            this.panelControl1.TabIndex = 7;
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
            this.btnNovoAtalho,
            this.btnConsultaDoctos});
            this.statusStrip1.Location = new System.Drawing.Point(0, 334);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1235, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tbCobranca
            // 
            this.tbCobranca.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verCobrançasToolStripMenuItem});
            this.tbCobranca.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tbCobranca.Image = Imagens.Electronic_Billing_Machine_32;
            this.tbCobranca.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCobranca.Name = "tbCobranca";
            this.tbCobranca.Size = new System.Drawing.Size(36, 24);
            this.tbCobranca.Visible = false;
            this.tbCobranca.ButtonClick += new System.EventHandler(this.tbCobranca_ButtonClick);
            // 
            // verCobrançasToolStripMenuItem
            // 
            this.verCobrançasToolStripMenuItem.Name = "verCobrançasToolStripMenuItem";
            this.verCobrançasToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.verCobrançasToolStripMenuItem.Text = "Ver Cobranças";
            this.verCobrançasToolStripMenuItem.Click += new System.EventHandler(this.verCobrançasToolStripMenuItem_Click);
            // 
            // lblVersao
            // 
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(41, 17);
            this.lblVersao.Text = "Versão";
            // 
            // btnOperador
            // 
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
            // btnNovoAtalho
            // 
            this.btnNovoAtalho.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNovoAtalho.Image = ((System.Drawing.Image)(resources.GetObject("btnNovoAtalho.Image")));
            this.btnNovoAtalho.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNovoAtalho.Name = "btnNovoAtalho";
            this.btnNovoAtalho.Size = new System.Drawing.Size(90, 20);
            this.btnNovoAtalho.Text = "Novo Atalho";
            this.btnNovoAtalho.ButtonClick += new System.EventHandler(this.btnNovoAtalho_ButtonClick);
            // 
            // btnConsultaDoctos
            // 
            this.btnConsultaDoctos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConsultaDoctos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConsultaDoctos.Name = "btnConsultaDoctos";
            this.btnConsultaDoctos.Size = new System.Drawing.Size(195, 20);
            this.btnConsultaDoctos.Text = "Consultar Documentos (Ctrl+F2)";
            this.btnConsultaDoctos.ButtonClick += new System.EventHandler(this.btnConsultaDoctos_ButtonClick);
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
            // toolTipController1
            // 
            this.toolTipController1.AllowHtmlText = true;
            this.toolTipController1.Appearance.BackColor = System.Drawing.Color.Salmon;
            this.toolTipController1.Appearance.Options.UseBackColor = true;
            this.toolTipController1.AutoPopDelay = 30000;
            this.toolTipController1.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipController1.Rounded = true;
            this.toolTipController1.ShowBeak = true;
            this.toolTipController1.ToolTipStyle = DevExpress.Utils.ToolTipStyle.WindowsXP;
            this.toolTipController1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.toolTipController1_HyperlinkClick);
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
            // toolTipAutorizacaoSupervisor
            // 
            this.toolTipAutorizacaoSupervisor.AllowHtmlText = true;
            this.toolTipAutorizacaoSupervisor.Appearance.Options.UseFont = true;
            this.toolTipAutorizacaoSupervisor.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipAutorizacaoSupervisor.IconSize = DevExpress.Utils.ToolTipIconSize.Small;
            this.toolTipAutorizacaoSupervisor.InitialDelay = 300;
            this.toolTipAutorizacaoSupervisor.Rounded = true;
            this.toolTipAutorizacaoSupervisor.RoundRadius = 10;
            this.toolTipAutorizacaoSupervisor.ShowBeak = true;
            this.toolTipAutorizacaoSupervisor.ShowShadow = false;
            this.toolTipAutorizacaoSupervisor.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Fixed;
            this.toolTipAutorizacaoSupervisor.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipAutorizacaoSupervisor.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.toolTipAutorizacaoSupervisor_HyperlinkClick);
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
            this.toolTipManifestacao.IconSize = DevExpress.Utils.ToolTipIconSize.Small;
            this.toolTipManifestacao.Rounded = true;
            this.toolTipManifestacao.ShowBeak = true;
            this.toolTipManifestacao.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Fixed;
            this.toolTipManifestacao.ToolTipStyle = DevExpress.Utils.ToolTipStyle.WindowsXP;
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
            // tmAtividadesOperador
            // 
            this.tmAtividadesOperador.Interval = 10000;
            this.tmAtividadesOperador.Tick += new System.EventHandler(this.tmAtividadesOperador_Tick);
            // 
            // bwAtividadesOperador
            // 
            this.bwAtividadesOperador.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAtividadesOperador_DoWork);
            this.bwAtividadesOperador.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAtividadesOperador_RunWorkerCompleted);
            // 
            // bwEnviaDadosContador
            // 
            this.bwEnviaDadosContador.WorkerReportsProgress = true;
            this.bwEnviaDadosContador.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwEnviaDadosContador_DoWork);
            this.bwEnviaDadosContador.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwEnviaDadosContador_RunWorkerCompleted);
            // 
            // FPrincipalNovo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1235, 356);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.Name = "FPrincipalNovo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VallaRel";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FPrincipalNovo_FormClosing);
            this.Load += new System.EventHandler(this.FPrincipalNovo_Load);
            this.Shown += new System.EventHandler(this.FPrincipalNovo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FPrincipalNovo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockAtividades.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcAtividades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAtividades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSplitButton tbCobranca;
        private System.Windows.Forms.ToolStripMenuItem verCobrançasToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton btCaixaLogado;
        private System.Windows.Forms.ToolStripSplitButton btnSelecionarPapelParede;
        private System.Windows.Forms.ToolStripSplitButton btnConsultarEstoque;
        private System.Windows.Forms.ToolStripSplitButton btnNovoAtalho;
        private System.Windows.Forms.ToolStripSplitButton btnConsultaDoctos;
        private System.ComponentModel.BackgroundWorker bwCobrancas;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer tmCobranca;
        private System.Windows.Forms.Timer tmImpressaoDoctos;
        private System.ComponentModel.BackgroundWorker bwImpressaoDoctos;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem criarNovoAtalhoToolStripMenuItem;
        public DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.Timer tmDctosPendentes;
        private System.ComponentModel.BackgroundWorker bwDctosPendentes;
        private DevExpress.Utils.ToolTipController toolTipAutorizacaoSupervisor;
        private System.ComponentModel.BackgroundWorker bwAutorizacaoSupervisor;
        private System.Windows.Forms.Timer tmAutorizacaoSupervisor;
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
        private System.Windows.Forms.ToolStripSplitButton btnOperador;
        private DevExpress.XtraBars.Docking.DockPanel dockAtividades;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraGrid.GridControl gcAtividades;
        private DevExpress.XtraGrid.Views.Layout.LayoutView lvAtividades;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn3;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn4;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private System.Windows.Forms.Timer tmAtividadesOperador;
        private System.ComponentModel.BackgroundWorker bwAtividadesOperador;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.ComponentModel.BackgroundWorker bwEnviaDadosContador;
    }
}
