// Test helper: runs a piece of the program on its own STA thread, as the program would, and
// answers the windows it opens (message boxes and dialogs) from another thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    public sealed class Resposta
    {
        public Func<Form, bool> Quando;
        public Action<Form> Acao;
        public Resposta(Func<Form, bool> quando, Action<Form> acao) { Quando = quando; Acao = acao; }
        public static Resposta Titulo(string titulo, Action<Form> acao) => new Resposta(f => (f.Text ?? "").Contains(titulo), acao);
        public static Resposta Tipo<T>(Action<T> acao) where T : Control
            => new Resposta(f => f is T || f.Controls.OfType<T>().Any(), f => acao(f as T ?? f.Controls.OfType<T>().First()));
    }

    public static class Ui
    {
        /// Runs <paramref name="acao"/> on an STA thread. Each window that appears is matched with the first
        /// unused answer; message boxes with no answer are closed. Returns what was seen: "caption: text" for
        /// message boxes, "Type: title" for other windows.
        public static List<string> Executar(Action acao, params Resposta[] respostas)
        {
            var vistos = new List<string>();
            var livres = respostas.ToList();
            // windows left open by an earlier run are not this run's to answer
            var tratados = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception erro = null;
            bool fim = false;
            var t = new Thread(() =>
            {
                try
                {
                    // Mono posts every BackgroundWorker completion to one control made by the first UI thread of the
                    // process; each run is a new thread, so that control is made again on this one
                    var postagem = new Control();
                    postagem.CreateControl();
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, postagem);
                    acao();
                }
                catch (Exception ex) { erro = ex; }
                finally { fim = true; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            var limite = DateTime.Now.AddSeconds(90);
            while (!fim && DateTime.Now < limite)
            {
                Thread.Sleep(150);
                Form[] abertas;
                try { abertas = Application.OpenForms.Cast<Form>().ToArray(); } catch { continue; }
                foreach (var f in abertas.AsEnumerable().Reverse())
                {
                    if (tratados.Contains(f) || !f.IsHandleCreated || !f.Visible || Embutida(f)) continue;
                    tratados.Add(f);
                    var texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string;
                    lock (vistos) vistos.Add(texto != null ? f.Text + ": " + texto : f.GetType().Name + ": " + f.Text);
                    var r = livres.FirstOrDefault(x => x.Quando(f));
                    if (r != null) livres.Remove(r);
                    var form = f;
                    if (r != null) form.BeginInvoke((Action)(() => r.Acao(form)));
                    else if (texto != null) form.BeginInvoke((Action)form.Close);
                }
            }
            if (!fim)
            {
                foreach (var f in Application.OpenForms.Cast<Form>().ToArray()) try { f.BeginInvoke((Action)f.Close); } catch { }
                // a thread still stuck (in a wait of the X driver that holds its lock) is ended, so that it does not
                // block the windows of the next tests
                if (!t.Join(5000)) { t.Abort(); t.Join(5000); }
                throw new TimeoutException("não terminou; janelas vistas: " + string.Join(" | ", vistos));
            }
            if (erro != null) throw new Exception("falhou; janelas vistas: " + string.Join(" | ", vistos), erro);
            return vistos;
        }

        // a form inside a control (a tab's document window) is part of its window, not a window of its own
        public static bool Embutida(Form f) => !f.TopLevel && f.MdiParent == null;

        public static T Achar<T>(Control raiz, string nome = null) where T : Control
            => Todos(raiz).OfType<T>().FirstOrDefault(c => nome == null || c.Name == nome || c.Text == nome);

        public static IEnumerable<Control> Todos(Control raiz)
        {
            foreach (Control c in raiz.Controls)
            {
                yield return c;
                foreach (var d in Todos(c)) yield return d;
            }
        }

        /// Answers the login screen (ucLogin) with this login and password.
        public static Resposta Login(string login = "admin", string senha = "admin")
            => Resposta.Tipo<Cadastros.TelaLogin.ucLogin>(uc =>
            {
                var campos = Todos(uc).OfType<TextBox>().ToList();
                campos[0].Text = login;
                campos[1].Text = senha;
                Clicar(uc, "Entrar");
            });

        public static void Clicar(Control raiz, string textoBotao) => Achar<Button>(raiz, textoBotao).PerformClick();
    }
}
