// VallaRel.Funcoes: processes, Windows services, folders, the updater, report printing (FastReport stand-in),
// the ACBr monitor command file and the e-mail flag of the last NF-e.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BancoDados;
using Xunit;
using F = VallaRel.Funcoes;

namespace Tests
{
    public class FuncoesSistemaTests
    {
        private static string PastaNova()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "teste_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        // a process of the same name from another folder is not an instance of this program; FindAndKillProcess ends
        // the first process whose name starts with the given one
        [Fact]
        public void ProcessosPorNome()
        {
            string nome = "proc" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string exe = Path.Combine(PastaNova(), nome);
            File.Copy("/bin/sleep", exe);
            var proc = Process.Start(new ProcessStartInfo(exe, "60") { UseShellExecute = false });
            try
            {
                Thread.Sleep(300);
                // a process that ends while the list is read makes a try answer 2 (its error path)
                Assert.Contains(0, Enumerable.Range(0, 5).Select(_ => F.IsProcessOpen(nome)));
                Assert.True(F.FindAndKillProcess(nome));
                Assert.True(proc.WaitForExit(5000));
                Assert.False(F.FindAndKillProcess(nome));
            }
            finally
            {
                if (!proc.HasExited) proc.Kill();
                Directory.Delete(Path.GetDirectoryName(exe), true);
            }
        }

        // no Service Control Manager here: the status check falls to its "running" answer and a start shows its warning
        [Fact]
        public void ServicoDoWindows()
        {
            Assert.True(F.sqlServerRodando("MSSQL$SQLEXPRESS"));
            var vistos = Ui.Executar(() => F.StartService("MSSQL$SQLEXPRESS"));
            Assert.StartsWith(": A inicialização automática do banco de dados não foi bem sucedida", Assert.Single(vistos));
        }

        [Fact]
        public void ProgramFilesx86()
        {
            string antes = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", @"C:\Program Files (x86)");
            try { Assert.Equal(@"C:\Program Files (x86)", F.ProgramFilesx86()); }
            finally { Environment.SetEnvironmentVariable("ProgramFiles(x86)", antes); }
        }

        // this machine has no network: the first ping fails and the answer is "no connection"
        [Fact]
        public void SemInternet() => Assert.False(F.testaConectividadeInternet());

        [Fact]
        public void RemovePDFsPasta()
        {
            string temp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ArquivosTemp");
            Directory.CreateDirectory(Path.Combine(temp, "subpasta"));
            File.WriteAllText(Path.Combine(temp, "subpasta", "a.pdf"), "x");
            File.WriteAllText(Path.Combine(temp, "solto.pdf"), "x");
            F.removePDFsPasta();
            Assert.Equal(new object[] { false, true }, new object[] { Directory.Exists(Path.Combine(temp, "subpasta")), File.Exists(Path.Combine(temp, "solto.pdf")) });
            File.Delete(Path.Combine(temp, "solto.pdf"));
        }

        // the configured updater is offered only when its Logs folder exists; Yes starts it with /naominimizar.
        // Mono looks a shell-executed file up in the current directory (Windows in WorkingDirectory), so the test
        // runs from the updater's folder.
        [Theory]
        [InlineData(false, DialogResult.Yes, null)]
        [InlineData(true, DialogResult.No, null)]
        [InlineData(true, DialogResult.Yes, "/naominimizar")]
        public void AbrirAtualizadorParaBackup(bool comLogs, DialogResult resposta, string argumentos)
        {
            BancoTeste.Recriar();
            string pasta = PastaNova(), atual = Environment.CurrentDirectory;
            File.WriteAllText(Path.Combine(pasta, "atualizador.sh"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/marca\"\n");
            Process.Start("chmod", "+x " + Path.Combine(pasta, "atualizador.sh")).WaitForExit();
            if (comLogs) Directory.CreateDirectory(Path.Combine(pasta, "Logs"));
            ConfiguracoesNovo.GravarParametro("caminhoAtualizador", Path.Combine(pasta, "atualizador.sh"));
            try
            {
                Environment.CurrentDirectory = pasta;
                var vistos = Ui.Executar(F.abrirAtualizadorParaBackup, Resposta.Titulo("Backup do Sistema", f => f.DialogResult = resposta));
                Assert.Equal(comLogs ? 1 : 0, vistos.Count(v => v.StartsWith("Backup do Sistema: Deseja realizar um Backup do Sistema?")));
                string marca = Path.Combine(pasta, "marca");
                for (int i = 0; i < 50 && argumentos != null && !File.Exists(marca); i++) Thread.Sleep(100);
                Assert.Equal(argumentos, File.Exists(marca) ? File.ReadAllText(marca).Trim() : null);
            }
            finally
            {
                Environment.CurrentDirectory = atual;
                Directory.Delete(pasta, true);
            }
        }

        // Windows' GetGuiResources: under Mono the program's configuration maps it to an answer of 0
        [Fact]
        public void GetGuiResources()
        {
            IntPtr h = Process.GetCurrentProcess().Handle;
            Assert.Equal(0, F.GetGuiResourcesGDICount(h));
            Assert.Equal(0, F.GetGuiResourcesUserCount(h));
        }

        // "FR" shows the report's preview; another method exports it to a PDF in the temp folder
        [Fact]
        public void ImprimeRelatorio()
        {
            string pasta = PastaNova(), frx = Path.Combine(pasta, "relatorioTeste.frx");
            File.WriteAllText(frx, "<Report><ReportPage><TextObject Text=\"Relatório: [Titulo] [Filtro]\"/></ReportPage></Report>");
            ConfiguracaoOperador.OperadorConfiguracao = new OperadorConfiguracoes { indMetodoImpressao = "FR" };
            string previa = null;
            var vistos = Ui.Executar(() => F.imprimeRelatorio(new Cadastros.Relatorio(frx, "Vendas", "Março")),
                Resposta.Titulo("relatorioTeste", f => { previa = Ui.Achar<TextBox>(f).Text; f.Close(); }));
            Assert.Equal(new object[] { "Form: relatorioTeste", "Relatório: Vendas Março" }, new object[] { vistos.Single(), previa });

            ConfiguracaoOperador.OperadorConfiguracao.indMetodoImpressao = "PDF";
            var inicio = DateTime.Now.AddSeconds(-1);
            F.imprimeRelatorio(new Cadastros.Relatorio(frx, "Compras", "Abril"));
            var pdf = Directory.GetFiles(Path.GetTempPath(), "*.pdf").Where(a => File.GetLastWriteTime(a) >= inicio)
                .Single(a => File.ReadAllText(a).Contains("%% relatorioTeste"));
            Assert.Contains("(Relatório: Compras Abril) Tj", File.ReadAllText(pdf, System.Text.Encoding.GetEncoding(28591)));
            File.Delete(pdf);
            Directory.Delete(pasta, true);
        }

        // a CT-e's DACTE lists the road modal's drivers and vehicles (a third party's owner with its document);
        // a note that is neither NF-e nor CT-e prints nothing
        [Fact]
        public void ImprimeDacte()
        {
            BancoTeste.Recriar();
            BancoTeste.Executar(@"INSERT INTO notafiscal (id, idnEmiteNF, idnEmiteCte) VALUES (1, 0, 1), (2, 0, 0);
                INSERT INTO cteModalRodoviario (id, idNotaFiscal) VALUES (1, 1);
                INSERT INTO cteMrMotoristas (idModalRodoviario, nome, cpf) VALUES (1, 'João', '52998224725'), (1, 'Ana', '11144477735');
                INSERT INTO cteMrVeiculos (idModalRodoviario, descricao, placa, tipoVeiculo, tipoPropriedade, propNome, propCpfCnpj) VALUES
                (1, 'Cavalo', 'ABC1D23', 0, 'P', NULL, NULL), (1, 'Carreta', 'XYZ9K87', 1, 'T', 'Transp', '11222333000181')");
            string previa = null;
            var vistos = Ui.Executar(() =>
            {
                using (var db = new VallaRelOnlineEntities())
                {
                    F.ImprimeDacteFR(db.notafiscal.First(n => n.id == 2));
                    F.ImprimeDacteFR(db.notafiscal.First(n => n.id == 1));
                }
            }, Resposta.Titulo("DACTE", f => { previa = Ui.Achar<TextBox>(f).Text; f.Close(); }));
            Assert.Equal("Form: DACTE", vistos.Single());
            var linhas = previa.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Contains("Situação:   Código interno: 1", linhas);
            Assert.Contains("Motoristas: Nome: João - CPF: 529.982.247-25 / Nome: Ana - CPF: 111.444.777-35", linhas);
            Assert.Contains("Veiculos: Cavalo - Placa: ABC1D23 - Tipo: Tração / Carreta - Placa: XYZ9K87 - Tipo: Reboque - Proprietário: Transp - CNPJ/CPF: 11.222.333/0001-81", linhas);
        }

        // commands for the ACBr monitor (appSettings pastaSalvarXML, arquivoImpDanfe): print, save as PDF, and save then
        // print once the monitor has taken the previous command; nothing for an XML that is not in the folder
        [Fact]
        public void ComandosDoMonitorACBr()
        {
            Directory.CreateDirectory("XML");
            File.WriteAllText("XML/nota.xml", "<NFe/>");
            try
            {
                F.imprimeDanfeACBR("naoExiste.xml");
                F.salvaDanfeACBR("naoExiste.xml");
                Assert.False(File.Exists("ENTNFE.TXT"));
                F.imprimeDanfeACBR("nota.xml");
                Assert.Equal("NFE.IMPRIMIRDANFE(\"XML/nota.xml\")", File.ReadAllText("ENTNFE.TXT").Trim());
                F.salvaDanfeACBR("nota.xml");
                Assert.Equal("NFE.ImprimirDANFEPDF(\"XML/nota.xml\")", File.ReadAllText("ENTNFE.TXT").Trim());
                F.salvaDanfeACBR("nota.xml", true);
                string imprimir = "NFE.IMPRIMIRDANFE(\"XML/nota.xml\")";
                for (int i = 0; i < 50 && File.ReadAllText("ENTNFE.TXT").Trim() != imprimir; i++) Thread.Sleep(100);
                Assert.Equal(imprimir, File.ReadAllText("ENTNFE.TXT").Trim());
            }
            finally
            {
                File.Delete("ENTNFE.TXT");
                Directory.Delete("XML", true);
            }
        }

        // 20 s after an NF-e is sent, its e-mail flag is cleared
        [Fact]
        public void DefineEnviaEmail()
        {
            BancoTeste.Recriar();
            BancoTeste.Executar("INSERT INTO notafiscal (id, idnEmiteNF, idnEmail) VALUES (1, 1, 1), (2, 1, 1)");
            F.ultimaNFeEmitida = new notafiscal { id = 2 };
            var relogio = Stopwatch.StartNew();
            F.defineEnviaEmail();
            Assert.InRange(relogio.Elapsed.TotalSeconds, 19.9, 30);
            Assert.Equal(new[] { 1, 0 }, new[] { 1, 2 }.Select(id => Convert.ToInt32(BancoTeste.Escalar("SELECT idnEmail FROM notafiscal WHERE id = @p0", id))));
        }
    }
}
