/*
 * Report screens for the cash bordereau, invoices, movement, payments and receipts, service orders
 * and equipment. Each is a TelaSimples user control that sets only its caption and a 640 by 400
 * size, and it needs a host form to be displayed.
 */
namespace Cadastros
{
    public class ucRelBorderoCaixa : TelaSimples { public ucRelBorderoCaixa() : base("Borderô de Caixa") { } }
    public class ucRelatorioFaturas : TelaSimples { public ucRelatorioFaturas() : base("Relatório de Faturas") { } }
    public class ucRelatorioMovimento : TelaSimples { public ucRelatorioMovimento() : base("Relatório de Movimento") { } }
    public class ucRelatorioPagamentoRecebimento : TelaSimples { public ucRelatorioPagamentoRecebimento() : base("Relatório de Pagamentos e Recebimentos") { } }
    public class ucRelatorioOrdemServico : TelaSimples { public ucRelatorioOrdemServico() : base("Relatório de Ordens de Serviço") { } }
    public class ucRelatorioEquipamentosParceiro : TelaSimples { public ucRelatorioEquipamentosParceiro() : base("Relatório de Equipamentos por Parceiro") { } }
    public class ucRelatorioEquipamentosRecebidos : TelaSimples { public ucRelatorioEquipamentosRecebidos() : base("Relatório de Equipamentos Recebidos") { } }
}
