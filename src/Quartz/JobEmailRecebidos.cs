/*
 * Quartz job that downloads over POP3 the messages not yet stored for each active account with a
 * token, saves them as EmailRecebido rows and shows one notice with the total. Without a
 * configured server it does nothing. A failure on one account is logged and the remaining accounts
 * still run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BancoDados;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;
using Quartz;

namespace VallaRel.Quartz
{
    // Busca por POP3 os e-mails novos das contas ativas com token (servidor nos parâmetros
    // servidorPopEmail/portaPopEmail), grava-os em EmailRecebido e avisa quantos chegaram.
    [DisallowConcurrentExecution]
    public class JobEmailRecebidos : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                string servidor = ConfiguracoesNovo.ValorParametro<string>("servidorPopEmail");
                if (string.IsNullOrWhiteSpace(servidor)) return Task.CompletedTask;
                // A missing port parameter falls back to 110.
                int porta = ConfiguracoesNovo.ValorParametro<int?>("portaPopEmail").GetValueOrDefault(110);

                int novos = 0;
                using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                {
                    List<EmailConta> contas = db.EmailConta.Where(c => c.tokenAcess != null && c.tokenAcess.Length > 0 && !c.idnBaixada).ToList();
                    foreach (EmailConta conta in contas)
                    {
                        try { novos += receberEmails(db, conta, servidor.Trim(), porta); }
                        catch (Exception ex) { Diag.LogException("JobEmailRecebidos: " + conta.email, ex); }
                    }
                }

                if (novos > 0)
                    ConfiguracaoOperador.OnavisoNotificacao(new AvisoNotificacaoEA
                    {
                        color = Color.SteelBlue,
                        titulo = "E-mails Recebidos",
                        mensagem = novos + (novos > 1 ? " novos e-mails foram recebidos!" : " novo e-mail foi recebido!"),
                        imagem = Componentes.Imagens.alert_32
                    });
            }
            catch (Exception ex)
            {
                Diag.LogException("JobEmailRecebidos", ex);
            }
            return Task.CompletedTask;
        }

        // As mensagens ficam no servidor; o UID de cada uma evita gravar a mesma duas vezes.
        private static int receberEmails(VallaRelOnlineEntities db, EmailConta conta, string servidor, int porta)
        {
            using (Pop3Client pop = new Pop3Client())
            {
                // Auto lets MailKit choose between TLS on connect and STARTTLS, from the port and
                // from what the server offers.
                pop.Connect(servidor, porta, SecureSocketOptions.Auto);
                // The stored token is sent as an OAuth2 access token when the server offers
                // XOAUTH2, and otherwise as the password.
                if (pop.AuthenticationMechanisms.Contains("XOAUTH2"))
                    pop.Authenticate(new SaslMechanismOAuth2(conta.email, conta.tokenAcess));
                else
                    pop.Authenticate(conta.email, conta.tokenAcess);

                int idConta = conta.id;
                // UIDs already saved for this account go into a set, so each server message is
                // checked without another query.
                HashSet<string> recebidos = new HashSet<string>(db.EmailRecebido.Where(c => c.idEmailConta == idConta).Select(c => c.uid));
                IList<string> uids = pop.GetMessageUids();
                int novos = 0;
                for (int i = 0; i < uids.Count; i++)
                {
                    if (recebidos.Contains(uids[i])) continue;
                    // GetMessage takes the same index as the UID list, since both follow the
                    // server's message order.
                    MimeMessage mensagem = pop.GetMessage(i);
                    db.AddToEmailRecebido(new EmailRecebido
                    {
                        idEmailConta = idConta,
                        uid = uids[i],
                        remetente = mensagem.From.ToString(),
                        assunto = mensagem.Subject,
                        dataRecebimento = mensagem.Date == DateTimeOffset.MinValue ? DateTime.Now : mensagem.Date.LocalDateTime,
                        mensagem = mensagem.TextBody ?? mensagem.HtmlBody
                    });
                    // Adding the UID also skips a UID that appears again later in the same
                    // listing.
                    recebidos.Add(uids[i]);
                    novos++;
                }
                // New rows are saved once per account, after all of its messages are fetched.
                db.SaveChanges();
                pop.Disconnect(true);
                return novos;
            }
        }
    }
}
