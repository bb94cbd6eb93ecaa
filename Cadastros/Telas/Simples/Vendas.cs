/*
 * Sales screens for conditional sales, orders and delivery monitoring; each is a TelaSimples user
 * control that holds only its caption.
 */
namespace Cadastros
{
    public class ucCondicional : TelaSimples { public ucCondicional() : base("Condicional") { } }
    public class ucConsCondicional : TelaSimples { public ucConsCondicional() : base("Consulta de Condicionais") { } }
    public class ucConsPedido : TelaSimples { public ucConsPedido() : base("Consulta de Pedidos") { } }
    public class ucMonitoramentoPedidosDelivery : TelaSimples { public ucMonitoramentoPedidosDelivery() : base("Monitoramento de Pedidos Delivery") { } }
}
