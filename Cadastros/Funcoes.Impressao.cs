/*
 * Most public entry points just pick a layout file and a test on the stored note, then hand off to
 * imprimirDocumento or exportarDocumento. Both helpers reload the note by id in their own context
 * and skip it when it is missing, or when the test fails and the call is not forced. They then
 * build the report through relatorioDocumento and finish with marcarImpresso on that same context,
 * so the flag is saved with it. The NFS-e component path is separate: criaACBrNFSe builds the
 * component, and imprimePDFACBrNFSe passes it a few header fields and writes the PDF into a new
 * temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ACBr.NFSe;
using BancoDados;
using FastReport;
using FastReport.Export.Pdf;

namespace Cadastros
{
    // Impressão (visualização ou impressora) e exportação em PDF dos documentos fiscais.
    // emiteDanfeConsulta imprime mesmo que a nota não seja do tipo do documento (consulta/reimpressão).
    // Cada documento gerado marca a nota como impressa (idnImpresso), o que a tira da fila de impressão.
    public static partial class Funcoes
    {
        public static void ImprimeDanfeFR(notafiscal nf, bool emiteDanfeConsulta, string nomeImpressora = "", bool segundaVia = false, bool naoExibirDanfe = false)
        {
            // Only this entry passes naoExibirDanfe and segundaVia on; every other entry prints
            // without the second-copy label, and shows a preview unless a printer name is given.
            imprimirDocumento(nf, "DANFE.frx", c => c.idnEmiteNF, emiteDanfeConsulta, nomeImpressora, naoExibirDanfe, segundaVia);
        }

        public static void ImprimeDanfeNFCeFR(notafiscal nf, bool emiteDanfeConsulta, string nomeImpressora = "")
        {
            // Nullable flags are compared with == true, so a null flag counts as not of this type
            // and the note is skipped unless emiteDanfeConsulta is set.
            imprimirDocumento(nf, "DANFENFCe.frx", c => c.idnEmiteNFCe == true, emiteDanfeConsulta, nomeImpressora);
        }

        public static void ImprimeDacteFR(notafiscal nf, bool emiteDanfeConsulta, string nomeImpressora = "")
        {
            imprimirDocumento(nf, "DACTE.frx", c => c.idnEmiteCte, emiteDanfeConsulta, nomeImpressora);
        }

        public static void ImprimeDacteOSFR(notafiscal nf, bool emiteDanfeConsulta, string nomeImpressora = "")
        {
            imprimirDocumento(nf, "DACTEOS.frx", c => c.idnEmiteCTeOS == true, emiteDanfeConsulta, nomeImpressora);
        }

        public static void ImprimeDamdfeFR(notafiscal nf, bool emiteDanfeConsulta, string nomeImpressora = "")
        {
            imprimirDocumento(nf, "DAMDFE.frx", c => c.idnEmiteMDFe == true, emiteDanfeConsulta, nomeImpressora);
        }

        public static void ImprimeDanfseFR(notafiscal nf, bool emiteDanfeConsulta, string nomeImpressora = "")
        {
            imprimirDocumento(nf, "DANFSe.frx", c => c.idnEmiteNFSe == true, emiteDanfeConsulta, nomeImpressora);
        }

        public static void ImprimeDanfseNacionalFR(notafiscal nf, bool emiteDanfeConsulta, string nomeImpressora = "")
        {
            // The test is the same as in ImprimeDanfseFR and only the layout differs, so the
            // caller chooses between the national and the municipal layout.
            imprimirDocumento(nf, "DANFSeNacional.frx", c => c.idnEmiteNFSe == true, emiteDanfeConsulta, nomeImpressora);
        }

        // Layout próprio da NFS-e (parâmetro idnUtilizarLayoutNFSeDrarazo).
        public static void imprimeDANFSe(notafiscal nf, bool emiteDanfeConsulta)
        {
            // An empty printer name and the default semVisualizar mean this always ends in the
            // preview, never in a direct print.
            imprimirDocumento(nf, "DANFSeProprio.frx", c => c.idnEmiteNFSe == true, emiteDanfeConsulta, "");
        }

        // Exportação: grava o PDF (em caminhoArquivo ou numa pasta temporária, e então o abre);
        // com imprimir, manda o documento para a impressora em vez de abrir o PDF.
        public static string exportaDanfeFR(notafiscal nf, bool emiteDanfeConsulta = false, bool imprimir = false, string caminhoArquivo = null)
        {
            return exportarDocumento(nf, "DANFE.frx", c => c.idnEmiteNF, emiteDanfeConsulta, imprimir, caminhoArquivo);
        }

        public static string exportaDanfeNFCeFR(notafiscal nf, bool emiteDanfeConsulta = false, bool imprimir = false, string caminhoArquivo = null)
        {
            return exportarDocumento(nf, "DANFENFCe.frx", c => c.idnEmiteNFCe == true, emiteDanfeConsulta, imprimir, caminhoArquivo);
        }

        public static string exportaDacteFR(notafiscal nf, bool emiteDanfeConsulta = false, bool imprimir = false, string caminhoArquivo = null)
        {
            return exportarDocumento(nf, "DACTE.frx", c => c.idnEmiteCte, emiteDanfeConsulta, imprimir, caminhoArquivo);
        }

        public static string exportaDacteOSFR(notafiscal nf, bool emiteDanfeConsulta = false, bool imprimir = false, string caminhoArquivo = null)
        {
            return exportarDocumento(nf, "DACTEOS.frx", c => c.idnEmiteCTeOS == true, emiteDanfeConsulta, imprimir, caminhoArquivo);
        }

        public static string exportaDamdfeFR(notafiscal nf, bool emiteDanfeConsulta = false, bool imprimir = false, string caminhoArquivo = null)
        {
            return exportarDocumento(nf, "DAMDFE.frx", c => c.idnEmiteMDFe == true, emiteDanfeConsulta, imprimir, caminhoArquivo);
        }

        // NFS-e: layout nacional quando a nota ou o emitente usam o padrão nacional.
        public static string exportaDanfseFR(notafiscal nf, bool emiteDanfeConsulta = false, bool imprimir = false, string caminhoArquivo = null)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                // The stored note decides the layout, not the passed object. A missing note falls
                // back to DANFSe.frx, and exportarDocumento then returns null for it anyway.
                notafiscal nota = dc.notafiscal.Where(c => c.id == nf.id).FirstOrDefault();
                // Either condition is enough: a note with any other NFSePadrao still gets the
                // national layout when its emitter has idnUtilizarLayoutNacional true. A null
                // emitter chain yields false through the ?. operators.
                bool nacional = nota != null && (nota.NFSePadrao == "NACIONAL" || nota.nfEmitente?.emitente?.idnUtilizarLayoutNacional == true);
                return exportarDocumento(nf, nacional ? "DANFSeNacional.frx" : "DANFSe.frx", c => c.idnEmiteNFSe == true, emiteDanfeConsulta, imprimir, caminhoArquivo);
            }
        }

        // Componente de NFS-e do emitente; null quando não pode ser montado (CNPJ ou padrão ausentes).
        public static object criaACBrNFSe(string cnpj, string indVersaoAbrasfACBr, string padraoNFSe, int tpAmb)
        {
            // Only ArgumentException becomes a null result, so callers must check for null before
            // passing the value on; every other exception still propagates.
            try
            {
                return new ACBrNFSe(cnpj, indVersaoAbrasfACBr, padraoNFSe, tpAmb);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static string imprimePDFACBrNFSe(object acbrNFSe, int idNotaFiscal, bool abrirPDF)
        {
            // The parameter is typed object. The cast throws for anything that is not an ACBrNFSe,
            // while a null argument passes the cast and fails only when ImprimirPDF is called.
            ACBrNFSe acbr = (ACBrNFSe)acbrNFSe;
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                notafiscal nota = dc.notafiscal.Where(c => c.id == idNotaFiscal).FirstOrDefault();
                // An unknown id returns null without marking anything.
                if (nota == null)
                    return null;
                emitente emitenteNota = nota.nfEmitente?.emitente;
                // The provider name falls back from razaosocial to fantasia to an empty string,
                // and a missing series, date or status becomes "" rather than null.
                var dados = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Prestador", emitenteNota?.razaosocial ?? emitenteNota?.fantasia ?? ""),
                    new KeyValuePair<string, string>("Série", nota.serie ?? ""),
                    new KeyValuePair<string, string>("Emissão", nota.dataEmissao?.ToString("dd/MM/yyyy HH:mm") ?? ""),
                    new KeyValuePair<string, string>("Situação", nota.nfeCstat?.ToString() ?? "")
                };
                // Each call writes into a new subfolder; a null note number reaches the component
                // as null.
                string arquivo = acbr.ImprimirPDF(pastaTemporaria(), nota.numero?.ToString(), dados);
                // The flag is saved before the file is opened and whatever the value of abrirPDF.
                marcarImpresso(dc, nota);
                // UseShellExecute lets the operating system open the PDF with the viewer
                // registered for it, instead of trying to run the file as a program.
                if (abrirPDF)
                    Process.Start(new ProcessStartInfo(arquivo) { UseShellExecute = true });
                return arquivo;
            }
        }

        /// <summary>
        /// forcar comes from emiteDanfeConsulta and skips doTipo. The note is reloaded so that
        /// marcarImpresso changes an entity tracked by this context; nf supplies only its id.
        /// </summary>
        private static void imprimirDocumento(notafiscal nf, string layout, Func<notafiscal, bool> doTipo, bool forcar, string nomeImpressora, bool semVisualizar = false, bool segundaVia = false)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                notafiscal nota = dc.notafiscal.Where(c => c.id == nf.id).FirstOrDefault();
                if (nota == null || (!forcar && !doTipo(nota)))
                    return;
                Relatorio r = relatorioDocumento(dc, nota, layout);
                // The printer name and the second-copy label reach the layout as parameters; when
                // segundaVia is false the label is an empty string.
                r.report.SetParameterValue("Impressora", nomeImpressora);
                r.report.SetParameterValue("SegundaVia", segundaVia ? "2ª VIA" : "");
                // Prepare builds the pages, and Print and ShowPrepared both work on those prepared
                // pages, so it must run first.
                r.report.Prepare();
                // A printer name or semVisualizar sends the report straight to Print. Example:
                // ImprimeDanfeFR with nomeImpressora "" and naoExibirDanfe false opens the
                // preview.
                if (semVisualizar || !string.IsNullOrEmpty(nomeImpressora))
                    r.report.Print();
                else
                    r.report.ShowPrepared();
                // This runs only after Print or ShowPrepared returns, so an exception while
                // printing leaves the note unmarked.
                marcarImpresso(dc, nota);
            }
        }

        /// <summary>
        /// This is the export counterpart, with the same reload and type test. It returns the PDF
        /// path, or null when no file was generated.
        /// </summary>
        private static string exportarDocumento(notafiscal nf, string layout, Func<notafiscal, bool> doTipo, bool forcar, bool imprimir, string caminhoArquivo)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                notafiscal nota = dc.notafiscal.Where(c => c.id == nf.id).FirstOrDefault();
                if (nota == null || (!forcar && !doTipo(nota)))
                    return null;
                Relatorio r = relatorioDocumento(dc, nota, layout);
                r.report.Prepare();

                // Without caminhoArquivo the name is the layout name plus the number, falling back
                // to the id. Example: DANFE.frx with numero null and id 57 gives DANFE_57.pdf in a
                // new subfolder.
                string arquivo = string.IsNullOrEmpty(caminhoArquivo)
                    ? Path.Combine(pastaTemporaria(), Path.GetFileNameWithoutExtension(layout) + "_" + (nota.numero ?? nota.id) + ".pdf")
                    : caminhoArquivo;
                // The export covers all pages, is print-optimized and compressed, and embeds its
                // fonts so the PDF renders the same on machines that lack them.
                PDFExport pdfExport = new PDFExport();
                pdfExport.PageRange = PageRange.All;
                pdfExport.PrintOptimized = true;
                pdfExport.Compressed = true;
                pdfExport.EmbeddingFonts = true;
                // The PDF opens only when it went to the temporary folder and is not being
                // printed; an explicit path or imprimir keeps it closed.
                pdfExport.OpenAfterExport = !imprimir && string.IsNullOrEmpty(caminhoArquivo);
                r.report.Export(pdfExport, arquivo);
                // Printing reuses the report already prepared for the export, so the printed pages
                // match the PDF.
                if (imprimir)
                    r.report.Print();
                marcarImpresso(dc, nota);
                return arquivo;
            }
        }

        // Dados da nota, do emitente e (CT-e) do modal rodoviário para o layout.
        private static Relatorio relatorioDocumento(VallaRelOnlineEntities dc, notafiscal nota, string layout)
        {
            // Every layout receives the same named data sources; those that do not apply are
            // registered as empty lists, so the layout always finds them.
            Relatorio r = new Relatorio(layout, "", "");
            r.report.SetParameterValue("idNotaFiscal", nota.id);
            // nfeTpAmb 2 selects the test-environment banner; any other value, null included, is
            // shown as production.
            r.report.SetParameterValue("Ambiente", nota.nfeTpAmb == 2 ? "HOMOLOGAÇÃO - SEM VALOR FISCAL" : "PRODUÇÃO");
            r.report.RegisterData(new List<notafiscal> { nota }, "notafiscal");
            nfEmitente dadosEmitente = nota.nfEmitente;
            // A note without an emitter registers empty nfEmitente and emitente lists instead of
            // null.
            r.report.RegisterData(dadosEmitente != null ? new List<nfEmitente> { dadosEmitente } : new List<nfEmitente>(), "nfEmitente");
            r.report.RegisterData(dadosEmitente?.emitente != null ? new List<emitente> { dadosEmitente.emitente } : new List<emitente>(), "emitente");

            List<cteMrMotoristas> motoristas = new List<cteMrMotoristas>();
            List<cteMrVeiculos> veiculos = new List<cteMrVeiculos>();
            // Drivers and vehicles are queried only for CT-e notes, and only from the first
            // road-modal record found; otherwise both lists stay empty.
            if (nota.idnEmiteCte)
            {
                cteModalRodoviario modal = dc.cteModalRodoviario.Where(c => c.idNotaFiscal == nota.id).FirstOrDefault();
                if (modal != null)
                {
                    motoristas = dc.cteMrMotoristas.Where(c => c.idModalRodoviario == modal.id).ToList();
                    veiculos = dc.cteMrVeiculos.Where(c => c.idModalRodoviario == modal.id).ToList();
                }
            }
            r.report.RegisterData(motoristas, "motoristas");
            r.report.RegisterData(veiculos, "veiculos");
            return r;
        }

        /// <summary>
        /// SaveChanges commits every pending change in dc, not only this flag.
        /// </summary>
        private static void marcarImpresso(VallaRelOnlineEntities dc, notafiscal nota)
        {
            nota.idnImpresso = true;
            dc.SaveChanges();
        }
    }
}
