using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BancoDados;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Xml.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Cadastros;
using System.ServiceProcess;
using System.Diagnostics;
using System.Configuration;
using System.Runtime.Serialization.Formatters.Binary;
using Componentes.Controles.Geral;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using System.Net;
using System.Linq;
using System.Management;
using System.Drawing.Imaging;
using DevExpress.XtraEditors;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using System.Runtime.InteropServices;
using DevExpress.XtraScheduler;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking;
using Componentes;
using MailKit;


namespace VallaRel
{
    public static partial class Funcoes
    {
        
        /// <summary>
        /// Static and shared by every caller. defineEnviaEmail reads its id, so it must be set
        /// before that method runs, or the lookup throws a NullReferenceException.
        /// </summary>
        public static notafiscal ultimaNFeEmitida;
        /// <summary>
        /// Passes a file name from salvaDanfeACBR to the timerArquivo thread. A later call
        /// overwrites it, and the thread reads it only at the moment it writes its command, so two
        /// quick calls can both print the most recent file.
        /// </summary>
        private static string arquivoXMLInf = "";
        /// <summary>
        /// Win32 GetGuiResources from User32, given a process handle. Flag 0 returns the count of
        /// GDI objects and flag 1 the count of USER objects. It is reached only through
        /// GetGuiResourcesGDICount and GetGuiResourcesUserCount, which feed the debug snapshot.
        /// </summary>
        [DllImport("User32", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern Int32 GetGuiResources(IntPtr hProcess, Int32 uiFlags);
        

        /// <summary>
        /// Binds one control to a field of a BindingSource. The bound property is chosen from the
        /// control's runtime type, and every binding uses OnPropertyChanged, so the source field is
        /// written on each keystroke or change rather than when the control loses focus.
        /// </summary>
        public static void adicionaBinding(System.Windows.Forms.Control controle, string campo, System.Windows.Forms.BindingSource bs, string propriedade = "Text", bool formatar = false)
        {
            string propriedadePadrao = propriedade;
            object objetoBinding = null;
            bool formatacaoHabilitada = false;
            // The non-short-circuit | evaluates both sides, which is harmless here. Formatting is
            // on for every TryNumericUpDown and for any control when the caller passes formatar,
            // and the DateTimePicker branch below turns it on regardless.
            if (controle is TryNumericUpDown | formatar)
                formatacaoHabilitada = true;

            // Clearing first lets a form rebind the same control several times. Adding a second
            // binding to a property that is already bound throws an ArgumentException.
            controle.DataBindings.Clear();
            // The type tests run top to bottom and the first match wins, so a control that
            // satisfies two tests gets the earlier property. A control of any other type ends up
            // with its bindings cleared and none added.
            if (controle is TryTextBox)
                controle.DataBindings.Add("Text", bs, campo, formatacaoHabilitada, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            else if (controle is TryNumericUpDown)
                controle.DataBindings.Add("Value", bs, campo, formatacaoHabilitada, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            else if (controle is TryDateTextBox)
                controle.DataBindings.Add("Value", bs, campo, formatacaoHabilitada, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            else if (controle is tbSelecao)
                (controle as tbSelecao).DataBindings.Add("CodigoSelecao", bs, campo, formatacaoHabilitada, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            else if (controle is ComboBox)
                controle.DataBindings.Add("SelectedValue", bs, campo, formatacaoHabilitada, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            else if (controle is CheckBox)
                controle.DataBindings.Add("Checked", bs, campo, formatacaoHabilitada, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            else if (controle is DateTimePicker)
                controle.DataBindings.Add("Value", bs, campo, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Rebuilds an object graph from bytes produced by a BinaryFormatter; the bytes must come
        /// from a compatible serialized type, or Deserialize throws.
        /// </summary>
        private static object ByteArrayToObject(byte[] arrBytes)
        {
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binForm = new BinaryFormatter();
            memStream.Write(arrBytes, 0, arrBytes.Length);
            // Write leaves the stream position at the end of the data and Deserialize reads from
            // the current position, so without this rewind it would find nothing to read and
            // throw.
            memStream.Seek(0, SeekOrigin.Begin);
            return binForm.Deserialize(memStream);
        }

        /// <summary>
        /// Shows a modal prompt whose text box masks input with '*' and returns what was typed.
        /// Enter presses Ok, Escape empties the box before closing so the caller gets an empty
        /// string, and closing with the title-bar button returns the text as typed.
        /// </summary>
        public static string InputBoxSenha(string text, string caption)
        {
            XtraForm prompt = new XtraForm()
            {
                Width = 450,
                Height = 150,
                Text = caption,
                MinimizeBox = false,
                MaximizeBox = false,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen
            };
            LabelControl textLabel = new LabelControl() { Left = 20, Top = 20, Text = text };
            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox() { Left = 20, Top = 45, Width = 400, PasswordChar = '*' };
            SimpleButton confirmation = new SimpleButton() { Text = "Ok", Left = 320, Width = 100, Top = 75 };
            confirmation.Click += (sender, e) => { prompt.Close(); };
            textBox.KeyDown += new KeyEventHandler((object sender, KeyEventArgs e) =>
            {
                // PerformClick goes through the button's Click handler, so Enter and the Ok button
                // close the prompt in the same way.
                if (e.KeyCode == Keys.Return)
                    confirmation.PerformClick();
                else
                    if (e.KeyCode==Keys.Escape)
                    {
                        // Emptying the box before closing is what lets the caller tell a cancel
                        // apart from a confirmation: Escape yields an empty string.
                        textBox.Text = string.Empty;
                        prompt.Close();
                    }
            });
            prompt.Controls.Add(textBox); 
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            prompt.ShowDialog();
            // The text is read after ShowDialog returns and before the form and its child controls
            // are disposed.
            string senha = textBox.Text;
            prompt.Dispose();
            return senha;
        }
        /// <summary>
        /// Regex.IsMatch succeeds when the pattern matches anywhere in the string, so a whole-value
        /// check needs ^ and $ in the pattern. A null input or a null pattern throws
        /// ArgumentNullException.
        /// </summary>
        public static bool validarRegularExpression(string strValidar, string strRegularExpression)

        {
            return Regex.IsMatch(strValidar, strRegularExpression);
        }

        /// <summary>
        /// Builds a screen for the tabbed DocumentManager view but does not show it. It logs in if
        /// needed, applies the operator and group blocks from OperadorRestricao, refuses a second
        /// copy of single-instance screens, counts the opening, creates the type by reflection and
        /// returns a Form. It returns null when access is refused, when the screen is already open,
        /// when the type cannot be resolved, or on any error.
        /// </summary>
        public static Form AbrirTelaNavBar(string nomeControle, string descricao,DocumentManager documentManager ,Form mdiParent)
        {
            try
            {
                // Without a logged-in operator the login dialog is shown first. If the operator is
                // still null after it closes, the user cancelled and no screen is built.
                if (ConfiguracaoOperador.OperadorLogado == null)
                {
                    Cadastros.TelaLogin.ucLogin telaLogin = new Cadastros.TelaLogin.ucLogin();
                    Funcoes.efetuarLogin(telaLogin);
                    if (ConfiguracaoOperador.OperadorLogado == null)
                        return null;
                }

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // Type.GetType needs an assembly-qualified name unless the type is in the calling
                // assembly or mscorlib. An unresolved name gives null, and the method then returns
                // null without a message.
                Type tipoEncontrado = Type.GetType(nomeControle);

                if (tipoEncontrado != null)
                {
                    // RESTRIÇÕES PARA ABERTURA DA TELA
                    using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                    {
                        // Screens are matched on the Telas.controle column with the same string
                        // the caller passed. A screen with no row in Telas skips the restriction
                        // checks, the single-instance test and the open counter, and simply opens.
                        Telas telaBanco = dc.Telas.Where(c => c.controle == nomeControle).FirstOrDefault();
                        if (telaBanco != null)
                        {
                            // restrição por OPERADOR
                            OperadorRestricao operadorRestricao = dc.OperadorRestricao.Where(c => c.idOperador == ConfiguracaoOperador.OperadorLogado.id && c.idTela == telaBanco.id).FirstOrDefault();
                            // The operator's own row is tested before the group row, and either
                            // one with idnBloquearAcesso true is enough to refuse. A row with the
                            // flag false or null does not grant anything; it only fails to block.
                            if (operadorRestricao != null)
                            {
                                if (operadorRestricao.idnBloquearAcesso == true)
                                {
                                    MessageBox.Show("Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    Cursor.Current = Cursors.Default;
                                    return null;
                                }
                            }
                            // restrição por GRUPO DE OPERADOR
                            if (ConfiguracaoOperador.OperadorLogado.idGrupoOperador != null)
                            {
                                OperadorRestricao grupoOperadorRestricao = dc.OperadorRestricao.Where(c => c.idGrupoOperador == ConfiguracaoOperador.OperadorLogado.idGrupoOperador && c.idTela == telaBanco.id).FirstOrDefault();
                                if (grupoOperadorRestricao != null)
                                {
                                    if (grupoOperadorRestricao.idnBloquearAcesso == true)
                                    {
                                        MessageBox.Show("O Grupo do operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        Cursor.Current = Cursors.Default;
                                        return null;
                                    }
                                }
                            }

                            // verificar se esta tela pode ser aberta varias vezes
                            try
                            {
                                // A null idnPermiteAbrirVarias counts as false, so screens are
                                // single-instance unless the flag is explicitly true.
                                if (telaBanco.idnPermiteAbrirVarias == null || telaBanco.idnPermiteAbrirVarias.Value == false)
                                {
                                    for (int i = 0; i < documentManager.View.Documents.Count; i++)
                                    {
                                        DevExpress.XtraBars.Docking2010.Views.BaseDocument pnl = documentManager.View.Documents[i];
                                        // The comparison uses the form's Name, which is set to the
                                        // type's short name on every screen returned below. That
                                        // is what lets a second request find the first copy. Any
                                        // exception inside this loop is swallowed and the screen
                                        // then opens anyway.
                                        if (pnl.Form.Name == tipoEncontrado.Name)
                                        {
                                            MessageBox.Show("A Tela já está aberta, e está configurada para abrir apenas uma vez.\r\nEntre em contato com o suporte para maiores detalhes.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            documentManager.View.ActivateDocument(pnl.Control);
                                            return null;
                                        }
                                    }
                                }
                            }
                            catch { }


                            // incrementa a quantidade de vezes aberta da tela
                            try
                            {
                                // A null counter starts at 0, so the first opening stores 1.
                                // Failures to save are ignored so that the counter never stops a
                                // screen from opening.
                                telaBanco.qtdVezesAberta = (telaBanco.qtdVezesAberta ?? 0) + 1;
                                telaBanco.dataUltimaAbertura = DateTime.Now;
                                dc.ApplyCurrentValues(telaBanco.EntityKey.EntitySetName, telaBanco);
                                dc.SaveChanges();
                            }
                            catch { }

                        }
                    }


                    // Each constructor parameter gets a fresh object from
                    // Cadastros.Funcoes.GetNewObject for that parameter's type, so the constructor
                    // must accept whatever that method produces.
                    ConstructorInfo constructor = tipoEncontrado.GetConstructors()[0];
                    List<dynamic> lParametros = new List<dynamic>();

                    foreach (ParameterInfo parameter in constructor.GetParameters())
                    {
                        lParametros.Add(Cadastros.Funcoes.GetNewObject(parameter.ParameterType));
                    }

                    object formCriado = constructor.Invoke(lParametros.ToArray());

                    // A UserControl is wrapped in a host form by exibeUserControl; a Form is
                    // returned as it is. Either way the title and Name are set, and the caller
                    // decides how to show it. A created object that is neither returns null.
                    if (formCriado is System.Windows.Forms.UserControl)
                    {
                        System.Windows.Forms.UserControl UC = (formCriado as System.Windows.Forms.UserControl);
                        System.Windows.Forms.Form telaCadastro = exibeUserControl(UC, false, false, "");
                        telaCadastro.Text = descricao;
                        telaCadastro.Name = tipoEncontrado.Name;
                        return telaCadastro;
                    }
                    else if (formCriado is System.Windows.Forms.Form)
                    {
                        Form form = (formCriado as System.Windows.Forms.Form);
                        form.Text = descricao;
                        form.Name = tipoEncontrado.Name;
                        return form;
                    }
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return null;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                // The message appends the full inner exception text after a blank line, because
                // the outer message of a reflection or database failure is often only a wrapper.
                MessageBox.Show("Não foi possível abrir a tela, detalhes do erro: " + Ex.Message + Environment.NewLine + Environment.NewLine + (Ex.InnerException == null ? "" : Ex.InnerException.ToString()));
                return null;
            }
        }

        /// <summary>
        /// Opens a screen by type name and shows it. It logs in if needed, runs the permission
        /// checks, maps the four catalogue screens onto FCadastrosGeral with a module name,
        /// enforces single-instance screens, counts the opening in the background and builds the
        /// object by reflection. With the idnAbrirTelasEmAbas parameter on, the result goes into a
        /// dock panel tab; otherwise it is shown as a window, modal or MDI child as requested.
        /// Errors are reported in a message box and never rethrown.
        /// </summary>
        public static void AbrirTela(string nomeControle, string descricao, Form mdiParent = null, bool modal = false,
            bool maximizada = false, DockManager dockManager = null,DocumentManager documentManager=null)
        {
            try
            {
                if (ConfiguracaoOperador.OperadorLogado == null)
                {
                    Cadastros.TelaLogin.ucLogin telaLogin = new Cadastros.TelaLogin.ucLogin();
                    Funcoes.efetuarLogin(telaLogin);
                    if (ConfiguracaoOperador.OperadorLogado == null)
                        return;
                }

                // PermissaoService is consulted before any database restriction row. An empty or
                // blank name skips this check entirely.
                if (!string.IsNullOrWhiteSpace(nomeControle) && !PermissaoService.PodeAcessarTela(nomeControle))
                {
                    MessageBox.Show("Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com o Administrador do sistema para liberar o acesso.",
                        "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                string moduloAbrirCadastro = null;
                using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                {
                    // These four names are not real types to open directly. Each is checked
                    // against OperadorRestricao under its own name, and is then replaced below by
                    // the shared FCadastrosGeral type plus a module name.
                    if (nomeControle.Contains("FCadastros2") || nomeControle.Contains("FEstoque") || nomeControle.Contains("FCadastrosFinanceiros")
                        || nomeControle.Contains("FCadastrosOrdensDeServicos")
                        )
                    {
                        // VERIFICAÇÃO PARA LIBERAR O ACESSO
                        int idOperadorRestr = ConfiguracaoOperador.OperadorLogado.id;
                        // The group id may be null. The query below then matches only rows for the
                        // operator, because the group condition requires a non-null id.
                        int? idGrupoRestr = ConfiguracaoOperador.OperadorLogado.idGrupoOperador;

                        // One query loads both the operator's row and the group's row for this
                        // screen, so the two tests below run in memory without a second round
                        // trip.
                        var listTelas = dc.OperadorRestricao.Where(c => c.Telas.controle == nomeControle
                            && (c.idOperador == idOperadorRestr || (idGrupoRestr != null && c.idGrupoOperador == idGrupoRestr))).ToList();

                        // verifica permissao por Operador
                        var telaPorOperador = listTelas.FirstOrDefault(c => c.idOperador == idOperadorRestr);
                        // The operator block is tested before the group block, so an operator who
                        // is blocked sees the operator message even when the group is blocked too.
                        if (telaPorOperador != null && telaPorOperador.idnBloquearAcesso == true)
                        {
                            MessageBox.Show("Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!\r\nMenu: Cadastros > Gerenciar Cadastros > Gerenciar Restrições", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        // verifica permissao por GRUPO de Operador
                        if (idGrupoRestr != null)
                        {
                            var telaPorGrupo = listTelas.FirstOrDefault(c => c.idGrupoOperador == idGrupoRestr);
                            if (telaPorGrupo != null && telaPorGrupo.idnBloquearAcesso == true)
                            {
                                MessageBox.Show("O Grupo do operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                        }


                        // The module string chosen here is passed later to every constructor
                        // parameter of FCadastrosGeral, which is how one form type serves the
                        // Geral, Estoque, Financeiro and OrdemServico catalogues.
                        if (nomeControle.Contains("FCadastros2"))
                        {
                            moduloAbrirCadastro = "Geral";
                            nomeControle = "Cadastros.FCadastrosGeral, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
                        }
                        else if (nomeControle.Contains("FEstoque"))
                        {
                            moduloAbrirCadastro = "Estoque";
                            nomeControle = "Cadastros.FCadastrosGeral, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"; // CADASTRAR DADOS DO ESTOQUE
                        }
                        else if (nomeControle.Contains("FCadastrosFinanceiros"))
                        {
                            moduloAbrirCadastro = "Financeiro";
                            nomeControle = "Cadastros.FCadastrosGeral, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
                        }
                        else if (nomeControle.Contains("FCadastrosOrdensDeServicos"))
                        {
                            moduloAbrirCadastro = "OrdemServico";
                            nomeControle = "Cadastros.FCadastrosGeral, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
                        }
                    }

                    // After the mapping, the Telas lookup and the single-instance test below use
                    // the FCadastrosGeral name, not the name the caller passed.
                    Type tipoEncontrado = Type.GetType(nomeControle);

                    if (tipoEncontrado != null)
                    {

                        // RESTRIÇÕES PARA ABERTURA DA TELA
                            Telas telaBanco = dc.Telas.Where(c => c.controle == nomeControle).FirstOrDefault();
                            // Without a Telas row for the resolved name, the second restriction
                            // check, the single-instance test and the counter are all skipped.
                            if (telaBanco != null)
                            {
                                // A group id of 0 stands for "no group", so the query below then
                                // filters on the operator alone.
                                int idGrupoOperador = 0;
                                if (ConfiguracaoOperador.OperadorLogado.idGrupoOperador != null)
                                    idGrupoOperador = ConfiguracaoOperador.OperadorLogado.idGrupoOperador.Value;

                                // The query is composed step by step and runs only at
                                // FirstOrDefault. With a group it matches rows for either the
                                // group or the operator; without one, only the operator.
                                var operadorRestr = dc.OperadorRestricao.Where(c=>c.idTela==telaBanco.id);
                                if (idGrupoOperador > 0)
                                    operadorRestr = operadorRestr.Where(c => c.idGrupoOperador == idGrupoOperador || c.idOperador == ConfiguracaoOperador.OperadorLogado.id);
                                else
                                    operadorRestr = operadorRestr.Where(c => c.idOperador == ConfiguracaoOperador.OperadorLogado.id);

                                // Any matching row with the block flag is enough. Unlike the first
                                // check, this one does not tell operator rows apart from group
                                // rows in the message.
                                OperadorRestricao operadorRestricao = operadorRestr.Where(c => c.idnBloquearAcesso == true).FirstOrDefault();
                                if (operadorRestricao != null)
                                {
                                    // StoreWins reloads the row from the database before the flag
                                    // is tested again, so a value already tracked in this context
                                    // cannot override what is stored.
                                    dc.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins,operadorRestricao);
                                    if (operadorRestricao.idnBloquearAcesso == true)
                                    {
                                        MessageBox.Show("Este operador não possui permissão de acesso a esta tela.\r\n\r\nVerifique com um supervisor do sistema, para liberar o acesso!\r\nMenu: Cadastros > Gerenciar Cadastros > Gerenciar Restrições", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        Cursor.Current = Cursors.Default;
                                        return;
                                    }
                                }

                                // verificar se esta tela pode ser aberta varias vezes
                                try
                                {
                                    // A null idnPermiteAbrirVarias counts as "open only once". Any
                                    // exception in this block is swallowed and the screen opens
                                    // anyway.
                                    if (telaBanco.idnPermiteAbrirVarias == null || telaBanco.idnPermiteAbrirVarias.Value == false)
                                    {
                                        // A missing parameter counts as false, meaning separate
                                        // windows.
                                        bool abrirTelaNova = ConfiguracoesNovo.ValorParametro<bool?>("idnAbrirTelasEmAbas") ?? false;

                                        if (abrirTelaNova)
                                        {
                                            // Tab mode needs a DockManager. When the parameter was
                                            // switched on while the caller still uses windows, the
                                            // application exits instead of opening the screen.
                                            if (dockManager == null)
                                            {
                                                MessageBox.Show("O Modo de exibição de telas foi alterado. O sistema será fechado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                System.Windows.Forms.Application.Exit();
                                                return;
                                            }

                                            for (int i = 0; i < dockManager.Panels.Count; i++)
                                            {
                                                DockPanel pnl = dockManager.Panels[i];
                                                // Panels are named after the type's short name when
                                                // they are created below. A match gives focus to the
                                                // existing tab and nothing new is built. Because the
                                                // four catalogue screens share one type, an open tab
                                                // of one of them also matches the others.
                                                if (pnl.Name == tipoEncontrado.Name)
                                                {
                                                    dockManager.Panels[pnl.ID].Focus();
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Application.OpenForms is searched by Name. Wrapped
                                            // UserControls get the type's short name below; forms
                                            // of other kinds match only if their own Name already
                                            // equals it.
                                            bool abertaTela = System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(form => form.Name == tipoEncontrado.Name);

                                            if (abertaTela)
                                            {
                                                // A minimized copy is only restored and not focused;
                                                // a visible copy is focused. Either way no second
                                                // copy is created.
                                                if (System.Windows.Forms.Application.OpenForms[tipoEncontrado.Name].WindowState == FormWindowState.Minimized)
                                                    System.Windows.Forms.Application.OpenForms[tipoEncontrado.Name].WindowState = FormWindowState.Normal;
                                                else
                                                    System.Windows.Forms.Application.OpenForms[tipoEncontrado.Name].Focus();
                                                return;
                                            }
                                        }
                                    }
                                }
                                catch { }

                                // Only the id is captured. The task uses its own context because
                                // dc is disposed when the using block ends, which can happen
                                // before the task runs. Failures are ignored so the count never
                                // blocks the screen.
                                int idTelaParaContador = telaBanco.id;
                                Task.Run(() =>
                                {
                                    try
                                    {
                                        using (var dc2 = new VallaRelOnlineEntities())
                                        {
                                            var telaContagem = dc2.Telas.FirstOrDefault(t => t.id == idTelaParaContador);
                                            if (telaContagem == null) return;

                                            telaContagem.qtdVezesAberta = (telaContagem.qtdVezesAberta ?? 0) + 1;
                                            telaContagem.dataUltimaAbertura = DateTime.Now;
                                            dc2.SaveChanges();
                                        }
                                    }
                                    catch { }
                                });

                            }


                        // A parameterless constructor is preferred. When there is none, the first
                        // constructor reflection returns is used.
                        ConstructorInfo constructor = tipoEncontrado.GetConstructor(Type.EmptyTypes)
                            ?? tipoEncontrado.GetConstructors()[0]; // construtor padrão ou o primeiro disponível
                        List<dynamic> lParametros = new List<dynamic>();
                        foreach (ParameterInfo parameter in constructor.GetParameters())
                        {
                            // With a module set, every parameter receives the module string, so
                            // FCadastrosGeral's chosen constructor must take only string
                            // parameters. Otherwise each parameter gets a default object from
                            // GetNewObject.
                            if (!string.IsNullOrEmpty(moduloAbrirCadastro))
                                lParametros.Add(moduloAbrirCadastro);
                            else
                                lParametros.Add(Cadastros.Funcoes.GetNewObject(parameter.ParameterType));
                        }
                        object formCriado = constructor.Invoke(lParametros.ToArray());

                        // caso operador estiver configurado para preferencia "ABRIR TELAS EM ABAS"
                        if (ConfiguracoesNovo.ValorParametro<bool?>("idnAbrirTelasEmAbas") ?? false)
                        {
                            // Tab titles are numbered from the Tag of the last panel plus one. The
                            // first tab is 1, and a last panel without a Tag also gives 2, because
                            // cont starts at 1 and is incremented.
                            int cont = 1;
                            var lastPanel = dockManager.Panels.LastOrDefault();
                            if (lastPanel != null)
                            {
                                if (lastPanel.Tag != null)
                                    cont = (int)lastPanel.Tag;
                                cont++;
                            }

                            // Only a UserControl or an XtraForm is embedded in a tab. A plain Form
                            // is shown on its own, and any other type leaves control null, so the
                            // Dock assignment below throws and the outer catch shows the error.
                            Control control = null;

                            if (formCriado is System.Windows.Forms.UserControl)
                                control = (formCriado as System.Windows.Forms.UserControl);
                            else if (formCriado is DevExpress.XtraEditors.XtraForm)
                            {
                                control = (formCriado as DevExpress.XtraEditors.XtraForm);
                                (control as DevExpress.XtraEditors.XtraForm).TopLevel = false;
                                (control as DevExpress.XtraEditors.XtraForm).MinimizeBox = false;
                                (control as DevExpress.XtraEditors.XtraForm).MaximizeBox = false;
                                (control as DevExpress.XtraEditors.XtraForm).CloseBox = false;

                                if (string.IsNullOrEmpty(descricao))
                                    descricao = (control as DevExpress.XtraEditors.XtraForm).Text;
                                // An XtraForm becomes a child control: TopLevel false lets it sit
                                // inside the panel, its window buttons are hidden because the tab
                                // handles closing, and Show makes it visible inside its new
                                // parent.
                                control.Show();
                            }
                            else if (formCriado is System.Windows.Forms.Form)
                            {
                                // A plain Form is shown as a free window and the method returns
                                // before any dock panel is created.
                                control = (formCriado as System.Windows.Forms.Form);
                                control.Show();
                                return;
                            }
                            // Filling the panel makes the embedded screen follow the tab's size.
                            control.Dock = DockStyle.Fill;

                            // A control left disabled by its constructor gets no panel and is
                            // never shown.
                            if (control.Enabled)
                            {
                                // The panel is created floating, then docked as an MDI document,
                                // registered, filled and added to the DocumentManager view. The
                                // ClosedPanel handler disposes everything once the tab closes.
                                // documentManager must be non-null in tab mode.
                                DockPanel panel = dockManager.AddPanel(DockingStyle.Float);
                                panel.Text = !string.IsNullOrEmpty(descricao) ? cont + " - " + descricao : "Nova Aba";
                                panel.Name = tipoEncontrado.Name;
                                panel.Tag = cont;
                                panel.DockAsMdiDocument();
                                panel.Register(dockManager);
                                panel.Controls.Add(control);
                                panel.ClosedPanel += Panel_ClosedPanel;
                                documentManager.View.AddDocument(panel,null);
                                dockManager.Panels.LastOrDefault().Focus();
                            }
                        }
                        else
                        {
                            // Window mode: a UserControl is wrapped in a host form. Its Name is
                            // set to the type name so that the OpenForms test above can find it
                            // the next time.
                            if (formCriado is System.Windows.Forms.UserControl) //UserControl
                            {
                                System.Windows.Forms.UserControl UC = (formCriado as System.Windows.Forms.UserControl);
                                System.Windows.Forms.Form telaCadastro = exibeUserControl(UC, false, false, "");
                                if (maximizada)
                                    telaCadastro.WindowState = FormWindowState.Maximized;
                                else
                                    telaCadastro.WindowState = FormWindowState.Normal;

                                telaCadastro.Text = descricao;
                                telaCadastro.Name = tipoEncontrado.Name;
                                // Disposing on close releases the host form and the wrapped
                                // control, so each opening creates fresh instances.
                                telaCadastro.FormClosed += (a, c) => telaCadastro.Dispose();

                                if (mdiParent != null)
                                    telaCadastro.MdiParent = mdiParent;

                                if (modal)
                                    telaCadastro.ShowDialog();
                                else
                                    telaCadastro.Show();
                            }
                            else if (formCriado is DevExpress.XtraEditors.XtraForm) // XtraForm
                            {
                                // An XtraForm in window mode is always shown modally; the modal
                                // and mdiParent arguments are not applied to it.
                                DevExpress.XtraEditors.XtraForm form = (formCriado as DevExpress.XtraEditors.XtraForm);
                                form.Text = descricao;
                                if (maximizada)
                                    form.WindowState = FormWindowState.Maximized;
                                form.FormClosed += (a, c) => form.Dispose();
                                form.ShowDialog();
                            }
                            else if (formCriado is System.Windows.Forms.Form) // Form
                            {
                                Form form = (formCriado as System.Windows.Forms.Form);
                                form.Text = descricao;

                                if (maximizada)
                                    form.WindowState = FormWindowState.Maximized;
                                else
                                    form.WindowState = FormWindowState.Normal;
                                
                                if (mdiParent != null)
                                    form.MdiParent = mdiParent;
                                
                                if (modal)
                                    form.ShowDialog();
                                else
                                    form.Show();
                            }
                        }
                    }
                }

                // Every path that returns early resets the cursor itself, so this reset covers
                // only the normal end of the method.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                MessageBox.Show("Não foi possível abrir a tela, detalhes do erro: " + Ex.Message + Environment.NewLine + Environment.NewLine + (Ex.InnerException == null ? "" : Ex.InnerException.ToString()));
            }
        }

        /// <summary>
        /// Runs when a tab created by AbrirTela closes. It unsubscribes itself, removes and
        /// disposes each child control, then disposes the panel. Any exception is swallowed, so
        /// closing a tab never raises an error.
        /// </summary>
        private static void Panel_ClosedPanel(object sender, DockPanelEventArgs e)
        {
            try
            {
                DockPanel panel = e?.Panel;
                if (panel != null)
                {
                    // Removing the handler drops the panel's reference to this static method, so a
                    // panel that is somehow reused does not run the cleanup twice.
                    panel.ClosedPanel -= Panel_ClosedPanel; // desassina o evento

                    // Removing by index from the end keeps the remaining indexes valid while the
                    // collection shrinks. Each Dispose is wrapped on its own so one failing child
                    // does not stop the rest.
                    for (int i = panel.Controls.Count - 1; i >= 0; i--)
                    {
                        Control ctrl = panel.Controls[i];
                        panel.Controls.RemoveAt(i);
                        try
                        {
                            ctrl.Dispose();
                        }
                        catch { }
                    }

                    // limpa propriedades e referências
                    panel.Tag = null;
                    panel.Controls.Clear();
                    panel.Dispose();
                }

            }
            catch { }
        }

        /// <summary>
        /// Shows a UserControl inside a host panel. With Shift held down it opens instead in its
        /// own window: an MDI child of the host form's parent when there is one, and a modal dialog
        /// otherwise.
        /// </summary>
        public static void abrirTela(System.Windows.Forms.UserControl tela, System.Windows.Forms.Panel destino)
        {
            bool shiftPressionado = System.Windows.Forms.Control.ModifierKeys == Keys.Shift;

            if (shiftPressionado)
            {
                System.Windows.Forms.Form telaCadastro = exibeUserControl(tela, false, false, "");
                telaCadastro.Text = "Exibindo Controle em nova Janela";
                var parentForm = destino.FindForm(); // ou destino.FindForm().ParentForm se for dentro de outro container

                if (parentForm != null && parentForm.ParentForm != null)
                {
                    telaCadastro.MdiParent = parentForm.ParentForm;
                    telaCadastro.Show();
                }
                else
                {
                    telaCadastro.ShowDialog(); // fallback modal se não tiver MdiParent
                }
            }
            else
            {
                // Controls.Clear removes the previous screen but does not dispose it. The new
                // control then fills the panel.
                if (destino.Controls.Count > 0) destino.Controls.Clear();
                tela.Dock = System.Windows.Forms.DockStyle.Fill;
                destino.Controls.Add(tela);
            }
        }

        /// <summary>
        /// Rounds away from zero for positive numbers and toward zero for negative ones, because
        /// Math.Ceiling goes to the next greater value. ROUNDUP(2.341, 2): 234.1 becomes 235,
        /// giving 2.35. ROUNDUP(-2.341, 2): -234.1 becomes -234, giving -2.34.
        /// </summary>
        public static decimal ROUNDUP(decimal number, int digits)
        {
            decimal fator = (decimal)Math.Pow(10, digits); // in decimal: a value already exact stays as it is
            return Math.Ceiling(number * fator) / fator;
        }

        /// <summary>
        /// Looks up a public property by exact, case-sensitive name and returns its value as text.
        /// An unknown name returns an empty string. The property's value must not be null, because
        /// ToString is called on it directly.
        /// </summary>
        public static string valorPropriedade(object objeto, string nomeCampo)
        {
            PropertyInfo[] properties = objeto.GetType().GetProperties();
            PropertyInfo propertyFound = properties.Where(c => c.Name == nomeCampo).FirstOrDefault();
            if (propertyFound != null)
            {
                return propertyFound.GetValue(objeto, null).ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Validates a CPF by its two check digits. Dots and hyphens are removed and exactly 11
        /// characters must remain; any other separator, such as a space, makes the length check
        /// fail.
        /// </summary>
        public static bool ValidaCPF(string vrCPF) // esta função verifica a validade do CPF
        {
            string valor = vrCPF.Replace(".", "");
            valor = valor.Replace("-", "");
            if (valor.Length != 11)
                return false;

            bool igual = true;
            // Numbers made of one repeated digit pass the arithmetic below, so they are rejected
            // here. The one other sequence listed next is rejected for the same reason.
            for (int i = 1; i < 11 && igual; i++)
                if (valor[i] != valor[0])
                    igual = false;

            if (igual || valor == "12345678909")
                return false;

            // Each character must be a digit; any other character makes int.Parse throw, and no
            // catch is present here.
            int[] numeros = new int[11];

            for (int i = 0; i < 11; i++)
                numeros[i] = int.Parse(
                  valor[i].ToString());

            int soma = 0;
            // The first check digit uses weights 10 down to 2 over the first nine digits. If soma
            // is 162, 162 % 11 = 8, so the tenth digit must be 11 - 8 = 3.
            for (int i = 0; i < 9; i++)
                soma += (10 - i) * numeros[i];

            int resultado = soma % 11;

            // A remainder of 0 or 1 would give 11 or 10, which are not single digits, so the rule
            // requires 0 in that case.
            if (resultado == 1 || resultado == 0)
            {
                if (numeros[9] != 0)
                    return false;
            }
            else if (numeros[9] != 11 - resultado)
                return false;

            soma = 0;
            // The second check digit uses weights 11 down to 2 over the first ten digits,
            // including the check digit just verified. A soma of 204 gives 204 % 11 = 6, so the
            // last digit must be 5.
            for (int i = 0; i < 10; i++)
                soma += (11 - i) * numeros[i];

            resultado = soma % 11;

            if (resultado == 1 || resultado == 0)
            {
                if (numeros[10] != 0)
                    return false;
            }
            else
                if (numeros[10] != 11 - resultado)
                return false;

            return true;
        }

        /// <summary>
        /// Validates a CNPJ by its two check digits after removing dots, slashes and hyphens. The
        /// first 14 characters must all be digits; a shorter string or a non-digit throws inside
        /// the try and yields false, and characters past the 14th are never read.
        /// </summary>
        public static bool ValidaCNPJ(string vrCNPJ) // esta função valida a validade do CNPJ
        {
            string CNPJ = vrCNPJ.Replace(".", "");
            CNPJ = CNPJ.Replace("/", "");
            CNPJ = CNPJ.Replace("-", "");

            int[] digitos, soma, resultado;
            int nrDig;
            string ftmt = "6543298765432";
            digitos = new int[14];
            soma = new int[2];
            soma[0] = 0;
            soma[1] = 0;
            resultado = new int[2];
            resultado[0] = 0;
            resultado[1] = 0;
            bool[] cnpjOk = new bool[2];
            cnpjOk[0] = false;
            cnpjOk[1] = false;

            try
            {
                // Both sums run in the same loop. The first check digit reads the weight string
                // from offset 1, which gives weights 5,4,3,2,9,8,7,6,5,4,3,2 over digits 1 to 12.
                // The second reads from offset 0, which gives 6,5,4,3,2,9,8,7,6,5,4,3,2 over
                // digits 1 to 13.
                for (nrDig = 0; nrDig < 14; nrDig++)
                {
                    digitos[nrDig] = int.Parse(CNPJ.Substring(nrDig, 1));
                    if (nrDig <= 11)
                        soma[0] += (digitos[nrDig] *
                        int.Parse(ftmt.Substring(nrDig + 1, 1)));
                    if (nrDig <= 12)
                        soma[1] += (digitos[nrDig] *
                        int.Parse(ftmt.Substring(nrDig, 1)));
                }

                for (nrDig = 0; nrDig < 2; nrDig++)
                {
                    // A remainder of 0 or 1 requires a check digit of 0; otherwise the digit must
                    // be 11 minus the remainder. For example, a sum of 200 leaves 2, so the digit
                    // must be 9.
                    resultado[nrDig] = (soma[nrDig] % 11);
                    if ((resultado[nrDig] == 0) || (resultado[nrDig] == 1))
                        cnpjOk[nrDig] = (digitos[12 + nrDig] == 0);
                    else
                        cnpjOk[nrDig] = (digitos[12 + nrDig] == (11 - resultado[nrDig]));
                }
                return (cnpjOk[0] && cnpjOk[1]);
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Encrypts UTF-8 text with TripleDES and returns Base64. The key is the 16-byte MD5 digest
        /// of the passphrase, so the same passphrase must later be given to DecryptString.
        /// </summary>
        public static string EncryptString(string Message, string Passphrase)
        {
            byte[] Results;
            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();

            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
            byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(Passphrase));

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the encoder
            TDESAlgorithm.Key = TDESKey;
            // ECB uses no IV, so the same message and passphrase always give the same Base64
            // output. PKCS7 pads the data to the 8-byte block size.
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] DataToEncrypt = UTF8.GetBytes(Message);

            // Step 5. Attempt to encrypt the string
            try
            {
                ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }

            // Step 6. Return the encrypted string as a base64 encoded string
            return Convert.ToBase64String(Results);
        }

        public static byte[] StrToByteArray(string str)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Reverses EncryptString: it decodes the Base64, then decrypts with the key derived from
        /// the same passphrase. Text that is not Base64 throws FormatException before any
        /// decryption starts.
        /// </summary>
        public static string DecryptString(string Message, string Passphrase)
        {
            byte[] Results;
            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();

            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
            byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(Passphrase));

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the decoder
            TDESAlgorithm.Key = TDESKey;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] DataToDecrypt = Convert.FromBase64String(Message);

            // Step 5. Attempt to decrypt the string
            try
            {
                ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                // A wrong passphrase normally fails the PKCS7 padding check and throws a
                // CryptographicException, which reaches the caller because this try has only a
                // finally.
                Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }

            // Step 6. Return the decrypted string in UTF8 format
            return UTF8.GetString(Results);
        }

        /// <summary>
        /// Serializes the object through obterXmlDocument and ToXml, then writes the document to
        /// the given path, replacing any existing file.
        /// </summary>
        public static void salvarArquivoXML(object objeto, string caminhoArquivo)
        {
            XmlDocument doc = obterXmlDocument(objeto);
            doc.Save(caminhoArquivo);
        }


        /// <summary>
        /// Decrypts in place every EncryptedData element in the document. The key is looked up by
        /// KeyName, which must match the name used when the data was encrypted with Encrypt.
        /// </summary>
        public static void Decrypt(XmlDocument Doc, SymmetricAlgorithm Alg, string KeyName)
        {
            if (Doc == null) throw new ArgumentNullException("Doc");
            if (Alg == null) throw new ArgumentNullException("Alg");
            if (KeyName == null) throw new ArgumentNullException("KeyName");
            EncryptedXml exml = new EncryptedXml(Doc);
            exml.AddKeyNameMapping(KeyName, Alg);
            exml.DecryptDocument();
        } //Decrypt

        /// <summary>
        /// Replaces, inside the document, the first element with the given tag name by an
        /// EncryptedData element that carries KeyName. Decrypt can later reverse it by supplying
        /// the same algorithm instance under that name.
        /// </summary>
        public static void Encrypt(XmlDocument Doc, string ElementToEncrypt, SymmetricAlgorithm Alg, string KeyName)

        {
            if (Doc == null) throw new ArgumentNullException("Doc");
            if (ElementToEncrypt == null) throw new ArgumentNullException("ElementToEncrypt");
            if (Alg == null) throw new ArgumentNullException("Alg");
            // Only the first element with that tag is encrypted; any later elements with the same
            // tag are left in plain text.
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementToEncrypt)[0] as XmlElement;
            if (elementToEncrypt == null)
            {
                throw new XmlException("The specified element was not found");
            }

            EncryptedXml eXml = new EncryptedXml();
            eXml.AddKeyNameMapping(KeyName, Alg);
            EncryptedData edElement = eXml.Encrypt(elementToEncrypt, KeyName);
            // The false argument replaces the whole element, tags included, rather than only its
            // content.
            EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
        }

        /// <summary>
        /// Loads the serialized object into an XmlDocument with PreserveWhitespace on, so saving it
        /// writes back the whitespace the serializer produced.
        /// </summary>
        public static XmlDocument obterXmlDocument(object objeto)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.Load(obterXMLStream(objeto));
            return xmlDoc;
        }

        /// <summary>
        /// Serializes with ToXml and wraps the UTF-8 bytes in a MemoryStream positioned at the
        /// start, so a reader can consume it directly.
        /// </summary>
        public static System.IO.MemoryStream obterXMLStream(object objeto)
        {
            // serializando o objeto p/ o formato XML
            String xmlString = ToXml(objeto, objeto.GetType());

            Byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(xmlString);
            MemoryStream stream = new MemoryStream(byteArray);
            stream.Flush();
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        /// Decrypts AES data with the given key and IV using the defaults of Aes.Create, which are
        /// CBC mode and PKCS7 padding. The key must be 16, 24 or 32 bytes and the IV 16 bytes, or
        /// setting them throws.
        /// </summary>
        public static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length <= 0)
                throw new ArgumentNullException("cipherText");
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("IV");

            // Declare the string used to hold 
            // the decrypted text.
            string plaintext = null;

            // Create an Aes object 
            // with the specified key and IV.
            using (Aes aesAlg = Aes.Create())
            {
                
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                
                // Create the streams used for decryption. 
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    // The reader pulls bytes through the CryptoStream, which decrypts them as they
                    // are read; ReadToEnd then decodes the plaintext, UTF-8 by default.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {

                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }

        /// <summary>
        /// Encrypts text with AES under the given key and IV and returns the raw cipher bytes. The
        /// output can be fed to DecryptStringFromBytes_Aes with the same key and IV.
        /// </summary>
        public static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("texto a ser criptografado não informado");
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("chave não informada");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("IV não informado");

            byte[] encrypted;

            // Create an Aes object with the specified key and IV.
            using (Aes aesAlg = Aes.Create())
            {
                
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create an encrytor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption. 
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {

                            // Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        // ToArray runs only after the StreamWriter's using block has disposed the
                        // writer and, with it, the CryptoStream. That disposal flushes the final
                        // padded block; reading the stream any earlier would lose the last block.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        /// <summary>
        /// Deserializes a ConfiguracaoBD from an XML string. Any failure, such as malformed XML or
        /// a different root element, returns null instead of throwing.
        /// </summary>
        public static ConfiguracaoBD carregarXMLSerializado(string conteudoXML)
        {
            try
            {
                Byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(conteudoXML);
                MemoryStream stream = new MemoryStream(byteArray);
                stream.Flush();
                stream.Position = 0;

                XmlSerializer xml = new XmlSerializer(typeof(ConfiguracaoBD));

                return (ConfiguracaoBD)xml.Deserialize(stream);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Serializes an object with XmlSerializer into a UTF-8 MemoryStream and returns the text.
        /// ObjType must be a type XmlSerializer can handle and must match the object.
        /// </summary>
        public static string ToXml(Object Obj, Type ObjType)
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(ObjType);

            MemoryStream memStream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(memStream, Encoding.UTF8);
            xmlWriter.Namespaces = true;
            ser.Serialize(xmlWriter, Obj);

            xmlWriter.Close();
            memStream.Close();

            // GetBuffer returns the whole backing array, which can be longer than the data
            // written, with unused zero bytes at the end.
            string XmlizedString = Encoding.UTF8.GetString(memStream.GetBuffer());

            // The text is cut to run from the first occurrence of character 60 through the last
            // occurrence of character 62. This drops any leading bytes and the unused tail of the
            // buffer.
            XmlizedString = XmlizedString.Substring(XmlizedString.IndexOf(Convert.ToChar(60)));
            XmlizedString = XmlizedString.Substring(0, XmlizedString.LastIndexOf(Convert.ToChar(62)) + 1);

            return XmlizedString;
        }

        #region liberacaoNFe

        /// <summary>
        /// Reports whether the stored release is still in force. It decrypts the first liberacao
        /// row with the passphrase literal also used by QtdEmitentes and LiberaSistema,
        /// deserializes it, and compares the release date plus its day count with today. It returns
        /// false when there is no row.
        /// </summary>
        public static bool sistemaLiberado()
        {
            string chaveCriptografia = "CHAVE_LIBERACAO_PLACEHOLDER";
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                string dadosLiberacao = "";
                liberacao buscar = dc.liberacao.FirstOrDefault();
                if (buscar != null)
                {
                    dadosLiberacao = buscar.liberacao1;

                    string stringDecriptografada = DecryptString(dadosLiberacao, chaveCriptografia);

                    VallaRel.wsLiberaTryNFe.dadosLiberacao dadosLib = new VallaRel.wsLiberaTryNFe.dadosLiberacao();

                    XmlSerializer serializer = new XmlSerializer(dadosLib.GetType());
                    System.IO.StringReader reader = new System.IO.StringReader(stringDecriptografada);
                    System.Xml.XmlTextReader xreader = new System.Xml.XmlTextReader(reader);
                    dadosLib = serializer.Deserialize(xreader) as VallaRel.wsLiberaTryNFe.dadosLiberacao;

                    // Only dates are compared, so the last day counts: released on the 1st with 30
                    // days, the system stays released through the 31st. A null dataLiberacao
                    // throws here.
                    if (dadosLib.dataLiberacao.Value.Date.AddDays(double.Parse(dadosLib.qtdDiasLiberacao.ToString())).Date >= DateTime.Now.Date)
                        return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Decides whether this computer may run the system by matching its volume serial against
        /// the liberacaoMaquinas rows. A match also records the access time.
        /// </summary>
        public static bool computadorLiberado()
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                List<liberacaoMaquinas> dadosLiberacao = dc.liberacaoMaquinas.ToList();
                // An empty table, or a serial that could not be read, lets every computer in. Only
                // when both are present must the serial match a row.
                if(dadosLiberacao.Count()>0)
                {
                    string serialHardDisk = numeroVolumeSerialHardDisk();
                    if (!string.IsNullOrEmpty(serialHardDisk))
                    {
                        bool encontradaMaquina = false;
                        // faz uma busca na tabela atraves do numero de serial do HardDisk
                        foreach(liberacaoMaquinas lm in dadosLiberacao)
                        {
                            // Only the first matching row is updated and saved before the loop
                            // stops.
                            if(lm.serialNumber == serialHardDisk)
                            {
                                lm.dataUltimoAcesso = DateTime.Now;
                                dc.ApplyCurrentValues(lm.EntityKey.EntitySetName, lm);
                                dc.SaveChanges();

                                encontradaMaquina = true;
                                break;
                            }
                        }
                        return encontradaMaquina;
                    }
                    else
                        return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the volume serial of the logical drive holding the executable, as reported by
        /// WMI, or an empty string on any failure. It reads the volume's serial, not a hardware
        /// serial.
        /// </summary>
        public static string numeroVolumeSerialHardDisk()
        {
            try
            {
                // For a startup path under C:\ the root is C:\ and the replace leaves C. The WMI
                // key then becomes win32_logicaldisk.deviceid="C:".
                string pastaExecutavel = System.IO.Path.GetPathRoot(Application.StartupPath).Replace(@":\", "");
                ManagementObject md = new ManagementObject("win32_logicaldisk.deviceid=\"" + pastaExecutavel + ":\"");
                md.Get();
                string serialHardDisk = md["VolumeSerialNumber"].ToString();
                return serialHardDisk;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the number of issuers allowed by the stored release record, decrypted and
        /// deserialized as in sistemaLiberado. It returns 1 when no release row exists.
        /// </summary>
        public static int QtdEmitentes()
        {
            string chaveCriptografia = "CHAVE_LIBERACAO_PLACEHOLDER";
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                string dadosLiberacao = "";
                if (dc.liberacao.Count() > 0)
                {
                    dadosLiberacao = dc.liberacao.FirstOrDefault().liberacao1;
                    string stringDecriptografada = DecryptString(dadosLiberacao, chaveCriptografia);

                    VallaRel.wsLiberaTryNFe.dadosLiberacao dadosLib = new VallaRel.wsLiberaTryNFe.dadosLiberacao();

                    XmlSerializer serializer = new XmlSerializer(dadosLib.GetType());
                    System.IO.StringReader reader = new System.IO.StringReader(stringDecriptografada);
                    System.Xml.XmlTextReader xreader = new System.Xml.XmlTextReader(reader);
                    dadosLib = serializer.Deserialize(xreader) as VallaRel.wsLiberaTryNFe.dadosLiberacao;

                    return dadosLib.qtdEmitentes;
                }
                return 1;
            }
        }

        /// <summary>
        /// Shows the login control in a borderless modal form. When an operator ends up logged in,
        /// it sets up the cash register and deletes the operator's leftover rows in
        /// OrdemServicoEdicao. A missing icon file is ignored.
        /// </summary>
        public static void efetuarLogin(System.Windows.Forms.UserControl controle)
        {
            Form formLogin = new Form();
            formLogin.AutoSize = true;
            formLogin.MinimizeBox = false;
            formLogin.Padding = new Padding(0);
            formLogin.ControlBox = false;
            formLogin.FormBorderStyle = FormBorderStyle.None;
            formLogin.StartPosition = FormStartPosition.CenterScreen;
            try { formLogin.Icon = new System.Drawing.Icon("Resources\\iconeVallaRel2.ico"); } catch (Exception) { }
            controle.Dock = DockStyle.Fill;
            formLogin.Controls.Add(controle);
            // ShowDialog blocks until the login control closes its form.
            // ConfiguracaoOperador.OperadorLogado is then read to see whether the login succeeded.
            formLogin.ShowDialog();
            formLogin.Dispose();

            // se operador logado esta com perfil de abrir CAIXA no Login
            if (ConfiguracaoOperador.OperadorLogado != null)
            {
                // Operators without idnOperadorCaixa keep this null, so CaixaLogado is reset to
                // null on every login.
                Caixa caixaLogado = null;
                // verificar se foi aberto caixa logado
                using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                {
                    if (ConfiguracaoOperador.OperadorLogado.idnOperadorCaixa == true)
                    {
                        
                        // With the parameter on, open registers are closed behind a wait form, and
                        // then a new one is opened automatically. Otherwise the last open register
                        // is reused.
                        if ((ConfiguracoesNovo.ValorParametro<bool?>("idnAbrirNovoCaixaAutomaticamente") ?? false))
                        {
                            SplashScreenManager.ShowForm(typeof(FAguarde), false, false);
                            SplashScreenManager.Default.SetWaitFormCaption("Fechando Caixas...");
                            SplashScreenManager.Default.SetWaitFormDescription("Por favor aguarde.");
                            FuncoesCaixa.fecharCaixasAutomaticamente();
                            SplashScreenManager.CloseForm(false);
                            caixaLogado = ConfiguracaoOperador.abrirCaixaAutomaticamente();
                        }
                        else
                            caixaLogado = ConfiguracaoOperador.obterUltimoCaixaAberto(null, null);
                    }
                    ConfiguracaoOperador.CaixaLogado = caixaLogado;

                    // Every OrdemServicoEdicao row belonging to this operator is deleted at each
                    // login, and the deletions are saved in one SaveChanges call.
                    List<OrdemServicoEdicao> lsEdicao = dc.OrdemServicoEdicao.Where(x => x.idOperador == ConfiguracaoOperador.OperadorLogado.id).ToList();
                    if (lsEdicao.Any())
                    {
                        foreach (OrdemServicoEdicao rq in lsEdicao)
                            dc.OrdemServicoEdicao.DeleteObject(rq);

                        dc.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// The switch has only a default branch, so this returns null for every table name.
        /// tabela.tabela must not be null, because ToUpper is called on it.
        /// </summary>
        public static ucCadastro tabelaUserControl(BancoDados.selecao tabela)
        {
            string nomeTabela = tabela.tabela.ToUpper();

            switch (nomeTabela)
            {

                default:
                    return null;
            }


        }

        /// <summary>
        /// Builds a SELECT that fetches the row whose key equals valorSelecionado, using the
        /// columns, table and joins held in the selection definition. An empty or null value
        /// returns an empty string instead of a query.
        /// </summary>
        public static string montarRetorno(BancoDados.selecao tabela, string valorSelecionado)
        {
            if (!string.IsNullOrEmpty(valorSelecionado))
            {
                string strSQL = "";
                strSQL = "Select ";
                strSQL += tabela.camposListar;
                strSQL += " from " + tabela.tabela;

                // The joins text is appended with no separator, so it must begin with a space or a
                // line break.
                if (!String.IsNullOrEmpty(tabela.joins))
                    strSQL += tabela.joins;
                // Single quotes in the value are doubled, so O'Brien is sent as 'O''Brien'. The
                // key is always compared as a quoted string literal.
                strSQL += " where (" + tabela.campoChave + " = '" + valorSelecionado.Replace("'", "''") + "')";
                return strSQL;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the same SELECT as montarRetorno but without a WHERE clause, listing every row of
        /// the selection. The joins text must again start with its own separator.
        /// </summary>
        public static string montarSelecao(BancoDados.selecao tabela)
        {
            string strSQL = "";
            strSQL = "Select ";
            strSQL += tabela.camposListar;
            strSQL += " from " + tabela.tabela;

            if (!String.IsNullOrEmpty(tabela.joins))
                strSQL += tabela.joins;
            return strSQL;
            
        }

        /// <summary>
        /// Wraps a ucCadastro in a new Form 50 pixels wider and 100 pixels taller than the control,
        /// centred on screen, and returns it without showing it.
        /// </summary>
        public static Form exibeUserControl(ucCadastro controle)
        {
            
            Form telaCadastro = new Form();

            controle.Dock = DockStyle.Fill;
            telaCadastro.Width = controle.Width + 50;
            telaCadastro.Height = controle.Height + 100;
            telaCadastro.StartPosition = FormStartPosition.CenterScreen;
            telaCadastro.KeyPreview = true;
            

            

            // The control gets a reference to its host form through FormPai.
            controle.FormPai = telaCadastro;

            
            try { telaCadastro.Icon = new System.Drawing.Icon("Resources\\iconeVallaRel.ico"); } catch (Exception) { }

            // KeyPreview makes the form receive key presses before the focused child control, so
            // the control's handler sees every key pressed anywhere in the form.
            telaCadastro.KeyDown += controle.ucCadastro_KeyDown;
            
            telaCadastro.Controls.Add(controle);
            return telaCadastro;
        }

        #region validaIE

        /// <summary>
        /// Validates a state registration (IE) for the given two-letter state. ISENTO in any letter
        /// case passes at once. Otherwise only digits and P are kept, the digits are padded with
        /// zeros to the state's length, the check digits are recomputed, and the rebuilt string
        /// must equal the kept characters exactly. A shorter input is padded and so can never
        /// match. An unknown state returns false.
        /// </summary>
        public static bool validaIE(string pUF, string pInscr)
        {
            bool bResult = false;
            string s = "", s2 = "", iest = "", op = "", op2 = "";
            int d = 0, p = 0;
            s = "";
            s2 = "";
            iest = "";
            if (pInscr.Trim().ToUpper() == "ISENTO")
            {
                return true;
            }
            else
            {
                // Every character other than 0-9 and P is dropped, so 12.345.678-9 is reduced to
                // 123456789. The test ignores case, so a lower-case p is kept as it was typed.
                for (d = 1; d <= pInscr.Trim().Length; d++)
                {
                    if ("0123456789P".IndexOf(pInscr.Substring(d - 1, 1), 0, StringComparison.OrdinalIgnoreCase) + 1 > 0)
                    {
                        iest += pInscr.Substring(d - 1, 1);
                    }
                }

                switch (pUF.ToUpper())
                {
                    // AC: nine digits, starting with 01 and with the next two digits not 00. The
                    // check digit uses weights 9 down to 2 over the first eight digits; a
                    // remainder below 2 gives 0, otherwise 11 minus the remainder.
                    case "AC":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if ((s.Substring(0, 2) == "01") && (s.Substring(2, 2) != "00"))
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            // Taking the last character of the number's text keeps one digit; the
                            // mod-11 rule above already maps remainders 0 and 1 to 0, so the value
                            // is at most 9 here.
                            op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // AL: nine digits starting with 24. The weighted sum, with weights 9 down to
                    // 2, is multiplied by 10 before taking mod 11, and a result of 10 becomes 0.
                    case "AL":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if (s.Substring(0, 2) == "24")
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            d *= 10;
                            op = Convert.ToString(d % 11 == 10 ? 0 : d % 11).Substring(Convert.ToString(d % 11 == 10 ? 0 : d % 11).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // AM: nine digits with no prefix test; weights 9 down to 2 over the first
                    // eight digits.
                    case "AM":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        d = 0;
                        for (p = 1; p <= 8; p++)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                        }
                        // When the sum is below 11, the digit is the last digit of 11 minus the
                        // sum: a sum of 1 gives 10, so 0, and a sum of 0 gives 11, so 1. Larger
                        // sums use the usual rule of 0 below remainder 2, otherwise 11 minus the
                        // remainder.
                        if (d < 11)
                        {
                            op = Convert.ToString(11 - d).Substring(Convert.ToString(11 - d).Length - 1);
                        }
                        else
                        {
                            op = Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                        }
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // AP: nine digits starting with 03. The first eight digits as a number choose
                    // a constant added to the sum and the digit used when the result is 11:
                    // 3000001 to 3017000 gives 5 and 0, 3017001 to 3019022 gives 9 and 1, and from
                    // 3019023 both are 0. Numbers below the first range keep 0 and 0.
                    case "AP":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        int pi = 0, pf = 0;
                        if (s.Substring(0, 2) == "03")
                        {
                            d = int.Parse(s.Substring(0, 8));
                            if (d >= 3000001 && d <= 3017000)
                            {
                                pi = 5;
                                pf = 0;
                            }
                            else if (d >= 3017001 && d <= 3019022)
                            {
                                pi = 9;
                                pf = 1;
                            }
                            else if (d >= 3019023)
                            {
                                pi = 0;
                                pf = 0;
                            }
                            d = pi;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            // The digit is 11 minus the remainder, with 10 becoming 0 and 11
                            // becoming the range's chosen digit.
                            d = 11 - (d % 11);
                            if (d == 10)
                            {
                                d = 0;
                            }
                            else if (d == 11)
                            {
                                d = pf;
                            }
                            op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // BA: eight digits whose last two are check digits, the second one computed
                    // first. The first digit decides the modulus: 0,1,2,3,4,5 or 8 use mod 10 (a
                    // remainder r gives 10 - r, with 0 for 0), any other uses mod 11 (a remainder
                    // below 2 gives 0, otherwise 11 minus the remainder).
                    case "BA":
                        s = (iest.Trim() + "00000000").Substring(0, 8);
                        if ("0123458".IndexOf(s.Substring(0, 1), 0, StringComparison.OrdinalIgnoreCase) + 1 > 0)
                        {
                            d = 0;
                            for (p = 1; p <= 6; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (8 - p);
                            }
                            d = d % 10;
                            op2 = Convert.ToString(d == 0 ? 0 : 10 - d).Substring(Convert.ToString((d == 0 ? 0 : 10 - d)).Length - 1);
                            s2 = s.Substring(0, 6) + op2;
                            d = 0;
                            for (p = 1; p <= 7; p++)
                            {
                                d += int.Parse(s2.Substring(p - 1, 1)) * (9 - p);
                            }
                            d = d % 10;
                            op = Convert.ToString(d == 0 ? 0 : 10 - d).Substring(Convert.ToString((d == 0 ? 0 : 10 - d)).Length - 1);
                        }
                        else
                        {
                            d = 0;
                            for (p = 1; p <= 6; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (8 - p);
                            }
                            d = d % 11;
                            op2 = Convert.ToString(d < 2 ? 0 : 11 - d).Substring(Convert.ToString((d < 2 ? 0 : 11 - d)).Length - 1);
                            s2 = s.Substring(0, 6) + op2;
                            d = 0;
                            for (p = 1; p <= 7; p++)
                            {
                                d += int.Parse(s2.Substring(p - 1, 1)) * (9 - p);
                            }
                            d = d % 11;
                            op = Convert.ToString(d < 2 ? 0 : 11 - d).Substring(Convert.ToString((d < 2 ? 0 : 11 - d)).Length - 1);
                        }
                        // The second digit (op2) comes from the first six digits with weights 7
                        // down to 2. The first digit (op) comes from those six plus op2 with
                        // weights 8 down to 2. They are written as op followed by op2.
                        s2 = s.Substring(0, 6) + op + op2;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // CE: nine digits, weights 9 down to 2; 11 minus the remainder, and any result
                    // above 9 (remainder 0 or 1) becomes 0.
                    case "CE":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        d = 0;
                        for (p = 1; p <= 8; p++)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                        }
                        d = 11 - (d % 11);
                        if (d > 9)
                        {
                            d = 0;
                        }
                        op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // DF: thirteen digits starting with 073 and two check digits. Each check digit
                    // uses weights 2 to 9 from the right, restarting at 2; the first runs over
                    // eleven digits, the second over those eleven plus the first check digit. A
                    // result above 9 becomes 0.
                    case "DF":
                        s = (iest.Trim() + "0000000000000").Substring(0, 13);
                        if (s.Substring(0, 3) == "073")
                        {
                            d = 0;
                            pi = 2;
                            for (p = 11; p >= 1; p--)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                                pi++;
                                if (pi > 9) { pi = 2; }
                            }
                            d = 11 - (d % 11);
                            op = Convert.ToString(d > 9 ? 0 : d).Substring(Convert.ToString(d > 9 ? 0 : d).Length - 1);
                            s2 = s.Substring(0, 11) + op;
                            d = 0;
                            pi = 2;
                            for (p = 12; p >= 1; p--)
                            {
                                d += int.Parse(s2.Substring(p - 1, 1)) * (pi);
                                pi++;
                                if (pi > 9) { pi = 2; }
                            }
                            d = 11 - (d % 11);
                            op = Convert.ToString(d > 9 ? 0 : d).Substring(Convert.ToString(d > 9 ? 0 : d).Length - 1);
                            s2 += op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // ES: nine digits, no prefix test, weights 9 down to 2; a remainder below 2
                    // gives 0, otherwise 11 minus the remainder.
                    case "ES":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        d = 0;
                        for (p = 1; p <= 8; p++)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                        }
                        op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // GO: nine digits starting with 10, 11 or 15, the only two-digit pieces of the
                    // comma list. Weights are 9 down to 2; a remainder of 0 gives 0, and any other
                    // remainder except 1 gives 11 minus the remainder.
                    case "GO":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if ("10,11,15".IndexOf(s.Substring(0, 2), 0, StringComparison.OrdinalIgnoreCase) + 1 > 0)
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            d = d % 11;
                            if (d == 0)
                            {
                                op = "0";
                            }
                            else if (d == 1)
                            {
                                // A remainder of 1 gives 1 when the first eight digits, read as a
                                // number, lie between 10103105 and 10119997 inclusive, and 0
                                // otherwise.
                                pi = int.Parse(s.Substring(0, 8));
                                op = (pi >= 10103105 && pi <= 10119997 ? 1 : 0).ToString().Substring((pi >= 10103105 && pi <= 10119997 ? 1 : 0).ToString().Length - 1);
                            }
                            else
                            {
                                op = Convert.ToString(11 - d).Substring(Convert.ToString(11 - d).Length - 1);
                            }
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    case "MA":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if (s.Substring(0, 2) == "12")
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // MT: eleven digits, one check digit over the first ten with weights 2 to 9
                    // from the right, restarting at 2. A remainder below 2 gives 0, otherwise 11
                    // minus the remainder.
                    case "MT":
                        s = (iest.Trim() + "0000000000").Substring(0, 10);
                        d = 0;
                        pi = 2;
                        for (p = 10; p >= 1; p--)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                            pi++;
                            if (pi > 9) { pi = 2; }
                        }
                        d = d % 11;
                        op = Convert.ToString(d < 2 ? 0 : 11 - d).Substring(Convert.ToString((d < 2 ? 0 : 10 - d)).Length - 1);
                        s2 = s.Substring(0, 10) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // MS: nine digits starting with 28, weights 9 down to 2; a remainder below 2
                    // gives 0, otherwise 11 minus the remainder.
                    case "MS":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if (s.Substring(0, 2) == "28")
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // MG: thirteen digits with two check digits. For the first, a 0 is inserted
                    // after the third digit and the resulting twelve digits are weighted
                    // alternately 1 and 2 from the left.
                    case "MG":
                        s = (iest.Trim() + "0000000000000").Substring(0, 13);
                        s2 = s.Substring(0, 3) + "0" + s.Substring(3, 8);
                        int pd = 2;
                        int rp;
                        d = 0;
                        for (p = 1; p <= 12; p++)
                        {
                            rp = int.Parse(s2.Substring(p - 1, 1));
                            pd = (pd == 2 ? 1 : 2);
                            rp *= pd;
                            if (rp > 9)
                            {
                                op = "00" + rp;
                                // A product above 9 counts as the sum of its two digits, so 2 × 7
                                // = 14 adds 1 + 4 = 5.
                                rp = int.Parse(op.Substring(op.Length - 2, 1)) + int.Parse(op.Substring(op.Length - 1));
                            }
                            d += rp;
                        }
                        // The first check digit is the distance from the sum up to the next
                        // multiple of ten: a sum of 47 rounds to 50 and gives 3, and a sum of 50
                        // gives 0.
                        rp = d;
                        while (rp % 10 != 0)
                            rp++;
                        {
                            op = "00" + (rp - d);
                            op = op.Substring(op.Length - 1);
                            s2 = s.Substring(0, 11) + op;
                            d = 0;
                            pi = 2;
                            // The second check digit runs over the first eleven input digits plus
                            // the first check digit, with weights 2 to 11 from the right,
                            // restarting at 2. A remainder below 2 gives 0, otherwise 11 minus the
                            // remainder.
                            for (p = 12; p >= 1; p--)
                            {
                                rp = int.Parse(s2.Substring(p - 1, 1));
                                rp = rp * pi;
                                d += rp;
                                pi++;
                                if (pi > 11)
                                {
                                    pi = 2;
                                }
                            }
                            d = d % 11;
                            op = Convert.ToString(d < 2 ? 0 : 11 - d).Substring(Convert.ToString((d < 2 ? 0 : 11 - d)).Length - 1);
                            s2 += op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // PA: nine digits starting with 15, weights 9 down to 2; a remainder below 2
                    // gives 0, otherwise 11 minus the remainder.
                    case "PA":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if (s.Substring(0, 2) == "15")
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // PB: nine digits, weights 9 down to 2; 11 minus the remainder, with results
                    // above 9 becoming 0.
                    case "PB":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        d = 0;
                        for (p = 1; p <= 8; p++)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                        }
                        d = 11 - (d % 11);
                        op = Convert.ToString(d > 9 ? 0 : d).Substring(Convert.ToString(d > 9 ? 0 : d).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // PE: fourteen digits and one check digit over the first thirteen. From the
                    // right the weights run 2 to 9, then restart at 1, giving
                    // 2,3,4,5,6,7,8,9,1,2,3,4,5. A result of 10 or 11 loses 10, becoming 0 or 1.
                    case "PE":
                        s = (iest.Trim() + "00000000000000").Substring(0, 14);
                        d = 0;
                        pi = 2;
                        for (p = 13; p >= 1; p--)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                            pi++;
                            if (pi > 9) { pi = 1; }
                        }
                        d = 11 - (d % 11);
                        if (d > 9)
                        {
                            d -= 10;
                        }
                        op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                        s2 = s.Substring(0, 13) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // PI: nine digits, weights 9 down to 2; a remainder below 2 gives 0, otherwise
                    // 11 minus the remainder.
                    case "PI":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        d = 0;
                        for (p = 1; p <= 8; p++)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                        }
                        op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // PR: ten digits with two check digits, both using weights 2 to 7 from the
                    // right, restarting at 2. The first runs over eight digits, the second over
                    // those eight plus the first check digit.
                    case "PR":
                        s = (iest.Trim() + "0000000000").Substring(0, 10);
                        d = 0;
                        pi = 2;
                        for (p = 8; p >= 1; p--)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                            pi++;
                            if (pi > 7) { pi = 2; }
                        }
                        op = Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        d = 0;
                        pi = 2;
                        for (p = 9; p >= 1; p--)
                        {
                            d += int.Parse(s2.Substring(p - 1, 1)) * (pi);
                            pi++;
                            if (pi > 7) { pi = 2; }
                        }
                        d = d % 11;
                        op = Convert.ToString(d < 2 ? 0 : 11 - d).Substring(Convert.ToString((d < 2 ? 0 : 11 - d)).Length - 1);
                        s2 += op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // RJ: eight digits, one check digit over the first seven with weights 2 to 7
                    // from the right, then 2 again; a remainder below 2 gives 0.
                    case "RJ":
                        s = (iest.Trim() + "00000000").Substring(0, 8);
                        d = 0;
                        pi = 2;
                        for (p = 7; p >= 1; p--)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                            pi++;
                            if (pi > 7) { pi = 2; }
                        }
                        op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                        s2 = s.Substring(0, 7) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // RN: nine digits starting with 20. The weighted sum is multiplied by 10
                    // before mod 11, and a result of 10 becomes 0.
                    case "RN":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if (s.Substring(0, 2) == "20")
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                            }
                            d *= 10;
                            op = Convert.ToString(d % 11 > 9 ? 0 : d % 11).Substring(Convert.ToString((d % 11 > 9 ? 0 : d % 11)).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // RO: nine digits. Only digits 4 to 8 are weighted, by 6 down to 2. The check
                    // digit is 11 minus the remainder, and 10 or 11 loses 10.
                    case "RO":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        s2 = s.Substring(3, 5);
                        d = 0;
                        for (p = 1; p <= 5; p++)
                        {
                            d += int.Parse(s2.Substring(p - 1, 1)) * (7 - p);
                        }
                        d = 11 - (d % 11);
                        if (d > 9)
                        {
                            d -= 10;
                        }
                        op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // RR: nine digits starting with 24. Weights rise 1 to 8 and the check digit is
                    // the sum mod 9.
                    case "RR":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        if (s.Substring(0, 2) == "24")
                        {
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * p;
                            }
                            d = d % 9;
                            op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                            s2 = s.Substring(0, 8) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // RS: ten digits whose first three, read as a number, must lie between 1 and
                    // 467. One check digit over the first nine, with weights 2 to 9 from the
                    // right, restarting at 2; a result above 9 becomes 0.
                    case "RS":
                        s = (iest.Trim() + "0000000000").Substring(0, 10);
                        pi = int.Parse(s.Substring(0, 3));
                        if ((pi > 0) && (pi < 468))
                        {
                            d = 0;
                            pi = 2;
                            for (p = 9; p >= 1; p--)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                                pi++;
                                if (pi > 9) { pi = 2; }
                            }
                            d = 11 - (d % 11);
                            if (d > 9)
                            {
                                d = 0;
                            }
                            op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                            s2 = s.Substring(0, 9) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;

                    // SC: nine digits, weights 9 down to 2; a remainder below 2 gives 0, otherwise
                    // 11 minus the remainder.
                    case "SC":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        d = 0;
                        for (p = 1; p <= 8; p++)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                        }
                        op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // SE: nine digits, weights 9 down to 2; 11 minus the remainder, with results
                    // above 9 becoming 0.
                    case "SE":
                        s = (iest.Trim() + "000000000").Substring(0, 9);
                        d = 0;
                        for (p = 1; p <= 8; p++)
                        {
                            d += int.Parse(s.Substring(p - 1, 1)) * (10 - p);
                        }
                        d = 11 - (d % 11);
                        if (d > 9)
                        {
                            d = 0;
                        }
                        op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                        s2 = s.Substring(0, 8) + op;
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;

                    // SP with a leading P: thirteen characters. Digits 2 to 9 are weighted
                    // 1,3,4,5,6,7,8,10, and the last digit of the sum mod 11 must stand in the
                    // tenth position. Without a P: twelve digits, the first check digit (ninth
                    // position) weighted the same way, and the second (last position) over the
                    // first eleven digits with weights 2 to 10 from the right.
                    case "SP":
                        if (iest.Substring(0, 1) == "P")
                        {
                            s = (iest.Trim() + "0000000000000").Substring(0, 13);
                            s2 = s.Substring(1, 8);
                            d = 0;
                            pi = 1;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s2.Substring(p - 1, 1)) * (pi);
                                pi++;
                                if (pi == 2) { pi = 3; }
                                if (pi == 9) { pi = 10; }
                            }
                            op = Convert.ToString(d % 11).Substring(Convert.ToString(d % 11).Length - 1);
                            s2 = s.Substring(0, 9) + op + s.Substring(10, 3);
                        }
                        else
                        {
                            s = (iest.Trim() + "000000000000").Substring(0, 12);
                            d = 0;
                            pi = 1;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                                pi++;
                                if (pi == 2) { pi = 3; }
                                if (pi == 9) { pi = 10; }
                            }
                            op = Convert.ToString(d % 11).Substring(Convert.ToString(d % 11).Length - 1);
                            s2 = s.Substring(0, 8) + op + s.Substring(9, 2);
                            d = 0;
                            pi = 2;
                            for (p = 11; p >= 1; p--)
                            {
                                d += int.Parse(s.Substring(p - 1, 1)) * (pi);
                                pi++;
                                if (pi > 10) { pi = 2; }
                            }
                            d = d % 11;
                            op = Convert.ToString(d).Substring(Convert.ToString(d).Length - 1);
                            s2 += op;
                        }
                        if (s2 == iest)
                        {
                            bResult = true;
                        }
                        break;
                    // TO: eleven digits whose third and fourth digits must be 01, 02, 03 or 99.
                    // Those two are skipped and the other eight leading digits are weighted 9 down
                    // to 2; a remainder below 2 gives 0, otherwise 11 minus the remainder.
                    case "TO":
                        s = (iest.Trim() + "00000000000").Substring(0, 11);
                        if ("01,02,03,99".IndexOf(s.Substring(2, 2), 0, StringComparison.OrdinalIgnoreCase) + 1 > 0)
                        {
                            s2 = s.Substring(0, 2) + s.Substring(4, 6);
                            d = 0;
                            for (p = 1; p <= 8; p++)
                            {
                                d += int.Parse(s2.Substring(p - 1, 1)) * (10 - p);
                            }
                            op = Convert.ToString(d % 11 < 2 ? 0 : 11 - (d % 11)).Substring(Convert.ToString((d % 11 < 2 ? 0 : 11 - (d % 11))).Length - 1);
                            s2 = s.Substring(0, 10) + op;
                            if (s2 == iest)
                            {
                                bResult = true;
                            }
                        }
                        break;
                    // Any state not listed leaves bResult false, so an unknown code is reported as
                    // invalid.
                    default: break;
                }

            }
            return bResult;
        }
        #endregion

        /// <summary>
        /// Shows the prepared report in the FastReport preview when the operator's print method is
        /// FR, the default. Any other setting exports every page to a compressed PDF with embedded
        /// fonts, under a new GUID name in the temp folder, and opens the file afterwards.
        /// </summary>
        public static void imprimeRelatorio(Relatorio relatorio)
        {
            if(indMetodoImpressaoOperador() == "FR") //caso esteja configurado para Visualizar em FastReport, visualiza Preview
              relatorio.report.ShowPrepared(true);
            else
            {
                FastReport.Export.Pdf.PDFExport pdfExport = new FastReport.Export.Pdf.PDFExport();
                pdfExport.PageRange = FastReport.PageRange.All;
                pdfExport.PrintOptimized = true;
                pdfExport.Background = true;
                pdfExport.Compressed = true;
                pdfExport.EmbeddingFonts = true;
                pdfExport.OpenAfterExport = true;

                MemoryStream resultado = new MemoryStream();

                string guid = System.Guid.NewGuid().ToString();
                relatorio.report.Export(pdfExport, System.IO.Path.GetTempPath() + "\\" + guid + ".pdf");
            }
                
        }

        /// <summary>
        /// Kills the first running process whose name starts with the given text and returns true;
        /// other matches keep running. The match is by prefix and case-sensitive, so "abc" also
        /// matches "abcd".
        /// </summary>
        public static bool FindAndKillProcess(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.StartsWith(name))
                {
                    clsProcess.Kill();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A 64-bit process, or a 32-bit process running under WOW64 (where PROCESSOR_ARCHITEW6432
        /// is set), reads ProgramFiles(x86); a 32-bit process on a 32-bit system reads
        /// ProgramFiles.
        /// </summary>
        public static string ProgramFilesx86()
        {
            if (8 == IntPtr.Size || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /// <summary>
        /// Shows the DACTE report for a document. It returns quietly unless the document is an NF
        /// or a CTe, or the caller forces a consultation print. When a road modal row exists, the
        /// drivers and vehicles are formatted into the Motoristas and Veiculos parameters before
        /// the report is prepared and previewed.
        /// </summary>
        public static void ImprimeDacteFR(BancoDados.notafiscal nf, bool emiteDanfeConsulta = false)
        {
            if (!nf.idnEmiteNF && !nf.idnEmiteCte && !emiteDanfeConsulta)
                return;

            VallaRelOnlineEntities dc = new VallaRelOnlineEntities();
            Relatorio r = new Relatorio("DACTE.frx", "", "");


            var modalRodoviario = dc.cteModalRodoviario.Where(c => c.idNotaFiscal == nf.id).FirstOrDefault();
            if (modalRodoviario != null)
            {
                List<cteMrMotoristas> lMot = dc.cteMrMotoristas.Where(c => c.idModalRodoviario == modalRodoviario.id).ToList();
                string strMotorista = "Motoristas: ";
                int cont = 1;
                foreach (cteMrMotoristas motorista in lMot)
                {
                    // Every three entries a line break is inserted and the count restarts. Four
                    // drivers therefore produce three on the first line and the fourth on the
                    // next.
                    if (cont > 3)
                    {
                        cont = 1;
                        strMotorista += Environment.NewLine;
                    }

                    // "Motoristas: " is 12 characters long, so a longer string means an entry is
                    // already present and needs the " / " separator first.
                    if (strMotorista.Length > 12)
                        strMotorista += " / ";
                    strMotorista += "Nome: " + motorista.nome + " - CPF: " + Funcoes.FormatarCPFCNPJ(motorista.cpf);
                    cont++;
                }

                List<cteMrVeiculos> lVeiculos = dc.cteMrVeiculos.Where(c => c.idModalRodoviario == modalRodoviario.id).ToList();
                string strVeiculo = "Veiculos: ";
                cont = 1;
                foreach (cteMrVeiculos veiculo in lVeiculos)
                {
                    if (cont > 3)
                    {
                        cont = 1;
                        strVeiculo += Environment.NewLine;
                    }

                    // "Veiculos: " is 10 characters long, which is why the separator test here
                    // uses 10.
                    if (strVeiculo.Length > 10)
                        strVeiculo += " / ";
                    strVeiculo += veiculo.descricao + " - Placa: " + veiculo.placa;
                    // A tipoVeiculo of 0 is labelled Tração and every other value Reboque. Owner
                    // details are added only when tipoPropriedade is "T".
                    if (veiculo.tipoVeiculo == 0)
                        strVeiculo += " - Tipo: Tração";
                    else
                        strVeiculo += " - Tipo: Reboque";

                    if (veiculo.tipoPropriedade == "T")
                        strVeiculo += " - Proprietário: " + veiculo.propNome + " - CNPJ/CPF: " + Funcoes.FormatarCPFCNPJ(veiculo.propCpfCnpj);
                    cont++;
                }

                r.report.SetParameterValue("Motoristas", strMotorista);
                r.report.SetParameterValue("Veiculos", strVeiculo);
            }
            // The context is disposed before the report runs, because the report only needs the
            // document id set next.
            dc.Dispose();

            r.report.SetParameterValue("idNotaFiscal", nf.id);
            r.report.Prepare();
            r.report.ShowPrepared();
        }

        /// <summary>
        /// Keeps only letters and digits, then applies the CNPJ mask at 14 characters and the CPF
        /// mask at 11. "11222333000144" becomes "11.222.333/0001-44". Any other length returns the
        /// stripped text without a mask. A null input throws in the loop.
        /// </summary>
        public static string FormatarCPFCNPJ(string cpfcnpj)
        {
            string numeros = "";
            foreach (char caractere in cpfcnpj)
            {
                if (char.IsLetterOrDigit(caractere))
                    numeros += caractere;
            }

            switch (numeros.Length)
            {
                case 14:
                    // CNPJ: XX.XXX.XXX/XXXX-XX
                    return numeros.Substring(0, 2) + "." + numeros.Substring(2, 3) + "." + numeros.Substring(5, 3) + "/" + numeros.Substring(8, 4) + "-" + numeros.Substring(12, 2);
                case 11:
                    // CPF: XXX.XXX.XXX-XX
                    return numeros.Substring(0, 3) + "." + numeros.Substring(3, 3) + "." + numeros.Substring(6, 3) + "-" + numeros.Substring(9, 2);

            }
            return numeros;
        }

        /// <summary>
        /// Reports whether the named Windows service is running. Any failure to read its status,
        /// such as a service that is not installed, is treated as running, so the caller does not
        /// try to start it.
        /// </summary>
        public static bool sqlServerRodando(string nomeServico)
        {
            ServiceController sc = new ServiceController(nomeServico);

            try
            {
                if (sc != null)
                    return sc.Status == ServiceControllerStatus.Running;
                else
                    return true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Starts the service and waits up to 60 seconds (1000 × 60 ms) for the Running state. A
        /// failure to start, or a timeout, shows a message instead of throwing.
        /// </summary>
        public static void StartService(string nomeServico)
        {
            ServiceController sc = new ServiceController(nomeServico);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(1000 * 60);
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch
            {
                MessageBox.Show("A inicialização automática do banco de dados não foi bem sucedida, se você utiliza Windows 7/Vista você deve configurar o sistema para inicar com permissões de Administrador. Entre em contato com o suporte caso tenha dúvidas.");
            }

        }

        /// <summary>
        /// Repeats the character tamanho times; zero or a negative size gives an empty string.
        /// </summary>
        public static string stringOfChar(char caractere, int tamanho)
        {
            string retorno = "";

            for (int i = 1; i <= tamanho; i++)
            {
                retorno += caractere;
            }
            return retorno;
        }

        /// <summary>
        /// Spells the amount out in words through Cadastros.NumeroPorExtenso.
        /// </summary>
        public static string ValorPorExtenso(decimal valor)
        {
            Cadastros.NumeroPorExtenso npe = new Cadastros.NumeroPorExtenso(valor);
            return npe.ToString();
        }

        /// <summary>
        /// Função padrão para formatar elementos com Tamanho Fixo
        /// </summary>
        /// <param name="texto">Texto a ser formatado</param>
        /// <param name="tamanhoDesejado">Tamanho final do texto</param>
        /// <param name="acrescentarDireita">Opção para acrescentar caracteres a direita</param>
        /// <param name="caracterAcrescentar">Caracter usado para formar a string</param>
        /// <returns></returns>
        public static string Formatar(string texto, int tamanhoDesejado, bool acrescentarDireita, char caracterAcrescentar, bool removerFormatacao = true)
        {
            // The text is normalized first: formatting removed when asked, accents stripped, upper
            // case, trimmed. Null or blank input becomes an empty string, so the result is made of
            // padding only.
            string textoReformatado = "";

            if (string.IsNullOrWhiteSpace(texto))
                texto = "";

            if (!string.IsNullOrWhiteSpace(texto))
            {
                // remove a formatação
                if (removerFormatacao)
                    textoReformatado = removeFormatacao(texto);
                else
                    textoReformatado = texto;

                // remove os acentos
                textoReformatado = TirarAcento(textoReformatado);

                //converte para caixa alta
                textoReformatado = textoReformatado.ToUpper().Trim();
            }

            // The length is measured after normalizing, so removed punctuation does not count
            // toward the target size.
            int tamanhoAtual = textoReformatado.Length;

            // calcula a diferença para ver se tem que inserir ou remover caracteres
            int diferenca = tamanhoDesejado - tamanhoAtual;
            if (diferenca < 0)
                diferenca = 0;

            // Text longer than the target loses characters on the right when padding goes on the
            // right, and on the left otherwise. "ABCDEFGH" at size 5 gives "ABCDE" or "DEFGH".
            int removerEsq;
            if (tamanhoAtual >= tamanhoDesejado)
                removerEsq = tamanhoAtual - tamanhoDesejado;
            else
                removerEsq = 0;

            // Shorter text is padded with the given character. "12.345-6" at size 10, padded on
            // the left with '0', becomes "123456", then "0000123456".
            if (acrescentarDireita)
                textoReformatado = textoReformatado.Substring(0, tamanhoDesejado > tamanhoAtual ? tamanhoAtual : tamanhoDesejado) + stringOfChar(caracterAcrescentar, diferenca);
            else
                textoReformatado = stringOfChar(caracterAcrescentar, diferenca) + textoReformatado.Substring(removerEsq, tamanhoDesejado > tamanhoAtual ? tamanhoAtual : tamanhoDesejado);

            return textoReformatado;
        }

        /// <summary>
        /// Marks each violated rule on its named control through the ErrorProvider, then moves
        /// focus to the control of the first rule that names one. Only TextBox, MaskedTextBox,
        /// NumericUpDown and ComboBox are handled; rules for any other control type are skipped.
        /// </summary>
        public static void VerificaErrosUC(System.Windows.Forms.UserControl form, System.Windows.Forms.ErrorProvider errorProvider,
            System.Collections.Generic.IEnumerable<RegraViolada> regrasVioladas)
        {

            foreach (RegraViolada r in regrasVioladas)
            {
                if (string.IsNullOrEmpty(r.NomeComponente))
                    continue;

                // The search with true includes all nested controls, and only the first control
                // found with that name receives the error.
                System.Windows.Forms.Control[] controle = form.Controls.Find(r.NomeComponente, true);
                if (controle.Count() > 0)
                {
                    if (controle[0] is System.Windows.Forms.TextBox)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.TextBox, r.Mensagem);
                    else if (controle[0] is System.Windows.Forms.MaskedTextBox)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.MaskedTextBox, r.Mensagem);
                    else if (controle[0] is System.Windows.Forms.NumericUpDown)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.NumericUpDown, r.Mensagem);
                    else if (controle[0] is System.Windows.Forms.ComboBox)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.ComboBox, r.Mensagem);

                }

            }

            // The focus goes to the first rule that names a control, as the loop above skips the others.
            RegraViolada regraFoco = regrasVioladas.FirstOrDefault(c => !string.IsNullOrEmpty(c.NomeComponente));
            System.Windows.Forms.Control[] controleFocus = regraFoco == null ? new System.Windows.Forms.Control[0] : form.Controls.Find(regraFoco.NomeComponente, true);
            if (controleFocus.Count() > 0)
            {
                if (controleFocus[0] is System.Windows.Forms.TextBox)
                {
                    // When the control sits directly on a TabPage, that tab is selected first so
                    // the control is visible and can take focus. Controls nested deeper inside a
                    // tab do not switch the tab.
                    if ((controleFocus[0] as System.Windows.Forms.TextBox).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.TextBox).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.TextBox).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.TextBox).Focus();
                }
                else if (controleFocus[0] is System.Windows.Forms.MaskedTextBox)
                {
                    if ((controleFocus[0] as System.Windows.Forms.MaskedTextBox).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.MaskedTextBox).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.MaskedTextBox).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.MaskedTextBox).Focus();
                }
                else if (controleFocus[0] is System.Windows.Forms.ComboBox)
                {
                    if ((controleFocus[0] as System.Windows.Forms.ComboBox).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.ComboBox).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.ComboBox).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.ComboBox).Focus();
                }
                else if (controleFocus[0] is System.Windows.Forms.NumericUpDown)
                {
                    if ((controleFocus[0] as System.Windows.Forms.NumericUpDown).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.NumericUpDown).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.NumericUpDown).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.NumericUpDown).Focus();
                }
            }


        }

        /// <summary>
        /// Builds a text column named "cl" plus the property name and bound to that property
        /// through DataPropertyName. A display format is applied only when formato is not blank.
        /// </summary>
        public static System.Windows.Forms.DataGridViewTextBoxColumn AdicionarColunaGrid(string HeaderText, bool readOnly, int largura, string nomePropriedade, string formato)
        {
            System.Windows.Forms.DataGridViewTextBoxColumn coluna = new System.Windows.Forms.DataGridViewTextBoxColumn();
            coluna.HeaderText = HeaderText;
            coluna.ReadOnly = readOnly;
            coluna.Name = "cl" + nomePropriedade;
            coluna.Width = largura;
            if (formato.Trim().Length > 0)
            {
                System.Windows.Forms.DataGridViewCellStyle estilo = new System.Windows.Forms.DataGridViewCellStyle();
                estilo.Format = formato;
                coluna.DefaultCellStyle = estilo;
            }
            coluna.Visible = true;
            coluna.DataPropertyName = nomePropriedade;
            return coluna;
        }

        /// <summary>
        /// Checks internet access by pinging up to three hosts in turn, each with a 250 ms timeout
        /// and a 32-byte payload, and returns true at the first success. An exception on the first
        /// ping returns false at once.
        /// </summary>
        public static bool testaConectividadeInternet()
        {
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();
            options.DontFragment = false;
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = Encoding.ASCII.GetBytes(data);

            PingReply reply;
            try
            {
                reply = pingSender.Send("www.google.com", 250, buffer, options);
            }
            catch
            {
                return false;
            }

            if (reply.Status == IPStatus.Success)
                return true;

            reply = pingSender.Send("g1.globo.com", 250, buffer, options);
            if (reply.Status == IPStatus.Success)
                return true;

            reply = pingSender.Send("bing.com", 250, buffer, options);
            if (reply.Status == IPStatus.Success)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Renews or creates the encrypted release record. With a record present, it renews once
        /// the release date has arrived, asking the web service and, when that fails but the
        /// internet is reachable, granting up to six one-day local releases in a row. Without a
        /// record, it requires a CNPJ, asks the service, stores the first record and registers this
        /// computer's volume serial. A refusal can end the application.
        /// </summary>
        public static void LiberaSistema(string cnpj = "")
        {
            string chaveCriptografia = "CHAVE_LIBERACAO_PLACEHOLDER";
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                string dadosLiberacao = "";
                // Active issuers are those whose idnBaixa is null or false. Their count is sent to
                // the service with the CNPJ.
                int emitentesLocais = dc.emitente.Where(c => c.idnBaixa == null || c.idnBaixa == false).Count();
                if (dc.liberacao.Count() > 0)
                {
                    dadosLiberacao = dc.liberacao.FirstOrDefault().liberacao1;

                    string stringDecriptografada = DecryptString(dadosLiberacao, chaveCriptografia);

                    VallaRel.wsLiberaTryNFe.dadosLiberacao dadosLib = new VallaRel.wsLiberaTryNFe.dadosLiberacao();

                    XmlSerializer serializer = new XmlSerializer(dadosLib.GetType());
                    System.IO.StringReader reader = new System.IO.StringReader(stringDecriptografada);
                    System.Xml.XmlTextReader xreader = new System.Xml.XmlTextReader(reader);
                    dadosLib = serializer.Deserialize(xreader) as VallaRel.wsLiberaTryNFe.dadosLiberacao;

                    string sDataLiberacao = dadosLib.dataLiberacao.Value.Date.ToString("ddMMyyyy");
                    string sDataAtual = DateTime.Now.Date.ToString("ddMMyyyy");


                    // Renewal runs only once the stored release date has been reached. A record
                    // dated in the future is left untouched.
                    if (dadosLib.dataLiberacao.Value.Date <= DateTime.Now)
                    {
                        VallaRel.wsLiberaTryNFe.Service1 sService = new VallaRel.wsLiberaTryNFe.Service1();
                        try
                        {
                            // The proxy is set only when the proxyUtilizar setting is exactly "S".
                            // A missing setting or a bad port number is swallowed, and the service
                            // is then called without a proxy.
                            string proxyUtilizar = ConfigurationManager.AppSettings["proxyUtilizar"].ToString();
                            if ((proxyUtilizar == "S"))
                            {
                                string proxyEndereco = ConfigurationManager.AppSettings["proxyEndereco"].ToString();
                                int proxyPorta = int.Parse(ConfigurationManager.AppSettings["proxyPorta"].ToString());
                                string proxyLogin = ConfigurationManager.AppSettings["proxyLogin"].ToString();
                                string proxySenha = ConfigurationManager.AppSettings["proxySenha"].ToString();
                                WebProxy wProxy = new WebProxy(proxyEndereco, proxyPorta);
                                wProxy.Credentials = new NetworkCredential(proxyLogin, proxySenha);
                                sService.Proxy = wProxy;
                            }
                        }
                        catch (Exception) { }

                        bool conectividadeInternet = true;
                        VallaRel.wsLiberaTryNFe.dadosLiberacao dadosLiberados = new VallaRel.wsLiberaTryNFe.dadosLiberacao();
                        try
                        {
                            // A failed call leaves dadosLiberados as a fresh object whose liberado
                            // is false, unless the fallback below fills it in.
                            dadosLiberados = sService.LiberaCliente(dadosLib.cnpj, emitentesLocais);
                        }
                        catch (Exception)
                        {
                            conectividadeInternet = Funcoes.testaConectividadeInternet();
                            // The local grant runs while the stored counter is at most 5, and each
                            // grant stores the counter plus one. Starting from 0, six consecutive
                            // grants succeed and the seventh is refused. Each grant lasts one day
                            // from today.
                            if (conectividadeInternet && dadosLib.qtdLiberacaoLocal <= 5)
                            {
                                dadosLiberados.cnpj = dadosLib.cnpj;
                                dadosLiberados.liberado = true;
                                dadosLiberados.dataLiberacao = DateTime.Now.Date;
                                dadosLiberados.qtdDiasLiberacao = 1;
                                dadosLiberados.qtdEmitentes = dadosLib.qtdEmitentes;
                                dadosLiberados.qtdLiberacaoLocal = dadosLib.qtdLiberacaoLocal + 1;
                            }
                        }


                        // Offline, the user is told and the billing screen opens. Online but
                        // refused, the user can open billing or else the application exits. Either
                        // way the stored record is not changed.
                        if (!dadosLiberados.liberado)
                        {
                            if (!conectividadeInternet)
                            {
                                MessageBox.Show("Detectamos que você está sem internet !\r\n\r\nVerifique sua conexão, ou entre em contato com o suporte, e solicite o código para a liberação do sistema.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                FCobranca telaCobranca = new FCobranca(true, dadosLib.cnpj);
                                Funcoes.exibeUserControl(telaCobranca, false, false, "").ShowDialog();
                            }
                            else
                            {
                                if (MessageBox.Show("A tentativa de liberação não foi permitida, deseja verificar as cobranças agora? Em caso de dúvidas, entre em contato com suporte",
                                    "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    FCobranca telaCobranca = new FCobranca(true, dadosLib.cnpj);
                                    Funcoes.exibeUserControl(telaCobranca, false, false, "").ShowDialog();
                                }
                                else
                                    Application.Exit();
                            }
                            return;
                        }
                        else
                        {
                            // A release that has already expired when it arrives suggests a wrong
                            // clock, so the user is warned. The record is still saved.
                            if (dadosLiberados.dataLiberacao.Value.AddDays(dadosLiberados.qtdDiasLiberacao.Value) < DateTime.Now)
                                MessageBox.Show("A data do seu computador parece estar incorreta. Verifique a data e hora do computador e abra o sistema novamente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                            // The record is serialized with ToXml and encrypted with the shared
                            // passphrase, the same pair that sistemaLiberado and QtdEmitentes
                            // reverse, and it overwrites the first liberacao row.
                            string valorCriptografado = EncryptString(ToXml(dadosLiberados, dadosLiberados.GetType()), chaveCriptografia);

                            liberacao lArq = dc.liberacao.FirstOrDefault();
                            lArq.liberacao1 = valorCriptografado;
                            dc.ApplyCurrentValues(lArq.EntityKey.EntitySetName, lArq);
                            dc.SaveChanges();
                        }
                    }
                }
                else
                {
                    // First release: with no stored record the caller must supply the CNPJ,
                    // otherwise an exception is thrown.
                    if (cnpj == "")
                        throw new Exception("Informe o CNPJ");

                    VallaRel.wsLiberaTryNFe.Service1 sService = new VallaRel.wsLiberaTryNFe.Service1();
                    try
                    {
                        string proxyUtilizar = ConfigurationManager.AppSettings["proxyUtilizar"].ToString();
                        if ((proxyUtilizar == "S"))
                        {
                            string proxyEndereco = ConfigurationManager.AppSettings["proxyEndereco"].ToString();

                            int proxyPorta = int.Parse(ConfigurationManager.AppSettings["proxyPorta"].ToString());
                            string proxyLogin = ConfigurationManager.AppSettings["proxyLogin"].ToString();
                            string proxySenha = ConfigurationManager.AppSettings["proxySenha"].ToString();
                            WebProxy wProxy = new WebProxy(proxyEndereco, proxyPorta);
                            wProxy.Credentials = new NetworkCredential(proxyLogin, proxySenha);
                            sService.Proxy = wProxy;
                        }
                    }
                    catch { }

                    // This call is not wrapped, so a service or network failure during the first
                    // release reaches the caller.
                    VallaRel.wsLiberaTryNFe.dadosLiberacao dadosLiberados = sService.LiberaCliente(cnpj, emitentesLocais);
                    if (!dadosLiberados.liberado)
                    {
                        MessageBox.Show("A tentativa de liberação não foi permitida, por favor entre em contato com o suporte!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Application.Exit();
                        return;
                    }

                    string valorCriptografado = EncryptString(ToXml(dadosLiberados, dadosLiberados.GetType()), chaveCriptografia);

                    liberacao lArq = new liberacao { liberacao1 = valorCriptografado };
                    dc.AddToliberacao(lArq);
                    dc.SaveChanges();

                    // caso seja primeira emissão coloca o número de serial do HardDsk como liberado, fazendo uma consulta
                    if (dc.liberacaoMaquinas.Count() == 0)
                    {
                        // Only when no machine is registered yet is this computer's volume serial
                        // stored. From then on computadorLiberado admits only registered serials.
                        // Failures here are ignored.
                        try
                        {
                            string serialHardDisk = numeroVolumeSerialHardDisk();

                            if (!string.IsNullOrEmpty(serialHardDisk))
                            {
                                liberacaoMaquinas newMaq = new liberacaoMaquinas();
                                newMaq.serialNumber = serialHardDisk;
                                newMaq.nomeComputador = Environment.MachineName;
                                newMaq.dataUltimoAcesso = DateTime.Now;
                                dc.AddToliberacaoMaquinas(newMaq);
                                dc.SaveChanges();
                            }
                        }
                        catch { }
                    }
                }
            }
        }




        /// <summary>
        /// Counts running processes with this exact name whose executable lives in the same folder
        /// as this application. Any failure, for example being denied access to another process's
        /// MainModule, returns 2.
        /// </summary>
        public static int IsProcessOpen(string name)
        {
            int retorno = 0;

            try
            {
                retorno = Process.GetProcesses().Where(c =>
                        c.ProcessName == name
                        && Path.GetDirectoryName(c.MainModule.FileName) == Path.GetDirectoryName(Application.ExecutablePath))
                    .Count();
            }
            catch (Exception)
            {
                retorno = 2;
            }

            return retorno;
        }

        /// <summary>
        /// When the XML exists at pastaSalvarXML plus the name, writes a one-line print command
        /// into the file named by the arquivoImpDanfe setting, replacing its contents. The folder
        /// setting is joined without a separator, so it must end with one.
        /// </summary>
        public static void imprimeDanfeACBR(string nomeArquivoXML)
        {
            if (System.IO.File.Exists(ConfigurationManager.AppSettings["pastaSalvarXML"].ToString() + nomeArquivoXML))
            {
                System.IO.TextWriter arqIMP = new System.IO.StreamWriter(ConfigurationManager.AppSettings["arquivoImpDanfe"].ToString());
                arqIMP.WriteLine("NFE.IMPRIMIRDANFE(\"{0}{1}\")", ConfigurationManager.AppSettings["pastaSalvarXML"].ToString(), nomeArquivoXML);
                arqIMP.Close();
            }
        }

        /// <summary>
        /// Writes a save-as-PDF command for the XML into the same command file. When printing is
        /// also asked for, a background thread waits and then writes the print command, so the two
        /// commands do not overwrite each other.
        /// </summary>
        public static void salvaDanfeACBR(string nomeArquivoXML, bool imprimirDanfe = false)
        {
            if (!System.IO.File.Exists(ConfigurationManager.AppSettings["pastaSalvarXML"].ToString() + nomeArquivoXML))
                return;

            System.IO.TextWriter arqIMP = new System.IO.StreamWriter(ConfigurationManager.AppSettings["arquivoImpDanfe"].ToString());
            arqIMP.WriteLine("NFE.ImprimirDANFEPDF(\"{0}{1}\")", ConfigurationManager.AppSettings["pastaSalvarXML"].ToString(), nomeArquivoXML);
            arqIMP.Close();
            if (imprimirDanfe)
            {
                // The file name is passed to the thread through the shared static field, because
                // ThreadStart takes no arguments.
                arquivoXMLInf = nomeArquivoXML;
                ThreadStart threadDelegate = new ThreadStart(timerArquivo);
                Thread t1 = new Thread(threadDelegate);
                t1.Start();
            }
        }

        /// <summary>
        /// Waits 20 seconds on the calling thread, then clears idnEmail on the document whose id is
        /// in ultimaNFeEmitida. The field must be set and the row must exist, or this throws.
        /// </summary>
        public static void defineEnviaEmail()
        {
            Thread.Sleep(20000);
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                notafiscal nf = dc.notafiscal.Where(c => c.id == ultimaNFeEmitida.id).FirstOrDefault();
                nf.idnEmail = false;
                dc.ApplyCurrentValues(nf.EntityKey.EntitySetName, nf);
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Checks up to 11 times, one second apart, for the fixed input file to disappear. The
        /// print command is written at the first check that finds no file. If the file is still
        /// there after about 11 seconds, nothing is printed and nothing is reported.
        /// </summary>
        private static void timerArquivo()
        {
            for (int i = 0; i <= 10; i++)
            {
                if (!verificaArquivoEnt())
                {
                    imprimeDanfeACBR(arquivoXMLInf);
                    break;
                }
                else
                    Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Checks a fixed absolute path; timerArquivo treats the file's presence as "previous
        /// command not yet consumed".
        /// </summary>
        private static bool verificaArquivoEnt()
        {
            return File.Exists(@"C:\ACBrNFeMonitor\ENTNFE.TXT");
        }

        /// <summary>
        /// Works like VerificaErrosUC but searches a Form: the same four control types get errors,
        /// and the first named rule's control gets focus, after its tab is selected when it sits
        /// directly on a TabPage.
        /// </summary>
        public static void VerificaErrosForm(System.Windows.Forms.Form form, System.Windows.Forms.ErrorProvider errorProvider, System.Collections.Generic.IEnumerable<RegraViolada> regrasVioladas)
        {
            foreach (RegraViolada r in regrasVioladas)
            {
                if (string.IsNullOrEmpty(r.NomeComponente))
                    continue;

                System.Windows.Forms.Control[] controle = form.Controls.Find(r.NomeComponente, true);
                if (controle.Count() > 0)
                {
                    if (controle[0] is System.Windows.Forms.TextBox)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.TextBox, r.Mensagem);
                    else if (controle[0] is System.Windows.Forms.MaskedTextBox)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.MaskedTextBox, r.Mensagem);
                    else if (controle[0] is System.Windows.Forms.NumericUpDown)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.NumericUpDown, r.Mensagem);
                    else if (controle[0] is System.Windows.Forms.ComboBox)
                        errorProvider.SetError(controle[0] as System.Windows.Forms.ComboBox, r.Mensagem);
                }
            }

            // The focus goes to the first rule that names a control, as the loop above skips the others.
            RegraViolada regraFoco = regrasVioladas.FirstOrDefault(c => !string.IsNullOrEmpty(c.NomeComponente));
            System.Windows.Forms.Control[] controleFocus = regraFoco == null ? new System.Windows.Forms.Control[0] : form.Controls.Find(regraFoco.NomeComponente, true);
            if (controleFocus.Count() > 0)
            {
                if (controleFocus[0] is System.Windows.Forms.TextBox)
                {
                    if ((controleFocus[0] as System.Windows.Forms.TextBox).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.TextBox).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.TextBox).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.TextBox).Focus();
                }
                else if (controleFocus[0] is System.Windows.Forms.MaskedTextBox)
                {
                    if ((controleFocus[0] as System.Windows.Forms.MaskedTextBox).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.MaskedTextBox).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.MaskedTextBox).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.MaskedTextBox).Focus();
                }
                else if (controleFocus[0] is System.Windows.Forms.ComboBox)
                {
                    if ((controleFocus[0] as System.Windows.Forms.ComboBox).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.ComboBox).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.ComboBox).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.ComboBox).Focus();
                }
                else if (controleFocus[0] is System.Windows.Forms.NumericUpDown)
                {
                    if ((controleFocus[0] as System.Windows.Forms.NumericUpDown).Parent is System.Windows.Forms.TabPage)
                        ((controleFocus[0] as System.Windows.Forms.NumericUpDown).Parent.Parent as System.Windows.Forms.TabControl).SelectedTab = (controleFocus[0] as System.Windows.Forms.NumericUpDown).Parent as System.Windows.Forms.TabPage;
                    (controleFocus[0] as System.Windows.Forms.NumericUpDown).Focus();
                }
            }
        }

        /// <summary>
        /// Returns false when the property type's name is one of the listed simple types, and true
        /// for every other type. A bool, long or complex property therefore returns true.
        /// </summary>
        public static bool novaTag(System.Reflection.PropertyInfo propriedade)
        {
            switch (propriedade.PropertyType.ToString())
            {
                case "System.DateTime":
                case "System.Int32":
                case "System.String":
                case "System.Double":
                case "System.Nullable":
                case "System.Decimal":
                case "System.Nullable`1[System.Int32]":
                case "System.Nullable`1[System.DateTime]":
                case "System.Nullable`1[System.Decimal]":
                case "System.Nullable`1[System.Double]":
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a fixed cabecMsg header in the fiscal namespace, inserting only the data version.
        /// The versao attribute is always "1.02".
        /// </summary>
        public static string GerarXMLCabecMsg(string pVersaoDados)
        {
            string passoCabec;
            passoCabec = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>";
            passoCabec = passoCabec + "<cabecMsg xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.02\">";
            passoCabec = passoCabec + "<versaoDados>" + pVersaoDados + "</versaoDados>";
            passoCabec = passoCabec + "</cabecMsg>";
            return passoCabec;
        }

        /// <summary>
        /// Removes dots, hyphens, slashes, parentheses, the ordinal marks º and ª, commas and
        /// apostrophes, then strips accents. "Nº 12.345-6" becomes "N 123456"; spaces are kept.
        /// Null returns null.
        /// </summary>
        public static string removeFormatacao(string texto)
        {
            if (texto == null) return null;

            string strSemFormatacao = "";
            strSemFormatacao = texto.Replace(".", "");
            strSemFormatacao = strSemFormatacao.Replace("-", "");
            strSemFormatacao = strSemFormatacao.Replace("/", "");
            strSemFormatacao = strSemFormatacao.Replace("(", "");
            strSemFormatacao = strSemFormatacao.Replace(")", "");
            strSemFormatacao = strSemFormatacao.Replace("º", "");
            strSemFormatacao = strSemFormatacao.Replace("ª", "");
            strSemFormatacao = strSemFormatacao.Replace(",", "");
            strSemFormatacao = strSemFormatacao.Replace("'", "");
            strSemFormatacao = TirarAcento(strSemFormatacao);
            return strSemFormatacao;
        }

        /// <summary>
        /// Writes the whole document, including any declaration node it holds, into a string
        /// through an XmlTextWriter over a StringWriter.
        /// </summary>
        public static string ObterStringXML(XmlDocument xmlDoc)
        {
            using (var stringWriter = new StringWriter())
            using (var xmlTextWriter = new XmlTextWriter(stringWriter))
            {
                xmlDoc.WriteTo(xmlTextWriter);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Returns true only for the exact, case-sensitive names cEAN, cEANTrib and IE.
        /// </summary>
        public static bool tagObrigatoria(string nomeTag)
        {
            List<String> tagsSemNULL = new List<String>();
            tagsSemNULL.Add("cEAN");
            tagsSemNULL.Add("cEANTrib");
            tagsSemNULL.Add("IE");

            if (tagsSemNULL.IndexOf(nomeTag) >= 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the 44-digit access key and stores its check digit in nf.dvChave. It first loads
        /// the issuer, city and state references so the state code can be read.
        /// </summary>
        public static string gerarChave(int codNumerico, notafiscal nf)
        {
            nf.nfEmitenteReference.Load();
            nf.nfEmitenteReference.Value.cidadeReference.Load();
            nf.nfEmitenteReference.Value.cidadeReference.Value.estadoReference.Load();

            string strCodUF = nf.nfEmitenteReference.Value.cidadeReference.Value.estadoReference.Value.codnacional.ToString();
            string strAnoMes = ((DateTime)nf.dataEmissao).ToString("yyMM");
            string strCNPJEmitente = removeFormatacao(nf.nfEmitenteReference.Value.cnpj);
            string strModelo = "";
            if (nf.idnEmiteNF)
                strModelo = "55";
            else
                strModelo = "57";

            // The series must parse as an integer. Series, number and numeric code are zero-padded
            // to 3, 9 and 8 digits, so 1 becomes 001 and 123 becomes 000000123.
            string strSerie = string.Format("{0:000}", int.Parse(nf.serie));
            string strNumero = string.Format("{0:000000000}", nf.numero.Value);
            string strCodNumerico = string.Format("{0:00000000}", nf.codigoNumericoChave.Value);
            string strTipoEmissao = nf.tpEmis.ToString();

            // State code (2) + year and month (4) + CNPJ (14) + model (2) + series (3) + number
            // (9) + emission type (1) + numeric code (8) makes 43 digits, the exact length
            // modulo11 requires; any part of another length makes it throw.
            string strValorSemDV = strCodUF + strAnoMes + strCNPJEmitente + strModelo + strSerie + strNumero + strTipoEmissao + strCodNumerico;

            nf.dvChave = modulo11(strValorSemDV);

            return strValorSemDV + nf.dvChave.ToString();
        }

        /// <summary>
        /// Splits off the last character as the check digit and recomputes it from the rest. The
        /// key must be 44 digits, or modulo11 or int.Parse throws.
        /// </summary>
        public static bool chaveValida(string chaveNFE)
        {
            int digitoVerificador = int.Parse(chaveNFE[chaveNFE.Length - 1].ToString());

            string chaveSemDigito = chaveNFE.Substring(0, chaveNFE.Length - 1);
            int digitoVerificadorTestado = modulo11(chaveSemDigito);

            if (digitoVerificadorTestado != digitoVerificador)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Computes the check digit of a 43-digit key. Weights run 2 to 9 from the right,
        /// restarting at 2, which is the fixed weight string. Anything but exactly 43 characters
        /// throws.
        /// </summary>
        public static int modulo11(string chaveNFE)
        {
            if (chaveNFE.Length != 43)
                throw new Exception("Chave inválida, não é possível calcular o digito verificador");

            //Calculo do MOD 11 (chaveNFE de 43 caracters) - 43 caracteres
            string fatorCalculoNFeMod11 = "4329876543298765432987654329876543298765432";

            int soma = 0;
            for (int i = 0; i <= chaveNFE.Length - 1; i++)
            {
                int a = System.Convert.ToInt32(chaveNFE[i].ToString());
                int b = System.Convert.ToInt32(fatorCalculoNFeMod11[i].ToString());
                soma = soma + (b * a);
            }
            int r = soma % 11;
            int resto = 11 - r;
            // r is at most 10, so 11 - r lies between 1 and 11, and 10 or 11 (remainder 1 or 0)
            // gives 0. A sum of 101 leaves 2, so the digit is 9; a sum of 100 leaves 1, so it is
            // 0.
            if (resto == 0 || resto > 9)
                return 0;
            else
                return resto;
        }

        /// <summary>
        /// Replaces each accented vowel or cedilla by the letter at the same index in the second
        /// string; both strings hold 46 characters in the same order. "ação" becomes "acao".
        /// Characters not listed pass unchanged, and a null input throws.
        /// </summary>
        public static String TirarAcento(String palavra)
        {
            String novaPalvra = "";
            String acentuados = "áàãâäéèêëíìîïóòõôöúùûüçÁÀÃÂÄÉÈÊËÍÌÎÏÓÒÕÖÔÚÙÛÜÇ";
            String semAcento = "aaaaaeeeeiiiiooooouuuucAAAAAEEEEIIIIOOOOOUUUUC";
            for (int i = 0; i < palavra.Length; i++)
            {
                if (acentuados.IndexOf(System.Convert.ToChar(palavra.Substring(i, 1))) >= 0)
                {
                    int posicao = acentuados.IndexOf(System.Convert.ToChar(palavra.Substring(i, 1)));
                    novaPalvra += semAcento.Substring(posicao, 1);
                }
                else
                {
                    novaPalvra += palavra.Substring(i, 1);
                }
            }
            return novaPalvra;
        }

        //verifica o tamanho da Msg do documento, para calcular se ocorre estouro, descobrir a quantidade de documentos a serem enviados por um lote não pode passar de 500 KB
        public static long tamanhoXML(XmlDocument documento)
        {
            // The size is measured by saving to a temporary file in the current directory, named
            // from the culture's text of the current time with separators removed, and deleting it
            // afterwards. Two calls in the same second use the same name. Any failure returns 0.
            string nomeArquivo = DateTime.Now.ToString().Replace("/", "").Replace(":", "").Replace(" ", "");
            try
            {
                documento.Save(nomeArquivo);

                var info = new FileInfo(nomeArquivo);
                long sizeInBytes = info.Length;
                info.Delete();

                return sizeInBytes;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns orders not yet announced, and marks them announced in the same call so that each
        /// one is returned only once. The first set is orders synced from the app that are neither
        /// comanda pre-sales nor delivery; the second is delivery orders whose plataforma equals
        /// the literal in the query. The two sets never overlap, because one requires delivery and
        /// the other excludes it.
        /// </summary>
        public static List<pedido> obterNovosPedidosSincronizadosAppEIfood()
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                List<pedido> pedidosSincronizadosAppeIfood = dc.pedido.Where(p => (p.idnPreVendaComanda == false || p.idnPreVendaComanda == null)
                                                                && (p.idnPedidoDelivery == false || p.idnPedidoDelivery == null)
                                                                && p.idnSincronizadoApp == true && (p.idnAvisoExibido == false || p.idnAvisoExibido == null)).ToList();

                List<pedido> lPedIfood = dc.pedido.Where(c => c.idnPedidoDelivery == true && c.plataforma == "IFOOD" && (c.idnAvisoExibido == false || c.idnAvisoExibido == null)).ToList();
                pedidosSincronizadosAppeIfood.AddRange(lPedIfood);
                if (pedidosSincronizadosAppeIfood.Count > 0)
                {
                    foreach (pedido ped in pedidosSincronizadosAppeIfood)
                    {
                        ped.idnAvisoExibido = true;
                        dc.pedido.ApplyCurrentValues(ped);
                    }
                    dc.SaveChanges();
                }
                return pedidosSincronizadosAppeIfood;
            }
        }

        /// <summary>
        /// Returns the ids of documents still to print on this computer. Their status must have
        /// changed on the same calendar day as dataAtual (compared in the database with
        /// TruncateTime), the cStat must be 100 or 150, they must not be printed yet, they must be
        /// of one of the five document kinds, and they must not belong to a terminal server
        /// session. An idOperador of 0 accepts every operator.
        /// </summary>
        public static List<int> obterDocumentosImprimir(DateTime dataAtual,string nomePC, int idOperador = 0)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                // Documents with no recorded computer name are also included, so any machine can
                // pick them up.
                return dc.notafiscal.Where(
                   nf => EntityFunctions.TruncateTime(nf.dataAtualizacaoStatusNota) == EntityFunctions.TruncateTime(dataAtual)
                      && (nf.nfeCstat == 100 || nf.nfeCstat == 150)
                      && (nf.idnImpresso == null || nf.idnImpresso == false)
                      && (nf.idnEmiteNFCe == true || nf.idnEmiteCte == true || nf.idnEmiteNF == true || nf.idnEmiteCTeOS == true || nf.idnEmiteMDFe == true)
                      && (nf.nomeComputadorEmissao == nomePC || nf.nomeComputadorEmissao == null) && nf.terminalServerSessionName == null
                      && (nf.idOperador == idOperador || idOperador==0)
                      && (nf.idnDocumentoEmitido == true)
                      ).Select(nf => nf.id).ToList();
            }
        }


        /// <summary>
        /// The terminal-session version of obterDocumentosImprimir: it filters on the session name
        /// instead of the computer name, with the same date, status, printed-flag and operator
        /// rules.
        /// </summary>
        public static List<int> obterDocumentosImprimirVM(DateTime dataAtual, string sessionName,int idOperador)
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                return dc.notafiscal.Where(
                    nf => EntityFunctions.TruncateTime(nf.dataAtualizacaoStatusNota) == EntityFunctions.TruncateTime(dataAtual)
                        && (nf.nfeCstat == 100 || nf.nfeCstat == 150)
                        && (nf.idnImpresso == null || nf.idnImpresso == false)
                        && (nf.idOperador==idOperador || idOperador==0)
                        && (nf.idnEmiteNFCe == true || nf.idnEmiteCte == true || nf.idnEmiteNF == true || nf.idnEmiteCTeOS == true || nf.idnEmiteMDFe == true)
                        && nf.terminalServerSessionName == sessionName && (nf.idnDocumentoEmitido == true)
                        ).Select(nf => nf.id).ToList();
            }
        }
        /// <summary>
        /// Returns the ids of notes from the last 30 days, counted from today, that still await a
        /// manifestation event for the logged-in issuer, keeping only notes whose consultation row
        /// meets the fixed tpAmb and idnNovoWS conditions. Returns null when no issuer is logged
        /// in.
        /// </summary>
        public static List<int> obterManifestacoesPendentesDeEvento()
        {
            if (ConfiguracaoOperador.EmitenteLogado == null)
                return null;

            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                DateTime dataInicial = DateTime.Today.AddDays(-30);
                int idFilial = ConfiguracaoOperador.EmitenteLogado.id;

                return dc.MDeNotas
                    .Join(dc.MDeConsultaNFe,
                        nf => nf.idMDeConsulta,
                        cons => cons.id,
                        (nf, cons) => new { nf, cons })
                    .Where(x => x.nf.dataEmissao >= dataInicial
                                && x.nf.situacaoManifestacao == 0
                                && x.nf.situacaoNFe == 1
                                && x.nf.idnTransportadoraOuTerceiros == false
                                && x.cons.tpAmb == 1
                                && x.cons.idnNovoWS == true
                                && x.nf.idEmitente == idFilial )
                    .Select(x => x.nf.id)
                    .ToList();
            }
        }


        /// <summary>
        /// Reads the version row with the highest id and formats it as "V: &lt;update&gt; BD:
        /// &lt;database&gt;". An empty string means the table has no rows.
        /// </summary>
        public static string obterVersaoSistema()
        {
            using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
            {
                var versaoMaxima = dc.versao.OrderByDescending(c => c.id).FirstOrDefault();
                if (versaoMaxima != null)
                    return "V: " + versaoMaxima.versaoAtualizacao.ToString() + " BD: " + versaoMaxima.versao1.ToString();
                return "";
            }
        }

        /// <summary>
        /// Offers a backup by launching the updater. It is skipped in terminal server or web
        /// sessions. The updater is located first from the caminhoAtualizador parameter, then
        /// through a running process with that name, then in an AtualizadorSistema folder beside
        /// the application's parent folder. Each route needs a Logs folder next to the updater and
        /// the user's Yes before it starts anything. Every exception is swallowed.
        /// </summary>
        public static void abrirAtualizadorParaBackup()
        {
            try
            {
                if (Cadastros.Funcoes.isSystemRunningTS() || Cadastros.Funcoes.isSystemRunningWeb())
                    return;

                if (!string.IsNullOrWhiteSpace(ConfiguracoesNovo.ValorParametro<string>("caminhoAtualizador"))
                    && File.Exists(ConfiguracoesNovo.ValorParametro<string>("caminhoAtualizador")))
                {
                    
                    if (!Directory.Exists(Path.GetDirectoryName(ConfiguracoesNovo.ValorParametro<string>("caminhoAtualizador")) + "\\Logs"))
                        return;
                    if (MessageBox.Show("Deseja realizar um Backup do Sistema?\r\n\r\nIMPORTANTE: armazene o backup em um local externo e seguro, de preferência na nuvem!", "Backup do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                        return;

                    Process proc = new Process();
                    ProcessStartInfo procInfo = new ProcessStartInfo();
                    procInfo.WorkingDirectory = Path.GetDirectoryName(ConfiguracoesNovo.ValorParametro<string>("caminhoAtualizador"));
                    procInfo.FileName = Path.GetFileName(ConfiguracoesNovo.ValorParametro<string>("caminhoAtualizador"));
                    procInfo.Arguments = "/naominimizar";
                    
                    proc.StartInfo = procInfo;
                    proc.Start();
                }
                else
                {
                    // The running updater is restarted from its own executable path without the
                    // /naominimizar argument the other two routes pass.
                    Process processAtualizador = Process.GetProcesses().Where(c => c.ProcessName == "atualizadorNFeBasico").FirstOrDefault();

                    if (processAtualizador != null)
                    {
                        if (!Directory.Exists(Path.GetDirectoryName(processAtualizador.MainModule.FileName) + "\\Logs"))
                            return;
                        if (MessageBox.Show("Deseja realizar um Backup do Sistema?\r\n\r\nIMPORTANTE: armazene o backup em um local externo e seguro, de preferência na nuvem!", "Backup do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                            return;

                        Process proc = new Process();
                        ProcessStartInfo procInfo = new ProcessStartInfo();
                        procInfo.WorkingDirectory = Path.GetDirectoryName(processAtualizador.MainModule.FileName);
                        procInfo.FileName = Path.GetFileName(processAtualizador.MainModule.FileName);
                        proc.StartInfo = procInfo;
                        proc.Start();
                    }
                    else
                    {
                        var padre = Directory.GetParent(Path.GetDirectoryName(Application.ExecutablePath));
                        if (File.Exists(padre?.ToString() + @"\AtualizadorSistema\atualizadorNFeBasico.exe"))
                        {
                            if (!Directory.Exists(padre?.ToString() + "\\AtualizadorSistema\\Logs"))
                                return;
                            if (MessageBox.Show("Deseja realizar um Backup do Sistema?\r\n\r\nIMPORTANTE: armazene o backup em um local externo e seguro, de preferência na nuvem!", "Backup do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                                return;

                            Process proc = new Process();
                            ProcessStartInfo procInfo = new ProcessStartInfo();
                            procInfo.WorkingDirectory = padre?.ToString() + @"\AtualizadorSistema\";
                            procInfo.FileName = @"atualizadorNFeBasico.exe";
                            procInfo.Arguments = "/naominimizar";
                            proc.StartInfo = procInfo;
                            proc.Start();
                        }
                        else
                        {
                            // se nao estiver configurado, nem o aplicativo aberto, desconsidera a atualização
                        }
                    }
                }
            }
            catch { }
        }

        #region HardwareUsage
        // Kept between snapshots: a counter's first NextValue is always 0, later ones give the use since the previous one.
        private static PerformanceCounter cpuCounter;

        /// <summary>
        /// Writes one diagnostic row to LogModoDebug with this process's memory figures, GDI and
        /// USER handle counts, total CPU seconds, machine-wide CPU use since the previous call, and
        /// the names of the open forms and dock panels joined with commas. Any failure is ignored,
        /// so logging never disturbs the UI.
        /// </summary>
        public static void SalvarInfosModoDebug(DockManager dockManager=null)
        {
            try
            {


                Process currentProcess = Process.GetCurrentProcess();
                currentProcess.Refresh();

                if (cpuCounter == null)
                    cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");

                CommaDelimitedStringCollection lTelas = new CommaDelimitedStringCollection();

                foreach (Form f in Application.OpenForms)
                {
                    if (!string.IsNullOrEmpty(f.Name))
                        lTelas.Add(f.Name);
                }

                if (dockManager != null)
                {
                    for (int i = 0; i < dockManager.Panels.Count; i++)
                    {
                        DockPanel panel = dockManager.Panels[i];
                        lTelas.Add(panel.Name);
                    }
                }


                using (VallaRelOnlineEntities dc = new VallaRelOnlineEntities())
                {
                    // GetTotalMemory(true) forces a full garbage collection before measuring, so
                    // each snapshot pauses the process briefly. telasAbertas stays null when no
                    // form or panel has a name.
                    LogModoDebug log = new LogModoDebug()
                    {
                        dataHora = DateTime.Now,
                        idOperador = ConfiguracaoOperador.OperadorLogado?.id,
                        allocatedMemory = GC.GetTotalMemory(true),
                        virtualMemory = currentProcess.VirtualMemorySize64,
                        physicalMemory = currentProcess.WorkingSet64,
                        totalProcessorTime = Convert.ToInt64(currentProcess.TotalProcessorTime.TotalSeconds),
                        gdiCount = GetGuiResourcesGDICount(currentProcess.Handle),
                        userCount = GetGuiResourcesUserCount(currentProcess.Handle),
                        cpuUsage = cpuCounter.NextValue(),
                        telasAbertas = lTelas.Count > 0 ? lTelas.ToString() : null
                    };
                    dc.LogModoDebug.AddObject(log);
                    dc.SaveChanges();
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the count of GDI objects held by the process, using flag 0 of GetGuiResources.
        /// </summary>
        public static int GetGuiResourcesGDICount(IntPtr hProcess)
        {
            return GetGuiResources(hProcess, 0);
        }

        /// <summary>
        /// Returns the count of USER objects held by the process, using flag 1 of GetGuiResources.
        /// </summary>
        public static int GetGuiResourcesUserCount(IntPtr hProcess)
        {
            return GetGuiResources(hProcess, 1);
        }

        #endregion

        /// <summary>
        /// Ensures an ArquivosTemp folder exists under the application's base folder, then deletes
        /// every subfolder in it with its contents. Files lying directly in ArquivosTemp are kept,
        /// and failures are ignored.
        /// </summary>
        public static void removePDFsPasta()
        {
            try
            {
                string pathTemp = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ArquivosTemp");
                if (!Directory.Exists(pathTemp))
                    Directory.CreateDirectory(pathTemp);

                string[] subdirectoryEntries = Directory.GetDirectories(pathTemp);
                foreach (string s in subdirectoryEntries)
                    Directory.Delete(s, true);
            }
            catch { }
        }

        /// <summary>
        /// Returns the logged-in operator's print method, falling back to "FR" when it is blank.
        /// imprimeRelatorio treats "FR" as the preview and any other value as a PDF export.
        /// </summary>
        public static string indMetodoImpressaoOperador()
        {
            string metodoImpressao = "FR";
            if (!string.IsNullOrWhiteSpace(BancoDados.ConfiguracaoOperador.OperadorConfiguracao.indMetodoImpressao))
            {
                metodoImpressao = BancoDados.ConfiguracaoOperador.OperadorConfiguracao.indMetodoImpressao;
            }
            return metodoImpressao;
        }

        /// <summary>
        /// Decodes an image from bytes, returning null for null, empty or unreadable data.
        /// </summary>
        public static Image byteArrayToImage(byte[] byteArrayIn)
        {
            try
            {
                // The stream is left open: the image reads from it for as long as it is used.
                return Image.FromStream(new MemoryStream(byteArrayIn));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Encodes the image in the given format, or in its RawFormat when none is given. An image
        /// built in memory has no encoder for its RawFormat, so Save throws and the method returns
        /// null; passing a format such as ImageFormat.Png avoids that.
        /// </summary>
        public static byte[] ImageToByteArray(Image imageIn, ImageFormat imageFormat = null)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    imageIn.Save(ms, imageFormat != null ? imageFormat : imageIn.RawFormat);
                    return ms.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
