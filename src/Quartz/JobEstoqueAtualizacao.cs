/*
 * Quartz job that folds every unprocessed stock movement into the balance of its product and
 * branch, creating missing balances at zero, and saves once; errors are logged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BancoDados;
using Quartz;

namespace VallaRel.Quartz
{
    // Atualização de estoque: lança nos saldos (ProdutoEstoque) as movimentações ainda não processadas,
    // por produto e filial, e marca as movimentações como processadas (uma única gravação).
    [DisallowConcurrentExecution]
    public class JobEstoqueAtualizacao : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    var pendentes = db.ProdutoEstoqueMovimento.Where(c => !c.idnProcessado).OrderBy(c => c.id).ToList();
                    if (!pendentes.Any()) return Task.CompletedTask;

                    // Grouping reads or creates each balance once and adds the group's sum:
                    // movements of +10 and -3 for one product and branch raise its balance by 7.
                    foreach (var grupo in pendentes.GroupBy(c => new { c.idProduto, c.idFilial }))
                    {
                        int idProduto = grupo.Key.idProduto, idFilial = grupo.Key.idFilial;
                        ProdutoEstoque estoque = db.ProdutoEstoque.Where(c => c.idProduto == idProduto && c.idFilial == idFilial).FirstOrDefault();
                        if (estoque == null)
                        {
                            estoque = new ProdutoEstoque { idProduto = idProduto, idFilial = idFilial, quantidade = 0 };
                            db.AddToProdutoEstoque(estoque);
                        }
                        estoque.quantidade += grupo.Sum(c => c.quantidade);
                        foreach (ProdutoEstoqueMovimento movimento in grupo) movimento.idnProcessado = true;
                    }
                    // Balances and processed flags are saved in the same call, so a failed save
                    // leaves the movements unprocessed for the next run instead of counting them
                    // twice.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Diag.LogException("JobEstoqueAtualizacao", ex);
            }
            return Task.CompletedTask;
        }
    }
}
