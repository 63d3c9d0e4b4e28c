using System;
using System.Drawing;
using System.Windows.Forms;
using BraroNex.Functions;

namespace BraroNex.Forms
{
	partial class MainForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStripMain = new MenuStrip();
			this.FileToolStripMenuItem = new ToolStripMenuItem();
			this.ToolStripMenuItem_AddFile = new ToolStripMenuItem();
			this.ToolStripMenuItem_AddFolder = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.ToolStripMenuItem_OpenPlayList = new ToolStripMenuItem();
			this.ToolStripMenuItem_SavePlayList = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.ToolStripMenuItem_Quit = new ToolStripMenuItem();
			this.ActionToolStripMenuItem = new ToolStripMenuItem();
			this.ToolStripMenuItem_Play = new ToolStripMenuItem();
			this.ToolStripMenuItem_OpenPPT = new ToolStripMenuItem();
			this.ToolStripMenuItem_Reload = new ToolStripMenuItem();
			this.ToolStripMenuItem_Property = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.ToolStripMenuItem_RecAllNote = new ToolStripMenuItem();
			this.ToolStripMenuItem_CreatePPSX = new ToolStripMenuItem();
			this.ToolStripMenuItem_CreatePPSX_Password = new ToolStripMenuItem();
			this.ToolStripMenuItem_CreatePPSX_NoPassword = new ToolStripMenuItem();
			this.ToolStripMenuItem_CreateVideo = new ToolStripMenuItem();
			this.ToolStripMenuItem_CreateVideo_skyfish = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.ToolStripMenuItem_WaitAfterFinishReading = new ToolStripMenuItem();
			this.ToolStripMenuItem_DeleteFile = new ToolStripMenuItem();
			this.ToolStripMenuItem_DeleteFileAll = new ToolStripMenuItem();
			this.ToolToolStripMenuItem = new ToolStripMenuItem();
			this.ToolStripMenuItem_Settings = new ToolStripMenuItem();
			this.ToolStripMenuItem_UserDic = new ToolStripMenuItem();
			this.toolStripMenuItem_UserCertify = new ToolStripMenuItem();
			this.contextMenuStripNote = new ContextMenuStrip(this.components);
			this.Cut_ToolStripMenuItem = new ToolStripMenuItem();
			this.Copy_ToolStripMenuItem = new ToolStripMenuItem();
			this.Paste_ToolStripMenuItem = new ToolStripMenuItem();
			this.SelectAll_ToolStripMenuItem = new ToolStripMenuItem();
			this.splitContainerMain = new JDSplitContainer();
			this.dataGridViewPlayList = new DataGridView();
			this.ColumnTitle = new DataGridViewTextBoxColumn();
			this.ColumnFilename = new DataGridViewTextBoxColumn();
			this.ColumnVoiceType = new DataGridViewTextBoxColumn();
			this.ColumnWaitAfterFinishReading = new DataGridViewTextBoxColumn();
			this.ColumnBGM = new DataGridViewTextBoxColumn();
			this.ColumnBGMFilename = new DataGridViewTextBoxColumn();
			this.ColumnBGMVolume = new DataGridViewTextBoxColumn();
			this.ColumnActive = new DataGridViewTextBoxColumn();
			this.buttonFileUp = new Button();
			this.buttonFileDown = new Button();
			this.buttonDeleteFile = new Button();
			this.buttonPlayFirst = new Button();
			this.buttonPlayOnly = new Button();
			this.buttonPlayManual = new Button();
			this.buttonPlayAll = new Button();
			this.labelSlideNumber = new Label();
			this.buttonSM_NoteEdit = new Button();
			this.richTextBoxSM_Note = new RichTextBox();
			this.checkBoxPreviewImage = new CheckBox();
			this.buttonGetPreviewImage = new Button();
			this.buttonStopPreviewImage = new Button();
			this.tabControlMain = new TabControl();
			this.tabPageContents_new = new TabPage();
			this.buttonTestPlay = new JDButton();
			this.label1 = new Label();
			this.comboBoxTag = new ComboBox();
			this.comboBoxParam = new ComboBox();
			this.buttonInsertTag = new Button();
			this.buttonSave = new Button();
			this.textBoxTagDescription = new TextBox();
			this.listViewThumbnail = new ListView();
			this.imageListThumbnail = new ImageList(this.components);
			this.panelNote = new Panel();
			this.pictureBoxArrow = new PictureBox();
			this.richTextBoxNote = new JDRichTextBoxNote();
			this.tabPageSlideShowSettings = new TabPage();
			this.groupBoxSS_File = new GroupBox();
			this.label2 = new Label();
			this.textBoxSS_FileName = new TextBox();
			this.buttonSS_OpenFolder = new Button();
			this.label3 = new Label();
			this.textBoxSS_BGMFilename = new TextBox();
			this.buttonSS_FileSelect = new Button();
			this.buttonSS_TestPlay = new Button();
			this.buttonSS_TestStop = new Button();
			this.buttonSS_Remove = new Button();
			this.label4 = new Label();
			this.numericUpDownSS_Volume = new NumericUpDown();
			this.label5 = new Label();
			this.numericUpDownSS_StandSec = new NumericUpDown();
			this.panelSS_Voice = new Panel();
			this.label6 = new Label();
			this.radioButtonSS_DefaultVoice = new RadioButton();
			this.radioButtonSS_SAPIVoice = new RadioButton();
			this.panelSS_Active = new Panel();
			this.label7 = new Label();
			this.radioButtonSS_ActiveOn = new RadioButton();
			this.radioButtonSS_ActiveOff = new RadioButton();
			this.groupBoxSS_Play = new GroupBox();
			this.panelSS_Timing = new Panel();
			this.radioButtonAuto = new RadioButton();
			this.radioButtonManual = new RadioButton();
			this.checkBoxLoop = new CheckBox();
			this.checkBoxRepeat = new CheckBox();
			this.checkBoxCurrentSlide = new CheckBox();
			this.label8 = new Label();
			this.numericUpDownSS_ViewMin = new NumericUpDown();
			this.label9 = new Label();
			this.numericUpDownSS_ViewSec = new NumericUpDown();
			this.label10 = new Label();
			this.checkBoxSS_MiniControl = new CheckBox();
			this.checkBoxSS_Caption = new CheckBox();
			this.checkBoxSS_ViewTag = new CheckBox();
			this.label11 = new Label();
			this.textBoxSS_FontName = new TextBox();
			this.textBoxSS_FontStyle = new TextBox();
			this.textBoxSS_FontSize = new TextBox();
			this.buttonSS_FontSetting = new Button();
			this.label12 = new Label();
			this.pictureBoxSS_FontColor = new PictureBox();
			this.buttonSS_DefaultFont = new Button();
			this.buttonSS_SaveFont = new Button();
			this.tabPageVoiceSettings = new TabPage();
			this.groupBoxVS_Default = new GroupBox();
			this.label13 = new Label();
			this.comboBoxVS_Sex = new ComboBox();
			this.checkBoxVS_Compact = new CheckBox();
			this.label14 = new Label();
			this.comboBoxVS_Voice = new ComboBox();
			this.label15 = new Label();
			this.comboBoxVS_Rate = new ComboBox();
			this.label16 = new Label();
			this.trackBarVS_Speed = new TrackBar();
			this.textBoxVS_Speed = new TextBox();
			this.label17 = new Label();
			this.trackBarVS_Pitch = new TrackBar();
			this.textBoxVS_Pitch = new TextBox();
			this.label18 = new Label();
			this.trackBarVS_Intonation = new TrackBar();
			this.textBoxVS_Intonation = new TextBox();
			this.label19 = new Label();
			this.trackBarVS_Volume = new TrackBar();
			this.textBoxVS_Volume = new TextBox();
			this.label20 = new Label();
			this.maskedTextBoxVS_fast = new MaskedTextBox();
			this.label21 = new Label();
			this.label22 = new Label();
			this.textBoxVS_DefaultVoiceSample = new TextBox();
			this.buttonVS_DefaultVoiceTestPlay = new Button();
			this.groupBoxVS_SAPI = new GroupBox();
			this.label23 = new Label();
			this.comboBoxVS_SAPIVoice = new ComboBox();
			this.label24 = new Label();
			this.trackBarVS_SAPISpeed = new TrackBar();
			this.textBoxVS_SAPISpeed = new TextBox();
			this.label25 = new Label();
			this.trackBarVS_SAPIVolume = new TrackBar();
			this.textBoxVS_SAPIVolume = new TextBox();
			this.label26 = new Label();
			this.textBoxVS_SAPIVoiceSample = new TextBox();
			this.buttonVS_SAPIVoiceTestPlay = new Button();
			this.checkBoxVS_SampleVoice = new CheckBox();
			this.buttonVS_SaveVoice = new Button();
			this.tabPageCreateVideoSettings = new TabPage();
			this.label27 = new Label();
			this.maskedTextBox_resolution = new MaskedTextBox();
			this.label28 = new Label();
			this.maskedTextBox_frames = new MaskedTextBox();
			this.checkBoxCVS_Caption = new CheckBox();
			this.checkBoxCVS_SplitLine = new CheckBox();
			this.label29 = new Label();
			this.pictureBoxCVS_BackColor = new PictureBox();
			this.label30 = new Label();
			this.textBoxCVS_FontName = new TextBox();
			this.textBoxCVS_FontStyle = new TextBox();
			this.textBoxCVS_FontSize = new TextBox();
			this.buttonCVS_FontSetting = new Button();
			this.label31 = new Label();
			this.pictureBoxCVS_FontColor = new PictureBox();
			this.buttonCVS_DefaultVideo = new Button();
			this.buttonCVS_SaveVideo = new Button();
			this.tabPageVoiceDone = new TabPage();
			this.timerStartup = new Timer(this.components);
			this.timerRockey2 = new Timer(this.components);
			this.openFileDialogAddFile = new OpenFileDialog();
			this.folderBrowserDialogAddFolder = new FolderBrowserDialog();
			this.toolTipMain = new ToolTip(this.components);
			this.menuStripMain.SuspendLayout();
			this.contextMenuStripNote.SuspendLayout();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			this.SuspendLayout();
			// menuStripMain
			this.menuStripMain.Items.AddRange(new ToolStripItem[] {
			this.FileToolStripMenuItem, this.ActionToolStripMenuItem, this.ToolToolStripMenuItem});
			// FileToolStripMenuItem
			this.FileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.ToolStripMenuItem_AddFile, this.ToolStripMenuItem_AddFolder, this.toolStripSeparator1,
			this.ToolStripMenuItem_OpenPlayList, this.ToolStripMenuItem_SavePlayList, this.toolStripSeparator2,
			this.ToolStripMenuItem_Quit});
			this.FileToolStripMenuItem.Text = "ファイル(&F)";
			// ToolStripMenuItem_AddFile
			this.ToolStripMenuItem_AddFile.Text = "ファイルの追加...";
			this.ToolStripMenuItem_AddFile.Click += new EventHandler(this.ToolStripMenuItem_AddFile_Click);
			// ToolStripMenuItem_AddFolder
			this.ToolStripMenuItem_AddFolder.Text = "フォルダの追加...";
			this.ToolStripMenuItem_AddFolder.Click += new EventHandler(this.ToolStripMenuItem_AddFolder_Click);
			// ToolStripMenuItem_OpenPlayList
			this.ToolStripMenuItem_OpenPlayList.Text = "プレイリストを開く...";
			this.ToolStripMenuItem_OpenPlayList.Click += new EventHandler(this.ToolStripMenuItem_OpenPlayList_Click);
			// ToolStripMenuItem_SavePlayList
			this.ToolStripMenuItem_SavePlayList.Text = "プレイリストを保存...";
			this.ToolStripMenuItem_SavePlayList.Click += new EventHandler(this.ToolStripMenuItem_SavePlayList_Click);
			// ToolStripMenuItem_Quit
			this.ToolStripMenuItem_Quit.Text = "終了(&X)";
			this.ToolStripMenuItem_Quit.Click += new EventHandler(this.ToolStripMenuItem_Quit_Click);
			// ActionToolStripMenuItem
			this.ActionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.ToolStripMenuItem_Play, this.ToolStripMenuItem_OpenPPT, this.ToolStripMenuItem_Reload,
			this.ToolStripMenuItem_Property, this.toolStripSeparator3, this.ToolStripMenuItem_RecAllNote,
			this.ToolStripMenuItem_CreatePPSX, this.ToolStripMenuItem_CreateVideo,
			this.ToolStripMenuItem_CreateVideo_skyfish, this.toolStripSeparator4,
			this.ToolStripMenuItem_WaitAfterFinishReading, this.ToolStripMenuItem_DeleteFile,
			this.ToolStripMenuItem_DeleteFileAll});
			this.ActionToolStripMenuItem.Text = "操作(&A)";
			this.ActionToolStripMenuItem.DropDownOpening += new EventHandler(this.ActionToolStripMenuItem_DropDownOpening);
			// ToolStripMenuItem_Play
			this.ToolStripMenuItem_Play.Text = "最初から再生";
			this.ToolStripMenuItem_Play.Click += new EventHandler(this.buttonPlayFirst_Click);
			// ToolStripMenuItem_OpenPPT
			this.ToolStripMenuItem_OpenPPT.Text = "PowerPointで開く";
			this.ToolStripMenuItem_OpenPPT.Click += new EventHandler(this.ToolStripMenuItem_OpenPPT_Click);
			// ToolStripMenuItem_Reload
			this.ToolStripMenuItem_Reload.Text = "再読込";
			this.ToolStripMenuItem_Reload.Click += new EventHandler(this.ToolStripMenuItem_Reload_Click);
			// ToolStripMenuItem_Property
			this.ToolStripMenuItem_Property.Text = "プロパティ";
			// ToolStripMenuItem_RecAllNote
			this.ToolStripMenuItem_RecAllNote.Text = "ノートを一括録音";
			this.ToolStripMenuItem_RecAllNote.Click += new EventHandler(this.ToolStripMenuItem_RecAllNote_Click);
			// ToolStripMenuItem_CreatePPSX
			this.ToolStripMenuItem_CreatePPSX.DropDownItems.AddRange(new ToolStripItem[] {
			this.ToolStripMenuItem_CreatePPSX_Password, this.ToolStripMenuItem_CreatePPSX_NoPassword});
			this.ToolStripMenuItem_CreatePPSX.Text = "PPSXの作成";
			// ToolStripMenuItem_CreatePPSX_Password
			this.ToolStripMenuItem_CreatePPSX_Password.Text = "パスワード付き...";
			this.ToolStripMenuItem_CreatePPSX_Password.Click += new EventHandler(this.ToolStripMenuItem_CreatePPSX_Password_Click);
			// ToolStripMenuItem_CreatePPSX_NoPassword
			this.ToolStripMenuItem_CreatePPSX_NoPassword.Text = "パスワード無し...";
			this.ToolStripMenuItem_CreatePPSX_NoPassword.Click += new EventHandler(this.ToolStripMenuItem_CreatePPSX_NoPassword_Click);
			// ToolStripMenuItem_CreateVideo
			this.ToolStripMenuItem_CreateVideo.Text = "動画の作成...";
			this.ToolStripMenuItem_CreateVideo.Click += new EventHandler(this.ToolStripMenuItem_CreateVideo_Click);
			// ToolStripMenuItem_CreateVideo_skyfish
			this.ToolStripMenuItem_CreateVideo_skyfish.Text = "高画質動画の作成...";
			this.ToolStripMenuItem_CreateVideo_skyfish.Visible = false;
			this.ToolStripMenuItem_CreateVideo_skyfish.Click += new EventHandler(this.ToolStripMenuItem_CreateVideo_skyfish_Click);
			// ToolStripMenuItem_WaitAfterFinishReading
			this.ToolStripMenuItem_WaitAfterFinishReading.Text = "読み終わり後のウェイト";
			this.ToolStripMenuItem_WaitAfterFinishReading.Click += new EventHandler(this.ToolStripMenuItem_WaitAfterFinishReading_Click);
			// ToolStripMenuItem_DeleteFile
			this.ToolStripMenuItem_DeleteFile.Text = "プレイリストから削除";
			this.ToolStripMenuItem_DeleteFile.Click += new EventHandler(this.buttonDeleteFile_Click);
			// ToolStripMenuItem_DeleteFileAll
			this.ToolStripMenuItem_DeleteFileAll.Text = "プレイリストをすべて削除";
			this.ToolStripMenuItem_DeleteFileAll.Click += new EventHandler(this.ToolStripMenuItem_DeleteFileAll_Click);
			// ToolToolStripMenuItem
			this.ToolToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.ToolStripMenuItem_Settings, this.ToolStripMenuItem_UserDic, this.toolStripMenuItem_UserCertify});
			this.ToolToolStripMenuItem.Text = "ツール(&T)";
			// ToolStripMenuItem_Settings
			this.ToolStripMenuItem_Settings.Text = "設定...";
			this.ToolStripMenuItem_Settings.Click += new EventHandler(this.ToolStripMenuItem_Settings_Click);
			// ToolStripMenuItem_UserDic
			this.ToolStripMenuItem_UserDic.Text = "ユーザー辞書...";
			this.ToolStripMenuItem_UserDic.Click += new EventHandler(this.ToolStripMenuItem_UserDic_Click);
			// toolStripMenuItem_UserCertify
			this.toolStripMenuItem_UserCertify.Text = "ユーザー認証...";
			this.toolStripMenuItem_UserCertify.Click += new EventHandler(this.toolStripMenuItem_UserCertify_Click);
			// contextMenuStripNote
			this.contextMenuStripNote.Items.AddRange(new ToolStripItem[] {
			this.Cut_ToolStripMenuItem, this.Copy_ToolStripMenuItem, this.Paste_ToolStripMenuItem,
			this.SelectAll_ToolStripMenuItem});
			// Cut_ToolStripMenuItem
			this.Cut_ToolStripMenuItem.Text = "切り取り";
			this.Cut_ToolStripMenuItem.Click += new EventHandler(this.Cut_ToolStripMenuItem_Click);
			// Copy_ToolStripMenuItem
			this.Copy_ToolStripMenuItem.Text = "コピー";
			this.Copy_ToolStripMenuItem.Click += new EventHandler(this.Copy_ToolStripMenuItem_Click);
			// Paste_ToolStripMenuItem
			this.Paste_ToolStripMenuItem.Text = "貼り付け";
			this.Paste_ToolStripMenuItem.Click += new EventHandler(this.Paste_ToolStripMenuItem_Click);
			// SelectAll_ToolStripMenuItem
			this.SelectAll_ToolStripMenuItem.Text = "すべて選択";
			this.SelectAll_ToolStripMenuItem.Click += new EventHandler(this.SelectAll_ToolStripMenuItem_Click);
			// splitContainerMain
			this.splitContainerMain.Dock = DockStyle.Fill;
			this.splitContainerMain.FixedPanel = FixedPanel.Panel1;
			this.splitContainerMain.Name = "splitContainerMain";
			this.splitContainerMain.Orientation = Orientation.Horizontal;
			// splitContainerMain.Panel1 (プレイリスト・選択スライド)
			this.splitContainerMain.Panel1.Controls.AddRange(new Control[] {
			this.dataGridViewPlayList, this.buttonFileUp, this.buttonFileDown, this.buttonDeleteFile,
			this.buttonPlayFirst, this.buttonPlayOnly, this.buttonPlayManual, this.buttonPlayAll,
			this.labelSlideNumber, this.buttonSM_NoteEdit, this.richTextBoxSM_Note, this.checkBoxPreviewImage,
			this.buttonGetPreviewImage, this.buttonStopPreviewImage});
			// splitContainerMain.Panel2 (設定タブ)
			this.splitContainerMain.Panel2.Controls.Add(this.tabControlMain);
			this.splitContainerMain.Size = new Size(800, 576);
			this.splitContainerMain.SplitterDistance = 188;
			// dataGridViewPlayList
			this.dataGridViewPlayList.AllowUserToAddRows = false;
			this.dataGridViewPlayList.AllowUserToDeleteRows = false;
			this.dataGridViewPlayList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dataGridViewPlayList.Columns.AddRange(new DataGridViewColumn[] {
			this.ColumnTitle, this.ColumnFilename, this.ColumnVoiceType, this.ColumnWaitAfterFinishReading,
			this.ColumnBGM, this.ColumnBGMFilename, this.ColumnBGMVolume, this.ColumnActive});
			this.dataGridViewPlayList.Location = new Point(3, 3);
			this.dataGridViewPlayList.MultiSelect = false;
			this.dataGridViewPlayList.Name = "dataGridViewPlayList";
			this.dataGridViewPlayList.ReadOnly = true;
			this.dataGridViewPlayList.RowHeadersVisible = false;
			this.dataGridViewPlayList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewPlayList.Size = new Size(484, 150);
			this.dataGridViewPlayList.SelectionChanged += new EventHandler(this.dataGridViewPlayList_SelectionChanged);
			// ColumnTitle
			this.ColumnTitle.HeaderText = "タイトル";
			this.ColumnTitle.Name = "ColumnTitle";
			this.ColumnTitle.Width = 150;
			// ColumnFilename
			this.ColumnFilename.HeaderText = "ファイル名";
			this.ColumnFilename.Name = "ColumnFilename";
			this.ColumnFilename.Width = 200;
			// ColumnVoiceType
			this.ColumnVoiceType.HeaderText = "音声";
			this.ColumnVoiceType.Name = "ColumnVoiceType";
			this.ColumnVoiceType.Width = 60;
			// ColumnWaitAfterFinishReading
			this.ColumnWaitAfterFinishReading.HeaderText = "ウェイト(秒)";
			this.ColumnWaitAfterFinishReading.Name = "ColumnWaitAfterFinishReading";
			this.ColumnWaitAfterFinishReading.Width = 80;
			// ColumnBGM
			this.ColumnBGM.HeaderText = "BGM";
			this.ColumnBGM.Name = "ColumnBGM";
			this.ColumnBGM.Width = 45;
			// ColumnBGMFilename
			this.ColumnBGMFilename.HeaderText = "BGMファイル";
			this.ColumnBGMFilename.Name = "ColumnBGMFilename";
			this.ColumnBGMFilename.Width = 150;
			// ColumnBGMVolume
			this.ColumnBGMVolume.HeaderText = "BGM音量";
			this.ColumnBGMVolume.Name = "ColumnBGMVolume";
			this.ColumnBGMVolume.Width = 70;
			// ColumnActive
			this.ColumnActive.HeaderText = "再生対象";
			this.ColumnActive.Name = "ColumnActive";
			this.ColumnActive.Width = 70;
			// buttonFileUp
			this.buttonFileUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonFileUp.Location = new Point(3, 158);
			this.buttonFileUp.Name = "buttonFileUp";
			this.buttonFileUp.Size = new Size(50, 26);
			this.buttonFileUp.Text = "上へ";
			this.buttonFileUp.Click += new EventHandler(this.buttonFileUp_Click);
			// buttonFileDown
			this.buttonFileDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonFileDown.Location = new Point(55, 158);
			this.buttonFileDown.Name = "buttonFileDown";
			this.buttonFileDown.Size = new Size(50, 26);
			this.buttonFileDown.Text = "下へ";
			this.buttonFileDown.Click += new EventHandler(this.buttonFileDown_Click);
			// buttonDeleteFile
			this.buttonDeleteFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonDeleteFile.Location = new Point(107, 158);
			this.buttonDeleteFile.Name = "buttonDeleteFile";
			this.buttonDeleteFile.Size = new Size(50, 26);
			this.buttonDeleteFile.Text = "削除";
			this.buttonDeleteFile.Click += new EventHandler(this.buttonDeleteFile_Click);
			// buttonPlayFirst
			this.buttonPlayFirst.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonPlayFirst.Location = new Point(167, 158);
			this.buttonPlayFirst.Name = "buttonPlayFirst";
			this.buttonPlayFirst.Size = new Size(90, 26);
			this.buttonPlayFirst.Text = "最初から再生";
			this.buttonPlayFirst.Click += new EventHandler(this.buttonPlayFirst_Click);
			// buttonPlayOnly
			this.buttonPlayOnly.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonPlayOnly.Location = new Point(259, 158);
			this.buttonPlayOnly.Name = "buttonPlayOnly";
			this.buttonPlayOnly.Size = new Size(100, 26);
			this.buttonPlayOnly.Text = "このスライドのみ";
			this.buttonPlayOnly.Click += new EventHandler(this.buttonPlayOnly_Click);
			// buttonPlayManual
			this.buttonPlayManual.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonPlayManual.Location = new Point(361, 158);
			this.buttonPlayManual.Name = "buttonPlayManual";
			this.buttonPlayManual.Size = new Size(62, 26);
			this.buttonPlayManual.Text = "手動再生";
			this.buttonPlayManual.Click += new EventHandler(this.buttonPlayManual_Click);
			// buttonPlayAll
			this.buttonPlayAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonPlayAll.Location = new Point(425, 158);
			this.buttonPlayAll.Name = "buttonPlayAll";
			this.buttonPlayAll.Size = new Size(62, 26);
			this.buttonPlayAll.Text = "連続再生";
			this.buttonPlayAll.Click += new EventHandler(this.buttonPlayAll_Click);
			// labelSlideNumber
			this.labelSlideNumber.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.labelSlideNumber.Location = new Point(493, 8);
			this.labelSlideNumber.Name = "labelSlideNumber";
			this.labelSlideNumber.Size = new Size(200, 16);
			this.labelSlideNumber.Text = "スライド";
			// buttonSM_NoteEdit
			this.buttonSM_NoteEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSM_NoteEdit.Location = new Point(697, 3);
			this.buttonSM_NoteEdit.Name = "buttonSM_NoteEdit";
			this.buttonSM_NoteEdit.Size = new Size(100, 24);
			this.buttonSM_NoteEdit.Text = "ノート編集...";
			this.buttonSM_NoteEdit.Click += new EventHandler(this.buttonSM_NoteEdit_Click);
			// richTextBoxSM_Note
			this.richTextBoxSM_Note.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.richTextBoxSM_Note.Location = new Point(493, 30);
			this.richTextBoxSM_Note.Name = "richTextBoxSM_Note";
			this.richTextBoxSM_Note.ReadOnly = true;
			this.richTextBoxSM_Note.Size = new Size(304, 94);
			// checkBoxPreviewImage
			this.checkBoxPreviewImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.checkBoxPreviewImage.Location = new Point(493, 130);
			this.checkBoxPreviewImage.Name = "checkBoxPreviewImage";
			this.checkBoxPreviewImage.Size = new Size(304, 22);
			this.checkBoxPreviewImage.Text = "プレビュー画像を自動で取得";
			// buttonGetPreviewImage
			this.buttonGetPreviewImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonGetPreviewImage.Location = new Point(493, 158);
			this.buttonGetPreviewImage.Name = "buttonGetPreviewImage";
			this.buttonGetPreviewImage.Size = new Size(130, 26);
			this.buttonGetPreviewImage.Text = "プレビュー画像の取得";
			this.buttonGetPreviewImage.Click += new EventHandler(this.buttonGetPreviewImage_Click);
			// buttonStopPreviewImage
			this.buttonStopPreviewImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonStopPreviewImage.Location = new Point(627, 158);
			this.buttonStopPreviewImage.Name = "buttonStopPreviewImage";
			this.buttonStopPreviewImage.Size = new Size(60, 26);
			this.buttonStopPreviewImage.Text = "中止";
			this.buttonStopPreviewImage.Click += new EventHandler(this.buttonStopPreviewImage_Click);
			// tabControlMain
			this.tabControlMain.Controls.AddRange(new Control[] {
			this.tabPageContents_new, this.tabPageSlideShowSettings, this.tabPageVoiceSettings,
			this.tabPageCreateVideoSettings, this.tabPageVoiceDone});
			this.tabControlMain.Dock = DockStyle.Fill;
			this.tabControlMain.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.tabControlMain.ItemSize = new Size(140, 24);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SizeMode = TabSizeMode.Fixed;
			this.tabControlMain.DrawItem += new DrawItemEventHandler(this.tabControlMain_DrawItem);
			this.tabControlMain.SelectedIndexChanged += new EventHandler(this.tabControlMain_SelectedIndexChanged);
			this.tabControlMain.Deselecting += new TabControlCancelEventHandler(this.tabControlMain_Deselecting);
			// tabPageContents_new
			this.tabPageContents_new.Size = new Size(788, 326);
			this.tabPageContents_new.Controls.AddRange(new Control[] {
			this.buttonTestPlay, this.label1, this.comboBoxTag, this.comboBoxParam, this.buttonInsertTag,
			this.buttonSave, this.textBoxTagDescription, this.listViewThumbnail, this.panelNote});
			this.tabPageContents_new.Name = "tabPageContents_new";
			this.tabPageContents_new.Text = "ノート編集";
			// buttonTestPlay
			this.buttonTestPlay.AccessibleName = "テスト再生";
			this.buttonTestPlay.Location = new Point(6, 6);
			this.buttonTestPlay.Name = "buttonTestPlay";
			this.buttonTestPlay.Size = new Size(90, 25);
			this.buttonTestPlay.Text = "テスト再生";
			this.toolTipMain.SetToolTip(this.buttonTestPlay, "再生");
			this.buttonTestPlay.Click += new EventHandler(this.buttonTestPlay_Click);
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new Point(104, 11);
			this.label1.Text = "タグ";
			// comboBoxTag
			this.comboBoxTag.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTag.Location = new Point(136, 7);
			this.comboBoxTag.Name = "comboBoxTag";
			this.comboBoxTag.Size = new Size(200, 20);
			this.comboBoxTag.SelectedIndexChanged += new EventHandler(this.comboBoxTag_SelectedIndexChanged);
			// comboBoxParam
			this.comboBoxParam.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxParam.Location = new Point(342, 7);
			this.comboBoxParam.Name = "comboBoxParam";
			this.comboBoxParam.Size = new Size(150, 20);
			// buttonInsertTag
			this.buttonInsertTag.Location = new Point(498, 6);
			this.buttonInsertTag.Name = "buttonInsertTag";
			this.buttonInsertTag.Size = new Size(70, 25);
			this.buttonInsertTag.Text = "挿入";
			this.buttonInsertTag.Click += new EventHandler(this.buttonInsertTag_Click);
			// buttonSave
			this.buttonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSave.Enabled = false;
			this.buttonSave.Location = new Point(712, 6);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(72, 25);
			this.buttonSave.Text = "保存";
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			// textBoxTagDescription
			this.textBoxTagDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxTagDescription.Location = new Point(6, 36);
			this.textBoxTagDescription.Name = "textBoxTagDescription";
			this.textBoxTagDescription.ReadOnly = true;
			this.textBoxTagDescription.Size = new Size(778, 19);
			// listViewThumbnail (スライド一覧)
			this.listViewThumbnail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.listViewThumbnail.HideSelection = false;
			this.listViewThumbnail.LargeImageList = this.imageListThumbnail;
			this.listViewThumbnail.Location = new Point(6, 61);
			this.listViewThumbnail.MultiSelect = false;
			this.listViewThumbnail.Name = "listViewThumbnail";
			this.listViewThumbnail.Size = new Size(150, 262);
			this.listViewThumbnail.SelectedIndexChanged += new EventHandler(this.listViewThumbnail_SelectedIndexChanged);
			// imageListThumbnail
			this.imageListThumbnail.ColorDepth = ColorDepth.Depth32Bit;
			this.imageListThumbnail.ImageSize = new Size(96, 72);
			// panelNote (矢印とノート編集欄を同じ座標系に置く)
			this.panelNote.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelNote.Controls.AddRange(new Control[] {
			this.pictureBoxArrow, this.richTextBoxNote});
			this.panelNote.Location = new Point(160, 61);
			this.panelNote.Size = new Size(624, 262);
			// pictureBoxArrow
			this.pictureBoxArrow.BackColor = Color.Red;
			this.pictureBoxArrow.Location = new Point(3, 13);
			this.pictureBoxArrow.Name = "pictureBoxArrow";
			this.pictureBoxArrow.Size = new Size(14, 14);
			this.pictureBoxArrow.Visible = false;
			// richTextBoxNote
			this.richTextBoxNote.ContextMenuStrip = this.contextMenuStripNote;
			this.richTextBoxNote.Dock = DockStyle.Fill;
			this.richTextBoxNote.Name = "richTextBoxNote";
			this.richTextBoxNote.TextChanged += new EventHandler(this.richTextBoxNote_TextChanged);
			this.richTextBoxNote.VScroll += new EventHandler(this.richTextBoxNote_VScroll);
			this.richTextBoxNote.Resize += new EventHandler(this.richTextBoxNote_Resize);
			this.richTextBoxNote.SelectionChanged += new EventHandler(this.richTextBoxNote_SelectionChanged);
			// tabPageSlideShowSettings
			this.tabPageSlideShowSettings.Size = new Size(788, 326);
			this.tabPageSlideShowSettings.Controls.AddRange(new Control[] {
			this.groupBoxSS_File, this.groupBoxSS_Play});
			this.tabPageSlideShowSettings.Name = "tabPageSlideShowSettings";
			this.tabPageSlideShowSettings.Text = "スライドショーの設定";
			// groupBoxSS_File
			this.groupBoxSS_File.Controls.AddRange(new Control[] {
			this.label2, this.textBoxSS_FileName, this.buttonSS_OpenFolder, this.label3,
			this.textBoxSS_BGMFilename, this.buttonSS_FileSelect, this.buttonSS_TestPlay,
			this.buttonSS_TestStop, this.buttonSS_Remove, this.label4, this.numericUpDownSS_Volume, this.label5,
			this.numericUpDownSS_StandSec, this.panelSS_Voice, this.panelSS_Active});
			this.groupBoxSS_File.Location = new Point(6, 3);
			this.groupBoxSS_File.Size = new Size(380, 320);
			this.groupBoxSS_File.Text = "選択中のファイルの設定";
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new Point(10, 24);
			this.label2.Text = "ファイル";
			// textBoxSS_FileName
			this.textBoxSS_FileName.Location = new Point(80, 20);
			this.textBoxSS_FileName.Name = "textBoxSS_FileName";
			this.textBoxSS_FileName.ReadOnly = true;
			this.textBoxSS_FileName.Size = new Size(230, 19);
			// buttonSS_OpenFolder
			this.buttonSS_OpenFolder.Location = new Point(314, 18);
			this.buttonSS_OpenFolder.Name = "buttonSS_OpenFolder";
			this.buttonSS_OpenFolder.Size = new Size(60, 24);
			this.buttonSS_OpenFolder.Text = "フォルダ";
			this.buttonSS_OpenFolder.Click += new EventHandler(this.buttonSS_OpenFolder_Click);
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new Point(10, 54);
			this.label3.Text = "BGM";
			// textBoxSS_BGMFilename
			this.textBoxSS_BGMFilename.Location = new Point(80, 50);
			this.textBoxSS_BGMFilename.Name = "textBoxSS_BGMFilename";
			this.textBoxSS_BGMFilename.ReadOnly = true;
			this.textBoxSS_BGMFilename.Size = new Size(230, 19);
			// buttonSS_FileSelect
			this.buttonSS_FileSelect.Location = new Point(314, 48);
			this.buttonSS_FileSelect.Name = "buttonSS_FileSelect";
			this.buttonSS_FileSelect.Size = new Size(60, 24);
			this.buttonSS_FileSelect.Text = "選択...";
			this.buttonSS_FileSelect.Click += new EventHandler(this.buttonSS_FileSelect_Click);
			// buttonSS_TestPlay
			this.buttonSS_TestPlay.Location = new Point(80, 78);
			this.buttonSS_TestPlay.Name = "buttonSS_TestPlay";
			this.buttonSS_TestPlay.Size = new Size(55, 24);
			this.buttonSS_TestPlay.Text = "試聴";
			this.buttonSS_TestPlay.Click += new EventHandler(this.buttonSS_TestPlay_Click);
			// buttonSS_TestStop
			this.buttonSS_TestStop.Location = new Point(139, 78);
			this.buttonSS_TestStop.Name = "buttonSS_TestStop";
			this.buttonSS_TestStop.Size = new Size(55, 24);
			this.buttonSS_TestStop.Text = "停止";
			this.buttonSS_TestStop.Click += new EventHandler(this.buttonSS_TestStop_Click);
			// buttonSS_Remove
			this.buttonSS_Remove.Location = new Point(198, 78);
			this.buttonSS_Remove.Name = "buttonSS_Remove";
			this.buttonSS_Remove.Size = new Size(55, 24);
			this.buttonSS_Remove.Text = "解除";
			this.buttonSS_Remove.Click += new EventHandler(this.buttonSS_Remove_Click);
			// label4
			this.label4.AutoSize = true;
			this.label4.Location = new Point(262, 83);
			this.label4.Text = "音量";
			// numericUpDownSS_Volume
			this.numericUpDownSS_Volume.Location = new Point(300, 80);
			this.numericUpDownSS_Volume.Name = "numericUpDownSS_Volume";
			this.numericUpDownSS_Volume.Size = new Size(55, 19);
			this.numericUpDownSS_Volume.Value = new decimal(50);
			this.numericUpDownSS_Volume.ValueChanged += new EventHandler(this.numericUpDownSS_Volume_ValueChanged);
			// label5
			this.label5.AutoSize = true;
			this.label5.Location = new Point(10, 116);
			this.label5.Text = "読み終わり後のウェイト（秒）";
			// numericUpDownSS_StandSec
			this.numericUpDownSS_StandSec.Location = new Point(200, 113);
			this.numericUpDownSS_StandSec.Maximum = new decimal(999);
			this.numericUpDownSS_StandSec.Name = "numericUpDownSS_StandSec";
			this.numericUpDownSS_StandSec.Size = new Size(55, 19);
			this.numericUpDownSS_StandSec.ValueChanged += new EventHandler(this.numericUpDownSS_StandSec_ValueChanged);
			// panelSS_Voice
			this.panelSS_Voice.Controls.AddRange(new Control[] {
			this.label6, this.radioButtonSS_DefaultVoice, this.radioButtonSS_SAPIVoice});
			this.panelSS_Voice.Location = new Point(6, 140);
			this.panelSS_Voice.Size = new Size(366, 26);
			// label6
			this.label6.AutoSize = true;
			this.label6.Location = new Point(4, 6);
			this.label6.Text = "音声";
			// radioButtonSS_DefaultVoice
			this.radioButtonSS_DefaultVoice.AutoSize = true;
			this.radioButtonSS_DefaultVoice.Location = new Point(74, 3);
			this.radioButtonSS_DefaultVoice.Name = "radioButtonSS_DefaultVoice";
			this.radioButtonSS_DefaultVoice.Text = "日本語";
			this.radioButtonSS_DefaultVoice.CheckedChanged += new EventHandler(this.radioButtonSS_Voice_CheckedChanged);
			// radioButtonSS_SAPIVoice
			this.radioButtonSS_SAPIVoice.AutoSize = true;
			this.radioButtonSS_SAPIVoice.Location = new Point(170, 3);
			this.radioButtonSS_SAPIVoice.Name = "radioButtonSS_SAPIVoice";
			this.radioButtonSS_SAPIVoice.Text = "外国語";
			this.radioButtonSS_SAPIVoice.CheckedChanged += new EventHandler(this.radioButtonSS_Voice_CheckedChanged);
			// panelSS_Active
			this.panelSS_Active.Controls.AddRange(new Control[] {
			this.label7, this.radioButtonSS_ActiveOn, this.radioButtonSS_ActiveOff});
			this.panelSS_Active.Location = new Point(6, 170);
			this.panelSS_Active.Size = new Size(366, 26);
			// label7
			this.label7.AutoSize = true;
			this.label7.Location = new Point(4, 6);
			this.label7.Text = "連続再生";
			// radioButtonSS_ActiveOn
			this.radioButtonSS_ActiveOn.AutoSize = true;
			this.radioButtonSS_ActiveOn.Location = new Point(74, 3);
			this.radioButtonSS_ActiveOn.Name = "radioButtonSS_ActiveOn";
			this.radioButtonSS_ActiveOn.Text = "対象にする";
			this.radioButtonSS_ActiveOn.CheckedChanged += new EventHandler(this.radioButtonSS_Active_CheckedChanged);
			// radioButtonSS_ActiveOff
			this.radioButtonSS_ActiveOff.AutoSize = true;
			this.radioButtonSS_ActiveOff.Location = new Point(170, 3);
			this.radioButtonSS_ActiveOff.Name = "radioButtonSS_ActiveOff";
			this.radioButtonSS_ActiveOff.Text = "対象にしない";
			this.radioButtonSS_ActiveOff.CheckedChanged += new EventHandler(this.radioButtonSS_Active_CheckedChanged);
			// groupBoxSS_Play
			this.groupBoxSS_Play.Controls.AddRange(new Control[] {
			this.panelSS_Timing, this.checkBoxLoop, this.checkBoxRepeat, this.checkBoxCurrentSlide, this.label8,
			this.numericUpDownSS_ViewMin, this.label9, this.numericUpDownSS_ViewSec, this.label10,
			this.checkBoxSS_MiniControl, this.checkBoxSS_Caption, this.checkBoxSS_ViewTag, this.label11,
			this.textBoxSS_FontName, this.textBoxSS_FontStyle, this.textBoxSS_FontSize,
			this.buttonSS_FontSetting, this.label12, this.pictureBoxSS_FontColor, this.buttonSS_DefaultFont,
			this.buttonSS_SaveFont});
			this.groupBoxSS_Play.Location = new Point(392, 3);
			this.groupBoxSS_Play.Size = new Size(392, 320);
			this.groupBoxSS_Play.Text = "再生の設定";
			// panelSS_Timing
			this.panelSS_Timing.Controls.AddRange(new Control[] {
			this.radioButtonAuto, this.radioButtonManual});
			this.panelSS_Timing.Location = new Point(6, 16);
			this.panelSS_Timing.Size = new Size(380, 26);
			// radioButtonAuto
			this.radioButtonAuto.AutoSize = true;
			this.radioButtonAuto.Location = new Point(4, 3);
			this.radioButtonAuto.Name = "radioButtonAuto";
			this.radioButtonAuto.Text = "自動で進める";
			this.radioButtonAuto.CheckedChanged += new EventHandler(this.radioButtonAuto_CheckedChanged);
			// radioButtonManual
			this.radioButtonManual.AutoSize = true;
			this.radioButtonManual.Location = new Point(194, 3);
			this.radioButtonManual.Name = "radioButtonManual";
			this.radioButtonManual.Text = "手動で進める";
			// checkBoxLoop
			this.checkBoxLoop.Appearance = Appearance.Button;
			this.checkBoxLoop.Image = global::BraroNex.Properties.Resources.repeat_off;
			this.checkBoxLoop.Location = new Point(10, 46);
			this.checkBoxLoop.Name = "checkBoxLoop";
			this.checkBoxLoop.Size = new Size(90, 26);
			this.checkBoxLoop.Text = "ループ";
			this.checkBoxLoop.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.checkBoxLoop.CheckedChanged += new EventHandler(this.checkBoxLoop_CheckedChanged);
			// checkBoxRepeat
			this.checkBoxRepeat.AutoSize = true;
			this.checkBoxRepeat.Location = new Point(110, 50);
			this.checkBoxRepeat.Name = "checkBoxRepeat";
			this.checkBoxRepeat.Text = "リピート再生";
			this.checkBoxRepeat.CheckedChanged += new EventHandler(this.checkBoxRepeat_CheckedChanged);
			// checkBoxCurrentSlide
			this.checkBoxCurrentSlide.AutoSize = true;
			this.checkBoxCurrentSlide.Enabled = false;
			this.checkBoxCurrentSlide.Location = new Point(220, 50);
			this.checkBoxCurrentSlide.Name = "checkBoxCurrentSlide";
			this.checkBoxCurrentSlide.Text = "このスライドのみ";
			this.checkBoxCurrentSlide.CheckedChanged += new EventHandler(this.checkBoxCurrentSlide_CheckedChanged);
			// label8
			this.label8.AutoSize = true;
			this.label8.Location = new Point(10, 84);
			this.label8.Text = "ノートが無いスライドの表示時間";
			// numericUpDownSS_ViewMin
			this.numericUpDownSS_ViewMin.Location = new Point(200, 81);
			this.numericUpDownSS_ViewMin.Maximum = new decimal(59);
			this.numericUpDownSS_ViewMin.Name = "numericUpDownSS_ViewMin";
			this.numericUpDownSS_ViewMin.Size = new Size(45, 19);
			this.numericUpDownSS_ViewMin.ValueChanged += new EventHandler(this.numericUpDownSS_ViewMin_ValueChanged);
			// label9
			this.label9.AutoSize = true;
			this.label9.Location = new Point(248, 84);
			this.label9.Text = "分";
			// numericUpDownSS_ViewSec
			this.numericUpDownSS_ViewSec.Location = new Point(272, 81);
			this.numericUpDownSS_ViewSec.Maximum = new decimal(59);
			this.numericUpDownSS_ViewSec.Name = "numericUpDownSS_ViewSec";
			this.numericUpDownSS_ViewSec.Size = new Size(45, 19);
			this.numericUpDownSS_ViewSec.ValueChanged += new EventHandler(this.numericUpDownSS_ViewSec_ValueChanged);
			// label10
			this.label10.AutoSize = true;
			this.label10.Location = new Point(320, 84);
			this.label10.Text = "秒";
			// checkBoxSS_MiniControl
			this.checkBoxSS_MiniControl.AutoSize = true;
			this.checkBoxSS_MiniControl.Location = new Point(10, 110);
			this.checkBoxSS_MiniControl.Name = "checkBoxSS_MiniControl";
			this.checkBoxSS_MiniControl.Text = "ミニコントローラを表示";
			this.checkBoxSS_MiniControl.CheckedChanged += new EventHandler(this.checkBoxSS_MiniControl_CheckedChanged);
			// checkBoxSS_Caption
			this.checkBoxSS_Caption.AutoSize = true;
			this.checkBoxSS_Caption.Location = new Point(200, 110);
			this.checkBoxSS_Caption.Name = "checkBoxSS_Caption";
			this.checkBoxSS_Caption.Text = "字幕を表示";
			this.checkBoxSS_Caption.CheckedChanged += new EventHandler(this.checkBoxSS_Caption_CheckedChanged);
			// checkBoxSS_ViewTag
			this.checkBoxSS_ViewTag.AutoSize = true;
			this.checkBoxSS_ViewTag.Location = new Point(10, 136);
			this.checkBoxSS_ViewTag.Name = "checkBoxSS_ViewTag";
			this.checkBoxSS_ViewTag.Text = "ノートの属性指定を実行";
			this.checkBoxSS_ViewTag.CheckedChanged += new EventHandler(this.checkBoxSS_ViewTag_CheckedChanged);
			// label11
			this.label11.AutoSize = true;
			this.label11.Location = new Point(10, 168);
			this.label11.Text = "字幕のフォント";
			// textBoxSS_FontName
			this.textBoxSS_FontName.Location = new Point(100, 164);
			this.textBoxSS_FontName.Name = "textBoxSS_FontName";
			this.textBoxSS_FontName.ReadOnly = true;
			this.textBoxSS_FontName.Size = new Size(140, 19);
			// textBoxSS_FontStyle
			this.textBoxSS_FontStyle.Location = new Point(244, 164);
			this.textBoxSS_FontStyle.Name = "textBoxSS_FontStyle";
			this.textBoxSS_FontStyle.ReadOnly = true;
			this.textBoxSS_FontStyle.Size = new Size(80, 19);
			// textBoxSS_FontSize
			this.textBoxSS_FontSize.Location = new Point(328, 164);
			this.textBoxSS_FontSize.Name = "textBoxSS_FontSize";
			this.textBoxSS_FontSize.ReadOnly = true;
			this.textBoxSS_FontSize.Size = new Size(50, 19);
			// buttonSS_FontSetting
			this.buttonSS_FontSetting.Location = new Point(100, 190);
			this.buttonSS_FontSetting.Name = "buttonSS_FontSetting";
			this.buttonSS_FontSetting.Size = new Size(100, 24);
			this.buttonSS_FontSetting.Text = "フォント設定...";
			this.buttonSS_FontSetting.Click += new EventHandler(this.buttonSS_FontSetting_Click);
			// label12
			this.label12.AutoSize = true;
			this.label12.Location = new Point(10, 226);
			this.label12.Text = "字幕の色";
			// pictureBoxSS_FontColor
			this.pictureBoxSS_FontColor.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxSS_FontColor.Cursor = Cursors.Hand;
			this.pictureBoxSS_FontColor.Location = new Point(100, 222);
			this.pictureBoxSS_FontColor.Name = "pictureBoxSS_FontColor";
			this.pictureBoxSS_FontColor.Size = new Size(40, 20);
			this.toolTipMain.SetToolTip(this.pictureBoxSS_FontColor, "クリックして色を選択");
			this.pictureBoxSS_FontColor.Click += new EventHandler(this.pictureBoxSS_FontColor_Click);
			// buttonSS_DefaultFont
			this.buttonSS_DefaultFont.Location = new Point(10, 284);
			this.buttonSS_DefaultFont.Name = "buttonSS_DefaultFont";
			this.buttonSS_DefaultFont.Size = new Size(100, 25);
			this.buttonSS_DefaultFont.Text = "標準に戻す";
			this.buttonSS_DefaultFont.Click += new EventHandler(this.buttonSS_DefaultFont_Click);
			// buttonSS_SaveFont
			this.buttonSS_SaveFont.Location = new Point(116, 284);
			this.buttonSS_SaveFont.Name = "buttonSS_SaveFont";
			this.buttonSS_SaveFont.Size = new Size(100, 25);
			this.buttonSS_SaveFont.Text = "設定を保存";
			this.buttonSS_SaveFont.Click += new EventHandler(this.buttonSS_SaveFont_Click);
			// tabPageVoiceSettings
			this.tabPageVoiceSettings.Size = new Size(788, 326);
			this.tabPageVoiceSettings.Controls.AddRange(new Control[] {
			this.groupBoxVS_Default, this.groupBoxVS_SAPI, this.checkBoxVS_SampleVoice, this.buttonVS_SaveVoice});
			this.tabPageVoiceSettings.Name = "tabPageVoiceSettings";
			this.tabPageVoiceSettings.Text = "音声の設定";
			// groupBoxVS_Default
			this.groupBoxVS_Default.Controls.AddRange(new Control[] {
			this.label13, this.comboBoxVS_Sex, this.checkBoxVS_Compact, this.label14, this.comboBoxVS_Voice,
			this.label15, this.comboBoxVS_Rate, this.label16, this.trackBarVS_Speed, this.textBoxVS_Speed,
			this.label17, this.trackBarVS_Pitch, this.textBoxVS_Pitch, this.label18, this.trackBarVS_Intonation,
			this.textBoxVS_Intonation, this.label19, this.trackBarVS_Volume, this.textBoxVS_Volume,
			this.label20, this.maskedTextBoxVS_fast, this.label21, this.label22,
			this.textBoxVS_DefaultVoiceSample, this.buttonVS_DefaultVoiceTestPlay});
			this.groupBoxVS_Default.Location = new Point(6, 3);
			this.groupBoxVS_Default.Size = new Size(380, 284);
			this.groupBoxVS_Default.Text = "日本語音声";
			// label13
			this.label13.AutoSize = true;
			this.label13.Location = new Point(10, 24);
			this.label13.Text = "キャラクタ";
			// comboBoxVS_Sex (コンストラクタで表示名に置き換える)
			this.comboBoxVS_Sex.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxVS_Sex.Items.AddRange(new object[] {
			"女性", "男性", "声0", "声10", "声15", "声20", "声25", "声30", "声1", "声35", "声40", "声45"});
			this.comboBoxVS_Sex.Location = new Point(80, 20);
			this.comboBoxVS_Sex.Name = "comboBoxVS_Sex";
			this.comboBoxVS_Sex.Size = new Size(120, 20);
			this.comboBoxVS_Sex.SelectedIndexChanged += new EventHandler(this.comboBoxVS_SelectedIndexChanged);
			// checkBoxVS_Compact
			this.checkBoxVS_Compact.AutoSize = true;
			this.checkBoxVS_Compact.Location = new Point(214, 22);
			this.checkBoxVS_Compact.Name = "checkBoxVS_Compact";
			this.checkBoxVS_Compact.Text = "コンパクト";
			this.checkBoxVS_Compact.CheckedChanged += new EventHandler(this.checkBoxVS_CheckedChanged);
			// label14
			this.label14.AutoSize = true;
			this.label14.Location = new Point(10, 54);
			this.label14.Text = "声ID";
			// comboBoxVS_Voice
			this.comboBoxVS_Voice.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxVS_Voice.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
			this.comboBoxVS_Voice.Location = new Point(80, 50);
			this.comboBoxVS_Voice.Name = "comboBoxVS_Voice";
			this.comboBoxVS_Voice.Size = new Size(60, 20);
			this.comboBoxVS_Voice.SelectedIndexChanged += new EventHandler(this.comboBoxVS_SelectedIndexChanged);
			// label15
			this.label15.AutoSize = true;
			this.label15.Location = new Point(160, 54);
			this.label15.Text = "レート";
			// comboBoxVS_Rate (インデックス = 2 - so_rate)
			this.comboBoxVS_Rate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxVS_Rate.Items.AddRange(new object[] { "低", "中", "高" });
			this.comboBoxVS_Rate.Location = new Point(214, 50);
			this.comboBoxVS_Rate.Name = "comboBoxVS_Rate";
			this.comboBoxVS_Rate.Size = new Size(60, 20);
			this.comboBoxVS_Rate.SelectedIndexChanged += new EventHandler(this.comboBoxVS_SelectedIndexChanged);
			// label16
			this.label16.AutoSize = true;
			this.label16.Location = new Point(10, 90);
			this.label16.Text = "速度";
			// trackBarVS_Speed
			this.trackBarVS_Speed.Location = new Point(44, 80);
			this.trackBarVS_Speed.Minimum = 1;
			this.trackBarVS_Speed.Name = "trackBarVS_Speed";
			this.trackBarVS_Speed.Size = new Size(104, 45);
			this.trackBarVS_Speed.Value = 4;
			this.trackBarVS_Speed.ValueChanged += new EventHandler(this.trackBarVS_ValueChanged);
			// textBoxVS_Speed
			this.textBoxVS_Speed.Location = new Point(150, 86);
			this.textBoxVS_Speed.Name = "textBoxVS_Speed";
			this.textBoxVS_Speed.ReadOnly = true;
			this.textBoxVS_Speed.Size = new Size(30, 19);
			// label17
			this.label17.AutoSize = true;
			this.label17.Location = new Point(196, 90);
			this.label17.Text = "高さ";
			// trackBarVS_Pitch
			this.trackBarVS_Pitch.Location = new Point(230, 80);
			this.trackBarVS_Pitch.Minimum = 1;
			this.trackBarVS_Pitch.Name = "trackBarVS_Pitch";
			this.trackBarVS_Pitch.Size = new Size(104, 45);
			this.trackBarVS_Pitch.Value = 5;
			this.trackBarVS_Pitch.ValueChanged += new EventHandler(this.trackBarVS_ValueChanged);
			// textBoxVS_Pitch
			this.textBoxVS_Pitch.Location = new Point(336, 86);
			this.textBoxVS_Pitch.Name = "textBoxVS_Pitch";
			this.textBoxVS_Pitch.ReadOnly = true;
			this.textBoxVS_Pitch.Size = new Size(30, 19);
			// label18
			this.label18.AutoSize = true;
			this.label18.Location = new Point(10, 138);
			this.label18.Text = "抑揚";
			// trackBarVS_Intonation
			this.trackBarVS_Intonation.Location = new Point(44, 128);
			this.trackBarVS_Intonation.Minimum = 1;
			this.trackBarVS_Intonation.Name = "trackBarVS_Intonation";
			this.trackBarVS_Intonation.Size = new Size(104, 45);
			this.trackBarVS_Intonation.Value = 5;
			this.trackBarVS_Intonation.ValueChanged += new EventHandler(this.trackBarVS_ValueChanged);
			// textBoxVS_Intonation
			this.textBoxVS_Intonation.Location = new Point(150, 134);
			this.textBoxVS_Intonation.Name = "textBoxVS_Intonation";
			this.textBoxVS_Intonation.ReadOnly = true;
			this.textBoxVS_Intonation.Size = new Size(30, 19);
			// label19
			this.label19.AutoSize = true;
			this.label19.Location = new Point(196, 138);
			this.label19.Text = "音量";
			// trackBarVS_Volume
			this.trackBarVS_Volume.Location = new Point(230, 128);
			this.trackBarVS_Volume.Minimum = 1;
			this.trackBarVS_Volume.Name = "trackBarVS_Volume";
			this.trackBarVS_Volume.Size = new Size(104, 45);
			this.trackBarVS_Volume.Value = 3;
			this.trackBarVS_Volume.ValueChanged += new EventHandler(this.trackBarVS_ValueChanged);
			// textBoxVS_Volume
			this.textBoxVS_Volume.Location = new Point(336, 134);
			this.textBoxVS_Volume.Name = "textBoxVS_Volume";
			this.textBoxVS_Volume.ReadOnly = true;
			this.textBoxVS_Volume.Size = new Size(30, 19);
			// label20
			this.label20.AutoSize = true;
			this.label20.Location = new Point(10, 186);
			this.label20.Text = "倍速モード";
			// maskedTextBoxVS_fast
			this.maskedTextBoxVS_fast.Location = new Point(90, 182);
			this.maskedTextBoxVS_fast.Mask = "0.0";
			this.maskedTextBoxVS_fast.Name = "maskedTextBoxVS_fast";
			this.maskedTextBoxVS_fast.Size = new Size(40, 19);
			this.maskedTextBoxVS_fast.ValidatingType = typeof(double);
			this.maskedTextBoxVS_fast.TypeValidationCompleted += new TypeValidationEventHandler(this.maskedTextBoxVS_fast_TypeValidationCompleted);
			if (Type.GetType("Mono.Runtime") != null) this.maskedTextBoxVS_fast.Validating += new System.ComponentModel.CancelEventHandler(this.maskedTextBox_Validating);
			// label21
			this.label21.AutoSize = true;
			this.label21.Location = new Point(134, 186);
			this.label21.Text = "（0.1～3.0）";
			// label22
			this.label22.AutoSize = true;
			this.label22.Location = new Point(10, 216);
			this.label22.Text = "サンプル文";
			// textBoxVS_DefaultVoiceSample
			this.textBoxVS_DefaultVoiceSample.Location = new Point(10, 236);
			this.textBoxVS_DefaultVoiceSample.Name = "textBoxVS_DefaultVoiceSample";
			this.textBoxVS_DefaultVoiceSample.Size = new Size(318, 19);
			this.textBoxVS_DefaultVoiceSample.TextChanged += new EventHandler(this.textBoxVS_DefaultVoiceSample_TextChanged);
			// buttonVS_DefaultVoiceTestPlay
			this.buttonVS_DefaultVoiceTestPlay.BackColor = Color.White;
			this.buttonVS_DefaultVoiceTestPlay.Location = new Point(334, 230);
			this.buttonVS_DefaultVoiceTestPlay.Name = "buttonVS_DefaultVoiceTestPlay";
			this.buttonVS_DefaultVoiceTestPlay.Size = new Size(32, 30);
			this.toolTipMain.SetToolTip(this.buttonVS_DefaultVoiceTestPlay, "テスト再生");
			this.buttonVS_DefaultVoiceTestPlay.Click += new EventHandler(this.buttonVS_TestPlay_Click);
			this.buttonVS_DefaultVoiceTestPlay.Paint += new PaintEventHandler(this.buttonVS_DefaultVoiceTestPlay_Pain);
			// groupBoxVS_SAPI
			this.groupBoxVS_SAPI.Controls.AddRange(new Control[] {
			this.label23, this.comboBoxVS_SAPIVoice, this.label24, this.trackBarVS_SAPISpeed,
			this.textBoxVS_SAPISpeed, this.label25, this.trackBarVS_SAPIVolume, this.textBoxVS_SAPIVolume,
			this.label26, this.textBoxVS_SAPIVoiceSample, this.buttonVS_SAPIVoiceTestPlay});
			this.groupBoxVS_SAPI.Location = new Point(392, 3);
			this.groupBoxVS_SAPI.Size = new Size(392, 284);
			this.groupBoxVS_SAPI.Text = "外国語音声（SAPI）";
			// label23
			this.label23.AutoSize = true;
			this.label23.Location = new Point(10, 24);
			this.label23.Text = "音声";
			// comboBoxVS_SAPIVoice
			this.comboBoxVS_SAPIVoice.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxVS_SAPIVoice.Location = new Point(54, 20);
			this.comboBoxVS_SAPIVoice.Name = "comboBoxVS_SAPIVoice";
			this.comboBoxVS_SAPIVoice.Size = new Size(326, 20);
			this.comboBoxVS_SAPIVoice.SelectedIndexChanged += new EventHandler(this.comboBoxVS_SelectedIndexChanged);
			// label24
			this.label24.AutoSize = true;
			this.label24.Location = new Point(10, 60);
			this.label24.Text = "速度";
			// trackBarVS_SAPISpeed
			this.trackBarVS_SAPISpeed.Location = new Point(44, 50);
			this.trackBarVS_SAPISpeed.Maximum = 20;
			this.trackBarVS_SAPISpeed.Minimum = 1;
			this.trackBarVS_SAPISpeed.Name = "trackBarVS_SAPISpeed";
			this.trackBarVS_SAPISpeed.Size = new Size(290, 45);
			this.trackBarVS_SAPISpeed.Value = 10;
			this.trackBarVS_SAPISpeed.ValueChanged += new EventHandler(this.trackBarVS_ValueChanged);
			// textBoxVS_SAPISpeed
			this.textBoxVS_SAPISpeed.Location = new Point(340, 56);
			this.textBoxVS_SAPISpeed.Name = "textBoxVS_SAPISpeed";
			this.textBoxVS_SAPISpeed.ReadOnly = true;
			this.textBoxVS_SAPISpeed.Size = new Size(40, 19);
			// label25
			this.label25.AutoSize = true;
			this.label25.Location = new Point(10, 108);
			this.label25.Text = "音量";
			// trackBarVS_SAPIVolume
			this.trackBarVS_SAPIVolume.Location = new Point(44, 98);
			this.trackBarVS_SAPIVolume.Maximum = 100;
			this.trackBarVS_SAPIVolume.Name = "trackBarVS_SAPIVolume";
			this.trackBarVS_SAPIVolume.Size = new Size(290, 45);
			this.trackBarVS_SAPIVolume.TickFrequency = 10;
			this.trackBarVS_SAPIVolume.Value = 75;
			this.trackBarVS_SAPIVolume.ValueChanged += new EventHandler(this.trackBarVS_ValueChanged);
			// textBoxVS_SAPIVolume
			this.textBoxVS_SAPIVolume.Location = new Point(340, 104);
			this.textBoxVS_SAPIVolume.Name = "textBoxVS_SAPIVolume";
			this.textBoxVS_SAPIVolume.ReadOnly = true;
			this.textBoxVS_SAPIVolume.Size = new Size(40, 19);
			// label26
			this.label26.AutoSize = true;
			this.label26.Location = new Point(10, 216);
			this.label26.Text = "サンプル文";
			// textBoxVS_SAPIVoiceSample
			this.textBoxVS_SAPIVoiceSample.Location = new Point(10, 236);
			this.textBoxVS_SAPIVoiceSample.Name = "textBoxVS_SAPIVoiceSample";
			this.textBoxVS_SAPIVoiceSample.Size = new Size(330, 19);
			this.textBoxVS_SAPIVoiceSample.TextChanged += new EventHandler(this.textBoxVS_SAPIVoiceSample_TextChanged);
			// buttonVS_SAPIVoiceTestPlay
			this.buttonVS_SAPIVoiceTestPlay.BackColor = Color.White;
			this.buttonVS_SAPIVoiceTestPlay.Location = new Point(346, 230);
			this.buttonVS_SAPIVoiceTestPlay.Name = "buttonVS_SAPIVoiceTestPlay";
			this.buttonVS_SAPIVoiceTestPlay.Size = new Size(32, 30);
			this.toolTipMain.SetToolTip(this.buttonVS_SAPIVoiceTestPlay, "テスト再生");
			this.buttonVS_SAPIVoiceTestPlay.Click += new EventHandler(this.buttonVS_SAPIVoiceTestPlay_Click);
			this.buttonVS_SAPIVoiceTestPlay.Paint += new PaintEventHandler(this.buttonVS_SAPIVoiceTestPlay_Pain);
			// checkBoxVS_SampleVoice
			this.checkBoxVS_SampleVoice.AutoSize = true;
			this.checkBoxVS_SampleVoice.Location = new Point(12, 296);
			this.checkBoxVS_SampleVoice.Name = "checkBoxVS_SampleVoice";
			this.checkBoxVS_SampleVoice.Text = "サンプル音声を出力する";
			this.checkBoxVS_SampleVoice.CheckedChanged += new EventHandler(this.checkBoxVS_CheckedChanged);
			// buttonVS_SaveVoice
			this.buttonVS_SaveVoice.Location = new Point(684, 292);
			this.buttonVS_SaveVoice.Name = "buttonVS_SaveVoice";
			this.buttonVS_SaveVoice.Size = new Size(100, 25);
			this.buttonVS_SaveVoice.Text = "設定を保存";
			this.buttonVS_SaveVoice.Click += new EventHandler(this.buttonVS_SaveVoice_Click);
			// tabPageCreateVideoSettings
			this.tabPageCreateVideoSettings.Size = new Size(788, 326);
			this.tabPageCreateVideoSettings.Controls.AddRange(new Control[] {
			this.label27, this.maskedTextBox_resolution, this.label28, this.maskedTextBox_frames,
			this.checkBoxCVS_Caption, this.checkBoxCVS_SplitLine, this.label29, this.pictureBoxCVS_BackColor,
			this.label30, this.textBoxCVS_FontName, this.textBoxCVS_FontStyle, this.textBoxCVS_FontSize,
			this.buttonCVS_FontSetting, this.label31, this.pictureBoxCVS_FontColor, this.buttonCVS_DefaultVideo,
			this.buttonCVS_SaveVideo});
			this.tabPageCreateVideoSettings.Name = "tabPageCreateVideoSettings";
			this.tabPageCreateVideoSettings.Text = "動画の設定";
			// label27
			this.label27.AutoSize = true;
			this.label27.Location = new Point(10, 14);
			this.label27.Text = "作成サイズ（240～1080）";
			// maskedTextBox_resolution
			this.maskedTextBox_resolution.Location = new Point(190, 10);
			this.maskedTextBox_resolution.Mask = "9999";
			this.maskedTextBox_resolution.Name = "maskedTextBox_resolution";
			this.maskedTextBox_resolution.Size = new Size(50, 19);
			this.maskedTextBox_resolution.ValidatingType = typeof(int);
			this.maskedTextBox_resolution.TypeValidationCompleted += new TypeValidationEventHandler(this.maskedTextBox_resolution_TypeValidationCompleted);
			if (Type.GetType("Mono.Runtime") != null) this.maskedTextBox_resolution.Validating += new System.ComponentModel.CancelEventHandler(this.maskedTextBox_Validating);
			// label28
			this.label28.AutoSize = true;
			this.label28.Location = new Point(10, 44);
			this.label28.Text = "秒間フレーム数（2～30）";
			// maskedTextBox_frames
			this.maskedTextBox_frames.Location = new Point(190, 40);
			this.maskedTextBox_frames.Mask = "99";
			this.maskedTextBox_frames.Name = "maskedTextBox_frames";
			this.maskedTextBox_frames.Size = new Size(50, 19);
			this.maskedTextBox_frames.ValidatingType = typeof(int);
			this.maskedTextBox_frames.TypeValidationCompleted += new TypeValidationEventHandler(this.maskedTextBox_frames_TypeValidationCompleted);
			if (Type.GetType("Mono.Runtime") != null) this.maskedTextBox_frames.Validating += new System.ComponentModel.CancelEventHandler(this.maskedTextBox_Validating);
			// checkBoxCVS_Caption
			this.checkBoxCVS_Caption.AutoSize = true;
			this.checkBoxCVS_Caption.Location = new Point(12, 72);
			this.checkBoxCVS_Caption.Name = "checkBoxCVS_Caption";
			this.checkBoxCVS_Caption.Text = "字幕を表示";
			this.checkBoxCVS_Caption.CheckedChanged += new EventHandler(this.checkBoxCVS_Caption_CheckedChanged);
			// checkBoxCVS_SplitLine
			this.checkBoxCVS_SplitLine.AutoSize = true;
			this.checkBoxCVS_SplitLine.Location = new Point(190, 72);
			this.checkBoxCVS_SplitLine.Name = "checkBoxCVS_SplitLine";
			this.checkBoxCVS_SplitLine.Text = "字幕の英語と日本語の間に線を入れる";
			this.checkBoxCVS_SplitLine.CheckedChanged += new EventHandler(this.checkBoxCVS_SplitLine_CheckedChanged);
			// label29
			this.label29.AutoSize = true;
			this.label29.Location = new Point(10, 106);
			this.label29.Text = "背景色";
			// pictureBoxCVS_BackColor
			this.pictureBoxCVS_BackColor.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxCVS_BackColor.Cursor = Cursors.Hand;
			this.pictureBoxCVS_BackColor.Location = new Point(190, 102);
			this.pictureBoxCVS_BackColor.Name = "pictureBoxCVS_BackColor";
			this.pictureBoxCVS_BackColor.Size = new Size(40, 20);
			this.toolTipMain.SetToolTip(this.pictureBoxCVS_BackColor, "クリックして色を選択");
			this.pictureBoxCVS_BackColor.Click += new EventHandler(this.pictureBoxCVS_BackColor_Click);
			// label30
			this.label30.AutoSize = true;
			this.label30.Location = new Point(10, 136);
			this.label30.Text = "字幕のフォント";
			// textBoxCVS_FontName
			this.textBoxCVS_FontName.Location = new Point(190, 132);
			this.textBoxCVS_FontName.Name = "textBoxCVS_FontName";
			this.textBoxCVS_FontName.ReadOnly = true;
			this.textBoxCVS_FontName.Size = new Size(140, 19);
			// textBoxCVS_FontStyle
			this.textBoxCVS_FontStyle.Location = new Point(334, 132);
			this.textBoxCVS_FontStyle.Name = "textBoxCVS_FontStyle";
			this.textBoxCVS_FontStyle.ReadOnly = true;
			this.textBoxCVS_FontStyle.Size = new Size(80, 19);
			// textBoxCVS_FontSize
			this.textBoxCVS_FontSize.Location = new Point(418, 132);
			this.textBoxCVS_FontSize.Name = "textBoxCVS_FontSize";
			this.textBoxCVS_FontSize.ReadOnly = true;
			this.textBoxCVS_FontSize.Size = new Size(50, 19);
			// buttonCVS_FontSetting
			this.buttonCVS_FontSetting.Location = new Point(474, 130);
			this.buttonCVS_FontSetting.Name = "buttonCVS_FontSetting";
			this.buttonCVS_FontSetting.Size = new Size(100, 24);
			this.buttonCVS_FontSetting.Text = "フォント設定...";
			this.buttonCVS_FontSetting.Click += new EventHandler(this.buttonCVS_FontSetting_Click);
			// label31
			this.label31.AutoSize = true;
			this.label31.Location = new Point(10, 166);
			this.label31.Text = "字幕の色";
			// pictureBoxCVS_FontColor
			this.pictureBoxCVS_FontColor.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxCVS_FontColor.Cursor = Cursors.Hand;
			this.pictureBoxCVS_FontColor.Location = new Point(190, 162);
			this.pictureBoxCVS_FontColor.Name = "pictureBoxCVS_FontColor";
			this.pictureBoxCVS_FontColor.Size = new Size(40, 20);
			this.toolTipMain.SetToolTip(this.pictureBoxCVS_FontColor, "クリックして色を選択");
			this.pictureBoxCVS_FontColor.Click += new EventHandler(this.pictureBoxCVS_FontColor_Click);
			// buttonCVS_DefaultVideo
			this.buttonCVS_DefaultVideo.Location = new Point(10, 204);
			this.buttonCVS_DefaultVideo.Name = "buttonCVS_DefaultVideo";
			this.buttonCVS_DefaultVideo.Size = new Size(100, 25);
			this.buttonCVS_DefaultVideo.Text = "標準に戻す";
			this.buttonCVS_DefaultVideo.Click += new EventHandler(this.buttonCVS_DefaultVideo_Click);
			// buttonCVS_SaveVideo
			this.buttonCVS_SaveVideo.Location = new Point(116, 204);
			this.buttonCVS_SaveVideo.Name = "buttonCVS_SaveVideo";
			this.buttonCVS_SaveVideo.Size = new Size(100, 25);
			this.buttonCVS_SaveVideo.Text = "設定を保存";
			this.buttonCVS_SaveVideo.Click += new EventHandler(this.buttonCVS_SaveVideo_Click);
			// tabPageVoiceDone (コンストラクタで削除)
			this.tabPageVoiceDone.Name = "tabPageVoiceDone";
			this.tabPageVoiceDone.Text = "[音声生成終了通知]";
			// timerStartup
			this.timerStartup.Tick += new EventHandler(this.timerStartup_Tick);
			// timerRockey2
			this.timerRockey2.Tick += new EventHandler(this.timerRockey2_Tick);
			// openFileDialogAddFile
			this.openFileDialogAddFile.Multiselect = true;
			// folderBrowserDialogAddFolder
			this.folderBrowserDialogAddFolder.Description = "追加するフォルダを選択してください";
			// MainForm
			this.AllowDrop = true;
			this.ClientSize = new Size(800, 600);
			this.Controls.Add(this.splitContainerMain);
			this.Controls.Add(this.menuStripMain);
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "MainForm";
			this.Text = "リアルナレーターズ《プレミアム》";
			this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
			this.Load += new EventHandler(this.MainForm_Load);
			this.VisibleChanged += new EventHandler(this.MainForm_VisibleChanged);
			this.DragDrop += new DragEventHandler(this.MainForm_DragDrop);
			this.DragEnter += new DragEventHandler(this.MainForm_DragEnter);
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.contextMenuStripNote.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel1.PerformLayout();
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.tabControlMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		// メニュー
		private MenuStrip menuStripMain;
		private ToolStripMenuItem FileToolStripMenuItem, ToolStripMenuItem_AddFile, ToolStripMenuItem_AddFolder,
			ToolStripMenuItem_OpenPlayList, ToolStripMenuItem_SavePlayList, ToolStripMenuItem_Quit, ActionToolStripMenuItem,
			ToolStripMenuItem_Play, ToolStripMenuItem_OpenPPT, ToolStripMenuItem_Reload, ToolStripMenuItem_Property,
			ToolStripMenuItem_RecAllNote, ToolStripMenuItem_CreatePPSX, ToolStripMenuItem_CreatePPSX_Password,
			ToolStripMenuItem_CreatePPSX_NoPassword, ToolStripMenuItem_CreateVideo, ToolStripMenuItem_CreateVideo_skyfish,
			ToolStripMenuItem_WaitAfterFinishReading, ToolStripMenuItem_DeleteFile, ToolStripMenuItem_DeleteFileAll,
			ToolToolStripMenuItem, ToolStripMenuItem_Settings, ToolStripMenuItem_UserDic, toolStripMenuItem_UserCertify,
			Cut_ToolStripMenuItem, Copy_ToolStripMenuItem, Paste_ToolStripMenuItem, SelectAll_ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1, toolStripSeparator2, toolStripSeparator3, toolStripSeparator4;
		private ContextMenuStrip contextMenuStripNote;
		// プレイリスト
		private JDSplitContainer splitContainerMain;
		private DataGridView dataGridViewPlayList;
		private DataGridViewTextBoxColumn ColumnTitle, ColumnFilename, ColumnVoiceType, ColumnWaitAfterFinishReading, ColumnBGM,
			ColumnBGMFilename, ColumnBGMVolume, ColumnActive;
		private Button buttonFileUp, buttonFileDown, buttonDeleteFile, buttonPlayFirst, buttonPlayOnly, buttonPlayManual,
			buttonPlayAll, buttonSM_NoteEdit, buttonGetPreviewImage, buttonStopPreviewImage;
		private Label labelSlideNumber;
		private RichTextBox richTextBoxSM_Note;
		private CheckBox checkBoxPreviewImage;
		// ノート編集
		private TabControl tabControlMain;
		private TabPage tabPageContents_new;
		private JDButton buttonTestPlay;
		private ComboBox comboBoxTag, comboBoxParam;
		private Button buttonInsertTag, buttonSave;
		private TextBox textBoxTagDescription;
		private ListView listViewThumbnail;
		private ImageList imageListThumbnail;
		private Panel panelNote;
		private PictureBox pictureBoxArrow;
		private JDRichTextBoxNote richTextBoxNote;
		// スライドショーの設定
		private TabPage tabPageSlideShowSettings;
		private GroupBox groupBoxSS_File, groupBoxSS_Play;
		private TextBox textBoxSS_FileName, textBoxSS_BGMFilename, textBoxSS_FontName, textBoxSS_FontStyle, textBoxSS_FontSize;
		private Button buttonSS_OpenFolder, buttonSS_FileSelect, buttonSS_TestPlay, buttonSS_TestStop, buttonSS_Remove,
			buttonSS_FontSetting, buttonSS_DefaultFont, buttonSS_SaveFont;
		private NumericUpDown numericUpDownSS_Volume, numericUpDownSS_StandSec, numericUpDownSS_ViewMin, numericUpDownSS_ViewSec;
		private Panel panelSS_Voice, panelSS_Active, panelSS_Timing;
		private RadioButton radioButtonSS_DefaultVoice, radioButtonSS_SAPIVoice, radioButtonSS_ActiveOn, radioButtonSS_ActiveOff,
			radioButtonAuto, radioButtonManual;
		private CheckBox checkBoxLoop, checkBoxRepeat, checkBoxCurrentSlide, checkBoxSS_MiniControl, checkBoxSS_Caption,
			checkBoxSS_ViewTag;
		private PictureBox pictureBoxSS_FontColor;
		// 音声の設定
		private TabPage tabPageVoiceSettings;
		private GroupBox groupBoxVS_Default, groupBoxVS_SAPI;
		private ComboBox comboBoxVS_Sex, comboBoxVS_Voice, comboBoxVS_Rate, comboBoxVS_SAPIVoice;
		private CheckBox checkBoxVS_Compact, checkBoxVS_SampleVoice;
		private TrackBar trackBarVS_Speed, trackBarVS_Pitch, trackBarVS_Intonation, trackBarVS_Volume, trackBarVS_SAPISpeed,
			trackBarVS_SAPIVolume;
		private TextBox textBoxVS_Speed, textBoxVS_Pitch, textBoxVS_Intonation, textBoxVS_Volume, textBoxVS_DefaultVoiceSample,
			textBoxVS_SAPISpeed, textBoxVS_SAPIVolume, textBoxVS_SAPIVoiceSample;
		private MaskedTextBox maskedTextBoxVS_fast;
		private Button buttonVS_DefaultVoiceTestPlay, buttonVS_SAPIVoiceTestPlay, buttonVS_SaveVoice;
		// 動画の設定
		private TabPage tabPageCreateVideoSettings;
		private MaskedTextBox maskedTextBox_resolution, maskedTextBox_frames;
		private CheckBox checkBoxCVS_Caption, checkBoxCVS_SplitLine;
		private PictureBox pictureBoxCVS_BackColor, pictureBoxCVS_FontColor;
		private TextBox textBoxCVS_FontName, textBoxCVS_FontStyle, textBoxCVS_FontSize;
		private Button buttonCVS_FontSetting, buttonCVS_DefaultVideo, buttonCVS_SaveVideo;
		// [音声生成終了通知] (コンストラクタで削除)
		private TabPage tabPageVoiceDone;
		// 見出しラベル
		private Label label1, label2, label3, label4, label5, label6, label7, label8, label9, label10, label11, label12, label13,
			label14, label15, label16, label17, label18, label19, label20, label21, label22, label23, label24, label25, label26,
			label27, label28, label29, label30, label31;
		// タイマー・ダイアログ
		private Timer timerStartup, timerRockey2;
		private OpenFileDialog openFileDialogAddFile;
		private FolderBrowserDialog folderBrowserDialogAddFolder;
		private ToolTip toolTipMain;
	}
}
