/*
 * Service-order windows for registration, mechanics, machines and equipment, closing and
 * monitoring. Each is a FormularioSimples that sets only its caption, so it opens centered at 800
 * by 500 with no fields.
 */
namespace Cadastros
{
    public class FCadastrosOrdensDeServicos : FormularioSimples { public FCadastrosOrdensDeServicos() : base("Cadastros de Ordens de Serviço") { } }
    public class FOrdemServicoMecanica : FormularioSimples { public FOrdemServicoMecanica() : base("Ordem de Serviço - Mecânica de Automóveis e Caminhões") { } }
    public class FOrdemServicoMaquinasEquipamentos : FormularioSimples { public FOrdemServicoMaquinasEquipamentos() : base("Ordem de Serviço - Máquinas e Equipamentos") { } }
    public class FOrdemServicoEncerramento : FormularioSimples { public FOrdemServicoEncerramento() : base("Encerramento de Ordem de Serviço") { } }
    public class FOrdemServicoMonitoramento : FormularioSimples { public FOrdemServicoMonitoramento() : base("Monitoramento de Ordens de Serviço") { } }
}
