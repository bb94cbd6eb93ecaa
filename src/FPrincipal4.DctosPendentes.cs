/*
 * Background worker step that fetches ids of rejected invoices; an exception becomes e.Result
 * instead of being thrown, so the completion handler has to check the result's type.
 */
using System;
using System.ComponentModel;

namespace VallaRel
{
    public partial class FPrincipal4
    {
        private void bwDctosPendentes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = Funcoes.obterNotasPendentesComErro();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }
    }
}
