// Stand-in for DevExpress XtraBars.Docking (not available here): a DockManager places its dock panels
// on its form (docked to a side, floating in a tool window, or as documents of a TabbedView); a panel
// shows its caption with a close button and raises ClosingPanel/ClosedPanel when closed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }

    public class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) : base(panel) { }
        public bool Cancel { get; set; }
    }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class TopZIndexControlsCollection : Collection<string>
    {
        public void AddRange(string[] typeNames) { foreach (var t in typeNames) Add(t); }
    }

    public class DockPanelCollection : IEnumerable<DockPanel>
    {
        private readonly List<DockPanel> itens = new List<DockPanel>();
        private readonly DockManager gerenciador;
        internal DockPanelCollection(DockManager gerenciador) { this.gerenciador = gerenciador; }

        public int Count => itens.Count;
        public DockPanel this[int index] => itens[index];
        public DockPanel this[Guid id] => itens.FirstOrDefault(p => p.ID == id);
        public void AddRange(DockPanel[] panels) { foreach (var p in panels) { p.Gerenciador = gerenciador; Add(p); } }
        internal void Add(DockPanel p) { if (!itens.Contains(p)) itens.Add(p); }
        internal void Remove(DockPanel p) { itens.Remove(p); }
        public IEnumerator<DockPanel> GetEnumerator() => itens.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { HiddenPanels = new DockPanelCollection(this); Panels = new DockPanelCollection(this); }
        public DockManager(IContainer container) : this() { container?.Add(this); }

        public ContainerControl Form { get; set; }
        public DockPanelCollection HiddenPanels { get; }
        public DockPanelCollection Panels { get; }
        public TopZIndexControlsCollection TopZIndexControls { get; } = new TopZIndexControlsCollection();
        /// <summary>
        /// StartDocking is raised here only when a caption is double-clicked (OnMouseDoubleClick);
        /// panels cannot be dragged to another side in this stub, unlike DevExpress, where dragging
        /// a panel starts docking.
        /// </summary>
        public event DockPanelCancelEventHandler StartDocking;

        public DockPanel AddPanel(DockingStyle dock)
        {
            var painel = new DockPanel { Gerenciador = this, ID = Guid.NewGuid(), registrado = true };
            painel.Dock = dock;
            Panels.Add(painel);
            if (dock != DockingStyle.Float) painel.Visibility = DockVisibility.Visible;
            return painel;
        }

        public void RemovePanel(DockPanel panel)
        {
            panel.Retirar();
            Panels.Remove(panel);
            HiddenPanels.Remove(panel);
            panel.Dispose();
        }

        internal bool PodeDesencaixar(DockPanel painel)
        {
            var e = new DockPanelCancelEventArgs(painel);
            StartDocking?.Invoke(this, e);
            return !e.Cancel;
        }

        // Adds a docked panel to the form; the types named in TopZIndexControls keep the outer edge
        // and fill-docked controls take what is left.
        internal void Encaixar(DockPanel painel)
        {
            if (Form == null) return;
            Form.Controls.Add(painel);
            foreach (Control c in Form.Controls.Cast<Control>().ToList())
            {
                if (TopZIndexControls.Contains(c.GetType().FullName)) c.SendToBack();
                else if (c.Dock == DockStyle.Fill) c.BringToFront();
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    public class DockPanel : Panel
    {
        private const int AlturaCabecalho = 20;
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibilidade = DockVisibility.Visible;
        private Form janelaFlutuante;
        private Action retirarDoHospedeiro, ativarNoHospedeiro;
        internal DockManager Gerenciador;
        internal bool registrado;

        public new DockingStyle Dock { get => dock; set { dock = value; if (Parent != null && janelaFlutuante == null && retirarDoHospedeiro == null) base.Dock = Estilo(value); } }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public bool ComoDocumento { get; private set; }

        public DockVisibility Visibility
        {
            get => visibilidade;
            // AutoHide is treated like Visible here, because any value but Hidden goes to Mostrar,
            // while DevExpress collapses an auto-hidden panel to a tab at the form's edge.
            set { visibilidade = value; if (value == DockVisibility.Hidden) Esconder(); else Mostrar(); }
        }

        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;

        /// <summary>
        /// Only marks the panel and drops its caption; it is not put into any document view here,
        /// while DevExpress moves the panel into the DocumentManager's view as a document.
        /// </summary>
        public void DockAsMdiDocument() { ComoDocumento = true; Cabecalho(false); }

        public void Register(DockManager manager)
        {
            Gerenciador = manager;
            registrado = true;
            if (!manager.HiddenPanels.Contains(this)) manager.Panels.Add(this);
        }

        public new bool Focus()
        {
            ativarNoHospedeiro?.Invoke();
            janelaFlutuante?.Activate();
            return base.Focus();
        }

        // Called by a document view that shows this panel as one of its documents.
        internal void Hospedar(Action retirar, Action ativar)
        {
            retirarDoHospedeiro = retirar;
            ativarNoHospedeiro = ativar;
            Cabecalho(false);
            base.Dock = DockStyle.Fill;
        }

        // Closing as the user asks it: ClosingPanel may cancel; otherwise the panel is hidden and
        // ClosedPanel is raised.
        internal bool Fechar()
        {
            var e = new DockPanelCancelEventArgs(this);
            ClosingPanel?.Invoke(this, e);
            if (e.Cancel) return false;
            visibilidade = DockVisibility.Hidden;
            Esconder();
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
            return true;
        }

        internal void Retirar()
        {
            var r = retirarDoHospedeiro;
            retirarDoHospedeiro = ativarNoHospedeiro = null;
            r?.Invoke();
            if (janelaFlutuante != null)
            {
                var j = janelaFlutuante;
                janelaFlutuante = null;
                j.Controls.Remove(this);
                j.Close();
            }
            Parent?.Controls.Remove(this);
        }

        private void Esconder()
        {
            Retirar();
            if (Gerenciador != null) { Gerenciador.Panels.Remove(this); Gerenciador.HiddenPanels.Add(this); }
        }

        private void Mostrar()
        {
            // Panels holds the panels opened through AddPanel/Register; the form's own panels only
            // leave HiddenPanels while shown.
            if (Gerenciador != null) { Gerenciador.HiddenPanels.Remove(this); if (registrado) Gerenciador.Panels.Add(this); }
            if (Parent != null || (ComoDocumento && dock == DockingStyle.Float)) return;
            if (dock == DockingStyle.Float)
            {
                Cabecalho(false);
                base.Dock = DockStyle.Fill;
                janelaFlutuante = new Form
                {
                    Text = Text, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent,
                    ClientSize = OriginalSize.IsEmpty ? Size : OriginalSize
                };
                janelaFlutuante.Controls.Add(this);
                janelaFlutuante.FormClosing += (s, e) =>
                {
                    if (janelaFlutuante == null || e.CloseReason != CloseReason.UserClosing) return;
                    e.Cancel = true;
                    BeginInvoke((Action)(() => Fechar()));
                };
                janelaFlutuante.Show(Gerenciador?.Form?.FindForm());
            }
            else
            {
                Cabecalho(true);
                base.Dock = Estilo(dock);
                if (!OriginalSize.IsEmpty)
                {
                    if (dock == DockingStyle.Left || dock == DockingStyle.Right) Width = OriginalSize.Width; else Height = OriginalSize.Height;
                }
                Gerenciador?.Encaixar(this);
            }
        }

        private static DockStyle Estilo(DockingStyle d)
        {
            switch (d)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Left: return DockStyle.Left;
                case DockingStyle.Right: return DockStyle.Right;
                default: return DockStyle.Fill;
            }
        }

        private bool cabecalho;
        private Rectangle BotaoFechar => new Rectangle(Width - AlturaCabecalho, 0, AlturaCabecalho, AlturaCabecalho);

        private void Cabecalho(bool mostrar)
        {
            cabecalho = mostrar;
            Padding = new Padding(0, mostrar ? AlturaCabecalho : 0, 0, 0);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (janelaFlutuante != null) janelaFlutuante.Text = Text;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!cabecalho) return;
            var r = new Rectangle(0, 0, Width, AlturaCabecalho);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, r);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - AlturaCabecalho - 4, AlturaCabecalho), SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            // Only a close button is drawn in the caption, unlike DevExpress, where a docked
            // panel's caption also has an auto-hide pin button.
            TextRenderer.DrawText(e.Graphics, "×", Font, BotaoFechar, SystemColors.ActiveCaptionText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (cabecalho && e.Button == MouseButtons.Left && BotaoFechar.Contains(e.Location)) Fechar();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Double-clicking the caption asks to undock the panel into a floating window.
            if (cabecalho && e.Y < AlturaCabecalho && !BotaoFechar.Contains(e.Location) && Gerenciador != null && Gerenciador.PodeDesencaixar(this))
            {
                Retirar();
                dock = DockingStyle.Float;
                Mostrar();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var r = retirarDoHospedeiro;
                retirarDoHospedeiro = ativarNoHospedeiro = null;
                r?.Invoke();
                Gerenciador?.Panels.Remove(this);
                Gerenciador?.HiddenPanels.Remove(this);
                janelaFlutuante?.Dispose();
                janelaFlutuante = null;
            }
            base.Dispose(disposing);
        }
    }
}
