/*
 * Borderless, centered 360×120 window kept out of the taskbar and filled by one centered label
 * that shows the program name and a loading message in 12-point text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VallaRel
{
    // Start-up splash shown by SplashScreenManager.ShowForm(typeof(SplashScreen1)).
    public class SplashScreen1 : Form
    {
        private readonly Label lblCarregando;

        public SplashScreen1()
        {
            Text = "VallaRel";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 120);
            lblCarregando = new Label { Text = "VallaRel\r\nCarregando...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 12F) };
            Controls.Add(lblCarregando);
        }
    }
}
