using System.Linq;

namespace BancoDados
{
    public static class PermissaoService
    {
        public static bool SistemaV2Ativo()
        {
            return ConfiguracoesNovo.ValorParametro<bool?>("idnSistemaPermissaoV2").GetValueOrDefault(false);
        }

        // Sistema de permissões V2 (parâmetro idnSistemaPermissaoV2): bloqueada quando há restrição com idnBloquearAcesso
        // para o operador logado ou para o grupo dele. Sem o V2 ativo, as restrições são verificadas por quem abre a tela.
        public static bool PodeAcessarTela(string controle)
        {
            Operador operador = ConfiguracaoOperador.OperadorLogado;
            if (operador == null || string.IsNullOrWhiteSpace(controle) || !SistemaV2Ativo()) return true;

            int idOperador = operador.id;
            int? idGrupo = operador.idGrupoOperador;
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                return !db.OperadorRestricao.Any(c => c.Telas.controle == controle && c.idnBloquearAcesso == true
                    && (c.idOperador == idOperador || (idGrupo != null && c.idGrupoOperador == idGrupo)));
            }
        }
    }
}
