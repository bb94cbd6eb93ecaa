/*
 * Fiscal screens that carry only a title. Five windows derive from FormularioSimples, so they open
 * centered at 800 by 500; the rest are TelaSimples user controls sized 640 by 400. ucImportarXML
 * and ucImportarXML3 share the caption Importar XML, so the title alone does not tell them apart.
 */
namespace Cadastros
{
    public class FEmissaoNF : FormularioSimples { public FEmissaoNF(bool p1) : base("Emissão de Nota Fiscal") { } }
    public class FConsultaNFe : FormularioSimples { public FConsultaNFe() : base("Consulta de NF-e") { } }
    public class FRelatorioNotas : FormularioSimples { public FRelatorioNotas() : base("Relatório de Notas") { } }
    public class FGeracaoSintegra : FormularioSimples { public FGeracaoSintegra() : base("Geração do Sintegra") { } }
    public class FSped : FormularioSimples { public FSped() : base("SPED") { } }

    public class ucCadInutilizacao : TelaSimples { public ucCadInutilizacao() : base("Inutilização de Numeração") { } }
    public class ucConsDocumentosFiscais : TelaSimples { public ucConsDocumentosFiscais() : base("Consulta de Documentos Fiscais") { } }
    public class ucConsNotasPendentes : TelaSimples { public ucConsNotasPendentes() : base("Consulta de Notas Pendentes") { } }
    public class ucConsMDe : TelaSimples { public ucConsMDe(bool p1) : base("Manifestação do Destinatário") { } }
    public class ucImportarXML : TelaSimples { public ucImportarXML() : base("Importar XML") { } }
    public class ucImportarXML3 : TelaSimples { public ucImportarXML3() : base("Importar XML") { } }
    public class ucDadosContador : TelaSimples { public ucDadosContador() : base("Dados do Contador") { } }
    public class ucLembreteGeracaoArquivos : TelaSimples { public ucLembreteGeracaoArquivos() : base("Lembrete de Geração de Arquivos") { } }
    public class ucEmiteCF : TelaSimples { public ucEmiteCF() : base("Emissão de Cupom Fiscal") { } }
    public class ucConfiguracaoECF : TelaSimples { public ucConfiguracaoECF() : base("Configuração do ECF") { } }

    /// <summary>
    /// Both constructors produce the same titled control, because the ModoExibicaoBotoes overload
    /// chains to the parameterless one, which sets the caption.
    /// </summary>
    public class ucOperacoesCupomFiscal : TelaSimples
    {
        public ucOperacoesCupomFiscal() : base("Operações do Cupom Fiscal") { }
        public ucOperacoesCupomFiscal(ModoExibicaoBotoes modo) : this() { }
    }
}
