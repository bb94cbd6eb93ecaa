// Stand-in for the Bematech fiscal printer (ECF) and its vendor DLL behind clCupomFiscal.Bematech.
// The device is simulated by a state file (key=value lines) in the temp folder: identity, counters
// and grand total; dates come from the clock. Printing appends to a text file ("bobina") beside it.
// Return codes as the device gives them: 1 = ok, 0 = communication error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace clCupomFiscal
{
    public static class Bematech
    {
        static readonly object trava = new object();

        public static string PastaDispositivo { get { return Path.Combine(Path.GetTempPath(), "ECF_Bematech"); } }
        static string ArquivoEstado { get { return Path.Combine(PastaDispositivo, "estado.txt"); } }
        static string ArquivoBobina { get { return Path.Combine(PastaDispositivo, "bobina.txt"); } }

        // Lê o estado do dispositivo; na primeira vez o "ECF" é inicializado com número de série tirado do relógio.
        static Dictionary<string, string> LerEstado()
        {
            Directory.CreateDirectory(PastaDispositivo);
            var estado = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(ArquivoEstado))
                foreach (string linha in File.ReadAllLines(ArquivoEstado, Encoding.UTF8))
                {
                    int i = linha.IndexOf('=');
                    if (i > 0) estado[linha.Substring(0, i).Trim()] = linha.Substring(i + 1).Trim();
                }
            else
            {
                estado["numeroSerie"] = "BE" + DateTime.Now.ToString("yyyyMMddHHmmss") + "0001";
                estado["marca"] = "BEMATECH";
                estado["modelo"] = "MP-4200 TH FI II";
                estado["tipo"] = "ECF-IF";
                estado["versaoFirmware"] = "010300";
                estado["tipoImpressora"] = "2";
                estado["numeroCaixa"] = "1";
                estado["numeroCupom"] = "0";
                estado["numeroReducoes"] = "0";
                estado["numeroIntervencoes"] = "0";
                estado["numeroSubstituicoesProprietario"] = "0";
                estado["grandeTotal"] = "0";
                estado["dataHoraUltimaReducao"] = "";
                File.WriteAllLines(ArquivoEstado, estado.Select(c => c.Key + "=" + c.Value), Encoding.UTF8);
            }
            return estado;
        }

        static string Valor(Dictionary<string, string> estado, string chave)
        {
            string valor;
            return estado.TryGetValue(chave, out valor) ? valor : "";
        }

        // Números com zeros à esquerda na largura do campo do ECF.
        static string Numero(Dictionary<string, string> estado, string chave, int largura)
        {
            long n;
            long.TryParse(Valor(estado, chave), out n);
            return n.ToString().PadLeft(largura, '0');
        }

        // O ECF escreve no buffer recebido: completa com espaços até o tamanho dele.
        static void Preencher(ref string buffer, string valor, int largura)
        {
            valor = valor.Length > largura ? valor.Substring(0, largura) : valor.PadRight(largura);
            buffer = buffer != null && buffer.Length > valor.Length ? valor.PadRight(buffer.Length) : valor;
        }

        static int Consultar(Func<Dictionary<string, string>, bool> acao)
        {
            try
            {
                // Any exception, a locked or unreadable state file included, gives 0, the code the
                // device uses for a communication error.
                lock (trava) return acao(LerEstado()) ? 1 : 0;
            }
            catch (Exception) { return 0; }
        }

        public static int Bematech_FI_DataMovimento(ref string data)
        {
            string v = "000000";
            int r = Consultar(e => { v = DateTime.Now.ToString("ddMMyy"); return true; });
            Preencher(ref data, v, 6);
            return r;
        }

        public static int Bematech_FI_DataHoraReducao(ref string data, ref string hora)
        {
            string d = "000000", h = "000000";
            int r = Consultar(e =>
            {
                DateTime ultima;
                if (DateTime.TryParse(Valor(e, "dataHoraUltimaReducao"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ultima))
                { d = ultima.ToString("ddMMyy"); h = ultima.ToString("HHmmss"); }
                return true;
            });
            Preencher(ref data, d, 6);
            Preencher(ref hora, h, 6);
            return r;
        }

        public static int Bematech_FI_GrandeTotal(ref string grandeTotal)
        {
            string v = "";
            int r = Consultar(e => { v = Numero(e, "grandeTotal", 18); return true; });
            Preencher(ref grandeTotal, v, 18);
            return r;
        }

        public static int Bematech_FI_NumeroCupom(ref string numeroCupom)
        {
            string v = "";
            int r = Consultar(e => { v = Numero(e, "numeroCupom", 6); return true; });
            Preencher(ref numeroCupom, v, 6);
            return r;
        }

        public static int Bematech_FI_NumeroIntervencoes(ref string numeroIntervencoes)
        {
            string v = "";
            int r = Consultar(e => { v = Numero(e, "numeroIntervencoes", 4); return true; });
            Preencher(ref numeroIntervencoes, v, 4);
            return r;
        }

        public static int Bematech_FI_NumeroReducoes(ref string numeroReducoes)
        {
            string v = "";
            int r = Consultar(e => { v = Numero(e, "numeroReducoes", 4); return true; });
            Preencher(ref numeroReducoes, v, 4);
            return r;
        }

        public static int Bematech_FI_NumeroSerieMFD(ref string numeroSerie)
        {
            string v = "";
            int r = Consultar(e => { v = Valor(e, "numeroSerie"); return true; });
            Preencher(ref numeroSerie, v, 20);
            return r;
        }

        public static int Bematech_FI_NumeroSubstituicoesProprietario(ref string numeroSubstituicoes)
        {
            string v = "";
            int r = Consultar(e => { v = Numero(e, "numeroSubstituicoesProprietario", 4); return true; });
            Preencher(ref numeroSubstituicoes, v, 4);
            return r;
        }

        public static int Bematech_FI_NumeroCaixa(ref string numeroCaixa)
        {
            string v = "";
            int r = Consultar(e => { v = Numero(e, "numeroCaixa", 4); return true; });
            Preencher(ref numeroCaixa, v, 4);
            return r;
        }

        public static int Bematech_FI_VerificaTipoImpressora(ref int tipoImpressora)
        {
            int v = 0;
            int r = Consultar(e => int.TryParse(Valor(e, "tipoImpressora"), out v));
            tipoImpressora = v;
            return r;
        }

        public static int Bematech_FI_VersaoFirmwareMFD(ref string versaoFirmware)
        {
            string v = "";
            int r = Consultar(e => { v = Valor(e, "versaoFirmware"); return true; });
            Preencher(ref versaoFirmware, v, 6);
            return r;
        }

        public static int Bematech_FI_MarcaModeloTipoImpressoraMFD(ref string marca, ref string modelo, ref string tipo)
        {
            string ma = "", mo = "", ti = "";
            int r = Consultar(e => { ma = Valor(e, "marca"); mo = Valor(e, "modelo"); ti = Valor(e, "tipo"); return true; });
            Preencher(ref marca, ma, 15);
            Preencher(ref modelo, mo, 20);
            Preencher(ref tipo, ti, 7);
            return r;
        }

        // "Imprime" a leitura das configurações: acrescenta o relatório à bobina (arquivo texto).
        public static int Bematech_FI_ImprimeConfiguracoesImpressora()
        {
            return Consultar(e =>
            {
                var sb = new StringBuilder();
                sb.AppendLine("----------------------------------------");
                sb.AppendLine("CONFIGURAÇÕES DA IMPRESSORA");
                sb.AppendLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                foreach (var c in e) sb.AppendLine(c.Key + ": " + c.Value);
                File.AppendAllText(ArquivoBobina, sb.ToString(), Encoding.UTF8);
                return true;
            });
        }
    }
}
