-- Banco VallaRelOnline para MariaDB (InnoDB, utf8mb4): tabelas do modelo e os registros de que o primeiro início precisa.
CREATE TABLE AgendaCompromissos (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AllDay TINYINT(1) NOT NULL DEFAULT 0,
  Description LONGTEXT NULL,
  EndDate DATETIME NOT NULL,
  Label INT NOT NULL DEFAULT 0,
  Location VARCHAR(255) NULL,
  RecurrenceInfo LONGTEXT NULL,
  ReminderInfo LONGTEXT NULL,
  ResourceID INT NULL,
  StartDate DATETIME NOT NULL,
  Status INT NOT NULL DEFAULT 0,
  Subject VARCHAR(255) NULL,
  Type INT NOT NULL DEFAULT 0,
  idOperador INT NULL,
  idUsuarioApp INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE AtalhoOperador (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperador INT NOT NULL DEFAULT 0,
  idTela INT NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE AutorizacaoSupervisor (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperadorAutorizar INT NULL,
  idnAnalisando TINYINT(1) NOT NULL DEFAULT 0,
  idnResposta TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE Boleto (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nossoNumero VARCHAR(50) NULL,
  dataVencimento DATETIME NOT NULL,
  diasProtesto INT NULL,
  idnRegistrado TINYINT(1) NULL,
  idnLiquidado TINYINT(1) NULL,
  idnBaixado TINYINT(1) NULL,
  valorPago DECIMAL(18,4) NULL,
  dataPagamento DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE Caixa (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  data DATETIME NOT NULL,
  sequencia INT NOT NULL DEFAULT 0,
  idOperador INT NOT NULL DEFAULT 0,
  dataFechamento DATETIME NULL,
  idnFechado TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE estado (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  codnacional INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE cidade (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idEstado INT NULL,
  CONSTRAINT FK_cidade_estado FOREIGN KEY (idEstado) REFERENCES estado(id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE ConfiguracaoPapelParede (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperador INT NULL,
  idFilial INT NULL,
  idnNaoExibirPapelParede TINYINT(1) NULL,
  imagem LONGBLOB NULL,
  modoExibicao VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE ConfiguracaoParametro (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nomeParametro VARCHAR(100) NULL,
  valor LONGTEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE cteModalRodoviario (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idNotaFiscal INT NOT NULL DEFAULT 0,
  ciot VARCHAR(50) NULL,
  idnCiotContingencia TINYINT(1) NULL,
  protocoloCiotContingencia VARCHAR(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE cteMrMotoristas (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idModalRodoviario INT NOT NULL DEFAULT 0,
  nome VARCHAR(255) NULL,
  cpf VARCHAR(20) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE cteMrVeiculos (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idModalRodoviario INT NOT NULL DEFAULT 0,
  descricao VARCHAR(255) NULL,
  placa VARCHAR(10) NULL,
  tipoVeiculo INT NOT NULL DEFAULT 0,
  tipoPropriedade VARCHAR(1) NULL,
  propNome VARCHAR(255) NULL,
  propCpfCnpj VARCHAR(20) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE EmailConta (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  email VARCHAR(255) NULL,
  tokenAcess LONGTEXT NULL,
  idnBaixada TINYINT(1) NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE EmailRecebido (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idEmailConta INT NOT NULL DEFAULT 0,
  uid VARCHAR(255) NULL,
  remetente VARCHAR(255) NULL,
  assunto VARCHAR(255) NULL,
  dataRecebimento DATETIME NOT NULL,
  mensagem LONGTEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE emitente (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idnBaixa TINYINT(1) NULL,
  razaosocial VARCHAR(255) NULL,
  fantasia VARCHAR(255) NULL,
  cnpj VARCHAR(20) NULL,
  codigoregimetributario INT NULL,
  idnUtilizarLayoutNacional TINYINT(1) NULL,
  indVersaoAbrasfACBr VARCHAR(20) NULL,
  padraoNFSe VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE EnvioDadosContador (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idEmitente INT NOT NULL DEFAULT 0,
  diaMes INT NOT NULL DEFAULT 0,
  idnBaixado TINYINT(1) NULL,
  enderecoEmailPrincipal VARCHAR(255) NULL,
  emailsAdicionais LONGTEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE EnvioDadosContadorStatus (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idEnvioDadosContador INT NOT NULL DEFAULT 0,
  dataEnvio DATETIME NOT NULL,
  idnEmailEnviado TINYINT(1) NOT NULL DEFAULT 0,
  idnErroStatus TINYINT(1) NOT NULL DEFAULT 0,
  idnMensagemStatus LONGTEXT NULL,
  mesAnoEnviado VARCHAR(10) NULL,
  CONSTRAINT FK_EnvioDadosContadorStatus_EnvioDadosContador FOREIGN KEY (idEnvioDadosContador) REFERENCES EnvioDadosContador(id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE FaturaParcela (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idFilial INT NULL,
  dataVencimento DATETIME NULL,
  valor DECIMAL(18,4) NULL,
  idnLiquidacaoAgendada TINYINT(1) NULL,
  dataLiquidacao DATETIME NULL,
  valorLiquidado DECIMAL(18,4) NULL,
  idCaixa INT NULL,
  idnCartao TINYINT(1) NULL,
  idLoteCartao INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE liberacao (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  liberacao LONGTEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE liberacaoMaquinas (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  serialNumber VARCHAR(255) NULL,
  nomeComputador VARCHAR(255) NULL,
  dataUltimoAcesso DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE LogModoDebug (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dataHora DATETIME NOT NULL,
  idOperador INT NULL,
  allocatedMemory BIGINT NOT NULL DEFAULT 0,
  virtualMemory BIGINT NOT NULL DEFAULT 0,
  physicalMemory BIGINT NOT NULL DEFAULT 0,
  totalProcessorTime BIGINT NOT NULL DEFAULT 0,
  gdiCount INT NOT NULL DEFAULT 0,
  userCount INT NOT NULL DEFAULT 0,
  cpuUsage DOUBLE NOT NULL DEFAULT 0,
  telasAbertas LONGTEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE LoteCartao (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idFilial INT NOT NULL DEFAULT 0,
  dataRecebimento DATETIME NOT NULL,
  dataGeracao DATETIME NOT NULL,
  quantidadeParcelas INT NOT NULL DEFAULT 0,
  valorTotal DECIMAL(18,4) NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE MDeConsultaNFe (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tpAmb INT NOT NULL DEFAULT 0,
  idnNovoWS TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE MDeNotas (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idMDeConsulta INT NOT NULL DEFAULT 0,
  idEmitente INT NOT NULL DEFAULT 0,
  dataEmissao DATETIME NULL,
  situacaoManifestacao INT NOT NULL DEFAULT 0,
  situacaoNFe INT NOT NULL DEFAULT 0,
  idnTransportadoraOuTerceiros TINYINT(1) NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE Menu (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  descricao VARCHAR(255) NULL,
  idnPadrao TINYINT(1) NOT NULL DEFAULT 0,
  idnUtilizaNavBar TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE Telas (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  controle VARCHAR(255) NULL,
  descricao VARCHAR(255) NULL,
  teclaAtalho1 VARCHAR(20) NULL,
  teclaAtalho2 VARCHAR(20) NULL,
  idnPermiteAbrirVarias TINYINT(1) NULL,
  qtdVezesAberta INT NULL,
  dataUltimaAbertura DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE MenuItens (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idMenu INT NOT NULL DEFAULT 0,
  idMenuItemPai INT NULL,
  idTela INT NULL,
  descricao VARCHAR(255) NULL,
  imagem VARCHAR(100) NULL,
  ordem INT NOT NULL DEFAULT 0,
  idnVisivel TINYINT(1) NULL,
  CONSTRAINT FK_MenuItens_Telas FOREIGN KEY (idTela) REFERENCES Telas(id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE nfEmitente (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idEmitente INT NULL,
  idCidade INT NULL,
  cnpj VARCHAR(20) NULL,
  CONSTRAINT FK_nfEmitente_emitente FOREIGN KEY (idEmitente) REFERENCES emitente(id),
  CONSTRAINT FK_nfEmitente_cidade FOREIGN KEY (idCidade) REFERENCES cidade(id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE notafiscal (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperador INT NOT NULL DEFAULT 0,
  idNfEmitente INT NULL,
  idnEmiteNF TINYINT(1) NOT NULL DEFAULT 0,
  idnEmiteCte TINYINT(1) NOT NULL DEFAULT 0,
  idnEmiteNFCe TINYINT(1) NULL,
  idnEmiteCTeOS TINYINT(1) NULL,
  idnEmiteMDFe TINYINT(1) NULL,
  idnEmiteNFSe TINYINT(1) NULL,
  idnImpresso TINYINT(1) NULL,
  idnEmail TINYINT(1) NULL,
  idnDocumentoEmitido TINYINT(1) NULL,
  nfeCstat INT NULL,
  nfeTpAmb INT NULL,
  NFSePadrao VARCHAR(50) NULL,
  NFSeLink LONGTEXT NULL,
  dataEmissao DATETIME NULL,
  dataAtualizacaoStatusNota DATETIME NULL,
  nomeComputadorEmissao VARCHAR(255) NULL,
  terminalServerSessionName VARCHAR(255) NULL,
  serie VARCHAR(10) NULL,
  numero INT NULL,
  codigoNumericoChave INT NULL,
  tpEmis INT NULL,
  dvChave INT NULL,
  CONSTRAINT FK_notafiscal_nfEmitente FOREIGN KEY (idNfEmitente) REFERENCES nfEmitente(id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE Operador (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  login VARCHAR(50) NULL,
  senha VARCHAR(50) NULL,
  nome VARCHAR(255) NULL,
  apelido VARCHAR(50) NULL,
  idEmitente INT NULL,
  idGrupoOperador INT NULL,
  idnBaixa TINYINT(1) NULL,
  idnAdministrador TINYINT(1) NULL,
  idnOperadorCaixa TINYINT(1) NULL,
  idnPermiteAnalisarAutorizacoesSupervisionadas TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE OperadorConfiguracoes (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperador INT NOT NULL DEFAULT 0,
  idnNaoExibirPainelAtividadesOperador TINYINT(1) NULL,
  idnImprimirTickePreVendaAppAutomaticamente TINYINT(1) NULL,
  idnExibeAniversariantesInicializacao TINYINT(1) NULL,
  temaSistema VARCHAR(255) NULL,
  tamanhoFonteAba INT NULL,
  corTextoAba VARCHAR(50) NULL,
  corFundoAba VARCHAR(50) NULL,
  indMetodoImpressao VARCHAR(10) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE OperadorRestricao (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idTela INT NOT NULL DEFAULT 0,
  idOperador INT NULL,
  idGrupoOperador INT NULL,
  idnBloquearAcesso TINYINT(1) NULL,
  CONSTRAINT FK_OperadorRestricao_Telas FOREIGN KEY (idTela) REFERENCES Telas(id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE OrdemServicoEdicao (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperador INT NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE parceiro (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dataNascimento DATETIME NULL,
  idnBaixado TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE pedido (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  plataforma VARCHAR(50) NULL,
  dataPedido DATETIME NULL,
  idnSincronizadoApp TINYINT(1) NULL,
  idnPreVendaComanda TINYINT(1) NULL,
  idnPedidoDelivery TINYINT(1) NULL,
  idnAvisoExibido TINYINT(1) NULL,
  idnCancelado TINYINT(1) NULL,
  idnFaturado TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE pedidoProduto (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idPedido INT NOT NULL DEFAULT 0,
  idProdutoGrupo INT NULL,
  descricao VARCHAR(255) NULL,
  quantidade DECIMAL(18,4) NULL,
  idnIncluidoApp TINYINT(1) NULL,
  idnImpresso TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE produto (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  descricao VARCHAR(255) NULL,
  idnBaixa TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE ProdutoEstoque (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idProduto INT NOT NULL DEFAULT 0,
  idFilial INT NOT NULL DEFAULT 0,
  quantidade DECIMAL(18,4) NOT NULL DEFAULT 0,
  quantidadeMinima DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE ProdutoEstoqueMinimoAviso (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idFilial INT NOT NULL DEFAULT 0,
  idnAvisoInativo TINYINT(1) NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE ProdutoEstoqueMovimento (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idProduto INT NOT NULL DEFAULT 0,
  idFilial INT NOT NULL DEFAULT 0,
  quantidade DECIMAL(18,4) NOT NULL DEFAULT 0,
  idnProcessado TINYINT(1) NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE ProdutoGrupoImpressora (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idProdutoGrupo INT NOT NULL DEFAULT 0,
  nomeImpressora VARCHAR(255) NULL,
  idnPreVenda TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE RegistroAtividades (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperador INT NOT NULL DEFAULT 0,
  dscOperador VARCHAR(255) NULL,
  idFilial INT NULL,
  tipoRegistroAtividade INT NULL,
  dataHora DATETIME NOT NULL,
  descricaoAbreviada VARCHAR(255) NULL,
  observacao LONGTEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE selecao (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tabela VARCHAR(100) NULL,
  nomeTela VARCHAR(255) NULL,
  camposListar LONGTEXT NULL,
  campoChave VARCHAR(100) NULL,
  joins LONGTEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE ViagemReserva (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idOperadorVendedor INT NULL,
  dataVencimento DATETIME NULL,
  idnConfirmada TINYINT(1) NULL,
  idnCancelada TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE versao (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  versaoAtualizacao INT NULL,
  revisao INT NULL,
  versao INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- EntityFunctions.TruncateTime: o provedor MySQL gera uma chamada a TruncateTime(), que o MariaDB não tem
CREATE FUNCTION TruncateTime(d DATETIME) RETURNS DATETIME DETERMINISTIC RETURN DATE(d);

-- Registros iniciais
INSERT INTO versao (versaoAtualizacao, revisao, versao) VALUES (841, 1, 841);

INSERT INTO Menu (id, descricao, idnPadrao, idnUtilizaNavBar) VALUES (1, 'COMPLETO', 1, 0);

INSERT INTO Operador (login, senha, apelido, nome, idnAdministrador, idnBaixa, idEmitente, idnOperadorCaixa)
VALUES ('admin', 'admin', 'ADMIN', 'Administrador', 1, 0, NULL, 0);

INSERT INTO Telas (id, controle, descricao, qtdVezesAberta) VALUES
  (1, 'Cadastros.FCadastros2, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Cadastros Gerais', 0),
  (2, 'Cadastros.FEstoque, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Estoque', 0),
  (3, 'Cadastros.ucConsOperador, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Operadores', 0),
  (4, 'Cadastros.ucCadEmitente, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Emitente', 0),
  (5, 'Cadastros.ucConsParceiro2, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Parceiros', 0),
  (6, 'Cadastros.ucConsProduto, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Produtos', 0),
  (7, 'Cadastros.ucConsPedido, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Pedidos', 0),
  (8, 'Cadastros.ucConsFaturas, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Faturas', 0),
  (9, 'Cadastros.ucCalendarioAgenda, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Agenda', 0),
  (10, 'Cadastros.FEmissaoNF, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Emissão de Notas', 0),
  (11, 'Cadastros.ucConsDocumentosFiscais, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Documentos Fiscais', 0),
  (12, 'Cadastros.ucConsNotasPendentes, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Notas Pendentes', 0),
  (13, 'Cadastros.ucLoginCaixa, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Logar Caixa', 0),
  (14, 'Cadastros.ucFecharCaixa, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Fechar Caixa', 0),
  (15, 'Cadastros.ucConsRegistroAtividades, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Consultar Atividades', 0),
  (16, 'Cadastros.ucMenuAtivo, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Menu Ativo', 0),
  (17, 'Cadastros.FConfiguracao, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'Configurações', 0);

-- Menu padrão: itens sem pai são os grupos do topo; descricao '-' é separador.
INSERT INTO MenuItens (id, idMenu, idMenuItemPai, idTela, descricao, ordem, idnVisivel) VALUES
  (1, 1, NULL, NULL, 'Cadastros', 1, 1),
  (2, 1, NULL, NULL, 'Movimentação', 2, 1),
  (3, 1, NULL, NULL, 'Fiscal', 3, 1),
  (4, 1, NULL, NULL, 'Caixa', 4, 1),
  (5, 1, NULL, NULL, 'Sistema', 5, 1),
  (6, 1, 1, 1, 'Cadastros Gerais', 1, 1),
  (7, 1, 1, 2, 'Estoque', 2, 1),
  (8, 1, 1, NULL, '-', 3, 1),
  (9, 1, 1, 3, 'Operadores', 4, 1),
  (10, 1, 1, 4, 'Emitente', 5, 1),
  (11, 1, 1, 5, 'Parceiros', 6, 1),
  (12, 1, 1, 6, 'Produtos', 7, 1),
  (13, 1, 2, 7, 'Pedidos', 1, 1),
  (14, 1, 2, 8, 'Faturas', 2, 1),
  (15, 1, 2, 9, 'Agenda', 3, 1),
  (16, 1, 3, 10, 'Emissão de Notas', 1, 1),
  (17, 1, 3, 11, 'Documentos Fiscais', 2, 1),
  (18, 1, 3, 12, 'Notas Pendentes', 3, 1),
  (19, 1, 4, 13, 'Logar Caixa', 1, 1),
  (20, 1, 4, 14, 'Fechar Caixa', 2, 1),
  (21, 1, 5, 15, 'Consultar Atividades', 1, 1),
  (22, 1, 5, NULL, '-', 2, 1),
  (23, 1, 5, 16, 'Menu Ativo', 3, 1),
  (24, 1, 5, 17, 'Configurações', 4, 1);

-- Tabelas de seleção (nomeTela: tela de cadastro aberta pelo botão da seleção)
INSERT INTO selecao (tabela, nomeTela, camposListar, campoChave, joins) VALUES
  ('Operador', 'Cadastros.ucConsOperador, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'id, apelido, nome', 'id', NULL),
  ('emitente', 'Cadastros.ucCadEmitente, Cadastros, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null', 'id, fantasia, razaosocial, cnpj', 'id', NULL),
  ('Telas', NULL, 'id, descricao', 'id', NULL),
  ('produto', NULL, 'id, descricao', 'id', NULL);
