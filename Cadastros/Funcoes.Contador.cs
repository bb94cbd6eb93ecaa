/*
 * Gathers an issuer's documents for a date range for the accountant. It writes a
 * semicolon-separated list of the invoices, optionally only those with status 100 or 150, into a
 * fresh folder. It also copies the saved XMLs whose file name contains the issuer's CNPJ digits
 * and whose last write falls in the range. Then it zips the folder beside itself and, unless the
 * action is GerarArquivo, emails the zip. Finally it records the current month, optionally opens
 * the root folder or shows a message, and returns the zip path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BancoDados;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace Cadastros
{
    public static partial class Funcoes
    {
        // Arquivos do período para a contabilidade: relação dos documentos do emitente e os XMLs salvos
        // (appSettings "pastaSalvarXML"), numa pasta e num .zip; envia o .zip por e-mail conforme a ação.
        // Falhas saem como exceção: quem chama grava o status do envio.
        public static string gerarArquivosContador(int tipoGeracao, int idEmitente, DateTime dataInicial, DateTime dataFinal, bool apenasAutorizadas, bool abrirPasta, bool exibirMensagem,
            AcaoGeracaoDadosContador acao, string emailPrincipal, string emailsAdicionais, string pastaDestino = "")
        {
            emitente emitenteArquivos;
            List<notafiscal> notas;
            // The end is the day after dataFinal, used with <, so the whole last day is included
            // whatever its time.
            DateTime inicio = dataInicial.Date, fim = dataFinal.Date.AddDays(1);
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                emitenteArquivos = dc.emitente.Where(c => c.id == idEmitente).FirstOrDefault();
                // An unknown issuer throws before any folder is created.
                if (emitenteArquivos == null)
                    throw new Exception("Emitente " + idEmitente + " não encontrado.");
                var consulta = dc.notafiscal.Where(c => c.nfEmitente.idEmitente == idEmitente && c.dataEmissao >= inicio && c.dataEmissao < fim);
                if (apenasAutorizadas)
                    consulta = consulta.Where(c => c.nfeCstat == 100 || c.nfeCstat == 150);
                notas = consulta.OrderBy(c => c.dataEmissao).ThenBy(c => c.numero).ToList();
            }

            // Keeps only the digits: punctuation in the stored CNPJ is dropped, and a null becomes
            // empty.
            string cnpj = new string((emitenteArquivos.cnpj ?? "").Where(char.IsDigit).ToArray());
            string raiz = string.IsNullOrWhiteSpace(pastaDestino) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ArquivosContador") : pastaDestino;
            // Pattern CNPJ-or-id_startyyyyMMdd_endyyyyMMdd; the issuer id is used when the CNPJ
            // has no digits.
            string nome = (cnpj.Length > 0 ? cnpj : idEmitente.ToString()) + "_" + inicio.ToString("yyyyMMdd") + "_" + dataFinal.ToString("yyyyMMdd");
            string pasta = Path.Combine(raiz, nome);
            // Deleted with its contents, so rerunning the same issuer and period starts from an
            // empty folder.
            if (Directory.Exists(pasta))
                Directory.Delete(pasta, true);
            Directory.CreateDirectory(pasta);

            StringBuilder relacao = new StringBuilder("documento;serie;numero;dataEmissao;situacao;ambiente\r\n");
            // Fields are joined without quoting; null values become empty fields.
            foreach (notafiscal nf in notas)
                relacao.AppendLine(string.Join(";", tipoDocumento(nf), nf.serie, nf.numero, nf.dataEmissao?.ToString("dd/MM/yyyy HH:mm:ss"), nf.nfeCstat, nf.nfeTpAmb));
            File.WriteAllText(Path.Combine(pasta, "RelacaoDocumentos.csv"), relacao.ToString(), Encoding.UTF8);

            // XMLs do emitente (a chave no nome traz o CNPJ) gravados no período
            string pastaXML = ConfigurationManager.AppSettings["pastaSalvarXML"];
            // Skipped without a CNPJ, a configured path or an existing folder; the zip then holds
            // only the CSV.
            if (cnpj.Length > 0 && !string.IsNullOrWhiteSpace(pastaXML) && Directory.Exists(pastaXML))
            {
                Directory.CreateDirectory(Path.Combine(pasta, "XML"));
                foreach (string xml in Directory.GetFiles(pastaXML, "*.xml"))
                {
                    DateTime gravacao = File.GetLastWriteTime(xml);
                    // Selection uses the file's last-write time, not the invoice's issue date, and
                    // only the top folder is searched.
                    if (Path.GetFileName(xml).Contains(cnpj) && gravacao >= inicio && gravacao < fim)
                        File.Copy(xml, Path.Combine(pasta, "XML", Path.GetFileName(xml)));
                }
            }

            string arquivoZip = pasta + ".zip";
            // ZipFile.CreateFromDirectory throws if the target exists, so an older zip is removed
            // first.
            if (File.Exists(arquivoZip))
                File.Delete(arquivoZip);
            ZipFile.CreateFromDirectory(pasta, arquivoZip);

            if (acao != AcaoGeracaoDadosContador.GerarArquivo)
            {
                // Both fields are merged and split on semicolon, comma or space, dropping empties.
                List<string> destinatarios = (emailPrincipal + ";" + emailsAdicionais).Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // With no address, only the emailVazio action fails; other sending actions return
                // without sending.
                if (destinatarios.Count > 0)
                    enviarEmailContador(destinatarios, emitenteArquivos, inicio, dataFinal, arquivoZip, notas.Count);
                else if (acao == AcaoGeracaoDadosContador.emailVazio)
                    throw new Exception("Nenhum e-mail do contador informado para o envio dos arquivos.");
            }

            // o lembrete de geração (FPrincipal*.lembreteGeracaoArquivosContador) não volta neste mês
            ConfiguracoesNovo.GravarParametro("mesUltimaGeracaoArquivos", DateTime.Now.Month);
            // Opens the root folder, which holds this run's folder and zip.
            if (abrirPasta)
                Process.Start(raiz);
            if (exibirMensagem)
                MessageBox.Show("Arquivos gerados em:\r\n" + arquivoZip, "Arquivos para a Contabilidade", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return arquivoZip;
        }

        /// <summary>
        /// Flags are tested in this order and the first true one wins, so a note flagged both NFC-e
        /// and NF-e is listed as NFC-e.
        /// </summary>
        private static string tipoDocumento(notafiscal nf)
        {
            if (nf.idnEmiteNFCe == true) return "NFC-e";
            if (nf.idnEmiteNF) return "NF-e";
            if (nf.idnEmiteCte) return "CT-e";
            if (nf.idnEmiteCTeOS == true) return "CT-e OS";
            if (nf.idnEmiteMDFe == true) return "MDF-e";
            if (nf.idnEmiteNFSe == true) return "NFS-e";
            return "Outro";
        }

        // Servidor de saída nos parâmetros servidorSMTP, portaSMTP, usuarioSMTP, senhaSMTP e emailRemetente.
        private static void enviarEmailContador(List<string> destinatarios, emitente emitenteArquivos, DateTime inicio, DateTime fim, string arquivoZip, int quantidade)
        {
            string servidor = ConfiguracoesNovo.ValorParametro<string>("servidorSMTP");
            // Checked before the message is built, so nothing is sent without a server.
            if (string.IsNullOrWhiteSpace(servidor))
                throw new Exception("Servidor de e-mail (servidorSMTP) não configurado.");
            string usuario = ConfiguracoesNovo.ValorParametro<string>("usuarioSMTP");
            string remetente = ConfiguracoesNovo.ValorParametro<string>("emailRemetente");
            // Sender falls back to usuarioSMTP, then to the first recipient.
            if (string.IsNullOrWhiteSpace(remetente))
                remetente = string.IsNullOrWhiteSpace(usuario) ? destinatarios[0] : usuario;

            MimeMessage mensagem = new MimeMessage();
            // Display name is fantasia, else razaosocial, else empty.
            mensagem.From.Add(new MailboxAddress(emitenteArquivos.fantasia ?? emitenteArquivos.razaosocial ?? "", remetente));
            foreach (string destino in destinatarios)
                mensagem.To.Add(MailboxAddress.Parse(destino));
            string periodo = inicio.ToString("dd/MM/yyyy") + " a " + fim.ToString("dd/MM/yyyy");
            mensagem.Subject = "Arquivos para a contabilidade - " + (emitenteArquivos.razaosocial ?? emitenteArquivos.fantasia) + " - " + periodo;
            BodyBuilder corpo = new BodyBuilder();
            corpo.TextBody = "Seguem em anexo os arquivos do período de " + periodo + " (" + quantidade + " documento(s)).";
            corpo.Attachments.Add(arquivoZip);
            mensagem.Body = corpo.ToMessageBody();

            using (SmtpClient smtp = new SmtpClient())
            {
                // Port defaults to 25; SecureSocketOptions.Auto lets MailKit choose SSL or
                // STARTTLS from the port and the server's offer.
                smtp.Connect(servidor, ConfiguracoesNovo.ValorParametro<int?>("portaSMTP") ?? 25, SecureSocketOptions.Auto);
                // Authentication only when a user is configured; a missing password is sent as
                // empty.
                if (!string.IsNullOrWhiteSpace(usuario))
                    smtp.Authenticate(usuario, ConfiguracoesNovo.ValorParametro<string>("senhaSMTP") ?? "");
                smtp.Send(mensagem);
                // Passing true sends QUIT before closing the connection.
                smtp.Disconnect(true);
            }
        }
    }
}
