/*
 * Each return file gets its own context and save, and is moved only after that save, so a failing
 * file stays in the folder and stops the run. Within a file, a T segment selects the slip and its
 * movement code, and the next U segment applies the payment. Errors are logged, and a notice
 * reports the liquidated count.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BancoDados;
using Quartz;

namespace VallaRel.Quartz
{
    // Retorno de boletos: lê os arquivos de retorno CNAB 240 (*.ret) da pasta do parâmetro
    // pastaRetornoBoletos, registra nos boletos (pelo nosso número) as ocorrências: entrada confirmada,
    // liquidação (com a data e o valor pagos) e baixa. Move cada arquivo lido para "Processados" e
    // avisa quantos boletos foram liquidados.
    [DisallowConcurrentExecution]
    public class JobRetornoBoletos : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                string pasta = ConfiguracoesNovo.ValorParametro<string>("pastaRetornoBoletos");
                if (string.IsNullOrWhiteSpace(pasta) || !Directory.Exists(pasta)) return Task.CompletedTask;

                int liquidados = 0;
                // Only .ret files are read, in any letter case and in path order, so a later
                // file's occurrences are applied after an earlier file's.
                foreach (string arquivo in Directory.GetFiles(pasta).Where(c => Path.GetExtension(c).Equals(".ret", StringComparison.OrdinalIgnoreCase)).OrderBy(c => c))
                {
                    using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
                        liquidados += processarArquivo(db, arquivo);

                    string pastaProcessados = Path.Combine(pasta, "Processados");
                    Directory.CreateDirectory(pastaProcessados);
                    string destino = Path.Combine(pastaProcessados, Path.GetFileName(arquivo));
                    // A name already taken in Processados gets a timestamp suffix, as in
                    // name_yyyyMMddHHmmss.ret, so the earlier copy is kept.
                    if (File.Exists(destino))
                        destino = Path.Combine(pastaProcessados, Path.GetFileNameWithoutExtension(arquivo) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(arquivo));
                    File.Move(arquivo, destino);
                }

                if (liquidados > 0)
                    ConfiguracaoOperador.OnavisoNotificacao(new AvisoNotificacaoEA
                    {
                        color = Color.Green,
                        titulo = "Retorno de Boletos",
                        mensagem = liquidados + (liquidados > 1 ? " boletos foram liquidados!" : " boleto foi liquidado!"),
                        imagem = Componentes.Imagens.invoice_4_32
                    });
            }
            catch (Exception ex)
            {
                Diag.LogException("JobRetornoBoletos", ex);
            }
            return Task.CompletedTask;
        }

        // Segmento T (posições FEBRABAN): 14 segmento, 16-17 código de movimento, 38-57 nosso número.
        // Segmento U: 78-92 valor pago, 138-145 data da ocorrência (DDMMAAAA).
        private static int processarArquivo(VallaRelOnlineEntities db, string arquivo)
        {
            int liquidados = 0;
            Boleto boleto = null;
            string movimento = "";
            foreach (string linha in File.ReadAllLines(arquivo, Encoding.GetEncoding("ISO-8859-1")))
            {
                // Only detail records (record type 3 at the eighth position) that are long enough
                // for every field read below are used; headers and trailers are skipped.
                if (linha.Length < 153 || linha[7] != '3') continue;

                if (linha[13] == 'T')
                {
                    movimento = linha.Substring(15, 2);
                    string nossoNumero = linha.Substring(37, 20).Trim();
                    string semZeros = nossoNumero.TrimStart('0');
                    // The number is tried as read and without leading zeros, so
                    // 00000000000000012345 also matches 12345. A blank number leaves boleto null,
                    // so its U segment is ignored.
                    boleto = nossoNumero.Length == 0 ? null : db.Boleto.Where(c => c.nossoNumero == nossoNumero || c.nossoNumero == semZeros).FirstOrDefault();
                    if (boleto == null) continue;

                    // Code 02 marks the slip registered; codes 09 and 25 mark it written off.
                    if (movimento == "02") boleto.idnRegistrado = true;
                    if (movimento == "09" || movimento == "25") boleto.idnBaixado = true;
                }
                else if (linha[13] == 'U' && boleto != null)
                {
                    // A slip already liquidated is not counted again, so reading the same
                    // occurrence twice does not double the count.
                    if ((movimento == "06" || movimento == "17") && boleto.idnLiquidado != true)
                    {
                        decimal valorPago;
                        DateTime dataPagamento;
                        boleto.idnRegistrado = true;
                        boleto.idnLiquidado = true;
                        // The value is fifteen digits with no sign or separators and two implied
                        // decimals: 000000000012345 becomes 123.45. Anything else stores null.
                        boleto.valorPago = decimal.TryParse(linha.Substring(77, 15), NumberStyles.None, CultureInfo.InvariantCulture, out valorPago) ? valorPago / 100 : (decimal?)null;
                        // A date that does not parse as ddMMyyyy, such as all zeros, falls back to
                        // today.
                        boleto.dataPagamento = DateTime.TryParseExact(linha.Substring(137, 8), "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dataPagamento) ? dataPagamento : DateTime.Today;
                        liquidados++;
                    }
                    // The slip is cleared after each U segment, so a second U line cannot reach
                    // the same slip.
                    boleto = null;
                }
            }
            db.SaveChanges();
            return liquidados;
        }
    }
}
