/*
 * Quartz job, not run concurrently for the same job key, that counts open slips past their protest
 * deadline and raises one red notice with the count when it is positive; errors are only logged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BancoDados;
using Quartz;

namespace VallaRel.Quartz
{
    // Avisa quantos boletos em aberto (nem liquidados nem baixados) já passaram do prazo de
    // protesto/negativação: vencimento + diasProtesto até hoje.
    [DisallowConcurrentExecution]
    public class JobBoletoProtestoNegativar : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                DateTime hoje = DateTime.Today;
                int quantidade;
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    // The query keeps slips with a protest day count that are already past due;
                    // adding that count to the due date happens afterwards, in memory.
                    var vencidos = db.Boleto.Where(c => (c.idnLiquidado == null || c.idnLiquidado == false) && (c.idnBaixado == null || c.idnBaixado == false)
                        && c.diasProtesto != null && c.dataVencimento < hoje).ToList();
                    // Example: a slip due on day 10 with diasProtesto 5 counts from day 15 on;
                    // with diasProtesto 0 it counts from day 11, the first day it is past due.
                    quantidade = vencidos.Count(c => c.dataVencimento.Date.AddDays(c.diasProtesto.Value) <= hoje);
                }

                if (quantidade > 0)
                    ConfiguracaoOperador.OnavisoNotificacao(new AvisoNotificacaoEA
                    {
                        color = Color.Red,
                        titulo = "Boletos para Protesto/Negativação",
                        mensagem = quantidade + (quantidade > 1 ? " boletos vencidos já podem ser protestados ou negativados!" : " boleto vencido já pode ser protestado ou negativado!"),
                        imagem = Componentes.Imagens.invoice_4_32
                    });
            }
            catch (Exception ex)
            {
                Diag.LogException("JobBoletoProtestoNegativar", ex);
            }
            return Task.CompletedTask;
        }
    }
}
