using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace DevExpressStartupCleanup
{
    // Removes from the program folder the DevExpress files of other versions (e.g. "DevExpress.Data.v21.1.dll"
    // left by an older install), keeping those of versaoDevExpress. Runs after atrasoMs, off the UI thread.
    public static class DevExpressStartupCleaner
    {
        public static void StartCleanupInBackground(string versaoDevExpress, int atrasoMs)
        {
            Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(atrasoMs);
                    foreach (var arquivo in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "DevExpress*.v*", SearchOption.TopDirectoryOnly))
                    {
                        var versao = Regex.Match(Path.GetFileName(arquivo), @"\.(v\d+\.\d+)\.", RegexOptions.IgnoreCase);
                        if (!versao.Success || string.Equals(versao.Groups[1].Value, versaoDevExpress, StringComparison.OrdinalIgnoreCase))
                            continue;
                        try { File.Delete(arquivo); } catch { /* arquivo em uso */ }
                    }
                }
                catch { }
            });
        }
    }
}
