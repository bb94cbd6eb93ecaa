/*
 * Each pending record costs one HTTP GET. A network error skips only that record, while any other
 * error stops the run before anything is saved. All changes go into one save, followed by a green
 * notice when any records were settled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using BancoDados;
using Quartz;

namespace VallaRel.Quartz
{
    // Reconsulta os CIOT emitidos em contingência: para cada CT-e rodoviário pendente pergunta ao serviço
    // do parâmetro urlServicoCIOT ("?protocolo=<protocolo da contingência>"); uma resposta não vazia é o
    // número do CIOT, gravado com o fim da contingência. Avisa quantos foram regularizados.
    [DisallowConcurrentExecution]
    public class JobReconsultaCIOTContingencia : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                string url = ConfiguracoesNovo.ValorParametro<string>("urlServicoCIOT");
                if (string.IsNullOrWhiteSpace(url)) return Task.CompletedTask;

                int regularizados = 0;
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    var pendentes = db.cteModalRodoviario.Where(c => c.idnCiotContingencia == true && c.protocoloCiotContingencia != null).ToList();
                    foreach (cteModalRodoviario modal in pendentes)
                    {
                        string ciot;
                        try
                        {
                            using (WebClient cliente = new WebClient { Encoding = Encoding.UTF8 })
                                ciot = cliente.DownloadString(url.Trim() + (url.Contains("?") ? "&" : "?") + "protocolo=" + Uri.EscapeDataString(modal.protocoloCiotContingencia)).Trim();
                        }
                        catch (WebException ex)
                        {
                            Diag.LogException("JobReconsultaCIOTContingencia: " + modal.protocoloCiotContingencia, ex);
                            // A failed call is logged with its protocol and only this record is
                            // skipped; it stays flagged and is asked again on the next run.
                            continue;
                        }
                        if (ciot.Length == 0) continue; // ainda em processamento

                        modal.ciot = ciot;
                        // Clearing the flag takes the record out of the next run's query.
                        modal.idnCiotContingencia = false;
                        regularizados++;
                    }
                    // Changes are kept only if this single save succeeds; otherwise the settled
                    // records are asked again on the next run.
                    db.SaveChanges();
                }

                if (regularizados > 0)
                    ConfiguracaoOperador.OnavisoNotificacao(new AvisoNotificacaoEA
                    {
                        color = Color.Green,
                        titulo = "CIOT em Contingência",
                        mensagem = regularizados + (regularizados > 1 ? " CIOTs emitidos em contingência foram regularizados!" : " CIOT emitido em contingência foi regularizado!"),
                        imagem = Componentes.Imagens.alert_32
                    });
            }
            catch (Exception ex)
            {
                Diag.LogException("JobReconsultaCIOTContingencia", ex);
            }
            return Task.CompletedTask;
        }
    }
}
