// Stand-in for the ACBr NFS-e library (the component that builds the NFS-e of a municipal
// standard and prints its DANFSe as PDF). Not available here: this class keeps the emitente's
// configuration and writes a one-page PDF with the data of the nota it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ACBr.NFSe
{
    public class ACBrNFSe
    {
        public string CNPJEmitente { get; private set; }
        public string VersaoAbrasf { get; private set; }
        public string Padrao { get; private set; }
        public int Ambiente { get; private set; }

        public ACBrNFSe(string cnpjEmitente, string versaoAbrasf, string padrao, int ambiente)
        {
            if (string.IsNullOrWhiteSpace(cnpjEmitente))
                throw new ArgumentException("CNPJ do emitente não informado.");
            if (string.IsNullOrWhiteSpace(padrao))
                throw new ArgumentException("Padrão de NFS-e do município não configurado.");
            CNPJEmitente = cnpjEmitente;
            VersaoAbrasf = string.IsNullOrWhiteSpace(versaoAbrasf) ? "" : versaoAbrasf;
            Padrao = padrao;
            Ambiente = ambiente;
        }

        // Gera o PDF do DANFSe em pastaDestino e devolve o caminho do arquivo.
        public string ImprimirPDF(string pastaDestino, string numeroNota, IEnumerable<KeyValuePair<string, string>> dados)
        {
            Directory.CreateDirectory(pastaDestino);
            var linhas = new List<string>
            {
                "DANFSe - Documento Auxiliar da NFS-e",
                "Padrão: " + Padrao + (VersaoAbrasf.Length > 0 ? " (versão " + VersaoAbrasf + ")" : ""),
                "Ambiente: " + (Ambiente == 1 ? "Produção" : "Homologação"),
                "CNPJ do prestador: " + CNPJEmitente,
                "Número: " + numeroNota
            };
            foreach (var d in dados)
                linhas.Add(d.Key + ": " + d.Value);

            string caminho = Path.Combine(pastaDestino, "NFSe_" + (string.IsNullOrEmpty(numeroNota) ? "sem_numero" : numeroNota) + ".pdf");
            File.WriteAllBytes(caminho, Pdf(linhas));
            return caminho;
        }

        private static byte[] Pdf(IList<string> linhas)
        {
            var texto = new StringBuilder("BT /F1 11 Tf 50 800 Td 15 TL\n");
            foreach (string l in linhas)
                texto.Append("(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*\n");
            texto.Append("ET");

            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            string[] objetos =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + latin1.GetByteCount(texto.ToString()) + " >>\nstream\n" + texto + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var posicoes = new List<int>();
            foreach (string o in objetos)
            {
                posicoes.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(posicoes.Count + " 0 obj\n" + o + "\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 " + (objetos.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int p in posicoes)
                pdf.Append(p.ToString("0000000000") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objetos.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }
}
