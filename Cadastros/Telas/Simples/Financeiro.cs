/*
 * Financial screens that carry only a title. One window derives from FormularioSimples and several
 * user controls derive from TelaSimples; each passes a fixed caption, such as Liquidação de
 * Faturas, to its base constructor, which sets Text and a default size.
 */
namespace Cadastros
{
    /// <summary>
    /// As a FormularioSimples, this window opens centered on the screen at 800 by 500.
    /// </summary>
    public class FCadastrosFinanceiros : FormularioSimples { public FCadastrosFinanceiros() : base("Cadastros Financeiros") { } }

    public class ucCadFatura : TelaSimples { public ucCadFatura(bool p1, bool p2) : base("Cadastro de Fatura") { } }
    public class ucCadFaturaAVista : TelaSimples { public ucCadFaturaAVista() : base("Cadastro de Fatura à Vista") { } }
    public class ucConsFaturas : TelaSimples { public ucConsFaturas() : base("Consulta de Faturas") { } }
    public class ucFaturaLiquidacao : TelaSimples { public ucFaturaLiquidacao(int p1, object p2, bool p3) : base("Liquidação de Faturas") { } }
    public class ucConsLiquidacao : TelaSimples { public ucConsLiquidacao() : base("Consulta de Liquidações") { } }
    public class ucContasAPagar : TelaSimples { public ucContasAPagar() : base("Contas a Pagar/Receber") { } }
    public class ucConsultaMovimento : TelaSimples { public ucConsultaMovimento() : base("Consulta de Movimento") { } }
    public class ucFecharCaixa : TelaSimples { public ucFecharCaixa() : base("Fechar Caixa") { } }
}
