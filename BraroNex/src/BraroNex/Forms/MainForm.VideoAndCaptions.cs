/*
 * Handles parts of the main form: resetting, saving and choosing the video caption settings;
 * routing spoken text to the voice engine; validating the speed value; guarding a tab switch away
 * from unsaved note edits; and checking caption markup built from <SCaption0>/<SCaption1> tags.
 * Edits to video settings go into the in-memory cvs_setting object and reach storage through
 * SettingSave on the save button. Voice handlers write into voice_setting and then push the same
 * value into vc, so both stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Security.Permissions;

using BraroNex.Functions;
using BraroNex.VoiceClasses;
using BraroNex.Settings;


namespace BraroNex.Forms
{
    public partial class MainForm : Form
    {
        #region 動画生成設定

        /// <summary>
        /// 標準設定ボタン
        /// </summary>
        private void buttonCVS_DefaultVideo_Click(object sender, EventArgs e)
        {
            // 入力欄を初期値に戻す。
            this.maskedTextBox_resolution.Text = "360";
            this.maskedTextBox_frames.Text = "5";
            this.checkBoxCVS_Caption.Checked = true;
            this.checkBoxCVS_SplitLine.Checked = true;
            this.pictureBoxCVS_BackColor.BackColor = Color.Black;
            this.textBoxCVS_FontName.Text = (new Font("MS UI Gothic", 12)).Name.ToString();
            // A Font built from only a name and size has Regular style, so this chain ends in the
            // "標準" branch; it mirrors the style-text logic of the font dialog handler.
            if (new Font("MS UI Gothic", 12).Style == (FontStyle.Bold | FontStyle.Italic))
            {
                this.textBoxCVS_FontStyle.Text = "太字 斜体";
            }
            else if ((new Font("MS UI Gothic", 12).Style & FontStyle.Bold) == FontStyle.Bold)
            {
                this.textBoxCVS_FontStyle.Text = "太字";
            }
            else if ((new Font("MS UI Gothic", 12).Style & FontStyle.Italic) == FontStyle.Italic)
            {
                this.textBoxCVS_FontStyle.Text = "斜体";
            }
            else
            {
                this.textBoxCVS_FontStyle.Text = "標準";
            }
            this.textBoxCVS_FontSize.Text = (new Font("MS UI Gothic", 12)).Size.ToString();
            this.pictureBoxCVS_FontColor.BackColor = Color.White;

            // 設定情報も同時に変更
            int i_val;
            // Values are read back from the text boxes so the settings object mirrors the UI; if a
            // parse fails, the previous setting is kept.
            if (int.TryParse(this.maskedTextBox_resolution.Text.ToString(), out i_val))
            {
                cvs_setting.cvs_resolution = i_val;
            }
            if (int.TryParse(this.maskedTextBox_frames.Text.ToString(), out i_val))
            {
                cvs_setting.cvs_frames = i_val;
            }
            cvs_setting.cvs_view_caption = this.checkBoxCVS_Caption.Checked;
            cvs_setting.cvs_caption_SplitLine = this.checkBoxCVS_Caption.Checked;
            cvs_setting.cvs_BackColor = this.pictureBoxCVS_BackColor.BackColor;
            // A fresh default font object is stored rather than one rebuilt from the font text
            // boxes.
            cvs_setting.cvs_caption_font = new Font("MS UI Gothic", 12);
            cvs_setting.cvs_FontColor = this.pictureBoxCVS_FontColor.BackColor;
        }

        /// <summary>
        /// 設定保存ボタン
        /// </summary>
        private void buttonCVS_SaveVideo_Click(object sender, EventArgs e)
        {
            // Persists whatever cvs_setting currently holds, so edits must already be pushed into
            // it by the other handlers.
            this.cvs_setting.SettingSave();
        }


        /// <summary>
        /// フォント設定ボタン
        /// </summary>
        private void buttonCVS_FontSetting_Click(object sender, EventArgs e)
        {
            using (FontDialog f_dialog = new FontDialog())
            {
                // Hides the effects options (underline, strikeout, colour) in the dialog, leaving
                // only family, style and size.
                f_dialog.ShowEffects = false;
                // Preselects the current caption font so cancelling or re-confirming keeps the
                // same choice.
                f_dialog.Font = cvs_setting.cvs_caption_font;
                DialogResult dr = f_dialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // フォントサイズが8～36でなければエラー
                    double d_font;
                    // The float size is converted to double via text; bounds are inclusive, so 36
                    // is accepted and 7.5 or 40 is rejected. If the parse failed, the range check
                    // would be skipped and the font accepted.
                    if (double.TryParse(f_dialog.Font.Size.ToString(), out d_font))
                    {
                        if (d_font < 8 || d_font > 36)
                        {
                            MessageBox.Show(this, "フォントサイズは8～36まで選択してください", "設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returning here leaves both cvs_setting and the font text boxes
                            // unchanged.
                            return;
                        }
                    }

                    // フォントの設定を保存する
                    cvs_setting.cvs_caption_font = f_dialog.Font;
                    this.textBoxCVS_FontName.Text = f_dialog.Font.Name.ToString();
                    // The first test needs exactly Bold|Italic; any other style containing Bold
                    // falls to "太字". For example, Italic alone gives "斜体".
                    if (f_dialog.Font.Style == (FontStyle.Bold | FontStyle.Italic))
                    {
                        this.textBoxCVS_FontStyle.Text = "太字 斜体";
                    }
                    else if ((f_dialog.Font.Style & FontStyle.Bold) == FontStyle.Bold)
                    {
                        this.textBoxCVS_FontStyle.Text = "太字";
                    }
                    else if ((f_dialog.Font.Style & FontStyle.Italic) == FontStyle.Italic)
                    {
                        this.textBoxCVS_FontStyle.Text = "斜体";
                    }
                    else
                    {
                        this.textBoxCVS_FontStyle.Text = "標準";
                    }
                    // Fractional sizes show as written, for example 10.5 becomes "10.5".
                    this.textBoxCVS_FontSize.Text = f_dialog.Font.Size.ToString();
                }
            }
        }

        #endregion

        /// <summary>
        /// デスクトップ読み上げ領域
        /// ユーザー発声モード時に音声出力を行う。
        /// </summary>
        public void SAPIVoiceOutput(string text, string language)
        {
            // Mode 1 is the default; mode 2 is used when MSSPControl reports the language as an
            // MSSP voice.
            int voice_mode = 1;
            if (MSSPControl.IsVoiceMSSP(language))
            {
                voice_mode = 2;
            }
            this.voice_setting.so_spvoice = language;
            // The voice name must be set before Output so that the text is spoken with the newly
            // chosen voice.
            this.vc.SetSAPIVoiceName(voice_setting.so_spvoice);
            this.vc.Output(text, voice_mode);
        }

        #region 読み上げ設定
        /// <summary>
        /// 倍速モード入力確認
        /// </summary>
        private void maskedTextBoxVS_fast_TypeValidationCompleted(
                object sender, TypeValidationEventArgs e)
        {
            // Cancel keeps focus in the field, but execution continues into the range check below.
            if (!e.IsValidInput)
            {
                // Prompt for the error to be corrected or canceled.
                MessageBox.Show("数値を入力してください");
                // Return the cursor to the control with invalid input.
                e.Cancel = true;
            }

            double d_fast;
            if (double.TryParse(this.maskedTextBoxVS_fast.Text.ToString(), out d_fast))
            {
                // Inclusive range: 0.1 and 3.0 pass, 3.5 or 0.05 show the message and cancel.
                if (d_fast < 0.1 || d_fast > 3.0)
                {
                    MessageBox.Show("倍速モードの値はは0.1～3.0の値を入力してください。");
                    e.Cancel = true;
                }
            }
            //倍速プレイ値確定（正しくない値は確定しない）
            if (!e.Cancel)
            {
                // Applied only when neither check cancelled, storing the value in the settings and
                // then handing it to the voice controller.
                voice_setting.so_fast = d_fast;
                vc.SetVoiceFastMode(voice_setting.so_fast);
            }

        }

        #endregion

        private void tabControlMain_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            #region ノート編集タブ離脱時に編集内容を破棄しても良いかを判断する。
            // Only leaving the note-editing tab is guarded; an enabled save button is used as the
            // sign of unsaved edits.
            if (e.TabPage == tabPageContents_new)
            {
                if (this.buttonSave.Enabled == true)
                {
                    DialogResult dr_tabselect = MessageBox.Show(SystemMessage.INFO_CANNOT_SAVE_TXT,
                        "ノート編集の保存確認",
                        MessageBoxButtons.YesNoCancel);
                    switch (dr_tabselect)
                    {
                        case DialogResult.Yes:       // Yesボタン
                            // On Yes the tab change goes ahead only if saving succeeds; a failed
                            // save keeps the user on the tab.
                            if (!this.saveNoteText())
                            {
                                e.Cancel = true;    // TabPageの変更を中止する
                            }
                            break;
                        case DialogResult.Cancel:    // Cancel
                            e.Cancel = true;
                            break;
                        // No, or any other result, lets the switch proceed and the edits are left
                        // unsaved.
                        default:                     // Noボタン
                            break;
                    }
                }
            }
            #endregion
        }

        #region キャプション形式関係処理
        /// <summary>
        /// <para>字幕編集のSCaptionの個数チェック処理</para>
        /// <para>SCaption0>と<SCaption1>仕様チェック</para>
        /// <para>異常形式の判別可能　falseで異常テキスト検知</para>
        /// </summary>
        public bool CheckSCaption(string text)
        {
            Match m_scapt0, m_scapt1;

            // Each pass removes the span from the first <SCaption0> through the first <SCaption1>.
            // The loop ends with true once neither tag remains. It returns false if a closing tag
            // comes before an opening tag, or if only one of the two kinds is left.
            do
            {
                m_scapt0 = Regex.Match(text, @"<SCaption0>");
                m_scapt1 = Regex.Match(text, @"<SCaption1>");

                // <SCaption0>と<SCaption1>のindex位置
                //変数        index位置
                //text        aa<SCaption0>bb<SCaption1>cc
                //m_scapt0    01         <SCaption0>
                //m_scapt1    最大値
                //変数        index位置
                //text        aa<SCaption0>bb<SCaption1>cc<SCaptin0>dd<SCaption1>ee
                //m_scapt0    01         <SCaption0>
                //m_scapt1    01        	 <SCaption0>bb<SCaption1>
                //変数        index位置
                //text        aa<SCaption0>bb<SCaption1>cc<SCaptin0>dd<SCaption1>ee
                //m_scapt0    01                           <SCaption0>
                //m_scapt1    01                                     <SCaption0>dd<SCaption1>
                //変数        index位置
                //text        aa<SCaption0>bb<SCaption1>cc<SCaptin0>dd<SCaption1>ee<SCaption1>ff
                //m_scapt0    01                           <SCaption0>
                //m_scapt1    01                                     <SCaption0>dd<SCaption1>
                if (m_scapt0.Success && m_scapt1.Success)
                {
                    // Nested tags fail. For example,
                    // "<SCaption0><SCaption0>x<SCaption1><SCaption1>" loses its first span and
                    // leaves a lone <SCaption1>, which returns false.
                    if (m_scapt0.Index < m_scapt1.Index)
                    {
                        int ct = m_scapt0.Index;
                        // Example: in "aa<SCaption0>bb<SCaption1>cc" the opening tag is at 2, and
                        // the closing tag is at 15 with length 11, so cm is 26; Remove(2, 24)
                        // leaves "aacc".
                        int cm = m_scapt1.Index + m_scapt1.Length;
                        text = text.Remove(ct, cm - ct);
                    }
                    else
                    {
                        return false;
                    }
                }
                else if ((m_scapt0.Success && !m_scapt1.Success) ||
                    (!m_scapt0.Success && m_scapt1.Success))
                {
                    return false;
                }
            } while (m_scapt0.Success && m_scapt1.Success);

            return true;
        }

        /// <summary>
        /// <para>字幕編集の改行とSplitLine判定処理</para>
        /// <para>SplitLineテキストに改行がされている場合に例外</para>
        /// </summary>
        public bool CheckSplitLine(string text)
        {
            Match m_tag, m_tag2;

            // Trailing whitespace is trimmed so that a final newline at the end of the whole text
            // does not count as a break inside a caption.
            text = text.TrimEnd();

            do
            {
                m_tag = Regex.Match(text, @"<SCaption0>");
                if (m_tag.Success)
                {
                    int i_after = m_tag.Length + m_tag.Index;
                    // Everything up to and including the current <SCaption0> is dropped, so text
                    // before the first tag is never checked.
                    text = text.Remove(0, i_after);

                    // <SCaption0>Size=14|Height=100|FontName='Makina'|CBColor=#0000ff>
                    // <SCaption0>Size=14|Height=100|FontName='Makina'|CBColor=#0000ff>ポケモンセンターリーフグリーン徒歩移動させたーメモ<SCaption1>
                    m_tag2 = Regex.Match(text, @"<SCaption0>");
                    // The checked segment runs to the next <SCaption0> or to the end of the text.
                    // It therefore includes the closing tag and any text after it. For example,
                    // "<SCaption0>a<SCaption1>\nb<SCaption0>c<SCaption1>" gives "a<SCaption1>\nb"
                    // and returns false.
                    if (m_tag2.Success)
                    {
                        int i_next = m_tag2.Index;
                        string target = text.Substring(0, i_next).TrimEnd();
                        // Only '\n' is counted; comparing lengths before and after removing it
                        // detects at least one line feed.
                        if ((target.Length != target.Replace("\n", "").Length))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ((text.Length != text.Replace("\n", "").Length))
                        {
                            return false;
                        }
                    }
                }
            } while (m_tag.Success);

            return true;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
