// Stand-in for DevExpress.Utils (not available here): appearances, image collection and a tooltip
// controller whose hint window shows its text and raises HyperlinkClick when its link is clicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum GroupElementLocation { Default, BeforeText, AfterText }
    public enum ToolTipAnchor { Default, Object, Cursor }
    public enum ToolTipIconSize { Large, Small }
    public enum ToolTipLocation { Default = 0, Fixed = 13 }
    public enum ToolTipStyle { Default, Windows7, WindowsXP }
    public enum ToolTipType { Default, Standard, SuperTip }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>
    /// SuperToolTip has no members in this stub, unlike DevExpress, where it holds the title,
    /// content and footer items of a rich tooltip.
    /// </summary>
    public class SuperToolTip { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ImageCollectionImages
    {
        private readonly List<Image> imagens = new List<Image>();
        public List<string> Keys { get; } = new List<string>();
        public int Count => imagens.Count;
        public Image this[int index] => imagens[index];
        public void Add(Image image, string key) { imagens.Add(image); Keys.Add(key); }
    }

    public class ImageCollection : Component
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        internal ImageList CriarImageList()
        {
            var lista = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            for (int i = 0; i < Images.Count; i++) lista.Images.Add(Images.Keys[i] ?? i.ToString(), Images[i]);
            return lista;
        }
    }

    internal static class Html
    {
        public static string ParaTexto(string html)
        {
            if (string.IsNullOrEmpty(html)) return "";
            string texto = Regex.Replace(html, @"<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
            return Regex.Replace(texto, "<[^>]*>", "");
        }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(string link) { Link = link; }
        public string Link { get; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class ToolTipController : Component
    {
        private Form janela;
        private Timer temporizador;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        /// <summary>
        /// AllowHtmlText is stored but never read here: ShowHint strips the tags whatever its
        /// value, while in DevExpress it decides whether tags in the hint text are taken as
        /// formatting.
        /// </summary>
        public bool AllowHtmlText { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int AutoPopDelay { get; set; }
        public DefaultBoolean CloseOnClick { get; set; }
        /// <summary>
        /// Rounded, RoundRadius, ShowBeak, ShowShadow, IconSize, ToolTipStyle and ToolTipType are
        /// only stored; the hint window here is a plain bordered form, unlike DevExpress, where
        /// these shape its look.
        /// </summary>
        public bool Rounded { get; set; }
        public int RoundRadius { get; set; }
        public bool ShowBeak { get; set; }
        public bool ShowShadow { get; set; } = true;
        public int InitialDelay { get; set; }
        public ToolTipIconSize IconSize { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipStyle ToolTipStyle { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public bool Active => janela != null && !janela.IsDisposed && janela.Visible;

        public event HyperlinkClickEventHandler HyperlinkClick;

        // Shows a small hint window above (or below) the control. The part of the text inside
        // <href=...>...</href> becomes a link that raises HyperlinkClick.
        public void ShowHint(string toolTip, string title, Control control, ToolTipLocation location)
        {
            // The location argument is not read: the window goes above the control, or below it
            // when it would start above the screen, while DevExpress places the hint as location
            // asks.
            HideHintCore();
            var m = Regex.Match(toolTip ?? "", "<href=?([^>]*)>(.*?)</href>", RegexOptions.Singleline);
            string link = m.Success ? m.Groups[1].Value : null;
            string antes = m.Success ? Html.ParaTexto(toolTip.Substring(0, m.Index)) : Html.ParaTexto(toolTip);
            string textoLink = m.Success ? Html.ParaTexto(m.Groups[2].Value) : "";
            string depois = m.Success ? Html.ParaTexto(toolTip.Substring(m.Index + m.Length)) : "";

            janela = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual,
                BackColor = Appearance.Options.UseBackColor ? Appearance.BackColor : SystemColors.Info, Padding = new Padding(6), AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink, Text = title ?? ""
            };
            var corpo = new LinkLabel { AutoSize = true, MaximumSize = new Size(400, 0), Dock = DockStyle.Fill, Text = (antes + textoLink + depois).Trim() };
            if (Appearance.Options.UseFont) corpo.Font = Appearance.Font;
            int inicio = corpo.Text.IndexOf(textoLink, StringComparison.Ordinal);
            corpo.LinkArea = m.Success && textoLink.Length > 0 && inicio >= 0 ? new LinkArea(inicio, textoLink.Length) : new LinkArea(0, 0);
            corpo.LinkClicked += (s, e) =>
            {
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(link));
                if (CloseOnClick == DefaultBoolean.True) HideHintCore();
            };
            var titulo = new Label { AutoSize = true, Dock = DockStyle.Top, Text = title ?? "", Font = new Font(corpo.Font, FontStyle.Bold), Visible = !string.IsNullOrEmpty(title) };
            janela.Controls.Add(corpo);
            janela.Controls.Add(titulo);

            Point origem = control != null ? control.PointToScreen(Point.Empty) : Cursor.Position;
            Size tamanho = janela.GetPreferredSize(Size.Empty);
            int y = origem.Y - tamanho.Height;
            if (y < 0 && control != null) y = origem.Y + control.Height;
            int x = control != null ? origem.X + Math.Max(0, control.Width - tamanho.Width) : origem.X;
            janela.Location = new Point(Math.Max(0, x), Math.Max(0, y));
            janela.Show();

            if (AutoPopDelay > 0)
            {
                temporizador = new Timer { Interval = AutoPopDelay };
                temporizador.Tick += (s, e) => HideHintCore();
                temporizador.Start();
            }
        }

        public void HideHintCore()
        {
            temporizador?.Dispose();
            temporizador = null;
            if (janela != null && !janela.IsDisposed) janela.Close();
            janela = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) HideHintCore();
            base.Dispose(disposing);
        }
    }
}
