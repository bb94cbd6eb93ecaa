/*
 * Button display modes; Cadastro is the only value declared.
 */
namespace Cadastros
{
    public enum ModoExibicaoBotoes
    {
        Cadastro
    }
}
