/*
 * Implements the main form's handlers for playback, note editing, settings and export. Playback
 * and export both open the selected presentation, compare each slide's animation count with its
 * note text, and let the user stop when they differ. Playback then fills ssp with one file or with
 * every active play-list row and starts the slide show. Export splits the notes on nested tags,
 * records each spoken piece to a numbered audio file in a temporary folder, and embeds those files
 * with their timing before saving. Many handlers only copy a control's value into sss_setting or
 * voice_setting. bCreateVideoFlag is checked before the presentation is opened for the show, for
 * embedding or from the application menu.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using Microsoft.Office.Core;

using BraroNex.Settings;
using BraroNex.VoiceClasses;
using NarratorInterface;

namespace BraroNex.Forms
{
    /// <summary>
    /// メインフォームのクラス
    /// </summary>
    public partial class MainForm : Form
    {

        /// <summary>
        /// 「再生」ボタンメインクリック時の処理
        /// </summary>
        private void buttonPlay_Click_Main(int iSlidePos)
        {
            // Nothing happens without a selected row; the multi-file branch below also reads
            // SelectedRows[0].
            if (dataGridViewPlayList.SelectedRows.Count == 0)
                return;

            //ﾃｽﾄ再生中なら停止させる。
            StopTestVoice();
            UpdateVoiceSetting();

            //ノート編集の保存確認
            if (buttonSave.Enabled)
            {
                // An enabled save button is taken as unsaved note edits. Cancel abandons playback,
                // No plays with the edits unsaved, and Yes saves first and abandons playback if
                // saveNoteText returns false.
                DialogResult result = MessageBox.Show(SystemMessage.INFO_CANNOT_SAVE_TXT,
                                                              "ノート編集の保存確認",
                                                              MessageBoxButtons.YesNoCancel);

                switch (result)
                {
                    case DialogResult.Cancel:
                        return;

                    case DialogResult.No:
                        break;

                    case DialogResult.Yes:
                        if (!saveNoteText())
                            return;
                        break;
                }
            }


            if ((getThumb != null) && getThumb.IsRunning())
            {
                // A running thumbnail job is stopped before the presentation is opened below.
                // Application.DoEvents keeps messages flowing during the wait, and
                // ThumbnailAction(2) runs afterwards even if the job is still running when the
                // limit is reached.
                getThumb.Stop();
                // 5秒(50 x 100ms)を限度として終了を待つ
                for (int n = 0; getThumb.IsRunning() && n < 50; n++)
                {
                    Thread.Sleep(100);      // 気持ち的にウェイトを入れる
                    Application.DoEvents();
                }

                ThumbnailAction(2);
            }

            // The file is opened here only to read animation counts, and it is closed again
            // whichever answer the user gives to the check.
            ppt.Open(fileInfo.filename, MsoTriState.msoFalse);

            string mismatchSlides = "";
            int animCount = 0;
            string slidetext = "";

            for (int k = 0; k < slideCount; k++)
            {
                // Slides is indexed from 1 in the PowerPoint object model while slideNoteList is
                // indexed from 0, hence k + 1 against k; both need at least slideCount entries.
                animCount = ppt.presentation.Slides[k + 1].TimeLine.MainSequence.Count;
                slidetext = slideNoteList[k].ToString();

                // A true result from CheckSAnimeCount marks a slide. The 1-based numbers are
                // joined with commas, so mismatches on slides 2 and 5 give "2,5", which then
                // starts the message below.
                if (CheckSAnimeCount(slidetext, k, animCount))
                {
                    if (mismatchSlides == "")
                        mismatchSlides = (k + 1).ToString();
                    else
                        mismatchSlides = mismatchSlides + "," + (k + 1).ToString();
                }

            }

            if (mismatchSlides != "")
            {
                // No closes the presentation and abandons playback; Yes goes on with the
                // mismatches in place.
                if (MessageBox.Show(mismatchSlides + SystemMessage.INFO_SANIME_CHECK_COUNT + "操作を続けますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                      DialogResult.No)
                {
                    ppt.Close();
                    return;
                }
            }

            ppt.Close();

            // vc.captionPosition is reset to 0 for both play modes before any show starts.
            vc.captionPosition = 0;

            //指定ファイル再生（単独）
            if (playMode == Defines.PlayMode.Slide)
            {
                // Single-file mode plays only fileInfo, so the list holds one entry and the
                // position is 0.
                ssp.mode = Defines.PlayMode.Slide;
                ssp.playPosition = 0;
                ssp.playList = new ArrayList();
                ssp.playList.Add(fileInfo);

                // A presentation that is already visible must be closed first; a false return from
                // CloseActivePresentation abandons playback.
                if (ppt.GetVisible() == MsoTriState.msoTrue)
                {
                    if (!ppt.CloseActivePresentation())
                        return;
                }

                if (bCreateVideoFlag)
                {
                    MessageBox.Show("動画作成中です。");
                    return;
                }

                ppt.Open(fileInfo.filename, MsoTriState.msoFalse);
                // iSlidePos is passed through unchanged; buttonPlayFirst_Click passes 1.
                ppt.SlideShowStart(iSlidePos);
                return;
            }

            //指定ファイル以降再生（複数）
            ssp.mode = Defines.PlayMode.All;

            int currentRow = 0;
            if (dataGridViewPlayList.SelectedRows.Count > 0)
                currentRow = dataGridViewPlayList.SelectedRows[0].Index;

            ssp.playList = new ArrayList();
            int playPos = 0;
            int playcnt = 0;
            // Only rows whose ColumnActive cell reads "true", ignoring case, enter the play list,
            // and playPos maps the selected grid row to its index in that list. With rows 0 to 3,
            // where 0, 2 and 3 are active, selecting row 2 gives playcnt 2 and playPos 1.
            // Selecting inactive row 1 gives playcnt 1 and playPos 0, the nearest active row
            // before it. If no active row comes before the selection, playPos stays 0, the first
            // active row.
            foreach (DataGridViewRow row in dataGridViewPlayList.Rows)
            {
                if (row.Cells["ColumnActive"].Value.ToString().ToLower() == "true")
                {
                    SelectedFileInformation fi = new SelectedFileInformation();
                    DataGridViewRow targetRow = row;
                    // Each row gets its own SelectedFileInformation, so the list entries never
                    // share one object.
                    RowToFileInfo(ref targetRow, ref fi);

                    ssp.playList.Add(fi);
                    playcnt++;
                }
                if (currentRow == row.Index)
                {
                    if (playcnt == 0)
                        playPos = 0;
                    else
                        playPos = playcnt - 1;
                }
            }
            // With no active rows there is nothing to play, and no show is started.
            if (ssp.playList.Count == 0)
                return;

            ssp.playPosition = playPos;

            if (ppt.GetVisible() == MsoTriState.msoTrue)
            {
                if (!ppt.CloseActivePresentation())
                    return;
            }

            // Unlike the single-file branch, the file opened for the show is the list entry at
            // playPos, which can differ from fileInfo.
            SelectedFileInformation playFileInfo = (SelectedFileInformation)ssp.playList[playPos];

            if (bCreateVideoFlag)
            {
                MessageBox.Show("動画作成中です。");
                return;
            }

            ppt.Open(playFileInfo.filename, MsoTriState.msoFalse);
            ppt.SlideShowStart(iSlidePos);
        }

        /// <summary>
        /// 「ノート編集」ボタンクリック時の処理
        /// </summary>
        private void buttonSM_NoteEdit_Click(object sender, EventArgs e)
        {
            if (dataGridViewPlayList.SelectedRows.Count == 0)
                return;

            //ﾃｽﾄ再生中なら停止させる。
            StopTestVoice();
            // The note form is disposed at the end of the using block. The file's write time is
            // compared before the form is shown and read again after it closes.
            using (NoteEditForm noteForm = new NoteEditForm())
            {
                // Errors while reading the write time are swallowed. The editor then opens anyway,
                // with noteForm.lastWriteTime not set here.
                try
                {
                    // 編集中にファイルが更新されていればリロード提案
                    DateTime fileTime = File.GetLastWriteTime(fileInfo.filename);

                    // A difference means the file changed since lastWriteTime was taken. Yes
                    // reloads the file and passes lastWriteTime on. No keeps the shown notes but
                    // passes the file's new time, so the editor treats the file as current. Cancel
                    // returns without opening the editor.
                    if (lastWriteTime != fileTime)
                    {
                        DialogResult result = MessageBox.Show("ファイルが更新されています。最新の情報を読み込みますか？", "更新確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            FileListSelectedIndexChange(0); //0:ファイルのみ、１：サムネイル含む全て読み込み
                            noteForm.lastWriteTime = lastWriteTime;
                        }
                        else if (result == DialogResult.No)
                        {
                            noteForm.lastWriteTime = fileTime;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        noteForm.lastWriteTime = lastWriteTime;
                    }
                }
                catch (Exception)
                {
                }

                noteForm.StartPosition = FormStartPosition.CenterParent;
                noteForm.mainForm = this;
                noteForm.filename = fileInfo.filename;
                // The editor starts from the slide label and note text shown on the main form,
                // with its save button disabled.
                noteForm.labelSlideNumber.Text = labelSlideNumber.Text;
                noteForm.richTextBoxNote.Text = richTextBoxSM_Note.Text;
                noteForm.buttonSave.Enabled = false;
                noteForm.ShowDialog();

                try
                {
                    // Reading the time again after the dialog closes takes any write made while
                    // the editor was open as the baseline for the next comparison.
                    lastWriteTime = File.GetLastWriteTime(fileInfo.filename);
                }
                catch (Exception)
                {
                }

            }
        }



        /// <summary>
        /// 「アプリケーション起動」メニュークリック時の処理
        /// </summary>
        private void ToolStripMenuItem_OpenPPT_Click(object sender, EventArgs e)
        {
            if (dataGridViewPlayList.SelectedRows.Count == 0)
                return;

            // The file name comes from the selected row's ColumnFilename cell, not from fileInfo.
            // This is the only Open call here that passes msoTrue.
            string WorkFileName = dataGridViewPlayList.SelectedRows[0].Cells["ColumnFilename"].Value.ToString();
            if (bCreateVideoFlag)
            {
                MessageBox.Show("動画作成中です。");
                return;
            }
            //ファイルを開く
            ppt.Open(WorkFileName, MsoTriState.msoTrue);
        }

        /// <summary>
        /// 「再読込」メニュークリック時の処理
        /// </summary>
        private void ToolStripMenuItem_Reload_Click(object sender, EventArgs e)
        {
            // Performs the same file-only reload as a Yes answer to the note editor's update
            // prompt.
            FileListSelectedIndexChange(0);
        }

        /// <summary>
        /// 「読み終わり後のウェイト」メニュークリック時の処理
        /// </summary>
        private void ToolStripMenuItem_WaitAfterFinishReading_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// メインツールの切り替えイベント
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            //全般設定画面へ移動したら、値を再更新する内容
            if (tabControlMain.SelectedTab.Name == "tabPageVoiceSettings")
            {
                // Each text box is refreshed from its track bar every time this tab is selected,
                // so on entry they show the current bar positions.
                textBoxVS_Speed.Text = trackBarVS_Speed.Value.ToString();
                textBoxVS_Pitch.Text = trackBarVS_Pitch.Value.ToString();
                textBoxVS_Intonation.Text = trackBarVS_Intonation.Value.ToString();
                textBoxVS_Volume.Text = trackBarVS_Volume.Value.ToString();
                textBoxVS_SAPISpeed.Text = trackBarVS_SAPISpeed.Value.ToString();
                textBoxVS_SAPIVolume.Text = trackBarVS_SAPIVolume.Value.ToString();
            }
        }

        /// <summary>
        /// プレビュー画像の取得ボタンクリック
        /// </summary>
        private void buttonGetPreviewImage_Click(object sender, EventArgs e)
        {
            FileListSelectedIndexChange(1); //0:ファイルのみ、１：サムネイル含む全て読み込み
        }

        /// <summary>
        /// プレビュー画像の取得の中止ボタンクリック
        /// </summary>
        private void buttonStopPreviewImage_Click(object sender, EventArgs e)
        {
            // ThumbnailAction(2) runs even when getThumb is null. buttonPlay_Click_Main makes the
            // same call after stopping thumbnails.
            if (getThumb != null)
                getThumb.Stop();
            ThumbnailAction(2);
        }

        /// <summary>
        /// 無ノートページの再生時間（分）のナンバーアップダウンの値が変えられた際のイベント
        /// </summary>
        private void numericUpDownSS_ViewMin_ValueChanged(object sender, EventArgs e)
        {
            // With the seconds value below, this forms the advance time that CreatePPSX gives
            // slides without recorded audio.
            sss_setting.sss_view_min_when_note_is_null = (int)numericUpDownSS_ViewMin.Value;
        }

        /// <summary>
        /// 無ノートページの再生時間（秒）のナンバーアップダウンの値が変えられた際のイベント
        /// </summary>
        private void numericUpDownSS_ViewSec_ValueChanged(object sender, EventArgs e)
        {
            // CreatePPSX adds this to the minutes times 60 and to fileInfo.waitsec for slides with
            // no audio.
            sss_setting.sss_view_sec_when_note_is_null = (int)numericUpDownSS_ViewSec.Value;
        }

        /// <summary>
        /// 「ミニコントローラの表示」チェックボックスにチェックが入れられた際のイベント
        /// </summary>
        private void checkBoxSS_MiniControl_CheckedChanged(object sender, EventArgs e)
        {
            sss_setting.sss_view_minicontrol = checkBoxSS_MiniControl.Checked;
        }

        /// <summary>
        /// 「字幕の表示」チェックボックスにチェックが入れられた際のイベント
        /// </summary>
        private void checkBoxSS_Caption_CheckedChanged(object sender, EventArgs e)
        {
            sss_setting.sss_view_caption = checkBoxSS_Caption.Checked;
        }

        /// <summary>
        /// 「ノートの属性指定の実行」チェックボックスにチェックが入れられた際のイベント
        /// </summary>
        private void checkBoxSS_ViewTag_CheckedChanged(object sender, EventArgs e)
        {
            sss_setting.sss_view_tag = checkBoxSS_ViewTag.Checked;
        }

        /// <summary>
        /// キーの認証
        /// </summary>
        private void timerRockey2_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// スライドタイミングラジオボタンチェック変更イベント
        /// </summary>
        private void radioButtonAuto_CheckedChanged(object sender, EventArgs e)
        {
            // buttonPlayFirst_Click forces this setting to true before playing, whatever the radio
            // button shows.
            sss_setting.sss_auto_presentation = radioButtonAuto.Checked;
        }

        /// <summary>
        /// 「ループ再生」チェックボックスにチェックが入れられた際のイベント
        /// </summary>
        private void checkBoxLoop_CheckedChanged(object sender, EventArgs e)
        {
            // Without a selected row the save button is disabled first, so the unsaved-notes
            // prompt below is skipped.
            if (dataGridViewPlayList.SelectedRows.Count == 0)
                buttonSave.Enabled = false;

            //ノート編集の保存確認
            if (buttonSave.Enabled)
            {
                DialogResult result = MessageBox.Show(SystemMessage.INFO_CANNOT_SAVE_TXT,
                                                              "ノート編集の保存確認",
                                                              MessageBoxButtons.YesNoCancel);

                // Cancel and No both go on to store the loop state. Only a failed save on Yes
                // returns, which leaves sss_loop and the icon unchanged while the check box keeps
                // its new state.
                switch (result)
                {
                    case DialogResult.Cancel:
                        break;

                    case DialogResult.No:
                        break;

                    case DialogResult.Yes:
                        if (!saveNoteText())
                            return;

                        break;
                }
            }

            sss_setting.sss_loop = checkBoxLoop.Checked;

            if (checkBoxLoop.Checked)
                checkBoxLoop.Image = global::BraroNex.Properties.Resources.repeat_on;
            else
                checkBoxLoop.Image = global::BraroNex.Properties.Resources.repeat_off;
        }


        /// <summary>
        /// 「現在用意されていないため使用不可。このスライドのみ使用」チェックボックスにチェックが入れられた際のイベント
        /// </summary>
        private void checkBoxCurrentSlide_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 「リピート再生」チェックボックスにチェックが入れられた際のイベント
        /// </summary>
        private void checkBoxRepeat_CheckedChanged(object sender, EventArgs e)
        {
            sss_setting.sss_repeat = checkBoxRepeat.Checked;
        }

        /// <summary>
        /// 一括録音
        /// </summary>
        private void ToolStripMenuItem_RecAllNote_Click(object sender, EventArgs e)
        {
            RecAllNote();
        }

        /// <summary>
        /// 「字幕のフォント設定」ボタンクリック
        /// </summary>
        private void buttonSS_FontSetting_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current caption font, with effects hidden.
            using (FontDialog fd = new FontDialog())
            {
                fd.ShowEffects = false;
                fd.Font = sss_setting.sss_caption_font;

                if (fd.ShowDialog() == DialogResult.OK)
                {
                    sss_setting.sss_caption_font = fd.Font;

                    textBoxSS_FontName.Text = fd.Font.Name;

                    // The exact comparison with Bold | Italic must come first. Bold | Underline
                    // fails it and reaches the flag test, showing 太字, and a style with neither bit
                    // shows 標準.
                    if (fd.Font.Style == (FontStyle.Bold | FontStyle.Italic))
                        textBoxSS_FontStyle.Text = "太字 斜体";
                    else if ((fd.Font.Style & FontStyle.Bold) == FontStyle.Bold)
                        textBoxSS_FontStyle.Text = "太字";
                    else if ((fd.Font.Style & FontStyle.Italic) == FontStyle.Italic)
                        textBoxSS_FontStyle.Text = "斜体";
                    else
                        textBoxSS_FontStyle.Text = "標準";

                    // Font.Size is expressed in the font's own Unit.
                    textBoxSS_FontSize.Text = fd.Font.Size.ToString();
                }
            }
        }

        /// <summary>
        /// 「字幕の色」ボタンクリック
        /// </summary>
        private void pictureBoxSS_FontColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog cd = new ColorDialog())
            {
                if (cd.ShowDialog() == DialogResult.OK)
                {
                    // The picture box background serves as the preview of the chosen caption
                    // colour.
                    pictureBoxSS_FontColor.BackColor = cd.Color;
                    sss_setting.sss_caption_color = cd.Color;
                }
            }
        }

        /// <summary>
        /// 「テスト再生」ボタンクリック
        /// </summary>
        private void buttonVS_TestPlay_Click(object sender, EventArgs e)
        {
            // A playing voice is stopped first so the sample does not overlap it. The 0 passed to
            // vc.Output here differs from the 1 or 2 used by the SAPI test below.
            if (vc.IsPlaying())
                StopTestVoice();

            UpdateVoiceSetting();
            vc.Output(textBoxVS_DefaultVoiceSample.Text, 0);
        }

        /// <summary>
        /// 「SAPI テスト再生」ボタンクリック
        /// </summary>
        private void buttonVS_SAPIVoiceTestPlay_Click(object sender, EventArgs e)
        {
            if (vc.IsPlaying())
                StopTestVoice();

            // The stored so_spvoice tag chooses the second argument to vc.Output: 2 when
            // MSSPControl.IsVoiceMSSP accepts it, otherwise 1.
            string tagstring = voice_setting.so_spvoice;
            int sapi = 1;   // sapiかmsspか

            if (MSSPControl.IsVoiceMSSP(tagstring))
                sapi = 2;

            // vc.tagList is replaced with an empty TagList, and the rate and volume from
            // voice_setting are applied through vc.sapi, before vc.Output is called.
            vc.tagList = new TagList();
            vc.sapi.SetVoiceRate(voice_setting.so_sprate);
            vc.sapi.SetVoiceVolume(voice_setting.so_spvolume);
            vc.Output(textBoxVS_SAPIVoiceSample.Text, sapi);
        }

        /// <summary>
        /// ムービー作成メイン処理
        /// </summary>
        private void CreatePPSX(string password, int type)
        {
            // type 0 offers the PPSX filter and records WAV, and type 1 offers the WMV filter and
            // records WMA; password reaches only SaveAsPPSX. The steps are the animation check,
            // the temporary folder, the target name, recording every note, the size check,
            // embedding and saving.
            if (dataGridViewPlayList.SelectedRows.Count == 0)
                return;

            //アプリ起動
            ppt.Open(fileInfo.filename, MsoTriState.msoFalse);

            string mismatchSlides = "";
            int animCount = 0;
            string slidetext = "";

            for (int k = 0; k < slideCount; k++)
            {
                animCount = ppt.presentation.Slides[k + 1].TimeLine.MainSequence.Count;
                slidetext = slideNoteList[k].ToString();

                if (CheckSAnimeCount(slidetext, k, animCount))
                {
                    if (mismatchSlides == "")
                        mismatchSlides = (k + 1).ToString();
                    else
                        mismatchSlides = mismatchSlides + "," + (k + 1).ToString();
                }

            }

            // This is the same animation check as in buttonPlay_Click_Main, except that declining
            // also calls SetFormEnabled(true, this) before closing.
            if (mismatchSlides != "")
            {
                if (MessageBox.Show(mismatchSlides + SystemMessage.INFO_SANIME_CHECK_COUNT + "操作を続けますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                   DialogResult.No)
                {
                    SetFormEnabled(true, this);
                    ppt.Close();
                    return;
                }
            }

            ppt.Close();

            // The rec folder under AppDataPath receives every recording of this run, named by
            // slide and sequence. A false return from RecreateDirectory stops the export before
            // the save dialog appears.
            string workDir = Defines.Application.AppDataPath + @"\" + "rec";

            if (!BraroNex.Functions.Func.RecreateDirectory(workDir))
            {
                MessageBox.Show("音声保存用のテンポラリディレクトリの作成に失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string fname = "";
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // The suggested name is the source file name without its extension. Cancelling
                // returns with the presentation already closed.
                sfd.FileName = Path.GetFileNameWithoutExtension(fileInfo.filename);

                if(type == 1)
                {
                    sfd.Filter = Defines.Filter.WMV;
                }else
                {
                    sfd.Filter = Defines.Filter.PPSX;
                }

                //ダイアログを表示する
                if (sfd.ShowDialog() == DialogResult.OK)
                    fname = sfd.FileName;
                else
                    return;
            }

            if (bCreateVideoFlag)
            {
                MessageBox.Show("動画作成中です。");
                return;
            }

            //ファイルを開く
            ppt.Open(fileInfo.filename, MsoTriState.msoFalse);

            bool bProcessSuccess = false;
            bool bProcessCancel = false;

            // pcf is shown modeless, and the wait loops below pump messages so it stays
            // responsive. Hiding or closing it is how the user cancels.
            using (ProcessingForm pcf = new ProcessingForm())
            {
                pcf.mainForm = this;

                //プログレスバーフォームの設定
                pcf.Owner = this;
                pcf.parentPoint = new Point(this.Left, this.Top);
                pcf.mode = 2;
                pcf.Show();

                //メインフォームをロック
                SetFormEnabled(false, this);

                // pptactions[i] collects the strings for slide i: one per SAnime tag ("/" plus the
                // tag digit) and one per recording (path, text and current SAnime index joined by
                // '/'). EmbedSound later receives these lists.
                ArrayList[] pptactions = new ArrayList[slideCount];
                int[] pptactionCounts = new int[slideCount];

                //全てのノートを音声ファイルに変換
                for (int i = 0; i < slideCount; i++)
                {
                    //ファイル音声設定のセット
                    if (fileInfo.voicetype == 1)
                        voice_setting.so_sapi = true;
                    else
                        voice_setting.so_sapi = false;

                    // so_sapi is reset from fileInfo.voicetype at the start of each slide, so an
                    // SVChange switch in one slide's notes does not carry into the next.
                    UpdateVoiceSetting();
                    // The form's tagList is renewed for each slide and supplies the SVChange
                    // pattern used below, while the splits pass vc.tagList by reference.
                    tagList = new TagList();

                    string text = slideNoteList[i].ToString();

                    ArrayList ar_del = new ArrayList();
                    DelimiterStruct ds = new DelimiterStruct();
                    ds.type = 1;
                    ds.token = "SVChange";
                    ar_del.Add(ds);

                    // The note is split in three levels: on SVChange, then each part on SAnime,
                    // then each of those on SCaption. The loops below test whole pieces for tags
                    // such as <SAnime0> or <SCaption1>.
                    IList<string> lf = VoiceControl.SplitSeparatedValues(text,
                        ar_del,
                        false,
                        ref vc.tagList);

                    pptactions[i] = new ArrayList();
                    // wav_index starts at -1, so pieces recorded before the first SAnime tag carry
                    // -1. wav_cnt numbers the slide's recordings from 1.
                    int wav_index = -1;
                    int wav_cnt = 0;
                    int lfCnt = 0;
                    int notecount = 0;

                    string SCaptionForSAnimeTag = "";

                    foreach (string l in lf)
                    {
                        ar_del = new ArrayList();
                        ds = new DelimiterStruct();
                        ds.type = 1;
                        ds.token = "SAnime";
                        ar_del.Add(ds);
                        IList<string> lfPage = null;
                        // When captions are enabled in cvs_setting, cvs_caption_SplitLine is
                        // passed to the SAnime split; otherwise false is passed.
                        if (cvs_setting.cvs_view_caption)
                        {
                            lfPage = VoiceControl.SplitSeparatedValues(l,
                                ar_del,
                                cvs_setting.cvs_caption_SplitLine,
                                ref vc.tagList);
                        }
                        else
                        {
                            lfPage = VoiceControl.SplitSeparatedValues(l,
                                ar_del,
                                false,
                                ref vc.tagList);
                        }

                        int noteIndex = 0;

                        // This first pass only counts the SCaption pieces of the part to give the
                        // progress label a total. The count includes blank pieces and tag pieces
                        // that the second pass skips.
                        foreach (string lr in lfPage)
                        {
                            ar_del = new ArrayList();
                            ds = new DelimiterStruct();
                            ds.type = 1;
                            ds.token = "SCaption";
                            ar_del.Add(ds);

                            IList<string> lfCaptionPageCount = VoiceControl.SplitSeparatedValues(lr,
                                                                     ar_del,
                                                                     false,
                                                                     ref vc.tagList);

                            foreach (string eLines in lfCaptionPageCount)
                            {
                                notecount++;
                            }
                        }

                        foreach (string lr in lfPage)
                        {

                            //字幕記述部分のパース
                            bool CaptionFlag = CheckSCaption(lr); //字幕記述部分のフラグ

                            ar_del = new ArrayList();
                            ds = new DelimiterStruct();
                            ds.type = 1;
                            ds.token = "SCaption";
                            ar_del.Add(ds);

                            IList<string> lfCaptionPage = VoiceControl.SplitSeparatedValues(lr,
                                ar_del,
                                false,
                                ref vc.tagList);
                            bool SCaptionEndflag = false;   //本文か字幕内部か

                            foreach (string lrCa in lfCaptionPage)
                            {
                                noteIndex++;
                                pcf.labelDescription.Text = "スライド" + (i + 1) + "のノート部分を録音中です...(" + noteIndex + "/" + notecount + ")";

                                string lrCheckEmpty = lrCa;
                                // Pieces that are blank after trimming produce neither a file nor
                                // an action entry.
                                if (lrCheckEmpty.Trim() == "")                      //テキストが全くない場合（wav作成は行わず）
                                {
                                    //なにもしなーい
                                    continue;
                                }
                                // These two tag tests match anywhere in the piece, unlike the
                                // SAnime and SVChange tests below, which are anchored at its
                                // start.
                                if (Regex.Match(lrCheckEmpty, "<SCaption0>").Success) //テキスト内部
                                {
                                    SCaptionEndflag = true;
                                    continue;
                                }
                                else if (Regex.Match(lrCheckEmpty, "<SCaption1>").Success) //テキスト外部
                                {
                                    SCaptionEndflag = false;
                                    continue;
                                }
                                else if ((SCaptionEndflag == true) && (CaptionFlag != false))     //内部かつ、字幕内部を処理しない場合
                                {
                                    // SCaptionForSAnimeTag is declared per slide, so once set it
                                    // replaces the spoken text in every later action entry of the
                                    // same slide.
                                    SCaptionForSAnimeTag = lrCa;
                                    continue;
                                }

                                // For "<SAnime1>" the digit match gives 1, so wav_index becomes 1
                                // and "/1" is appended. lfCnt counts these tags and goes into
                                // pptactionCounts after the slide.
                                Match ma = Regex.Match(lrCheckEmpty, @"^<SAnime[01]>");//<SAnime0>か<SAnime1>か
                                if (ma.Success)
                                {
                                    Match ma2 = Regex.Match(ma.Value, @"[01]");
                                    int SAnimeTag;
                                    if (ma2.Success && int.TryParse(ma2.Value, out SAnimeTag))
                                    {
                                        wav_index = SAnimeTag;
                                        pptactions[i].Add("/" + wav_index);
                                        lfCnt++;
                                        continue;
                                    }
                                }

                                //音声切り替えのタグかどうか

                                ma = Regex.Match(lrCheckEmpty, "^" + tagList.TagSVChange.regex);
                                // <SVChangeJPN> switches so_sapi off. Any other match switches it
                                // on and strips "<SVChange" and ">" to get the name that
                                // IsVoiceMSSP tests, which picks MSSPControl or SAPIControl to set
                                // the voice and sets vc.mssp_flg to match.
                                if (ma.Success)
                                {
                                    if (ma.Value == "<SVChangeJPN>")
                                    {
                                        voice_setting.so_sapi = false;
                                    }
                                    else
                                    {
                                        voice_setting.so_sapi = true;

                                        if (MSSPControl.IsVoiceMSSP(Regex.Replace(Regex.Replace(ma.Value, "<SVChange", ""), ">", "")))
                                        {
                                            MSSPControl.SetVoiceTagToName(ma.Value);
                                            vc.mssp_flg = true;
                                        }
                                        else
                                        {
                                            SAPIControl.SetVoiceTagToName(ma.Value);
                                            vc.mssp_flg = false;
                                        }
                                    }
                                    continue;
                                }
                                else
                                {
                                    // Every remaining piece is recorded. The second recording of
                                    // slide 3 becomes rec\3_2.wav for type 0 or rec\3_2.wma for
                                    // type 1, and any other type leaves the path empty.
                                    wav_cnt++;
                                    string filepath = "";
                                    //SCaption判定の場合はSCaptionの中身を
                                    //本当のファイル名とともに出力
                                    if (type == 0)
                                    {
                                        filepath = workDir + @"\" + (i + 1) + "_" + wav_cnt + ".wav";
                                    }
                                    else if (type == 1)
                                    {
                                        filepath = workDir + @"\" + (i + 1) + "_" + wav_cnt + ".wma";
                                    }
                                    else
                                    {
                                        //なにもせーへん。
                                    }

                                    // The entry joins path, text and index with '/', so a piece
                                    // read after <SAnime1> yields the file path, the text and 1.
                                    if (SCaptionForSAnimeTag != "")
                                    {
                                        pptactions[i].Add(filepath + "/" + SCaptionForSAnimeTag + "/" + wav_index);
                                    }
                                    else
                                    {
                                        pptactions[i].Add(filepath + "/" + lrCa + "/" + wav_index);
                                    }

                                    //音声処理
                                    if (type == 0)
                                    {
                                        // RecText gets the progress form's handle and 0 or 1 to
                                        // match type; nothing is recorded for other types.
                                        RecText(lrCa, filepath, 0, pcf.Handle);
                                    }
                                    else if (type == 1)
                                    {
                                        RecText(lrCa, filepath, 1, pcf.Handle);
                                    }


                                    //音声録音待ち
                                    bRecFlag = true;
                                    bRecFailed = false;
                                    // The loop spins on Application.DoEvents until bRecFlag
                                    // becomes false or a failure is flagged. An exception from
                                    // DoEvents is reported as a disk problem and sets bRecFailed.
                                    // A hidden progress form calls vc.RecCancel and sets
                                    // bProcessCancel.
                                    while (bRecFlag && !bRecFailed)
                                    {
                                        try
                                        {
                                            Application.DoEvents();
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show(this, "ファイルの生成に失敗しました。\r\nディスクの空き容量などを確認してください。", "生成エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            bRecFailed = true;
                                        }

                                        //フォームが閉じられたら録音待ちを中止する
                                        if (!pcf.Visible)
                                        {
                                            vc.RecCancel();
                                            bProcessCancel = true;
                                            break;
                                        }
                                    }
                                    // These breaks at each nesting level carry a cancel or failure
                                    // out of all four loops, so pptactionCounts is not written for
                                    // the slide being processed.
                                    if (bProcessCancel)
                                        break;
                                    if (bRecFailed)
                                        break;
                                }
                            }
                            if (bProcessCancel || bRecFailed)
                                break;
                        }
                        if (bProcessCancel || bRecFailed)
                            break;
                    }

                    if (bProcessCancel || bRecFailed)
                        break;

                    pptactionCounts[i] = lfCnt;
                }

                //全音声処理が完成して、それをスライドショーに埋め込む。
                if (!bProcessCancel && !bRecFailed)
                {
                    // maxKByte is the largest recording in whole kilobytes, rounded down, so a
                    // 2,560,000-byte file gives 2500. SAnime entries such as "/1" split into an
                    // empty path, which File.Exists rejects.
                    int maxKByte = 0;

                    //各スライドの音声ファイルの最大容量を計算する
                    for (int j = 0; j < slideCount; j++)
                    {
                        foreach (string value in pptactions[j])
                        {
                            string[] spl = value.Split('/');
                            if (spl.Length >= 2)
                            {
                                string wFname = spl[0];

                                if (File.Exists(wFname))
                                {
                                    FileInfo wav_fi = new FileInfo(wFname);
                                    int iWaveFileSize = (int)(wav_fi.Length / 1024);

                                    if (iWaveFileSize > maxKByte)
                                    {
                                        maxKByte = iWaveFileSize;
                                    }
                                }
                            }
                        }

                    }

                    //バージョンより制限されているかどうか。2007なら、
                    if (Functions.Func.GetPowerPointVersion() <= Defines.OfficeVersion.Ver2007)
                    {

                        // Up to Defines.OfficeVersion.Ver2007, the registry value is compared with
                        // maxKByte, and a negative reading counts as too small. Declining restores
                        // so_sapi, re-enables the form and closes without saving. Accepting writes
                        // maxKByte + 1024, so 2500 becomes 3524.
                        int RegLink_sound_size = Functions.Func.ReadRegistryDWord(
                            Defines.Registry.PPT2007.Key.Options,
                            Defines.Registry.PPT2007.Name.Link_sound_size);

                        if ((RegLink_sound_size < 0) ||
                            (RegLink_sound_size < maxKByte))
                        {
                            if (MessageBox.Show("音声を埋め込める最大容量を超えています。PowerPointの設定を変更してもよろしいですか？\r\n" +
                                                "手動で設定を変更する場合は、[Officeボタン]→ [PowerPointのオプション]→[詳細設定]→[保存]の項目で行うことができます", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                   DialogResult.No)
                            {
                                pcf.Close();

                                //ファイル音声設定のセット（原状復帰のため）
                                if (fileInfo.voicetype == 1)
                                    voice_setting.so_sapi = true;
                                else
                                    voice_setting.so_sapi = false;

                                SetFormEnabled(true, this);
                                ppt.Close();
                                return;
                            }
                            else
                            {
                                //レジストリをいじる。
                                Functions.Func.WriteRegistryDWord(Defines.Registry.PPT2007.Key.Options,
                                                Defines.Registry.PPT2007.Name.Link_sound_size,
                                                maxKByte + 1024);
                            }
                        }
                    }

                    //スライドへタイミング情報と音声ファイルのリンクを埋め込む
                    for (int j = 0; j < slideCount; j++)
                    {
                        // A slide whose first recording (slide_1 with the type's extension) exists
                        // gets its action list embedded. Any other slide gets a fixed advance time
                        // instead.
                        string wav_1stFile = "";

                        if (type == 0)
                        {
                            wav_1stFile = workDir + @"\" + (j + 1) + "_1.wav";
                        }
                        else if (type == 1)
                        {
                            wav_1stFile = workDir + @"\" + (j + 1) + "_1.wma";
                        }
                        else
                        {
                            //なにもせーへん。
                        }

                        //音声ファイルがあるか。
                        if (File.Exists(wav_1stFile))
                        {
                            pcf.labelDescription.Text = "スライド" + (j + 1) + "へ音声を埋め込み中です...";
                            pcf.Refresh();

                            // EmbedSound receives the 1-based slide number, the slide's whole
                            // action list including SAnime markers, and type.
                            ppt.EmbedSound((j + 1), pptactions[j], type);
                        }
                        else
                        {
                            // With waitsec 2, 1 minute and 30 seconds configured, the advance time
                            // is 2 + 60 + 30 = 92.
                            int timeStamp = fileInfo.waitsec +
                                            sss_setting.sss_view_min_when_note_is_null * 60 +
                                            sss_setting.sss_view_sec_when_note_is_null;

                            ppt.SetAdvanceTime((j + 1), timeStamp);

                        }
                    }
                    // BGM is embedded only when fileInfo names a file, and loop mode follows
                    // checkBoxLoop.
                    if (fileInfo.bgmFilename != "")
                    {
                        ppt.EmbedBGM(fileInfo.bgmFilename, fileInfo.bgmVolume, type);
                    }
                    MsoTriState LoopMode = MsoTriState.msoFalse;
                    if (checkBoxLoop.Checked)
                    {
                        LoopMode = MsoTriState.msoTrue;
                    }
                    ppt.SetLoopUntilStopped(LoopMode);



                }


                // Success needs the wait flag cleared and no failure. After a cancel bRecFlag is
                // still true, so a cancelled run shows the generic failure message below, while a
                // set bRecFailed suppresses it.
                if (!bRecFlag && !bRecFailed)
                    bProcessSuccess = true;
                bRecFlag = false;

                if (bProcessSuccess)
                {
                    // SetAdvanceMode runs before saving. For type 1 the labels change first, and
                    // only type 0 shows a completion message.
                    ppt.SetAdvanceMode();
                    if (type == 1)
                    {
                        pcf.labelDescription.Text = "音声の埋め込みが完了しました。";
                        pcf.labelMain.Text = "";
                    }
                    if (ppt.SaveAsPPSX(fname, password, type))
                    {
                        pcf.progressBarPercentage.Value = 100;
                        pcf.labelPercentage.Text = "100%";
                        pcf.pictureBoxLoading.Enabled = false;
                        pcf.Refresh();

                        if (type == 0)
                            MessageBox.Show(this, "ファイルの生成が完了しました。", "生成完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, "ファイルの生成に失敗しました。\r\nディスクの空き容量などを確認してください。", "生成エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (!bRecFailed)
                {
                    MessageBox.Show(this, "ファイルの生成に失敗しました。", "生成エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Every path that reaches this point closes the progress form and restores so_sapi
                // from fileInfo.voicetype, undoing SVChange switches made while recording.
                pcf.Close();

                //ファイル音声設定のセット（原状復帰のため）
                if (fileInfo.voicetype == 1)
                    voice_setting.so_sapi = true;
                else
                    voice_setting.so_sapi = false;

                SetFormEnabled(true, this);
            }
            // While bCreateVideoFlag is set the presentation is left open; otherwise it is closed.
            if (bCreateVideoFlag)
                return;
            ppt.Close();
        }

        /// <summary>
        /// 「パスワード付きPPSXの作成」メニュークリック
        /// </summary>
        private void ToolStripMenuItem_CreatePPSX_Password_Click(object sender, EventArgs e)
        {
            using (PasswordForm pwForm = new PasswordForm())
            {
                pwForm.StartPosition = FormStartPosition.CenterParent;

                if (pwForm.ShowDialog() == DialogResult.OK)
                {
                    // The password typed in the dialog is used only when the user confirms with
                    // OK.
                    CreatePPSX(pwForm.textBoxPassword.Text, 0);     // ppsx作成
                }
            }
        }

        /// <summary>
        /// 「パスワード無しPPSXの作成」メニュークリック
        /// </summary>
        private void ToolStripMenuItem_CreatePPSX_NoPassword_Click(object sender, EventArgs e)
        {
            // An empty password with type 0 gives a PPSX without a password, built from WAV
            // recordings.
            CreatePPSX("", 0);
        }

        /// <summary>
        /// 「高画質：幅 xxxx」メニュークリック
        /// </summary>
        private void ToolStripMenuItem_CreateVideo_skyfish_Click(object sender, EventArgs e)
        {
            using( CreateVideoslideNumberForm cvForm = new CreateVideoslideNumberForm())
            {
                cvForm.StartPosition = FormStartPosition.CenterParent;

                // CreatePPSX runs only after OK, and nothing from cvForm is passed to it.
                if(cvForm.ShowDialog() == DialogResult.OK)
                {
                    CreatePPSX("",1);

                }
            }
        }

        /// <summary>
        /// ファイルリストを右クリックしたとき・「再生」ボタンクリック時のイベント
        /// </summary>
        private void ActionToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The action items are re-enabled or disabled each time the menu opens, depending on
            // whether a row is selected.
            if (dataGridViewPlayList.SelectedRows.Count == 0)
            {
                ActionMenuEnabled(false);
                return;
            }
            ActionMenuEnabled(true);
        }

        /// <summary>
        /// 右クリックメニューの有効・無効を切り替える
        /// </summary>
        private void ActionMenuEnabled(bool flag)
        {
            // CheckRegistration is called every time, even when flag is false.
            int rc = Functions.Func.CheckRegistration(voice_setting.VoicePath);

            ToolStripMenuItem_Property.Enabled = flag;
            ToolStripMenuItem_OpenPPT.Enabled = flag;
            ToolStripMenuItem_Reload.Enabled = flag;
            ToolStripMenuItem_RecAllNote.Enabled = flag;
            ToolStripMenuItem_CreatePPSX.Enabled = flag;
            ToolStripMenuItem_CreateVideo.Enabled = flag;

            // Any result other than 999 disables the recording, PPSX and video items after they
            // were set from flag. This override must stay after those assignments, or flag would
            // turn them back on.
            if (rc != 999) // 試用版解除なし
            {
                ToolStripMenuItem_RecAllNote.Enabled = false;
                ToolStripMenuItem_CreatePPSX.Enabled = false;
                ToolStripMenuItem_CreateVideo.Enabled = false;
            }

            ToolStripMenuItem_Play.Enabled = flag;
            ToolStripMenuItem_DeleteFile.Enabled = flag;
            ToolStripMenuItem_DeleteFileAll.Enabled = flag;
        }



        /// <summary>
        /// 「サンプルの読み上げテキスト」コンポーネントのテキストが変更された際のイベント
        /// </summary>
        private void textBoxVS_DefaultVoiceSample_TextChanged(object sender, EventArgs e)
        {
            // The sample texts are copied into voice_setting on every edit.
            voice_setting.so_text = textBoxVS_DefaultVoiceSample.Text;
        }

        /// <summary>
        /// 「サンプル読み上げテキスト」のコンポーネントのテキストが変更された際のイベント
        /// </summary>
        private void textBoxVS_SAPIVoiceSample_TextChanged(object sender, EventArgs e)
        {
            voice_setting.so_sptext = textBoxVS_SAPIVoiceSample.Text;
        }

        /// <summary>
        /// 「最初から再生」ボタンクリック時
        /// </summary>
        private void buttonPlayFirst_Click(object sender, EventArgs e)
        {
            // Forces single-file mode and automatic timing, then plays from slide 1. playMode
            // stays Slide for later calls.
            playMode = Defines.PlayMode.Slide;
            sss_setting.sss_auto_presentation = true;
            buttonPlay_Click_Main(1);
        }

        /// <summary>
        /// ムービー作成
        /// </summary>
        private void ToolStripMenuItem_CreateVideo_Click(object sender, EventArgs e)
        {
            // Runs the type 1 export directly, without the CreateVideoslideNumberForm dialog that
            // ToolStripMenuItem_CreateVideo_skyfish_Click shows first.
            CreatePPSX("", 1);

        }



    }
}
