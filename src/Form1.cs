/*
 * Lets the user pick a saved XML document, then either renders it in a separate browser window
 * through an XSL layout chosen by its STYLE code, or checks its XML signature against the
 * certificate carried inside it. Rendering writes a stylesheet, a transform and a copy of the XML
 * with a stylesheet instruction to temp files, recording each path in tempFileNameList; the form
 * deletes them when it closes. The [参照] handler fills the read-only TextBox1 that both other
 * actions read. All file and XML helpers come from one Utils instance.
 */
using SaveDocViewer.Properties;
using SHDocVw;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace SaveDocViewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Paths from the most recent display; each display overwrites them, and earlier paths
        /// survive only in tempFileNameList.
        /// </summary>
        private String xmlTempFileName;
        private String xslTempFileName;
        private String cssTempFileName;
        /// <summary>
        /// Every temp file created while this form is open, across repeated displays, so that
        /// Form1_FormClosed can remove them all at once.
        /// </summary>
        private List<string> tempFileNameList = new List<string>();
        /// <summary>
        /// One shared helper instance; its file dialog remembers the last folder chosen, so keeping
        /// a single instance carries that folder from one browse to the next.
        /// </summary>
        private Utils utils = new Utils();

        public Form1()
        {
            InitializeComponent();
        }
        //----------------------------------
        // 一時ファイル削除イベント
        //----------------------------------
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Paths whose file no longer exists are skipped, so a file removed elsewhere does not
            // stop the loop.
            foreach (string tempFile in tempFileNameList)
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

            }
        }
        //----------------------------------
        // [表示] ボタン押下
        //----------------------------------
        private void Button1_Click(object sender, EventArgs e)
        {
            // ファイル存在有無
            if (!utils.CheckFile(TextBox1.Text))
            {
                // CheckFile has already shown its own message for an empty or missing path.
                return;
			}

            string style;
            // STYLE is the form code that selects both the special handling below and the XSL
            // layout; an absent or empty tag comes back as an empty string.
            style = utils.GetXmlTagText(TextBox1.Text, "STYLE");
            if (style.Length == 0)
            {
                MessageBox.Show("XMLから様式番号を取得できませんでした", "様式番号が見つかりません",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                return;
            }

            String qualificationFlag;
            // NOMINATIONFLAG is read for every style but is required only for 2001 to 2003, where
            // GetXslContents picks the selected or non-selected layout from its value.
            qualificationFlag = utils.GetXmlTagText(TextBox1.Text, "NOMINATIONFLAG");
            string xmlFileName = TextBox1.Text;
            // Only 2001 to 2003 and 2100 get extra work here; every other code goes straight to
            // the XSL lookup with the file as saved.
            switch (style)
			{
                case "2001":    // 審査結果通知書（要件確認審査結果通知書）
                case "2002":    // 審査後結果通知書及びプレゼンテーション要請通知書
                case "2003":    // 審査結果及び見積提出要請通知書
                    // Without the flag GetXslContents would return an empty layout anyway;
                    // checking here gives the user a specific message instead.
                    if (qualificationFlag.Length == 0)
                    {
                        MessageBox.Show("資格有無フラグが取得できませんでした", "資格有無フラグが見つかりません",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                        return;
                    }
                    break;

                case "2100":    // 一次審査結果通知書
                    // The 2100 form is shown from an edited copy: the whole document is loaded
                    // into memory, several elements get fixed wording, and the result goes to a
                    // temp file.
                    XmlDocument document = new XmlDocument();
                    document.Load(TextBox1.Text);
                    XmlElement root = document.DocumentElement;

                    //--------------------
                    // 本文1　総合審査、価格競争２　該当部分以下書き換え
                    //--------------------
                    XmlNodeList mainTxt1ElementList = root.GetElementsByTagName("MAINTXT1");
                    // The text check reads the file on disk, not the in-memory document, so it
                    // reflects the content as saved.
                    if ((mainTxt1ElementList.Count > 0)
                     && (utils.GetXmlTagText(TextBox1.Text, "MAINTXT1") != null))
                    {
                        // seekElementByTagName returns the same first MAINTXT1 element held in
                        // mainTxt1ElementList, so setting InnerText rewrites that element's text.
                        XmlElement elem = utils.seekElementByTagName(document, "MAINTXT1");
                        elem.InnerText = "なお、本工事においては非選抜業者による入札は無効となることに留意されたい。";

                        mainTxt1ElementList.Item(0).ParentNode.ReplaceChild(elem, mainTxt1ElementList.Item(0));
                    }

                    //--------------------
                    // NOMINATIONをXmlから取り出し、選抜／非選抜の書き換え
                    //--------------------
                    XmlNodeList nominationElementList = root.GetElementsByTagName("NOMINATION");
                    if (nominationElementList.Count > 0)
                    {
                        string nomination = utils.GetXmlTagText(TextBox1.Text, "NOMINATION");
                        if (nomination != null)
                        {
                            XmlElement elem = utils.seekElementByTagName(document, "NOMINATION");
                            // Only the first NOMINATION, YES and NO elements are changed; later
                            // elements with the same name keep their saved text.
                            elem.InnerText = "選抜／非選抜";

                            nominationElementList.Item(0).ParentNode.ReplaceChild(elem, nominationElementList.Item(0));
                        }
                    }

                    //--------------------
                    // YESをXmlから取り出し、選抜の書き換え
                    //--------------------
                    XmlNodeList yesElementList = root.GetElementsByTagName("YES");
                    if (yesElementList.Count > 0)
                    {
                        string yes = utils.GetXmlTagText(TextBox1.Text, "YES");
                        if (yes != null)
                        {
                            XmlElement elem = utils.seekElementByTagName(document, "YES");
                            elem.InnerText = "選抜";

                            yesElementList.Item(0).ParentNode.ReplaceChild(elem, yesElementList.Item(0));
                        }
                    }

                    //--------------------
                    // NOをXmlから取り出し、非選抜の書き換え
                    //--------------------
                    XmlNodeList noElementList = root.GetElementsByTagName("NO");
                    if (noElementList.Count > 0)
                    {
                        string no = utils.GetXmlTagText(TextBox1.Text, "NO");
                        if (no != null)
                        {
                            XmlElement elem = utils.seekElementByTagName(document, "NO");
                            elem.InnerText = "非選抜";

                            noElementList.Item(0).ParentNode.ReplaceChild(elem, noElementList.Item(0));
                        }
                    }

                    //--------------------
                    // NOTE部分を取得し、改修
                    //--------------------
                    XmlNodeList noteElementList = root.GetElementsByTagName("NOTE");
                    if (noteElementList.Count > 0)
                    {
                        string note = utils.GetXmlTagText(TextBox1.Text, "NOTE");
                        if (note != null)
                        {
                            XmlElement elem = utils.seekElementByTagName(document, "NOTE");
                            // Each line of the saved NOTE text that ends in 。 followed by a
                            // newline is replaced by the fixed sentence. For example, "A。\nB。\n"
                            // becomes that sentence twice, while a final line with no trailing
                            // newline is kept as it is.
                            note = Regex.Replace(
                                note,
                                ".+。\n",
                                "なお、非選抜と通知された方は、当職に対して非選抜と認めた理由について説明を求めることが出来ます。\n"
                                );
                            elem.InnerText = note;

                            noteElementList.Item(0).ParentNode.ReplaceChild(elem, noteElementList.Item(0));
                        }
                    }

                    // 書き換えは一時ファイルへ保存（保存ファイルとその署名はそのまま）
                    xmlFileName = Path.GetTempFileName();
                    tempFileNameList.Add(xmlFileName);
                    document.Save(xmlFileName);
                    break;
            }

            // 必要なＸＳＬを読込み
            string xslContents;
            // qualificationFlag is passed for every style but affects the result only for 2001 to
            // 2003.
            xslContents = utils.GetXslContents(style, qualificationFlag);
            if (xslContents.Length == 0)
            {
                MessageBox.Show("様式番号に対応するXSLファイルが見つかりませんでした", "XSLファイルが見つかりません",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                return;
            }

            // XSLのcssリンク部分を一時ファイルへの指定に変更し、一時ファイル作成
            string cssContents;
            // The CSS is an embedded resource. It is written to a temp file first because the
            // transform must refer to it by a real path.
            cssContents = Resources.layout;
            // Each display creates fresh temp files rather than reusing the earlier ones.
            cssTempFileName = utils.CreateTempFiles(cssContents);
            tempFileNameList.Add(cssTempFileName);

            // String.Replace swaps every occurrence of layout.css in the transform for the temp
            // path, so the rendered page loads the embedded CSS.
            xslContents = xslContents.Replace("layout.css", cssTempFileName);
            xslTempFileName = utils.CreateTempFiles(xslContents);
            tempFileNameList.Add(xslTempFileName);

            // XML文字列から最後にスタイルシートを追加し、一時ファイル作成
            string xmlContents;
            // Inserts an xml-stylesheet instruction pointing at the XSL temp file, so the browser
            // applies the transform when it opens the XML.
            xmlContents = utils.GetXmlContents(xmlFileName, xslTempFileName);
            xmlTempFileName = utils.CreateTempFiles(xmlContents);
            // GetTempFileName gives a .tmp name, so the file is moved to a .xml name for the
            // browser to treat it as XML. Only the renamed path is recorded, because the .tmp path
            // no longer exists after the move.
            var newXmlTempFileName = Path.ChangeExtension(xmlTempFileName, "xml");
            File.Move(xmlTempFileName, newXmlTempFileName);
            xmlTempFileName = newXmlTempFileName;
            tempFileNameList.Add(xmlTempFileName);

            // WebBrowserを操作してHTML表示
            var ie = new InternetExplorer();
            // The window shows only the rendered document, without address, menu or status bars.
            ie.AddressBar = false;  // アドレスバーを非表示
            ie.MenuBar = false;   // メニューバーを非表示
            ie.StatusBar = false;   // ステータスバーを非表示
            ie.Visible = true;    // InternetExplorer を表示

            var path = "file://" + xmlTempFileName;
            // Type.Missing leaves the optional Navigate arguments at their defaults.
            object flags = Type.Missing, targetFrame = Type.Missing, postData = Type.Missing, headers = Type.Missing;
            ie.Navigate(path, ref flags, ref targetFrame, ref postData, ref headers);
        }
        //----------------------------------
        // [参照] ボタン押下
        //----------------------------------
        private void Button2_Click(object sender, EventArgs e)
        {
            // An empty return means the dialog was cancelled, and the current path is kept.
            string pathname = utils.ShowFileSelectDialog();
            TextBox1.Text = (pathname.Length != 0) ? pathname : TextBox1.Text;
        }

        //----------------------------------
        // [署名検証] ボタン押下
        //----------------------------------
        private void button3_Click(object sender, EventArgs e)
        {
            if (!utils.CheckFile(TextBox1.Text))
            {
                return;
            }

            string text;
            // The certificate used for checking is the one carried in the same file, taken from
            // the base64 text of its first X509Certificate element.
            text = utils.GetXmlTagText(TextBox1.Text, "X509Certificate");
            if (text.Length == 0)
            {
                MessageBox.Show("XMLから証明書を取得できませんでした", "証明書が見つかりません",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                return;
            }
            var certificate = new X509Certificate2(Convert.FromBase64String(text));

            // XML署名を証明書の公開鍵で検証
            XmlDocument document = new XmlDocument();
            // Whitespace must be kept exactly as loaded, because dropping it would change the
            // canonical form that the signed digest covers.
            document.PreserveWhitespace = true;
            document.Load(TextBox1.Text);
            // Only the first Signature element in the XML-DSig namespace is checked; a file
            // without one is reported as a failure.
            XmlNodeList signatureList = document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            bool verified = false;
            if (signatureList.Count > 0)
            {
                SignedXml signedXml = new SignedXml(document);
                signedXml.LoadXml((XmlElement)signatureList.Item(0));
                // With verifySignatureOnly set to true, only the signature and its references are
                // checked against the certificate's public key; the certificate's chain and
                // validity period are not evaluated.
                verified = signedXml.CheckSignature(certificate, true);
            }
            if (!verified)
            {
                // Both outcomes show the certificate details; only the title line and the icon
                // differ.
                utils.DisplayMessage(certificate, "署名検証失敗", MessageBoxIcon.Error);
                return;
            }

            utils.DisplayMessage(certificate, "署名検証成功", MessageBoxIcon.Information);
        }

        //----------------------------------
        // [閉じる] ボタン押下
        //----------------------------------
        private void button4_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which removes the temp files.
            Close();
        }
    }
}
