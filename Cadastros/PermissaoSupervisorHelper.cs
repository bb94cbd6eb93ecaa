namespace Cadastros
{
    public static class PermissaoSupervisorHelper
    {
        // Nada a preparar: as liberações por supervisor ficam na tabela AutorizacaoSupervisor.
        public static void Registrar()
        {
        }
    }
}
