/*
 * Small centred wait window with a bold caption above a description; it has no close box, and
 * SetCaption and SetDescription replace the two texts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VallaRel
{
    // Wait window shown by SplashScreenManager.ShowForm(typeof(FAguarde)); caption and description come from
    // SplashScreenManager.Default.SetWaitFormCaption / SetWaitFormDescription.
    public class FAguarde : Form
    {
        private readonly Label lblCaption;
        private readonly Label lblDescricao;

        public FAguarde()
        {
            Text = "Aguarde";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With no control box and no taskbar entry, the window is closed from code.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 80);
            lblDescricao = new Label { Text = "Carregando...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            lblCaption = new Label { Text = "Aguarde", Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font, FontStyle.Bold) };
            Controls.Add(lblDescricao);
            // Added after the fill label, so the caption is docked first and keeps its 30-pixel
            // top strip while the description fills the rest.
            Controls.Add(lblCaption);
        }

        public void SetCaption(string caption)
        {
            lblCaption.Text = caption;
        }

        public void SetDescription(string description)
        {
            lblDescricao.Text = description;
        }
    }
}
