/*
 * A window that carries only the title "Liberação do Computador", with the base form's size and
 * centering.
 */
namespace Cadastros
{
    public class FLiberacaoMaquina : FormularioSimples
    {
        public FLiberacaoMaquina() : base("Liberação do Computador") { }
    }
}
