/*
 * Tests the main window end to end. Each test gets a fresh MainForm from App.Start after stored
 * user settings and the play list are deleted, calls private handlers as a user action would,
 * answers dialogs through App.Answers, and checks the grid, the note boxes, the notes saved in the
 * .pptx and App.Messages. Several tests call Restart to prove that settings, the play list and
 * window bounds survive a quit. The helpers Select, Column, Validate and Effects read private
 * controls and objects by reflection, so they depend on the field names used here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraroNex.Forms;
using BraroNex.Settings;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// メイン画面の機能を BaseForm から起動した画面で、利用者の操作のハンドラから確かめる
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Replaced by Restart, so it is always read through this field rather than cached.
        /// </summary>
        private MainForm m;
        /// <summary>
        /// Each test instance gets its own temp folder for its files.
        /// </summary>
        private string dir = App.Dir();

        public MainFormTests()
        {
            // 保存済みの設定（user.config）を消して既定値から始める（Mono の Settings.Reset() は保存値を消さない）
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Deletes every user.config under LocalApplicationData so nothing saved by an earlier
            // test carries over.
            foreach (string config in Directory.Exists(local) ? Directory.GetFiles(local, "user.config", SearchOption.AllDirectories) : new string[0])
            {
                File.Delete(config);
            }
            File.Delete(App.PlayList);
            m = App.Start();
        }

        public void Dispose()
        {
            // Quitting through the menu saves the play list, so the list is deleted after it,
            // along with the user dictionary, and the next test starts from nothing.
            App.Quit(m);
            File.Delete(App.PlayList);
            File.Delete(Defines.Application.AppDataPath + @"\userdic.dat");
        }

        private DataGridView Grid
        {
            get { return m.Field<DataGridView>("dataGridViewPlayList"); }
        }

        private string[] Column(string name)
        {
            // Cell values as strings, one per row in grid order; empty cells become "".
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        [Fact]
        public void Start_LocksLicensedFunctions_ShowsActivation_RestoresPlayList()
        {
            string file = App.Pptx(Path.Combine(dir, "a.pptx"), "発表", 0, "ノート");
            Assert.True(m.Visible);
            // Only the startup message was shown and no modal window remains open.
            Assert.Equal(new[] { "起動します" }, App.Messages);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Modal);
            foreach (string item in new[] { "ToolStripMenuItem_RecAllNote", "ToolStripMenuItem_CreatePPSX", "ToolStripMenuItem_CreateVideo" })
            {
                Assert.False(m.Field<ToolStripMenuItem>(item).Enabled);
            }
            // The activation window appears by itself within 3 s and shows the trial-version text.
            App.Pump(() => m.actSelectForm.Visible, 3000);
            Assert.Contains("体験版", m.actSelectForm.Controls.OfType<Label>().Single().Text);

            m.FileOpen(file);
            // The added file must come back from the saved play list with its title.
            Restart();
            Assert.Equal(new[] { file }, Column("ColumnFilename"));
            Assert.Equal(new[] { "発表" }, Column("ColumnTitle"));

            // SAPI・Speech Platform の声がひとつもなくても起動する
            System.Reflection.FieldInfo[] voices = new[] { "System.Speech.Synthesis.SpeechSynthesizer", "Microsoft.Speech.Synthesis.SpeechSynthesizer" }
                .Select(n => typeof(MainForm).Assembly.GetType(n).GetField("voices", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)).ToArray();
            // The current voice arrays are kept so finally can restore them for later tests.
            object[] installed = voices.Select(f => f.GetValue(null)).ToArray();
            try
            {
                foreach (System.Reflection.FieldInfo f in voices)
                {
                    // Replaces each static voices array with an empty one of the same element
                    // type.
                    f.SetValue(null, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
                Restart();
                Assert.Empty(m.Field<ComboBox>("comboBoxVS_SAPIVoice").Items);
            }
            finally
            {
                for (int i = 0; i < voices.Length; i++)
                {
                    voices[i].SetValue(null, installed[i]);
                }
            }
        }

        [Fact]
        public void AddPresentations_ByMenuFolderAndDrop_SkipsOthersAndDuplicates()
        {
            // z.pptx is added by the file menu and also copied into the folder as z.ppt, which the
            // folder scan must ignore.
            string first = App.Pptx(Path.Combine(dir, "z.pptx"), "最初", 0, "");
            string folder = Directory.CreateDirectory(Path.Combine(dir, "f")).FullName;
            string titled = App.Pptx(Path.Combine(folder, "a.pptx"), "題名", 0, "");
            // The untitled file sits one folder down and has a dot in its name; its title becomes
            // "b_c".
            string untitled = App.Pptx(Directory.CreateDirectory(Path.Combine(folder, "s")).FullName + "/b.c.pptm", null, 0, "");
            File.WriteAllText(Path.Combine(folder, "n.txt"), "");
            File.Copy(first, Path.Combine(folder, "z.ppt"));
            string dropped = App.Pptx(Path.Combine(dir, "d.pptx"), "ドロップ", 0, "");

            // Each queued path answers the file or folder dialog opened by the next call.
            App.Answers.Enqueue(first);
            m.Call("ToolStripMenuItem_AddFile_Click");
            App.Answers.Enqueue(folder);
            m.Call("ToolStripMenuItem_AddFolder_Click");
            // The drop repeats first, which is already listed and must not be added again.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { dropped, first });
            DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            m.Call("MainForm_DragEnter", m, drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            m.Call("MainForm_DragDrop", m, drag);

            // Folder files come after the menu file and before the dropped one; n.txt and z.ppt
            // are skipped.
            Assert.Equal(new[] { first, titled, untitled, dropped }, Column("ColumnFilename"));
            Assert.Equal(new[] { "最初", "題名", "b_c", "ドロップ" }, Column("ColumnTitle"));
            Assert.Equal(new[] { "True", "True", "True", "True" }, Column("ColumnActive"));
            // The last added row ends up selected and loaded.
            Assert.Equal(3, Grid.SelectedRows[0].Index);
            Assert.Equal(dropped, m.fileInfo.filename);

            drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.Combine(folder, "n.txt") }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            m.Call("MainForm_DragEnter", m, drag);
            // A drag carrying no presentation is refused.
            Assert.Equal(DragDropEffects.None, drag.Effect);
        }

        [Fact]
        public void CommandLine_ProgramLoadsTheFileGiven()
        {
            // 本物のプログラムを起動する（HOME を分ける）。選んだファイルのプレビュー画像が書き出されれば読み込まれている
            string file = App.Pptx(Path.Combine(dir, "c.pptx"), "引数", 0, "ノート");
            // Runs the program as a separate mono process with the file as its argument.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("mono", "BraroNex.exe \"" + file + "\"");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // HOME points at the test folder so the program's settings and output stay there.
            psi.EnvironmentVariables["HOME"] = dir;
            string thumbnail = Path.Combine(dir, @".config\Skyfish\RealNarrators\thumbnail\1.png");
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi))
            {
                try
                {
                    // Waits up to 30 s for the first slide's preview image, or for the process to
                    // exit early.
                    App.Pump(() => File.Exists(thumbnail) || p.HasExited, 30000);
                    // Exiting before the image appears fails with the exit code in the message.
                    Assert.False(p.HasExited, "exit " + (p.HasExited ? p.ExitCode : 0));
                }
                finally
                {
                    // Killed in finally so a failing run leaves no process behind.
                    if (!p.HasExited)
                    {
                        p.Kill();
                    }
                }
            }
        }

        [Fact]
        public void PlayList_SaveOpenDeleteAndMove()
        {
            string a = App.Pptx(Path.Combine(dir, "a.pptx"), "A", 0, "あ");
            // A title with a comma and quotes checks that the saved list keeps such text intact.
            string b = App.Pptx(Path.Combine(dir, "b.pptx"), "B, \"2\"", 0, "い");
            m.FileOpen(new[] { a, b });
            Grid.Rows[1].Cells["ColumnWaitAfterFinishReading"].Value = "7";
            Grid.Rows[1].Cells["ColumnActive"].Value = "False";
            // Snapshot of every cell as text, compared after the list is reopened.
            Func<string[][]> Rows = () => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
            string[][] rows = Rows();

            string jpl = Path.Combine(dir, "list.jpl");
            App.Answers.Enqueue(jpl);
            m.Call("ToolStripMenuItem_SavePlayList_Click");
            // Deletes the selected row, here the first one.
            m.Call("buttonDeleteFile_Click");
            Assert.Equal(new[] { b }, Column("ColumnFilename"));

            // 単一の .jpl のドロップはプレイリストを開く
            DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { jpl }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            m.Call("MainForm_DragEnter", m, drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            m.Call("MainForm_DragDrop", m, drag);
            // Reopening restores both rows, including the wait of 7 and the inactive flag.
            Assert.Equal(rows, Rows());
            // Yes answers the confirmation for deleting every row.
            App.Answers.Enqueue(DialogResult.Yes);
            m.Call("ToolStripMenuItem_DeleteFileAll_Click");
            Assert.Equal(0, Grid.Rows.Count);
            m.Call("ToolStripMenuItem_SavePlayList_Click");
            // Saving an empty list only shows an error message.
            Assert.Equal(SystemMessage.ERR_EMPTY_PLAYLIST, App.Messages.Last());

            App.Answers.Enqueue(jpl);
            m.Call("ToolStripMenuItem_OpenPlayList_Click");
            Assert.Equal(rows, Rows());

            // 未保存のノートがあれば移動の前に確認する（キャンセルなら移動しない）
            App.Pump(() => m.fileInfo.filename == a);
            m.Field<RichTextBox>("richTextBoxNote").Text = "変更";
            // Cancel on the unsaved-note prompt keeps row 0 selected.
            App.Answers.Enqueue(DialogResult.Cancel);
            m.Call("buttonFileDown_Click");
            Assert.Equal(0, Grid.SelectedRows[0].Index);
            // No moves on without saving, so the note in a's file stays "あ".
            App.Answers.Enqueue(DialogResult.No);
            m.Call("buttonFileDown_Click");
            Assert.Equal(1, Grid.SelectedRows[0].Index);
            Assert.Equal("い", m.Field<RichTextBox>("richTextBoxNote").Text);
            m.Call("buttonFileUp_Click");
            Assert.Equal(0, Grid.SelectedRows[0].Index);
            Assert.Equal(new[] { "あ" }, App.Notes(a));
            // The unsaved-note prompt was shown twice, once for the Cancel and once for the No.
            Assert.Equal(2, App.Messages.Count(t => t == SystemMessage.INFO_CANNOT_SAVE_TXT));
        }

        [Fact]
        public void SelectPresentation_LoadsNotes_SlideChoice_Previews()
        {
            string a = App.Pptx(Path.Combine(dir, "a.pptx"), "A", 0, "一");
            string b = App.Pptx(Path.Combine(dir, "b.pptx"), "B", 0, "いち", "", "さん");
            // With preview images off, list items have no image (ImageIndex -1) until previews are
            // fetched.
            m.Field<CheckBox>("checkBoxPreviewImage").Checked = false;
            m.FileOpen(new[] { a, b });
            Grid.ClearSelection();
            Grid.Rows[1].Selected = true;
            App.Pump(() => m.fileInfo.filename == b);
            RichTextBox note = m.Field<RichTextBox>("richTextBoxNote");
            ListView thumbs = m.Field<ListView>("listViewThumbnail");
            // Slide 2's empty note is kept as "" so list positions match slide numbers.
            Assert.Equal(new object[] { "いち", "", "さん" }, m.slideNoteList.ToArray());
            Assert.Equal("いち", note.Text);
            Assert.Equal("スライド 1 / 3", m.Field<Label>("labelSlideNumber").Text);
            Assert.Equal(b, m.Field<TextBox>("textBoxSS_FileName").Text);
            Assert.Equal(3, thumbs.Items.Count);
            Assert.Equal(-1, thumbs.Items[0].ImageIndex);

            // Selecting the third thumbnail sets slidePos to 3, since slide positions are 1-based.
            thumbs.Items[2].Selected = true;
            Assert.Equal(3, m.slidePos);
            Assert.Equal("さん", note.Text);
            Assert.Equal("さん", m.Field<RichTextBox>("richTextBoxSM_Note").Text);
            Assert.Equal(new[] { 2 }, thumbs.SelectedIndices.Cast<int>());

            m.Call("buttonGetPreviewImage_Click");
            Assert.False(m.Field<Button>("buttonGetPreviewImage").Enabled);
            // The button stays disabled while fetching and is enabled again when done.
            App.Pump(() => m.Field<Button>("buttonGetPreviewImage").Enabled);
            Assert.Equal(new[] { 0, 1, 2 }, thumbs.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
            Assert.False(m.Field<Button>("buttonStopPreviewImage").Enabled);
            // Fetching previews does not change the chosen slide.
            Assert.Equal(3, m.slidePos);

            m.Call("buttonGetPreviewImage_Click");
            // Stopping at once re-enables the fetch button; the test then waits for the worker so
            // it does not outlive the test.
            m.Call("buttonStopPreviewImage_Click");
            Assert.True(m.Field<Button>("buttonGetPreviewImage").Enabled);
            App.Pump(() => !m.getThumb.IsRunning());
        }

        private RichTextBox Note
        {
            get { return m.Field<RichTextBox>("richTextBoxNote"); }
        }

        /// ファイルを追加して選び、スライドを選ぶ
        private string Select(string file, int slide = 1)
        {
            // Adds the file only when it is not listed yet, so Select also works after Restart has
            // restored the list.
            if (!Column("ColumnFilename").Contains(file))
            {
                m.FileOpen(file);
            }
            Grid.ClearSelection();
            Grid.Rows[Array.IndexOf(Column("ColumnFilename"), file)].Selected = true;
            App.Pump(() => m.fileInfo.filename == file);
            // slide is 1-based, thumbnail items 0-based.
            m.Field<ListView>("listViewThumbnail").Items[slide - 1].Selected = true;
            Assert.Equal(slide, m.slidePos);
            return file;
        }

        [Fact]
        public void EditNote_InsertTagClipboardSave_AndAskOnLeavingTab()
        {
            // Slide 2 has one click effect and its note one SAnime tag, so the counts match.
            string file = Select(App.Pptx(Path.Combine(dir, "a.pptx"), "A", 1, "一", "<SAnime0>二"), 2);
            Button save = m.Field<Button>("buttonSave");
            // Save stays disabled until the note changes.
            Assert.False(save.Enabled);
            Note.Text = "前後";
            Assert.True(save.Enabled);
            Note.SelectionStart = 1;
            m.Field<ComboBox>("comboBoxTag").SelectedIndex = 1;
            m.Field<ComboBox>("comboBoxParam").SelectedIndex = 0;
            // Inserts "<SAnime0>" at the caret after "前", giving "前<SAnime0>後".
            m.Call("buttonInsertTag_Click");
            Assert.Equal("前<SAnime0>後", Note.Text);
            m.Field<ComboBox>("comboBoxTag").SelectedIndex = -1;    // 選択が外れても説明はそのまま
            Assert.NotEqual("", m.Field<TextBox>("textBoxTagDescription").Text);

            // Cuts "前" and pastes it at the end, giving "<SAnime0>後前".
            Note.Select(0, 1);
            m.Call("Cut_ToolStripMenuItem_Click");
            Note.SelectionStart = Note.TextLength;
            m.Call("Paste_ToolStripMenuItem_Click");
            m.Call("SelectAll_ToolStripMenuItem_Click");
            Assert.Equal("<SAnime0>後前", Note.SelectedText);
            m.Call("Copy_ToolStripMenuItem_Click");
            Assert.Equal("<SAnime0>後前", Clipboard.GetText());

            m.Call("buttonSave_Click");
            Assert.Equal("保存しました", App.Messages.Last());
            Assert.False(save.Enabled);
            // Saving writes only slide 2; slide 1 keeps "一".
            Assert.Equal(new[] { "一", "<SAnime0>後前" }, App.Notes(file));

            TabControl tabs = m.Field<TabControl>("tabControlMain");
            Note.Text = "<SAnime0>変更";
            // Leaving the tab with unsaved changes asks first; Cancel stays on tab 0.
            App.Answers.Enqueue(DialogResult.Cancel);
            tabs.SelectedIndex = 1;
            Assert.Equal(0, tabs.SelectedIndex);
            // Yes saves the note before the tab switches.
            App.Answers.Enqueue(DialogResult.Yes);
            tabs.SelectedIndex = 1;
            Assert.Equal(1, tabs.SelectedIndex);
            Assert.Equal(new[] { "一", "<SAnime0>変更" }, App.Notes(file));
            // The unsaved-note prompt appeared twice, once for each tab change.
            Assert.Equal(2, App.Messages.Count(t => t == SystemMessage.INFO_CANNOT_SAVE_TXT));
        }

        [Theory]
        [InlineData(1, "<SCaption0>字幕", DialogResult.Yes, "1番目スライド内の字幕の設定が正しくありません。", true, false)]
        [InlineData(1, "あ<SAnime0>い", DialogResult.No, "1番目スライド内のアニメーション設定とタグの数が一致してません。操作を続けますか？", false, true)]
        [InlineData(2, "<SAnime0>い<SAnime1>", DialogResult.Yes, "2番目スライド内のアニメーション設定とタグの数が一致してません。操作を続けますか？", true, false)]
        [InlineData(1, "<SCaption0>一\n二<SCaption1>", DialogResult.No, "動画作成時、字幕がSCaptionの設定どおりに表示されません。保存しますか？\n", false, false)]
        [InlineData(1, "<SCaption0>一\n二<SCaption1>", DialogResult.Yes, "動画作成時、字幕がSCaptionの設定どおりに表示されません。保存しますか？\n", true, false)]
        public void Save_ChecksCaptionsAnimationsAndLineBreaks(int slide, string text, DialogResult answer, string message, bool saved, bool kept)
        {
            // Slide 1 has no click effects and slide 2 has one, since App.Pptx puts clicks on the
            // last slide only.
            string[] notes = { "一", "<SAnime0>二" };
            string file = Select(App.Pptx(Path.Combine(dir, "a.pptx"), "A", 1, notes), slide);
            Note.Text = text;
            App.Answers.Enqueue(answer);
            m.Call("buttonSave_Click");
            // Messages[0] is the startup message, so the check's message is the first one after
            // it.
            Assert.Equal(message, App.Messages[1]);
            // The file's notes change only on the edited slide and only when the save went
            // through.
            if (saved)
            {
                notes[slide - 1] = text;
            }
            Assert.Equal(notes, App.Notes(file));
            // 保存しないときは編集を残すか（No で改行の確認を断ると）元のノートに戻す
            Assert.Equal(kept ? text : notes[slide - 1], Note.Text);
            Assert.Equal(kept, m.Field<Button>("buttonSave").Enabled);
        }

        [Fact]
        public void NoteEditWindow_ChecksAndSaves()
        {
            string file = Select(App.Pptx(Path.Combine(dir, "a.pptx"), "A", 0, "一", "二"), 2);
            // The queued action drives the note window opened by the next call, saving and closing
            // it.
            App.Answers.Enqueue(new Action<Form>(f =>
            {
                NoteEditForm form = (NoteEditForm)f;
                Assert.Equal("二", form.richTextBoxNote.Text);
                Assert.False(form.buttonSave.Enabled);
                form.richTextBoxNote.Text = "<SCaption1>別画面";
                form.Call("buttonSave_Click");
                form.Call("buttonClose_Click");
            }));
            m.Call("buttonSM_NoteEdit_Click");
            Assert.Equal(new[] { "一", "<SCaption1>別画面" }, App.Notes(file));
            // The lone SCaption1 tag gives the caption warning, yet the note is still saved.
            Assert.Equal(new[] { "2番目スライド内の字幕の設定が正しくありません。", "保存しました" }, App.Messages.Skip(1));
            Assert.Equal("<SCaption1>別画面", Note.Text);
            // The main form's note box and note list both pick up the change made in the other
            // window.
            Assert.Equal("<SCaption1>別画面", m.slideNoteList[1]);
        }

        [Fact]
        public void TestReading_FromCaretSegment_ArrowFollows_PressAgainStops_VoiceTabSamples()
        {
            // One slide whose note switches voice part-way through.
            Select(App.Pptx(Path.Combine(dir, "a.pptx"), "A", 0, "あい<SVChangeJPN>かきくけこさしすせそ"));
            List<string> read = new List<string>();
            // Records each text the voice controller starts reading.
            m.vc.StartReading += (s, e) => read.Add(e.Text);
            Button play = m.Field<Button>("buttonTestPlay");
            // The caret at 16 lies after "か": "あい" is 2 characters and "<SVChangeJPN>" 13, so the
            // segment after the tag starts at 15.
            Note.SelectionStart = 16;
            play.Call("OnClick", EventArgs.Empty);
            // Only the caret's segment is read, and it stays selected while being read.
            App.Pump(() => Note.SelectedText == "かきくけこさしすせそ");
            Assert.True(Note.ReadOnly);
            Assert.True(m.Field<PictureBox>("pictureBoxArrow").Visible);
            Assert.True(m.vc.IsPlaying());
            // A second press stops the reading, after which the note becomes editable again.
            play.Call("OnClick", EventArgs.Empty);
            Assert.False(m.vc.IsPlaying());
            App.Pump(() => !Note.ReadOnly);
            Assert.Equal(new[] { "かきくけこさしすせそ" }, read);

            m.Field<TextBox>("textBoxVS_DefaultVoiceSample").Text = "テスト";
            m.Call("buttonVS_TestPlay_Click");
            // Waits for the first sample to finish so the SAPI sample starts on its own.
            App.Pump(() => !m.vc.IsPlaying());
            m.Field<TextBox>("textBoxVS_SAPIVoiceSample").Text = "Test";
            m.Call("buttonVS_SAPIVoiceTestPlay_Click");
            Assert.True(m.vc.IsPlaying());
            App.Pump(() => !m.vc.IsPlaying());
            // Each press added exactly one reading.
            Assert.Equal(new[] { "かきくけこさしすせそ", "テスト", "Test" }, read);
        }

        [Theory]
        [InlineData("buttonPlayFirst_Click", 2, false, "いち,に,さん", 1)]
        [InlineData("buttonPlayOnly_Click", 2, false, "に,さん", 2)]
        [InlineData("buttonPlayManual_Click", 1, false, "いち|に,さん", 1)]
        [InlineData("buttonPlayAll_Click", 1, false, "いち,に,さん,し", 1)]
        [InlineData("buttonPlayFirst_Click", 1, true, "いち,に,さん,いち", 1)]
        public void SlideShow_ReadsNotes_StepsAnimations_WaitsCaptionsBgm_EndsAtSlide(string button, int slide, bool loop, string reads, int endSlide)
        {
            // 1 行目: 2 枚目にクリック効果、読み終わり後 1 秒、BGM。2 行目: 非アクティブ。3 行目: 連続再生の次
            string a = App.Pptx(Path.Combine(dir, "a.pptx"), "A", 1, "いち", "に<SAnime0>さん");
            // Row 1 is made inactive, so PlayAll goes from a straight to c.
            m.FileOpen(new[] { a, App.Pptx(Path.Combine(dir, "b.pptx"), "B", 0, "び"), App.Pptx(Path.Combine(dir, "c.pptx"), "C", 0, "し") });
            Grid.Rows[1].Cells["ColumnActive"].Value = "False";
            DataGridViewCellCollection row = Grid.Rows[0].Cells;
            // A 1-second wait after reading plus a silent 500 ms BGM at volume 50, on row 0 only.
            row["ColumnWaitAfterFinishReading"].Value = "1";
            row["ColumnBGM"].Value = "○";
            row["ColumnBGMFilename"].Value = App.Wav(Path.Combine(dir, "bgm.wav"), 500);
            row["ColumnBGMVolume"].Value = "50";
            Select(a, slide);
            m.Field<CheckBox>("checkBoxLoop").Checked = loop;
            List<string> read = new List<string>();
            List<DateTime> times = new List<DateTime>();
            m.vc.StartReading += (s, e) => { read.Add(e.Text); times.Add(DateTime.Now); };

            m.Call(button);
            // The mini control window is read from the slide show controller after the show
            // starts.
            MiniControlForm mini = m.ppt.Field<MiniControlForm>("miniControlForm");
            HashSet<string> captions = new HashSet<string>();
            bool bgm = false;
            // Parts split by "|" are the steps of manual play; each part is a run of readings
            // before Next must be pressed.
            string[] parts = reads.Split('|');
            int count = 0;
            foreach (string part in parts)
            {
                // Before each later part, check that nothing more was read during the wait, then
                // press Next.
                if (count > 0)
                {
                    App.Wait(1500);     // 手動再生は次へ進まない
                    Assert.Equal(count, read.Count);
                    mini.Call("buttonNext_Click");
                }
                count += part.Split(',').Length;
                // While pumping, the shown captions are collected and the BGM counts as played if
                // it was running at any moment.
                App.Pump(() =>
                {
                    captions.Add(mini.textBoxReadingText.Text);
                    bgm |= m.ppt.Field<Microsoft.DirectX.AudioVideoPlayback.Audio>("audio")?.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running;
                    return read.Count >= count && !m.vc.IsPlaying();
                });
            }
            // Only the first count readings are compared, since with loop playback keeps going.
            Assert.Equal(reads.Replace('|', ',').Split(','), read.Take(count));
            // Every text read must have appeared as a caption: Assert.Subset takes captions as the
            // superset.
            Assert.Subset(captions, new HashSet<string>(read.Take(count)));
            Assert.True(bgm);
            // スライドの間は読み終わり後のウェイト（1 秒）、アニメーションの後はすぐ
            int ni = read.IndexOf("に");
            // "に" and "さん" are split by an animation tag on the same slide, so they are less than
            // 1 s apart.
            Assert.True(times[ni + 1] - times[ni] < TimeSpan.FromSeconds(1));
            // When "に" is not first, it follows "いち" on the previous slide after the 1-second
            // wait; for PlayOnly it is first.
            Assert.True(ni == 0 || times[ni] - times[ni - 1] > TimeSpan.FromSeconds(1));
            // Without loop, waits for the show to end by closing or stopping; with loop, Exit
            // below ends it.
            App.Pump(() => mini.IsDisposed || mini.stopped || loop);
            // The mini window must still be visible at the end, except after PlayOnly.
            Assert.True(mini.Visible || button == "buttonPlayOnly_Click");
            if (!mini.IsDisposed)
            {
                mini.Call("buttonExit_Click");
            }
            App.Pump(() => mini.IsDisposed);
            // After closing, the main form shows endSlide; PlayOnly started on slide 2 stays on 2.
            Assert.Equal(endSlide, m.slidePos);
            // Exiting the show stops the BGM.
            Assert.Equal(Microsoft.DirectX.AudioVideoPlayback.StateFlags.Stopped, m.ppt.Field<Microsoft.DirectX.AudioVideoPlayback.Audio>("audio").State);
        }

        [Fact]
        public void SlideShow_NoteLessSlides_WaitSetTime_NextCancelsTheWait()
        {
            // 1 枚目と 3 枚目はノートなし（3 枚目にメディアでないクリック効果）、2 枚目は 3 秒ほど読む
            string a = App.Pptx(Path.Combine(dir, "a.pptx"), "A", 1, "", new string('あ', 50), "");
            Select(a, 1);
            // A slide with no note is shown for 2 s, and there is no extra wait after reading.
            m.Field<NumericUpDown>("numericUpDownSS_ViewSec").Value = 2;
            m.Field<NumericUpDown>("numericUpDownSS_StandSec").Value = 0;     // 読み終わり後はすぐ次へ
            m.Call("buttonPlayFirst_Click");
            MiniControlForm mini = m.ppt.Field<MiniControlForm>("miniControlForm");
            DateTime reading = DateTime.MaxValue;
            // Records when slide 2 starts reading; MaxValue until then.
            m.vc.StartReading += (s, e) => reading = DateTime.Now;
            // Next during slide 1's wait skips the rest of it.
            mini.Call("buttonNext_Click");      // 1 枚目の待ち時間中に次へ
            App.Pump(() => m.ppt.Field<int>("currentSlidePos") == 3);
            DateTime third = DateTime.Now;
            // Reaching slide 3 must take more than 2.5 s from the start of slide 2's reading, so
            // its 50 characters were read out.
            Assert.True(third - reading > TimeSpan.FromSeconds(2.5), "2 枚目を読み終える前に進んだ");
            App.Pump(() => mini.stopped);
            // Slide 3 has no note, so about 2 s pass before the show stops; its click effect does
            // not hold it.
            Assert.True(DateTime.Now - third > TimeSpan.FromSeconds(1.8), "設定の待ち時間を待たなかった");
            mini.Call("buttonExit_Click");
            App.Pump(() => mini.IsDisposed);
        }

        /// 終了して起動し直す
        private void Restart()
        {
            App.Quit(m);
            m = App.Start();
        }

        [Fact]
        public void SlideShowSettings_BgmWaitActiveVoiceOfRow()
        {
            Select(App.Pptx(Path.Combine(dir, "a.pptx"), "A", 0, "一"));
            DataGridViewCellCollection row = Grid.Rows[0].Cells;
            string wav = App.Wav(Path.Combine(dir, "bgm.wav"), 3000);
            // A .pptx chosen as BGM is refused and leaves the BGM cell empty.
            App.Answers.Enqueue(Path.Combine(dir, "a.pptx"));
            m.Call("buttonSS_FileSelect_Click");
            Assert.Equal("対応していないファイルです", App.Messages.Last());
            Assert.Equal("", row["ColumnBGM"].Value);
            App.Answers.Enqueue(wav);
            m.Call("buttonSS_FileSelect_Click");
            Assert.Equal(new object[] { "○", wav }, new[] { row["ColumnBGM"].Value, row["ColumnBGMFilename"].Value });
            Assert.True(m.fileInfo.bgm);

            m.Call("buttonSS_TestPlay_Click");
            // Kept so the test can see that this first playback stops.
            Microsoft.DirectX.AudioVideoPlayback.Audio played = m.audio;
            Assert.Equal(Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running, played.State);
            m.Field<NumericUpDown>("numericUpDownSS_Volume").Value = 30;    // 試聴中に音量を変えると元の曲は止まる
            Assert.Equal(Microsoft.DirectX.AudioVideoPlayback.StateFlags.Stopped, played.State);
            m.Call("buttonSS_TestPlay_Click");
            m.Call("buttonSS_TestStop_Click");
            Assert.Equal(Microsoft.DirectX.AudioVideoPlayback.StateFlags.Stopped, m.audio.State);
            Assert.Equal("30", Convert.ToString(row["ColumnBGMVolume"].Value));
            Assert.Equal(30, m.fileInfo.bgmVolume);
            // The mapped volume for 30 is -0.15*900 + 1350 - 3000 = -1785.
            Assert.Equal((int)(-0.15 * 30 * 30 + 45 * 30 - 3000), m.audio.Volume);
            m.Field<NumericUpDown>("numericUpDownSS_StandSec").Value = 4;
            m.Field<RadioButton>("radioButtonSS_ActiveOff").Checked = true;
            m.Field<RadioButton>("radioButtonSS_SAPIVoice").Checked = true;
            Assert.Equal(4, m.fileInfo.waitsec);
            Assert.True(m.voice_setting.so_sapi);
            // Cells 2 to 7 are voice, wait, BGM mark, BGM file, volume and active.
            Assert.Equal(new[] { Defines.Application.Foreign, "4", "○", wav, "30", "False" }, Enumerable.Range(2, 6).Select(i => Convert.ToString(row[i].Value)));

            // 行の設定はプレイリストと共に残り、選び直すと画面に戻る
            Restart();
            // After Restart the row is reselected from the saved play list.
            Select(Column("ColumnFilename")[0]);
            Assert.Equal(wav, m.Field<TextBox>("textBoxSS_BGMFilename").Text);
            Assert.Equal(30, m.Field<NumericUpDown>("numericUpDownSS_Volume").Value);
            Assert.True(m.Field<RadioButton>("radioButtonSS_ActiveOff").Checked);
            Assert.True(m.Field<RadioButton>("radioButtonSS_SAPIVoice").Checked);
            m.Call("buttonSS_Remove_Click");
            // Remove clears the BGM mark, file and volume (cells 4 to 6).
            Assert.Equal(new[] { "", "", "" }, Enumerable.Range(4, 3).Select(i => Convert.ToString(Grid.Rows[0].Cells[i].Value)));
            Assert.False(m.fileInfo.bgm);
        }

        [Fact]
        public void SlideShowSettings_CaptionFontColourOptions_DefaultsAndSave()
        {
            // 20f answers the font dialog and Red the colour dialog opened next.
            App.Answers.Enqueue(20f);
            m.Call("buttonSS_FontSetting_Click");
            App.Answers.Enqueue(Color.Red);
            m.Call("pictureBoxSS_FontColor_Click");
            m.Field<CheckBox>("checkBoxSS_MiniControl").Checked = false;
            m.Field<CheckBox>("checkBoxSS_ViewTag").Checked = true;
            m.Field<RadioButton>("radioButtonManual").Checked = true;
            m.Field<NumericUpDown>("numericUpDownSS_ViewSec").Value = 7;
            m.Field<CheckBox>("checkBoxRepeat").Checked = true;
            Assert.Equal("20", m.Field<TextBox>("textBoxSS_FontSize").Text);
            Assert.Equal(20f, m.sss_setting.sss_caption_font.Size);
            Assert.Equal(Color.Red.ToArgb(), m.sss_setting.sss_caption_color.ToArgb());
            Assert.Equal(new[] { false, true, false, true }, new[] { m.sss_setting.sss_view_minicontrol, m.sss_setting.sss_view_tag, m.sss_setting.sss_auto_presentation, m.sss_setting.sss_repeat });
            Assert.Equal(7, m.sss_setting.sss_view_sec_when_note_is_null);
            // Saved before Restart so the values below come back from storage.
            m.Call("buttonSS_SaveFont_Click");

            Restart();
            Assert.Equal("20", m.Field<TextBox>("textBoxSS_FontSize").Text);
            Assert.Equal(Color.Red.ToArgb(), m.Field<PictureBox>("pictureBoxSS_FontColor").BackColor.ToArgb());
            Assert.False(m.Field<CheckBox>("checkBoxSS_MiniControl").Checked);
            Assert.True(m.Field<CheckBox>("checkBoxSS_ViewTag").Checked);
            Assert.True(m.Field<RadioButton>("radioButtonManual").Checked);
            Assert.Equal(7, m.Field<NumericUpDown>("numericUpDownSS_ViewSec").Value);
            Assert.True(m.Field<CheckBox>("checkBoxRepeat").Checked);

            // Defaults are size 16, mini control on, tags hidden, automatic show, no repeat and
            // white captions.
            m.Call("buttonSS_DefaultFont_Click");
            Assert.Equal("16", m.Field<TextBox>("textBoxSS_FontSize").Text);
            Assert.True(m.Field<CheckBox>("checkBoxSS_MiniControl").Checked);
            Assert.True(m.Field<RadioButton>("radioButtonAuto").Checked);
            Assert.Equal(new[] { true, false, true, false }, new[] { m.sss_setting.sss_view_minicontrol, m.sss_setting.sss_view_tag, m.sss_setting.sss_auto_presentation, m.sss_setting.sss_repeat });
            Assert.Equal(Color.White.ToArgb(), m.sss_setting.sss_caption_color.ToArgb());
        }

        /// 数値入力欄の確認（Mono では Validating から）: 表示されたメッセージ（なければ null）と入力の取り消し
        private Tuple<string, bool> Validate(string box, string text)
        {
            MaskedTextBox b = m.Field<MaskedTextBox>(box);
            b.Text = text;
            // Messages are counted first so only messages from this check are returned; more than
            // one new message makes SingleOrDefault throw.
            int count = App.Messages.Count;
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            m.Call("maskedTextBox_Validating", b, e);
            return Tuple.Create(App.Messages.Skip(count).SingleOrDefault(), e.Cancel);
        }

        [Fact]
        public void VoiceSettings_ControlsAndSave()
        {
            // Moving the controls must update the text boxes and voice_setting at once.
            m.Field<TrackBar>("trackBarVS_Speed").Value = 7;
            m.Field<TrackBar>("trackBarVS_Pitch").Value = 2;
            m.Field<TrackBar>("trackBarVS_SAPIVolume").Value = 40;
            m.Field<ComboBox>("comboBoxVS_Sex").SelectedIndex = 1;
            m.Field<ComboBox>("comboBoxVS_Rate").SelectedIndex = 0;
            m.Field<CheckBox>("checkBoxVS_SampleVoice").Checked = true;
            Assert.Equal(new[] { "7", "2", "40" }, new[] { "textBoxVS_Speed", "textBoxVS_Pitch", "textBoxVS_SAPIVolume" }.Select(t => m.Field<TextBox>(t).Text));
            VoiceSetting v = m.voice_setting;
            Assert.Equal(new uint[] { 7, 2, 2000, 2 }, new[] { v.so_speed, v.so_pitch, v.so_sex, v.so_rate });
            Assert.Equal(40, v.so_spvolume);
            Assert.True(v.so_output_sample_voice);
            // 1.5 is in range, so there is no message and no cancel.
            Assert.Equal(Tuple.Create((string)null, false), Validate("maskedTextBoxVS_fast", "1.5"));
            Assert.Equal(1.5, v.so_fast);
            // Saved here so Restart below reads the values back.
            m.Call("buttonVS_SaveVoice_Click");

            Restart();
            Assert.Equal(7, m.Field<TrackBar>("trackBarVS_Speed").Value);
            Assert.Equal("2", m.Field<TextBox>("textBoxVS_Pitch").Text);
            Assert.Equal(40, m.Field<TrackBar>("trackBarVS_SAPIVolume").Value);
            Assert.Equal(0, m.Field<ComboBox>("comboBoxVS_Rate").SelectedIndex);
            Assert.True(m.Field<CheckBox>("checkBoxVS_SampleVoice").Checked);
            Assert.Equal("1.5", m.Field<MaskedTextBox>("maskedTextBoxVS_fast").Text);
            Assert.Equal(1.5, m.voice_setting.so_fast);
        }

        [Theory]
        [InlineData("maskedTextBoxVS_fast", "0.0", "倍速モードの値はは0.1～3.0の値を入力してください。")]
        [InlineData("maskedTextBoxVS_fast", "3.1", "倍速モードの値はは0.1～3.0の値を入力してください。")]
        [InlineData("maskedTextBoxVS_fast", "3.0", null)]
        [InlineData("maskedTextBox_resolution", "239", "画像度は240～1080の値を入力してください。")]
        [InlineData("maskedTextBox_resolution", "1081", "画像度は240～1080の値を入力してください。")]
        [InlineData("maskedTextBox_resolution", "1080", null)]
        [InlineData("maskedTextBox_resolution", "", "数値を入力してください")]
        [InlineData("maskedTextBox_frames", "1", "フレーム数は2～30の値を入力してください。")]
        [InlineData("maskedTextBox_frames", "31", "フレーム数は2～30の値を入力してください。")]
        [InlineData("maskedTextBox_frames", "30", null)]
        public void NumberInputs_AreChecked(string box, string text, string message)
        {
            // Kept so the box can be put back at the end.
            string before = m.Field<MaskedTextBox>(box).Text;
            // Picks the stored value that belongs to the box under test.
            Func<double> stored = () => new double[] { m.voice_setting.so_fast, m.cvs_setting.cvs_resolution, m.cvs_setting.cvs_frames }[box == "maskedTextBoxVS_fast" ? 0 : box == "maskedTextBox_resolution" ? 1 : 2];
            double old = stored();
            // A message is expected exactly when the input is refused, and refusing cancels the
            // event.
            Assert.Equal(Tuple.Create(message, message != null), Validate(box, text));
            Assert.Equal(message == null ? double.Parse(text) : old, stored());    // 正しくない値は設定されない
            Validate(box, before);  // 正しくない値のままでは画面を閉じられない
        }

        [Fact]
        public void VideoSettings_CaptionColoursFont_DefaultsAndSave()
        {
            // Valid values go through the same check as typed input.
            Validate("maskedTextBox_resolution", "720");
            Validate("maskedTextBox_frames", "24");
            m.Field<CheckBox>("checkBoxCVS_Caption").Checked = false;
            m.Field<CheckBox>("checkBoxCVS_SplitLine").Checked = false;
            App.Answers.Enqueue(Color.Blue);
            m.Call("pictureBoxCVS_BackColor_Click");
            App.Answers.Enqueue(Color.Yellow);
            m.Call("pictureBoxCVS_FontColor_Click");
            App.Answers.Enqueue(48f);
            m.Call("buttonCVS_FontSetting_Click");
            // 48 is above the 8 to 36 range, so it is refused and the size stays 12.
            Assert.Equal("フォントサイズは8～36まで選択してください", App.Messages.Last());
            Assert.Equal(12f, m.cvs_setting.cvs_caption_font.Size);
            App.Answers.Enqueue(36f);
            m.Call("buttonCVS_FontSetting_Click");
            Assert.Equal("36", m.Field<TextBox>("textBoxCVS_FontSize").Text);
            CreateVideoSettings c = m.cvs_setting;
            Assert.Equal(new object[] { 720, 24, false, false, Color.Blue.ToArgb(), Color.Yellow.ToArgb(), 36f },
                new object[] { c.cvs_resolution, c.cvs_frames, c.cvs_view_caption, c.cvs_caption_SplitLine, c.cvs_BackColor.ToArgb(), c.cvs_FontColor.ToArgb(), c.cvs_caption_font.Size });
            // Saved before Restart so the values come back.
            m.Call("buttonCVS_SaveVideo_Click");

            Restart();
            Assert.Equal(new[] { "720", "24", "36" }, new[] { "maskedTextBox_resolution", "maskedTextBox_frames", "textBoxCVS_FontSize" }.Select(t => m.Field<TextBoxBase>(t).Text));
            Assert.False(m.Field<CheckBox>("checkBoxCVS_Caption").Checked);
            Assert.Equal(Color.Yellow.ToArgb(), m.Field<PictureBox>("pictureBoxCVS_FontColor").BackColor.ToArgb());

            // Defaults are 360, 5 frames, captions and line split on, black background, white text
            // and size 12.
            m.Call("buttonCVS_DefaultVideo_Click");
            c = m.cvs_setting;
            Assert.Equal(new object[] { 360, 5, true, true, Color.Black.ToArgb(), Color.White.ToArgb(), 12f },
                new object[] { c.cvs_resolution, c.cvs_frames, c.cvs_view_caption, c.cvs_caption_SplitLine, c.cvs_BackColor.ToArgb(), c.cvs_FontColor.ToArgb(), c.cvs_caption_font.Size });
            Assert.Equal("360", m.Field<MaskedTextBox>("maskedTextBox_resolution").Text);
        }

        [Fact]
        public void RecordAllNotes_ToSoundFiles()
        {
            // The second value of the voice-change tag, used to switch slide 3 to a SAPI voice.
            string sapiVoice = new TagList().TagSVChange.values[1];
            // Notes split into segments at voice-change and animation tags: slide 1 gives two
            // files, slides 2 and 3 one each.
            Select(App.Pptx(Path.Combine(dir, "r.pptx"), "録音", 0, "あいうえおか<SVChangeJPN>あいうえおかきくけこさし", "<SCaption0>字幕<SCaption1>あいうえおかきくけ<SAnime0>", "<SVChange" + sapiVoice + ">あ"));
            string folder = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            App.Answers.Enqueue(folder);
            // The folder dialog gets the output folder; the files go under a subfolder named after
            // the title.
            m.RecAllNote();
            string rec = folder + @"\録音\";
            Assert.Equal("ノートの録音が完了しました。\r\n" + folder + @"\録音", App.Messages.Last());
            // Files under the recording prefix, named slide_segment and sorted.
            string[] files = Directory.GetFiles(dir).Where(f => f.StartsWith(rec)).Select(f => f.Substring(rec.Length)).OrderBy(f => f).ToArray();
            Assert.Equal(new[] { "1_1.wav", "1_2.wav", "2_1.wav", "3_1.wav" }, files);
            // SAPI の声に切り替えた部分は SAPI で録音する（22050 Hz）
            Assert.Equal(new[] { 16000, 22050 }, new[] { "1_1.wav", "3_1.wav" }.Select(f => BitConverter.ToInt32(File.ReadAllBytes(rec + f), 24)));
            // 無音の WAV の長さは読む文字数に比例する（字幕とタグは読まない）
            long[] data = files.Select(f => new FileInfo(rec + f).Length - 44).ToArray();
            // After the 44-byte header, 1_1 holds 6 characters, 1_2 twelve and 2_1 nine (caption
            // text and tags are not read), so 1_2 is twice and 2_1 one and a half times 1_1.
            Assert.Equal(new[] { data[0] * 2, data[0] * 3 }, new[] { data[1], data[2] * 2 });
        }

        /// プレゼンテーションの各スライドのメインシーケンスの効果の数
        private int[] Effects()
        {
            // Reads Count of each slide of the controller's presentation object by reflection.
            return ((System.Collections.IEnumerable)m.ppt.Field<object>("presentation").Field<object>("Slides")).Cast<object>().Select(x => x.Field<int>("Count")).ToArray();
        }

        [Theory]
        [InlineData("ToolStripMenuItem_CreatePPSX_NoPassword_Click", null)]
        [InlineData("ToolStripMenuItem_CreatePPSX_Password_Click", "pw")]
        public void CreatePpsx_EmbedsRecordedNotesAndTimings_Saves(string menu, string password)
        {
            Select(App.Pptx(Path.Combine(dir, "p.pptx"), "P", 1, "いち", "", "に<SAnime0>さん"));
            string ppsx = Path.Combine(dir, "p.ppsx");
            // One second earlier so file times rounded down still count as new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            if (password != null)
            {
                // The password window is answered before the save dialog, in the order they open.
                App.Answers.Enqueue(new Action<Form>(f =>
                {
                    ((PasswordForm)f).textBoxPassword.Text = password;
                    f.DialogResult = DialogResult.OK;
                }));
            }
            App.Answers.Enqueue(ppsx);
            m.Call(menu);
            Assert.Equal("ファイルの生成が完了しました。", App.Messages.Last());
            using (PresentationDocument doc = PresentationDocument.Open(ppsx, false))
            {
                Assert.Equal(DocumentFormat.OpenXml.PresentationDocumentType.Slideshow, doc.DocumentType);
            }
            // ノートを区切りごとに録音し、再生効果として埋め込む（3 枚目はクリック効果と 2 つの音声）、スライドのタイミングで進める
            object p = m.ppt.Field<object>("presentation");
            Assert.Equal(password, p.Field<string>("WritePassword"));
            Assert.Equal("ppSlideShowUseSlideTimings", p.Field<object>("AdvanceMode").ToString());
            // Slide 1 has one audio, slide 2 none for its empty note, slide 3 one click effect and
            // two audios.
            Assert.Equal(new[] { 1, 0, 3 }, Effects());
            string rec = Defines.Application.AppDataPath + @"\rec\";
            // Each recorded segment file must have been rewritten during this run.
            Assert.All(new[] { "1_1", "3_1", "3_2" }, f => Assert.True(File.GetLastWriteTime(rec + f + ".wav") > start));
        }

        [Fact]
        public void CreateVideo_WithCaptions_ThroughThreadCreateVideo()
        {
            Select(App.Pptx(Path.Combine(dir, "v.pptx"), "V", 0, "いち", "<SCaption0>字幕です<SCaption1>にい"));
            // 720 set here shows up in the listing's first line.
            Validate("maskedTextBox_resolution", "720");
            string wmv = Path.Combine(dir, "v.wmv");
            App.Answers.Enqueue(wmv);
            m.Call("ToolStripMenuItem_CreateVideo_Click");
            // Waits for the video thread to finish.
            App.Pump(() => !m.bCreateVideoFlag);
            Assert.Equal(new[] { "動画作成を開始します。", "動画の作成が完了しました。" }, App.Messages.Skip(1));
            // 動画の代わりの一覧: 設定の解像度、各スライドの音声の再生と字幕（字幕タグの中身、なければ読む文）
            string[] video = File.ReadAllLines(wmv);
            // Frames stay at the default of 5.
            Assert.EndsWith("720p, 5 fps, quality 85", video[0]);
            Assert.Matches(@"MediaPlay .*rec\\1_1\.wma", video[2]);
            // Slide 1 has no caption tag, so its caption is the text read.
            Assert.Matches("Appear .*HideOnNextClick \"いち\"", video[3]);
            Assert.Matches(@"MediaPlay .*rec\\2_1\.wma", video[5]);
            // Slide 2 shows the caption tag's content instead of the text read.
            Assert.Matches("Appear .*HideOnNextClick \"字幕です\"", video[6]);
            Assert.Equal(7, video.Length);
        }

        [Fact]
        public void OpenReload_SettingsUserDicActivationWindows_QuitSaves()
        {
            string file = Select(App.Pptx(Path.Combine(dir, "a.pptx"), "A", 0, "一", "二"), 2);
            // Opens the selected file in the presentation application, which must be visible and
            // hold the same file.
            m.Call("ToolStripMenuItem_OpenPPT_Click");
            Assert.Equal("msoTrue", m.ppt.Call("GetVisible").ToString());
            Assert.Equal(file, m.ppt.Field<object>("presentation").Field<string>("FullName"));
            using (OXMLControl.PPT.PPTControl pc = new OXMLControl.PPT.PPTControl(file))
            {
                // The note is changed outside the form; Reload must show it and keep slide 2.
                Assert.True(pc.OpenPackage() && pc.WriteNoteText(2, "外で変更"));
            }
            m.Call("ToolStripMenuItem_Reload_Click");
            Assert.Equal(2, m.slidePos);
            Assert.Equal("外で変更", Note.Text);

            // 設定画面: 出力設定は認証までロック、OK で保存して閉じる
            SettingsForm settings = m.baseForm.settingsForm;
            // Output settings stay locked until activation.
            m.Call("ToolStripMenuItem_Settings_Click");
            Assert.True(settings.Visible);
            Assert.False(settings.Field<GroupBox>("groupBoxOutput").Enabled);
            settings.Field<CheckBox>("checkBoxViewRemoveWarning").Checked = false;
            // OK saves the setting and hides the form.
            settings.Call("buttonOK_Click");
            Assert.False(settings.Visible);
            Assert.False(m.app_setting.app_view_remove_warning);

            // ユーザー辞書: 読みはカタカナのみ、保存して日本語音声に渡す
            UserDicForm dic = m.baseForm.userDicForm;
            m.Call("ToolStripMenuItem_UserDic_Click");
            Assert.True(dic.Visible);
            dic.Field<TextBox>("textBoxWord").Text = "蒼";
            dic.Field<TextBox>("textBoxReading").Text = "あお";
            // A hiragana reading is refused with a message.
            dic.Call("buttonAdd_Click");
            Assert.Equal("読みは全角カタカナで入力してください。", App.Messages.Last());
            dic.Field<TextBox>("textBoxReading").Text = "アオ";
            dic.Call("buttonAdd_Click");
            // The dictionary file holds one word and its reading per line, tab-separated.
            Assert.Equal("蒼\tアオ\r\n", File.ReadAllText(Defines.Application.AppDataPath + @"\userdic.dat"));
            Assert.Equal(new[] { "蒼" }, dic.Field<ListView>("listViewUserDic").Items.Cast<ListViewItem>().Select(i => i.Text));

            // The certify menu shows the activation form again.
            m.Call("toolStripMenuItem_UserCertify_Click");
            Assert.True(m.actSelectForm.Visible);

            // 終了でプレイリスト・画面の位置と大きさ・設定を保存する
            m.SetBounds(30, 20, 820, 610);
            Restart();
            Assert.Equal(new[] { file }, Column("ColumnFilename"));
            Assert.Equal(new[] { 30, 20, 820, 610 }, new[] { m.Left, m.Top, m.Width, m.Height });
            Assert.False(m.app_setting.app_view_remove_warning);
            m.Call("ToolStripMenuItem_DeleteFileAll_Click");
            Assert.Equal(0, Grid.Rows.Count);
            // Start clears Messages, so only the startup message has been shown since the restart.
            Assert.Equal(new[] { "起動します" }, App.Messages);
        }
    }
}
