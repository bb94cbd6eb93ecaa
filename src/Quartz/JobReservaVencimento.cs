/*
 * Counts open travel reservations due today or earlier with one database query and shows one
 * orange notice when any are found. Which reservations count depends on the operator settings read
 * at the start, and errors are only logged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BancoDados;
using Quartz;

namespace VallaRel.Quartz
{
    // Avisa as reservas de viagem em aberto (nem confirmadas nem canceladas) vencidas ou que vencem hoje:
    // todas com idnExibirAvisoViagemReservaVencimento; só as do operador logado como vendedor com
    // idnExibirAvisoViagemReservaVencimentoOperadorVendedor.
    [DisallowConcurrentExecution]
    public class JobReservaVencimento : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                bool todas = ConfiguracaoOperador.idnExibirAvisoViagemReservaVencimento;
                Operador operador = ConfiguracaoOperador.OperadorLogado;
                // With the global setting off, the run needs both the seller setting and a logged
                // operator; if either is missing it ends without a query.
                if (!todas && (!ConfiguracaoOperador.idnExibirAvisoViagemReservaVencimentoOperadorVendedor || operador == null)) return Task.CompletedTask;

                // Comparing with tomorrow at midnight includes any time today: on day 5, a due
                // date of day 5 at 23:00 counts, and day 6 does not.
                DateTime amanha = DateTime.Today.AddDays(1);
                int quantidade;
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    var reservas = db.ViagemReserva.Where(c => (c.idnConfirmada == null || c.idnConfirmada == false) && (c.idnCancelada == null || c.idnCancelada == false)
                        && c.dataVencimento < amanha);
                    // With the global setting on, the seller filter is never applied, even when
                    // the seller setting is also on.
                    if (!todas)
                    {
                        int idOperador = operador.id;
                        reservas = reservas.Where(c => c.idOperadorVendedor == idOperador);
                    }
                    quantidade = reservas.Count();
                }

                if (quantidade > 0)
                    ConfiguracaoOperador.OnavisoNotificacao(new AvisoNotificacaoEA
                    {
                        color = Color.Orange,
                        titulo = "Reservas de Viagem",
                        mensagem = quantidade + (quantidade > 1 ? " reservas de viagem estão vencidas ou vencem hoje!" : " reserva de viagem está vencida ou vence hoje!"),
                        imagem = Componentes.Imagens.alert_32
                    });
            }
            catch (Exception ex)
            {
                Diag.LogException("JobReservaVencimento", ex);
            }
            return Task.CompletedTask;
        }
    }
}
