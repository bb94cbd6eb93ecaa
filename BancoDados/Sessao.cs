/*
 * Holds only a descriptive text for a session.
 */
namespace BancoDados
{
    public class Sessao
    {
        public string descricao { get; set; }
    }
}
