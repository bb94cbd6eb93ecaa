// Test helper: a fresh database from BancoDados/schema.sql on the server that run.sh starts.
using System;
using System.IO;
using BancoDados;
using MySql.Data.MySqlClient;

namespace Tests
{
    /// <summary>
    /// Every helper here works on the one fixed database vallarel_teste, and each query call opens
    /// its own connection from Conexao, so statements that depend on one session must go in the
    /// same call.
    /// </summary>
    public static class BancoTeste
    {
        static readonly string Servidor = "server=127.0.0.1;port=" + (Environment.GetEnvironmentVariable("VALLAREL_DB_PORT") ?? "3306")
            + ";user id=valla;password=valla;Allow User Variables=true";
        public static readonly string Conexao = Servidor + ";database=vallarel_teste";

        public static void Recriar()
        {
            using (var c = new MySqlConnection(Servidor))
            {
                c.Open();
                // The drop runs only when the schema exists, because DROP DATABASE fails on a
                // missing one.
                if (Convert.ToInt32(new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = 'vallarel_teste'", c).ExecuteScalar()) > 0)
                    new MySqlCommand("DROP DATABASE vallarel_teste", c).ExecuteNonQuery();
                new MySqlCommand("CREATE DATABASE vallarel_teste CHARACTER SET utf8mb4", c).ExecuteNonQuery();
                c.ChangeDatabase("vallarel_teste");
                // schema.sql is read from the test output folder, and MySqlScript splits it into
                // statements run on the new database.
                new MySqlScript(c, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"))).Execute();
            }
            // Points the program's data layer at the new database before the session is cleared
            // and the cache reloaded below.
            VallaRelOnlineEntities.StringConexao = Conexao;
            // the session of the previous test ends with its database
            ConfiguracaoOperador.modelo = null;
            ConfiguracaoOperador.OperadorLogado = null;
            ConfiguracaoOperador.EmitenteLogado = null;
            ConfiguracaoOperador.SessaoAtiva = null;
            ConfiguracaoOperador.CaixaLogado = null;
            ConfiguracaoOperador.OperadorConfiguracao = null;
            // Blocks until the settings cache has been loaded from the new database, so parameters
            // read later come from it and not from the previous test's database.
            ConfiguracoesNovo.PreCarregarCacheAsync().Wait();
        }

        public static int Executar(string sql, params object[] valores)
        {
            using (var c = new MySqlConnection(Conexao))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                // Values bind by position as @p0, @p1 and so on; a name may appear twice, as
                // VersaoDoBanco does with @p0.
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                return cmd.ExecuteNonQuery();
            }
        }

        public static object Escalar(string sql, params object[] valores)
        {
            using (var c = new MySqlConnection(Conexao))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                // Gives the first column of the first row, or null when there are no rows; in a
                // batch such as "INSERT ...; SELECT LAST_INSERT_ID()" the INSERT returns no rows,
                // so the id comes back from this one connection.
                return cmd.ExecuteScalar();
            }
        }
    }
}
