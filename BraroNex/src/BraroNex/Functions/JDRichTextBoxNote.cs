/*
 * Extends the tag-colouring box so that a caret landing on a blue character inside a < ... > run
 * selects the whole run as one tag. The SelectionChanged handler unhooks itself while it reads and
 * sets the selection, so its own changes do not retrigger it, and it records the tag's bounds and
 * a selected flag. KeyDown then uses them: with a tag selected, Left and Right put the caret just
 * after its < or at its > and collapse the selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BraroNex.Functions
{
    public class JDRichTextBoxNote : JDRichTextBox2
    {
        private bool tagSelected = false;
        /// <summary>
        /// Offsets of the tag's &lt; and &gt; in Text; only meaningful while tagSelected is true.
        /// </summary>
        private int tagStartIndex = -1;
        private int tagEndIndex = -1;

        public JDRichTextBoxNote()
        {
            this.SelectionChanged += new System.EventHandler(this.JDRichTextBoxNote_SelectionChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JDRichTextBoxNote_KeyDown);
        }

        private void JDRichTextBoxNote_KeyDown(object sender, KeyEventArgs e)
        {
            if (tagSelected)
            {
                //タグが選択されているとき
                //矢印キーを左右にだけ処理
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    if (e.KeyCode == Keys.Left)
                    {
                        // For a tag at offset 0 the caret is not moved, but the selection is still
                        // collapsed below.
                        if (tagStartIndex == 0)
                        {
                        }
                        else
                        {
                            this.SelectionStart = tagStartIndex + 1;
                        }
                    }
                    else if (e.KeyCode == Keys.Right)
                    {
                        this.SelectionStart = tagEndIndex;
                    }
                    this.SelectionLength = 0;
                }
                //矢印キー以外は無視
            }
            //タグが選択されていないときは何もしない
        }

        //文字位置が変わったとき
        private void JDRichTextBoxNote_SelectionChanged(object sender, EventArgs e)
        {

            if (Text.Length == 0)
                return;

            //イベントを外して無限ループを防ぐ
            this.SelectionChanged -= new System.EventHandler(this.JDRichTextBoxNote_SelectionChanged);
            this.SuspendLayout();
            //　> (以下どうぞ)
            //　v
            //[<空夢＆ブギーポップ>]※「[」の位置にカーソル

            bool tempFlag = false;

            //検索処理
            if (this.SelectionLength == 0)
            {
                // Selecting one character for a moment is how the colour and character at the
                // caret are read; the unhooked handler ignores these changes.
                this.SelectionLength = 1;
                Color tmpColor = this.SelectionColor;//色を取得
                string tmpSelection = this.SelectedText;//文字を取得
                this.SelectionLength = 0;

                // A caret on < itself or on text whose colour is not Color.Blue leaves tempFlag
                // false, clearing tagSelected.
                if (tmpColor == Color.Blue && tmpSelection != "<")
                {
                    //青色で「<」でないときは「<」の検索処理
                    int i1 = this.SelectionStart;
                    // Scans back for < and forward for >: in ab<cd>e with the caret at 4, i1 stops
                    // at 2 and i2 at 5, selecting <cd>; if either scan leaves the text the handler
                    // returns early with tagSelected unchanged.
                    while (i1 < TextLength && this.Text[i1] != '<')
                    {
                        --i1;
                        //見つからなかったら失敗
                        if (i1 < 0)
                        {
                            this.ResumeLayout();
                            this.SelectionChanged += new System.EventHandler(this.JDRichTextBoxNote_SelectionChanged);
                            return;
                        }
                    }

                    int i2 = this.SelectionStart;
                    while (i2 < TextLength && this.Text[i2] != '>')
                    {
                        ++i2;
                        //見つからなかったら失敗
                        if (i2 >= this.Text.Length)
                        {
                            this.ResumeLayout();
                            this.SelectionChanged += new System.EventHandler(this.JDRichTextBoxNote_SelectionChanged);
                            return;
                        }
                    }

                    //見つかった処理
                    this.SelectionStart = i1;
                    this.SelectionLength = i2 - i1 + 1;

                    tempFlag = true;

                    tagStartIndex = i1;
                    tagEndIndex = i2;
                }

            }
            tagSelected = tempFlag;

            this.ResumeLayout();
            this.SelectionChanged += new System.EventHandler(this.JDRichTextBoxNote_SelectionChanged);
        }
    }
}
