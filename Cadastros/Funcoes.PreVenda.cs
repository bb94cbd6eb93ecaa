/*
 * Gathers the items of a pre-sale order by product group and prints them as one ticket. Items are
 * selected per group, added together for a comma-separated list of groups and printed with
 * TicketPreVenda.frx. Printing does not set idnImpresso itself; atualizaProdutosPreVendaImpressos
 * sets it in a context the caller supplies. If that call is skipped, the same items are selected
 * again on the next print.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BancoDados;

namespace Cadastros
{
    public static partial class Funcoes
    {
        // Itens do pedido no grupo de produtos que ainda não saíram em ticket (todos, na reimpressão).
        public static List<pedidoProduto> produtosComandaImprimir(int idPedido, int idProdutoGrupo, bool reimpressao, bool apenasProdutosIncluidosApp)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                var produtos = dc.pedidoProduto.Where(c => c.idPedido == idPedido && c.idProdutoGrupo == idProdutoGrupo);
                // A null flag counts as not yet printed.
                if (!reimpressao)
                    produtos = produtos.Where(c => c.idnImpresso == null || c.idnImpresso == false);
                if (apenasProdutosIncluidosApp)
                    produtos = produtos.Where(c => c.idnIncluidoApp == true);
                // Items are ordered by id for a stable ticket order; the context is disposed on
                // return, so the entities come back detached from it.
                return produtos.OrderBy(c => c.id).ToList();
            }
        }

        // Um ticket com os itens dos grupos informados ("4,7"), enviado à impressora do grupo.
        public static void imprimeTicketPreVenda(int idPedido, bool reimpressao, string idsProdutoGrupo, string nomeImpressora)
        {
            // An absent parameter reads as false, so every item of the group qualifies.
            bool apenasApp = ConfiguracoesNovo.ValorParametro<bool?>("idnImprimirAutomaticamenteApenasProdutosIncluidosAppPreVenda") ?? false;
            List<pedidoProduto> itens = new List<pedidoProduto>();
            // Empty entries are dropped, so "4,,7" or a trailing comma still work; a null list
            // yields no groups, and a non-numeric entry makes int.Parse throw.
            foreach (string id in (idsProdutoGrupo ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                itens.AddRange(produtosComandaImprimir(idPedido, int.Parse(id.Trim()), reimpressao, apenasApp));
            if (itens.Count == 0)
                return;

            pedido ped;
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                ped = dc.pedido.Where(c => c.id == idPedido).FirstOrDefault();

            Relatorio r = new Relatorio("TicketPreVenda.frx", "", "");
            r.report.SetParameterValue("idPedido", idPedido);
            // An order that is not found still prints, with the current time and an empty
            // platform.
            r.report.SetParameterValue("dataPedido", ped?.dataPedido ?? DateTime.Now);
            r.report.SetParameterValue("plataforma", ped?.plataforma ?? "");
            r.report.SetParameterValue("reimpressao", reimpressao ? "REIMPRESSÃO" : "");
            // A null quantity prints as 1, and the format drops trailing zeros: 1.000 shows as 1,
            // and 2.500 as 2.5 with the culture's separator.
            r.report.RegisterData(itens.Select(c => new { quantidade = c.quantidade.GetValueOrDefault(1).ToString("0.###"), c.descricao }).ToList(), "itens");
            r.report.SetParameterValue("Impressora", nomeImpressora);
            r.report.Prepare();
            r.report.Print();
        }

        /// <summary>
        /// The items are reloaded by id in modelo, so the flag is set on entities that this context
        /// tracks rather than on the objects passed in.
        /// </summary>
        public static void atualizaProdutosPreVendaImpressos(List<pedidoProduto> produtos, VallaRelOnlineEntities modelo, string nomeImpressora)
        {
            List<int> ids = produtos.Select(c => c.id).ToList();
            foreach (pedidoProduto item in modelo.pedidoProduto.Where(c => ids.Contains(c.id)).ToList())
                item.idnImpresso = true;
            modelo.SaveChanges();
        }
    }
}
