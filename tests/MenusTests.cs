// Menus built from Menu/MenuItens/Telas by GeracaoMenus and GeracaoMenusNovo, and screens opened from them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraNavBar;
using VallaRel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each Theory runs once per generator, the bool choosing GeracaoMenusNovo over GeracaoMenus,
    /// so both are held to the same expected output except where an assertion branches on it.
    /// </summary>
    public class MenusTests
    {
        // seed menu 1 plus: Telas 4 (Emitente) with a shortcut and opened 5 times, Produtos hidden, a child under
        // Operadores (a screen item), a plain group under Cadastros, images by key; admin logged in
        private static void Preparar()
        {
            // Recriar resets the database to its seed, so the ids written below are free and every
            // test starts from the same rows.
            BancoTeste.Recriar();
            // Item 10 gets the key 'x', which Imagens does not hold, so the tests expect image
            // index -1 for it. Item 26 has no screen and ordem 9, so it sorts last under
            // Cadastros.
            BancoTeste.Executar(@"UPDATE Telas SET teclaAtalho1 = 'Ctrl', teclaAtalho2 = 'E', qtdVezesAberta = 5 WHERE id = 4;
                UPDATE MenuItens SET idnVisivel = 0 WHERE id = 12;
                UPDATE MenuItens SET imagem = 'cad' WHERE id = 1; UPDATE MenuItens SET imagem = 'op' WHERE id = 9; UPDATE MenuItens SET imagem = 'x' WHERE id = 10;
                INSERT INTO MenuItens (id, idMenu, idMenuItemPai, idTela, descricao, ordem, idnVisivel) VALUES
                  (25, 1, 9, 5, 'Parceiros do operador', 1, 1), (26, 1, 1, NULL, 'Relatórios', 9, 1);");
            // OperadorLogado is static state shared by every test; it must be reloaded after
            // Recriar because the restrictions inserted later are keyed on its id.
            using (var db = new VallaRelOnlineEntities())
                ConfiguracaoOperador.OperadorLogado = db.Operador.First(o => o.login == "admin");
        }

        /// <summary>
        /// Keys take indexes in the order added, so 'cad' is index 0 and 'op' is index 1; the blank
        /// 16x16 bitmaps only have to exist.
        /// </summary>
        private static ImageCollection Imagens()
        {
            var imagens = new ImageCollection();
            imagens.Images.Add(new Bitmap(16, 16), "cad");
            imagens.Images.Add(new Bitmap(16, 16), "op");
            return imagens;
        }

        /// <summary>
        /// Separators become "-" so a whole drop-down can be compared with one string sequence.
        /// </summary>
        private static string Texto(ToolStripItem i) => i is ToolStripSeparator ? "-" : i.Text;

        // the classic menu: visible items in order, separators, shortcut text, the operator's block (GeracaoMenus only);
        // clicking an item opens its screen
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GerarMenuEClicar(bool novo)
        {
            Preparar();
            // Blocks screen 3 for the operator; the effect is checked below on the Operadores
            // item.
            BancoTeste.Executar("INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (3, @p0, 1)", ConfiguracaoOperador.OperadorLogado.id);
            // Captured outside the UI call because the assertion on it runs after Ui.Executar
            // returns.
            Form aberta = null;
            Ui.Executar(() =>
            {
                MenuStrip ms = novo ? new GeracaoMenusNovo().gerarMenu(0) : new GeracaoMenus().gerarMenu(0);
                Assert.Equal("mnPrincipal", ms.Name);
                Assert.Equal(new[] { "Cadastros", "Movimentação", "Fiscal", "Caixa", "Sistema" }, ms.Items.Cast<ToolStripItem>().Select(Texto));
                var cadastros = ((ToolStripMenuItem)ms.Items[0]).DropDownItems.Cast<ToolStripItem>().ToList();
                // The hidden Produtos item is absent, a separator sits between Estoque and
                // Operadores, and the screenless Relatórios group comes last.
                Assert.Equal(new[] { "Cadastros Gerais", "Estoque", "-", "Operadores", "Emitente", "Parceiros", "Relatórios" }, cadastros.Select(Texto));
                var operadores = (ToolStripMenuItem)cadastros[3];
                // Packing the three values into one array checks them in one assertion: the new
                // generator keeps the blocked item enabled and regular, the old one disables it
                // and sets it in italics.
                Assert.Equal(new object[] { novo, novo ? FontStyle.Regular : FontStyle.Italic, "Parceiros do operador" },
                    new object[] { operadores.Enabled, operadores.Font.Style, Texto(operadores.DropDownItems[0]) });
                // The two shortcut columns are joined with " + ", so 'Ctrl' and 'E' give "Ctrl +
                // E".
                Assert.Equal("Ctrl + E", ((ToolStripMenuItem)cadastros[4]).ShortcutKeyDisplayString);

                // The click opens the screen at once, so it can be found by name and closed inside
                // the UI call, leaving no window for later tests.
                cadastros[4].PerformClick();
                aberta = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ucCadEmitente");
                aberta?.Close();
            });
            Assert.Equal("Emitente", aberta?.Text);
        }

        // an item still on the old XML import screen (100) offers the new one (127); Yes rewrites the item
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ItemDaTelaAntigaDeImportacaoOfereceANova(bool novo)
        {
            Preparar();
            // Both screens point to control types that exist, so either one can be instantiated;
            // item 27 hangs under item 3 and shows up in the third top menu.
            BancoTeste.Executar(@"INSERT INTO Telas (id, controle, descricao) VALUES (100, 'Cadastros.ucConsProduto, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Importar XML'),
                (127, 'Cadastros.ucConsPedido, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Importar XML (nova)');
                INSERT INTO MenuItens (id, idMenu, idMenuItemPai, idTela, descricao, ordem, idnVisivel) VALUES (27, 1, 3, 100, 'Importar XML', 9, 1);");
            // Ui.Executar returns each dialog it saw as "title: text"; the Resposta answers the
            // "Atenção" prompt with Yes.
            var vistos = Ui.Executar(() =>
            {
                MenuStrip ms = novo ? new GeracaoMenusNovo().gerarMenu(0) : new GeracaoMenus().gerarMenu(0);
                ((ToolStripMenuItem)ms.Items[2]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Importar XML").PerformClick();
                // ToList copies the forms first, because closing them while enumerating OpenForms
                // would change the collection.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Name.StartsWith("ucCons")).ToList()) f.Close();
            }, Resposta.Titulo("Atenção", f => f.DialogResult = DialogResult.Yes));
            Assert.Contains(vistos, v => v.StartsWith("Atenção: Uma Nova Tela de Importação do XML está Disponível."));
            // Answering Yes must persist: the item now points to screen 127 instead of 100.
            Assert.Equal(127, Convert.ToInt32(BancoTeste.Escalar("SELECT idTela FROM MenuItens WHERE id = 27")));
        }

        // the accordion: "Acesso rápido" first (most opened screen first), then every level with separators, items
        // for screens and groups for the rest, images by key
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GerarAccordion(bool novo)
        {
            Preparar();
            // Images must be set before generation so the keys can resolve to indexes.
            var acc = new AccordionControl { Images = Imagens() };
            if (novo) new GeracaoMenusNovo().gerarAccordion(acc, 1); else new GeracaoMenus().gerarAccordion(acc, 1);

            Assert.Equal(new[] { "Acesso rápido", "Cadastros", "Movimentação", "Fiscal", "Caixa", "Sistema" }, acc.Elements.Select(e => e.Text));
            // Emitente leads "Acesso rápido" because its open count of 5 was raised above the
            // seed's; the list is expected to hold 10 elements.
            Assert.Equal(new object[] { "Emitente", 10 }, new object[] { acc.Elements[0].Elements[0].Text, acc.Elements[0].Elements.Count });
            var cadastros = acc.Elements[1];
            // Cadastros takes key 'cad', so index 0, and is a Group.
            Assert.Equal(new object[] { ElementStyle.Group, 0 }, new object[] { cadastros.Style, cadastros.ImageIndex });
            Assert.Equal(new[] { "Cadastros Gerais", "Estoque", "-", "Operadores", "Emitente", "Parceiros", "Relatórios" },
                cadastros.Elements.Select(e => e is AccordionControlSeparator ? "-" : e.Text));
            var operadores = cadastros.Elements[3];
            // Operadores is an Item because it has a screen, even though it has a child; its key
            // 'op' gives index 1.
            Assert.Equal(new object[] { ElementStyle.Item, 1, "Parceiros do operador" }, new object[] { operadores.Style, operadores.ImageIndex, operadores.Elements.Single().Text });
            // Emitente's key 'x' is missing, giving -1, and Relatórios, having no screen, is a
            // Group.
            Assert.Equal(new object[] { -1, ElementStyle.Group }, new object[] { cadastros.Elements[4].ImageIndex, cadastros.Elements[6].Style });
        }

        // the nav bar: a group per top item and only its direct children; with no menu given, the default menu
        // flagged for the nav bar
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GerarNavBar(bool novo)
        {
            Preparar();
            var nav = new NavBarControl { LargeImages = Imagens() };
            if (novo) new GeracaoMenusNovo().gerarNavBar(nav, 1); else new GeracaoMenus().gerarNavBar(nav, 1);

            Assert.Equal(new[] { "Cadastros", "Movimentação", "Fiscal", "Caixa", "Sistema" }, nav.Groups.Select(g => g.Caption));
            var itens = nav.Groups[0].ItemLinks;
            Assert.Equal(new[] { "Cadastros Gerais", "Estoque", "-", "Operadores", "Emitente", "Parceiros", "Relatórios" },
                itens.Select(i => i is NavBarSeparatorItem ? "-" : i.Caption));
            // UseImage is expected to be true only where the key resolved: true for Operadores at
            // index 1, false for Emitente at -1.
            Assert.Equal(new object[] { 0, 1, true, -1, false }, new object[] { nav.Groups[0].LargeImageIndex, itens[3].LargeImageIndex,
                itens[3].Appearance.Options.UseImage, itens[4].LargeImageIndex, itens[4].Appearance.Options.UseImage });

            // A second menu flagged as default and for the nav bar, with one parentless item,
            // which must become the only group when gerarNavBar gets no menu id.
            BancoTeste.Executar(@"INSERT INTO Menu (id, descricao, idnPadrao, idnUtilizaNavBar) VALUES (2, 'NAVBAR', 1, 1);
                INSERT INTO MenuItens (idMenu, descricao, ordem, idnVisivel) VALUES (2, 'Só na barra', 1, 1)");
            var padrao = new NavBarControl();
            if (novo) new GeracaoMenusNovo().gerarNavBar(padrao); else new GeracaoMenus().gerarNavBar(padrao);
            Assert.Equal(new[] { "Só na barra" }, padrao.Groups.Select(g => g.Caption));
        }

        [Fact]
        public void SemMenuCadastradoNaoMonta()
        {
            BancoTeste.Recriar();
            // Clears the items before the menus so the parent rows go last.
            BancoTeste.Executar("DELETE FROM MenuItens; DELETE FROM Menu");
            var chamadas = new List<Action> { () => new GeracaoMenus().gerarMenu(), () => new GeracaoMenus().gerarAccordion(new AccordionControl()),
                () => new GeracaoMenus().gerarNavBar(new NavBarControl()), () => new GeracaoMenusNovo().gerarMenu(),
                () => new GeracaoMenusNovo().gerarAccordion(new AccordionControl()), () => new GeracaoMenusNovo().gerarNavBar(new NavBarControl()) };
            foreach (var chamada in chamadas)
                Assert.Equal("Nenhum menu cadastrado no banco de dados, não é possível continuar", Assert.Throws<Exception>(chamada).Message);
        }

        // AbrirTelaNavBar gives the screen in a titled form and counts the opening; a block on the operator or on
        // his group, a screen already open or an unknown control give no form
        [Fact]
        public void AbrirTelaNavBar()
        {
            Preparar();
            // Screen 3 is blocked for the operator and screen 5 for group 7, which the operator
            // joins here.
            BancoTeste.Executar(@"UPDATE Operador SET idGrupoOperador = 7 WHERE login = 'admin';
                INSERT INTO OperadorRestricao (idTela, idOperador, idnBloquearAcesso) VALUES (3, @p0, 1);
                INSERT INTO OperadorRestricao (idTela, idGrupoOperador, idnBloquearAcesso) VALUES (5, 7, 1);", ConfiguracaoOperador.OperadorLogado.id);
            // The loaded entity is not refreshed by the UPDATE, so the in-memory group is set by
            // hand to match it.
            ConfiguracaoOperador.OperadorLogado.idGrupoOperador = 7;
            // Builds the assembly-qualified type name that AbrirTelaNavBar instantiates.
            string Controle(string tipo) => "Cadastros." + tipo + ", Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
            var resultados = new List<Form>();
            object[] primeira = null;
            var vistos = Ui.Executar(() =>
            {
                var host = new Form();
                var dm = new DocumentManager { ContainerControl = host, View = new TabbedView() };
                Form tela = Funcoes.AbrirTelaNavBar(Controle("ucCadEmitente"), "Emitente (aba)", dm, host);
                resultados.Add(tela);
                // Captured before the host is disposed, while the form and its control still
                // exist.
                primeira = new object[] { tela.Text, tela.Name, tela.Controls[0] is Cadastros.ucCadEmitente };
                // Adding the form as a document is what makes the next request for the same
                // control count as already open.
                dm.View.AddDocument(tela);
                resultados.Add(Funcoes.AbrirTelaNavBar(Controle("ucCadEmitente"), "Emitente", dm, host));
                resultados.Add(Funcoes.AbrirTelaNavBar(Controle("ucConsOperador"), "Operadores", dm, host));
                resultados.Add(Funcoes.AbrirTelaNavBar(Controle("ucConsParceiro2"), "Parceiros", dm, host));
                // An unknown control is expected to return null without adding a dialog, since
                // only three messages are expected.
                resultados.Add(Funcoes.AbrirTelaNavBar(Controle("ucNaoExiste"), "?", dm, host));
                host.Dispose();
            });
            Assert.Equal(new object[] { "Emitente (aba)", "ucCadEmitente", true }, primeira);
            Assert.Equal(new Form[] { null, null, null, null }, resultados.Skip(1));
            Assert.Equal(new[] { "Atenção: A Tela já está aberta, e está configurada para abrir apenas uma vez.\r\nEntre em contato com o suporte para maiores detalhes.",
                "Atenção: Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!",
                "Atenção: O Grupo do operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!" }, vistos);
            // The count goes from 5 to 6: only the one successful opening is counted, and the
            // refused ones are not.
            Assert.Equal(6, Convert.ToInt32(BancoTeste.Escalar("SELECT qtdVezesAberta FROM Telas WHERE id = 4")));
        }
    }
}
