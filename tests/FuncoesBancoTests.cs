// VallaRel.Funcoes: the helpers that read or write the database.
using System;
using System.Linq;
using BancoDados;
using Xunit;
using F = VallaRel.Funcoes;

namespace Tests
{
    public class FuncoesBancoTests
    {
        // the access key from the note's emitente (state code, CNPJ), date, model (55 NF-e / 57 CT-e), series, number,
        // emission type and code; the check digit is stored on the note
        [Theory]
        [InlineData(true, "35261211222333000181550010000001231123456780")]
        [InlineData(false, "35261211222333000181570010000001231123456788")]
        public void GerarChave(bool nfe, string chave)
        {
            BancoTeste.Recriar();
            BancoTeste.Executar(@"INSERT INTO estado (id, codnacional) VALUES (1, 35); INSERT INTO cidade (id, idEstado) VALUES (1, 1);
                INSERT INTO nfEmitente (id, idCidade, cnpj) VALUES (1, 1, '11.222.333/0001-81');
                INSERT INTO notafiscal (id, idNfEmitente, idnEmiteNF, idnEmiteCte, dataEmissao, serie, numero, codigoNumericoChave, tpEmis)
                VALUES (1, 1, @p0, @p1, '2026-12-05 10:00', '1', 123, 12345678, 1)", nfe, !nfe);
            using (var db = new VallaRelOnlineEntities())
            {
                var nf = db.notafiscal.First();
                Assert.Equal(chave, F.gerarChave(12345678, nf));
                Assert.Equal(int.Parse(chave.Substring(43)), nf.dvChave);
            }
        }

        // authorised (100/150), not printed, emitted documents updated on the day: on this computer (or none) outside a
        // terminal session, or in the given terminal session; optionally of one operator
        [Fact]
        public void DocumentosAImprimir()
        {
            BancoTeste.Recriar();
            BancoTeste.Executar(@"INSERT INTO notafiscal (id, idOperador, idnEmiteNFCe, idnEmiteNF, idnEmiteNFSe, nfeCstat, idnImpresso, dataAtualizacaoStatusNota, nomeComputadorEmissao, terminalServerSessionName, idnDocumentoEmitido) VALUES
                (1, 1, 1, 0, NULL, 100, NULL, '2026-03-10 09:00', 'CAIXA1', NULL, 1),
                (2, 1, 1, 0, NULL, 100, 1,    '2026-03-10 09:00', 'CAIXA1', NULL, 1),
                (3, 1, NULL, 1, NULL, 150, 0, '2026-03-10 23:59', NULL, NULL, 1),
                (4, 1, 1, 0, NULL, 100, NULL, '2026-03-10 09:00', 'CAIXA2', NULL, 1),
                (5, 1, 1, 0, NULL, 100, NULL, '2026-03-09 09:00', 'CAIXA1', NULL, 1),
                (6, 1, 1, 0, NULL, 100, NULL, '2026-03-10 09:00', 'CAIXA1', 'RDP-Tcp#1', 1),
                (7, 1, 1, 0, NULL, 110, NULL, '2026-03-10 09:00', 'CAIXA1', NULL, 1),
                (8, 2, 1, 0, NULL, 100, NULL, '2026-03-10 09:00', 'CAIXA1', NULL, 1),
                (9, 1, 1, 0, NULL, 100, NULL, '2026-03-10 09:00', 'CAIXA1', NULL, 0),
                (10, 1, 0, 0, 1, 100, NULL, '2026-03-10 09:00', 'CAIXA1', NULL, 1)");
            var dia = new DateTime(2026, 3, 10, 15, 0, 0);
            Assert.Equal(new[] { 1, 3, 8 }, F.obterDocumentosImprimir(dia, "CAIXA1").OrderBy(i => i));
            Assert.Equal(new[] { 1, 3 }, F.obterDocumentosImprimir(dia, "CAIXA1", 1).OrderBy(i => i));
            Assert.Equal(new[] { 6 }, F.obterDocumentosImprimirVM(dia, "RDP-Tcp#1", 0));
            Assert.Empty(F.obterDocumentosImprimirVM(dia, "RDP-Tcp#1", 2));
        }

        // notes of the logged emitente from the last 30 days, not yet manifested, authorised, not as carrier, found by a
        // production query of the new web service
        [Fact]
        public void ManifestacoesPendentes()
        {
            BancoTeste.Recriar();
            Assert.Null(F.obterManifestacoesPendentesDeEvento());
            BancoTeste.Executar(@"INSERT INTO emitente (id, razaosocial) VALUES (1, 'A'), (2, 'B');
                INSERT INTO MDeConsultaNFe (id, tpAmb, idnNovoWS) VALUES (1, 1, 1), (2, 2, 1), (3, 1, 0);
                INSERT INTO MDeNotas (id, idMDeConsulta, idEmitente, dataEmissao, situacaoManifestacao, situacaoNFe, idnTransportadoraOuTerceiros) VALUES
                (1, 1, 1, @p0, 0, 1, 0), (2, 1, 1, @p1, 0, 1, 0), (3, 1, 1, @p0, 1, 1, 0), (4, 2, 1, @p0, 0, 1, 0),
                (5, 1, 2, @p0, 0, 1, 0), (6, 1, 1, @p0, 0, 1, 1), (7, 1, 1, @p0, 0, 3, 0), (8, 3, 1, @p0, 0, 1, 0)", DateTime.Today.AddDays(-5), DateTime.Today.AddDays(-31));
            using (var db = new VallaRelOnlineEntities())
                ConfiguracaoOperador.EmitenteLogado = db.emitente.First(e => e.id == 1);
            Assert.Equal(new[] { 1 }, F.obterManifestacoesPendentesDeEvento());
        }

        // app orders (not tabs nor delivery) and iFood deliveries not yet announced; each is announced once
        [Fact]
        public void NovosPedidosDoAppEIfood()
        {
            BancoTeste.Recriar();
            BancoTeste.Executar(@"INSERT INTO pedido (id, plataforma, idnSincronizadoApp, idnPreVendaComanda, idnPedidoDelivery, idnAvisoExibido) VALUES
                (1, NULL, 1, NULL, NULL, NULL), (2, NULL, 1, 0, 0, 1), (3, NULL, 1, 1, 0, 0), (4, 'IFOOD', NULL, NULL, 1, NULL),
                (5, 'OUTRA', 1, NULL, 1, NULL), (6, NULL, 0, NULL, NULL, NULL)");
            Assert.Equal(new[] { 1, 4 }, F.obterNovosPedidosSincronizadosAppEIfood().Select(p => p.id).OrderBy(i => i));
            Assert.Empty(F.obterNovosPedidosSincronizadosAppEIfood());
            Assert.Equal(2L, Convert.ToInt64(BancoTeste.Escalar("SELECT COUNT(*) FROM pedido WHERE idnAvisoExibido = 1 AND id IN (1, 4)")));
        }

        // with no licence row the system is not released and one emitente is allowed; without a disk serial (no WMI
        // here) a listed machine is let through; the version shown is the last row's
        [Fact]
        public void LiberacaoEVersao()
        {
            BancoTeste.Recriar();
            Assert.Equal(new object[] { false, 1, true, "" }, new object[] { F.sistemaLiberado(), F.QtdEmitentes(), F.computadorLiberado(), F.numeroVolumeSerialHardDisk() });
            BancoTeste.Executar("INSERT INTO liberacaoMaquinas (serialNumber, nomeComputador) VALUES ('1A2B3C4D', 'OUTRA')");
            Assert.True(F.computadorLiberado());

            Assert.Equal("V: 841 BD: 841", F.obterVersaoSistema());
            BancoTeste.Executar("INSERT INTO versao (versaoAtualizacao, revisao, versao) VALUES (842, 1, 845)");
            Assert.Equal("V: 842 BD: 845", F.obterVersaoSistema());
            BancoTeste.Executar("DELETE FROM versao");
            Assert.Equal("", F.obterVersaoSistema());
        }

        [Fact]
        public void MetodoImpressaoDoOperador()
        {
            ConfiguracaoOperador.OperadorConfiguracao = new OperadorConfiguracoes { indMetodoImpressao = "PDF" };
            Assert.Equal("PDF", F.indMetodoImpressaoOperador());
            ConfiguracaoOperador.OperadorConfiguracao = new OperadorConfiguracoes { indMetodoImpressao = " " };
            Assert.Equal("FR", F.indMetodoImpressaoOperador());
        }

        // the lookup's SQL (fields, table, joins, key with its quotes doubled) runs and finds the row
        [Fact]
        public void SelecaoERetorno()
        {
            BancoTeste.Recriar();
            selecao operador;
            using (var db = new VallaRelOnlineEntities())
                operador = db.selecao.First(s => s.tabela == "Operador");
            Assert.Equal("Select id, apelido, nome from Operador", F.montarSelecao(operador));
            string sql = F.montarRetorno(operador, "1");
            Assert.Equal("Select id, apelido, nome from Operador where (id = '1')", sql);
            Assert.Equal(1, Convert.ToInt32(BancoTeste.Escalar(sql)));
            Assert.Equal("", F.montarRetorno(operador, ""));
            Assert.Null(F.tabelaUserControl(operador));

            var comJoin = new selecao { tabela = "Operador", camposListar = "Operador.id, emitente.fantasia", campoChave = "Operador.login",
                joins = " left join emitente on emitente.id = Operador.idEmitente" };
            Assert.Equal("Select Operador.id, emitente.fantasia from Operador left join emitente on emitente.id = Operador.idEmitente where (Operador.login = 'o''brien')",
                F.montarRetorno(comJoin, "o'brien"));
            Assert.Null(BancoTeste.Escalar(F.montarRetorno(comJoin, "o'brien")));
        }
    }
}
