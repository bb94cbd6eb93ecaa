/*
 * Serves named settings from the ConfiguracaoParametro table through a process-wide cache of their
 * text values, with names compared ignoring case. The cache is filled in one pass, either ahead of
 * time by PreCarregarCacheAsync or on first use. GravarParametro saves to the database and then
 * updates the cache. ValorParametro converts the cached text to the requested type.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace BancoDados
{
    public static class ConfiguracoesNovo
    {
        // nomeParametro -> valor (texto invariante); null enquanto não carregado
        private static ConcurrentDictionary<string, string> cache;

        public static Task PreCarregarCacheAsync()
        {
            return Task.Run(() => carregarCache());
        }

        private static ConcurrentDictionary<string, string> carregarCache()
        {
            var novoCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                // Rows are ordered by id, so if two rows share a name (ignoring case), the later
                // id wins. Rows with empty names are skipped.
                foreach (var p in db.ConfiguracaoParametro.OrderBy(c => c.id).ToList())
                    if (!string.IsNullOrEmpty(p.nomeParametro))
                        novoCache[p.nomeParametro] = p.valor;
            }
            // Published only once complete, so readers never see a half-filled cache. A concurrent
            // second load simply replaces it.
            cache = novoCache;
            return novoCache;
        }

        public static T ValorParametro<T>(string nomeParametro)
        {
            var parametros = cache ?? carregarCache();
            string valor;
            if (!parametros.TryGetValue(nomeParametro, out valor) || valor == null)
                return default(T);

            Type tipo = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (tipo == typeof(string))
                return (T)(object)valor;
            if (string.IsNullOrWhiteSpace(valor))
                return default(T);
            // A bool also accepts "1" and "0", so " 1 " reads true. Other text that is not a
            // boolean makes Convert throw.
            if (tipo == typeof(bool) && (valor.Trim() == "1" || valor.Trim() == "0"))
                return (T)(object)(valor.Trim() == "1");
            return (T)Convert.ChangeType(valor.Trim(), tipo, CultureInfo.InvariantCulture);
        }

        public static void GravarParametro(string nomeParametro, object valor)
        {
            string texto = valor == null ? null : Convert.ToString(valor, CultureInfo.InvariantCulture);
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                ConfiguracaoParametro parametro = db.ConfiguracaoParametro.Where(c => c.nomeParametro == nomeParametro).FirstOrDefault();
                if (parametro == null)
                {
                    parametro = new ConfiguracaoParametro();
                    parametro.nomeParametro = nomeParametro;
                    db.AddToConfiguracaoParametro(parametro);
                }
                parametro.valor = texto;
                db.SaveChanges();
            }
            (cache ?? carregarCache())[nomeParametro] = texto;
        }
    }
}
