// Modelo de dados (EF6 ObjectContext) do banco VallaRelOnline; mapeado em Model.csdl/.ssdl/.msl.
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.CompilerServices;

[assembly: EdmSchema]
[assembly: EdmRelationship("VallaRelOnlineModel", "FK_MenuItens_Telas", "Telas", RelationshipMultiplicity.ZeroOrOne, typeof(BancoDados.Telas), "MenuItens", RelationshipMultiplicity.Many, typeof(BancoDados.MenuItens), true)]
[assembly: EdmRelationship("VallaRelOnlineModel", "FK_OperadorRestricao_Telas", "Telas", RelationshipMultiplicity.One, typeof(BancoDados.Telas), "OperadorRestricao", RelationshipMultiplicity.Many, typeof(BancoDados.OperadorRestricao), true)]
[assembly: EdmRelationship("VallaRelOnlineModel", "FK_EnvioDadosContadorStatus_EnvioDadosContador", "EnvioDadosContador", RelationshipMultiplicity.One, typeof(BancoDados.EnvioDadosContador), "EnvioDadosContadorStatus", RelationshipMultiplicity.Many, typeof(BancoDados.EnvioDadosContadorStatus), true)]
[assembly: EdmRelationship("VallaRelOnlineModel", "FK_notafiscal_nfEmitente", "nfEmitente", RelationshipMultiplicity.ZeroOrOne, typeof(BancoDados.nfEmitente), "notafiscal", RelationshipMultiplicity.Many, typeof(BancoDados.notafiscal), true)]
[assembly: EdmRelationship("VallaRelOnlineModel", "FK_nfEmitente_emitente", "emitente", RelationshipMultiplicity.ZeroOrOne, typeof(BancoDados.emitente), "nfEmitente", RelationshipMultiplicity.Many, typeof(BancoDados.nfEmitente), true)]
[assembly: EdmRelationship("VallaRelOnlineModel", "FK_nfEmitente_cidade", "cidade", RelationshipMultiplicity.ZeroOrOne, typeof(BancoDados.cidade), "nfEmitente", RelationshipMultiplicity.Many, typeof(BancoDados.nfEmitente), true)]
[assembly: EdmRelationship("VallaRelOnlineModel", "FK_cidade_estado", "estado", RelationshipMultiplicity.ZeroOrOne, typeof(BancoDados.estado), "cidade", RelationshipMultiplicity.Many, typeof(BancoDados.cidade), true)]

namespace BancoDados
{
    public partial class VallaRelOnlineEntities : ObjectContext
    {
        // string de conexão do MySQL ("server=...;database=..."); vazia => App.config "VallaRelOnlineEntities"
        public static string StringConexao;

        /// <summary>
        /// Parameterless contexts read StringConexao at construction, so a context made before a
        /// connection is chosen keeps the earlier target. The using blocks in ConfiguracaoOperador,
        /// ConfiguracoesNovo and FuncoesCaixa all go through here.
        /// </summary>
        public VallaRelOnlineEntities() : this(ConexaoEntidades()) { }
        /// <summary>
        /// The second argument is the default container name, which lets the ObjectSet names below
        /// be given without a container prefix. Lazy loading is on for every context, so navigation
        /// properties query the database on first read while the context is still open.
        /// </summary>
        public VallaRelOnlineEntities(string entityConnectionString) : base(entityConnectionString, "VallaRelOnlineEntities")
        { ContextOptions.LazyLoadingEnabled = true; }

        /// <summary>
        /// Chooses between a named connection from the application configuration and one built from
        /// StringConexao. For example, StringConexao "server=h;database=d" yields an entity
        /// connection string with the three model resources, provider MySql.Data.MySqlClient, and
        /// that text as the provider connection string.
        /// </summary>
        static string ConexaoEntidades()
        {
            if (string.IsNullOrEmpty(StringConexao)) return "name=VallaRelOnlineEntities";
            return new EntityConnectionStringBuilder { Metadata = "res://*/Model.csdl|res://*/Model.ssdl|res://*/Model.msl",
                Provider = "MySql.Data.MySqlClient", ProviderConnectionString = StringConexao }.ToString();
        }

        /// <summary>
        /// Each set is created on the first read and then reused for the life of this context. The
        /// string must equal the entity set name in the model's container, as "AgendaCompromissos"
        /// does here.
        /// </summary>
        ObjectSet<AgendaCompromissos> _AgendaCompromissos; public ObjectSet<AgendaCompromissos> AgendaCompromissos => _AgendaCompromissos ?? (_AgendaCompromissos = CreateObjectSet<AgendaCompromissos>("AgendaCompromissos"));
        ObjectSet<AtalhoOperador> _AtalhoOperador; public ObjectSet<AtalhoOperador> AtalhoOperador => _AtalhoOperador ?? (_AtalhoOperador = CreateObjectSet<AtalhoOperador>("AtalhoOperador"));
        ObjectSet<AutorizacaoSupervisor> _AutorizacaoSupervisor; public ObjectSet<AutorizacaoSupervisor> AutorizacaoSupervisor => _AutorizacaoSupervisor ?? (_AutorizacaoSupervisor = CreateObjectSet<AutorizacaoSupervisor>("AutorizacaoSupervisor"));
        ObjectSet<Boleto> _Boleto; public ObjectSet<Boleto> Boleto => _Boleto ?? (_Boleto = CreateObjectSet<Boleto>("Boleto"));
        /// <summary>
        /// Queried and written by the cash-register code in ConfiguracaoOperador and FuncoesCaixa.
        /// </summary>
        ObjectSet<Caixa> _Caixa; public ObjectSet<Caixa> Caixa => _Caixa ?? (_Caixa = CreateObjectSet<Caixa>("Caixa"));
        ObjectSet<estado> _estado; public ObjectSet<estado> estado => _estado ?? (_estado = CreateObjectSet<estado>("estado"));
        ObjectSet<cidade> _cidade; public ObjectSet<cidade> cidade => _cidade ?? (_cidade = CreateObjectSet<cidade>("cidade"));
        ObjectSet<ConfiguracaoPapelParede> _ConfiguracaoPapelParede; public ObjectSet<ConfiguracaoPapelParede> ConfiguracaoPapelParede => _ConfiguracaoPapelParede ?? (_ConfiguracaoPapelParede = CreateObjectSet<ConfiguracaoPapelParede>("ConfiguracaoPapelParede"));
        /// <summary>
        /// Backs ConfiguracoesNovo: read whole to fill its cache, and written row by row by
        /// GravarParametro.
        /// </summary>
        ObjectSet<ConfiguracaoParametro> _ConfiguracaoParametro; public ObjectSet<ConfiguracaoParametro> ConfiguracaoParametro => _ConfiguracaoParametro ?? (_ConfiguracaoParametro = CreateObjectSet<ConfiguracaoParametro>("ConfiguracaoParametro"));
        ObjectSet<cteModalRodoviario> _cteModalRodoviario; public ObjectSet<cteModalRodoviario> cteModalRodoviario => _cteModalRodoviario ?? (_cteModalRodoviario = CreateObjectSet<cteModalRodoviario>("cteModalRodoviario"));
        ObjectSet<cteMrMotoristas> _cteMrMotoristas; public ObjectSet<cteMrMotoristas> cteMrMotoristas => _cteMrMotoristas ?? (_cteMrMotoristas = CreateObjectSet<cteMrMotoristas>("cteMrMotoristas"));
        ObjectSet<cteMrVeiculos> _cteMrVeiculos; public ObjectSet<cteMrVeiculos> cteMrVeiculos => _cteMrVeiculos ?? (_cteMrVeiculos = CreateObjectSet<cteMrVeiculos>("cteMrVeiculos"));
        ObjectSet<EmailConta> _EmailConta; public ObjectSet<EmailConta> EmailConta => _EmailConta ?? (_EmailConta = CreateObjectSet<EmailConta>("EmailConta"));
        ObjectSet<EmailRecebido> _EmailRecebido; public ObjectSet<EmailRecebido> EmailRecebido => _EmailRecebido ?? (_EmailRecebido = CreateObjectSet<EmailRecebido>("EmailRecebido"));
        ObjectSet<emitente> _emitente; public ObjectSet<emitente> emitente => _emitente ?? (_emitente = CreateObjectSet<emitente>("emitente"));
        ObjectSet<EnvioDadosContador> _EnvioDadosContador; public ObjectSet<EnvioDadosContador> EnvioDadosContador => _EnvioDadosContador ?? (_EnvioDadosContador = CreateObjectSet<EnvioDadosContador>("EnvioDadosContador"));
        ObjectSet<EnvioDadosContadorStatus> _EnvioDadosContadorStatus; public ObjectSet<EnvioDadosContadorStatus> EnvioDadosContadorStatus => _EnvioDadosContadorStatus ?? (_EnvioDadosContadorStatus = CreateObjectSet<EnvioDadosContadorStatus>("EnvioDadosContadorStatus"));
        ObjectSet<FaturaParcela> _FaturaParcela; public ObjectSet<FaturaParcela> FaturaParcela => _FaturaParcela ?? (_FaturaParcela = CreateObjectSet<FaturaParcela>("FaturaParcela"));
        ObjectSet<liberacao> _liberacao; public ObjectSet<liberacao> liberacao => _liberacao ?? (_liberacao = CreateObjectSet<liberacao>("liberacao"));
        ObjectSet<liberacaoMaquinas> _liberacaoMaquinas; public ObjectSet<liberacaoMaquinas> liberacaoMaquinas => _liberacaoMaquinas ?? (_liberacaoMaquinas = CreateObjectSet<liberacaoMaquinas>("liberacaoMaquinas"));
        ObjectSet<LogModoDebug> _LogModoDebug; public ObjectSet<LogModoDebug> LogModoDebug => _LogModoDebug ?? (_LogModoDebug = CreateObjectSet<LogModoDebug>("LogModoDebug"));
        ObjectSet<LoteCartao> _LoteCartao; public ObjectSet<LoteCartao> LoteCartao => _LoteCartao ?? (_LoteCartao = CreateObjectSet<LoteCartao>("LoteCartao"));
        ObjectSet<MDeConsultaNFe> _MDeConsultaNFe; public ObjectSet<MDeConsultaNFe> MDeConsultaNFe => _MDeConsultaNFe ?? (_MDeConsultaNFe = CreateObjectSet<MDeConsultaNFe>("MDeConsultaNFe"));
        ObjectSet<MDeNotas> _MDeNotas; public ObjectSet<MDeNotas> MDeNotas => _MDeNotas ?? (_MDeNotas = CreateObjectSet<MDeNotas>("MDeNotas"));
        ObjectSet<Menu> _Menu; public ObjectSet<Menu> Menu => _Menu ?? (_Menu = CreateObjectSet<Menu>("Menu"));
        ObjectSet<Telas> _Telas; public ObjectSet<Telas> Telas => _Telas ?? (_Telas = CreateObjectSet<Telas>("Telas"));
        ObjectSet<MenuItens> _MenuItens; public ObjectSet<MenuItens> MenuItens => _MenuItens ?? (_MenuItens = CreateObjectSet<MenuItens>("MenuItens"));
        ObjectSet<nfEmitente> _nfEmitente; public ObjectSet<nfEmitente> nfEmitente => _nfEmitente ?? (_nfEmitente = CreateObjectSet<nfEmitente>("nfEmitente"));
        ObjectSet<notafiscal> _notafiscal; public ObjectSet<notafiscal> notafiscal => _notafiscal ?? (_notafiscal = CreateObjectSet<notafiscal>("notafiscal"));
        ObjectSet<Operador> _Operador; public ObjectSet<Operador> Operador => _Operador ?? (_Operador = CreateObjectSet<Operador>("Operador"));
        /// <summary>
        /// Read by ConfiguracaoOperador.atualizaOperadorConfiguracao, which keeps the first row
        /// found for the operator.
        /// </summary>
        ObjectSet<OperadorConfiguracoes> _OperadorConfiguracoes; public ObjectSet<OperadorConfiguracoes> OperadorConfiguracoes => _OperadorConfiguracoes ?? (_OperadorConfiguracoes = CreateObjectSet<OperadorConfiguracoes>("OperadorConfiguracoes"));
        ObjectSet<OperadorRestricao> _OperadorRestricao; public ObjectSet<OperadorRestricao> OperadorRestricao => _OperadorRestricao ?? (_OperadorRestricao = CreateObjectSet<OperadorRestricao>("OperadorRestricao"));
        ObjectSet<OrdemServicoEdicao> _OrdemServicoEdicao; public ObjectSet<OrdemServicoEdicao> OrdemServicoEdicao => _OrdemServicoEdicao ?? (_OrdemServicoEdicao = CreateObjectSet<OrdemServicoEdicao>("OrdemServicoEdicao"));
        ObjectSet<parceiro> _parceiro; public ObjectSet<parceiro> parceiro => _parceiro ?? (_parceiro = CreateObjectSet<parceiro>("parceiro"));
        ObjectSet<pedido> _pedido; public ObjectSet<pedido> pedido => _pedido ?? (_pedido = CreateObjectSet<pedido>("pedido"));
        ObjectSet<pedidoProduto> _pedidoProduto; public ObjectSet<pedidoProduto> pedidoProduto => _pedidoProduto ?? (_pedidoProduto = CreateObjectSet<pedidoProduto>("pedidoProduto"));
        ObjectSet<ProdutoEstoque> _ProdutoEstoque; public ObjectSet<ProdutoEstoque> ProdutoEstoque => _ProdutoEstoque ?? (_ProdutoEstoque = CreateObjectSet<ProdutoEstoque>("ProdutoEstoque"));
        ObjectSet<ProdutoEstoqueMinimoAviso> _ProdutoEstoqueMinimoAviso; public ObjectSet<ProdutoEstoqueMinimoAviso> ProdutoEstoqueMinimoAviso => _ProdutoEstoqueMinimoAviso ?? (_ProdutoEstoqueMinimoAviso = CreateObjectSet<ProdutoEstoqueMinimoAviso>("ProdutoEstoqueMinimoAviso"));
        ObjectSet<ProdutoEstoqueMovimento> _ProdutoEstoqueMovimento; public ObjectSet<ProdutoEstoqueMovimento> ProdutoEstoqueMovimento => _ProdutoEstoqueMovimento ?? (_ProdutoEstoqueMovimento = CreateObjectSet<ProdutoEstoqueMovimento>("ProdutoEstoqueMovimento"));
        ObjectSet<ProdutoGrupoImpressora> _ProdutoGrupoImpressora; public ObjectSet<ProdutoGrupoImpressora> ProdutoGrupoImpressora => _ProdutoGrupoImpressora ?? (_ProdutoGrupoImpressora = CreateObjectSet<ProdutoGrupoImpressora>("ProdutoGrupoImpressora"));
        ObjectSet<RegistroAtividades> _RegistroAtividades; public ObjectSet<RegistroAtividades> RegistroAtividades => _RegistroAtividades ?? (_RegistroAtividades = CreateObjectSet<RegistroAtividades>("RegistroAtividades"));
        ObjectSet<selecao> _selecao; public ObjectSet<selecao> selecao => _selecao ?? (_selecao = CreateObjectSet<selecao>("selecao"));
        ObjectSet<ViagemReserva> _ViagemReserva; public ObjectSet<ViagemReserva> ViagemReserva => _ViagemReserva ?? (_ViagemReserva = CreateObjectSet<ViagemReserva>("ViagemReserva"));
        ObjectSet<versao> _versao; public ObjectSet<versao> versao => _versao ?? (_versao = CreateObjectSet<versao>("versao"));

        /// <summary>
        /// Each AddTo helper puts the entity into the named set in the Added state. The row is
        /// inserted only by the next SaveChanges on this same context. Thirteen sets have such a
        /// helper, and an entity for any other set can be added through its ObjectSet's AddObject.
        /// </summary>
        public void AddToAtalhoOperador(AtalhoOperador entity) => AddObject("AtalhoOperador", entity);
        public void AddToCaixa(Caixa entity) => AddObject("Caixa", entity);
        public void AddToConfiguracaoPapelParede(ConfiguracaoPapelParede entity) => AddObject("ConfiguracaoPapelParede", entity);
        /// <summary>
        /// Used by GravarParametro when no row with the given name exists yet.
        /// </summary>
        public void AddToConfiguracaoParametro(ConfiguracaoParametro entity) => AddObject("ConfiguracaoParametro", entity);
        public void AddToEmailRecebido(EmailRecebido entity) => AddObject("EmailRecebido", entity);
        public void AddToemitente(emitente entity) => AddObject("emitente", entity);
        public void AddToEnvioDadosContadorStatus(EnvioDadosContadorStatus entity) => AddObject("EnvioDadosContadorStatus", entity);
        public void AddToliberacao(liberacao entity) => AddObject("liberacao", entity);
        public void AddToliberacaoMaquinas(liberacaoMaquinas entity) => AddObject("liberacaoMaquinas", entity);
        public void AddToLoteCartao(LoteCartao entity) => AddObject("LoteCartao", entity);
        public void AddToOperador(Operador entity) => AddObject("Operador", entity);
        public void AddToProdutoEstoque(ProdutoEstoque entity) => AddObject("ProdutoEstoque", entity);
        public void AddToRegistroAtividades(RegistroAtividades entity) => AddObject("RegistroAtividades", entity);
    }

    /// <summary>
    /// Common base of every entity class below. It supplies one setter that reports changes to the
    /// change tracker and two helpers that fetch relationship ends by name.
    /// </summary>
    public abstract class EntidadeBase : EntityObject
    {
        /// <summary>
        /// ReportPropertyChanging and ReportPropertyChanged are how an EntityObject tells its
        /// context that a scalar changed, so SaveChanges writes the change. Without them, a new
        /// value stays in memory only. CallerMemberName passes the property name; setting
        /// Caixa.idnFechado, for instance, reports "idnFechado", which must equal the model's
        /// property name.
        /// </summary>
        protected void Set<T>(ref T campo, T valor, [CallerMemberName] string propriedade = null)
        { ReportPropertyChanging(propriedade); campo = valor; ReportPropertyChanged(propriedade); }
        /// <summary>
        /// Returns the single-valued end of a relationship. The model namespace is prefixed here,
        /// so callers pass the bare relationship name and the target role, e.g.
        /// Ref&lt;estado&gt;("FK_cidade_estado", "estado"). Both strings must match one of the
        /// assembly-level EdmRelationship attributes.
        /// </summary>
        protected EntityReference<T> Ref<T>(string relacao, string papel) where T : class, IEntityWithRelationships
            => ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T>("VallaRelOnlineModel." + relacao, papel);
        /// <summary>
        /// Same lookup for a many-valued end, returning the collection that the context's
        /// relationship manager tracks.
        /// </summary>
        protected EntityCollection<T> Col<T>(string relacao, string papel) where T : class, IEntityWithRelationships
            => ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<T>("VallaRelOnlineModel." + relacao, papel);
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "AgendaCompromissos")]
    public partial class AgendaCompromissos : EntidadeBase
    {
        /// <summary>
        /// Entity key. It identifies the tracked instance, and the framework rejects changing it on
        /// an attached entity. Columns marked IsNullable = false are required. A non-nullable value
        /// type always holds a value, zero or false if never set, while int? ResourceID may be
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public bool AllDay { get => _AllDay; set => Set(ref _AllDay, value); } bool _AllDay;
        [EdmScalarProperty] public string Description { get => _Description; set => Set(ref _Description, value); } string _Description;
        [EdmScalarProperty(IsNullable = false)] public DateTime EndDate { get => _EndDate; set => Set(ref _EndDate, value); } DateTime _EndDate;
        [EdmScalarProperty(IsNullable = false)] public int Label { get => _Label; set => Set(ref _Label, value); } int _Label;
        [EdmScalarProperty] public string Location { get => _Location; set => Set(ref _Location, value); } string _Location;
        [EdmScalarProperty] public string RecurrenceInfo { get => _RecurrenceInfo; set => Set(ref _RecurrenceInfo, value); } string _RecurrenceInfo;
        [EdmScalarProperty] public string ReminderInfo { get => _ReminderInfo; set => Set(ref _ReminderInfo, value); } string _ReminderInfo;
        [EdmScalarProperty] public int? ResourceID { get => _ResourceID; set => Set(ref _ResourceID, value); } int? _ResourceID;
        [EdmScalarProperty(IsNullable = false)] public DateTime StartDate { get => _StartDate; set => Set(ref _StartDate, value); } DateTime _StartDate;
        [EdmScalarProperty(IsNullable = false)] public int Status { get => _Status; set => Set(ref _Status, value); } int _Status;
        [EdmScalarProperty] public string Subject { get => _Subject; set => Set(ref _Subject, value); } string _Subject;
        [EdmScalarProperty(IsNullable = false)] public int Type { get => _Type; set => Set(ref _Type, value); } int _Type;
        /// <summary>
        /// idOperador and idUsuarioApp are optional ints with no mapped relationship, so the
        /// related rows must be fetched with a separate query.
        /// </summary>
        [EdmScalarProperty] public int? idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int? _idOperador;
        [EdmScalarProperty] public int? idUsuarioApp { get => _idUsuarioApp; set => Set(ref _idUsuarioApp, value); } int? _idUsuarioApp;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "AtalhoOperador")]
    public partial class AtalhoOperador : EntidadeBase
    {
        /// <summary>
        /// Three required ints and nothing more. idOperador and idTela are not mapped to Operador
        /// or Telas, so there are no navigation properties.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int _idOperador;
        [EdmScalarProperty(IsNullable = false)] public int idTela { get => _idTela; set => Set(ref _idTela, value); } int _idTela;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "AutorizacaoSupervisor")]
    public partial class AutorizacaoSupervisor : EntidadeBase
    {
        /// <summary>
        /// idnAnalisando is required, while idnResposta is a bool? that can be null, true or false,
        /// and callers must tell these three apart.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? idOperadorAutorizar { get => _idOperadorAutorizar; set => Set(ref _idOperadorAutorizar, value); } int? _idOperadorAutorizar;
        [EdmScalarProperty(IsNullable = false)] public bool idnAnalisando { get => _idnAnalisando; set => Set(ref _idnAnalisando, value); } bool _idnAnalisando;
        [EdmScalarProperty] public bool? idnResposta { get => _idnResposta; set => Set(ref _idnResposta, value); } bool? _idnResposta;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "Boleto")]
    public partial class Boleto : EntidadeBase
    {
        /// <summary>
        /// dataVencimento is required. The idn flags and the payment value and date are all
        /// nullable, so a reader must treat null differently from false or zero.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string nossoNumero { get => _nossoNumero; set => Set(ref _nossoNumero, value); } string _nossoNumero;
        [EdmScalarProperty(IsNullable = false)] public DateTime dataVencimento { get => _dataVencimento; set => Set(ref _dataVencimento, value); } DateTime _dataVencimento;
        [EdmScalarProperty] public int? diasProtesto { get => _diasProtesto; set => Set(ref _diasProtesto, value); } int? _diasProtesto;
        [EdmScalarProperty] public bool? idnRegistrado { get => _idnRegistrado; set => Set(ref _idnRegistrado, value); } bool? _idnRegistrado;
        [EdmScalarProperty] public bool? idnLiquidado { get => _idnLiquidado; set => Set(ref _idnLiquidado, value); } bool? _idnLiquidado;
        [EdmScalarProperty] public bool? idnBaixado { get => _idnBaixado; set => Set(ref _idnBaixado, value); } bool? _idnBaixado;
        [EdmScalarProperty] public decimal? valorPago { get => _valorPago; set => Set(ref _valorPago, value); } decimal? _valorPago;
        [EdmScalarProperty] public DateTime? dataPagamento { get => _dataPagamento; set => Set(ref _dataPagamento, value); } DateTime? _dataPagamento;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "Caixa")]
    public partial class Caixa : EntidadeBase
    {
        /// <summary>
        /// data holds midnight of the opening day. sequencia numbers the registers opened that day
        /// across all operators (see abrirCaixaAutomaticamente).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public DateTime data { get => _data; set => Set(ref _data, value); } DateTime _data;
        [EdmScalarProperty(IsNullable = false)] public int sequencia { get => _sequencia; set => Set(ref _sequencia, value); } int _sequencia;
        [EdmScalarProperty(IsNullable = false)] public int idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int _idOperador;
        /// <summary>
        /// Set to the current time together with idnFechado = true by fecharCaixasAutomaticamente,
        /// and cleared again by reabrirCaixa.
        /// </summary>
        [EdmScalarProperty] public DateTime? dataFechamento { get => _dataFechamento; set => Set(ref _dataFechamento, value); } DateTime? _dataFechamento;
        /// <summary>
        /// Three states: every query here treats null and false as open, and only true as closed.
        /// New registers are saved with false.
        /// </summary>
        [EdmScalarProperty] public bool? idnFechado { get => _idnFechado; set => Set(ref _idnFechado, value); } bool? _idnFechado;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "estado")]
    public partial class estado : EntidadeBase
    {
        /// <summary>
        /// Target of cidade's optional estado reference. codnacional is an optional int.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? codnacional { get => _codnacional; set => Set(ref _codnacional, value); } int? _codnacional;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "cidade")]
    public partial class cidade : EntidadeBase
    {
        /// <summary>
        /// Both idEstado and the estado reference are declared. The FK_cidade_estado end is
        /// zero-or-one, so estado may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? idEstado { get => _idEstado; set => Set(ref _idEstado, value); } int? _idEstado;
        /// <summary>
        /// Reads go through estadoReference. With lazy loading on, the first read queries the row,
        /// which needs the context to still be open.
        /// </summary>
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_cidade_estado", "estado")] public estado estado { get => estadoReference.Value; set => estadoReference.Value = value; }
        /// <summary>
        /// Fetched through EntidadeBase.Ref on each access. The reference object itself belongs to
        /// the context's relationship manager.
        /// </summary>
        public EntityReference<estado> estadoReference => Ref<estado>("FK_cidade_estado", "estado");
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "ConfiguracaoPapelParede")]
    public partial class ConfiguracaoPapelParede : EntidadeBase
    {
        /// <summary>
        /// idOperador and idFilial are both optional. imagem holds bytes, one of the forms
        /// atualizaPapelParede decodes, where an empty array gives no image.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int? _idOperador;
        [EdmScalarProperty] public int? idFilial { get => _idFilial; set => Set(ref _idFilial, value); } int? _idFilial;
        [EdmScalarProperty] public bool? idnNaoExibirPapelParede { get => _idnNaoExibirPapelParede; set => Set(ref _idnNaoExibirPapelParede, value); } bool? _idnNaoExibirPapelParede;
        [EdmScalarProperty] public byte[] imagem { get => _imagem; set => Set(ref _imagem, value); } byte[] _imagem;
        [EdmScalarProperty] public string modoExibicao { get => _modoExibicao; set => Set(ref _modoExibicao, value); } string _modoExibicao;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "ConfiguracaoParametro")]
    public partial class ConfiguracaoParametro : EntidadeBase
    {
        /// <summary>
        /// Name/value store behind ConfiguracoesNovo. valor is invariant-culture text, so a decimal
        /// 1.5 is stored as "1.5" on any machine.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        /// <summary>
        /// Nullable. The cache ignores rows with a null or empty name and matches names ignoring
        /// case, while GravarParametro's query compares with =, so there the database collation
        /// decides case handling.
        /// </summary>
        [EdmScalarProperty] public string nomeParametro { get => _nomeParametro; set => Set(ref _nomeParametro, value); } string _nomeParametro;
        /// <summary>
        /// A null valor reads as default(T). Blank text reads as default(T) for non-string types
        /// but comes back as the blank string itself for string.
        /// </summary>
        [EdmScalarProperty] public string valor { get => _valor; set => Set(ref _valor, value); } string _valor;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "cteModalRodoviario")]
    public partial class cteModalRodoviario : EntidadeBase
    {
        /// <summary>
        /// Linked to a notafiscal only by the required int idNotaFiscal, with no mapped
        /// relationship. cteMrMotoristas and cteMrVeiculos each carry a required idModalRodoviario,
        /// likewise unmapped.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idNotaFiscal { get => _idNotaFiscal; set => Set(ref _idNotaFiscal, value); } int _idNotaFiscal;
        [EdmScalarProperty] public string ciot { get => _ciot; set => Set(ref _ciot, value); } string _ciot;
        [EdmScalarProperty] public bool? idnCiotContingencia { get => _idnCiotContingencia; set => Set(ref _idnCiotContingencia, value); } bool? _idnCiotContingencia;
        [EdmScalarProperty] public string protocoloCiotContingencia { get => _protocoloCiotContingencia; set => Set(ref _protocoloCiotContingencia, value); } string _protocoloCiotContingencia;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "cteMrMotoristas")]
    public partial class cteMrMotoristas : EntidadeBase
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idModalRodoviario { get => _idModalRodoviario; set => Set(ref _idModalRodoviario, value); } int _idModalRodoviario;
        [EdmScalarProperty] public string nome { get => _nome; set => Set(ref _nome, value); } string _nome;
        [EdmScalarProperty] public string cpf { get => _cpf; set => Set(ref _cpf, value); } string _cpf;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "cteMrVeiculos")]
    public partial class cteMrVeiculos : EntidadeBase
    {
        /// <summary>
        /// tipoVeiculo is the only required column besides the key and idModalRodoviario. The
        /// remaining text columns may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idModalRodoviario { get => _idModalRodoviario; set => Set(ref _idModalRodoviario, value); } int _idModalRodoviario;
        [EdmScalarProperty] public string descricao { get => _descricao; set => Set(ref _descricao, value); } string _descricao;
        [EdmScalarProperty] public string placa { get => _placa; set => Set(ref _placa, value); } string _placa;
        [EdmScalarProperty(IsNullable = false)] public int tipoVeiculo { get => _tipoVeiculo; set => Set(ref _tipoVeiculo, value); } int _tipoVeiculo;
        [EdmScalarProperty] public string tipoPropriedade { get => _tipoPropriedade; set => Set(ref _tipoPropriedade, value); } string _tipoPropriedade;
        [EdmScalarProperty] public string propNome { get => _propNome; set => Set(ref _propNome, value); } string _propNome;
        [EdmScalarProperty] public string propCpfCnpj { get => _propCpfCnpj; set => Set(ref _propCpfCnpj, value); } string _propCpfCnpj;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "EmailConta")]
    public partial class EmailConta : EntidadeBase
    {
        /// <summary>
        /// idnBaixada is required. EmailRecebido rows refer to these rows through their required
        /// idEmailConta.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string email { get => _email; set => Set(ref _email, value); } string _email;
        [EdmScalarProperty] public string tokenAcess { get => _tokenAcess; set => Set(ref _tokenAcess, value); } string _tokenAcess;
        [EdmScalarProperty(IsNullable = false)] public bool idnBaixada { get => _idnBaixada; set => Set(ref _idnBaixada, value); } bool _idnBaixada;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "EmailRecebido")]
    public partial class EmailRecebido : EntidadeBase
    {
        /// <summary>
        /// dataRecebimento is required, and the text columns, uid included, may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idEmailConta { get => _idEmailConta; set => Set(ref _idEmailConta, value); } int _idEmailConta;
        [EdmScalarProperty] public string uid { get => _uid; set => Set(ref _uid, value); } string _uid;
        [EdmScalarProperty] public string remetente { get => _remetente; set => Set(ref _remetente, value); } string _remetente;
        [EdmScalarProperty] public string assunto { get => _assunto; set => Set(ref _assunto, value); } string _assunto;
        [EdmScalarProperty(IsNullable = false)] public DateTime dataRecebimento { get => _dataRecebimento; set => Set(ref _dataRecebimento, value); } DateTime _dataRecebimento;
        [EdmScalarProperty] public string mensagem { get => _mensagem; set => Set(ref _mensagem, value); } string _mensagem;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "emitente")]
    public partial class emitente : EntidadeBase
    {
        /// <summary>
        /// Type of ConfiguracaoOperador.EmitenteLogado, whose change raises OperadorAlterado.
        /// nfEmitente rows reach this entity through an optional reference.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public bool? idnBaixa { get => _idnBaixa; set => Set(ref _idnBaixa, value); } bool? _idnBaixa;
        [EdmScalarProperty] public string razaosocial { get => _razaosocial; set => Set(ref _razaosocial, value); } string _razaosocial;
        [EdmScalarProperty] public string fantasia { get => _fantasia; set => Set(ref _fantasia, value); } string _fantasia;
        [EdmScalarProperty] public string cnpj { get => _cnpj; set => Set(ref _cnpj, value); } string _cnpj;
        /// <summary>
        /// Feeds dscRegimeTributario below, where 1, 2 and 3 map to fixed texts and null or any
        /// other number gives "". That property is not mapped, so it works in memory but cannot be
        /// used inside a LINQ to Entities query.
        /// </summary>
        [EdmScalarProperty] public int? codigoregimetributario { get => _codigoregimetributario; set => Set(ref _codigoregimetributario, value); } int? _codigoregimetributario;
        [EdmScalarProperty] public bool? idnUtilizarLayoutNacional { get => _idnUtilizarLayoutNacional; set => Set(ref _idnUtilizarLayoutNacional, value); } bool? _idnUtilizarLayoutNacional;
        [EdmScalarProperty] public string indVersaoAbrasfACBr { get => _indVersaoAbrasfACBr; set => Set(ref _indVersaoAbrasfACBr, value); } string _indVersaoAbrasfACBr;
        [EdmScalarProperty] public string padraoNFSe { get => _padraoNFSe; set => Set(ref _padraoNFSe, value); } string _padraoNFSe;
        // descrição do código de regime tributário (CRT)
        public string dscRegimeTributario => codigoregimetributario == 1 ? "Simples Nacional" : codigoregimetributario == 2 ? "Simples Nacional - Excesso de Sublimite" : codigoregimetributario == 3 ? "Regime Normal" : "";
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "EnvioDadosContador")]
    public partial class EnvioDadosContador : EntidadeBase
    {
        /// <summary>
        /// Parent end of FK_EnvioDadosContadorStatus_EnvioDadosContador. No collection of status
        /// rows is exposed here, so they are reached by querying EnvioDadosContadorStatus.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idEmitente { get => _idEmitente; set => Set(ref _idEmitente, value); } int _idEmitente;
        [EdmScalarProperty(IsNullable = false)] public int diaMes { get => _diaMes; set => Set(ref _diaMes, value); } int _diaMes;
        [EdmScalarProperty] public bool? idnBaixado { get => _idnBaixado; set => Set(ref _idnBaixado, value); } bool? _idnBaixado;
        [EdmScalarProperty] public string enderecoEmailPrincipal { get => _enderecoEmailPrincipal; set => Set(ref _enderecoEmailPrincipal, value); } string _enderecoEmailPrincipal;
        [EdmScalarProperty] public string emailsAdicionais { get => _emailsAdicionais; set => Set(ref _emailsAdicionais, value); } string _emailsAdicionais;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "EnvioDadosContadorStatus")]
    public partial class EnvioDadosContadorStatus : EntidadeBase
    {
        /// <summary>
        /// Each status row belongs to exactly one EnvioDadosContador (the One end), alongside the
        /// required idEnvioDadosContador. dataEnvio and both idn flags are required.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idEnvioDadosContador { get => _idEnvioDadosContador; set => Set(ref _idEnvioDadosContador, value); } int _idEnvioDadosContador;
        [EdmScalarProperty(IsNullable = false)] public DateTime dataEnvio { get => _dataEnvio; set => Set(ref _dataEnvio, value); } DateTime _dataEnvio;
        [EdmScalarProperty(IsNullable = false)] public bool idnEmailEnviado { get => _idnEmailEnviado; set => Set(ref _idnEmailEnviado, value); } bool _idnEmailEnviado;
        [EdmScalarProperty(IsNullable = false)] public bool idnErroStatus { get => _idnErroStatus; set => Set(ref _idnErroStatus, value); } bool _idnErroStatus;
        [EdmScalarProperty] public string idnMensagemStatus { get => _idnMensagemStatus; set => Set(ref _idnMensagemStatus, value); } string _idnMensagemStatus;
        [EdmScalarProperty] public string mesAnoEnviado { get => _mesAnoEnviado; set => Set(ref _mesAnoEnviado, value); } string _mesAnoEnviado;
        /// <summary>
        /// Lazy-loaded through EnvioDadosContadorReference while the context is open. Setting it
        /// replaces the related parent.
        /// </summary>
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_EnvioDadosContadorStatus_EnvioDadosContador", "EnvioDadosContador")] public EnvioDadosContador EnvioDadosContador { get => EnvioDadosContadorReference.Value; set => EnvioDadosContadorReference.Value = value; }
        public EntityReference<EnvioDadosContador> EnvioDadosContadorReference => Ref<EnvioDadosContador>("FK_EnvioDadosContadorStatus_EnvioDadosContador", "EnvioDadosContador");
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "FaturaParcela")]
    public partial class FaturaParcela : EntidadeBase
    {
        /// <summary>
        /// Every column except the key is optional. idCaixa and idLoteCartao are plain ints with no
        /// mapped relationship to Caixa or LoteCartao.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? idFilial { get => _idFilial; set => Set(ref _idFilial, value); } int? _idFilial;
        [EdmScalarProperty] public DateTime? dataVencimento { get => _dataVencimento; set => Set(ref _dataVencimento, value); } DateTime? _dataVencimento;
        [EdmScalarProperty] public decimal? valor { get => _valor; set => Set(ref _valor, value); } decimal? _valor;
        [EdmScalarProperty] public bool? idnLiquidacaoAgendada { get => _idnLiquidacaoAgendada; set => Set(ref _idnLiquidacaoAgendada, value); } bool? _idnLiquidacaoAgendada;
        [EdmScalarProperty] public DateTime? dataLiquidacao { get => _dataLiquidacao; set => Set(ref _dataLiquidacao, value); } DateTime? _dataLiquidacao;
        [EdmScalarProperty] public decimal? valorLiquidado { get => _valorLiquidado; set => Set(ref _valorLiquidado, value); } decimal? _valorLiquidado;
        [EdmScalarProperty] public int? idCaixa { get => _idCaixa; set => Set(ref _idCaixa, value); } int? _idCaixa;
        [EdmScalarProperty] public bool? idnCartao { get => _idnCartao; set => Set(ref _idnCartao, value); } bool? _idnCartao;
        [EdmScalarProperty] public int? idLoteCartao { get => _idLoteCartao; set => Set(ref _idLoteCartao, value); } int? _idLoteCartao;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "liberacao")]
    public partial class liberacao : EntidadeBase
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string liberacao1 { get => _liberacao1; set => Set(ref _liberacao1, value); } string _liberacao1;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "liberacaoMaquinas")]
    public partial class liberacaoMaquinas : EntidadeBase
    {
        /// <summary>
        /// dataUltimoAcesso is nullable, so a row may exist with no recorded access.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string serialNumber { get => _serialNumber; set => Set(ref _serialNumber, value); } string _serialNumber;
        [EdmScalarProperty] public string nomeComputador { get => _nomeComputador; set => Set(ref _nomeComputador, value); } string _nomeComputador;
        [EdmScalarProperty] public DateTime? dataUltimoAcesso { get => _dataUltimoAcesso; set => Set(ref _dataUltimoAcesso, value); } DateTime? _dataUltimoAcesso;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "LogModoDebug")]
    public partial class LogModoDebug : EntidadeBase
    {
        /// <summary>
        /// The long, int and double measurements are required and always hold a value, zero if
        /// never set. Only idOperador and telasAbertas may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public DateTime dataHora { get => _dataHora; set => Set(ref _dataHora, value); } DateTime _dataHora;
        [EdmScalarProperty] public int? idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int? _idOperador;
        [EdmScalarProperty(IsNullable = false)] public long allocatedMemory { get => _allocatedMemory; set => Set(ref _allocatedMemory, value); } long _allocatedMemory;
        [EdmScalarProperty(IsNullable = false)] public long virtualMemory { get => _virtualMemory; set => Set(ref _virtualMemory, value); } long _virtualMemory;
        [EdmScalarProperty(IsNullable = false)] public long physicalMemory { get => _physicalMemory; set => Set(ref _physicalMemory, value); } long _physicalMemory;
        [EdmScalarProperty(IsNullable = false)] public long totalProcessorTime { get => _totalProcessorTime; set => Set(ref _totalProcessorTime, value); } long _totalProcessorTime;
        [EdmScalarProperty(IsNullable = false)] public int gdiCount { get => _gdiCount; set => Set(ref _gdiCount, value); } int _gdiCount;
        [EdmScalarProperty(IsNullable = false)] public int userCount { get => _userCount; set => Set(ref _userCount, value); } int _userCount;
        [EdmScalarProperty(IsNullable = false)] public double cpuUsage { get => _cpuUsage; set => Set(ref _cpuUsage, value); } double _cpuUsage;
        [EdmScalarProperty] public string telasAbertas { get => _telasAbertas; set => Set(ref _telasAbertas, value); } string _telasAbertas;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "LoteCartao")]
    public partial class LoteCartao : EntidadeBase
    {
        /// <summary>
        /// Every column is required. FaturaParcela rows may refer to a lot through their optional
        /// idLoteCartao.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idFilial { get => _idFilial; set => Set(ref _idFilial, value); } int _idFilial;
        [EdmScalarProperty(IsNullable = false)] public DateTime dataRecebimento { get => _dataRecebimento; set => Set(ref _dataRecebimento, value); } DateTime _dataRecebimento;
        [EdmScalarProperty(IsNullable = false)] public DateTime dataGeracao { get => _dataGeracao; set => Set(ref _dataGeracao, value); } DateTime _dataGeracao;
        [EdmScalarProperty(IsNullable = false)] public int quantidadeParcelas { get => _quantidadeParcelas; set => Set(ref _quantidadeParcelas, value); } int _quantidadeParcelas;
        [EdmScalarProperty(IsNullable = false)] public decimal valorTotal { get => _valorTotal; set => Set(ref _valorTotal, value); } decimal _valorTotal;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "MDeConsultaNFe")]
    public partial class MDeConsultaNFe : EntidadeBase
    {
        /// <summary>
        /// tpAmb is a required int. MDeNotas rows refer to these rows through their required
        /// idMDeConsulta, with no mapped relationship.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int tpAmb { get => _tpAmb; set => Set(ref _tpAmb, value); } int _tpAmb;
        [EdmScalarProperty] public bool? idnNovoWS { get => _idnNovoWS; set => Set(ref _idnNovoWS, value); } bool? _idnNovoWS;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "MDeNotas")]
    public partial class MDeNotas : EntidadeBase
    {
        /// <summary>
        /// idMDeConsulta, idEmitente, both situação ints and the idn flag are required. Only
        /// dataEmissao is optional.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idMDeConsulta { get => _idMDeConsulta; set => Set(ref _idMDeConsulta, value); } int _idMDeConsulta;
        [EdmScalarProperty(IsNullable = false)] public int idEmitente { get => _idEmitente; set => Set(ref _idEmitente, value); } int _idEmitente;
        [EdmScalarProperty] public DateTime? dataEmissao { get => _dataEmissao; set => Set(ref _dataEmissao, value); } DateTime? _dataEmissao;
        [EdmScalarProperty(IsNullable = false)] public int situacaoManifestacao { get => _situacaoManifestacao; set => Set(ref _situacaoManifestacao, value); } int _situacaoManifestacao;
        [EdmScalarProperty(IsNullable = false)] public int situacaoNFe { get => _situacaoNFe; set => Set(ref _situacaoNFe, value); } int _situacaoNFe;
        [EdmScalarProperty(IsNullable = false)] public bool idnTransportadoraOuTerceiros { get => _idnTransportadoraOuTerceiros; set => Set(ref _idnTransportadoraOuTerceiros, value); } bool _idnTransportadoraOuTerceiros;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "Menu")]
    public partial class Menu : EntidadeBase
    {
        /// <summary>
        /// idnPadrao is required. MenuItens rows carry a required idMenu with no relationship
        /// mapped to this entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string descricao { get => _descricao; set => Set(ref _descricao, value); } string _descricao;
        [EdmScalarProperty(IsNullable = false)] public bool idnPadrao { get => _idnPadrao; set => Set(ref _idnPadrao, value); } bool _idnPadrao;
        [EdmScalarProperty] public bool? idnUtilizaNavBar { get => _idnUtilizaNavBar; set => Set(ref _idnUtilizaNavBar, value); } bool? _idnUtilizaNavBar;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "Telas")]
    public partial class Telas : EntidadeBase
    {
        /// <summary>
        /// End of two relationships: an optional target for MenuItens and a required one for
        /// OperadorRestricao. Only the MenuItens side is exposed here as a collection.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string controle { get => _controle; set => Set(ref _controle, value); } string _controle;
        [EdmScalarProperty] public string descricao { get => _descricao; set => Set(ref _descricao, value); } string _descricao;
        [EdmScalarProperty] public string teclaAtalho1 { get => _teclaAtalho1; set => Set(ref _teclaAtalho1, value); } string _teclaAtalho1;
        [EdmScalarProperty] public string teclaAtalho2 { get => _teclaAtalho2; set => Set(ref _teclaAtalho2, value); } string _teclaAtalho2;
        [EdmScalarProperty] public bool? idnPermiteAbrirVarias { get => _idnPermiteAbrirVarias; set => Set(ref _idnPermiteAbrirVarias, value); } bool? _idnPermiteAbrirVarias;
        [EdmScalarProperty] public int? qtdVezesAberta { get => _qtdVezesAberta; set => Set(ref _qtdVezesAberta, value); } int? _qtdVezesAberta;
        [EdmScalarProperty] public DateTime? dataUltimaAbertura { get => _dataUltimaAbertura; set => Set(ref _dataUltimaAbertura, value); } DateTime? _dataUltimaAbertura;
        /// <summary>
        /// Returns the collection tracked by the context. Enumerating it lazy-loads the items on
        /// first use, and adding a MenuItens to it relates that item to this Telas.
        /// </summary>
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_MenuItens_Telas", "MenuItens")] public EntityCollection<MenuItens> MenuItens => Col<MenuItens>("FK_MenuItens_Telas", "MenuItens");
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "MenuItens")]
    public partial class MenuItens : EntidadeBase
    {
        /// <summary>
        /// idMenuItemPai is a nullable int with no relationship mapped. idMenu and ordem are
        /// required.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idMenu { get => _idMenu; set => Set(ref _idMenu, value); } int _idMenu;
        [EdmScalarProperty] public int? idMenuItemPai { get => _idMenuItemPai; set => Set(ref _idMenuItemPai, value); } int? _idMenuItemPai;
        [EdmScalarProperty] public int? idTela { get => _idTela; set => Set(ref _idTela, value); } int? _idTela;
        [EdmScalarProperty] public string descricao { get => _descricao; set => Set(ref _descricao, value); } string _descricao;
        [EdmScalarProperty] public string imagem { get => _imagem; set => Set(ref _imagem, value); } string _imagem;
        [EdmScalarProperty(IsNullable = false)] public int ordem { get => _ordem; set => Set(ref _ordem, value); } int _ordem;
        [EdmScalarProperty] public bool? idnVisivel { get => _idnVisivel; set => Set(ref _idnVisivel, value); } bool? _idnVisivel;
        /// <summary>
        /// Zero-or-one end, so Telas is null when no Telas row is related. Setting it assigns the
        /// relationship through TelasReference.
        /// </summary>
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_MenuItens_Telas", "Telas")] public Telas Telas { get => TelasReference.Value; set => TelasReference.Value = value; }
        public EntityReference<Telas> TelasReference => Ref<Telas>("FK_MenuItens_Telas", "Telas");
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "nfEmitente")]
    public partial class nfEmitente : EntidadeBase
    {
        /// <summary>
        /// Links to emitente and cidade through two references and is itself referenced by
        /// notafiscal. All three ends are zero-or-one, so each of these navigation properties may
        /// be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? idEmitente { get => _idEmitente; set => Set(ref _idEmitente, value); } int? _idEmitente;
        [EdmScalarProperty] public int? idCidade { get => _idCidade; set => Set(ref _idCidade, value); } int? _idCidade;
        [EdmScalarProperty] public string cnpj { get => _cnpj; set => Set(ref _cnpj, value); } string _cnpj;
        /// <summary>
        /// The getter lazy-loads on first read while the context is open. Setting it replaces the
        /// related emitente.
        /// </summary>
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_nfEmitente_emitente", "emitente")] public emitente emitente { get => emitenteReference.Value; set => emitenteReference.Value = value; }
        public EntityReference<emitente> emitenteReference => Ref<emitente>("FK_nfEmitente_emitente", "emitente");
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_nfEmitente_cidade", "cidade")] public cidade cidade { get => cidadeReference.Value; set => cidadeReference.Value = value; }
        public EntityReference<cidade> cidadeReference => Ref<cidade>("FK_nfEmitente_cidade", "cidade");
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "notafiscal")]
    public partial class notafiscal : EntidadeBase
    {
        /// <summary>
        /// Besides the key, only idOperador, idnEmiteNF and idnEmiteCte are required. The other
        /// idnEmite flags and the remaining columns are nullable.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int _idOperador;
        [EdmScalarProperty] public int? idNfEmitente { get => _idNfEmitente; set => Set(ref _idNfEmitente, value); } int? _idNfEmitente;
        [EdmScalarProperty(IsNullable = false)] public bool idnEmiteNF { get => _idnEmiteNF; set => Set(ref _idnEmiteNF, value); } bool _idnEmiteNF;
        [EdmScalarProperty(IsNullable = false)] public bool idnEmiteCte { get => _idnEmiteCte; set => Set(ref _idnEmiteCte, value); } bool _idnEmiteCte;
        [EdmScalarProperty] public bool? idnEmiteNFCe { get => _idnEmiteNFCe; set => Set(ref _idnEmiteNFCe, value); } bool? _idnEmiteNFCe;
        [EdmScalarProperty] public bool? idnEmiteCTeOS { get => _idnEmiteCTeOS; set => Set(ref _idnEmiteCTeOS, value); } bool? _idnEmiteCTeOS;
        [EdmScalarProperty] public bool? idnEmiteMDFe { get => _idnEmiteMDFe; set => Set(ref _idnEmiteMDFe, value); } bool? _idnEmiteMDFe;
        [EdmScalarProperty] public bool? idnEmiteNFSe { get => _idnEmiteNFSe; set => Set(ref _idnEmiteNFSe, value); } bool? _idnEmiteNFSe;
        [EdmScalarProperty] public bool? idnImpresso { get => _idnImpresso; set => Set(ref _idnImpresso, value); } bool? _idnImpresso;
        [EdmScalarProperty] public bool? idnEmail { get => _idnEmail; set => Set(ref _idnEmail, value); } bool? _idnEmail;
        [EdmScalarProperty] public bool? idnDocumentoEmitido { get => _idnDocumentoEmitido; set => Set(ref _idnDocumentoEmitido, value); } bool? _idnDocumentoEmitido;
        [EdmScalarProperty] public int? nfeCstat { get => _nfeCstat; set => Set(ref _nfeCstat, value); } int? _nfeCstat;
        [EdmScalarProperty] public int? nfeTpAmb { get => _nfeTpAmb; set => Set(ref _nfeTpAmb, value); } int? _nfeTpAmb;
        [EdmScalarProperty] public string NFSePadrao { get => _NFSePadrao; set => Set(ref _NFSePadrao, value); } string _NFSePadrao;
        [EdmScalarProperty] public string NFSeLink { get => _NFSeLink; set => Set(ref _NFSeLink, value); } string _NFSeLink;
        [EdmScalarProperty] public DateTime? dataEmissao { get => _dataEmissao; set => Set(ref _dataEmissao, value); } DateTime? _dataEmissao;
        [EdmScalarProperty] public DateTime? dataAtualizacaoStatusNota { get => _dataAtualizacaoStatusNota; set => Set(ref _dataAtualizacaoStatusNota, value); } DateTime? _dataAtualizacaoStatusNota;
        [EdmScalarProperty] public string nomeComputadorEmissao { get => _nomeComputadorEmissao; set => Set(ref _nomeComputadorEmissao, value); } string _nomeComputadorEmissao;
        [EdmScalarProperty] public string terminalServerSessionName { get => _terminalServerSessionName; set => Set(ref _terminalServerSessionName, value); } string _terminalServerSessionName;
        [EdmScalarProperty] public string serie { get => _serie; set => Set(ref _serie, value); } string _serie;
        [EdmScalarProperty] public int? numero { get => _numero; set => Set(ref _numero, value); } int? _numero;
        [EdmScalarProperty] public int? codigoNumericoChave { get => _codigoNumericoChave; set => Set(ref _codigoNumericoChave, value); } int? _codigoNumericoChave;
        [EdmScalarProperty] public int? tpEmis { get => _tpEmis; set => Set(ref _tpEmis, value); } int? _tpEmis;
        [EdmScalarProperty] public int? dvChave { get => _dvChave; set => Set(ref _dvChave, value); } int? _dvChave;
        /// <summary>
        /// Optional: a notafiscal may have no nfEmitente, and reading this property then yields
        /// null.
        /// </summary>
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_notafiscal_nfEmitente", "nfEmitente")] public nfEmitente nfEmitente { get => nfEmitenteReference.Value; set => nfEmitenteReference.Value = value; }
        public EntityReference<nfEmitente> nfEmitenteReference => Ref<nfEmitente>("FK_notafiscal_nfEmitente", "nfEmitente");
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "Operador")]
    public partial class Operador : EntidadeBase
    {
        /// <summary>
        /// Type of ConfiguracaoOperador.OperadorLogado, whose id drives the cash-register and
        /// configuration lookups there. Every column except the key is optional, the idn flags
        /// included.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string login { get => _login; set => Set(ref _login, value); } string _login;
        [EdmScalarProperty] public string senha { get => _senha; set => Set(ref _senha, value); } string _senha;
        [EdmScalarProperty] public string nome { get => _nome; set => Set(ref _nome, value); } string _nome;
        [EdmScalarProperty] public string apelido { get => _apelido; set => Set(ref _apelido, value); } string _apelido;
        [EdmScalarProperty] public int? idEmitente { get => _idEmitente; set => Set(ref _idEmitente, value); } int? _idEmitente;
        [EdmScalarProperty] public int? idGrupoOperador { get => _idGrupoOperador; set => Set(ref _idGrupoOperador, value); } int? _idGrupoOperador;
        [EdmScalarProperty] public bool? idnBaixa { get => _idnBaixa; set => Set(ref _idnBaixa, value); } bool? _idnBaixa;
        [EdmScalarProperty] public bool? idnAdministrador { get => _idnAdministrador; set => Set(ref _idnAdministrador, value); } bool? _idnAdministrador;
        [EdmScalarProperty] public bool? idnOperadorCaixa { get => _idnOperadorCaixa; set => Set(ref _idnOperadorCaixa, value); } bool? _idnOperadorCaixa;
        [EdmScalarProperty] public bool? idnPermiteAnalisarAutorizacoesSupervisionadas { get => _idnPermiteAnalisarAutorizacoesSupervisionadas; set => Set(ref _idnPermiteAnalisarAutorizacoesSupervisionadas, value); } bool? _idnPermiteAnalisarAutorizacoesSupervisionadas;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "OperadorConfiguracoes")]
    public partial class OperadorConfiguracoes : EntidadeBase
    {
        /// <summary>
        /// Looked up by the required idOperador in atualizaOperadorConfiguracao, which takes the
        /// first match.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int _idOperador;
        /// <summary>
        /// ConfiguracaoOperador.idnNaoExibirPainelAtividadesOperador reads null as false, unless a
        /// value was set there during this run.
        /// </summary>
        [EdmScalarProperty] public bool? idnNaoExibirPainelAtividadesOperador { get => _idnNaoExibirPainelAtividadesOperador; set => Set(ref _idnNaoExibirPainelAtividadesOperador, value); } bool? _idnNaoExibirPainelAtividadesOperador;
        [EdmScalarProperty] public bool? idnImprimirTickePreVendaAppAutomaticamente { get => _idnImprimirTickePreVendaAppAutomaticamente; set => Set(ref _idnImprimirTickePreVendaAppAutomaticamente, value); } bool? _idnImprimirTickePreVendaAppAutomaticamente;
        [EdmScalarProperty] public bool? idnExibeAniversariantesInicializacao { get => _idnExibeAniversariantesInicializacao; set => Set(ref _idnExibeAniversariantesInicializacao, value); } bool? _idnExibeAniversariantesInicializacao;
        [EdmScalarProperty] public string temaSistema { get => _temaSistema; set => Set(ref _temaSistema, value); } string _temaSistema;
        [EdmScalarProperty] public int? tamanhoFonteAba { get => _tamanhoFonteAba; set => Set(ref _tamanhoFonteAba, value); } int? _tamanhoFonteAba;
        [EdmScalarProperty] public string corTextoAba { get => _corTextoAba; set => Set(ref _corTextoAba, value); } string _corTextoAba;
        [EdmScalarProperty] public string corFundoAba { get => _corFundoAba; set => Set(ref _corFundoAba, value); } string _corFundoAba;
        [EdmScalarProperty] public string indMetodoImpressao { get => _indMetodoImpressao; set => Set(ref _indMetodoImpressao, value); } string _indMetodoImpressao;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "OperadorRestricao")]
    public partial class OperadorRestricao : EntidadeBase
    {
        /// <summary>
        /// Telas is the One end of FK_OperadorRestricao_Telas next to the required idTela, while
        /// idOperador and idGrupoOperador are both optional ints.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idTela { get => _idTela; set => Set(ref _idTela, value); } int _idTela;
        [EdmScalarProperty] public int? idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int? _idOperador;
        [EdmScalarProperty] public int? idGrupoOperador { get => _idGrupoOperador; set => Set(ref _idGrupoOperador, value); } int? _idGrupoOperador;
        [EdmScalarProperty] public bool? idnBloquearAcesso { get => _idnBloquearAcesso; set => Set(ref _idnBloquearAcesso, value); } bool? _idnBloquearAcesso;
        [EdmRelationshipNavigationProperty("VallaRelOnlineModel", "FK_OperadorRestricao_Telas", "Telas")] public Telas Telas { get => TelasReference.Value; set => TelasReference.Value = value; }
        public EntityReference<Telas> TelasReference => Ref<Telas>("FK_OperadorRestricao_Telas", "Telas");
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "OrdemServicoEdicao")]
    public partial class OrdemServicoEdicao : EntidadeBase
    {
        /// <summary>
        /// Only a key and a required idOperador.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int _idOperador;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "parceiro")]
    public partial class parceiro : EntidadeBase
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public DateTime? dataNascimento { get => _dataNascimento; set => Set(ref _dataNascimento, value); } DateTime? _dataNascimento;
        [EdmScalarProperty] public bool? idnBaixado { get => _idnBaixado; set => Set(ref _idnBaixado, value); } bool? _idnBaixado;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "pedido")]
    public partial class pedido : EntidadeBase
    {
        /// <summary>
        /// Every column except the key is optional, the idn flags included, so null, false and true
        /// must be told apart when filtering.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string plataforma { get => _plataforma; set => Set(ref _plataforma, value); } string _plataforma;
        [EdmScalarProperty] public DateTime? dataPedido { get => _dataPedido; set => Set(ref _dataPedido, value); } DateTime? _dataPedido;
        [EdmScalarProperty] public bool? idnSincronizadoApp { get => _idnSincronizadoApp; set => Set(ref _idnSincronizadoApp, value); } bool? _idnSincronizadoApp;
        [EdmScalarProperty] public bool? idnPreVendaComanda { get => _idnPreVendaComanda; set => Set(ref _idnPreVendaComanda, value); } bool? _idnPreVendaComanda;
        [EdmScalarProperty] public bool? idnPedidoDelivery { get => _idnPedidoDelivery; set => Set(ref _idnPedidoDelivery, value); } bool? _idnPedidoDelivery;
        [EdmScalarProperty] public bool? idnAvisoExibido { get => _idnAvisoExibido; set => Set(ref _idnAvisoExibido, value); } bool? _idnAvisoExibido;
        [EdmScalarProperty] public bool? idnCancelado { get => _idnCancelado; set => Set(ref _idnCancelado, value); } bool? _idnCancelado;
        [EdmScalarProperty] public bool? idnFaturado { get => _idnFaturado; set => Set(ref _idnFaturado, value); } bool? _idnFaturado;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "pedidoProduto")]
    public partial class pedidoProduto : EntidadeBase
    {
        /// <summary>
        /// idPedido is required. quantidade is an optional decimal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idPedido { get => _idPedido; set => Set(ref _idPedido, value); } int _idPedido;
        [EdmScalarProperty] public int? idProdutoGrupo { get => _idProdutoGrupo; set => Set(ref _idProdutoGrupo, value); } int? _idProdutoGrupo;
        [EdmScalarProperty] public string descricao { get => _descricao; set => Set(ref _descricao, value); } string _descricao;
        [EdmScalarProperty] public decimal? quantidade { get => _quantidade; set => Set(ref _quantidade, value); } decimal? _quantidade;
        [EdmScalarProperty] public bool? idnIncluidoApp { get => _idnIncluidoApp; set => Set(ref _idnIncluidoApp, value); } bool? _idnIncluidoApp;
        [EdmScalarProperty] public bool? idnImpresso { get => _idnImpresso; set => Set(ref _idnImpresso, value); } bool? _idnImpresso;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "ProdutoEstoque")]
    public partial class ProdutoEstoque : EntidadeBase
    {
        /// <summary>
        /// quantidade is required and quantidadeMinima is optional. idProduto and idFilial are
        /// required ints with no mapped relationship.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idProduto { get => _idProduto; set => Set(ref _idProduto, value); } int _idProduto;
        [EdmScalarProperty(IsNullable = false)] public int idFilial { get => _idFilial; set => Set(ref _idFilial, value); } int _idFilial;
        [EdmScalarProperty(IsNullable = false)] public decimal quantidade { get => _quantidade; set => Set(ref _quantidade, value); } decimal _quantidade;
        [EdmScalarProperty] public decimal? quantidadeMinima { get => _quantidadeMinima; set => Set(ref _quantidadeMinima, value); } decimal? _quantidadeMinima;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "ProdutoEstoqueMinimoAviso")]
    public partial class ProdutoEstoqueMinimoAviso : EntidadeBase
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idFilial { get => _idFilial; set => Set(ref _idFilial, value); } int _idFilial;
        [EdmScalarProperty(IsNullable = false)] public bool idnAvisoInativo { get => _idnAvisoInativo; set => Set(ref _idnAvisoInativo, value); } bool _idnAvisoInativo;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "ProdutoEstoqueMovimento")]
    public partial class ProdutoEstoqueMovimento : EntidadeBase
    {
        /// <summary>
        /// Same required idProduto, idFilial and quantidade as ProdutoEstoque, plus a required
        /// idnProcessado flag.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idProduto { get => _idProduto; set => Set(ref _idProduto, value); } int _idProduto;
        [EdmScalarProperty(IsNullable = false)] public int idFilial { get => _idFilial; set => Set(ref _idFilial, value); } int _idFilial;
        [EdmScalarProperty(IsNullable = false)] public decimal quantidade { get => _quantidade; set => Set(ref _quantidade, value); } decimal _quantidade;
        [EdmScalarProperty(IsNullable = false)] public bool idnProcessado { get => _idnProcessado; set => Set(ref _idnProcessado, value); } bool _idnProcessado;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "ProdutoGrupoImpressora")]
    public partial class ProdutoGrupoImpressora : EntidadeBase
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idProdutoGrupo { get => _idProdutoGrupo; set => Set(ref _idProdutoGrupo, value); } int _idProdutoGrupo;
        [EdmScalarProperty] public string nomeImpressora { get => _nomeImpressora; set => Set(ref _nomeImpressora, value); } string _nomeImpressora;
        [EdmScalarProperty] public bool? idnPreVenda { get => _idnPreVenda; set => Set(ref _idnPreVenda, value); } bool? _idnPreVenda;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "RegistroAtividades")]
    public partial class RegistroAtividades : EntidadeBase
    {
        /// <summary>
        /// idOperador and dataHora are required. AddToRegistroAtividades adds new rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty(IsNullable = false)] public int idOperador { get => _idOperador; set => Set(ref _idOperador, value); } int _idOperador;
        [EdmScalarProperty] public string dscOperador { get => _dscOperador; set => Set(ref _dscOperador, value); } string _dscOperador;
        [EdmScalarProperty] public int? idFilial { get => _idFilial; set => Set(ref _idFilial, value); } int? _idFilial;
        [EdmScalarProperty] public int? tipoRegistroAtividade { get => _tipoRegistroAtividade; set => Set(ref _tipoRegistroAtividade, value); } int? _tipoRegistroAtividade;
        [EdmScalarProperty(IsNullable = false)] public DateTime dataHora { get => _dataHora; set => Set(ref _dataHora, value); } DateTime _dataHora;
        [EdmScalarProperty] public string descricaoAbreviada { get => _descricaoAbreviada; set => Set(ref _descricaoAbreviada, value); } string _descricaoAbreviada;
        [EdmScalarProperty] public string observacao { get => _observacao; set => Set(ref _observacao, value); } string _observacao;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "selecao")]
    public partial class selecao : EntidadeBase
    {
        /// <summary>
        /// Every column except the key is an optional string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public string tabela { get => _tabela; set => Set(ref _tabela, value); } string _tabela;
        [EdmScalarProperty] public string nomeTela { get => _nomeTela; set => Set(ref _nomeTela, value); } string _nomeTela;
        [EdmScalarProperty] public string camposListar { get => _camposListar; set => Set(ref _camposListar, value); } string _camposListar;
        [EdmScalarProperty] public string campoChave { get => _campoChave; set => Set(ref _campoChave, value); } string _campoChave;
        [EdmScalarProperty] public string joins { get => _joins; set => Set(ref _joins, value); } string _joins;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "ViagemReserva")]
    public partial class ViagemReserva : EntidadeBase
    {
        /// <summary>
        /// idOperadorVendedor, dataVencimento and both idn flags are optional.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? idOperadorVendedor { get => _idOperadorVendedor; set => Set(ref _idOperadorVendedor, value); } int? _idOperadorVendedor;
        [EdmScalarProperty] public DateTime? dataVencimento { get => _dataVencimento; set => Set(ref _dataVencimento, value); } DateTime? _dataVencimento;
        [EdmScalarProperty] public bool? idnConfirmada { get => _idnConfirmada; set => Set(ref _idnConfirmada, value); } bool? _idnConfirmada;
        [EdmScalarProperty] public bool? idnCancelada { get => _idnCancelada; set => Set(ref _idnCancelada, value); } bool? _idnCancelada;
    }

    [EdmEntityType(NamespaceName = "VallaRelOnlineModel", Name = "versao")]
    public partial class versao : EntidadeBase
    {
        /// <summary>
        /// Three optional ints besides the key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] public int id { get => _id; set => Set(ref _id, value); } int _id;
        [EdmScalarProperty] public int? versaoAtualizacao { get => _versaoAtualizacao; set => Set(ref _versaoAtualizacao, value); } int? _versaoAtualizacao;
        [EdmScalarProperty] public int? revisao { get => _revisao; set => Set(ref _revisao, value); } int? _revisao;
        [EdmScalarProperty] public int? versao1 { get => _versao1; set => Set(ref _versao1, value); } int? _versao1;
    }
}
