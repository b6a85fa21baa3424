//----------------------------------
// Internet Explorer (SHDocVw.InternetExplorer) の代替
// このマシンには Internet Explorer が無いため、ブラウザではなく、
// Form1 が呼ぶメンバーだけを持つ。Navigate は開くよう求められた
// アドレスを標準出力へ書き出す（利用者はそれをブラウザで開く）。
//----------------------------------
using System;

namespace SHDocVw
{
    public class InternetExplorer
    {
        public bool AddressBar { get; set; }
        public bool MenuBar { get; set; }
        public bool StatusBar { get; set; }
        /// <summary>
        /// Setting Visible opens no window here, unlike Internet Explorer, which shows one.
        /// </summary>
        public bool Visible { get; set; }

        //----------------------------------
        // 指定アドレスを表示（標準出力へ書き出す）
        //----------------------------------
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Console.WriteLine(URL);
        }
    }
}
