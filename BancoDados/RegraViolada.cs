/*
 * Pairs a component name with the message for a broken rule.
 */
namespace BancoDados
{
    public class RegraViolada
    {
        public string NomeComponente { get; set; }
        public string Mensagem { get; set; }
    }
}
