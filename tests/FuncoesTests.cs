// VallaRel.Funcoes: the pure helpers (validation, NF-e key digit, encryption, text, XML, images, form helpers).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BancoDados;
using Componentes;
using Componentes.Controles.Geral;
using Xunit;
using F = VallaRel.Funcoes;

namespace Tests
{
    /// <summary>
    /// Each test gives one helper group fixed inputs and compares the result with literal expected
    /// values. A changed format, rounding rule or message in the helpers therefore shows up here as
    /// a failure.
    /// </summary>
    public class FuncoesTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this sets the pt-BR culture before each
        /// one. The decimal.Parse calls below depend on it to read comma decimals, where "2,5"
        /// means two and a half.
        /// </summary>
        public FuncoesTests() { Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR"); }

        /// <summary>
        /// The first two CPFs are valid. The rest must be refused: "-26" changes the second check
        /// digit, "-15" changes the first, one CPF repeats a single digit, one needs rejecting as
        /// well, and the last has only ten digits.
        /// </summary>
        [Theory]
        [InlineData("529.982.247-25", true)]
        [InlineData("111.444.777-35", true)]
        [InlineData("529.982.247-26", false)]
        [InlineData("529.982.247-15", false)]
        [InlineData("111.111.111-11", false)]
        [InlineData("123.456.789-09", false)]
        [InlineData("5299822472", false)]
        public void ValidaCPF(string cpf, bool valido) => Assert.Equal(valido, F.ValidaCPF(cpf));

        /// <summary>
        /// The masked and bare forms of the same CNPJ both pass, so punctuation is accepted.
        /// Changing the second check digit ("-82") or the first ("-91"), or dropping both, must
        /// fail.
        /// </summary>
        [Theory]
        [InlineData("11.222.333/0001-81", true)]
        [InlineData("11222333000181", true)]
        [InlineData("11.222.333/0001-82", false)]
        [InlineData("11.222.333/0001-91", false)]
        [InlineData("11.222.333/0001", false)]
        public void ValidaCNPJ(string cnpj, bool valido) => Assert.Equal(valido, F.ValidaCNPJ(cnpj));

        // valid numbers are the states' own published examples, or computed by their published rules
        [Theory]
        [InlineData("AC", "01.234.567-9", true)]
        [InlineData("AC", "01.004.823-8", false)]
        [InlineData("AL", "240000048", true)]
        [InlineData("AL", "250000048", false)]
        [InlineData("AP", "030123459", true)]
        [InlineData("AM", "99.999.999-0", true)]
        [InlineData("BA", "123456-63", true)]
        [InlineData("BA", "612345-57", true)]
        [InlineData("CE", "06000001-5", true)]
        [InlineData("DF", "07300001001-09", true)]
        [InlineData("DF", "07300001001-50", false)]
        [InlineData("ES", "999999990", true)]
        [InlineData("GO", "10.987.654-7", true)]
        [InlineData("GO", "10.103.105-1", true)]
        [InlineData("MA", "120000385", true)]
        [InlineData("MT", "0013000001-9", true)]
        [InlineData("MS", "283115947", true)]
        [InlineData("MG", "062.307.904/0081", true)]
        [InlineData("MG", "062.307.904/0091", false)]
        [InlineData("PA", "15-999999-5", true)]
        [InlineData("PB", "06000001-5", true)]
        [InlineData("PE", "18.1.001.0000004-9", true)]
        [InlineData("PI", "012345679", true)]
        [InlineData("PR", "123.45678-50", true)]
        [InlineData("PR", "123.45678-60", false)]
        [InlineData("RJ", "99.999.99-3", true)]
        [InlineData("RN", "20.040.040-1", true)]
        [InlineData("RO", "101.62521-3", true)]
        [InlineData("RR", "24006628-1", true)]
        [InlineData("RR", "24001755-6", true)]
        [InlineData("rs", "224/3658792", true)]
        [InlineData("RS", "999/3658792", false)]
        [InlineData("SC", "251.040.852", true)]
        [InlineData("SE", "27123456-3", true)]
        [InlineData("SP", "110.042.490.114", true)]
        [InlineData("SP", "110.042.491.114", false)]
        [InlineData("SP", "P-01100424.3/002", true)]
        [InlineData("SP", "P-01100424.4/002", false)]
        [InlineData("TO", "29010227836", true)]
        [InlineData("SP", "isento", true)]
        [InlineData("XX", "123456789", false)]
        public void ValidaIE(string uf, string ie, bool valida) => Assert.Equal(valida, F.validaIE(uf, ie));

        /// <summary>
        /// The pattern is anchored with ^ and $, so a first group of four digits fails the whole
        /// text.
        /// </summary>
        [Theory]
        [InlineData("01310-100", @"^\d{5}-\d{3}$", true)]
        [InlineData("0131-100", @"^\d{5}-\d{3}$", false)]
        public void ValidarRegularExpression(string texto, string expressao, bool valido)
            => Assert.Equal(valido, F.validarRegularExpression(texto, expressao));

        // key digits computed apart by the NF-e manual's rule (weights 2..9 from the right, rest 0 or 1 -> 0)
        [Theory]
        [InlineData("35261211222333000181550010000001231123456780", true)]
        [InlineData("35261211222333000181570010000001231123456788", true)]
        [InlineData("35261211222333000181570010000001231123456787", false)]
        public void ChaveValida(string chave, bool valida) => Assert.Equal(valida, F.chaveValida(chave));

        /// <summary>
        /// A key of the wrong length makes modulo11 throw a plain Exception. The test matches this
        /// exact message, accents included.
        /// </summary>
        [Fact]
        public void Modulo11RecusaChaveDeOutroTamanho()
            => Assert.Equal("Chave inválida, não é possível calcular o digito verificador", Assert.Throws<Exception>(() => F.modulo11("123")).Message);

        // expected ciphertexts made with openssl (des-ede-ecb with the MD5 of the passphrase; aes-128-cbc)
        [Fact]
        public void CriptografiaTripleDESeAES()
        {
            // The plain text has a non-ASCII letter, so encryption and decryption must agree on
            // the text encoding. The fixed ciphertext pins down how the key is derived from the
            // passphrase.
            Assert.Equal("CLN6EL4z5Xcx/l/PDZtrwg==", F.EncryptString("Olá, VallaRel", "chave-de-teste"));
            Assert.Equal("Olá, VallaRel", F.DecryptString("CLN6EL4z5Xcx/l/PDZtrwg==", "chave-de-teste"));
            // With another passphrase decryption fails with a CryptographicException or one of its
            // subclasses, which is why ThrowsAny is used instead of Throws.
            Assert.ThrowsAny<CryptographicException>(() => F.DecryptString("CLN6EL4z5Xcx/l/PDZtrwg==", "outra-chave"));

            // The key is bytes 0 to 15, which is 16 bytes and so AES-128. The IV is the same bytes
            // reversed, 15 down to 0, as in the openssl run.
            byte[] chave = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray(), iv = Enumerable.Reverse(chave).ToArray();
            byte[] cifrado = F.EncryptStringToBytes_Aes("texto secreto", chave, iv);
            Assert.Equal("4Hm3rA6KyguZ4E9fHCA66A==", Convert.ToBase64String(cifrado));
            Assert.Equal("texto secreto", F.DecryptStringFromBytes_Aes(cifrado, chave, iv));
            // An empty plain text is refused with ArgumentNullException, so callers must not pass
            // an empty string.
            Assert.Throws<ArgumentNullException>(() => F.EncryptStringToBytes_Aes("", chave, iv));
        }

        [Fact]
        public void CriptografiaDeElementoXml()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<cfg><usuario>valla</usuario><senha>segredo</senha></cfg>");
            // The key is bytes 1 to 32, which is 32 bytes and so AES-256. The same algorithm
            // object is passed to both Encrypt and Decrypt.
            using (var aes = new RijndaelManaged { Key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray() })
            {
                // After this call the <senha> text no longer appears and an EncryptedData element
                // does. The same name string is handed to Decrypt below.
                F.Encrypt(doc, "senha", aes, "minhaChave");
                Assert.DoesNotContain("segredo", doc.OuterXml);
                Assert.Contains("EncryptedData", doc.OuterXml);
                // The <senha> element is gone once encrypted, so a second Encrypt of it throws
                // XmlException rather than encrypting anything twice.
                Assert.Throws<XmlException>(() => F.Encrypt(doc, "senha", aes, "minhaChave"));

                // Mono's CryptoConfig lacks the xmlenc algorithm names that .NET maps; the session key needs it
                CryptoConfig.AddAlgorithm(typeof(RijndaelManaged), "http://www.w3.org/2001/04/xmlenc#aes256-cbc");
                // Decrypt must give back the exact original text, with no leftover namespace,
                // attribute or whitespace.
                F.Decrypt(doc, aes, "minhaChave");
                Assert.Equal("<cfg><usuario>valla</usuario><senha>segredo</senha></cfg>", doc.OuterXml);
            }
        }

        /// <summary>
        /// Traced cases: "12.345-6" loses its punctuation to become 123456, then is padded on the
        /// left with '0' to width 10. With direita true the text stays on the left, is filled on
        /// the right, and is uppercased without accents. An overlong text keeps its first 4
        /// characters when direita is true and its last 4 otherwise. With removerFormatacao false
        /// the dot stays, and null becomes fill characters only.
        /// </summary>
        [Theory]
        [InlineData("12.345-6", 10, false, '0', true, "0000123456")]
        [InlineData("São Paulo", 12, true, ' ', true, "SAO PAULO   ")]
        [InlineData("ABCDEFGH", 4, true, ' ', true, "ABCD")]
        [InlineData("12345678", 4, false, '0', true, "5678")]
        [InlineData("a.b", 5, true, '_', false, "A.B__")]
        [InlineData(null, 3, false, '0', true, "000")]
        public void Formatar(string texto, int tamanho, bool direita, char caractere, bool removerFormatacao, string esperado)
            => Assert.Equal(esperado, F.Formatar(texto, tamanho, direita, caractere, removerFormatacao));

        [Fact]
        public void TextosSemFormatacao()
        {
            // FormatarCPFCNPJ keeps only the digits, then masks 11 of them as a CPF and 14 as a
            // CNPJ. Any other count, 3 here, comes back as bare digits.
            Assert.Equal("529.982.247-25", F.FormatarCPFCNPJ("52998224725"));
            Assert.Equal("11.222.333/0001-81", F.FormatarCPFCNPJ("11 222 333 0001 81"));
            Assert.Equal("123", F.FormatarCPFCNPJ("1-2-3"));
            // Parentheses, dots, hyphens, the slash, the comma and the apostrophes are dropped,
            // spaces are kept, º disappears and ç becomes c. A null input returns null.
            Assert.Equal("11 34567890 Nc", F.removeFormatacao("(11) 3.456-789/0, Nº'ç'"));
            Assert.Null(F.removeFormatacao(null));
            // Accented vowels and ç become plain letters of the same case, while ñ is left as it
            // is.
            Assert.Equal("Acao, Eletrica, PURE ñ", F.TirarAcento("Ação, Elétrica, PÜRÉ ñ"));
            Assert.Equal("xxx", F.stringOfChar('x', 3));
            Assert.Equal("", F.stringOfChar('x', 0));
            // The bytes are UTF-8, where ç and ã take two bytes each, so four characters give six
            // bytes.
            Assert.Equal(new byte[] { 0x61, 0xC3, 0xA7, 0xC3, 0xA3, 0x6F }, F.StrToByteArray("ação"));
        }

        /// <summary>
        /// The cases cover the singular forms, "cem" for exactly 100 but "cento" above it, and "e"
        /// after the thousands when a lone hundred or unit follows (1001, 1100) but not in 1234.
        /// They also cover "de reais" after whole millions and a "menos" prefix for negative
        /// values.
        /// </summary>
        [Theory]
        [InlineData("0", "zero reais")]
        [InlineData("1", "um real")]
        [InlineData("0,01", "um centavo")]
        [InlineData("2,5", "dois reais e cinquenta centavos")]
        [InlineData("21", "vinte e um reais")]
        [InlineData("100", "cem reais")]
        [InlineData("101", "cento e um reais")]
        [InlineData("1001", "mil e um reais")]
        [InlineData("1100", "mil e cem reais")]
        [InlineData("1234,56", "mil duzentos e trinta e quatro reais e cinquenta e seis centavos")]
        [InlineData("2000000", "dois milhões de reais")]
        [InlineData("1000001", "um milhão e um reais")]
        [InlineData("-5", "menos cinco reais")]
        public void ValorPorExtenso(string valor, string esperado) => Assert.Equal(esperado, F.ValorPorExtenso(decimal.Parse(valor)));

        /// <summary>
        /// Rounding goes toward positive infinity at the given number of places: 1,231 gives 1,24,
        /// while -1,25 gives -1,2, which is upward and not away from zero. Values already at that
        /// precision stay as they are, and a 21-digit value must come back unchanged without
        /// overflowing.
        /// </summary>
        [Theory]
        [InlineData("1,231", 2, "1,24")]
        [InlineData("1,2", 0, "2")]
        [InlineData("-1,25", 1, "-1,2")]
        [InlineData("3,5", 1, "3,5")]
        [InlineData("1,12", 2, "1,12")]
        [InlineData("100000000000000000000", 2, "100000000000000000000")]
        public void ROUNDUP(string valor, int casas, string esperado) => Assert.Equal(decimal.Parse(esperado), F.ROUNDUP(decimal.Parse(valor), casas));

        [Fact]
        public void ValorPropriedade()
        {
            var cfg = new ConfiguracaoBD { servidor = "127.0.0.1", porta = 3307 };
            // A public member is read by name and returned as text, so the int gives "3307". An
            // unknown name gives "" instead of an exception.
            Assert.Equal("3307", F.valorPropriedade(cfg, "porta"));
            Assert.Equal("", F.valorPropriedade(cfg, "naoExiste"));
        }

        [Fact]
        public void XmlDeObjeto()
        {
            var cfg = new ConfiguracaoBD { descricao = "Loja", servidor = "127.0.0.1", porta = 3307, banco = "vallarel", usuario = "valla", senha = "s" };
            string xml = F.ToXml(cfg, typeof(ConfiguracaoBD));
            Assert.StartsWith("<?xml", xml);
            Assert.EndsWith("</ConfiguracaoBD>", xml);
            Assert.Contains("<servidor>127.0.0.1</servidor>", xml);

            // All six fields come back equal, the int included. Text that is not XML gives null
            // instead of throwing.
            var lido = F.carregarXMLSerializado(xml);
            Assert.Equal(new object[] { "Loja", "127.0.0.1", 3307, "vallarel", "valla", "s" }, new object[] { lido.descricao, lido.servidor, lido.porta, lido.banco, lido.usuario, lido.senha });
            Assert.Null(F.carregarXMLSerializado("não é xml"));

            XmlDocument doc = F.obterXmlDocument(cfg);
            Assert.Equal("3307", doc.DocumentElement["porta"].InnerText);
            // The stream is handed back rewound to position 0, ready for a reader.
            Assert.Equal(0, F.obterXMLStream(cfg).Position);
            Assert.Contains("<banco>vallarel</banco>", F.ObterStringXML(doc));

            string arquivo = Path.Combine(Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N") + ".xml");
            F.salvarArquivoXML(cfg, arquivo);
            Assert.Equal("vallarel", F.carregarXMLSerializado(File.ReadAllText(arquivo)).banco);
            // The length of the file written by salvarArquivoXML is the reference for tamanhoXML,
            // which must match it for the same object and give 0 for an empty document.
            long tamanho = new FileInfo(arquivo).Length;
            File.Delete(arquivo);
            Assert.Equal(tamanho, F.tamanhoXML(doc));
            Assert.Equal(0, F.tamanhoXML(new XmlDocument()));
        }

        [Fact]
        public void TagsDoXmlDaNota()
        {
            // The header is compared as a whole string, including the attribute order and the
            // space before "?>". Only versaoDados comes from the argument.
            Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><cabecMsg xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.02\"><versaoDados>4.00</versaoDados></cabecMsg>",
                F.GerarXMLCabecMsg("4.00"));
            // novaTag must answer true only for the List and bool properties, and false for the
            // string, nullable int and DateTime ones.
            Func<string, bool> novaTag = nome => F.novaTag(typeof(Propriedades).GetProperty(nome));
            Assert.Equal(new[] { false, false, false, true, true }, new[] { "Texto", "Numero", "Data", "Lista", "Sim" }.Select(novaTag));
            Assert.Equal(new[] { true, true, true, false }, new[] { "cEAN", "cEANTrib", "IE", "xProd" }.Select(F.tagObrigatoria));
        }

        /// <summary>
        /// Holds one property of each kind that the novaTag cases look up by name. Renaming a
        /// property makes GetProperty return null.
        /// </summary>
        private class Propriedades
        {
            public string Texto { get; set; }
            public int? Numero { get; set; }
            public DateTime Data { get; set; }
            public System.Collections.Generic.List<string> Lista { get; set; }
            public bool Sim { get; set; }
        }

        [Fact]
        public void Imagens()
        {
            byte[] png;
            // A 2x3 bitmap is encoded with the PNG format. Only the leading bytes are compared,
            // never the pixels.
            using (var bmp = new Bitmap(2, 3))
                png = F.ImageToByteArray(bmp, ImageFormat.Png);
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, png.Take(4));
            Image imagem = F.byteArrayToImage(png);
            Assert.Equal(new Size(2, 3), imagem.Size);
            // Without a format argument, an image decoded from PNG is encoded back to PNG.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, F.ImageToByteArray(imagem).Take(4));
            // Bytes that are not an image, and a null image, both give null instead of an
            // exception.
            Assert.Null(F.byteArrayToImage(new byte[] { 1, 2, 3 }));
            Assert.Null(F.ImageToByteArray(null));
        }

        [Theory]
        [InlineData(typeof(TryTextBox), "Text")]
        [InlineData(typeof(TryNumericUpDown), "Value")]
        [InlineData(typeof(TryDateTextBox), "Value")]
        [InlineData(typeof(tbSelecao), "CodigoSelecao")]
        [InlineData(typeof(ComboBox), "SelectedValue")]
        [InlineData(typeof(CheckBox), "Checked")]
        [InlineData(typeof(DateTimePicker), "Value")]
        [InlineData(typeof(TextBox), null)]
        public void AdicionaBinding(Type tipo, string propriedade)
        {
            // Each control starts with an unrelated binding on Tag, and at most one binding may
            // remain afterwards. adicionaBinding must therefore drop the existing bindings, then
            // bind the property that suits the control type. A plain TextBox ends with no binding
            // at all.
            var controle = (Control)Activator.CreateInstance(tipo);
            controle.DataBindings.Add("Tag", new ConfiguracaoBD(), "banco");
            F.adicionaBinding(controle, "servidor", new BindingSource { DataSource = new ConfiguracaoBD() });
            Assert.Equal(propriedade, controle.DataBindings.Cast<Binding>().SingleOrDefault()?.PropertyName);
            if (propriedade != null)
                Assert.Equal("servidor", controle.DataBindings[0].BindingMemberInfo.BindingField);
        }

        // the first rule names no field, the next one a field on the second tab: every named field gets its message
        // and that tab is shown
        [Fact]
        public void VerificaErrosFormEUC()
        {
            // The "naoExiste" rule names a control that is not in the form, and it must be ignored
            // without throwing.
            var regras = new[] { new RegraViolada { Mensagem = "geral" }, new RegraViolada { NomeComponente = "tbNome", Mensagem = "Informe o nome" },
                new RegraViolada { NomeComponente = "cbUF", Mensagem = "Informe a UF" }, new RegraViolada { NomeComponente = "naoExiste", Mensagem = "x" } };
            // The same setup runs on a Form and on a UserControl, so that VerificaErrosForm and
            // VerificaErrosUC are held to the same behaviour.
            foreach (var raiz in new Control[] { new Form(), new UserControl() })
            {
                var abas = new TabControl();
                abas.TabPages.Add(new TabPage("Geral"));
                var pagina = new TabPage("Endereço");
                abas.TabPages.Add(pagina);
                var nome = new TextBox { Name = "tbNome" };
                var uf = new ComboBox { Name = "cbUF" };
                // The fields sit inside the second TabPage, not directly under the root, so the
                // helpers must search through nested containers.
                pagina.Controls.Add(nome);
                pagina.Controls.Add(uf);
                raiz.Controls.Add(abas);
                var erros = new ErrorProvider();
                if (raiz is Form form) F.VerificaErrosForm(form, erros, regras);
                else F.VerificaErrosUC((UserControl)raiz, erros, regras);
                Assert.Equal(new[] { "Informe o nome", "Informe a UF" }, new[] { erros.GetError(nome), erros.GetError(uf) });
                // SelectedTab starts as the first page, so this proves the helper switched to the
                // page that holds the fields.
                Assert.Same(pagina, abas.SelectedTab);
            }
        }

        [Fact]
        public void AdicionarColunaGrid()
        {
            // The column name is "cl" followed by the data property, and the format goes to the
            // cells' default style.
            var coluna = F.AdicionarColunaGrid("Valor", true, 80, "valorTotal", "N2");
            Assert.Equal(new object[] { "Valor", true, 80, "clvalorTotal", "valorTotal", "N2" },
                new object[] { coluna.HeaderText, coluna.ReadOnly, coluna.Width, coluna.Name, coluna.DataPropertyName, coluna.DefaultCellStyle.Format });
            // A format of a single space becomes an empty format.
            Assert.Equal("", F.AdicionarColunaGrid("Nome", false, 200, "nome", " ").DefaultCellStyle.Format);
        }

        // Enter confirms what was typed; Esc gives an empty answer
        [Theory]
        [InlineData(Keys.Return, "1234")]
        [InlineData(Keys.Escape, "")]
        public void InputBoxSenha(Keys tecla, string esperado)
        {
            // These are set inside the dialog callback and read only after Ui.Executar returns.
            string resposta = null;
            char mascara = ' ';
            var vistos = Ui.Executar(() => resposta = F.InputBoxSenha("Senha do supervisor:", "Liberação"), Resposta.Titulo("Liberação", f =>
            {
                var campo = Ui.Achar<TextBox>(f);
                mascara = campo.PasswordChar;
                campo.Text = "1234";
                // OnKeyDown is protected, so reflection raises the key event as if Enter or Esc
                // had been pressed in the field.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(campo, new object[] { new KeyEventArgs(tecla) });
            }));
            // The field masks input with '*', and exactly one window is recorded: the input box
            // itself.
            Assert.Equal(new object[] { esperado, '*', 1 }, new object[] { resposta, mascara, vistos.Count });
        }

        [Fact]
        public void ExibeUserControl()
        {
            // For a 300x200 ucCadastro the form comes out 50 wider and 100 taller, so 350x300. It
            // sets FormPai to itself and docks the control to fill.
            var cadastro = new ucCadastro { Size = new Size(300, 200) };
            Form tela = F.exibeUserControl(cadastro);
            Assert.Equal(new object[] { 350, 300, tela, DockStyle.Fill, true }, new object[] { tela.Width, tela.Height, cadastro.FormPai, cadastro.Dock, tela.Controls.Contains(cadastro) });

            var uc = new UserControl { Text = "Própria", Size = new Size(300, 200) };
            // The title argument replaces the control's own Text, and the client area is sized
            // exactly to the control.
            Form janela = F.exibeUserControl(uc, true, false, "Clientes");
            Assert.Equal(new object[] { "Clientes", new Size(300, 200), true }, new object[] { janela.Text, janela.ClientSize, janela.Controls.Contains(uc) });
        }

        [Fact]
        public void AbrirTelaNoPainel()
        {
            // The Label placed here first must be gone afterwards, so abrirTela clears the panel
            // and leaves only the new screen, docked to fill.
            var painel = new Panel();
            painel.Controls.Add(new Label());
            var tela = new UserControl();
            F.abrirTela(tela, painel);
            Assert.Equal(new Control[] { tela }, painel.Controls.Cast<Control>());
            Assert.Equal(DockStyle.Fill, tela.Dock);
        }
    }
}
