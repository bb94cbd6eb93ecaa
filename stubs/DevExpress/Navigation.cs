// Stand-in for DevExpress XtraBars.Navigation (AccordionControl) and XtraNavBar (not available here):
// both are tree views of their groups and items; clicking an item raises the item's Click.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Group, Item }

    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        private readonly Action alterado;
        internal AccordionControlElementCollection(Action alterado) { this.alterado = alterado; }
        protected override void InsertItem(int index, AccordionControlElement item) { base.InsertItem(index, item); item.Alterado = alterado; alterado?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); alterado?.Invoke(); }
    }

    public class AccordionControlElement
    {
        private string texto;
        internal Action Alterado;

        public AccordionControlElement() : this(ElementStyle.Group) { }
        public AccordionControlElement(ElementStyle style) { Style = style; Elements = new AccordionControlElementCollection(() => Alterado?.Invoke()); }

        public string Text { get => texto; set { texto = value; Alterado?.Invoke(); } }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ElementStyle Style { get; set; }
        public bool Expanded { get; set; }
        public AccordionControlElementCollection Elements { get; }
        public event EventHandler Click;
        internal void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class AccordionControlSeparator : AccordionControlElement
    {
        public AccordionControlSeparator() : base(ElementStyle.Item) { }
    }

    /// <summary>
    /// This AccordionControl is a WinForms TreeView, unlike DevExpress, whose control is
    /// custom-drawn. Elements become nodes, a separator shows as a line of box characters, and only
    /// Item-style elements answer a left click.
    /// </summary>
    public class AccordionControl : TreeView
    {
        private bool remontar;

        public AccordionControl()
        {
            Elements = new AccordionControlElementCollection(PedirMontagem);
            FullRowSelect = true;
            ShowLines = false;
        }

        public object Images { get; set; }
        public AccordionControlElementCollection Elements { get; }

        private void PedirMontagem()
        {
            if (remontar) return;
            remontar = true;
            if (IsHandleCreated) BeginInvoke((Action)Montar);
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); remontar = true; Montar(); }

        private void Montar()
        {
            if (!remontar || IsDisposed) return;
            remontar = false;
            BeginUpdate();
            Nodes.Clear();
            if (Images is ImageCollection imagens) ImageList = imagens.CriarImageList();
            Adicionar(Nodes, Elements);
            EndUpdate();
        }

        private static void Adicionar(TreeNodeCollection nos, AccordionControlElementCollection elementos)
        {
            foreach (var el in elementos)
            {
                var no = new TreeNode(el is AccordionControlSeparator ? "────────" : el.Text ?? "") { Tag = el, ImageIndex = el.ImageIndex, SelectedImageIndex = el.ImageIndex };
                nos.Add(no);
                Adicionar(no.Nodes, el.Elements);
                if (el.Expanded) no.Expand();
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Node.Tag is AccordionControlElement el && el.Style == ElementStyle.Item && !(el is AccordionControlSeparator)) el.OnClick();
        }
    }
}

namespace DevExpress.XtraNavBar
{
    public class NavElementAppearance
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class NavBarItem
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public NavElementAppearance Appearance { get; } = new NavElementAppearance();
        public event EventHandler Click;
        internal void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class NavBarSeparatorItem : NavBarItem { }

    public class NavLinkCollection : Collection<NavBarItem> { }

    public class NavBarGroup
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public NavLinkCollection ItemLinks { get; } = new NavLinkCollection();
    }

    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        private readonly Action alterado;
        internal NavBarGroupCollection(Action alterado) { this.alterado = alterado; }
        protected override void InsertItem(int index, NavBarGroup item) { base.InsertItem(index, item); alterado(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); alterado(); }
    }

    /// <summary>
    /// This control is also a TreeView, and its tree is rebuilt only when a single group is
    /// inserted into or removed from Groups. Later changes to captions or ItemLinks show only after
    /// such a rebuild, and every group is drawn expanded, unlike the DevExpress NavBarControl.
    /// </summary>
    public class NavBarControl : TreeView
    {
        public NavBarControl() { Groups = new NavBarGroupCollection(Montar); FullRowSelect = true; ShowLines = false; }

        public object LargeImages { get; set; }
        public NavBarGroupCollection Groups { get; }

        private void Montar()
        {
            BeginUpdate();
            Nodes.Clear();
            if (LargeImages is ImageCollection imagens) ImageList = imagens.CriarImageList();
            foreach (var g in Groups)
            {
                var no = Nodes.Add(g.Caption ?? "");
                no.ImageIndex = no.SelectedImageIndex = g.LargeImageIndex;
                foreach (var i in g.ItemLinks)
                {
                    var filho = no.Nodes.Add(i is NavBarSeparatorItem ? "────────" : i.Caption ?? "");
                    filho.Tag = i;
                    filho.ImageIndex = filho.SelectedImageIndex = i.Appearance.Options.UseImage ? i.LargeImageIndex : -1;
                }
                no.Expand();
            }
            EndUpdate();
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Node.Tag is NavBarItem item && !(item is NavBarSeparatorItem)) item.OnClick();
        }
    }
}
