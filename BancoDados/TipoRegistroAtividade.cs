/*
 * Four named kinds of activity record, two of them error kinds.
 */
namespace BancoDados
{
    public enum TipoRegistroAtividade
    {
        Erro,
        EnvioDadosContador,
        clErroAplicacao,
        clerroGerarArquivosContador
    }
}
