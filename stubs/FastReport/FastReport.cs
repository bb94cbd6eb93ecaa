// Stand-in for the FastReport report renderer (not available here): Load reads the .frx (XML) file it
// is given; Prepare turns every element with a Text attribute into a line, replacing [Parameter] and
// [Source.Field] with the values set through SetParameterValue/RegisterData (an element with a
// DataSource attribute repeats its texts once per row of that source). The prepared lines are shown
// in a preview window, printed to a text file (folder in appSetting "PastaImpressaoRelatorios", else
// the temp folder) or exported to a plain one-font PDF file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Export.Pdf;

namespace FastReport
{
    public enum PageRange { All, Current, PageNumbers }

    public class Report : Component
    {
        private XDocument documento;
        private readonly Dictionary<string, object> parametros = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, IEnumerable> dados = new Dictionary<string, IEnumerable>(StringComparer.OrdinalIgnoreCase);
        private List<string> linhas;

        public string FileName { get; private set; }

        public void Load(string fileName)
        {
            documento = XDocument.Load(fileName);
            FileName = fileName;
            linhas = null;
            foreach (var p in documento.Descendants().Where(e => e.Name.LocalName == "Parameter" && e.Attribute("Name") != null))
                if (!parametros.ContainsKey(p.Attribute("Name").Value)) parametros[p.Attribute("Name").Value] = null;
        }

        public void RegisterData(IEnumerable data, string name) { dados[name] = data is DataTable t ? t.Rows : data; }

        public void SetParameterValue(string complexName, object value) { parametros[complexName] = value; }

        public bool Prepare()
        {
            if (documento == null) throw new InvalidOperationException("Nenhum relatório carregado.");
            linhas = new List<string>();
            Percorrer(documento.Root, null, null);
            return true;
        }

        private void Percorrer(XElement elemento, string fonte, object linha)
        {
            string origem = elemento.Attribute("DataSource")?.Value;
            // A DataSource element met while rows of another source are being repeated is not
            // repeated again, unlike FastReport's nested data bands, so its texts use the outer
            // row. An element whose source was never registered is read once, with no row.
            if (origem != null && fonte == null && dados.TryGetValue(origem, out var registros))
            {
                foreach (var r in registros) Percorrer(new XElement(elemento.Name, elemento.Attributes().Where(a => a.Name != "DataSource"), elemento.Elements()), origem, r);
                return;
            }
            var texto = elemento.Attribute("Text")?.Value;
            if (texto != null) linhas.Add(Substituir(texto, fonte, linha));
            foreach (var filho in elemento.Elements()) Percorrer(filho, fonte, linha);
        }

        private string Substituir(string texto, string fonte, object linha)
        {
            return Regex.Replace(texto, @"\[([^\[\]]+)\]", m =>
            {
                string nome = m.Groups[1].Value.Trim();
                if (parametros.TryGetValue(nome, out var v)) return Formatar(v);
                int ponto = nome.IndexOf('.');
                if (ponto > 0)
                {
                    string origem = nome.Substring(0, ponto), campo = nome.Substring(ponto + 1);
                    object registro = origem.Equals(fonte, StringComparison.OrdinalIgnoreCase) ? linha
                        : dados.TryGetValue(origem, out var lista) ? lista.Cast<object>().FirstOrDefault() : null;
                    if (registro != null) return Formatar(LerCampo(registro, campo));
                }
                return "";
            });
        }

        private static object LerCampo(object registro, string campo)
        {
            if (registro is DataRow dr) return dr.Table.Columns.Contains(campo) ? dr[campo] : null;
            return TypeDescriptor.GetProperties(registro)[campo]?.GetValue(registro);
        }

        private static string Formatar(object v) { return v == null || v == DBNull.Value ? "" : Convert.ToString(v, CultureInfo.CurrentCulture); }

        private IList<string> Preparadas() { if (linhas == null) Prepare(); return linhas; }

        private string Titulo => Path.GetFileNameWithoutExtension(FileName ?? "Relatorio");

        public void ShowPrepared() { ShowPrepared(true); }

        public void ShowPrepared(bool modal)
        {
            var janela = new Form { Text = Titulo, Size = new System.Drawing.Size(700, 600), StartPosition = FormStartPosition.CenterScreen };
            janela.Controls.Add(new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F), Text = string.Join(Environment.NewLine, Preparadas())
            });
            if (modal) { janela.ShowDialog(); janela.Dispose(); }
            else janela.Show();
        }

        /// <summary>
        /// Here it returns the path of the text file written. FastReport's Print sends the report
        /// to a printer.
        /// </summary>
        public string Print()
        {
            string pasta = ConfigurationManager.AppSettings["PastaImpressaoRelatorios"];
            if (string.IsNullOrWhiteSpace(pasta)) pasta = Path.GetTempPath();
            Directory.CreateDirectory(pasta);
            string arquivo = Path.Combine(pasta, Titulo + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
            File.WriteAllLines(arquivo, Preparadas(), Encoding.UTF8);
            return arquivo;
        }

        public void Export(PDFExport export, string fileName)
        {
            export.Gravar(Preparadas(), Titulo, fileName);
            if (export.OpenAfterExport)
                try { Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true }); } catch { }
        }
    }
}

namespace FastReport.Export.Pdf
{
    public class PDFExport
    {
        /// <summary>
        /// Gravar reads none of these except OpenAfterExport, which Report.Export reads, so they
        /// change nothing here. FastReport's PDF export applies them.
        /// </summary>
        public PageRange PageRange { get; set; }
        public bool PrintOptimized { get; set; }
        public bool Background { get; set; }
        public bool Compressed { get; set; }
        public bool EmbeddingFonts { get; set; }
        public bool OpenAfterExport { get; set; }

        // Writes the lines as A4 pages of 10pt Helvetica text (Latin-1 text), 64 lines per page.
        internal void Gravar(IList<string> linhas, string titulo, string arquivo)
        {
            const int porPagina = 64;
            var paginas = new List<IList<string>>();
            for (int i = 0; i < Math.Max(1, linhas.Count); i += porPagina) paginas.Add(linhas.Skip(i).Take(porPagina).ToList());

            var enc = Encoding.GetEncoding(28591);
            var objetos = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", paginas.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + paginas.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            foreach (var pagina in paginas)
            {
                var conteudo = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td\n");
                foreach (var l in pagina) conteudo.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\t", "    ")).Append(") Tj T*\n");
                conteudo.Append("ET");
                int n = objetos.Count + 1;
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (n + 1) + " 0 R >>");
                objetos.Add("<< /Length " + enc.GetByteCount(conteudo.ToString()) + " >>\nstream\n" + conteudo + "\nendstream");
            }

            using (var saida = new FileStream(arquivo, FileMode.Create))
            {
                var offsets = new List<long>();
                void Escrever(string s) { var b = enc.GetBytes(s); saida.Write(b, 0, b.Length); }
                Escrever("%PDF-1.4\n%% " + titulo + "\n");
                for (int i = 0; i < objetos.Count; i++) { offsets.Add(saida.Position); Escrever((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n"); }
                long xref = saida.Position;
                Escrever("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var o in offsets) Escrever(o.ToString("D10") + " 00000 n \n");
                Escrever("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }
    }
}
