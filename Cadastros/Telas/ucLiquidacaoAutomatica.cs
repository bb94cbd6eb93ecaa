/*
 * Screen holding one operation that marks the logged-in branch's scheduled, unpaid and due
 * instalments as paid in full, saving them together in one SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BancoDados;

namespace Cadastros
{
    public class ucLiquidacaoAutomatica : UserControl
    {
        public ucLiquidacaoAutomatica()
        {
            Text = "Liquidação Automática";
        }

        // liquida as parcelas em aberto agendadas para liquidação automática que já venceram, no caixa logado
        public List<FaturaParcela> liquidarFaturasAgendadas(object parametro = null)
        {
            List<FaturaParcela> liquidadas = new List<FaturaParcela>();
            // amanha is an exclusive bound so anything due today counts: a due date of today at
            // 15:00 is earlier than tomorrow at 00:00.
            DateTime hoje = DateTime.Today, amanha = DateTime.Today.AddDays(1);
            int idFilial = ConfiguracaoOperador.EmitenteLogado?.id ?? 0;
            // Null when no cash register is logged in; the instalments are then settled with no
            // idCaixa.
            int? idCaixa = ConfiguracaoOperador.CaixaLogado?.id;
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                List<FaturaParcela> agendadas = modelo.FaturaParcela.Where(c => c.idnLiquidacaoAgendada == true && c.dataLiquidacao == null
                    && c.dataVencimento < amanha && c.idFilial == idFilial).ToList();
                foreach (FaturaParcela parcela in agendadas)
                {
                    parcela.dataLiquidacao = hoje;
                    // The full face value is settled; no partial amount is computed.
                    parcela.valorLiquidado = parcela.valor;
                    parcela.idCaixa = idCaixa;
                    liquidadas.Add(parcela);
                }
                // Skips the save when nothing matched; the returned list is then empty.
                if (liquidadas.Count > 0)
                    modelo.SaveChanges();
            }
            return liquidadas;
        }
    }
}
