/*
 * Loads a FastReport layout and fills its Titulo and Filtro parameters. A relative file name
 * resolves to a Relatorios folder next to the assembly that holds this class, so callers get a
 * report that is ready to prepare or show.
 */
using System.IO;
using FastReport;

namespace Cadastros
{
    // Relatório a partir de um layout .frx da pasta Relatorios (ao lado de Cadastros.dll).
    public class Relatorio
    {
        public Report report { get; set; }

        public Relatorio(string arquivoFrx, string titulo, string filtro)
        {
            report = new Report();
            report.Load(caminhoLayout(arquivoFrx));
            report.SetParameterValue("Titulo", titulo);
            report.SetParameterValue("Filtro", filtro);
        }

        private static string caminhoLayout(string arquivoFrx)
        {
            if (Path.IsPathRooted(arquivoFrx))
                return arquivoFrx;
            // For example, "Faturas.frx" becomes the assembly's folder plus
            // Relatorios\Faturas.frx, while a rooted path is used as given.
            return Path.Combine(Path.GetDirectoryName(typeof(Relatorio).Assembly.Location), "Relatorios", arquivoFrx);
        }
    }
}
