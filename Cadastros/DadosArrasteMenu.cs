namespace Cadastros
{
    // Conteúdo arrastado de um item de menu até a barra de atalhos.
    public class DadosArrasteMenu
    {
        public string controle { get; set; }
        public string descricao { get; set; }
        public int idTela { get; set; }
    }
}
