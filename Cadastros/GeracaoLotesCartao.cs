/*
 * ExecutarGeracao reads the pending parcels once, groups them in memory, saves one lot per group
 * and then points each parcel at its lot. TemLotesPendentes runs the same filter as a quick check
 * for whether any parcel is waiting. Both go through parcelasPendentes, so changing that filter
 * changes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BancoDados;

namespace Cadastros
{
    // Lotes de recebimento de cartão: as parcelas em cartão já vencidas e sem lote são agrupadas,
    // por filial e data de vencimento, num LoteCartao. idFilial 0 = todas as filiais.
    public class GeracaoLotesCartao
    {
        private readonly int idFilial;

        public GeracaoLotesCartao(int idFilial)
        {
            this.idFilial = idFilial;
        }

        public bool TemLotesPendentes()
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                return parcelasPendentes(dc).Any();
        }

        public void ExecutarGeracao()
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                List<FaturaParcela> parcelas = parcelasPendentes(dc).ToList();
                // Value cannot throw here because the query already excludes null due dates; a
                // null idFilial is grouped as filial 0.
                foreach (var grupo in parcelas.GroupBy(c => new { filial = c.idFilial.GetValueOrDefault(), data = c.dataVencimento.Value.Date }))
                {
                    LoteCartao lote = new LoteCartao();
                    lote.idFilial = grupo.Key.filial;
                    lote.dataRecebimento = grupo.Key.data;
                    lote.dataGeracao = DateTime.Now;
                    lote.quantidadeParcelas = grupo.Count();
                    lote.valorTotal = grupo.Sum(c => c.valor.GetValueOrDefault());
                    dc.AddToLoteCartao(lote);
                    // This first save gives the lot its database id, which the parcels need before
                    // they can reference it.
                    dc.SaveChanges();

                    foreach (FaturaParcela parcela in grupo)
                        parcela.idLoteCartao = lote.id;
                    dc.SaveChanges();
                }
            }
        }

        private IQueryable<FaturaParcela> parcelasPendentes(VallaRelOnlineEntities dc)
        {
            // The cutoff is midnight tomorrow, so everything due up to the end of today counts: a
            // parcel due at 18:00 today qualifies, one due at 00:00 tomorrow does not.
            DateTime amanha = DateTime.Today.AddDays(1);
            // The field is copied to a local so that the query captures a plain value.
            int filial = idFilial;
            return dc.FaturaParcela.Where(c => c.idnCartao == true && c.idLoteCartao == null
                && c.dataVencimento != null && c.dataVencimento < amanha
                && (filial == 0 || c.idFilial == filial));
        }
    }
}
