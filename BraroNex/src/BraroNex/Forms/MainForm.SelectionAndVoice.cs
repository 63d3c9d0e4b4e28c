/*
 * Loads the selected playlist file's slide notes and thumbnails into the main form, keeps the
 * chosen slide in step between the thumbnail list and the note boxes, copies voice controls into
 * voice_setting, and runs test playback and bulk note recording. A playlist selection flows
 * through FileListSelectedIndexChange: it fills fileInfo and slideNoteList, sets slideCount,
 * restarts thumbnail fetching and ends in ChangeSlidePosition. Later steps share slidePos,
 * slideCount and slideNoteList. Test playback keeps its state in readingPos and in the vc event
 * subscriptions, which vc_AllFinished removes. RecAllNote records each note fragment in turn and
 * pumps messages until bRecFlag is cleared, bRecFailed is set or the progress form is hidden.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;

using BraroNex.Settings;
using BraroNex.Functions;
using BraroNex.VoiceClasses;
using OXMLControl.PPT;

namespace BraroNex.Forms
{
    /// <summary>
    /// [メイン画面] クラス（ファイル読み込み・音声設定・録音）
    /// </summary>
    public partial class MainForm : Form
    {
        #region フィールド
        public PPTApplication ppt;                  // PowerPoint制御
        public VoiceControl vc;                     // 音声制御
        public VoiceSetting voice_setting;          // 音声設定
        public SaveSettings save_setting;           // 出力設定
        public WindowSetting window_setting;        // ウィンドウ設定
        public ApplicationSetting app_setting;      // アプリケーション設定
        public SlideShowSetting sss_setting;        // スライドショー設定
        public CreateVideoSettings cvs_setting;     // 動画作成設定
        public SlideShowPlay ssp;                   // スライドショー再生
        public SelectedFileInformation fileInfo;    // 選択ファイル
        public ArrayList slideTextList;             // スライドテキスト
        public ArrayList slideNoteList;             // スライドノート（[i] = スライド i+1）
        public BaseForm baseForm;
        /// <summary>
        /// This value stays between 1 and slideCount because ChangeSlidePosition clamps it. It is
        /// still 1 when slideCount is 0, so readers must check slideNoteList.Count before indexing.
        /// </summary>
        public int slidePos;                        // 選択中のスライド（1～）
        /// <summary>
        /// This is set from slideNoteList.Count after the notes are read, so it always equals the
        /// number of loaded notes.
        /// </summary>
        public int slideCount;                      // スライド数
        public int playMode;                        // 再生モード（Defines.PlayMode）
        public bool playListOnly;                   // このスライドのみ再生
        public bool playListManual;                 // 手動再生
        public bool bCreateVideoFlag;               // 動画作成中
        /// <summary>
        /// RecAllNote sets this before each RecText call and then waits in a message loop until it
        /// turns false.
        /// </summary>
        public bool bRecFlag;                       // 録音待ち
        public bool bRecFailed;                     // 録音失敗
        public DateTime lastWriteTime;              // 読み込んだファイルの更新日時
        public Audio audio;                         // BGM試聴
        public GetThumbnail getThumb;               // サムネイル取得
        public ActivationSelectForm actSelectForm;  // 認証画面
        public System.Windows.Forms.Timer timerActivationForm;
        public bool Idled;
        public bool bActivation;
        public bool option2;
        /// <summary>
        /// While this is true, dataGridViewPlayList_SelectionChanged ignores selection changes, so
        /// files being added are not loaded one by one.
        /// </summary>
        public bool fileOpening;                    // ファイル追加中

        // 話者コード（comboBoxVS_Sexの位置 → so_sex、コンパクトあり/なし）
        private static readonly uint[] sexCodes = { 1000, 2000, 0, 10, 15, 20, 25, 30, 1, 35, 40, 45 };
        /// <summary>
        /// Both tables are indexed by comboBoxVS_Sex.SelectedIndex, so each needs one entry per
        /// combo item in the same order. checkBoxVS_Compact decides which table is used, both in
        /// the combo handler and in the checkbox handler.
        /// </summary>
        private static readonly uint[] sexCodesCompact = { 1000, 2000, 8, 11, 16, 21, 26, 31, 36, 9, 41, 46 };

        // テスト再生で次に探す位置（-1:読み上げ開始前）
        private int readingPos = -1;
        #endregion

        #region ファイル・スライド選択
        /// <summary>
        /// [選択ファイル読み込み] メソッド（0:ファイルのみ、1:サムネイル含む全て読み込み）
        /// </summary>
        public void FileListSelectedIndexChange(int mode)
        {
            // With no selected row nothing is reloaded, and the current file, notes and slide stay
            // as they are.
            if (dataGridViewPlayList.SelectedRows.Count == 0)
            {
                return;
            }

            // Ends any test playback first, which also resets readingPos and unlocks the note box,
            // before the note text is replaced.
            StopTestVoice();

            // The previous name must be captured before RowToFileInfo overwrites fileInfo; the
            // last step compares it to decide whether to keep slidePos.
            string prevFile = fileInfo.filename;
            DataGridViewRow row = dataGridViewPlayList.SelectedRows[0];
            RowToFileInfo(ref row, ref fileInfo);
            // The engine flag follows the row's voice type, so a foreign-voice row selects the
            // SAPI path in RecText.
            voice_setting.so_sapi = (fileInfo.voicetype == 1);

            // ノートの読み込み
            slideNoteList.Clear();
            // The list was cleared just above, so a package that fails to open leaves
            // slideNoteList empty and slideCount becomes 0.
            using (PPTControl pc = new PPTControl(fileInfo.filename))
            {
                if (pc.OpenPackage())
                {
                    slideNoteList.AddRange(pc.GetNoteTextList());
                }
                else
                {
                    MessageBox.Show(SystemMessage.ERR_CANNOT_OPEN_OPENXML_FILE, "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            slideCount = slideNoteList.Count;

            // The timestamp is taken after the notes are read, recording the file state that the
            // notes came from.
            lastWriteTime = File.GetLastWriteTime(fileInfo.filename);

            // サムネイル
            if (getThumb != null)
            {
                // Any running fetch is stopped before the list is rebuilt, so images from the
                // earlier file are not added to the new items.
                getThumb.Stop();
            }
            // Rebuilds one placeholder item per slide. Images are attached only when getThumb is
            // working on the file now selected.
            updateThumbnailView(1);
            // Fetching starts when a full load is asked for (mode 1) or previews are enabled, and
            // only if there is at least one slide. Otherwise the buttons are put in the stopped
            // state.
            if ((mode == 1 || checkBoxPreviewImage.Checked) && slideCount > 0)
            {
                if (getThumb == null)
                {
                    // One GetThumbnail instance is created on first use and reused for later
                    // files.
                    getThumb = new GetThumbnail(this);
                }
                getThumb.Start(fileInfo.filename);
                ThumbnailAction(1);
            }
            else
            {
                ThumbnailAction(2);
            }

            // 同じファイルの再読込では選択中のスライドを保つ
            ChangeSlidePosition(prevFile == fileInfo.filename ? slidePos : 1);
        }

        /// <summary>
        /// [スライド選択（別スレッドから）] メソッド
        /// </summary>
        public void ChangeSlidePositionInvoke(int pos)
        {
            // Invoke is synchronous, so the calling thread waits until the UI thread has moved the
            // selection and unlocked the controls.
            Invoke((MethodInvoker)delegate
            {
                ChangeSlidePosition(pos);

                // スライドショー終了後は設定画面のロックを解除する
                ControlEnabledWhilePlaying();
            });
        }

        /// <summary>
        /// [スライド選択] メソッド（ノートを表示する）
        /// </summary>
        private void ChangeSlidePosition(int pos)
        {
            // Examples: pos 0 gives 1; pos 12 with 10 slides gives 10; any pos with 0 slides gives
            // 1.
            slidePos = Math.Max(1, Math.Min(pos, slideCount));

            // The bound check covers the empty case, where slidePos is 1 but there is no note, and
            // shows empty text.
            string note = (slidePos <= slideNoteList.Count) ? slideNoteList[slidePos - 1].ToString() : "";
            labelSlideNumber.Text = "スライド " + slidePos + " / " + slideCount;
            richTextBoxNote.Text = note;
            richTextBoxSM_Note.Text = note;
            richTextBoxNote.SelectionStart = 0;
            buttonSave.Enabled = false;

            // The item is selected only if it is not already selected. The resulting
            // SelectedIndexChanged sees index+1 equal to slidePos and does not call back here.
            if (slidePos <= listViewThumbnail.Items.Count && !listViewThumbnail.Items[slidePos - 1].Selected)
            {
                listViewThumbnail.Items[slidePos - 1].Selected = true;
                listViewThumbnail.EnsureVisible(slidePos - 1);
            }
        }

        /// <summary>
        /// [サムネイル一覧選択変更] メソッド
        /// </summary>
        private void listViewThumbnail_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the call when the selected item already matches slidePos, which stops the loop
            // with ChangeSlidePosition. With several items selected, only the first one counts.
            if (listViewThumbnail.SelectedIndices.Count > 0 && listViewThumbnail.SelectedIndices[0] + 1 != slidePos)
            {
                ChangeSlidePosition(listViewThumbnail.SelectedIndices[0] + 1);
            }
        }

        /// <summary>
        /// [プレイリスト行 → 選択ファイル情報] メソッド
        /// </summary>
        public void RowToFileInfo(ref DataGridViewRow row, ref SelectedFileInformation fi)
        {
            DataGridViewCellCollection c = row.Cells;
            int n;

            // Convert.ToString turns a null cell into an empty string, so blank cells give empty
            // text instead of throwing.
            fi.title = Convert.ToString(c["ColumnTitle"].Value);
            fi.filename = Convert.ToString(c["ColumnFilename"].Value);
            // Only cell text equal to Defines.Application.Foreign gives 1; any other text,
            // including blank, gives 0.
            fi.voicetype = (Convert.ToString(c["ColumnVoiceType"].Value) == Defines.Application.Foreign) ? 1 : 0;
            // Text that is not numeric, such as "" or "abc", becomes 0 seconds.
            fi.waitsec = int.TryParse(Convert.ToString(c["ColumnWaitAfterFinishReading"].Value), out n) ? n : 0;
            // BGM is on only when the cell holds exactly "○".
            fi.bgm = (Convert.ToString(c["ColumnBGM"].Value) == "○");
            fi.bgmFilename = Convert.ToString(c["ColumnBGMFilename"].Value);
            fi.bgmVolume = int.TryParse(Convert.ToString(c["ColumnBGMVolume"].Value), out n) ? n : 0;
            // The comparison ignores case, so "True" and "true" both count as active.
            fi.active = (Convert.ToString(c["ColumnActive"].Value).ToLower() == "true");
        }

        /// <summary>
        /// [プレイリスト選択変更] メソッド
        /// </summary>
        private void dataGridViewPlayList_SelectionChanged(object sender, EventArgs e)
        {
            // ファイル追加中は追加後の選択で読み込む
            if (fileOpening || dataGridViewPlayList.SelectedRows.Count == 0)
            {
                return;
            }

            // Mono は行の値を入れる前に追加した行を選択するため、値が入ってから読み込む
            if (dataGridViewPlayList.SelectedRows[0].Cells["ColumnFilename"].Value == null)
            {
                // Posts the same handler again to run after the pending messages, and repeats
                // until the filename cell has a value.
                BeginInvoke(new EventHandler(dataGridViewPlayList_SelectionChanged), sender, e);
                return;
            }

            // Loads only the notes here, not a forced thumbnail fetch; thumbnails still load if
            // the preview checkbox is on.
            FileListSelectedIndexChange(0);     //0:ファイルのみ、１：サムネイル含む全て読み込み
            updateSetProperty();
        }

        /// <summary>
        /// [プレイリスト全削除メニュークリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_DeleteFileAll_Click(object sender, EventArgs e)
        {
            if (dataGridViewPlayList.Rows.Count == 0)
            {
                return;
            }

            // The confirmation appears only when the warning setting is on, and any answer other
            // than Yes leaves the playlist untouched.
            if (app_setting.app_view_remove_warning &&
                MessageBox.Show(this, "プレイリストのファイルをすべて削除しますか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            dataGridViewPlayList.Rows.Clear();
            fileInfo.Clear();
            // After fileInfo is cleared the list is rebuilt; its loop adds items only while
            // fileInfo.filename is not empty.
            updateThumbnailView(1);
        }

        /// <summary>
        /// [ユーザー認証メニュークリック] メソッド
        /// </summary>
        private void toolStripMenuItem_UserCertify_Click(object sender, EventArgs e)
        {
            // Shows the existing actSelectForm instance; this method does not create it.
            actSelectForm.Show();
        }

        /// <summary>
        /// [再生モード切替] メソッド（Defines.PlayMode）
        /// </summary>
        public void ChangePlayMode(int mode)
        {
            playMode = mode;
        }

        /// <summary>
        /// [ファイルのタイトル取得] メソッド（FileListから呼ばれる）
        /// </summary>
        public string GetFileTitle(string fileName)
        {
            return CreateFileNameWithoutExtension(fileName);
        }
        #endregion

        #region サムネイル
        /// <summary>
        /// [サムネイル表示更新] メソッド（0:取得済みの画像を反映、1:一覧を作り直す）
        /// </summary>
        public void updateThumbnailView(int mode)
        {
            // Mode 1 clears the items and the image list together, so image indexes start again
            // from 0.
            if (mode == 1)
            {
                listViewThumbnail.Items.Clear();
                imageListThumbnail.Images.Clear();
                // Example: with 3 slides and a file selected, the items are "スライド 1" to "スライド 3";
                // with no file, no items are added.
                for (int i = 1; fileInfo.filename != "" && i <= slideCount; i++)
                {
                    listViewThumbnail.Items.Add("スライド " + i);
                }
            }

            // 選択中のファイルの書き出し済みの画像のみ表示する
            if (getThumb == null || getThumb.fileName != fileInfo.filename)
            {
                // Skips images when no fetcher exists or it belongs to another file.
                return;
            }
            foreach (ListViewItem item in listViewThumbnail.Items)
            {
                // Only items with no image yet and an image already written get one. With count 4,
                // items 0 to 3 are filled; a later call with count 7 adds only 4 to 6.
                if (item.ImageIndex < 0 && item.Index < getThumb.count)
                {
                    // Image file numbers start at 1, hence Index+1. The bytes are read fully into
                    // a MemoryStream before the image is decoded.
                    imageListThumbnail.Images.Add(Image.FromStream(new MemoryStream(File.ReadAllBytes(getThumb.GetImageFileName(item.Index + 1)))));
                    // The image was just appended, so its index is the last one.
                    item.ImageIndex = imageListThumbnail.Images.Count - 1;
                }
            }
        }

        /// <summary>
        /// [サムネイル取得ボタン状態] メソッド（1:取得中、2:停止）
        /// </summary>
        public void ThumbnailAction(int mode)
        {
            // Mode 2 enables the get button and disables stop; any other mode does the reverse.
            buttonGetPreviewImage.Enabled = (mode == 2);
            buttonStopPreviewImage.Enabled = (mode != 2);
        }
        #endregion

        #region 音声設定
        /// <summary>
        /// [音声設定の反映] メソッド（voice_setting → 音声クラス）
        /// </summary>
        public void UpdateVoiceSetting()
        {
            vc.SetFSVoiceSettings(
                voice_setting.so_sex,
                voice_setting.so_voice,
                voice_setting.so_rate,
                voice_setting.so_speed,
                voice_setting.so_intonation,
                voice_setting.so_pitch,
                voice_setting.so_fast,
                voice_setting.so_basespeed
                );
            // The SAPI voice name, rate and volume and the bilingual flag are applied after the
            // first engine's settings, all from the same voice_setting.
            vc.SetSAPIVoiceName(voice_setting.so_spvoice);
            vc.sapi.SetVoiceRate(voice_setting.so_sprate);
            vc.sapi.SetVoiceVolume(voice_setting.so_spvolume);
            vc.bilingual = voice_setting.so_bilingual;
        }

        /// <summary>
        /// [音声設定トラックバー変更] メソッド
        /// </summary>
        private void trackBarVS_ValueChanged(object sender, EventArgs e)
        {
            // One handler serves all six trackbars and tells them apart by sender. Any sender not
            // matched earlier is treated as SAPI volume.
            int v = ((TrackBar)sender).Value;

            if (sender == trackBarVS_Speed)
            {
                textBoxVS_Speed.Text = v.ToString();
                voice_setting.so_speed = (uint)v;
            }
            else if (sender == trackBarVS_Pitch)
            {
                textBoxVS_Pitch.Text = v.ToString();
                voice_setting.so_pitch = (uint)v;
            }
            else if (sender == trackBarVS_Intonation)
            {
                textBoxVS_Intonation.Text = v.ToString();
                voice_setting.so_intonation = (uint)v;
            }
            else if (sender == trackBarVS_Volume)
            {
                textBoxVS_Volume.Text = v.ToString();
                voice_setting.so_volume = (uint)v;
            }
            else if (sender == trackBarVS_SAPISpeed)
            {
                textBoxVS_SAPISpeed.Text = v.ToString();
                // SAPI rate and volume keep the signed value; the other settings are stored as
                // uint.
                voice_setting.so_sprate = v;
            }
            else
            {
                textBoxVS_SAPIVolume.Text = v.ToString();
                voice_setting.so_spvolume = v;
            }
        }

        /// <summary>
        /// [音声設定コンボボックス変更] メソッド
        /// </summary>
        private void comboBoxVS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means the selection was cleared, and it changes no setting.
            int idx = ((ComboBox)sender).SelectedIndex;
            if (idx < 0)
            {
                return;
            }

            if (sender == comboBoxVS_Sex)
            {
                voice_setting.so_sex = (checkBoxVS_Compact.Checked ? sexCodesCompact : sexCodes)[idx];
            }
            else if (sender == comboBoxVS_Voice)
            {
                voice_setting.so_voice = (uint)idx;
            }
            else if (sender == comboBoxVS_Rate)
            {
                // The list order is reversed: index 0 stores 2, index 1 stores 1, index 2 stores
                // 0.
                voice_setting.so_rate = (uint)(2 - idx);
            }
            else if (comboBoxVS_SAPIVoice.SelectedValue is string)
            {
                // Any other sender ends here. Only a string SelectedValue is stored, and any other
                // value leaves so_spvoice unchanged.
                voice_setting.so_spvoice = (string)comboBoxVS_SAPIVoice.SelectedValue;
            }
        }

        /// <summary>
        /// [音声設定チェックボックス変更] メソッド
        /// </summary>
        private void checkBoxVS_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == checkBoxVS_SampleVoice)
            {
                voice_setting.so_output_sample_voice = checkBoxVS_SampleVoice.Checked;
            }
            else if (comboBoxVS_Sex.SelectedIndex >= 0)
            {
                // Any checkbox other than the sample-voice one (the compact box) recomputes so_sex
                // from the current combo position. For example, index 2 gives 0 from sexCodes and
                // 8 from sexCodesCompact.
                voice_setting.so_sex = (checkBoxVS_Compact.Checked ? sexCodesCompact : sexCodes)[comboBoxVS_Sex.SelectedIndex];
            }
        }

        /// <summary>
        /// [数値入力確認] Mono の MaskedTextBox は TypeValidationCompleted を発生させないため、Validating から型の確認を行う
        /// </summary>
        private void maskedTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MaskedTextBox box = (MaskedTextBox)sender;
            object value = null;
            // ChangeType throws on text that does not convert, which leaves value null and marks
            // the input invalid.
            try { value = Convert.ChangeType(box.Text, box.ValidatingType); } catch (Exception) { }
            TypeValidationEventArgs te = new TypeValidationEventArgs(box.ValidatingType, value != null, value, "");
            // Sends the check to the matching TypeValidationCompleted handler; any box other than
            // the first two goes to the frames handler.
            if (box == maskedTextBoxVS_fast) maskedTextBoxVS_fast_TypeValidationCompleted(box, te);
            else if (box == maskedTextBox_resolution) maskedTextBox_resolution_TypeValidationCompleted(box, te);
            else maskedTextBox_frames_TypeValidationCompleted(box, te);
            // The handler's Cancel decision is copied back, so a rejected value keeps focus in the
            // box.
            e.Cancel = te.Cancel;
        }
        #endregion

        #region テスト再生
        /// <summary>
        /// [テスト再生停止] メソッド
        /// </summary>
        public void StopTestVoice()
        {
            // Stop is called only during playback, but the reset below always runs, so the UI
            // returns to idle even when nothing was playing.
            if (vc.IsPlaying())
            {
                vc.Stop();
            }
            vc_AllFinished(this, EventArgs.Empty);
        }

        /// <summary>
        /// [BGM試聴の解放] メソッド（試聴中の曲を止めて解放する。新しい曲を開けなければ試聴ボタンが開き直す）
        /// </summary>
        private void ReleaseAudio()
        {
            if (audio != null)
            {
                audio.Stop();
                // After Stop and Dispose the field is set to null, so later null checks see that
                // no preview is loaded.
                audio.Dispose();
                audio = null;
            }
        }

        /// <summary>
        /// [読み上げ開始通知] メソッド（読み上げ中の部分を選択し矢印を合わせる）
        /// </summary>
        public void vc_StartReading(object sender, VoiceControlEventArgs e)
        {
            if (InvokeRequired)
            {
                // Events may come from another thread, so the call is posted to the UI thread and
                // this call returns at once.
                BeginInvoke(new VoiceControl.VoiceControlEventHandler(vc_StartReading), sender, e);
                return;
            }

            // On the first callback of a run, the search starts at the segment that holds the
            // caret.
            if (readingPos < 0)
            {
                // 最初の区切りはカーソルのある区切りの先頭から探す
                readingPos = 0;
                // Keeps the last listed offset that is not past the caret. With offsets 0, 40 and
                // 90 and the caret at 55, the search starts at 40.
                foreach (int w in vc.sapi.readTextCountsW)
                {
                    if (w <= richTextBoxNote.SelectionStart)
                        readingPos = w;
                }
            }

            // Searching from readingPos matches repeated phrases in order: in "はい。はい。" the second
            // callback finds the second "はい".
            int pos = (e.Text == "") ? -1 : richTextBoxNote.Text.IndexOf(e.Text, readingPos);
            if (pos < 0)
            {
                return;
            }
            // The next search starts just after this match, so the highlight only moves forward.
            readingPos = pos + e.Text.Length;

            richTextBoxNote.Select(pos, e.Text.Length);
            richTextBoxNote.ScrollToCaret();
            // The arrow is moved only after the text is selected and scrolled into view.
            SetArrowCursorPosition();
        }

        /// <summary>
        /// [読み上げ終了・停止通知] メソッド（テスト再生前の状態に戻す）
        /// </summary>
        public void vc_AllFinished(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(vc_AllFinished), sender, e);
                return;
            }

            // All three handlers are removed, so a later test run starts with fresh subscriptions.
            // Stopped shares this handler with AllFinished.
            vc.StartReading -= new VoiceControl.VoiceControlEventHandler(vc_StartReading);
            vc.AllFinished -= new EventHandler(vc_AllFinished);
            vc.Stopped -= new EventHandler(vc_AllFinished);
            // The reset makes the next run search again from the caret's segment.
            readingPos = -1;

            buttonTestPlay.ChangePushed(false);
            toolTipMain.SetToolTip(buttonTestPlay, "再生");
            buttonTestPlay.AccessibleName = "テスト再生";
            richTextBoxNote.BackColor = SystemColors.Window;
            // The note box becomes editable again, and tag insertion is enabled.
            richTextBoxNote.ReadOnly = false;
            buttonInsertTag.Enabled = true;
        }
        #endregion

        #region 録音
        /// <summary>
        /// [テキスト録音] メソッド（type 0:wav 1:wma、終了はnotifyHwndへ通知）
        /// </summary>
        public void RecText(string text, string filePath, int type, IntPtr notifyHwnd)
        {
            // The engine is 0 unless so_sapi is set; then it is 2 when vc.mssp_flg is set and 1
            // otherwise.
            int engine = 0;     // 0:日本語 1:SAPI 2:MSSP
            if (voice_setting.so_sapi)
            {
                engine = vc.mssp_flg ? 2 : 1;
            }
            vc.RecFile(text, engine, filePath, type, notifyHwnd);
        }

        /// <summary>
        /// [一括録音] メソッド（選択ファイルの全ノートを音声ファイルに保存）
        /// </summary>
        public void RecAllNote()
        {
            if (dataGridViewPlayList.SelectedRows.Count == 0)
            {
                return;
            }

            string dir;
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "音声ファイルの保存先フォルダを選択してください";
                if (fbd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Recordings go into a subfolder named after the file without its extension, for
                // example "talk.pptx" gives the subfolder "talk".
                dir = fbd.SelectedPath + @"\" + CreateFileNameWithoutExtension(fileInfo.filename);
            }

            // fmt_type 1 gives ".wma" and any other value ".wav", matching the type passed to
            // RecText.
            string ext = (save_setting.fmt_type == 1) ? ".wma" : ".wav";
            bool bCancel = false;
            bRecFailed = false;

            // The delimiter list has only the SVChange token, so the text is split at voice-change
            // tags.
            ArrayList ar_del = new ArrayList();
            DelimiterStruct ds = new DelimiterStruct();
            ds.type = 1;
            ds.token = "SVChange";
            ar_del.Add(ds);

            using (ProcessingForm pcf = new ProcessingForm())
            {
                pcf.mainForm = this;
                pcf.Owner = this;
                pcf.parentPoint = new Point(this.Left, this.Top);
                pcf.mode = 2;
                pcf.Show();

                // The main form stays disabled until recording ends and is enabled again before
                // the result message.
                SetFormEnabled(false, this);

                try
                {
                    // CreateDirectory also succeeds if the folder exists. A failure sets
                    // bRecFailed, so no slide is recorded and the error message is shown.
                    Directory.CreateDirectory(dir);
                }
                catch (Exception)
                {
                    bRecFailed = true;
                }

                // The loop stops at the first cancel or failure.
                for (int i = 0; i < slideCount && !bCancel && !bRecFailed; i++)
                {
                    // Progress counts finished slides: with 3 slides, i = 2 shows 66%, and 100% is
                    // never shown.
                    pcf.progressBarPercentage.Value = i * 100 / slideCount;
                    pcf.labelPercentage.Text = pcf.progressBarPercentage.Value + "%";

                    //ファイル音声設定のセット
                    voice_setting.so_sapi = (fileInfo.voicetype == 1);
                    // Each slide starts again from the file's own engine and settings, because
                    // voice-change tags on an earlier slide may have switched them. It also gets a
                    // fresh tag list.
                    UpdateVoiceSetting();
                    vc.tagList = new TagList();

                    // 字幕部分とアニメーションタグは読まない
                    string text = Regex.Replace(VoiceControl.RemoveSCaption(slideNoteList[i].ToString()), "<SAnime[01]>", "");
                    // Fragment numbers restart at 1 for each slide.
                    int cnt = 0;

                    foreach (string l in VoiceControl.SplitSeparatedValues(text, ar_del, false, ref vc.tagList))
                    {
                        //音声切り替えのタグ
                        Match ma = Regex.Match(l, "^" + tagList.TagSVChange.regex);
                        // A voice-change line records nothing. "<SVChangeJPN>" selects the
                        // Japanese engine; any other tag selects SAPI with the name between
                        // "<SVChange" and ">".
                        if (ma.Success)
                        {
                            voice_setting.so_sapi = (ma.Value != "<SVChangeJPN>");
                            if (voice_setting.so_sapi)
                            {
                                vc.ChangeVoice(Regex.Replace(ma.Value, "^<SVChange|>$", ""));
                            }
                            continue;
                        }
                        // Blank fragments are skipped and do not use up a number.
                        if (l.Trim() == "")
                        {
                            continue;
                        }

                        // For example, the second recorded fragment of slide 3 becomes "3_2.wav"
                        // in dir.
                        string filepath = dir + @"\" + (i + 1) + "_" + (++cnt) + ext;
                        pcf.labelDescription.Text = "スライド" + (i + 1) + "のノートを録音中です...";
                        pcf.labelMain.Text = Path.GetFileName(filepath);
                        // Refresh repaints the labels at once, because this loop otherwise runs
                        // without returning to the message loop.
                        pcf.Refresh();

                        //音声録音待ち
                        bRecFlag = true;
                        // The progress form's handle is the window that is told when recording
                        // ends.
                        RecText(l, filepath, save_setting.fmt_type, pcf.Handle);
                        while (bRecFlag && !bRecFailed)
                        {
                            // Pumping messages lets the completion notice arrive and keeps the
                            // progress form responsive while waiting.
                            Application.DoEvents();

                            //フォームが閉じられたら録音待ちを中止する
                            if (!pcf.Visible)
                            {
                                // If the progress form is closed, the running recording is
                                // cancelled and the loops stop.
                                vc.RecCancel();
                                bCancel = true;
                                break;
                            }
                        }
                        // Leaves the fragment loop; the slide loop condition then ends recording.
                        if (bCancel || bRecFailed)
                        {
                            break;
                        }
                    }
                }
                // The flag is cleared so no later code sees a wait still pending.
                bRecFlag = false;
                pcf.Close();

                //ファイル音声設定のセット（原状復帰のため）
                voice_setting.so_sapi = (fileInfo.voicetype == 1);
                // The file's engine flag was restored just before the form is enabled again.
                SetFormEnabled(true, this);
            }

            // A failure message takes priority, a cancel shows nothing, and success shows the
            // output folder.
            if (bRecFailed)
            {
                MessageBox.Show(this, "ファイルの生成に失敗しました。\r\nディスクの空き容量などを確認してください。", "生成エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (!bCancel)
            {
                MessageBox.Show(this, "ノートの録音が完了しました。\r\n" + dir, "録音完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
