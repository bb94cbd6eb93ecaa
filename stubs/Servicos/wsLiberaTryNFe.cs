// Stand-in for the web reference "wsLiberaTryNFe": the licence and billing SOAP service of the
// vendor, which cannot be reached here. It makes no network call. LiberaCliente always refuses;
// obterCobrancas answers with the customer's charge for the current month, unpaid. Its base is
// HttpWebClientProtocol (Proxy, Url): on Mono SoapHttpClientProtocol loads the web services
// configuration, which leaves ConfigurationManager.AppSettings empty.
using System;
using System.Web.Services.Protocols;

namespace VallaRel.wsLiberaTryNFe
{
    [System.Web.Services.WebServiceBinding(Name = "Service1Soap", Namespace = "http://tempuri.org/")]
    public class Service1 : HttpWebClientProtocol
    {
        public dadosLiberacao LiberaCliente(string cnpj, int qtdEmitentesLocais)
        {
            return new dadosLiberacao { cnpj = cnpj, liberado = false, dataLiberacao = null, qtdDiasLiberacao = null, qtdEmitentes = 0, qtdLiberacaoLocal = 0 };
        }

        // Sem CNPJ não há cliente; com CNPJ, a mensalidade do mês corrente (vencimento dia 10) em aberto.
        public DadosCobranca[] obterCobrancas(string cnpj, string senha)
        {
            if (string.IsNullOrWhiteSpace(cnpj)) return new DadosCobranca[0];
            DateTime hoje = DateTime.Today;
            return new[] { new DadosCobranca { quitado = false, vencimento = new DateTime(hoje.Year, hoje.Month, 10) } };
        }
    }

    public class dadosLiberacao
    {
        public string cnpj { get; set; }
        public bool liberado { get; set; }
        public DateTime? dataLiberacao { get; set; }
        public int? qtdDiasLiberacao { get; set; }
        public int qtdEmitentes { get; set; }
        public int qtdLiberacaoLocal { get; set; }
    }

    public class DadosCobranca
    {
        public bool quitado { get; set; }
        public DateTime vencimento { get; set; }
    }
}
