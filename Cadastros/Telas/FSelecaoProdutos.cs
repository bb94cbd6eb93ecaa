/*
 * Product selection: loads the "produto" table when the form loads, and SelecaoUnica switches the
 * grid between single-row and multi-row selection.
 */
using System;

namespace Cadastros
{
    public class FSelecaoProdutos : FSelecao
    {
        public bool SelecaoUnica
        {
            get { return !dgvSelecao.MultiSelect; }
            set { dgvSelecao.MultiSelect = !value; }
        }

        public FSelecaoProdutos()
        {
            Text = "Seleção de Produtos";
            Load += (s, e) => Carregar("produto");
        }
    }
}
