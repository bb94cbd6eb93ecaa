// VallaRel.Diag (internal): the diagnostic log file, the handlers Init attaches and Mark.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class DiagTests
    {
        // on a thread of its own, so no stale stack slot keeps the faulted task alive for Mono's conservative GC
        private static void TarefaComFalhaNaoObservada()
        {
            var th = new Thread(() => ((IAsyncResult)Task.Run(() => { throw new ApplicationException("tarefa perdida"); })).AsyncWaitHandle.WaitOne());
            th.Start();
            th.Join();
        }

        // Init writes a start header and snapshots to a new file under the common data folder; UI-thread and
        // unobserved task exceptions, assembly loads and failed resolutions are logged; Mark adds a labelled snapshot
        [Fact]
        public void LogDoDiagnostico()
        {
            Type diag = typeof(VallaRel.FPrincipal).Assembly.GetType("VallaRel.Diag");
            string app = "VallaRelTeste" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), app);
            diag.GetMethod("Init").Invoke(null, new object[] { app, false });
            try
            {
                string arquivo = (string)diag.GetField("_logFile", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.Equal(Path.Combine(pasta, "Logs"), Path.GetDirectoryName(arquivo));
                Assert.StartsWith("diag_", Path.GetFileName(arquivo));

                diag.GetMethod("Mark").Invoke(null, new object[] { "depois do login" });
                Application.OnThreadException(new InvalidOperationException("falha na tela"));
                TarefaComFalhaNaoObservada();
                for (int i = 0; i < 3; i++) { GC.Collect(); GC.WaitForPendingFinalizers(); }
                Assembly.Load("Microsoft.VisualBasic, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
                Assert.ThrowsAny<IOException>(() => Assembly.Load("NaoExiste"));

                string log = File.ReadAllText(arquivo);
                foreach (string trecho in new[] { "] === DIAG START ===", "[ASM-SNAPSHOT] Startup", "=== MARK: depois do login ===", "[ASM-SNAPSHOT] depois do login",
                    "[EX] WinForms ThreadException", "System.InvalidOperationException: falha na tela", "[EX] TaskScheduler UnobservedTaskException",
                    "tarefa perdida", "[ASM-LOAD] Microsoft.VisualBasic, Version=10.0.0.0", "[ASM-RESOLVE] Name=NaoExiste" })
                    Assert.Contains(trecho, log);
            }
            finally
            {
                Directory.Delete(pasta, true);
            }
        }
    }
}
