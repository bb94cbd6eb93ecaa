/*
 * General screens that carry only a title. The windows for registrations, stock, configuration,
 * support and testing derive from FormularioSimples. User controls for billing, supervisor
 * authorization, offline release, the activity log and several consultations derive from
 * TelaSimples. Each constructor forwards a fixed caption to its base, which sets Text and the
 * size.
 */
namespace Cadastros
{
    public class FCadastros2 : FormularioSimples { public FCadastros2() : base("Gerenciar Cadastros") { } }
    public class FEstoque : FormularioSimples { public FEstoque() : base("Gerenciar Estoque") { } }
    public class FConfiguracao : FormularioSimples { public FConfiguracao() : base("Configurações Gerais") { } }
    public class FSuporte : FormularioSimples { public FSuporte() : base("Suporte") { } }
    public class FTeste : FormularioSimples { public FTeste() : base("Teste") { } }
    public class FTesteCadastro : FormularioSimples { public FTesteCadastro() : base("Teste de Cadastro") { } }

    /// <summary>
    /// FCobranca and FAguardeAutorizacaoSupervisor derive from TelaSimples, so despite the F prefix
    /// they are user controls and need a host form to appear.
    /// </summary>
    public class FCobranca : TelaSimples { public FCobranca(bool p1, string cnpj) : base("Cobrança") { } }
    public class FAguardeAutorizacaoSupervisor : TelaSimples { public FAguardeAutorizacaoSupervisor() : base("Aguardando Autorização do Supervisor") { } }
    public class ucConsLiberacoesSupervisor : TelaSimples { public ucConsLiberacoesSupervisor() : base("Consulta de Liberações do Supervisor") { } }
    public class ucLiberaOffline : TelaSimples { public ucLiberaOffline() : base("Liberação Offline") { } }
    public class ucConsRegistroAtividades : TelaSimples { public ucConsRegistroAtividades() : base("Consulta de Registro de Atividades") { } }
    public class ucConsAniversariantes : TelaSimples { public ucConsAniversariantes() : base("Consulta de Aniversariantes") { } }
    public class ucConsParceiro2 : TelaSimples { public ucConsParceiro2() : base("Consulta de Parceiros") { } }
    /// <summary>
    /// ucConsProduto and ucConsProduto4 both show the caption Consulta de Produtos.
    /// </summary>
    public class ucConsProduto : TelaSimples { public ucConsProduto() : base("Consulta de Produtos") { } }
    public class ucConsProduto4 : TelaSimples { public ucConsProduto4() : base("Consulta de Produtos") { } }
    public class ucConsEstoqueMinimo : TelaSimples { public ucConsEstoqueMinimo() : base("Consulta de Estoque Mínimo") { } }
    /// <summary>
    /// p2 defaults to null, so callers may pass only the int.
    /// </summary>
    public class ucGeracaoEtiqueta : TelaSimples { public ucGeracaoEtiqueta(int p1, object p2 = null) : base("Geração de Etiquetas") { } }
}
