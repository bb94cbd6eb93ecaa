// Stand-in for DevExpress XtraBars.Docking2010 and XtraTab (not available here): a DocumentManager shows
// documents through its View: a TabbedView hosts each control in a tab of its container, a NativeMdiView
// shows each as an MDI child of MdiParent; activating a document raises DocumentActivate.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }

    public class DocumentManager : Component, ISupportInitialize
    {
        private BaseView view;
        private ContainerControl container;
        private Form mdiParent;

        public DocumentManager() { }
        public DocumentManager(IContainer container) { container?.Add(this); }

        public ContainerControl ContainerControl { get => container ?? mdiParent; set { container = value; view?.Anexar(this); } }
        public Form MdiParent { get => mdiParent; set { mdiParent = value; view?.Anexar(this); } }
        public BarAndDockingController BarAndDockingController { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();

        public BaseView View
        {
            get => view;
            set
            {
                if (view == value) return;
                view?.Desanexar();
                view = value;
                view?.Anexar(this);
            }
        }

        public event DocumentEventHandler DocumentActivate;
        internal void OnDocumentActivate(BaseDocument document) { if (document != null) DocumentActivate?.Invoke(this, new DocumentEventArgs(document)); }

        public void BeginUpdate() { ContainerControl?.SuspendLayout(); }
        public void EndUpdate() { ContainerControl?.ResumeLayout(); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocument
    {
        internal BaseDocument(Control control, TabPage pagina) { Control = control; Pagina = pagina; }
        internal TabPage Pagina { get; }
        public Control Control { get; }
        public Form Form => Control as Form;
        public object Tag { get; set; }
        public string Caption
        {
            get => Pagina != null ? Pagina.Text : Control.Text;
            set { if (Pagina != null) Pagina.Text = value; else Control.Text = value; }
        }
    }

    public class BaseDocumentCollection : List<BaseDocument> { }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class BaseViewController
    {
        private readonly BaseView view;
        internal BaseViewController(BaseView view) { this.view = view; }
        public bool Close(BaseDocument document) { return document != null && view.FecharDocumento(document); }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        protected BaseView() { Controller = new BaseViewController(this); }

        internal DocumentManager Gerenciador { get; private set; }
        public abstract BaseDocumentCollection Documents { get; }
        public abstract BaseDocument ActiveDocument { get; }
        public BaseViewController Controller { get; }
        public abstract void ActivateDocument(Control control);
        public BaseDocument AddDocument(Control control) { return AddDocument(control, null); }
        public abstract BaseDocument AddDocument(Control control, string caption);
        internal abstract bool FecharDocumento(BaseDocument document);
        internal virtual void Anexar(DocumentManager gerenciador) { Gerenciador = gerenciador; }
        internal virtual void Desanexar() { Gerenciador = null; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.NativeMdi
{
    public class NativeMdiView : BaseView
    {
        private readonly Dictionary<Form, BaseDocument> documentos = new Dictionary<Form, BaseDocument>();
        private Form paiInscrito;

        public NativeMdiView() { }
        public NativeMdiView(IContainer container) { container?.Add(this); }

        private Form Pai => Gerenciador?.MdiParent ?? Gerenciador?.ContainerControl as Form;

        public override BaseDocumentCollection Documents
        {
            get
            {
                var lista = new BaseDocumentCollection();
                if (Pai != null) lista.AddRange(Pai.MdiChildren.Select(Documento));
                return lista;
            }
        }

        public override BaseDocument ActiveDocument => Pai?.ActiveMdiChild != null ? Documento(Pai.ActiveMdiChild) : null;

        public override void ActivateDocument(Control control) { (control as Form ?? control?.FindForm())?.Activate(); }

        public override BaseDocument AddDocument(Control control, string caption)
        {
            Form f = control as Form;
            if (f == null)
            {
                f = new Form { Text = caption ?? control.Text, ClientSize = control.Size };
                control.Dock = DockStyle.Fill;
                f.Controls.Add(control);
            }
            else if (caption != null) f.Text = caption;
            f.MdiParent = Pai;
            f.Show();
            return Documento(f);
        }

        internal override bool FecharDocumento(BaseDocument document)
        {
            document.Form?.Close();
            return document.Form == null || document.Form.IsDisposed || !document.Form.Visible;
        }

        private BaseDocument Documento(Form f)
        {
            if (!documentos.TryGetValue(f, out var d))
            {
                d = new BaseDocument(f, null);
                documentos[f] = d;
                f.FormClosed += (s, e) => documentos.Remove(f);
            }
            return d;
        }

        private void AoAtivarFilho(object sender, EventArgs e) { Gerenciador?.OnDocumentActivate(ActiveDocument); }

        internal override void Anexar(DocumentManager gerenciador)
        {
            Desanexar();
            base.Anexar(gerenciador);
            paiInscrito = Pai;
            if (paiInscrito != null) paiInscrito.MdiChildActivate += AoAtivarFilho;
        }

        internal override void Desanexar()
        {
            if (paiInscrito != null) paiInscrito.MdiChildActivate -= AoAtivarFilho;
            paiInscrito = null;
            base.Desanexar();
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedViewPageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject HeaderSelected { get; } = new AppearanceObject();
    }

    public class DocumentGroupProperties
    {
        /// <summary>
        /// ClosePageButtonShowMode is stored but never read: tab headers here have no close button
        /// and a tab is closed by middle click or the context menu, unlike DevExpress, where this
        /// mode shows close buttons in the headers.
        /// </summary>
        public XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
    }

    public class LoadingIndicatorProperties
    {
        public string Caption { get; set; }
    }

    public class RootContainer
    {
        public object Element { get; set; }
    }

    public class TabbedView : BaseView
    {
        private readonly BaseDocumentCollection documentos = new BaseDocumentCollection();
        private TabControl abas;

        public TabbedView() { }
        public TabbedView(IContainer container) { container?.Add(this); }

        public TabbedViewPageAppearance AppearancePage { get; } = new TabbedViewPageAppearance();
        public DocumentGroupProperties DocumentGroupProperties { get; } = new DocumentGroupProperties();
        public LoadingIndicatorProperties LoadingIndicatorProperties { get; } = new LoadingIndicatorProperties();
        public RootContainer RootContainer { get; } = new RootContainer();
        public override BaseDocumentCollection Documents => documentos;
        public override BaseDocument ActiveDocument => abas?.SelectedTab == null ? null : documentos.FirstOrDefault(d => d.Pagina == abas.SelectedTab);

        public override void ActivateDocument(Control control)
        {
            var d = documentos.FirstOrDefault(x => x.Control == control);
            if (d != null) abas.SelectedTab = d.Pagina;
        }

        public override BaseDocument AddDocument(Control control, string caption)
        {
            var hospedeiro = Gerenciador?.ContainerControl ?? throw new InvalidOperationException("O DocumentManager não tem um ContainerControl.");
            if (abas == null) CriarAbas();
            if (abas.Parent == null) { hospedeiro.Controls.Add(abas); abas.BringToFront(); }

            var pagina = new TabPage(caption ?? control.Text);
            var doc = new BaseDocument(control, pagina);
            if (caption == null) control.TextChanged += (s, e) => pagina.Text = control.Text;
            if (control is Form f)
            {
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
                f.Visible = true;
                f.FormClosed += (s, e) => Remover(doc);
            }
            control.Dock = DockStyle.Fill;
            if (control is DockPanel painel)
            {
                // a panel's screen lives in a document window of its own: closing that window (FindForm().Close())
                // closes only the tab
                var janela = new Form { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, Visible = true };
                janela.FormClosing += (s, e) =>
                {
                    if (e.CloseReason != CloseReason.UserClosing) return;
                    e.Cancel = true;
                    janela.BeginInvoke((Action)(() => { if (!painel.IsDisposed) painel.Fechar(); }));
                };
                janela.Controls.Add(control);
                pagina.Controls.Add(janela);
                painel.Hospedar(() => Remover(doc), () => { if (abas != null && pagina.Parent == abas) abas.SelectedTab = pagina; });
            }
            else pagina.Controls.Add(control);
            documentos.Add(doc);
            abas.TabPages.Add(pagina);
            abas.SelectedTab = pagina;
            Gerenciador?.OnDocumentActivate(doc);
            return doc;
        }

        internal override bool FecharDocumento(BaseDocument document)
        {
            if (document.Control is DockPanel painel) return painel.Fechar();
            if (document.Control is Form f) { f.Close(); return f.IsDisposed || !documentos.Contains(document); }
            Remover(document);
            document.Control.Dispose();
            return true;
        }

        private void Remover(BaseDocument doc)
        {
            if (!documentos.Remove(doc)) return;
            doc.Control.Parent?.Controls.Remove(doc.Control);
            abas.TabPages.Remove(doc.Pagina);
            doc.Pagina.Dispose();
            if (abas.TabPages.Count == 0) abas.Parent?.Controls.Remove(abas);
        }

        private void CriarAbas()
        {
            abas = new TabControl { Dock = DockStyle.Fill, DrawMode = TabDrawMode.OwnerDrawFixed, Padding = new Point(14, 4) };
            abas.SelectedIndexChanged += (s, e) => Gerenciador?.OnDocumentActivate(ActiveDocument);
            abas.DrawItem += (s, e) =>
            {
                bool ativa = e.Index == abas.SelectedIndex;
                // Only Header and HeaderActive are used for drawing; HeaderDisabled,
                // HeaderHotTracked and HeaderSelected are stored but never read, unlike
                // DevExpress, which paints tabs in those states with them.
                var ap = ativa ? AppearancePage.HeaderActive : AppearancePage.Header;
                var fonte = ap.Options.UseFont ? ap.Font : abas.Font;
                var cor = ap.Options.UseForeColor || ap.ForeColor != Color.Empty ? ap.ForeColor : SystemColors.ControlText;
                if (ativa && ap.BackColor != Color.Empty && ap.BackColor != Color.Transparent)
                    using (var b = new SolidBrush(ap.BackColor)) e.Graphics.FillRectangle(b, e.Bounds);
                TextRenderer.DrawText(e.Graphics, abas.TabPages[e.Index].Text, fonte, e.Bounds, cor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            };
            // Middle click closes a tab; right click offers "Fechar".
            var menu = new ContextMenuStrip();
            BaseDocument clicado = null;
            menu.Items.Add("Fechar", null, (s, e) => { if (clicado != null) FecharDocumento(clicado); });
            abas.MouseUp += (s, e) =>
            {
                for (int i = 0; i < abas.TabCount; i++)
                {
                    if (!abas.GetTabRect(i).Contains(e.Location)) continue;
                    clicado = documentos.FirstOrDefault(d => d.Pagina == abas.TabPages[i]);
                    if (clicado == null) return;
                    if (e.Button == MouseButtons.Middle) FecharDocumento(clicado);
                    else if (e.Button == MouseButtons.Right) menu.Show(abas, e.Location);
                    return;
                }
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && abas != null && abas.Parent == null) abas.Dispose();
            base.Dispose(disposing);
        }
    }
}
