/*
 * A rich text box built on JDRichTextBox that sets 10-pixel side margins through EM_SETMARGINS,
 * turns Ctrl+V into a Unicode plain-text paste, and colours every match of the tag list's patterns
 * after each text change. The TextChanged handler unhooks itself and drops WM_PAINT messages while
 * ChangeTagColor rebuilds the whole RTF, because the Text and Rtf assignments there raise
 * TextChanged again. The caret offset is saved and restored around that rebuild.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace BraroNex.Functions
{
    public class JDRichTextBox2 : JDRichTextBox
    {
        //マージンを設定するメッセージ
        public const int EM_SETMARGINS = 0X00D3;
        //左側のマージン (ピクセル単位) を設定
        public const int EC_LEFTMARGIN = 0X0001;
        //右側のマージン (ピクセル単位) を設定
        public const int EC_RIGHTMARGIN = 0X0002;

        //描画メッセージ
        private const int WM_PAINT = 0x000F;

        //描画停止フラグ
        private bool suspend = false;

        protected BraroNex.Settings.TagList tagList = new BraroNex.Settings.TagList();

        public JDRichTextBox2()
        {
            // Reading Handle forces the native window to exist, so the margin messages sent from
            // the constructor have a target.
            this.SetLeftMargin(10);
            this.SetRightMargin(10);

            this.TextChanged += new EventHandler(JDRichTextBox2_TextChanged);
            this.KeyDown += new KeyEventHandler(JDRichTextBox2_KeyDown);
        }

        private void JDRichTextBox2_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl+Vのときは挙動を変更
            if (e.KeyCode == System.Windows.Forms.Keys.V &&
                e.Control &&
                Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true)
            {
                this.PastePlainText();
                e.Handled = true;
            }
            return;

        }
        public void PastePlainText()
        {
            Paste(DataFormats.GetFormat(DataFormats.UnicodeText));    // Mono の "Text" は Latin-1 で日本語が ? になる
            return;
        }

        /// <summary>
        /// 左のマージンを設定する
        /// </summary>
        /// <param name="margin">ピクセル単位の値</param>
        private void SetLeftMargin(int margin)
        {
            // wParam names the margin to set; for the left margin EM_SETMARGINS reads the pixel
            // width from the low word of lParam.
            IntPtr wparam = new IntPtr(EC_LEFTMARGIN);
            IntPtr lparam = new IntPtr(margin);
            Win32API.User32.SendMessage(this.Handle, EM_SETMARGINS, wparam, lparam);
        }

        /// <summary>
        /// 右のマージンを設定する
        /// </summary>
        /// <param name="margin">ピクセル単位の値</param>
        private void SetRightMargin(int margin)
        {
            IntPtr wparam = new IntPtr(EC_RIGHTMARGIN);
            IntPtr lparam = new IntPtr(margin);
            Win32API.User32.SendMessage(this.Handle, EM_SETMARGINS, wparam, lparam);
        }

        #region 読み上げタグカラー変更処理


        
        /// <summary>
        /// 入力内容が変わったときにタグカラーを変更する処理
        /// </summary>
        private void JDRichTextBox2_TextChanged(object sender, EventArgs e)
        {
            // Removing through a new delegate works because delegates to the same method on the
            // same object compare equal; this keeps the Text and Rtf assignments in ChangeTagColor
            // from re-entering this handler.
            this.TextChanged -= new EventHandler(JDRichTextBox2_TextChanged);
            this.SuspendPaint();

            ChangeTagColor();
            
            this.ResumePaint();
            this.TextChanged += new EventHandler(JDRichTextBox2_TextChanged);
        }

        /// <summary>
        /// 読み上げタグの色を変更する
        /// </summary>
        private void ChangeTagColor()
        {
            //文字位置を保管する
            int selPoint = this.SelectionStart;

            String tmpText = this.Text;

            // Clearing Rtf before putting back the plain text drops all earlier colouring, so only
            // the current matches end up blue.
            this.Rtf = "";

            this.Text = tmpText;

            //viewkindの前に色テーブルを追加
            String rtfText = this.Rtf.Replace("\\viewkind4", "{\\colortbl ;\\red0\\green0\\blue255;}\\r\\n\\viewkind4");

            //タグの検出と色変更
            foreach (BraroNex.Settings.VoiceTag item in tagList.List)
            {
                // Each pattern runs on the RTF source, and its whole match, group 1 thanks to the
                // added parentheses, is wrapped in \cf1 and \cf0, switching to entry 1 of the
                // colour table inserted before \viewkind4, pure blue, and back to the default
                // colour.
                rtfText = Regex.Replace(rtfText, "(" + item.regex + ")",
                                        @"\cf1$1\cf0 ");
            }

            this.Rtf = rtfText;

            // Only the caret offset is restored; any selection length is lost.
            this.SelectionStart = selPoint;

        }


        /// <summary>
        /// 描画を停止する
        /// </summary>
        public void SuspendPaint()
        {
            suspend = true;
        }
        /// <summary>
        /// 描画を再開する
        /// </summary>
        public void ResumePaint()
        {
            // Resuming only clears the flag; the control repaints at its next WM_PAINT.
            suspend = false;
        }
        /// <summary>
        /// ウィンドウのメッセージを処理する
        /// </summary>
        /// <param name="m">メッセージを処理するときの情報</param>
        protected override void WndProc(ref Message m)
        {
            //描画停止中はWM_PAINTを無視
            if (suspend && m.Msg == WM_PAINT)
            {
                return;
            }

            base.WndProc(ref m);
        }

        public void SetImageList()
        {
        }
        #endregion
        /// <summary>
        /// 文字列を区切り文字列で分割する
        /// </summary>
        /// <param name="text">入力文字列</param>
        /// <param name="delimiters">区切り文字列</param>
        /// <returns>区切った文字列</returns>
        private ArrayList SplitSeparatedValues(string text, ArrayList delimiters)
        {
            // Returns the text pieces with each delimiter found kept as its own item, choosing the
            // earliest match and, at equal offsets, the delimiter listed first: a<b>c with < and >
            // gives a, <, b, >, c. A text ending in a delimiter gets a final empty item.
            ArrayList output = new ArrayList();
            int index = 0;
            while (index <= text.Length)
            {
                int hitIndex = -1;
                int hitIndex2 = -1;
                for (int i = 0; i < delimiters.Count; i++)
                {
                    int temp = -1;
                    temp = text.IndexOf(delimiters[i].ToString(), index);
                    if (temp < 0)
                    {
                        continue;
                    }
                    else
                    {
                        if (temp < hitIndex2 || hitIndex2 == -1)
                        {
                            hitIndex2 = temp;
                            hitIndex = i;
                        }
                    }
                }
                if (hitIndex >= 0)
                {
                    System.Int32 q = text.IndexOf(delimiters[hitIndex].ToString(), index);
                    System.String tmpStr = text.Substring(index, q - index);

                    output.Add(tmpStr);

                    index = q;

                    tmpStr = text.Substring(index, delimiters[hitIndex].ToString().Length);
                    output.Add(tmpStr);
                    index += delimiters[hitIndex].ToString().Length;
                }
                else
                {
                    output.Add(text.Substring(index));
                    break;
                }
            }
            return output;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // JDRichTextBox2
            // 
            this.ForeColor = System.Drawing.SystemColors.WindowText;

            this.ResumeLayout(false);
        }
    }
}
