// Stand-in for DevExpress XtraBars and XtraBars.Alerter (not available here): AlertControl.Show opens
// a small alert window at the bottom right of the screen; clicking its text raises AlertClick with the
// alert's info (caption, text, tag); every close it asks for goes through FormClosing with the reason.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class BarAndDockingControllerPropertiesBar
    {
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public BarAndDockingControllerPropertiesBar PropertiesBar { get; } = new BarAndDockingControllerPropertiesBar();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormCloseReason { TimeUp = 0, UserClosing = 1, HyperlinkClick = 2 }

    public class AlertInfo
    {
        private string texto;
        internal Action Alterado;

        public AlertInfo(string caption, string text, string hotTrackedText, Image image, object tag)
        {
            Caption = caption; texto = text; HotTrackedText = hotTrackedText; Image = image; Tag = tag;
        }

        public string Caption { get; set; }
        public string Text { get => texto; set { texto = value; Alterado?.Invoke(); } }
        public string HotTrackedText { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, AlertForm alertForm) { Info = info; AlertForm = alertForm; }
        public AlertInfo Info { get; }
        public AlertForm AlertForm { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertFormClosingEventArgs : CancelEventArgs
    {
        public AlertFormClosingEventArgs(AlertForm alertForm, AlertFormCloseReason closeReason) { AlertForm = alertForm; CloseReason = closeReason; }
        public AlertForm AlertForm { get; }
        public AlertFormCloseReason CloseReason { get; }
    }

    public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);

    public class AlertForm : Form
    {
        /// <summary>
        /// The display time is fixed at ten seconds in this stub; in DevExpress the AlertControl
        /// sets how long an alert stays.
        /// </summary>
        private const int TempoExibicao = 10000;
        private readonly AlertControl controle;
        private readonly Label lblTexto;
        private readonly Timer temporizador = new Timer { Interval = TempoExibicao };
        private AlertFormCloseReason? motivoPedido;
        internal bool EmClique;

        internal AlertForm(AlertControl controle, AlertInfo info, bool autoHeight)
        {
            this.controle = controle;
            AlertInfo = info;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Text = Html.ParaTexto(info.Caption);
            Size = new Size(330, 110);

            var fundo = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.Info };
            var img = new PictureBox { Image = info.Image, SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(32, 32), Location = new Point(8, 8) };
            var lblTitulo = new Label { Text = Text, Location = new Point(48, 6), AutoSize = true, Font = controle.AppearanceCaption.Font };
            if (controle.AppearanceCaption.ForeColor != Color.Empty) lblTitulo.ForeColor = controle.AppearanceCaption.ForeColor;
            var fechar = new Button { Text = "×", FlatStyle = FlatStyle.Flat, Size = new Size(22, 22), Location = new Point(302, 2) };
            fechar.Click += (s, e) => { motivoPedido = AlertFormCloseReason.UserClosing; Close(); };
            lblTexto = new Label { Text = Html.ParaTexto(info.Text), Location = new Point(48, 26), Size = new Size(270, 44), Font = controle.AppearanceText.Font, Cursor = Cursors.Hand };
            if (autoHeight) { lblTexto.AutoSize = true; lblTexto.MaximumSize = new Size(270, 0); }
            lblTexto.Click += (s, e) => ClicarDepois();
            fundo.Controls.AddRange(new Control[] { img, lblTitulo, fechar, lblTexto });
            Controls.Add(fundo);
            int fim = lblTexto.Bottom;
            if (!string.IsNullOrEmpty(info.HotTrackedText))
            {
                var link = new LinkLabel { Text = Html.ParaTexto(info.HotTrackedText), AutoSize = true, Location = new Point(48, lblTexto.Bottom + 2), Font = controle.AppearanceHotTrackedText.Font };
                link.LinkClicked += (s, e) => ClicarDepois();
                fundo.Controls.Add(link);
                fim = link.Bottom;
            }
            if (autoHeight) ClientSize = new Size(ClientSize.Width, Math.Max(ClientSize.Height, fim + 8));
            info.Alterado = () => lblTexto.Text = Html.ParaTexto(info.Text);
            temporizador.Tick += (s, e) => { motivoPedido = AlertFormCloseReason.TimeUp; Close(); };
        }

        public AlertInfo AlertInfo { get; }

        // AlertClick runs after the mouse event is over, so its handler may close or dispose this form.
        private void ClicarDepois() { BeginInvoke((Action)(() => { if (!IsDisposed) controle.Clicar(this); })); }

        protected override void OnShown(EventArgs e) { base.OnShown(e); temporizador.Start(); }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closes asked through the alert (its close button, a click on its text, the display time)
            // go through AlertControl.FormClosing with that reason; closes made by code elsewhere or
            // forced by the application do not.
            var motivo = motivoPedido ?? (EmClique ? AlertFormCloseReason.HyperlinkClick : (AlertFormCloseReason?)null);
            motivoPedido = null;
            if (motivo.HasValue && (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None))
            {
                if (motivo == AlertFormCloseReason.TimeUp) temporizador.Stop();
                var args = new AlertFormClosingEventArgs(this, motivo.Value);
                controle.AoFechar(args);
                e.Cancel = args.Cancel;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            controle.AlertFormList.Remove(this);
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { temporizador.Dispose(); controle.AlertFormList.Remove(this); }
            base.Dispose(disposing);
        }
    }

    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }

        /// <summary>
        /// AllowHtmlText is stored but never read here: the caption, text and hot-tracked text are
        /// always stripped of tags, while in DevExpress it decides whether tags are taken as
        /// formatting.
        /// </summary>
        public bool AllowHtmlText { get; set; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHotTrackedText { get; } = new AppearanceObject();
        public List<AlertForm> AlertFormList { get; } = new List<AlertForm>();

        public event AlertClickEventHandler AlertClick;
        public event AlertFormClosingEventHandler FormClosing;

        public void Show(Form owner, string caption, string text, Image image) { Show(owner, caption, text, null, image, null, false); }

        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag) { Show(owner, caption, text, hotTrackedText, image, tag, false); }

        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag, bool autoHeight)
        {
            var form = new AlertForm(this, new AlertInfo(caption, text, hotTrackedText, image, tag), autoHeight);
            Rectangle area = owner != null ? Screen.FromControl(owner).WorkingArea : Screen.PrimaryScreen.WorkingArea;
            int y = area.Bottom;
            foreach (var f in AlertFormList) y = Math.Min(y, f.Top);
            form.Location = new Point(area.Right - form.Width - 4, Math.Max(area.Top, y - form.Height - 4));
            AlertFormList.Add(form);
            form.Show();
        }

        internal void Clicar(AlertForm form)
        {
            form.EmClique = true;
            try { AlertClick?.Invoke(this, new AlertClickEventArgs(form.AlertInfo, form)); }
            finally { form.EmClique = false; }
        }

        internal void AoFechar(AlertFormClosingEventArgs e) { FormClosing?.Invoke(this, e); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var f in AlertFormList.ToArray()) f.Dispose();
            base.Dispose(disposing);
        }
    }
}
