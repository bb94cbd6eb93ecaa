/*
 * Keeps the state of the logged-in run in static members: operator, emitente, session, cash
 * register, operator settings, the main window and the docking managers. Screens learn of changes
 * through static events. The setters raise an event only when the assigned value differs from the
 * stored one. Boolean preferences are read first from a per-run dictionary and then from the
 * ConfiguracoesNovo parameter of the same name. Each cash-register helper opens a short-lived
 * entity context, queries or saves, and disposes it, so the entities it returns outlive the
 * context that loaded them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;

namespace BancoDados
{
    public static class ConfiguracaoOperador
    {
        /// <summary>
        /// Each delegate fixes the handler signature of the event with the matching name below. Two
        /// of them pass an extra value (a visibility flag, an invoice id) beside the EventArgs.
        /// </summary>
        public delegate void OperadorAlteradoHandler(OperadorAlteradoEA e);
        public delegate void OperadorCaixaAlteradoHandler(OperadorCaixaAlteradoEA e);
        public delegate void NovoAtalhoCriadoHandler(EventArgs e);
        public delegate void NovoMenuCriadoHandler(EventArgs e);
        public delegate void AtualizaTemaExibicaoOperador(EventArgs e);
        public delegate void PapelParedeAlterado(papelParedeEA ea);
        public delegate void AtualizaBotoesHandler(EventArgs e);
        public delegate void AtualizaAgendaCompromissosHandler(EventArgs e);
        public delegate void DeslogarOperadorHandler(EventArgs e);
        public delegate void AvisoEstoqueAbaixoMinimoHandler(AvisoEstoqueAbaixoMinimoEA e);
        public delegate void AvisosVisibilidadeHandler(EventArgs e, bool visibilidade);
        public delegate void ImpressaoDocumentoFiscalHandler(EventArgs e, int idNotaFiscal);
        public delegate void AvisoNotificacaoHandler(AvisoNotificacaoEA e);
        public delegate void AtualizaExibicaoTelasHandler(EventArgs e);

        public static event OperadorAlteradoHandler OperadorAlterado;
        public static event OperadorCaixaAlteradoHandler OperadorCaixaAlterado;
        public static event NovoAtalhoCriadoHandler NovoAtalhoCriado;
        public static event NovoMenuCriadoHandler NovoMenuCriado;
        public static event AtualizaTemaExibicaoOperador AtualizaTema;
        public static event PapelParedeAlterado NovoPapelParede;
        public static event AtualizaBotoesHandler AtualizaBotoes;
        public static event AtualizaAgendaCompromissosHandler AtualizaAgendaCompromissos;
        public static event DeslogarOperadorHandler DeslogarOperador;
        public static event AvisoEstoqueAbaixoMinimoHandler ExibirAvisoEstoqueAbaixoMinimo;
        public static event AvisosVisibilidadeHandler AvisosVisibilidade;
        public static event ImpressaoDocumentoFiscalHandler ImpressaoDocumentoFiscal;
        public static event AvisoNotificacaoHandler avisoNotificacao;
        public static event AtualizaExibicaoTelasHandler AtualizaExibicaoTelas;

        /// <summary>
        /// The ?. invokes a single read of the delegate, and with no subscribers the call does
        /// nothing. Handlers run synchronously on the caller's thread. An exception in one handler
        /// stops the remaining handlers and reaches the code that raised the event.
        /// </summary>
        public static void OnOperadorAlterado(OperadorAlteradoEA e) { OperadorAlterado?.Invoke(e); }
        public static void OnOperadorCaixaAlterado(OperadorCaixaAlteradoEA e) { OperadorCaixaAlterado?.Invoke(e); }
        public static void OnNovoAtalhoCriado(EventArgs e) { NovoAtalhoCriado?.Invoke(e); }
        public static void OnAtualizaTema(EventArgs e) { AtualizaTema?.Invoke(e); }
        public static void OnNovoPapelParede(papelParedeEA ea) { NovoPapelParede?.Invoke(ea); }
        public static void OnAtualizaAgendaCompromissos(EventArgs e) { AtualizaAgendaCompromissos?.Invoke(e); }
        public static void OnExibirAvisoEstoqueAbaixoMinimo(AvisoEstoqueAbaixoMinimoEA e) { ExibirAvisoEstoqueAbaixoMinimo?.Invoke(e); }
        public static void OnAvisosVisibilidade(EventArgs e, bool visibilidade) { AvisosVisibilidade?.Invoke(e, visibilidade); }
        public static void OnImpressaoDocumentoFiscal(EventArgs e, int idNotaFiscal) { ImpressaoDocumentoFiscal?.Invoke(e, idNotaFiscal); }
        public static void OnavisoNotificacao(AvisoNotificacaoEA e) { avisoNotificacao?.Invoke(e); }

        // Trocar operador, filial ou sessão avisa as telas (OperadorAlterado); trocar o caixa, OperadorCaixaAlterado.
        private static Operador operadorLogado;
        private static emitente emitenteLogado;
        private static Sessao sessaoAtiva;
        private static Caixa caixaLogado;

        public static Operador OperadorLogado
        {
            get { return operadorLogado; }
            // Compared with == before storing, so assigning the value already held raises nothing.
            // Assigning null after a real value counts as a change and does notify.
            set { if (value == operadorLogado) return; operadorLogado = value; OnOperadorAlterado(new OperadorAlteradoEA()); }
        }

        public static emitente EmitenteLogado
        {
            get { return emitenteLogado; }
            set { if (value == emitenteLogado) return; emitenteLogado = value; OnOperadorAlterado(new OperadorAlteradoEA()); }
        }

        public static Sessao SessaoAtiva
        {
            get { return sessaoAtiva; }
            set { if (value == sessaoAtiva) return; sessaoAtiva = value; OnOperadorAlterado(new OperadorAlteradoEA()); }
        }

        public static Caixa CaixaLogado
        {
            get { return caixaLogado; }
            set { if (value == caixaLogado) return; caixaLogado = value; OnOperadorCaixaAlterado(new OperadorCaixaAlteradoEA()); }
        }

        public static OperadorConfiguracoes OperadorConfiguracao { get; set; }
        public static Form FPrincipalSistema { get; set; }
        public static DocumentManager documentManager { get; set; }
        public static DockManager dockManager { get; set; }
        public static int idConfiguracaoPapelParede { get; set; }

        private static VallaRelOnlineEntities _modelo;
        public static VallaRelOnlineEntities modelo
        {
            // Created on the first read and then shared by every caller in the process. Assigning
            // null makes the next read build a fresh context. Unlike the per-call contexts below,
            // it is not disposed here, and it keeps the connection string that was current when it
            // was created.
            get { return _modelo ?? (_modelo = new VallaRelOnlineEntities()); }
            set { _modelo = value; }
        }

        // Avisos e preferências: valor definido na sessão; senão o parâmetro de mesmo nome (ConfiguracaoParametro).
        private static readonly Dictionary<string, bool> flagsSessao = new Dictionary<string, bool>();

        /// <summary>
        /// CallerMemberName supplies the calling property's name. A value set during this run wins.
        /// Otherwise the ConfiguracaoParametro row of that name is used, and a missing row, a null
        /// value or blank text gives false. Example: idnNaoExibirAvisoBackup with no session value
        /// and a stored "1" reads true. Once it is set to false, it reads false for the rest of the
        /// process whatever the row says.
        /// </summary>
        private static bool flag([CallerMemberName] string nome = null)
        {
            bool valor;
            // The lock serialises access to the plain Dictionary. The database fallback on the
            // next line runs outside the lock.
            lock (flagsSessao)
                if (flagsSessao.TryGetValue(nome, out valor)) return valor;
            return ConfiguracoesNovo.ValorParametro<bool?>(nome).GetValueOrDefault(false);
        }

        /// <summary>
        /// Stored in memory only. Nothing is written to ConfiguracaoParametro, so the value is lost
        /// when the process ends and no other machine sees it.
        /// </summary>
        private static void flag(bool valor, [CallerMemberName] string nome = null)
        {
            lock (flagsSessao) flagsSessao[nome] = valor;
        }

        /// <summary>
        /// Each property below passes its own name to flag, so renaming a property changes which
        /// parameter row it reads.
        /// </summary>
        public static bool idnAbrirTelasMaximizadas { get { return flag(); } set { flag(value); } }
        public static bool idnExibirAvisoBoletoProtestoNegativar { get { return flag(); } set { flag(value); } }
        public static bool idnExibirAvisoNovosPedidosApp { get { return flag(); } set { flag(value); } }
        public static bool idnExibirAvisoViagemReservaVencimento { get { return flag(); } set { flag(value); } }
        public static bool idnExibirAvisoViagemReservaVencimentoOperadorVendedor { get { return flag(); } set { flag(value); } }
        public static bool idnExibirTelaResumoEmpresa { get { return flag(); } set { flag(value); } }
        public static bool idnNaoExibirAvisoBackup { get { return flag(); } set { flag(value); } }
        public static bool idnNaoExibirAvisoCobrancaMensalidade { get { return flag(); } set { flag(value); } }
        public static bool idnNaoExibirAvisoManifestacoesPendentes { get { return flag(); } set { flag(value); } }
        public static bool idnNaoExibirAvisoNotasPendentesComErro { get { return flag(); } set { flag(value); } }
        public static bool idnNaoExibirLembreteGeracaoArquivos { get { return flag(); } set { flag(value); } }
        /// <summary>
        /// Plain auto-property: it is not kept in flagsSessao, has no parameter fallback, and
        /// starts false on each run.
        /// </summary>
        public static bool idnSolicitadoFechamentoPorInatividade { get; set; }

        // Painel de atividades: preferência gravada na configuração do operador.
        private static bool? naoExibirPainelAtividades;
        public static bool idnNaoExibirPainelAtividadesOperador
        {
            // An explicitly set value wins. Otherwise the loaded OperadorConfiguracao column is
            // used, and a missing configuration or a null column both mean false.
            get { return naoExibirPainelAtividades ?? (OperadorConfiguracao != null && OperadorConfiguracao.idnNaoExibirPainelAtividadesOperador.GetValueOrDefault(false)); }
            set { naoExibirPainelAtividades = value; }
        }

        /// <summary>
        /// Saves a new open register for the logged-in operator, dated today at midnight, and
        /// returns it without setting CaixaLogado. OperadorLogado must not be null. If it is, the
        /// exception comes before anything is added or saved.
        /// </summary>
        public static Caixa abrirCaixaAutomaticamente()
        {
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                DateTime hoje = DateTime.Today, amanha = DateTime.Today.AddDays(1);
                // The day's sequence is counted across all operators. The int? cast makes Max
                // yield null rather than throw on a day with no registers, so the first register
                // of the day gets 1. If sequences 1 and 2 already exist today, the new register
                // gets 3.
                int sequencia = (db.Caixa.Where(c => c.data >= hoje && c.data < amanha).Max(c => (int?)c.sequencia) ?? 0) + 1;

                Caixa caixa = new Caixa();
                caixa.data = hoje;
                caixa.sequencia = sequencia;
                caixa.idOperador = OperadorLogado.id;
                caixa.idnFechado = false;
                db.AddToCaixa(caixa);
                db.SaveChanges();
                return caixa;
            }
        }

        /// <summary>
        /// idOperador and data accept anything Convert handles, such as 12 or "12", or a DateTime
        /// or a date string. A null idOperador means the logged-in operator. With neither
        /// available, the result is null.
        /// </summary>
        public static Caixa obterUltimoCaixaAberto(object idOperador = null, object data = null)
        {
            if (idOperador == null && OperadorLogado == null) return null;
            int idOp = idOperador != null ? Convert.ToInt32(idOperador) : OperadorLogado.id;
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                var abertos = db.Caixa.Where(c => c.idOperador == idOp && (c.idnFechado == null || c.idnFechado == false));
                if (data != null)
                {
                    // Only the date part counts. The range [day, next day) keeps registers stamped
                    // at any time of that day.
                    DateTime dia = Convert.ToDateTime(data).Date, diaSeguinte = dia.AddDays(1);
                    abertos = abertos.Where(c => c.data >= dia && c.data < diaSeguinte);
                }
                // Orders by newest day, then highest sequence, then highest id to break ties. For
                // example, two open registers today with sequences 1 and 2 yield sequence 2. No
                // match gives null.
                return abertos.OrderByDescending(c => c.data).ThenByDescending(c => c.sequencia).ThenByDescending(c => c.id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Only the id of the passed instance is used. The row is read again in a fresh context, so
        /// other edits on the passed instance are not saved. A null argument or a missing row
        /// returns silently, with no event and no message.
        /// </summary>
        public static void reabrirCaixa(Caixa caixa, bool definirCaixaLogado, bool exibirMensagem)
        {
            if (caixa == null) return;
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                int id = caixa.id;
                Caixa caixaBanco = db.Caixa.Where(c => c.id == id).FirstOrDefault();
                if (caixaBanco == null) return;
                caixaBanco.idnFechado = false;
                caixaBanco.dataFechamento = null;
                db.SaveChanges();
                // From here on, caixa is the reloaded row, so CaixaLogado and the message show the
                // database values.
                caixa = caixaBanco;
            }
            if (definirCaixaLogado) CaixaLogado = caixa;
            if (exibirMensagem)
                MessageBox.Show("Caixa " + caixa.data.ToString("dd/MM/yyyy") + " Seq: " + caixa.sequencia + " reaberto.", "Caixa", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Takes the first OperadorConfiguracoes row for the logged-in operator. When no row
        /// exists, the previous configuration stays. Without a logged-in operator, nothing changes,
        /// not even the painel override.
        /// </summary>
        public static void atualizaOperadorConfiguracao()
        {
            if (OperadorLogado == null) return;
            int idOperador = OperadorLogado.id;
            using (VallaRelOnlineEntities db = new VallaRelOnlineEntities())
            {
                OperadorConfiguracoes config = db.OperadorConfiguracoes.Where(c => c.idOperador == idOperador).FirstOrDefault();
                if (config != null) OperadorConfiguracao = config;
            }
            // Clears the explicit painel value so that idnNaoExibirPainelAtividadesOperador reads
            // the configuration again.
            naoExibirPainelAtividades = null;
        }

        /// <summary>
        /// imagem may be an Image (passed on as it is), a non-empty byte array, or the path of an
        /// existing file. Anything else, including empty bytes or a missing file, leaves image
        /// null, and the event is still raised with that null.
        /// </summary>
        public static void atualizaPapelParede(object imagem, string modoExibicao)
        {
            Image image = imagem as Image;
            // Image.FromStream needs its stream open for the life of the image. The result is
            // therefore copied into a new Bitmap before the MemoryStream is disposed.
            if (image == null && imagem is byte[] bytes && bytes.Length > 0)
                using (MemoryStream ms = new MemoryStream(bytes))
                    image = new Bitmap(Image.FromStream(ms));
            else if (image == null && imagem is string caminho && File.Exists(caminho))
                image = new Bitmap(caminho);
            OnNovoPapelParede(new papelParedeEA { image = image, modoExibicao = modoExibicao });
        }
    }
}
