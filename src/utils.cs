/*
 * Helpers behind the viewer form: checking that a chosen path exists, streaming a file for the
 * text of a named tag, mapping a form code to an embedded XSL layout, inserting an xml-stylesheet
 * instruction into XML text, writing temp files, showing the file dialog and showing certificate
 * details. CheckFile reports problems itself; the lookups return an empty string when nothing
 * matches, and callers show the message and stop. The only state is the last folder chosen in the
 * dialog, kept per instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Text;

namespace SaveDocViewer
{
    class Utils
    {
        /// <summary>
        /// Starting folder for the file dialog; it is replaced by the folder of each file picked,
        /// so the next dialog opens there.
        /// </summary>
        private string initDiagPath = @"C:\";

        //--------------------------------
        // ファイル存在有無
        //--------------------------------
        public bool CheckFile(String fileName)
        {
            // Empty is tested first so the user gets a prompt to choose a file rather than a
            // file-not-found error.
            if (fileName.Length == 0)
            {
                MessageBox.Show("XMLファイルを選択してください。", "ファイルを選択してください",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Question);
                return false;
            }
            if (!File.Exists(fileName))
            {
                MessageBox.Show("XMLファイルが存在しません！", "ファイルが見つかりません",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                return false;
            }

            // True only for a non-empty path that existed when checked.
            return true;
        }
        //--------------------------------
        // 指定xmlタグ値取得
        //--------------------------------
        public string GetXmlTagText(string xmlFileFullPath, string searchTagName)
        {
            // Opens the file afresh on each call and streams it, so parsing stops at the tag.
            // Callers that read several tags parse the file again each time.
            using (FileStream fs = new FileStream(xmlFileFullPath, FileMode.Open, FileAccess.Read))
            using (XmlTextReader xtr = new XmlTextReader(fs))
            {
                // With no resolver, the reader fetches no external entities or DTDs.
                xtr.XmlResolver = null;
                // Moves to the first element with this exact name anywhere in the document. When
                // none exists, the reader ends at end of file with NodeType None.
                xtr.ReadToFollowing(searchTagName);
                if (xtr.NodeType.Equals(XmlNodeType.None))
                {
                    return "";
                }

                // Returns the first text node reached before any end tag, even inside a child
                // element. For example, <STYLE>2001</STYLE> gives "2001", and <STYLE></STYLE> hits
                // the end tag first and gives an empty string.
                while (xtr.Read())
                {
                    if (xtr.NodeType.Equals(XmlNodeType.Text))
                    {
                        return xtr.Value;
                    }
                    if (xtr.NodeType.Equals(XmlNodeType.EndElement))
                    {
                        break;
                    }
                }
            }
            return "";
        }
        //--------------------------------
        // XSL取出し
        //--------------------------------
        public string GetXslContents(string style, string qualificationFlag)
        {
            // Empty means no matching layout, which Button1_Click reports as a missing XSL.
            string xslContents = "";

            // Codes are compared as exact strings as read from STYLE, so surrounding whitespace
            // would match no case.
            switch (style)
            {
                case "1000":    // 競争参加資格確認申請書(様式１−１) (参加表明書)
                    // Each resource is a string property for an embedded project file; despite the
                    // _html names, the caller uses the text as the XSL transform.
                    xslContents = Properties.Resources.CompetitionApplication_html;
                    break;

                case "1001":    // 技術資料提出書(様式第１－２号)
                    xslContents = Properties.Resources.TechnicalData_html;
                    break;

                case "1003":    // 参加表明書
                    xslContents = Properties.Resources.ParticipationDocument_html;
                    break;

                case "1004":    // 技術資料
                    xslContents = Properties.Resources.TechnicalDocument_html;
                    break;

                case "1005":    // プレゼンテーション文書提出依頼
                    xslContents = Properties.Resources.PresentationWrittenConfirmation_html;
                    break;

                case "1006":    // プレゼンテーション文書受領確認
                    xslContents = Properties.Resources.ReceiptWrittenConfirmation_html;
                    break;

                case "1100":    // 入札書受領書
                case "1101":    // 見積書受領確認
                case "1103":    // 希望申出書受領書
                case "1104":    // 契約価格調整に関する希望申出書受領書
                case "1105":    // 詳細技術資料受領書（事前提出用）
                    // These five codes, and 5013 below, share one receipt layout.
                    xslContents = Properties.Resources.BeforeReceipt_html;
                    break;

                // 完全一般
                case "2000":    // 入札及び契約手続開始通知書
                    xslContents = Properties.Resources.CompetitionNotice_html;
                    break;

                case "2001":    // 審査結果通知書（競争参加資格確認申請書提出者用）
                    // For the three examination-result codes the flag picks the layout: "1" means
                    // selected, "0" means not selected, and anything else gives an empty string.
                    // For example, style 2002 with flag "0" returns NonSelectingNotice_html.
                    switch (qualificationFlag)
                    {
                        case "1":   // 選抜
                            xslContents = Properties.Resources.SelectiveNominationNotice_html;
                            break;

                        case "0":   // 非選抜
                            xslContents = Properties.Resources.NonNominatingNotice_html;
                            break;

                        default:
                            xslContents = "";
                            break;
                    }
                    break;

                case "2002":    // 審査結果及びプレゼンテーション要請通知書
                    switch (qualificationFlag)
                    {
                        case "1":   // 選抜
                            xslContents = Properties.Resources.SelectionNotice_html;
                            break;

                        case "0":   // 非選抜
                            xslContents = Properties.Resources.NonSelectingNotice_html;
                            break;

                        default:
                            xslContents = "";
                            break;
                    }
                    break;

                case "2003":    // 審査結果及び見積提出要請通知書
                    switch (qualificationFlag)
                    {
                        case "1":   // 選抜
                            xslContents = Properties.Resources.SpecificNotice_html;
                            break;

                        case "0":   // 非選抜
                            xslContents = Properties.Resources.NonSpecifyingNotice_html;
                            break;

                        default:
                            xslContents = "";
                            break;
                    }
                    break;

                case "2004":    // プレゼンテーション文書要請通知書
                    xslContents = Properties.Resources.PresentationRequestDocument_html;
                    break;

                case "2006":    // プレゼンテーション文書提出依頼
                    xslContents = Properties.Resources.PresentationWrittenRequest_html;
                    break;

                case "2007":    // 見積依頼
                    xslContents = Properties.Resources.EstimateNoticeRequest_html;
                    break;

                case "3000":    // 入札書
                    xslContents = Properties.Resources.Tender_html;
                    break;

                case "3001":    // 見積書
                    xslContents = Properties.Resources.Estimate_html;
                    break;

                case "3002":    // 辞退届
                    xslContents = Properties.Resources.Decline_html;
                    break;

                case "3100":    // 入札書受領書
                    xslContents = Properties.Resources.TenderReceipt_html;
                    break;

                case "3101":    // 見積書受領確認
                    xslContents = Properties.Resources.EstimateReceipt_html;
                    break;

                case "3102":    // 辞退届受領書
                    xslContents = Properties.Resources.DeclineReceipt_html;
                    break;

                case "5000":    // 入札書等提出期限終了通知書
                    xslContents = Properties.Resources.TenderCloseNotice_html;
                    break;

                case "5001":    // 見積書等提出期限終了通知書
                    xslContents = Properties.Resources.EstimateCloseNotice_html;
                    break;

                case "5011":    // 詳細内訳要請通知書
                    xslContents = Properties.Resources.DetailedTechnicalDataRequest_html;
                    break;

                case "5012":    // 詳細内訳提出
                    xslContents = Properties.Resources.DetailTechnicalData_html;
                    break;

                case "5013":    // 詳細技術資料受領書（事前提出用）
                    xslContents = Properties.Resources.BeforeReceipt_html;
                    break;

                case "6000":    // 入札書再提出通知書
                    xslContents = Properties.Resources.ReTenderNotice_html;
                    break;

                case "6001":    // 見積書再提出通知書
                    xslContents = Properties.Resources.ReEstimateNotice_html;
                    break;

                case "7000":    // 訂正通知書
                    xslContents = Properties.Resources.TimeChangeNotice_html;
                    break;

                case "8000":    // 落札者等決定通知書
                    xslContents = Properties.Resources.SuccessfulBidderNoticeOfDetermination_html;
                    break;

                case "8001":    // 契約決定通知書
                    xslContents = Properties.Resources.NoticeOfDetermination_html;
                    break;

                case "8002":    // 条件付極小通知書
                    xslContents = Properties.Resources.SuspensionNotice_html;
                    break;

                case "8003":    // 入札等の資格確認通知書
                    xslContents = Properties.Resources.CancellationNotice_html;
                    break;

                case "8004":    // 落札者の失格通知書
                    xslContents = Properties.Resources.TenderStopNotice_html;
                    break;

                // 特殊一般
                case "2098":    // 審査後の一般競争入札公告
                    xslContents = Properties.Resources.AfterExaminationCompetitionNotice_html;
                    break;

                case "7090":    // 審査後の訂正通知書
                    xslContents = Properties.Resources.TimeChangeNoticeAfterBid_html;
                    break;

                case "6090":    // 審査後の入札書再提出通知書
                    xslContents = Properties.Resources.ReTenderNoticeAfterBid_html;
                    break;

                case "6091":    // 審査後の見積書再提出通知書
                    xslContents = Properties.Resources.ReEstimateNoticeAfterBid_html;
                    break;

                case "5010":    // 開札後の一般競争入札公告通知書
                    xslContents = Properties.Resources.AfterBidCompetitionNotice_html;
                    break;

                // 総合
                case "2100":    // 一次審査結果通知書
                    // 2100 gets this layout after Button1_Click has already rewritten the
                    // document's wording in a temp copy.
                    xslContents = Properties.Resources.PrimaryExaminationResultsNotice_html;
                    break;

                case "2101":    // 技術資料提出通知書
                    xslContents = Properties.Resources.TechnicalDocumentNotice_html;
                    break;
            }
            // Codes not listed match no case and return the empty string.
            return xslContents;
        }
        //--------------------------------
        // XML取り出し
        //  1行目：XMLヘッダー
        //  2～行：XML宣言文
        //--------------------------------
        public String GetXmlContents(string xmlFileFullPath, string xslFileFullPath)
        {
            string xmlContents = "";
            
            // Decoded as UTF-8; CreateTempFiles later writes the result back as UTF-8 too.
            using (StreamReader reader = new StreamReader(xmlFileFullPath, System.Text.Encoding.GetEncoding("UTF-8")))
            {
                //  XMLヘッダー取得
                xmlContents = reader.ReadLine();

                // 次のタグの直前に指定したスタイルシートを読み込む宣言文を入れ込む
                Regex regex = new Regex(@">\s*");
                // Only the first '>' on the first line, with any whitespace after it, is replaced,
                // so the instruction lands right after the XML declaration. Example: a first line
                // "<?xml version=\"1.0\"?>" becomes the declaration, a newline, the stylesheet
                // instruction and a newline, and ReadToEnd then appends the rest from line two.
                // The newline that ReadLine dropped is supplied by the replacement; a first line
                // with no '>' gets no instruction.
                xmlContents = regex.Replace(xmlContents, ">\n" + "<?xml-stylesheet type=\"text/xsl\" href=\"" + xslFileFullPath + "\" ?>\n", 1);

                // 宣言文の後ろからを取り出しセット
                xmlContents = xmlContents + reader.ReadToEnd();
            }

            // Returns the whole document as text with the instruction added; the input file itself
            // is not modified.
            return xmlContents;
        }
        //--------------------------------
        // 一時ファイル作成
        //--------------------------------
        public String CreateTempFiles(string fileContents)
        {
            // GetTempFileName creates an empty, uniquely named .tmp file, which WriteAllText then
            // overwrites as UTF-8; the caller owns the file and must delete it.
            string tempFilepath = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFilepath, fileContents);
            return tempFilepath;
        }
        //--------------------------------
        // ファイルダイアログ
        //--------------------------------
        public string ShowFileSelectDialog()
        {
            OpenFileDialog ofd = new OpenFileDialog();

            // Suggests a default file name; CheckFileExists makes the dialog refuse names that do
            // not exist, so a returned path named an existing file when it was chosen.
            ofd.FileName = "savedoc.xml";
            ofd.InitialDirectory = initDiagPath;
            ofd.Filter = "XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.Title = "保存データＸＭＬを選択してください";
            // RestoreDirectory puts the process's current directory back after the dialog, so
            // browsing does not change how relative paths resolve.
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            string pathname = "";
            // Cancel leaves pathname empty and initDiagPath unchanged.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                pathname = ofd.FileName;
                initDiagPath = Path.GetDirectoryName(pathname);
            }

            return pathname;
        }
        /// <summary>
        /// Shows the verification result with certificate fields, printing the serial number in
        /// decimal rather than as the raw bytes the certificate holds.
        /// </summary>
        public void DisplayMessage(X509Certificate2 certificate, string message, MessageBoxIcon messageType)
        {
            var serialNumber = certificate.GetSerialNumber();
            // GetSerialNumber returns the bytes little-endian, the order BigInteger's byte-array
            // constructor expects, but BigInteger reads the top bit of the last byte as a sign.
            // Appending a zero byte at the most significant end keeps the value non-negative.
            // Example: eight bytes whose last byte is 0x80 would read as negative; with a ninth
            // 0x00 byte they read as 2^63 plus the lower bytes.
            if (serialNumber.Length >= 8)
            {
                // 符号なしとして全バイトを変換
                Array.Resize(ref serialNumber, serialNumber.Length + 1);
            }
            string serialNumberDecimal = System.Convert.ToString(
                        new System.Numerics.BigInteger(serialNumber)
                        );

            // The dialog title is fixed text, and the message and icon carry the outcome; the
            // dates are formatted by interpolation with the current culture.
            MessageBox.Show(
                message + "\n\n" +
                $"バージョン：{certificate.Version}\n" +
                "シリアル番号：" + serialNumberDecimal + "\n" +
                "署名アルゴリズム：" + certificate.SignatureAlgorithm.FriendlyName + "\n" +
                "発行者：" + certificate.Issuer + "\n" +
                $"有効期間の開始：{certificate.NotBefore}\n" +
                $"有効期間の終了：{certificate.NotAfter}\n" +
                "サブジェクト：" + certificate.Subject,
                "電子入札コアシステム",
                MessageBoxButtons.OK,
                messageType
                );
        }
        //--------------------------------
        // Element取得
        //--------------------------------
        public XmlElement seekElementByTagName(XmlDocument document, string tagName)
        {
            // Null arguments give null rather than an exception. The callers in Form1 use the
            // result directly, having first confirmed through the element list count that the tag
            // exists.
            if (document == null || tagName == null)
            {
                return null;
            }

            // nameに設定した文字列で、タグを検索
            XmlNodeList elements = document.GetElementsByTagName(tagName);
            // Item(0) gives null for an empty list, so a missing tag also returns null; otherwise
            // the first match in document order is returned.
            if (elements == null)
            {
                return null;
            }

            // 検索したリストの先頭を検索
            return (XmlElement)elements.Item(0);
        }
    }
}
