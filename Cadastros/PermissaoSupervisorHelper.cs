namespace Cadastros
{
    public static class PermissaoSupervisorHelper
    {
        // Chamado uma vez no início do programa, antes da conexão com o banco. As liberações por
        // supervisor seguem pela tabela AutorizacaoSupervisor, que as telas principais consultam;
        // não há estado a preparar antes disso.
        public static void Registrar()
        {
        }
    }
}
