namespace VallaRel
{
    partial class FPrincipal4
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipal4));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.pnTwitter = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbStatus = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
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
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.nativeMdiView1 = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.statusStrip1.SuspendLayout();
            this.pnTwitter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 438);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1400, 26);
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
            this.tbCobranca.Size = new System.Drawing.Size(39, 24);
            this.tbCobranca.Visible = false;
            this.tbCobranca.ButtonClick += new System.EventHandler(this.tbCobranca_ButtonClick);
            // 
            // lblVersao
            // 
            this.lblVersao.BackColor = System.Drawing.Color.DarkGray;
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(53, 21);
            this.lblVersao.Text = "Versão";
            // 
            // btnOperador
            // 
            this.btnOperador.AutoToolTip = false;
            this.btnOperador.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOperador.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOperador.Name = "btnOperador";
            this.btnOperador.Size = new System.Drawing.Size(19, 24);
            this.btnOperador.ButtonClick += new System.EventHandler(this.btnOperador_ButtonClick);
            // 
            // btCaixaLogado
            // 
            this.btCaixaLogado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btCaixaLogado.Image = ((System.Drawing.Image)(resources.GetObject("btCaixaLogado.Image")));
            this.btCaixaLogado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCaixaLogado.Name = "btCaixaLogado";
            this.btCaixaLogado.Size = new System.Drawing.Size(19, 24);
            this.btCaixaLogado.ButtonClick += new System.EventHandler(this.btCaixaLogado_ButtonClick);
            // 
            // btnSelecionarPapelParede
            // 
            this.btnSelecionarPapelParede.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelecionarPapelParede.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelecionarPapelParede.Name = "btnSelecionarPapelParede";
            this.btnSelecionarPapelParede.Size = new System.Drawing.Size(19, 24);
            this.btnSelecionarPapelParede.ButtonClick += new System.EventHandler(this.btnSelecionarPapelParede_ButtonClick);
            // 
            // btnConsultarEstoque
            // 
            this.btnConsultarEstoque.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConsultarEstoque.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConsultarEstoque.Name = "btnConsultarEstoque";
            this.btnConsultarEstoque.Size = new System.Drawing.Size(19, 24);
            this.btnConsultarEstoque.ButtonClick += new System.EventHandler(this.btnConsultarEstoque_ButtonClick);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(112, 24);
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
            this.btnConsultaDoctos.Size = new System.Drawing.Size(240, 24);
            this.btnConsultaDoctos.Text = "Consultar Documentos (Ctrl+F2)";
            this.btnConsultaDoctos.ButtonClick += new System.EventHandler(this.btnConsultaDoctos_ButtonClick);
            // 
            // documentosPendentesToolStripMenuItem
            // 
            this.documentosPendentesToolStripMenuItem.Name = "documentosPendentesToolStripMenuItem";
            this.documentosPendentesToolStripMenuItem.Size = new System.Drawing.Size(239, 26);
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
            // pnTwitter
            // 
            this.pnTwitter.Controls.Add(this.groupBox1);
            this.pnTwitter.Controls.Add(this.groupBox2);
            this.pnTwitter.Controls.Add(this.panel2);
            this.pnTwitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnTwitter.Location = new System.Drawing.Point(1400, 0);
            this.pnTwitter.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnTwitter.Name = "pnTwitter";
            this.pnTwitter.Size = new System.Drawing.Size(297, 464);
            this.pnTwitter.TabIndex = 5;
            this.pnTwitter.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 30);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(297, 243);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mensagens";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(4, 19);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(289, 220);
            this.dataGridView1.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbStatus);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 273);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Size = new System.Drawing.Size(297, 191);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Status";
            // 
            // tbStatus
            // 
            this.tbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbStatus.Location = new System.Drawing.Point(4, 19);
            this.tbStatus.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbStatus.Multiline = true;
            this.tbStatus.Name = "tbStatus";
            this.tbStatus.ReadOnly = true;
            this.tbStatus.Size = new System.Drawing.Size(289, 168);
            this.tbStatus.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(297, 30);
            this.panel2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Location = new System.Drawing.Point(127, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(177, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = "Esconder Painel";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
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
            this.contextMenuStrip1.Size = new System.Drawing.Size(193, 52);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(192, 24);
            this.excluirToolStripMenuItem.Text = "Gerenciar Painel";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // criarNovoAtalhoToolStripMenuItem
            // 
            this.criarNovoAtalhoToolStripMenuItem.Name = "criarNovoAtalhoToolStripMenuItem";
            this.criarNovoAtalhoToolStripMenuItem.Size = new System.Drawing.Size(192, 24);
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
            // 
            // documentManager1
            // 
            this.documentManager1.BarAndDockingController = this.barAndDockingController1;
            this.documentManager1.MdiParent = this;
            this.documentManager1.View = this.nativeMdiView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.nativeMdiView1,
            this.tabbedView1});
            this.documentManager1.DocumentActivate += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.documentManager1_DocumentActivate);
            // 
            // tabbedView1
            // 
            this.tabbedView1.RootContainer.Element = null;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // FPrincipal4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(1697, 464);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnTwitter);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FPrincipal4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VallaRel";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.FPrincipal_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FPrincipal_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnTwitter.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSplitButton tbCobranca;
        private System.ComponentModel.BackgroundWorker bwCobrancas;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer tmCobranca;
        private System.Windows.Forms.Panel pnTwitter;
        private System.ComponentModel.BackgroundWorker bwTwitter;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbStatus;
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
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView nativeMdiView1;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
    }
}
