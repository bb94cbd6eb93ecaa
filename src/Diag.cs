/*
 * Writes a timestamped diagnostic log for the process. Init picks a writable folder, names one log
 * file per run, and hooks WinForms, AppDomain, task-scheduler, assembly-load and exit events so
 * that each of them writes through Log. Log appends under a single lock and swallows every write
 * error, so logging cannot throw into its caller. Init must run before anything else: until then
 * the log path is null and each Log call fails silently. Mark and the two snapshot methods dump
 * the loaded managed assemblies and native modules at named points, so what the process had loaded
 * can be compared over time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VallaRel
{
    internal static class Diag
    {
        /// <summary>
        /// Serialises appends from the UI thread, worker threads and event handlers, so each entry
        /// is written whole and lines from concurrent writers do not mix.
        /// </summary>
        private static readonly object _lock = new object();
        private static string _logDir;
        private static string _logFile;
        private static bool _firstChanceEnabled;
        /// <summary>
        /// ThreadStatic gives each thread its own re-entry flag, so one thread inside the
        /// first-chance handler does not hide exceptions thrown on other threads at the same
        /// moment.
        /// </summary>
        [ThreadStatic] private static bool _inFirstChance;

        /// <summary>
        /// Meant to be called once, before any window exists; a second call would register every
        /// handler again and each event would then be logged twice.
        /// </summary>
        public static void Init(string appName = "VallaRel", bool enableFirstChance = false)
        {
            _firstChanceEnabled = enableFirstChance;

            // Prefers the machine-wide common application data folder and falls back to the temp
            // folder; GetWritableFolder tests each candidate by writing and deleting a probe file.
            _logDir = GetWritableFolder(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), appName, "Logs"),
                Path.Combine(Path.GetTempPath(), appName, "Logs")
            );

            Directory.CreateDirectory(_logDir);
            // The name is accurate to the second, so two runs started in the same second by the
            // same user on the same machine share one file and append to it.
            _logFile = Path.Combine(_logDir, $"diag_{DateTime.Now:yyyyMMdd_HHmmss}_{Environment.MachineName}_{Environment.UserName}.log");

            Log("=== DIAG START ===");
            // Safe turns a failing or null Location into text, so a missing path does not abort
            // the startup header.
            Log("Exe: " + Safe(() => Assembly.GetExecutingAssembly().Location));
            Log($".NET: {Environment.Version} | OS: {Environment.OSVersion} | 64bitProc={Environment.Is64BitProcess} 64bitOS={Environment.Is64BitOperatingSystem}");
            Log($"BaseDir: {AppDomain.CurrentDomain.BaseDirectory}");
            Log($"CurrentDir: {Environment.CurrentDirectory}");
            Log($"User: {Environment.UserDomainName}\\{Environment.UserName}");
            Log($"LogFile: {_logFile}");

            // WinForms UI thread exceptions (DevExpress etc.)
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // With CatchException mode, an unhandled exception on the UI thread reaches this
            // handler instead of ending the process; the handler only logs it, so the application
            // keeps running. The mode may only be set before the first window is created.
            Application.ThreadException += (s, e) => LogException("WinForms ThreadException", e.Exception);

            // Non-UI threads
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                // ExceptionObject is typed as object and need not be an Exception, so it is
                // written with ToString rather than through LogException.
                Log($"[FATAL] AppDomain UnhandledException | IsTerminating={e.IsTerminating}");
                Log(e.ExceptionObject?.ToString() ?? "(null)");
            };

            // Tasks
            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                LogException("TaskScheduler UnobservedTaskException", e.Exception);
                // After logging, marking the exception as observed keeps it from ending the
                // process under runtime settings that make unobserved task exceptions fatal.
                e.SetObserved();
            };

            // Assembly log
            AppDomain.CurrentDomain.AssemblyLoad += (s, e) =>
            {
                var asm = e.LoadedAssembly;
                // Dynamic assemblies have no file location, and reading it throws; Safe turns that
                // failure into placeholder text.
                Log("[ASM-LOAD] " + asm.FullName + " | " + Safe(() => asm.Location));
            };

            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                Log("[ASM-RESOLVE] Name=" + e.Name + " | Requesting=" + e.RequestingAssembly?.FullName + " | ReqLoc=" + Safe(() => e.RequestingAssembly?.Location));
                // Returning null only records the lookup and leaves resolution to the runtime and
                // to any other AssemblyResolve handlers.
                return null;
            };

            // First-chance (understand problem)
            if (_firstChanceEnabled)
            {
                AppDomain.CurrentDomain.FirstChanceException += (s, e) =>
                {
                    // Fires for every throw, including caught ones. The filter matches by type
                    // name, so subclasses such as TaskCanceledException are still logged.
                    // A failed write raises its own first-chance event on this thread: it is not
                    // logged again.
                    if (_inFirstChance || ShouldIgnoreFirstChance(e.Exception)) return;
                    _inFirstChance = true;
                    try { Log("[1stChance] " + e.Exception.GetType().FullName + ": " + e.Exception.Message); }
                    finally { _inFirstChance = false; }
                };
            }

            Application.ApplicationExit += (s, e) => Log("=== ApplicationExit ===");
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Log("=== ProcessExit ===");

            // The startup snapshots give the baseline that later Mark calls are compared against.
            LogNativeModules("Startup");
            LogLoadedAssemblies("Startup");
        }

        /// <summary>
        /// Adds a labelled divider followed by fresh native-module and assembly snapshots, showing
        /// what was loaded by the time the caller reached that point.
        /// </summary>
        public static void Mark(string label)
        {
            Log("=== MARK: " + label + " ===");
            LogNativeModules(label);
            LogLoadedAssemblies(label);
        }

        public static void Log(string msg)
        {
            // Any failure, such as a null path before Init or a file locked by another process, is
            // swallowed, so a logging call never changes the caller's control flow.
            try
            {
                lock (_lock)
                {
                    // AppendAllText opens, writes and closes the file on every call, so each entry
                    // reaches the file system before Log returns.
                    File.AppendAllText(_logFile, $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] {msg}\r\n", Encoding.UTF8);
                }
            }
            catch
            {
                // ignore
            }
        }

        public static void LogException(string title, Exception ex)
        {
            Log("[EX] " + title);
            if (ex == null)
            {
                Log("(null)");
                return;
            }

            // ToString already contains the whole inner chain, so the per-level entries below
            // repeat that text under headers that are easier to search.
            Log(ex.ToString());

            var inner = ex.InnerException;
            int lvl = 0;
            // Stops after ten levels. For example, with twelve nested inner exceptions, Inner(1)
            // to Inner(10) get their own entries, and the last two appear only inside the outer
            // ToString text.
            while (inner != null && lvl < 10)
            {
                Log($"[EX] Inner({++lvl}): {inner.GetType().FullName}: {inner.Message}");
                Log(inner.ToString());
                inner = inner.InnerException;
            }
        }

        public static void LogLoadedAssemblies(string label)
        {
            try
            {
                var lines = AppDomain.CurrentDomain.GetAssemblies()
                    .OrderBy(a => a.FullName)
                    .Select(a => a.FullName + " | " + Safe(() => a.Location));

                // A single Log call, so the whole snapshot becomes one timestamped entry written
                // under the lock.
                Log("[ASM-SNAPSHOT] " + label + "\r\n" + string.Join("\r\n", lines));
            }
            catch (Exception ex)
            {
                LogException("LogLoadedAssemblies failed", ex);
            }
        }

        public static void LogNativeModules(string label)
        {
            try
            {
                // The Process object is disposed after use. Reading Modules can throw, and the
                // catch logs that failure instead of passing it to the caller.
                using (var p = Process.GetCurrentProcess())
                {
                    // The ordinal ignore-case comparer sorts names such as KERNEL32.DLL and
                    // kernel32.dll next to each other.
                    var mods = p.Modules.Cast<ProcessModule>()
                                .OrderBy(m => m.ModuleName, StringComparer.OrdinalIgnoreCase)
                                .Select(m => m.ModuleName + " | " + m.FileName);

                    Log("[NATIVE-MODULES] " + label + "\r\n" + string.Join("\r\n", mods));
                }
            }
            catch (Exception ex)
            {
                LogException("LogNativeModules failed", ex);
            }
        }

        /// <summary>
        /// Matches on substrings of the full type name. A type whose FullName is null counts as an
        /// empty name and is never ignored.
        /// </summary>
        private static bool ShouldIgnoreFirstChance(Exception ex)
        {
            var t = ex.GetType().FullName ?? "";
            if (t.Contains("System.Threading.ThreadAbortException")) return true;
            if (t.Contains("System.OperationCanceledException")) return true;
            if (t.Contains("System.ObjectDisposedException")) return true;
            if (t.Contains("System.InvalidOperationException")) return true;
            return false;
        }

        private static string Safe(Func<string> f)
        {
            // A null result becomes an empty string and any exception becomes a placeholder, so
            // callers can concatenate the result directly.
            try { return f() ?? ""; }
            catch { return "(no location)"; }
        }

        /// <summary>
        /// Returns the first candidate in which a folder can be created and a probe file written
        /// and deleted; a candidate that fails at any step is skipped.
        /// </summary>
        private static string GetWritableFolder(params string[] candidates)
        {
            foreach (var p in candidates)
            {
                try
                {
                    Directory.CreateDirectory(p);
                    var test = Path.Combine(p, ".__write_test");
                    File.WriteAllText(test, "ok");
                    // If the delete fails after a successful write, the catch moves on to the next
                    // candidate and the probe file stays behind.
                    File.Delete(test);
                    return p;
                }
                catch
                {
                    // tenta o próximo
                }
            }

            // fallback definitivo (deve ser gravável)
            // This path is returned untested; if it is not writable, CreateDirectory in Init
            // throws to the caller.
            return Path.Combine(Path.GetTempPath(), "VallaRel", "Logs");
        }
    }
}
