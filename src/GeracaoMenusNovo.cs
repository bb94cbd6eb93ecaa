/*
 * Builds the application's menus from the MenuItens and Menu tables into three kinds of control: a
 * DevExpress AccordionControl, a DevExpress NavBarControl, or a WinForms MenuStrip. Each public
 * generator picks a menu id (the given one, or else a default row, or else the first row), loads
 * that menu's visible top-level items sorted by ordem then descricao, and hands each item to the
 * matching adicionarItensFilho overload to add its children. A single entity context is shared by
 * every builder and by the click handler, so each loaded list is refreshed from the database
 * first. On the MenuStrip, items linked to a screen open it through Funcoes.AbrirTela on click,
 * and child items can also be dragged to hand a DadosArrasteMenu to the MDI parent.
 */
using BancoDados;
using Cadastros;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraGrid;
using System;
using System.Data.Entity.Core.Objects;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VallaRel
{
    public class GeracaoMenusNovo
    {
        /// <summary>
        /// Where the left button went down, in the pressed item's own coordinates; MouseMove
        /// compares against it to decide when a drag starts.
        /// </summary>
        private Point _dragStartPoint;
        /// <summary>
        /// Item pressed with the left button and not yet dragged; null means no drag is pending,
        /// and it is cleared once a drag is attempted.
        /// </summary>
        private ToolStripMenuItem _dragMenuItem;

        /// <summary>
        /// One context lives as long as this object and is reused by every builder and by
        /// itemMenu_Click, which is why the builders call Refresh before using loaded rows.
        /// </summary>
        private VallaRelOnlineEntities modelo = new VallaRelOnlineEntities();
        /// <summary>
        /// Given to Funcoes.AbrirTela as the parent of opened screens and used as the source of
        /// DoDragDrop; while null, a drag gesture starts nothing.
        /// </summary>
        private Form mdiParent = null;
        private DockManager dockManager = null;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager = null;

        /// <summary>
        /// All three arguments are optional; the dock and document managers are only passed on to
        /// Funcoes.AbrirTela when a screen is opened.
        /// </summary>
        public GeracaoMenusNovo(Form mdiParentInf = null, DockManager dockManagerInf = null, DevExpress.XtraBars.Docking2010.DocumentManager documentManagerInf = null)
        {
            mdiParent = mdiParentInf;
            dockManager = dockManagerInf;
            documentManager = documentManagerInf;
        }


        /// <summary>
        /// Adds the visible children of item under an accordion element, recursing through every
        /// non-separator child so the whole subtree below a top-level item is built.
        /// </summary>
        private void adicionarItensFilho(MenuItens item, AccordionControlElement tsMenuItem, AccordionControl controle)
        {
            var listaSubMenus = modelo.MenuItens.Where(c => c.idMenuItemPai == item.id && c.idnVisivel == true)
                                                                       .OrderBy(c => c.ordem)
                                                                       .ThenBy(c => c.descricao)
                                                                       .ToList();

            // StoreWins overwrites any values the long-lived context already cached for these rows
            // with the current database values, so edits made elsewhere since the last build show
            // up.
            modelo.Refresh(RefreshMode.StoreWins, listaSubMenus);


            foreach (MenuItens m in listaSubMenus)
            {
                // A row whose description is exactly "-" becomes a separator and gets no children,
                // even if rows point to it as their parent.
                if (m.descricao == "-")
                {
                    AccordionControlSeparator separator = new AccordionControlSeparator();
                    tsMenuItem.Elements.Add(separator);

                }
                else
                {
                    AccordionControlElement tsMenu = new AccordionControlElement();

                    tsMenu.Text = m.descricao;
                    tsMenu.Tag = m.id;

                    // A blank description falls back to the linked screen's description; with no
                    // screen the element stays without text.
                    if (string.IsNullOrWhiteSpace(tsMenu.Text) && m.Telas != null)
                        tsMenu.Text = m.Telas.descricao;

                    // The image name is looked up only when the control's Images is an
                    // ImageCollection; any other image source leaves the element without an image.
                    if (!string.IsNullOrWhiteSpace(m.imagem) && controle.Images != null && controle.Images is ImageCollection)
                    {
                        var imagens = controle.Images as ImageCollection;

                        // IndexOf returns -1 when no key matches the name, so an unknown image
                        // name leaves the default index untouched.
                        int index = imagens.Images.Keys.IndexOf(m.imagem);

                        if (index >= 0)
                        {
                            // Defina o índice da imagem desejada
                            tsMenu.ImageIndex = index;
                        }
                    }

                    //Adiona a tela ao menu
                    if (m.Telas != null)
                    {
                        // A row linked to a screen becomes a clickable Item; a row without one
                        // becomes a Group that only holds other elements.
                        tsMenu.Style = ElementStyle.Item;
                        if (string.IsNullOrWhiteSpace(m.descricao))
                            tsMenu.Text = m.Telas.descricao;

                        tsMenuItem.Elements.Add(tsMenu);
                    }
                    else
                    {
                        tsMenu.Style = ElementStyle.Group;
                        tsMenuItem.Elements.Add(tsMenu);
                    }

                    // Recursing for both styles means an Item can still carry children; recursion
                    // stops at rows that have no visible children.
                    adicionarItensFilho(m, tsMenu, controle);
                }
            }
        }

        /// <summary>
        /// MenuStrip version of the same recursive walk: each visible child becomes a dropdown
        /// item, and only children linked to a screen get the click and drag handlers.
        /// </summary>
        private void adicionarItensFilho(MenuItens item, ToolStripMenuItem tsMenuItem)
        {
            var listaSubMenus = modelo.MenuItens.Where(c => c.idMenuItemPai == item.id && c.idnVisivel == true)
                                                                       .OrderBy(c => c.ordem)
                                                                       .ThenBy(c => c.descricao)
                                                                       .ToList();

            modelo.Refresh(RefreshMode.StoreWins, listaSubMenus);


            foreach (MenuItens m in listaSubMenus)
            {
                if (m.descricao == "-")
                {
                    tsMenuItem.DropDownItems.Add(new ToolStripSeparator());

                }
                else
                {
                    ToolStripMenuItem tsMenu = new ToolStripMenuItem();

                    tsMenu.Text = m.descricao;
                    tsMenu.Tag = m.id;
                    tsMenu.ShowShortcutKeys = true;
                    // ✅ Configurar hotkey ANTES de adicionar ao menu
                    if (string.IsNullOrWhiteSpace(tsMenu.Text) && m.Telas != null)
                        tsMenu.Text = m.Telas.descricao;

                    //Adiona a tela ao menu
                    if (m.Telas != null)
                    {
                        // Only items linked to a screen react to clicks; the rest just open their
                        // submenu.
                        tsMenu.Click += itemMenu_Click;

                        if (string.IsNullOrWhiteSpace(m.descricao))
                            tsMenu.Text = m.Telas.descricao;

                        // Only the display text is set, as "A + B", and only when both shortcut
                        // fields are filled; ShortcutKeys itself stays unset, so no key
                        // combination is bound here.
                        if (!string.IsNullOrWhiteSpace(m.Telas.teclaAtalho1) && !string.IsNullOrWhiteSpace(m.Telas.teclaAtalho2))
                        {
                            tsMenu.ShortcutKeyDisplayString = m.Telas.teclaAtalho1 + " + " + m.Telas.teclaAtalho2;
                        }

                        // Drag handlers are wired only here, so top-level MenuStrip items and
                        // items without a screen can never be dragged.
                        tsMenu.MouseDown += ToolStripItem_MouseDown;
                        tsMenu.MouseMove += ToolStripItem_MouseMove;
                    }

                    // Items without a screen are still added, so they can hold their own children
                    // as submenus.
                    tsMenuItem.DropDownItems.Add(tsMenu);

                    adicionarItensFilho(m, tsMenu);
                }
            }
        }

        /// <summary>
        /// Records the press, which starts a possible drag checked later in
        /// ToolStripItem_MouseMove.
        /// </summary>
        private void ToolStripItem_MouseDown(object sender, MouseEventArgs e)
        {
            // Guarda o item e o ponto de início para ver depois se o movimento é um drag
            if (e.Button == MouseButtons.Left && sender is ToolStripMenuItem tsi)
            {
                _dragStartPoint = e.Location;
                _dragMenuItem = tsi;
            }
        }

        private void ToolStripItem_MouseMove(object sender, MouseEventArgs e)
        {
            // The drag needs the left button still held and a press recorded by
            // ToolStripItem_MouseDown.
            if (e.Button != MouseButtons.Left || _dragMenuItem == null)
                return;

            // Moving over an item other than the one pressed does not start a drag.
            if (!(sender is ToolStripMenuItem tsi) || tsi != _dragMenuItem)
                return;

            // só começa o drag se movimentar um pouco
            if (Math.Abs(e.X - _dragStartPoint.X) > SystemInformation.DragSize.Width ||
                Math.Abs(e.Y - _dragStartPoint.Y) > SystemInformation.DragSize.Height)
            {
                // Starts only once the pointer leaves the system drag rectangle on either axis;
                // with a 4x4 drag size and a press at (10,10), a move to (15,11) starts the drag
                // because 5 > 4, while (13,13) does not.
                try
                {
                    // Tag holds the boxed int id set while the menu was built, so a direct cast
                    // works.
                    int idMenuItem = (int)_dragMenuItem.Tag;
                    // A separate short-lived context reads the row and its screen from the
                    // database, not from the shared cached one.
                    using (var ctx = new VallaRelOnlineEntities())
                    {
                        var menuItem = ctx.MenuItens.FirstOrDefault(m => m.id == idMenuItem);
                        if (menuItem != null && menuItem.Telas != null)
                        {
                            // The payload carries the screen's control, the title (the item's
                            // description, or the screen's when empty) and the screen id.
                            var dados = new DadosArrasteMenu
                            {
                                controle = menuItem.Telas.controle,
                                descricao = string.IsNullOrEmpty(menuItem.descricao) ? menuItem.Telas.descricao : menuItem.descricao,
                                idTela = menuItem.Telas.id
                            };

                            // Faz o DoDragDrop apenas UMA vez com o dado correto
                            _dragMenuItem = null;

                            // DoDragDrop does not return until the drop ends, so the pending item
                            // is cleared before the call to keep moves during the drag from
                            // starting another one.
                            if (mdiParent != null)
                                mdiParent.DoDragDrop(dados, DragDropEffects.Copy);
                        }
                    }
                }
                catch
                {
                }
                // Cleared on every path, including when the lookup throws and the exception is
                // discarded, so one press gives at most one drag attempt.
                _dragMenuItem = null;
            }
        }

        /// <summary>
        /// NavBar version; it does not recurse, so only the direct children of a top-level item
        /// appear, as links inside that item's group.
        /// </summary>
        private void adicionarItensFilho(MenuItens item, DevExpress.XtraNavBar.NavBarGroup group, DevExpress.XtraNavBar.NavBarControl navBar)
        {
            var listaSubMenus = modelo.MenuItens.Where(c => c.idMenuItemPai == item.id && c.idnVisivel == true)
                                                                       .OrderBy(c => c.ordem)
                                                                       .ThenBy(c => c.descricao)
                                                                       .ToList();

            modelo.Refresh(RefreshMode.StoreWins, listaSubMenus);


            foreach (MenuItens m in listaSubMenus)
            {
                if (m.descricao == "-")
                {
                    var separador = new DevExpress.XtraNavBar.NavBarSeparatorItem();

                    // Separators are added to the group's links the same way as items.
                    group.ItemLinks.Add(separador);

                }
                else
                {
                    DevExpress.XtraNavBar.NavBarItem tsMenu = new DevExpress.XtraNavBar.NavBarItem();

                    tsMenu.Caption = m.descricao;
                    tsMenu.Tag = m.id;

                    if (!string.IsNullOrWhiteSpace(m.imagem) && navBar.LargeImages != null && navBar.LargeImages is ImageCollection)
                    {
                        var imagens = navBar.LargeImages as ImageCollection;

                        int index = imagens.Images.Keys.IndexOf(m.imagem);

                        if (index >= 0)
                        {
                            tsMenu.LargeImageIndex = index;
                            // The image is chosen from LargeImages, and UseImage is enabled only
                            // when a matching key was found.
                            tsMenu.Appearance.Options.UseImage = true;
                        }
                    }

                    if (string.IsNullOrWhiteSpace(tsMenu.Caption) && m.Telas != null)
                        tsMenu.Caption = m.Telas.descricao;

                    // Items are added whether or not they have a screen; no click handler is
                    // attached here.
                    group.ItemLinks.Add(tsMenu);
                }
            }
        }

        /// <summary>
        /// Fills menuRetorno with an optional quick-access group followed by one group per
        /// top-level item of the chosen menu; the elements are appended, not cleared first.
        /// </summary>
        public void gerarAccordion(AccordionControl menuRetorno, int idMenuInf = 0)
        {
            int idMenu = idMenuInf;

            // With no id given, it takes the first menu marked default and flagged for the NavBar,
            // then any menu at all; with no menu rows it throws.
            if (idMenu == 0)
            {
                BancoDados.Menu menu = (from c in modelo.Menu
                                        where c.idnPadrao && c.idnUtilizaNavBar == true
                                        select c).FirstOrDefault();

                if (menu != null)
                    modelo.Refresh(RefreshMode.StoreWins, menu);

                if (menu == null)
                {
                    menu = (from c in modelo.Menu
                            select c).FirstOrDefault();

                    if (menu == null)
                        throw new Exception("Nenhum menu cadastrado no banco de dados, não é possível continuar");
                    else
                        idMenu = menu.id;
                }
                else
                    idMenu = menu.id;
            }

            // Quick access takes the 10 most opened screens across all screens, not only those in
            // the chosen menu; ties on the count are ordered by earliest last opening, so with
            // counts 5, 5, 3 the 5 opened earlier comes first.
            var telasMaisAbertas = modelo.Telas.OrderByDescending(c => c.qtdVezesAberta).ThenBy(c => c.dataUltimaAbertura).Take(10).ToList();


            if (telasMaisAbertas.Count > 0)
            {
                var grupoAcessoRapido = new AccordionControlElement(ElementStyle.Group);
                grupoAcessoRapido.Text = "Acesso rápido";
                grupoAcessoRapido.Expanded = true;
                grupoAcessoRapido.ImageIndex = 101;

                foreach (var menuConsultado in telasMaisAbertas)
                {
                    // A screen is shown through its first linked menu item and skipped when it has
                    // none, so the group can end up empty while still being added.
                    var menuItem = menuConsultado.MenuItens.FirstOrDefault();
                    if (menuItem == null)
                        continue;

                    AccordionControlElement tsMenu = new AccordionControlElement(ElementStyle.Item);

                    tsMenu.Tag = menuItem.id;


                    if (!string.IsNullOrWhiteSpace(menuItem.imagem) && menuRetorno.Images != null && menuRetorno.Images is ImageCollection)
                    {
                        var imagens = menuRetorno.Images as ImageCollection;

                        int index = imagens.Images.Keys.IndexOf(menuItem.imagem);

                        if (index >= 0)
                        {
                            tsMenu.ImageIndex = index;
                        }
                    }

                    // The item's description is shown, or the screen's description when it is
                    // blank.
                    tsMenu.Text = string.IsNullOrWhiteSpace(menuItem.descricao) ? menuConsultado.descricao : menuItem.descricao;

                    grupoAcessoRapido.Elements.Add(tsMenu);


                }

                // Added before the top-level groups, so quick access appears first in the control.
                menuRetorno.Elements.Add(grupoAcessoRapido);
            }



            // Top-level items are those of the chosen menu with no parent, filtered and sorted
            // like the children.
            var listaMenus = modelo.MenuItens.Where(c => c.idMenu == idMenu && c.idMenuItemPai == null && c.idnVisivel == true)
                                                                       .OrderBy(c => c.ordem)
                                                                       .ThenBy(c => c.descricao)
                                                                       .ToList();
            modelo.Refresh(RefreshMode.StoreWins, listaMenus);
            foreach (MenuItens m in listaMenus)
            {
                AccordionControlElement tsMenu = new AccordionControlElement();
                tsMenu.Tag = m.id;


                if (!string.IsNullOrWhiteSpace(m.imagem) && menuRetorno.Images != null && menuRetorno.Images is ImageCollection)
                {
                    var imagens = menuRetorno.Images as ImageCollection;

                    int index = imagens.Images.Keys.IndexOf(m.imagem);

                    if (index >= 0)
                    {
                        // Defina o índice da imagem desejada
                        tsMenu.ImageIndex = index;
                    }
                }

                tsMenu.Text = m.descricao;
                // Top-level entries are always groups, even when linked to a screen.
                tsMenu.Style = ElementStyle.Group;

                menuRetorno.Elements.Add(tsMenu);

                adicionarItensFilho(m, tsMenu, menuRetorno);

            }
        }


        public void gerarNavBar(DevExpress.XtraNavBar.NavBarControl menuRetorno, int idMenuInf = 0)
        {
            int idMenu = idMenuInf;

            if (idMenu == 0)
            {
                BancoDados.Menu menu = (from c in modelo.Menu
                                        where c.idnPadrao && c.idnUtilizaNavBar == true
                                        select c).FirstOrDefault();

                if (menu != null)
                    modelo.Refresh(RefreshMode.StoreWins, menu);

                if (menu == null)
                {
                    menu = (from c in modelo.Menu
                            select c).FirstOrDefault();

                    if (menu == null)
                        throw new Exception("Nenhum menu cadastrado no banco de dados, não é possível continuar");
                    else
                        idMenu = menu.id;
                }
                else
                    idMenu = menu.id;
            }

            var listaMenus = modelo.MenuItens.Where(c => c.idMenu == idMenu && c.idMenuItemPai == null && c.idnVisivel == true)
                                                                       .OrderBy(c => c.ordem)
                                                                       .ThenBy(c => c.descricao)
                                                                       .ToList();
            modelo.Refresh(RefreshMode.StoreWins, listaMenus);
            foreach (MenuItens m in listaMenus)
            {
                var group = new DevExpress.XtraNavBar.NavBarGroup();

                group.Tag = m.id;

                if (!string.IsNullOrWhiteSpace(m.imagem) && menuRetorno.LargeImages != null && menuRetorno.LargeImages is ImageCollection)
                {
                    var imagens = menuRetorno.LargeImages as ImageCollection;

                    int index = imagens.Images.Keys.IndexOf(m.imagem);

                    if (index >= 0)
                    {
                        // Defina o índice da imagem desejada
                        group.LargeImageIndex = index;
                    }
                }

                group.Caption = m.descricao;

                // The group's links are filled before the group is added to the control.
                adicionarItensFilho(m, group, menuRetorno);

                menuRetorno.Groups.Add(group);

            }
        }

        /// <summary>
        /// Builds a new MenuStrip with one top-level item per visible root row and returns it
        /// without attaching it to any form.
        /// </summary>
        public MenuStrip gerarMenu(int idMenuInf = 0)
        {
            int idMenu = idMenuInf;

            if (idMenu == 0)
            {
                // Unlike the accordion and NavBar builders, the default menu here only needs the
                // default flag, not the NavBar flag.
                BancoDados.Menu menu = (from c in modelo.Menu
                                        where c.idnPadrao
                                        select c).FirstOrDefault();

                if (menu != null)
                    modelo.Refresh(RefreshMode.StoreWins, menu);

                if (menu == null)
                {
                    menu = (from c in modelo.Menu
                            select c).FirstOrDefault();

                    if (menu == null)
                        throw new Exception("Nenhum menu cadastrado no banco de dados, não é possível continuar");
                    else
                        idMenu = menu.id;
                }
                else
                    idMenu = menu.id;
            }


            var listaMenus = modelo.MenuItens.Where(c => c.idMenu == idMenu && c.idMenuItemPai == null && c.idnVisivel == true)
                                                                       .OrderBy(c => c.ordem)
                                                                       .ThenBy(c => c.descricao)
                                                                       .ToList();
            modelo.Refresh(RefreshMode.StoreWins, listaMenus);

            //Contrução do menu
            MenuStrip menuStripPrincipal = new MenuStrip();

            //Configurações do menu
            menuStripPrincipal.Name = "mnPrincipal";

            ToolStripMenuItem tsMenuAuxiliar;

            foreach (MenuItens m in listaMenus)
            {
                //Adiciona menu principal
                tsMenuAuxiliar = new ToolStripMenuItem();
                tsMenuAuxiliar.Tag = m.id;
                tsMenuAuxiliar.Text = m.descricao;
                tsMenuAuxiliar.ShowShortcutKeys = true;

                //Adiona a tela ao menu
                if (m.Telas != null)
                {
                    // Top-level items with a screen open it on click but get no drag handlers.
                    tsMenuAuxiliar.Click += itemMenu_Click;

                    if (string.IsNullOrWhiteSpace(m.descricao))
                        tsMenuAuxiliar.Text = m.Telas.descricao;
                }

                // Children are added before the item is placed on the strip.
                adicionarItensFilho(m, tsMenuAuxiliar);

                menuStripPrincipal.Items.Add(tsMenuAuxiliar);
            }

            return menuStripPrincipal;
        }

        /// <summary>
        /// Reloads the clicked item by the id in its Tag and opens its screen with the operator's
        /// maximize preference.
        /// </summary>
        private void itemMenu_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsMenu = sender as ToolStripMenuItem;
                // Tag is parsed from its text, which works because the builders store the numeric
                // id there.
                int idMenuItem = int.Parse(tsMenu.Tag.ToString());
                var menuItem = modelo.MenuItens.Where(c => c.id == idMenuItem)
                                                       .FirstOrDefault();


                // Read from the operator configuration on every click, so a change to that setting
                // applies to the next screen opened.
                bool abrirMaximizada = BancoDados.ConfiguracaoOperador.idnAbrirTelasMaximizadas;

                if (menuItem.Telas != null)
                {
                    // For the item pointing at screen 100 a Yes/No question is shown first; Yes
                    // saves screen 127 as the item's screen id before opening.
                    if (menuItem.idTela == 100)
                    {
                        System.Text.StringBuilder mensagem = new System.Text.StringBuilder("");
                        mensagem.AppendLine("Uma Nova Tela de Importação do XML está Disponível.");
                        mensagem.AppendLine("");
                        mensagem.AppendLine("Confira algumas melhorias da nova Tela:");
                        mensagem.AppendLine("");
                        mensagem.AppendLine("- Uma nova maneira de Cadastrar os Produtos Novos, sendo possível definir todas as informações e cadastrar tudo em um só clique;");
                        mensagem.AppendLine("");
                        mensagem.AppendLine("- Opção para cadastrar Classificações para um novo Produto;");
                        mensagem.AppendLine("");
                        mensagem.AppendLine("- Facilidade para vincular os Produtos já cadastrados;");
                        mensagem.AppendLine("");
                        mensagem.AppendLine("- O Sistema salva o produto vinculado logo ao relacionar ou cadastrar, podendo continuar em outro momento;");
                        mensagem.AppendLine("");
                        mensagem.AppendLine("");
                        mensagem.AppendLine("Deseja alterar para a Nova Tela?");

                        if (MessageBox.Show(mensagem.ToString(), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            menuItem.idTela = 127;
                            modelo.ApplyCurrentValues(menuItem.EntityKey.EntitySetName, menuItem);
                            modelo.SaveChanges();
                        }
                    }

                    // The menu item's own description, or the screen's when it has none, is passed as
                    // the screen title, together with the dock and document managers given to the constructor.
                    Funcoes.AbrirTela(menuItem.Telas.controle, string.IsNullOrWhiteSpace(menuItem.descricao) ? menuItem.Telas.descricao : menuItem.descricao, this.mdiParent, false, abrirMaximizada, dockManager,documentManager);
                }
            }
        }
    }
}
