/*
 * A missing or inactive notice record ends the run with no event, a zero count raises none either,
 * and any error is only logged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BancoDados;
using Quartz;

namespace VallaRel.Quartz
{
    // Aviso de estoque mínimo ("idParametro" = ProdutoEstoqueMinimoAviso.id): conta os produtos da filial
    // do aviso com estoque abaixo do mínimo e avisa as telas principais.
    [DisallowConcurrentExecution]
    public class JobEstoqueAbaixoMinimo : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                // MergedJobDataMap combines the trigger's data with the job's, so the id may be
                // set on either one.
                int idParametro = context.MergedJobDataMap.GetInt("idParametro");
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    ProdutoEstoqueMinimoAviso aviso = db.ProdutoEstoqueMinimoAviso.Where(c => c.id == idParametro).FirstOrDefault();
                    if (aviso == null || aviso.idnAvisoInativo) return Task.CompletedTask;

                    int idFilial = aviso.idFilial;
                    // Rows with no minimum are left out, and the test is strict: quantity 5 with
                    // minimum 5 is not counted, quantity 4 is.
                    int quantidade = db.ProdutoEstoque.Count(c => c.idFilial == idFilial && c.quantidadeMinima != null && c.quantidade < c.quantidadeMinima);
                    if (quantidade > 0)
                        ConfiguracaoOperador.OnExibirAvisoEstoqueAbaixoMinimo(new AvisoEstoqueAbaixoMinimoEA { Quantidade = quantidade, IdFilial = idFilial });
                }
            }
            catch (Exception ex)
            {
                Diag.LogException("JobEstoqueAbaixoMinimo", ex);
            }
            return Task.CompletedTask;
        }
    }
}
