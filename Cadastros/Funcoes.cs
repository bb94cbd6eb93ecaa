/*
 * Small helpers shared by the rest of Funcoes that hold no state of their own. Their only link is
 * that openPDF and the printing code put their files in the per-call folder from pastaTemporaria.
 * Database access opens and disposes its own context on each call. The activity log swallows every
 * exception, so a failed log entry never reaches the caller.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public static partial class Funcoes
    {
        public enum AcaoGeracaoDadosContador
        {
            Geracao,
            GerarArquivo,
            emailVazio
        }

        // Valor padrão para cada parâmetro do construtor de uma tela aberta por nome.
        public static object GetNewObject(Type tipo)
        {
            // Strings get an empty string instead of null and value types get their default
            // through Activator. Other types need a public parameterless constructor, otherwise
            // the result is null.
            if (tipo == typeof(string))
                return string.Empty;
            if (tipo.IsValueType || tipo.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(tipo);
            return null;
        }

        public static string StripHTML(this string html)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(html))
                return html;
            // Tags are removed first and entities decoded afterwards, so "&lt;b&gt;" ends up as
            // the text "<b>" instead of being stripped.
            return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty));
        }

        public static bool isSystemRunningTS()
        {
            // This is true inside a Remote Desktop (terminal server) session.
            return SystemInformation.TerminalServerSession;
        }

        // Instalação em servidor web: appSettings "sistemaWeb" = "S".
        public static bool isSystemRunningWeb()
        {
            // The comparison is exact and case-sensitive, so "s" or a missing key gives false.
            return ConfigurationManager.AppSettings["sistemaWeb"] == "S";
        }

        // "FR" visualiza pelo relatório; outro valor exporta em PDF.
        public static string indMetodoImpressaoOperador()
        {
            string metodo = ConfiguracaoOperador.OperadorConfiguracao?.indMetodoImpressao;
            // A missing operator configuration, a null field and a whitespace value all fall back
            // to "FR".
            return string.IsNullOrWhiteSpace(metodo) ? "FR" : metodo;
        }

        public static void registrarAtividade(int idFilial, string titulo, string descricao, TipoRegistroAtividade tipo = TipoRegistroAtividade.Erro)
        {
            // Every failure, database errors included, is swallowed, so a log attempt never throws
            // into the caller.
            try
            {
                using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                {
                    Operador operador = ConfiguracaoOperador.OperadorLogado;
                    RegistroAtividades registro = new RegistroAtividades();
                    // With nobody logged in, the entry goes to operator 0 under the name
                    // "Sistema"; apelido is preferred over nome.
                    registro.idOperador = operador != null ? operador.id : 0;
                    registro.dscOperador = operador != null ? (operador.apelido ?? operador.nome) : "Sistema";
                    registro.idFilial = idFilial;
                    registro.tipoRegistroAtividade = (int)tipo;
                    registro.dataHora = DateTime.Now;
                    registro.descricaoAbreviada = titulo;
                    registro.observacao = descricao;
                    dc.AddToRegistroAtividades(registro);
                    dc.SaveChanges();
                }
            }
            catch (Exception) { }
        }

        public static Form exibeUserControl(UserControl controle)
        {
            // The form takes the control's size before docking and is returned unshown, so the
            // caller chooses Show or ShowDialog.
            Form tela = new Form();
            tela.Text = controle.Text;
            tela.ClientSize = controle.Size;
            tela.StartPosition = FormStartPosition.CenterScreen;
            // The icon path is relative to the working directory; if the file is missing or
            // unreadable, the form keeps its default icon.
            try { tela.Icon = new System.Drawing.Icon("Resources\\iconeVallaRel.ico"); } catch (Exception) { }
            controle.Dock = DockStyle.Fill;
            tela.Controls.Add(controle);
            return tela;
        }

        // Abre um PDF; um endereço http(s) é baixado antes para a pasta temporária.
        public static void openPDF(string caminhoOuUrl)
        {
            // Local paths go straight to Process.Start; only http and https URIs are downloaded
            // first.
            string arquivo = caminhoOuUrl;
            Uri uri;
            if (Uri.TryCreate(caminhoOuUrl, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // Each download lands in its own new folder, so the fixed name documento.pdf does
                // not collide between calls.
                arquivo = Path.Combine(pastaTemporaria(), "documento.pdf");
                using (WebClient cliente = new WebClient())
                    cliente.DownloadFile(uri, arquivo);
            }
            Process.Start(arquivo);
        }

        // Subpasta nova em ArquivosTemp (apagada por removePDFsPasta na inicialização).
        internal static string pastaTemporaria()
        {
            // The GUID in "N" format (32 hex digits) makes the folder unique on each call; it sits
            // under the application's base directory, not the working directory.
            string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ArquivosTemp", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            return pasta;
        }
    }
}
