using Mono.Security.X509;
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Xunit;

namespace SaveDocViewer.Tests
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Unique per test instance; Dispose deletes it recursively, with every document the test
        /// wrote.
        /// </summary>
        private string tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private Form1 form = new Form1();

        public Form1Tests()
        {
            Directory.CreateDirectory(tempDir);
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            Directory.Delete(tempDir, true);
        }

        //----------------------------------
        // 保存データXMLを作成
        //----------------------------------
        private string WriteDocument(string elements)
        {
            string path = Path.Combine(tempDir, Guid.NewGuid() + ".xml");
            // Elements are inserted as raw markup without escaping, so the caller must pass a
            // well-formed fragment; an empty string gives an empty DOCUMENT root.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<DOCUMENT>" + elements + "</DOCUMENT>\n");
            return path;
        }

        //----------------------------------
        // 証明書（シリアル番号指定）で署名した保存データXMLを作成
        //----------------------------------
        private string WriteSignedDocument(string serial, string elements)
        {
            // A new key per call serves as both the certificate's public key and the signing key,
            // so the signature verifies against the certificate embedded in KeyInfo.
            RSA key = RSA.Create();
            X509CertificateBuilder builder = new X509CertificateBuilder(3)
            {
                SerialNumber = Mono.Security.Cryptography.CryptoConvert.FromHex(serial),
                IssuerName = "CN=Test Issuer",
                SubjectName = "CN=Test Subject",
                NotBefore = DateTime.Now.AddDays(-1),
                NotAfter = DateTime.Now.AddDays(1),
                SubjectPublicKey = key,
                Hash = "SHA256"
            };
            string path = WriteDocument(elements);
            // Keeps the file's whitespace, so the digest covers the text exactly as it is saved.
            XmlDocument document = new XmlDocument { PreserveWhitespace = true };
            document.Load(path);
            SignedXml signedXml = new SignedXml(document) { SigningKey = key, KeyInfo = new KeyInfo() };
            // An empty URI references the whole document, and the enveloped transform leaves the
            // Signature element out of the digest, so appending it afterwards does not break
            // verification.
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(new X509Certificate2(builder.Sign(key))));
            signedXml.ComputeSignature();
            document.DocumentElement.AppendChild(signedXml.GetXml());
            document.Save(path);
            return path;
        }

        //----------------------------------
        // ボタン押下（Internet Explorer 代替が開いたアドレスを返す）
        //----------------------------------
        private string Click(string buttonName, string xmlPath)
        {
            // The form reads the file path from TextBox1 when a button is pressed.
            form.Controls["TextBox1"].Text = xmlPath;
            // Console output is redirected, so the stub's Navigate writes the opened address into
            // this writer. The finally block restores it even if the click throws.
            TextWriter stdout = Console.Out;
            StringWriter opened = new StringWriter();
            Console.SetOut(opened);
            try
            {
                ((Button)form.Controls[buttonName]).PerformClick();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            // Empty when the click navigated nowhere.
            return opened.ToString().Trim();
        }

        //----------------------------------
        // ボタン押下で出たメッセージボックスの表題と本文を読み、閉じる
        // （本文は Mono の MessageBoxForm の msgbox_text から読む）
        //----------------------------------
        private string[] ClickAndReadMessageBox(string buttonName, string xmlPath, out string opened)
        {
            // Stays null if no message box appears, and callers that index it then fail.
            string[] said = null;
            // This is the Windows Forms timer. Its ticks run on the UI thread through the message
            // loop that the modal box runs, so they fire while PerformClick is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms)
                {
                    // Only the message box form has this private field; other open forms return
                    // null and are skipped.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        // Element 0 is the caption, element 1 the body text.
                        said = new[] { box.Text, (string)text.GetValue(box) };
                        // Stopped before Close, so a later tick does not read again.
                        timer.Stop();
                        box.Close();
                        return;
                    }
                }
            };
            timer.Start();
            opened = Click(buttonName, xmlPath);
            // Also stops the timer when no box ever appeared.
            timer.Dispose();
            return said;
        }

        //----------------------------------
        // [表示] で作られた一時ファイル（XML、XSL、CSS）
        //----------------------------------
        private string[] Display(string xmlPath)
        {
            string xmlTemp = Click("button1", xmlPath).Replace("file://", "");
            // If a link is missing, Groups[1] is empty and the next file read fails.
            string xslTemp = Regex.Match(File.ReadAllText(xmlTemp), "<\\?xml-stylesheet type=\"text/xsl\" href=\"([^\"]+)\"").Groups[1].Value;
            string cssTemp = Regex.Match(File.ReadAllText(xslTemp), "<link rel=\"stylesheet\" type=\"text/css\" href=\"([^\"]+)\"").Groups[1].Value;
            return new[] { xmlTemp, xslTemp, cssTemp };
        }

        [Fact]
        public void Display_Style3000_ShowsFormNameAndValues()
        {
            string[] temp = Display(WriteDocument("<STYLE>3000</STYLE><BID><AMOUNT>1234000</AMOUNT><NAME>株式会社試験</NAME></BID>"));

            // The third file is the CSS.
            Assert.Contains("border", File.ReadAllText(temp[2]));
            XslCompiledTransform view = new XslCompiledTransform();
            view.Load(temp[1]);
            StringWriter page = new StringWriter();
            view.Transform(temp[0], null, page);
            // Removes whitespace between tags, so the asserted fragments match whatever the
            // indentation.
            string html = Regex.Replace(page.ToString(), ">\\s+<", "><");
            Assert.Contains("<h1>入札書</h1>", html);
            // Each element is expected as a row with its name in th and its value in td.
            Assert.Contains("<th>AMOUNT</th><td>1234000</td>", html);
            Assert.Contains("<th>NAME</th><td>株式会社試験</td>", html);
        }

        [Fact]
        public void Display_EveryStyleCodeHasView()
        {
            Utils utils = new Utils();
            string[] styles = {
                "1000", "1001", "1003", "1004", "1005", "1006", "1100", "1101", "1103", "1104", "1105",
                "2000", "2004", "2006", "2007", "3000", "3001", "3002", "3100", "3101", "3102",
                "5000", "5001", "5011", "5012", "5013", "6000", "6001", "7000",
                "8000", "8001", "8002", "8003", "8004", "2098", "7090", "6090", "6091", "5010", "2100", "2101" };
            // With an empty second argument, each listed style code must yield a stylesheet.
            foreach (string style in styles)
            {
                Assert.Contains("<xsl:stylesheet", utils.GetXslContents(style, ""));
            }
            // For these codes the heading depends on the flag: "1" gives the 選抜 heading, "0" the
            // 非選抜 one.
            foreach (string style in new[] { "2001", "2002", "2003" })
            {
                string nominated = utils.GetXslContents(style, "1");
                string notNominated = utils.GetXslContents(style, "0");
                Assert.Contains("(選抜)</h1>", nominated);
                Assert.Contains("(非選抜)</h1>", notNominated);
            }
        }

        [Fact]
        public void Display_Style2100_RewritesTempCopy()
        {
            string path = WriteDocument("<STYLE>2100</STYLE><MAINTXT1>本文</MAINTXT1><NOMINATION>選抜</NOMINATION><YES>はい</YES><NO>いいえ</NO><NOTE>旧注記。\nその他</NOTE>");
            string saved = File.ReadAllText(path);

            string[] temp = Display(path);

            // The saved document must stay untouched, because the rewriting happens only in the
            // temporary copy.
            Assert.Equal(saved, File.ReadAllText(path));
            XmlDocument document = new XmlDocument();
            document.Load(temp[0]);
            Assert.Equal("なお、本工事においては非選抜業者による入札は無効となることに留意されたい。", document.SelectSingleNode("//MAINTXT1").InnerText);
            Assert.Equal("選抜／非選抜", document.SelectSingleNode("//NOMINATION").InnerText);
            Assert.Equal("選抜", document.SelectSingleNode("//YES").InnerText);
            Assert.Equal("非選抜", document.SelectSingleNode("//NO").InnerText);
            // Only the first line of NOTE is replaced. The text after the newline, "その他", is kept.
            Assert.Equal("なお、非選抜と通知された方は、当職に対して非選抜と認めた理由について説明を求めることが出来ます。\nその他", document.SelectSingleNode("//NOTE").InnerText);
        }

        [Fact]
        public void Display_Checks_ShowMessageAndOpenNothing()
        {
            // Each case pairs an input path with the expected caption: an empty path, a missing
            // file, no STYLE, style 2001 without its flag element, and an unknown style.
            string[][] cases = {
                new[] { "", "ファイルを選択してください" },
                new[] { Path.Combine(tempDir, "none.xml"), "ファイルが見つかりません" },
                new[] { WriteDocument("<NAME>株式会社試験</NAME>"), "様式番号が見つかりません" },
                new[] { WriteDocument("<STYLE>2001</STYLE>"), "資格有無フラグが見つかりません" },
                new[] { WriteDocument("<STYLE>9999</STYLE>"), "XSLファイルが見つかりません" } };
            foreach (string[] check in cases)
            {
                string opened;
                string[] said = ClickAndReadMessageBox("button1", check[0], out opened);
                Assert.Equal(check[1], said[0]);
                // A failed check must not navigate anywhere.
                Assert.Equal("", opened);
            }
        }

        [Fact]
        public void Signature_ShowsCertificateDetails()
        {
            // 8バイト未満、8バイト、8バイト超のシリアル番号
            string[][] serials = {
                new[] { "011F71FB04CB", "1234567890123" },
                new[] { "0102030405060708", "72623859790382856" },
                new[] { "5A1B2C3D4E5F60718293A4B5C6D7E8F9", "119771608919018477110937991805746538745" } };
            foreach (string[] serial in serials)
            {
                string opened;
                string[] said = ClickAndReadMessageBox("button3", WriteSignedDocument(serial[0], "<STYLE>3000</STYLE>"), out opened);

                Assert.Equal("電子入札コアシステム", said[0]);
                // The body lines are separated by "\n": first the result, then the serial, issuer
                // and subject.
                Assert.StartsWith("署名検証成功\n", said[1]);
                Assert.Contains("シリアル番号：" + serial[1] + "\n", said[1]);
                Assert.Contains("発行者：CN=Test Issuer\n", said[1]);
                Assert.Contains("サブジェクト：CN=Test Subject", said[1]);
            }
        }

        [Fact]
        public void Signature_TamperedOrNoCertificate_IsRefused()
        {
            string path = WriteSignedDocument("011F71FB04CB", "<STYLE>3000</STYLE><AMOUNT>1234000</AMOUNT>");
            // Changing a signed value after signing makes the digest mismatch, so verification
            // must fail.
            File.WriteAllText(path, File.ReadAllText(path).Replace("1234000", "9999999"));
            string opened;
            string[] said = ClickAndReadMessageBox("button3", path, out opened);
            Assert.StartsWith("署名検証失敗\n", said[1]);

            // An unsigned document with an empty certificate element is refused with its own
            // caption.
            said = ClickAndReadMessageBox("button3", WriteDocument("<STYLE>3000</STYLE><X509Certificate></X509Certificate>"), out opened);
            Assert.Equal("証明書が見つかりません", said[0]);
        }

        [Fact]
        public void Close_AfterDisplay_DeletesTempFiles()
        {
            string[] temp = Display(WriteDocument("<STYLE>1100</STYLE><NAME>株式会社試験</NAME>"));
            Assert.All(temp, file => Assert.True(File.Exists(file)));

            // button4 closes the form, which must also delete all three temporary files.
            Click("button4", "");

            Assert.True(form.IsDisposed);
            Assert.All(temp, file => Assert.False(File.Exists(file)));
        }
    }
}
