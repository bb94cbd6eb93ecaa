/*
 * Closes every cash register still open from an earlier day by marking it closed and stamping the
 * current time, then saves them all at once. Open means idnFechado is null or false, and today's
 * registers are left untouched.
 */
using System;
using System.Linq;

namespace BancoDados
{
    public static class FuncoesCaixa
    {
        // Fecha os caixas ainda abertos de dias anteriores.
        public static void fecharCaixasAutomaticamente()
        {
            DateTime hoje = DateTime.Today;
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                var abertos = db.Caixa.Where(c => c.data < hoje && (c.idnFechado == null || c.idnFechado == false)).ToList();
                foreach (Caixa caixa in abertos)
                {
                    caixa.idnFechado = true;
                    caixa.dataFechamento = DateTime.Now;
                }
                if (abertos.Count > 0) db.SaveChanges();
            }
        }
    }
}
