// Stand-in for DevExpress.XtraSplashScreen (not available here): shows, hides and closes a real form
// of the given type on the calling (UI) thread; Default passes caption/description to the shown form
// (its public SetCaption(string)/SetDescription(string) when it has them, else its title bar).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        private Form formulario;
        private string legenda;

        public static SplashScreenManager Default { get; } = new SplashScreenManager();
        private Form FormularioAtivo => formulario != null && !formulario.IsDisposed ? formulario : null;

        public static void ShowForm(Type formType, bool useFadeIn, bool useFadeOut) { ShowForm(null, formType, useFadeIn, useFadeOut); }

        /// <summary>
        /// useFadeIn and useFadeOut are ignored here, so the form appears and goes at once;
        /// DevExpress fades the wait form in and out when they are true.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut)
        {
            Form atual = Default.FormularioAtivo;
            if (atual != null && atual.GetType() != formType) { CloseForm(false); atual = null; }
            if (atual == null)
            {
                atual = (Form)Activator.CreateInstance(formType);
                atual.ShowInTaskbar = false;
                atual.TopMost = true;
                if (parentForm != null && parentForm.Visible)
                {
                    atual.StartPosition = FormStartPosition.Manual;
                    atual.Location = new System.Drawing.Point(parentForm.Left + (parentForm.Width - atual.Width) / 2, parentForm.Top + (parentForm.Height - atual.Height) / 2);
                }
                else atual.StartPosition = FormStartPosition.CenterScreen;
                Default.formulario = atual;
            }
            atual.Show();
            atual.Refresh();
        }

        public static void HideImage()
        {
            Default.FormularioAtivo?.Hide();
        }

        public static void CloseForm() { CloseForm(false); }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            Form atual = Default.FormularioAtivo;
            Default.formulario = null;
            if (atual == null)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Nenhuma tela de espera está aberta.");
                return;
            }
            atual.Close();
            atual.Dispose();
        }

        public void SetWaitFormCaption(string caption)
        {
            legenda = caption;
            if (!Chamar("SetCaption", caption) && FormularioAtivo != null) FormularioAtivo.Text = caption;
        }

        public void SetWaitFormDescription(string description)
        {
            if (!Chamar("SetDescription", description) && FormularioAtivo != null)
                FormularioAtivo.Text = string.IsNullOrEmpty(legenda) ? description : legenda + " - " + description;
        }

        private bool Chamar(string metodo, string valor)
        {
            Form atual = FormularioAtivo;
            var m = atual?.GetType().GetMethod(metodo, new[] { typeof(string) });
            if (m == null) return false;
            m.Invoke(atual, new object[] { valor });
            atual.Refresh();
            return true;
        }
    }
}
