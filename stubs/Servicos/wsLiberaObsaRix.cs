// Stand-in for the web reference "wsLiberaObsaRix": the same licence and billing SOAP service of
// the vendor under a second reference, which cannot be reached here. It makes no network call.
// obterCobrancas answers with the customer's charge for the current month, unpaid. Base
// HttpWebClientProtocol, as in wsLiberaTryNFe.
using System;
using System.Web.Services.Protocols;

namespace VallaRel.wsLiberaObsaRix
{
    [System.Web.Services.WebServiceBinding(Name = "Service1Soap", Namespace = "http://tempuri.org/")]
    public class Service1 : HttpWebClientProtocol
    {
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
    }

    public class DadosCobranca
    {
        public bool quitado { get; set; }
        public DateTime vencimento { get; set; }
    }
}
