/*
 * Prints pre-sale tickets for recent app orders that still have unprinted products and marks those
 * products printed through Funcoes. Orders are found first; the printers flagged for pre-sale
 * decide how each order's products are split into tickets. One context serves the whole run and is
 * also passed to the marking call. Two parameters shape the run: whether a printer's product
 * groups share one ticket, and the app-only flag handed to the product lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BancoDados;

namespace Cadastros
{
    // Impressão automática dos tickets de pré-venda dos pedidos vindos do app (roda em segundo plano).
    public class ComandaImpressaoBackground
    {
        public void ProcessarComandasPendentes()
        {
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                // Today's date minus one at midnight: a run at any hour takes orders from the
                // start of yesterday onward.
                DateTime dataOntem = DateTime.Today.AddDays(-1);
                // The join gives one row per matching product; Distinct leaves each order once. A
                // null idnImpresso, idnCancelado or idnFaturado counts as false.
                List<pedido> pedidosPendentes = (from ped in modelo.pedido
                                                 join pp in modelo.pedidoProduto on ped.id equals pp.idPedido
                                                 where ped.dataPedido.HasValue && ped.dataPedido.Value >= dataOntem
                                                    && ped.idnSincronizadoApp == true
                                                    && (!ped.idnCancelado.HasValue || ped.idnCancelado == false)
                                                    && (!ped.idnFaturado.HasValue || ped.idnFaturado == false)
                                                    && (!pp.idnImpresso.HasValue || pp.idnImpresso == false)
                                                 select ped).Distinct().ToList();
                if (pedidosPendentes.Count == 0)
                    return;

                // Without any printer marked idnPreVenda nothing is printed or marked, even when
                // orders are pending.
                var impressoras = modelo.ProdutoGrupoImpressora.Where(c => c.idnPreVenda == true).ToList();
                if (impressoras.Count == 0)
                    return;

                bool mesmoTicket = ConfiguracoesNovo.ValorParametro<bool?>("idnImprimirNoMesmoTicketProdutosMesmaImpressoraPreVenda") ?? false;
                bool apenasApp = ConfiguracoesNovo.ValorParametro<bool?>("idnImprimirAutomaticamenteApenasProdutosIncluidosAppPreVenda") ?? false;

                foreach (pedido ped in pedidosPendentes)
                {
                    // no mesmo ticket: um por impressora, com os grupos ligados a ela
                    var grupos = mesmoTicket
                        ? impressoras.GroupBy(c => c.nomeImpressora).Select(g => new { impressora = g.Key, ids = g.Select(c => c.idProdutoGrupo).ToList() })
                        : impressoras.Select(c => new { impressora = c.nomeImpressora, ids = new List<int> { c.idProdutoGrupo } });

                    foreach (var grupo in grupos.ToList())
                    {
                        List<pedidoProduto> produtos = new List<pedidoProduto>();
                        foreach (int idGrupo in grupo.ids)
                            produtos.AddRange(Funcoes.produtosComandaImprimir(ped.id, idGrupo, false, apenasApp));
                        // A group set with nothing left to print for this order gets no ticket.
                        if (produtos.Count == 0)
                            continue;

                        // Group ids go comma-joined, "1,2" in the example above. Marking runs only
                        // after the print call returns, so a throwing print leaves those products
                        // unmarked.
                        Funcoes.imprimeTicketPreVenda(ped.id, false, string.Join(",", grupo.ids), grupo.impressora);
                        Funcoes.atualizaProdutosPreVendaImpressos(produtos, modelo, grupo.impressora);
                    }
                }
            }
        }
    }
}
