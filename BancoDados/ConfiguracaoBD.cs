/*
 * Holds the settings of one MySQL connection and builds the provider connection string from them.
 * FConfiguracaoBD keeps a list of these in XML and hands the chosen entry's string to the entity
 * context.
 */
using System;
using MySql.Data.MySqlClient;

namespace BancoDados
{
    [Serializable]
    public class ConfiguracaoBD
    {
        public string descricao { get; set; }
        public string servidor { get; set; }
        public int porta { get; set; } = 3306;
        public string banco { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }

        public string obterStringConexao()
        {
            return new MySqlConnectionStringBuilder { Server = servidor, Port = (uint)porta, UserID = usuario, Password = senha, Database = banco }.ConnectionString;
        }
    }
}
