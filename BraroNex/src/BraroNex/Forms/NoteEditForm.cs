/*
 * Separate window for editing the note of one slide and writing it back into the presentation
 * file. SaveNote reads mainForm, filename and lastWriteTime, so these public fields must be set
 * before a save. Any text change enables Save, and that enabled state also serves as the
 * unsaved-changes flag that FormClosing checks. SaveNote runs a chain of checks, any of which can
 * stop it. It then writes the note through PPTControl and copies it into the main form's note
 * list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;

using BraroNex.Settings;
using OXMLControl.PPT;

namespace BraroNex.Forms
{
    /// <summary>
    /// [ノート編集画面] クラス（選択中のスライドのノートを別画面で編集する）
    /// </summary>
    public partial class NoteEditForm : Form
    {
        /// <summary>
        /// Compared with the file's current write time to detect changes made elsewhere; refreshed
        /// after each save.
        /// </summary>
        public DateTime lastWriteTime;  // 編集開始時のファイルの更新日時
        public MainForm mainForm;
        public string filename;         // 編集中のファイル

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NoteEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// [ノート変更] メソッド
        /// </summary>
        private void richTextBoxNote_TextChanged(object sender, EventArgs e)
        {
            // Also fires when code assigns the text, so code that sets the text must disable Save
            // afterwards.
            buttonSave.Enabled = true;
        }

        /// <summary>
        /// [保存ボタンクリック] メソッド
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveNote();
        }

        /// <summary>
        /// [閉じるボタンクリック] メソッド
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// [画面を閉じる] メソッド（未保存の場合は保存を確認する）
        /// </summary>
        private void NoteEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing unsaved, so the window closes without a prompt.
            if (!buttonSave.Enabled)
            {
                return;
            }

            // Yes closes only if the save succeeds; No closes and drops the edits; Cancel keeps
            // the window open.
            switch (MessageBox.Show(SystemMessage.INFO_CANNOT_SAVE_TXT, "ノート編集の保存確認", MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    e.Cancel = !SaveNote();
                    break;

                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// [ノート保存] メソッド（メイン画面のノート保存と同じ確認をしてファイルへ書き込む）
        /// </summary>
        private bool SaveNote()
        {
            // Saving is refused while the main form's video flag is set.
            if (mainForm.bCreateVideoFlag)
            {
                MessageBox.Show("動画作成中です。");
                return false;
            }

            // 編集中に他で更新されていれば上書きを確認
            if (File.GetLastWriteTime(filename) != lastWriteTime)
            {
                // No stops the save and leaves the edits in place.
                if (MessageBox.Show("ファイルが更新されています。上書きしますか？", "更新確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            // slidePos is 1-based, as the index slidePos - 1 and the test i + 1 == slidePos show.
            int slidePos = mainForm.slidePos;
            string note = richTextBoxNote.Text;

            // A failed caption check only warns; the save continues.
            if (!mainForm.CheckSCaption(note))
            {
                MessageBox.Show(slidePos + SystemMessage.INFO_SCAPTION_CHECK_COUNT);
            }

            // アニメーション数とSAnimeタグ数の確認
            mainForm.ppt.Open(filename, MsoTriState.msoFalse);
            // Collects 1-based numbers of the slides where the check reports a mismatch.
            string mismatchSlides = "";
            for (int i = 0; i < mainForm.slideCount; i++)
            {
                // For the slide being edited, the unsaved editor text is checked; the other slides
                // use the main form's stored notes. The presentation's Slides collection is
                // indexed from 1.
                string text = (i + 1 == slidePos) ? note : mainForm.slideNoteList[i].ToString();
                if (mainForm.CheckSAnimeCount(text, i, mainForm.ppt.presentation.Slides[i + 1].TimeLine.MainSequence.Count))
                {
                    // E.g. mismatches at i=1 and i=4 give "2,5".
                    mismatchSlides = (mismatchSlides == "") ? (i + 1).ToString() : mismatchSlides + "," + (i + 1);
                }
            }
            // The presentation is closed before PPTControl opens the same file for writing.
            mainForm.ppt.Close();

            if (mismatchSlides != "")
            {
                if (MessageBox.Show(mismatchSlides + SystemMessage.INFO_SANIME_CHECK_COUNT + "操作を続けますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            // Yes continues; No reverts to the stored note and clears the unsaved state; Cancel
            // stops and keeps the edits.
            if (!mainForm.CheckSplitLine(note))
            {
                switch (MessageBox.Show(SystemMessage.INFO_CANNOT_CHECK_SPLITLINE, "ノート編集の保存確認", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.No:
                        richTextBoxNote.Text = mainForm.slideNoteList[slidePos - 1].ToString();
                        // Must follow the text assignment, since that assignment raises
                        // TextChanged and enables Save again.
                        buttonSave.Enabled = false;
                        return false;

                    case DialogResult.Cancel:
                        return false;
                }
            }

            // The using block disposes the package on both the early returns and success.
            using (PPTControl pc = new PPTControl(filename))
            {
                if (!pc.OpenPackage())
                {
                    MessageBox.Show(SystemMessage.ERR_CANNOT_OPEN_OPENXML_FILE, "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                if (!pc.WriteNoteText(slidePos, note))
                {
                    MessageBox.Show("保存に失敗しました");
                    return false;
                }
            }

            // メイン画面のノートにも反映する
            mainForm.slideNoteList[slidePos - 1] = note;
            // Shows the edited note in the main form for the same slide.
            mainForm.ChangeSlidePositionInvoke(slidePos);

            // The new write time is taken after writing, so a later save does not mistake this
            // save for a change made elsewhere.
            lastWriteTime = File.GetLastWriteTime(filename);
            buttonSave.Enabled = false;
            MessageBox.Show("保存しました");
            // true lets FormClosing go on closing after a Yes answer.
            return true;
        }
    }
}
