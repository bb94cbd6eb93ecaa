/*
 * Builds application menus from MenuItens rows into one of three controls: a DevExpress
 * AccordionControl, a NavBarControl or a WinForms MenuStrip. Each public generator picks a menu id
 * (the one passed in, else a default menu, else the first menu) and loads that menu's visible
 * top-level items ordered by ordem, then descricao. It then fills in the children through the
 * adicionarItensFilho overload that matches the control type. Only MenuStrip items get click and
 * drag handlers; a click opens the linked screen through Funcoes.AbrirTela with the form and
 * docking managers given to the constructor. gerarMenu must run before the MenuStrip child
 * overload, because it fills listaTelasRestricao.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraNavBar;
using BancoDados;
using System.Drawing;

namespace VallaRel
{
    public class GeracaoMenus
    {
        // Variáveis
        Form mdiParent = null;
        /// <summary>
        /// Passed through unchanged to Funcoes.AbrirTela when a menu item is clicked.
        /// </summary>
        DockManager dockManager = null;
        DocumentManager documentManager = null;
        /// <summary>
        /// Ids of Telas blocked for the logged operator or the operator's group. The list is
        /// rebuilt on each gerarMenu call and is read only while MenuStrip children are built, so
        /// it is null until gerarMenu has run.
        /// </summary>
        private List<int> listaTelasRestricao;

        /// <summary>
        /// Every argument is optional; with a null mdiParent the drag in ToolStripItem_MouseMove
        /// never starts, and AbrirTela receives null as the parent.
        /// </summary>
        public GeracaoMenus(Form mdiParentInf = null, DockManager dockManagerInf = null, DocumentManager documentManagerInf = null)
        {
            mdiParent = mdiParentInf;
            dockManager = dockManagerInf;
            documentManager = documentManagerInf;
        }

        /// <summary>
        /// Accordion child builder: each call opens its own context and queries its own children,
        /// so a tree with n non-separator elements makes n queries, each nested inside the caller's
        /// still-open context. Elements linked to a Telas become Item style and the rest become
        /// Group style; every non-separator element is walked again, so an Item can still hold
        /// children.
        /// </summary>
        private void adicionarItensFilho(MenuItens item, AccordionControlElement tsMenuItem, DevExpress.XtraBars.Navigation.AccordionControl controle)
        {
            using (VallaRelOnlineEntities banco = new VallaRelOnlineEntities())
            {
                var querrySubItens = banco.MenuItens.Where(c => c.idMenuItemPai == item.id && c.idnVisivel == true).OrderBy(c => c.ordem).ThenBy(c => c.descricao).ToList();
                // Re-reads the loaded rows from the database with store values winning over any
                // values already tracked by the context.
                banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, querrySubItens);

                foreach (MenuItens i in querrySubItens)
                {
                    // A descricao of exactly "-" stands for a separator; it gets no element and
                    // its own children are never walked.
                    if (i.descricao == "-")
                    {
                        AccordionControlSeparator separador = new AccordionControlSeparator();
                        tsMenuItem.Elements.Add(separador);
                    }
                    else
                    {
                        AccordionControlElement ts = new AccordionControlElement();
                        ts.Text = i.descricao;
                        ts.Tag = i.id;

                        if (string.IsNullOrWhiteSpace(ts.Text) && i.Telas != null)
                            ts.Text = i.Telas.descricao;

                        // The image is looked up by key name, and only when the control's Images
                        // is an ImageCollection. A name missing from the collection gives -1, and
                        // the element is left without an image.
                        if (!string.IsNullOrWhiteSpace(i.imagem) && controle.Images != null && controle.Images is DevExpress.Utils.ImageCollection)
                        {
                            DevExpress.Utils.ImageCollection imagens = controle.Images as DevExpress.Utils.ImageCollection;
                            int index = imagens.Images.Keys.IndexOf(i.imagem);

                            if (index >= 0)
                            {
                                ts.ImageIndex = index;
                            }
                        }

                        if (i.Telas != null)
                        {
                            ts.Style = ElementStyle.Item;

                            if (string.IsNullOrWhiteSpace(i.descricao))
                                ts.Text = i.Telas.descricao;

                            tsMenuItem.Elements.Add(ts);
                        }
                        else
                        {
                            ts.Style = ElementStyle.Group;
                            tsMenuItem.Elements.Add(ts);
                        }
                        // Recurses with the new element as the parent, so the element tree mirrors
                        // the idMenuItemPai chain.
                        adicionarItensFilho(i, ts, controle);
                    }
                }

            }
        }

        /// <summary>
        /// MenuStrip child builder: it makes no database calls and takes the children from the
        /// lookup built in gerarMenu. ToLookup keeps the source order, so the ordem/descricao sort
        /// holds. A key with no children yields an empty sequence, which ends the recursion.
        /// </summary>
        private void adicionarItensFilho(MenuItens item, ToolStripMenuItem tsMenuItem, ILookup<int?, MenuItens> lookupFilhos)
        {
            var subItens = lookupFilhos[item.id];
            foreach (var i in subItens)
            {
                if (i.descricao == "-")
                {
                    tsMenuItem.DropDownItems.Add(new ToolStripSeparator());
                }
                else
                {
                    ToolStripMenuItem ts = new ToolStripMenuItem();
                    ts.Text = i.descricao;
                    ts.Tag = i.id;
                    ts.ShowShortcutKeys = true;

                    // && binds tighter than ||, so the item is greyed and italicised when its
                    // screen id is in the restriction list, or when the V2 permission system is
                    // active and PodeAcessarTela rejects the screen's controle. Items without a
                    // Telas are never greyed.
                    if (i.Telas != null && (listaTelasRestricao.Contains(i.Telas.id) || BancoDados.PermissaoService.SistemaV2Ativo() && !BancoDados.PermissaoService.PodeAcessarTela(i.Telas.controle)))
                    {
                        ts.Enabled = false;
                        ts.Font = new Font(ts.Font, FontStyle.Italic);
                    }

                    // Falls back to the screen's own description when the item has no text.
                    if (string.IsNullOrWhiteSpace(ts.Text) && i.Telas != null) ts.Text = i.Telas.descricao;

                    if (i.Telas != null)
                    {
                        ts.Click += new EventHandler(itemMenu_Click);

                        if (string.IsNullOrWhiteSpace(i.descricao))
                            ts.Text = i.Telas.descricao;

                        // Shows the shortcut only when both parts are set; for example "Ctrl" and
                        // "F5" display as "Ctrl + F5". ShortcutKeyDisplayString only sets display
                        // text and binds no key.
                        if (!string.IsNullOrWhiteSpace(i.Telas.teclaAtalho1) && !string.IsNullOrWhiteSpace(i.Telas.teclaAtalho2))
                        {
                            ts.ShortcutKeyDisplayString = i.Telas.teclaAtalho1 + " + " + i.Telas.teclaAtalho2;
                        }

                        // Drag handlers go only on items linked to a screen, because only those
                        // can produce drag data.
                        ts.MouseDown += ToolStripItem_MouseDown;
                        ts.MouseMove += ToolStripItem_MouseMove;
                    }
                    tsMenuItem.DropDownItems.Add(ts);

                    // Recurses on screen items too, so an item can open a screen and also hold a
                    // dropdown.
                    adicionarItensFilho(i, ts, lookupFilhos);
                }
            }
        }

        // Campos para controle do drag
        private Point _dragStartPoint;
        /// <summary>
        /// State shared by MouseDown and MouseMove: where the left button went down, and on which
        /// item. It is cleared once a drag attempt is made.
        /// </summary>
        private ToolStripMenuItem _dragMenuItem;

        private void ToolStripItem_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && sender is ToolStripMenuItem menuItem)
            {
                // Records the press position in the item's own coordinates; MouseMove on the same
                // item reports positions in those same coordinates.
                _dragStartPoint = e.Location;
                _dragMenuItem = menuItem;
            }
        }

        /// <summary>
        /// Starts a drag only while the left button is still held on the item that was pressed, and
        /// only after the pointer leaves the system drag rectangle.
        /// </summary>
        private void ToolStripItem_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || _dragMenuItem == null)
                return;

            // Só iniciar drag se o mouse está se movendo sobre o mesmo item
            if (!(sender is ToolStripMenuItem) || sender != _dragMenuItem)
                return;

            // If DragSize is 4 by 4, a move from (10,10) to (15,11) gives a horizontal distance of
            // 5 > 4 and starts the drag, while a move to (13,12) does not.
            if (Math.Abs(e.X - _dragStartPoint.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - _dragStartPoint.Y) > SystemInformation.DragSize.Height)
            {
                try
                {
                    // Tag holds the boxed int id set when the item was built, so the cast unboxes
                    // it directly.
                    int idMenuItem = (int)_dragMenuItem.Tag;

                    using (var db = new BancoDados.VallaRelOnlineEntities())
                    {
                        // The item is reloaded from a fresh context, so the drag data reflects the
                        // current database row rather than the text shown in the menu.
                        var item = db.MenuItens.FirstOrDefault(m => m.id == idMenuItem);
                        if (item != null && item.Telas != null)
                        {
                            // Drag payload carries the screen's controle, the same description
                            // fallback used on click, and the screen id.
                            var dados = new Cadastros.DadosArrasteMenu
                            {
                                controle = item.Telas.controle,
                                descricao = string.IsNullOrEmpty(item.descricao) ? item.Telas.descricao : item.descricao,
                                idTela = item.Telas.id
                            };

                            _dragMenuItem = null; // limpar ANTES do DoDragDrop para evitar re-entrância
                            // DoDragDrop blocks until the drop ends. With no mdiParent, nothing is
                            // dragged.
                            mdiParent?.DoDragDrop(dados, DragDropEffects.Copy);
                        }
                    }
                }
                catch
                {
                    // Se ocorrer exceção, ignorar o drag sem quebrar o evento
                }

                // Also reached when the item has no screen or an exception was swallowed, so any
                // outcome requires a new press before another drag.
                _dragMenuItem = null;
            }
        }

        /// <summary>
        /// NavBar child builder: it adds only the direct children as links of the group and does
        /// not recurse, so deeper items never appear. Items get no Group/Item style split and no
        /// click handlers.
        /// </summary>
        private void adicionarItensFilho(MenuItens item, NavBarGroup group, NavBarControl navBar)
        {
            using (VallaRelOnlineEntities banco = new VallaRelOnlineEntities())
            {
                var querrySubItens = banco.MenuItens.Where(c => c.idMenuItemPai == item.id && c.idnVisivel == true).OrderBy(c => c.ordem).ThenBy(c => c.descricao).ToList();
                banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, querrySubItens);

                foreach (MenuItens i in querrySubItens)
                {
                    if (i.descricao == "-")
                    {
                        NavBarSeparatorItem separador = new NavBarSeparatorItem();
                        group.ItemLinks.Add(separador);
                    }
                    else
                    {
                        NavBarItem ts = new NavBarItem();
                        ts.Caption = i.descricao;
                        ts.Tag = i.id;

                        // Adiciona a imagem, somente se existir
                        if (!string.IsNullOrWhiteSpace(i.imagem) && navBar.LargeImages != null && navBar.LargeImages is DevExpress.Utils.ImageCollection)
                        {
                            DevExpress.Utils.ImageCollection imagens = navBar.LargeImages as DevExpress.Utils.ImageCollection;
                            int index = imagens.Images.Keys.IndexOf(i.imagem);

                            if (index >= 0)
                            {
                                ts.LargeImageIndex = index;
                                // UseImage lets the item's appearance apply the large image that
                                // was just set.
                                ts.Appearance.Options.UseImage = true;
                            }
                        }

                        if (string.IsNullOrWhiteSpace(ts.Caption) && i.Telas != null) ts.Caption = i.Telas.descricao;

                        group.ItemLinks.Add(ts);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the accordion: an optional "Acesso rápido" group first, then one Group element
        /// per visible top-level item, each filled recursively.
        /// </summary>
        public void gerarAccordion(DevExpress.XtraBars.Navigation.AccordionControl menuRetorno, int idMenuInf = 0)
        {
            using (VallaRelOnlineEntities banco = new VallaRelOnlineEntities())
            {
                int idMenu = idMenuInf;

                if (idMenu == 0)
                {
                    // The default menu here must be both idnPadrao and idnUtilizaNavBar. Without
                    // one, any first menu is used, and an empty Menu table throws. Either branch
                    // sets idMenu.
                    var querryMenuSistema = banco.Menu.Where(c => c.idnPadrao && c.idnUtilizaNavBar == true).FirstOrDefault();
                    if (querryMenuSistema != null)
                        banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, querryMenuSistema);
                    if (querryMenuSistema == null)
                    {
                        querryMenuSistema = banco.Menu.FirstOrDefault();

                        if (querryMenuSistema == null)
                            throw new Exception("Nenhum menu cadastrado no banco de dados, não é possível continuar");

                        idMenu = querryMenuSistema.id;
                    }
                    else
                        idMenu = querryMenuSistema.id;
                }

                #region Monta Acesso Rápido

                // Up to 10 screens, most opened first, with ties broken by the oldest
                // dataUltimaAbertura. The query spans all screens rather than only those of
                // idMenu.
                List<Telas> telas = banco.Telas.OrderByDescending(c => c.qtdVezesAberta).ThenBy(c => c.dataUltimaAbertura).Take(10).ToList();
                // The group is added even if every screen is later skipped for lacking a menu
                // item.
                if (telas.Count > 0)
                {
                    AccordionControlElement menuAcessoRapido = new AccordionControlElement(ElementStyle.Group);
                    menuAcessoRapido.Text = "Acesso rápido";
                    menuAcessoRapido.Expanded = true;
                    menuAcessoRapido.ImageIndex = 101;

                    foreach (Telas tela in telas)
                    {                        
                        // Uses the screen's first menu item, which can belong to a different menu.
                        // Screens with no menu item are skipped.
                        MenuItens menuTela = tela.MenuItens.FirstOrDefault();
                        if (menuTela == null)
                            continue;

                        AccordionControlElement subMenu = new AccordionControlElement(ElementStyle.Item);
                        subMenu.Tag = menuTela.id;

                        if (!string.IsNullOrWhiteSpace(menuTela.imagem) && menuRetorno.Images != null && menuRetorno.Images is DevExpress.Utils.ImageCollection)
                        {
                            DevExpress.Utils.ImageCollection imagens = menuRetorno.Images as DevExpress.Utils.ImageCollection;
                            int index = imagens.Images.Keys.IndexOf(menuTela.imagem);

                            if (index >= 0)
                            {
                                subMenu.ImageIndex = index;
                            }
                        }

                        // The menu item's description wins; when it is blank, the screen's
                        // description is used.
                        subMenu.Text = string.IsNullOrWhiteSpace(menuTela.descricao) ? tela.descricao : menuTela.descricao;

                        menuAcessoRapido.Elements.Add(subMenu);
                    }

                    menuRetorno.Elements.Add(menuAcessoRapido);
                }

                #endregion

                // Top-level items are those with no parent; they always become Group elements,
                // even when linked to a screen.
                var querryItensPrincipal = banco.MenuItens.Where(c => c.idMenu == idMenu && c.idMenuItemPai == null && c.idnVisivel == true).OrderBy(c => c.ordem).ThenBy(c => c.descricao).ToList();
                banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, querryItensPrincipal);

                foreach (MenuItens i in querryItensPrincipal)
                {
                    AccordionControlElement menuItem = new AccordionControlElement();
                    menuItem.Tag = i.id;

                    if (!string.IsNullOrWhiteSpace(i.imagem) && menuRetorno.Images != null && menuRetorno.Images is DevExpress.Utils.ImageCollection)
                    {
                        DevExpress.Utils.ImageCollection imagens = menuRetorno.Images as DevExpress.Utils.ImageCollection;
                        int index = imagens.Images.Keys.IndexOf(i.imagem);

                        if (index >= 0)
                        {
                            menuItem.ImageIndex = index;
                        }
                    }

                    menuItem.Text = i.descricao;
                    menuItem.Style = ElementStyle.Group;
                    menuRetorno.Elements.Add(menuItem);

                    adicionarItensFilho(i, menuItem, menuRetorno);
                }
            }
        }

        /// <summary>
        /// Builds the NavBar: one group per visible top-level item, each holding its direct
        /// children as items.
        /// </summary>
        public void gerarNavBar(DevExpress.XtraNavBar.NavBarControl menuRetorno, int idMenuInf = 0)
        {
            using (VallaRelOnlineEntities banco = new VallaRelOnlineEntities())
            {
                int idMenu = idMenuInf;

                if (idMenu == 0)
                {
                    var querryMenuSistema = banco.Menu.Where(c => c.idnPadrao && c.idnUtilizaNavBar == true).FirstOrDefault();
                    if (querryMenuSistema != null)
                        banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, querryMenuSistema);
                    if (querryMenuSistema == null)
                    {
                        querryMenuSistema = banco.Menu.FirstOrDefault();

                        if (querryMenuSistema == null)
                            throw new Exception("Nenhum menu cadastrado no banco de dados, não é possível continuar");

                        idMenu = querryMenuSistema.id;
                    }
                    else
                        idMenu = querryMenuSistema.id;
                }

                var querryItensPrincipal = banco.MenuItens.Where(c => c.idMenu == idMenu && c.idMenuItemPai == null && c.idnVisivel == true).OrderBy(c => c.ordem).ThenBy(c => c.descricao).ToList();
                banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, querryItensPrincipal);

                foreach (MenuItens i in querryItensPrincipal)
                {
                    NavBarGroup menuItem = new NavBarGroup();
                    menuItem.Tag = i.id;

                    if (!string.IsNullOrWhiteSpace(i.imagem) && menuRetorno.LargeImages != null && menuRetorno.LargeImages is DevExpress.Utils.ImageCollection)
                    {
                        DevExpress.Utils.ImageCollection imagens = menuRetorno.LargeImages as DevExpress.Utils.ImageCollection;
                        int index = imagens.Images.Keys.IndexOf(i.imagem);

                        // Only LargeImageIndex is set here; unlike the child items, UseImage is
                        // not touched.
                        if (index >= 0)
                            menuItem.LargeImageIndex = index;
                    }

                    menuItem.Caption = i.descricao;

                    // Children are filled in before the group is added to the control.
                    adicionarItensFilho(i, menuItem, menuRetorno);

                    menuRetorno.Groups.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Builds and returns a new MenuStrip that the caller must place on a form. The default
        /// menu here needs only idnPadrao, unlike the accordion and NavBar versions.
        /// </summary>
        public MenuStrip gerarMenu(int idMenuInf = 0)
        {
            using (VallaRelOnlineEntities banco = new VallaRelOnlineEntities())
            {
                int idMenu = idMenuInf;

                if (idMenu == 0)
                {
                    var querryMenuSistema = banco.Menu.Where(c => c.idnPadrao).FirstOrDefault();
                    if (querryMenuSistema != null)
                        banco.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, querryMenuSistema);
                    if (querryMenuSistema == null)
                    {
                        querryMenuSistema = banco.Menu.FirstOrDefault();

                        if (querryMenuSistema == null)
                            throw new Exception("Nenhum menu cadastrado no banco de dados, não é possível continuar");

                        idMenu = querryMenuSistema.id;
                    }
                    else
                        idMenu = querryMenuSistema.id;
                }

                // Reset first, so with no operator logged in nothing is restricted.
                listaTelasRestricao = new List<int>();

                // Collects blocking restrictions set for the operator's own id, or for the
                // operator's group when one is set.
                if (ConfiguracaoOperador.OperadorLogado != null)
                    listaTelasRestricao = banco.OperadorRestricao.Where(c => (c.idOperador == ConfiguracaoOperador.OperadorLogado.id || (ConfiguracaoOperador.OperadorLogado.idGrupoOperador.HasValue && c.idGrupoOperador == ConfiguracaoOperador.OperadorLogado.idGrupoOperador)) && c.idnBloquearAcesso == true).Select(c => c.idTela).ToList();

                // Loads all visible items of the menu in one query, with Telas eager-loaded so
                // that building the children needs no further queries before the context is
                // disposed.
                var querryMenu = banco.MenuItens.Include("Telas").Where(c => c.idMenu == idMenu && c.idnVisivel == true).OrderBy(c => c.ordem).ThenBy(c => c.descricao).ToList();

                // Groups items by parent id; the null key holds the top-level items. Because the
                // walk starts from the roots, an item whose parent is hidden is never reached.
                var lookupFilhos = querryMenu.ToLookup(c => c.idMenuItemPai);

                var querryItensPrincipal = lookupFilhos[null];

                MenuStrip ms = new MenuStrip();
                ms.Name = "mnPrincipal";

                foreach (MenuItens i in querryItensPrincipal)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    menuItem.Tag = i.id;
                    menuItem.Text = i.descricao;
                    menuItem.ShowShortcutKeys = true;

                    // Top-level items get a click handler but no restriction check, shortcut text
                    // or drag handlers.
                    if (i.Telas != null)
                    {
                        menuItem.Click += new EventHandler(itemMenu_Click);

                        if (string.IsNullOrWhiteSpace(i.descricao))
                            menuItem.Text = i.Telas.descricao;
                    }

                    adicionarItensFilho(i, menuItem, lookupFilhos);

                    ms.Items.Add(menuItem);
                }
                return ms;
            }
        }

        /// <summary>
        /// Opens the screen linked to a clicked MenuStrip item, reading the item again from the
        /// database by the id stored in Tag.
        /// </summary>
        private void itemMenu_Click(object sender, EventArgs e)
        {
            using (VallaRelOnlineEntities banco = new VallaRelOnlineEntities())
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = sender as ToolStripMenuItem;
                    int idMenuItem = int.Parse(item.Tag.ToString());

                    MenuItens menuItem = banco.MenuItens.Where(c => c.id == idMenuItem).FirstOrDefault();

                    // Read on every click, so a change to the operator setting applies to the next
                    // screen opened.
                    bool maximizar = ConfiguracaoOperador.idnAbrirTelasMaximizadas;

                    if (menuItem.Telas != null)
                    {
                        // When the item points to screen 100, the user is asked whether to switch
                        // to the new XML import screen.
                        if (menuItem.idTela == 100)
                        {
                            StringBuilder msg = new StringBuilder("");
                            msg.AppendLine("Uma Nova Tela de Importação do XML está Disponível.");
                            msg.AppendLine("");
                            msg.AppendLine("Confira algumas melhorias da nova Tela:");
                            msg.AppendLine("");
                            msg.AppendLine("- Uma nova maneira de Cadastrar os Produtos Novos, sendo possível definir todas as informações e cadastrar tudo em um só clique;");
                            msg.AppendLine("");
                            msg.AppendLine("- Opção para cadastrar Classificações para um novo Produto;");
                            msg.AppendLine("");
                            msg.AppendLine("- Facilidade para vincular os Produtos já cadastrados;");
                            msg.AppendLine("");
                            msg.AppendLine("- O Sistema salva o produto vinculado logo ao relacionar ou cadastrar, podendo continuar em outro momento;");
                            msg.AppendLine("");
                            msg.AppendLine("");
                            msg.AppendLine("Deseja alterar para a Nova Tela?");


                            if (MessageBox.Show(msg.ToString(), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // On Yes, the item is repointed to screen 127 and saved, so later
                                // clicks on this item no longer match 100 and skip the prompt.
                                menuItem.idTela = 127;
                                banco.ApplyCurrentValues(menuItem.EntityKey.EntitySetName, menuItem);
                                banco.SaveChanges();
                            }
                        }
                        // Opens the screen with the same description fallback used when building
                        // the menu, inside the form and docking managers given to the constructor.
                        Funcoes.AbrirTela(menuItem.Telas.controle, string.IsNullOrWhiteSpace(menuItem.descricao) ? menuItem.Telas.descricao : menuItem.descricao, mdiParent, false, maximizar, dockManager, documentManager);
                    }
                }
            }
        }
    }
}
