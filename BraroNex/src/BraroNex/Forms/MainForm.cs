/*
 * Runs the application's main window, a partial form class whose other half holds the controls and
 * shared fields. The constructor loads voice, slideshow, window, application and video settings
 * into the controls. It also fills the SAPI voice combo box and the voice priority list from
 * System.Speech and Microsoft.Speech voices. Load restores the window and runs the registration
 * check, which can lock features and start a one-second timer that opens the activation form.
 * After the first idle event a startup timer reopens the last playlist and adds files named on the
 * command line. Menu items, drag and drop and startup all add files through FileOpen, and closing
 * saves the playlist, window bounds and application settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Principal;
using System.Speech.Synthesis;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;

using BraroNex.Settings;
using BraroNex.Functions;
using BraroNex.VoiceClasses;
using NarratorInterface;

namespace BraroNex.Forms
{
    /// <summary>
    /// [メイン画面] クラス
    /// </summary>
	public partial class MainForm : Form
    {
        /// <summary>
        /// Created with the form so the constructor can add one list row per voice it accepts into
        /// it; Load then gives it a back reference to this form.
        /// </summary>
        public listViewVoicePriorityForm voicePriorityForm = new listViewVoicePriorityForm();

        /// <summary>
        /// Source of the entries that Load places in comboBoxTag, in list order.
        /// </summary>
        private TagList tagList = new TagList();

		private bool option1 = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm(BaseForm _baseForm)
        {
            // Must run first, because every later step reads or writes designer controls.
            InitializeComponent();

            // Kept for the whole form lifetime: owner when visible, and the holder of the
            // settings, user dictionary and processing forms used below.
            baseForm = _baseForm;

            // [音声生成終了通知] を削除
            tabControlMain.TabPages.RemoveAt(4);

            // スタートアップ表示
            AutoClosingMessageBox.Show("起動します", " ", 2000);

			// PowerPointオブジェクト生成
			ppt = new PPTApplication();
            // Back reference so the PowerPoint wrapper can reach this form.
            ppt.mainForm = this;

			// AppData/Local/BraroNexフォルダ存在チェック
            if (!Directory.Exists(Defines.Application.AppDataPath))
            {
                // The folder must exist before SetReadSign further down may write its list file
                // into it.
                Directory.CreateDirectory(Defines.Application.AppDataPath);
            }

			// ユーザ設定データが存在しない場合
			if (!File.Exists(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath))
			{
				// ユーザ設定データの移行
				Properties.Settings.Default.Upgrade();
			}

			// 設定変数
			voice_setting = new VoiceSetting();
			// Setting objects are built before any control is filled, because every block below
			// reads from them.
			save_setting = new SaveSettings();
			window_setting = new WindowSetting();
			app_setting = new ApplicationSetting();
			sss_setting = new SlideShowSetting();
			ssp = new SlideShowPlay();		// スライドショー再生クラス

			// Holds the currently selected playlist file; it is cleared when the playlist becomes
			// empty.
			fileInfo = new SelectedFileInformation();	// 選択ファイルクラス

			// 動画作成設定
			cvs_setting = new CreateVideoSettings ();

            // AppDataに音声フォルダがある場合はそちらを使用
            if (Directory.Exists(Defines.Application.AppDataPathVoice))
            {
                // A voice folder under AppData takes precedence; all three paths are switched
                // together so they never mix the two locations.
                voice_setting.VoicePath = Defines.Application.AppDataPathVoice;
                voice_setting.VoicePath4 = Defines.Application.AppDataPathVoice4;
                voice_setting.VoicePath3 = Defines.Application.AppDataPathVoice3;
            }
            else
            {
                // No voice folder exists under AppData, so the three application paths are used.
                voice_setting.VoicePath = Defines.Application.VoiceAppDataPath;
                voice_setting.VoicePath4 = Defines.Application.VoiceAppDataPath4;
                voice_setting.VoicePath3 = Defines.Application.VoiceAppDataPath3;
            }

			// 音声クラスの生成とハンドルを登録
			vc = new VoiceControl(
                voice_setting.VoicePath3,
                voice_setting.VoicePath4,
                this.Handle, 
                voice_setting
                );

            // 例外とする読み上げビルトイン読み記号
            SetReadSign();

			// スライドテキストをすべて格納するArrayList
			slideTextList = new ArrayList();

			// スライドノートをすべて格納するArrayList
			slideNoteList = new ArrayList();

			// コントロールセットアップ
			//---速度
			trackBarVS_Speed.Value			= (int)voice_setting.so_speed;
			//---声の高さ
			trackBarVS_Pitch.Value			= (int)voice_setting.so_pitch;
			//---抑揚
			trackBarVS_Intonation.Value		= (int)voice_setting.so_intonation;
			//---ボリューム
			trackBarVS_Volume.Value			= (int)voice_setting.so_volume;

			// Each text box mirrors the integer value its track bar holds at this point.
			textBoxVS_Speed.Text		= trackBarVS_Speed.Value.ToString();
			textBoxVS_Pitch.Text		= trackBarVS_Pitch.Value.ToString();
			textBoxVS_Intonation.Text	= trackBarVS_Intonation.Value.ToString();
			textBoxVS_Volume.Text		= trackBarVS_Volume.Value.ToString();
			textBoxVS_SAPISpeed.Text	= trackBarVS_SAPISpeed.Value.ToString();
			textBoxVS_SAPIVolume.Text	= trackBarVS_SAPIVolume.Value.ToString();

			// 聞き取りやすさ
			maskedTextBoxVS_fast.Text	= voice_setting.so_fast.ToString("0.0");

			//---性別, コンパクト設定
			switch((int)voice_setting.so_sex)
			{
				// Pairs of stored codes map to one list index and differ only in the compact flag,
				// for example 8 gives index 2 with compact checked and 0 gives index 2 unchecked;
				// any code not listed falls to index 0 unchecked.
				case 1000: comboBoxVS_Sex.SelectedIndex = 0;	checkBoxVS_Compact.Checked = false;	break;
				case 2000: comboBoxVS_Sex.SelectedIndex = 1;	checkBoxVS_Compact.Checked = false;	break;
				case    0: comboBoxVS_Sex.SelectedIndex = 2;	checkBoxVS_Compact.Checked = false;	break;
				case    8: comboBoxVS_Sex.SelectedIndex = 2;	checkBoxVS_Compact.Checked = true;	break;
				case   10: comboBoxVS_Sex.SelectedIndex = 3;	checkBoxVS_Compact.Checked = false;	break;
				case   11: comboBoxVS_Sex.SelectedIndex = 3;	checkBoxVS_Compact.Checked = true;	break;
				case   15: comboBoxVS_Sex.SelectedIndex = 4;	checkBoxVS_Compact.Checked = false;	break;
				case   16: comboBoxVS_Sex.SelectedIndex = 4;	checkBoxVS_Compact.Checked = true;	break;
				case   20: comboBoxVS_Sex.SelectedIndex = 5;	checkBoxVS_Compact.Checked = false;	break;
				case   21: comboBoxVS_Sex.SelectedIndex = 5;	checkBoxVS_Compact.Checked = true;	break;
				case   25: comboBoxVS_Sex.SelectedIndex = 6;	checkBoxVS_Compact.Checked = false;	break;
				case   26: comboBoxVS_Sex.SelectedIndex = 6;	checkBoxVS_Compact.Checked = true;	break;
				case   30: comboBoxVS_Sex.SelectedIndex = 7;	checkBoxVS_Compact.Checked = false;	break;
				case   31: comboBoxVS_Sex.SelectedIndex = 7;	checkBoxVS_Compact.Checked = true;	break;
				case    1: comboBoxVS_Sex.SelectedIndex = 8;	checkBoxVS_Compact.Checked = false;	break;
				case   36: comboBoxVS_Sex.SelectedIndex = 8;	checkBoxVS_Compact.Checked = true;	break;
				case   35: comboBoxVS_Sex.SelectedIndex = 9;	checkBoxVS_Compact.Checked = false;	break;
				case    9: comboBoxVS_Sex.SelectedIndex = 9;	checkBoxVS_Compact.Checked = true;	break;
				case   40: comboBoxVS_Sex.SelectedIndex = 10;	checkBoxVS_Compact.Checked = false;	break;
				case   41: comboBoxVS_Sex.SelectedIndex = 10;	checkBoxVS_Compact.Checked = true;	break;
				case   45: comboBoxVS_Sex.SelectedIndex = 11;	checkBoxVS_Compact.Checked = false;	break;
				case   46: comboBoxVS_Sex.SelectedIndex = 11;	checkBoxVS_Compact.Checked = true;	break;
				default:   comboBoxVS_Sex.SelectedIndex = 0;	checkBoxVS_Compact.Checked = false;	break;
			}
			
			// 初回時のキャラクタ表示更新
			comboBoxVS_Sex.Items.Clear();
			// The list is replaced with exactly two entries and the first one is selected with
			// compact off, so after this point the combo box holds only these two items.
			comboBoxVS_Sex.Items.AddRange( new object[] { "ユウカ", "ケイスケ" } );
			comboBoxVS_Sex.SelectedIndex = 0;
			checkBoxVS_Compact.Checked = false;

			//---声ID
			comboBoxVS_Voice.SelectedIndex = (int)voice_setting.so_voice;

            //---レートコンボボックス
            if (comboBoxVS_Rate.Items.Count < (int)voice_setting.so_rate)
            {
                // If the stored rate is larger than the item count, the first entry is used.
                comboBoxVS_Rate.SelectedIndex = 0;
            }
            else
            {
                // Index and rate run in opposite directions: rate 0 selects index 2, rate 2
                // selects index 0.
                comboBoxVS_Rate.SelectedIndex = 2 - (int)voice_setting.so_rate;
            }

            // SAPI声 一覧コンボボックス初期化
            comboBoxVS_SAPIVoice.DisplayMember = "Key";
            // Each entry is a DictionaryEntry, so Key is the displayed text and Value is the voice
            // name that is stored in the settings.
            comboBoxVS_SAPIVoice.ValueMember = "Value";
            // Collects SAPI and Microsoft.Speech voices in one list, which later becomes the combo
            // box data source; its order gives the indexes used by nCnt.
            List<DictionaryEntry> dic = new List<DictionaryEntry>();
            comboBoxVS_SAPIVoice.BeginUpdate();

            // Index within dic of the saved voice name; it stays 0 when no entry matches.
            int nCnt = 0;

            ArrayList voicesList = null;
            int nVSACnt = 0;
            // Any exception while listing SAPI voices leaves the count at 0, so the SAPI block is
            // skipped and only Microsoft.Speech voices can appear.
            try
            {
                voicesList = SAPIControl.GetVoices();
                nVSACnt = voicesList.Count;
            }
            catch (Exception) { }

            int nVSPCnt2 = 0;

            if (nVSACnt > 0)
            {
                DictionaryEntry voiceItem;

                foreach (InstalledVoice voice in voicesList)
                {
                    voiceItem = new DictionaryEntry();
                    // Display text joins the voice name and the culture display name, while the
                    // value keeps only the name.
                    voiceItem.Key = voice.VoiceInfo.Name + " " + voice.VoiceInfo.Culture.DisplayName;
                    voiceItem.Value = voice.VoiceInfo.Name;

                    // Linear search by voice name, so a name that is already present, from either
                    // voice source, is added only once.
                    bool isReturn = false;
                    foreach (DictionaryEntry dicItem in dic)
                    {
                        if (Equals(dicItem.Value, voiceItem.Value)) { isReturn = true; break; }
                    }

                    // Besides duplicates, the voice named SampleTTSVoice is excluded from both the
                    // combo box list and the priority list.
                    if (isReturn != true && (voiceItem.Value.ToString() != "SampleTTSVoice"))
                    {
                        dic.Add(voiceItem);
                        nVSPCnt2++;

                        // Priority row columns: voice name as text, then the voice name again,
                        // then the two-letter language code.
                        ListViewItem listViewItem = new ListViewItem();
                        listViewItem.Text = voiceItem.Value as string;
                        listViewItem.SubItems.Add(voice.VoiceInfo.Name);
                        listViewItem.SubItems.Add(voice.VoiceInfo.Culture.TwoLetterISOLanguageName);
                        voicePriorityForm.listViewVoicePriority.Items.Add(listViewItem);
                    }
                }

                // Finds the position of the saved voice name among the SAPI entries collected so
                // far.
                int j = 0;
                foreach (DictionaryEntry item in dic)
                {
                    if ((item.Value as string) == voice_setting.so_spvoice)
                    {
                        nCnt = j;
                        break;
                    }

                    j++;
                }

                if (comboBoxVS_SAPIVoice.Items.Count > 0)
                {
                    if (comboBoxVS_SAPIVoice.SelectedIndex < 0)
                    {
                        comboBoxVS_SAPIVoice.SelectedIndex = 0;
                    }
                }
            }

            // Microsoft.Speech voices are enumerated separately; a null result skips this block
            // entirely.
            ArrayList voices = MSSPControl.GetVoices();

            if (voices != null)
            {
                nVSACnt = voices.Count;
                if (nVSACnt > 0)
                {
                    foreach (Microsoft.Speech.Synthesis.InstalledVoice voice in voices)
                    {
                        DictionaryEntry voiceItem = new DictionaryEntry();
                        // For these voices only the culture display name is shown as Key, while
                        // Value is the voice name.
                        voiceItem.Key = voice.VoiceInfo.Culture.DisplayName;
                        voiceItem.Value = voice.VoiceInfo.Name;

						bool isReturn = false;
                        foreach (DictionaryEntry dicItem in dic)
                        {
                            if (Equals(dicItem.Value, voiceItem.Value)) { isReturn = true; break; }
                        }


                        // Only names that MSSPControl.IsVoiceMSSP accepts are added, again
                        // skipping names already in dic.
                        if (isReturn != true && (MSSPControl.IsVoiceMSSP(voiceItem.Value as string)))
                        {
                            dic.Add(voiceItem);
                            nVSPCnt2++;

                            ListViewItem listViewItem = new ListViewItem();
                            listViewItem.Text = voiceItem.Value as string;
                            // The second priority column holds the culture name here, not the
                            // voice name as in the SAPI rows.
                            listViewItem.SubItems.Add(voice.VoiceInfo.Culture.Name);
                            listViewItem.SubItems.Add(voice.VoiceInfo.Culture.TwoLetterISOLanguageName);
                            voicePriorityForm.listViewVoicePriority.Items.Add(listViewItem);
                        }
                    }

                    {
                        // Rescans the full list, now including Microsoft.Speech voices; SAPI
                        // entries keep their earlier indexes because they were added first.
                        int j = 0;
                        foreach (DictionaryEntry item in dic)
                        {
                            if ((item.Value as string) == voice_setting.so_spvoice)
                            {
                                nCnt = j;
                                break;
                            }

                            j++;
                        }

                        if (comboBoxVS_SAPIVoice.Items.Count > 0)
                        {
                            if (comboBoxVS_SAPIVoice.SelectedIndex < 0)
                            {
                                comboBoxVS_SAPIVoice.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }

            // Binding happens only after both sources are merged, so the combo box shows SAPI
            // voices first, then Microsoft.Speech voices.
            comboBoxVS_SAPIVoice.DataSource = dic;
            // Setting SelectedIndex on an empty list would throw, so an empty dic leaves the
            // selection unset.
            if (dic.Count > 0)  // 声がなければ選ばない
            {
                comboBoxVS_SAPIVoice.SelectedIndex = nCnt;
            }
            comboBoxVS_SAPIVoice.EndUpdate();
            comboBoxVS_SAPIVoice.EndUpdate();

            // Runs after every voice row has been added, so the priority form reorders the
            // complete list.
            voicePriorityForm.ChangeVoiceListOrder();

            //---SAPI速度
            if (voice_setting.so_sprate > 0 && voice_setting.so_sprate <= 20)
			{
				// Accepted range is 1 to 20; zero, negative or larger stored values fall back to
				// 10 and are written back to the settings.
				trackBarVS_SAPISpeed.Value = voice_setting.so_sprate;
			}
			else
			{
				trackBarVS_SAPISpeed.Value = 10;
				voice_setting.so_sprate = 10;
			}

			//---SAPI音量
			if (voice_setting.so_spvolume >= 0 && voice_setting.so_spvolume <= 100)
			{
				// Accepted range is 0 to 100; anything outside falls back to 75 and is written
				// back.
				trackBarVS_SAPIVolume.Value = voice_setting.so_spvolume;
			}
			else
			{
				trackBarVS_SAPIVolume.Value = 75;
				voice_setting.so_spvolume = 75;
			}

			checkBoxVS_SampleVoice.Checked = voice_setting.so_output_sample_voice;

			// Minutes and seconds fill the two numeric boxes; NumericUpDown throws if a stored
			// value lies outside its configured minimum and maximum.
			numericUpDownSS_ViewMin.Value	= sss_setting.sss_view_min_when_note_is_null;
			numericUpDownSS_ViewSec.Value	= sss_setting.sss_view_sec_when_note_is_null;

			// スライドショー設定を反映
			checkBoxSS_MiniControl.Checked	= sss_setting.sss_view_minicontrol;

			checkBoxSS_Caption.Checked		= sss_setting.sss_view_caption;
			checkBoxSS_ViewTag.Checked		= sss_setting.sss_view_tag;
			// Font name, style, size and color are shown as read-only text and a color swatch, not
			// as a font object.
			textBoxSS_FontName.Text			= sss_setting.sss_caption_font.Name;

            // The exact Bold|Italic test comes first; any other combination falls to the
            // single-bit tests, so Bold|Underline shows the bold label and Bold|Italic|Underline
            // also shows the bold label.
            if (sss_setting.sss_caption_font.Style == (FontStyle.Bold | FontStyle.Italic))
            {
                textBoxSS_FontStyle.Text = "太字 斜体";
            }
            else if ((sss_setting.sss_caption_font.Style & FontStyle.Bold) == FontStyle.Bold)
            {
                textBoxSS_FontStyle.Text = "太字";
            }
            else if ((sss_setting.sss_caption_font.Style & FontStyle.Italic) == FontStyle.Italic)
            {
                textBoxSS_FontStyle.Text = "斜体";
            }
            else
            {
                textBoxSS_FontStyle.Text = "標準";
            }

            textBoxSS_FontSize.Text			= sss_setting.sss_caption_font.Size.ToString();
			pictureBoxSS_FontColor.BackColor = sss_setting.sss_caption_color;

			// 自動再生・手動再生
			if (sss_setting.sss_auto_presentation)
			{
				// Exactly one of the two radio buttons is checked from the stored flag.
				radioButtonAuto.Checked = true;
			}
			else
			{
				radioButtonManual.Checked = true;
			}

			checkBoxLoop.Checked = sss_setting.sss_loop;
			checkBoxRepeat.Checked = sss_setting.sss_repeat;

			checkBoxPreviewImage.Checked = app_setting.app_view_preview_image;

            // スライドショーモード設定
			if (sss_setting.sss_revel == 1)
            {
				// A stored level of 1 selects slide mode; every other value selects all mode.
				ChangePlayMode( Defines.PlayMode.Slide );
            }
            else
            {
				ChangePlayMode( Defines.PlayMode.All );
            }

			// SAPIボイスサンプル
			textBoxVS_SAPIVoiceSample.Text = voice_setting.so_sptext;

			// デフォルトボイスサンプル
			textBoxVS_DefaultVoiceSample.Text = voice_setting.so_text;

			// 動画作成設定
			maskedTextBox_resolution.Text = cvs_setting.cvs_resolution.ToString ();
			// Resolution and frame count are shown as plain text in masked boxes.
			maskedTextBox_frames.Text = cvs_setting.cvs_frames.ToString ();
			checkBoxCVS_Caption.Checked = cvs_setting.cvs_view_caption;
			checkBoxCVS_SplitLine.Checked = cvs_setting.cvs_caption_SplitLine;
			pictureBoxCVS_BackColor.BackColor = cvs_setting.cvs_BackColor;
			textBoxCVS_FontName.Text = cvs_setting.cvs_caption_font.Name;

			// Same style-to-label mapping as the slideshow caption font above.
			if (cvs_setting.cvs_caption_font.Style == (FontStyle.Bold | FontStyle.Italic))
			{
				textBoxCVS_FontStyle.Text = "太字 斜体";
			}
			else if ((cvs_setting.cvs_caption_font.Style & FontStyle.Bold) == FontStyle.Bold)
			{
				textBoxCVS_FontStyle.Text = "太字";
			}
			else if ((cvs_setting.cvs_caption_font.Style & FontStyle.Italic) == FontStyle.Italic)
			{
				textBoxCVS_FontStyle.Text = "斜体";
			}
			else
			{
				textBoxCVS_FontStyle.Text = "標準";
			}
			textBoxCVS_FontSize.Text = cvs_setting.cvs_caption_font.Size.ToString ();
			// The font color is shown as a swatch, separate from the background color swatch.
			pictureBoxCVS_FontColor.BackColor = cvs_setting.cvs_FontColor;
		}

        /// <summary>
        /// 例外とする読み上げビルトイン読み記号
        /// </summary>
        private void SetReadSign()
        {
            // Empty until filled from the AppData file or from the embedded resource.
            string sReadSignList = "";

            // AppData/Local/BraroNex 内にファイルがある場合
            if (File.Exists(Defines.Application.AppDataPath + "\\" + Defines.Application.ReadSignList))
            {
                //読み込み
                sReadSignList = Func.ReadDataSjis(Defines.Application.AppDataPath + "\\" + Defines.Application.ReadSignList);
            }
            else
            {
                //書き込み
                Func.WriteData(Defines.Application.AppDataPath + "\\" + Defines.Application.ReadSignList, Properties.Resources.ReadSign);
                //リソースのデータを使用
                sReadSignList = Properties.Resources.ReadSign;
            }

            // Whitespace at both ends is removed; each remaining character, including inner spaces
            // or line breaks, is registered separately.
            sReadSignList = sReadSignList.Trim();
            for (int i = 0; i < sReadSignList.Length; i++)
            {
                // Each character is converted to its Shift-JIS code and passed to
                // Voice.SetReadSign with the value 1.
                Voice.SetReadSign(Func.GetSjisStringCode(sReadSignList[i].ToString()), 1);
            }
        }

        #region アプレット処理
        /// <summary>
        /// [アイドル時処理] メソッド
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // The startup work waits for the timer instead of running here, so it begins only once
            // the message loop is idle after the form has appeared.
            timerStartup.Start();
            // Marks that the first idle event has happened.
            Idled = true;

            // チェックボックスにFocusを持たせてスペースキーでチェックしないようにしてます
            dataGridViewPlayList.Focus();

            // Unsubscribing makes this handler run only once, even though Idle fires every time
            // the message queue empties.
            Application.Idle -= new EventHandler(Application_Idle);
        }

        /// <summary>
        /// [起動処理] メソッド
        /// </summary>
        private void timerStartup_Tick(object sender, EventArgs e)
        {
            // Stopping first turns the timer into a one-shot, so the playlist is not loaded again
            // on the next tick.
            timerStartup.Stop();

            // 前回のプレイリストを開く
            Func.OpenPlayList2(dataGridViewPlayList, 0, "");

            // 起動時フォルダやファイルを指定された場合は追加する
            string[] files = System.Environment.GetCommandLineArgs();
            // Element 0 of GetCommandLineArgs is the program path, so at least two elements mean
            // at least one file or folder argument.
            if (files.Length >= 2)
            {
                // Copies every element after the first, for example program, a.pptx, folder
                // becomes a.pptx, folder.
                string[] FileName = new string[files.Length - 1];
                for (int i = 1; i < files.Length; i++)
                {
                    FileName[i - 1] = files[i];
                }
                // Added after the previous playlist, so those files appear after the restored
                // rows.
                FileOpen(FileName);
            }
        }

        /// <summary>
        /// [画面表示切替] メソッド
        /// </summary>
        private void MainForm_VisibleChanged(object sender, EventArgs e)
        {
            // While visible, the base form is the owner; the owner link is cleared when the form
            // is hidden.
            if (this.Visible)
            {
                Owner = baseForm;
                return;
            }

            Owner = null;
        }

        /// <summary>
        /// [画面ロード] メソッド
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Title comes from the short product name constant, whatever the designer set.
            this.Text = Defines.Application.ProductNameShort;

            // Saved position is used only when the top-left corner lies inside the primary screen,
            // for example left 1920 on a screen 1920 wide is rejected and the designer position
            // stays.
            if (window_setting.window_main_left >= 0)
                if (window_setting.window_main_left < Screen.PrimaryScreen.Bounds.Width)
                    if (window_setting.window_main_top >= 0)
                        if (window_setting.window_main_top < Screen.PrimaryScreen.Bounds.Height)
                        {
                            Left = window_setting.window_main_left;
                            Top = window_setting.window_main_top;
                        }

            // Saved size is used only when both width and height reach the default minimum;
            // otherwise the designer size stays.
            if ((window_setting.window_main_width >= Defines.Application.DefaultMainWidth) && (window_setting.window_main_height >= Defines.Application.DefaultMainHeight))
            {
                Width = window_setting.window_main_width;
                Height = window_setting.window_main_height;
            }

            if (window_setting.window_main_state == 1)
            {
                // A stored state of 1 reopens maximized; any other value keeps the normal state.
                WindowState = FormWindowState.Maximized;
            }

			bActivation = true;
			option2 = true;
			if (!option2)
			{
				checkBoxSS_Caption.Checked = false;
				checkBoxSS_Caption.Enabled = false;
				checkBoxSS_ViewTag.Checked = false;
				checkBoxSS_ViewTag.Enabled = false;
				sss_setting.sss_view_caption = false;
			}

			// Subscribed here so startup playlist loading happens after Load finishes and the
			// window is idle.
			Application.Idle += new EventHandler(Application_Idle);
            voicePriorityForm.mainForm = this;

            // One entry per tag in list order; each entry shows the tag's comboItemString.
            comboBoxTag.Items.Clear();
            for (int i = 0; i < tagList.List.Count; i++)
            {
                VoiceTag voiceTagItem = tagList.List[i];
                comboBoxTag.Items.Add(voiceTagItem.comboItemString);
            }

            // Setting index 0 requires both combo boxes to contain at least one item, otherwise an
            // ArgumentOutOfRangeException is thrown.
            comboBoxTag.SelectedIndex = 0;
            comboBoxParam.SelectedIndex = 0;

            // PictureBoxを三角形に切り抜いていて、それがクリックできる領域に入っていないので
            // 見た目通りの領域でクリックができるように領域を強制的に変更する
            GraphicsPath arrowPath = new GraphicsPath();
            // The region is the outline of a triangle glyph in Arial, style value 1, 12 em units
            // at the origin, so clicks land only inside that shape.
            arrowPath.AddString("▲", new FontFamily("Arial"), 1, 12, new Point(0, 0), StringFormat.GenericDefault);
            pictureBoxArrow.Region = new Region(arrowPath);

			// richTextBoxNoteのカーソル位置を先頭へ移動する
			richTextBoxNote.SelectionStart = 0;

			// アクティベート用タイマーの生成
			timerActivationForm = new System.Windows.Forms.Timer ();
			// One-second delay between the end of Load and showing the activation form.
			timerActivationForm.Interval = 1000;
			timerActivationForm.Tick += new EventHandler (timerActivationForm_Tick);
			timerActivationForm.Enabled = false;

			// アクティベーション画面生成
			actSelectForm = new ActivationSelectForm ();
			// Created now but shown only by timerActivationForm_Tick, and only after one of the
			// failing checks below starts the timer.
			actSelectForm.mainForm = this;

            // Registration status returned by Func.CheckRegistration for the current voice path.
            int nReturn;

            //認証チェック
            nReturn = Func.CheckRegistration(voice_setting.VoicePath);
			//サンプル
			if (nReturn == -2)
			{
				// 起動時メッセージファイルを作成
				Func.CreateStartupInfo();

				// 機能ロック
				FunctionEnabled (false);
                // In each locked case features are disabled immediately and the activation form
                // follows one second later.
                timerActivationForm.Start();
            }
            // 期限が切れている場合
            else if (nReturn == -1)
            {
                FunctionEnabled(false);
                timerActivationForm.Start();
            }
            // 認証猶予期間中の場合
            else if (nReturn >= 0 && nReturn <= 30)
            {
		        FunctionEnabled(false);
                timerActivationForm.Start();
            }
            // 認証済みの場合
            else if (nReturn == 999)
            {
                // Only the 999 result disables the certify menu item; values such as 31 to 998 or
                // below -2 match no branch and leave features as set in the constructor.
                toolStripMenuItem_UserCertify.Enabled = false;
                bActivation = true;
            }

            if (dataGridViewPlayList.SelectedRows.Count == 0)
            {
                // Save is enabled only when a playlist row is selected.
                buttonSave.Enabled = false;
            }
            else
            {
                buttonSave.Enabled = true;
            }

			// These four menu visibilities are fixed here, whatever the designer set.
			ToolStripMenuItem_RecAllNote.Visible			= true;
			ToolStripMenuItem_CreatePPSX.Visible			= true;
            ToolStripMenuItem_CreateVideo.Visible			= true;
            ToolStripMenuItem_CreateVideo_skyfish.Visible	= false;
        }

        /// <summary>
        /// [認証画面表示タイマー] メソッド
        /// </summary>
        private void timerActivationForm_Tick(object sender, EventArgs e)
        {
            // Stopped first so the activation form is shown once per timer start.
            timerActivationForm.Stop();

            // 認証プロセス
			actSelectForm.Show ();
        }

		/// <summary>
		/// [認証アクセス] メソッド
		/// </summary>
		public void SettingsFormFunctionEnabled(bool flag)
		{
            // Locks or unlocks the SAPI voice choice, note recording, video creation and PPSX
            // creation together.
            comboBoxVS_SAPIVoice.Enabled = flag;
            ToolStripMenuItem_RecAllNote.Enabled = flag;
            ToolStripMenuItem_CreateVideo.Enabled = flag;
            ToolStripMenuItem_CreatePPSX.Enabled = flag;
		}

        /// <summary>
        /// [認証アクセス] メソッド
        /// </summary>
        public void FunctionEnabled(bool flag)
        {
			// エラーだった場合サンプルモードとして一切の機能を提供しない
			if (flag == false)
			{
				// SAPIチェックボックスを未チェックとし、かつ
				// 声IDを既定値に設定
				// 不完全な日本語OFF
				voice_setting.so_sapi = false;
				// Disabling resets the stored settings to fixed values and pushes the full voice
				// parameter set to the voice control, so playback uses them at once.
				voice_setting.so_voice = 1;
				voice_setting.so_bilingual = false;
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
				// Bilingual is switched off on the voice control as well as in the settings.
				vc.bilingual = false;
			}

			// Both settings form and main form get the same flag; with true nothing is reset,
			// controls are only re-enabled.
			baseForm.settingsForm.FunctionEnabled(flag);
			SettingsFormFunctionEnabled(flag);
		}

        /// <summary>
        /// [速度調整] メソッド
        /// </summary>
        public void SpeedAdjustment()
        {
            // Speed is pinned to 1 and the base speed is carried by so_fast instead.
            voice_setting.so_speed = 1;

            // Two linear segments: base 5 gives 5 × 0.13 + 0.5 = 1.15, base 9 gives 1.67, and base
            // 10 jumps to 10 × 0.15 + 1.0 = 2.5.
            if (voice_setting.so_basespeed < 10)
            {
                voice_setting.so_fast = voice_setting.so_basespeed * 0.13 + 0.5;
            }
            else
            {
                voice_setting.so_fast = voice_setting.so_basespeed * 0.15 + 1.0;
            }
        }

        /// <summary>
        /// [画面ドラッグアンドドロップ] メソッド
        /// </summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // DragEnter accepts only file drops, so the data here is an array of paths.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // 単一のプレイリストファイル以外の場合はファイルオープン処理
            if (files.Length != 1 || Path.GetExtension(files[0]) != ".jpl")
            {
                // The extension comparison is case-sensitive, so a single a.JPL is passed to
                // FileOpen instead of being loaded as a playlist.
                FileOpen(files);
            }
            else
            {
                // Mode 2 opens the dropped playlist path without a dialog.
                Func.OpenPlayList2(dataGridViewPlayList, 2, files[0]);
            }
        }

        /// <summary>
        /// [画面ドラッグアンドドロップ（ドロップ可能判定）] メソッド
        /// </summary>
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Any other data type, or an empty array, falls through to DragDropEffects.None at the
            // end.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filePath = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                // ドロップしたファイルを指定している場合
                if (filePath.Length > 0)
                {
                    // 単一のプレイリストファイルはドロップ可能
                    if (filePath.Length == 1 && Path.GetExtension(filePath[0]) == ".jpl")
                    {
                        // A single playlist file is accepted before the other checks.
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }

                    // The drop is accepted if any one path is a folder or has a listed extension,
                    // even when other paths do not qualify.
                    foreach (string file in filePath)
                    {
                        // フォルダを指定している場合はドロップ可能
                        if (Directory.Exists(file))
                        {
                            e.Effect = DragDropEffects.Copy;
                            return;
                        }

                        // 有効な拡張子を指定している場合はドロップ可能
                        foreach (string ext in Defines.Application.ValidExtensions)
                        {
                            // Exact, case-sensitive match against the allowed extensions.
                            if (Path.GetExtension(file) == ext)
                            {
                                e.Effect = DragDropEffects.Copy;
                                return;
                            }
                        }
                    }
                }
            }

            // Reached only when no path qualified.
            e.Effect = DragDropEffects.None;
        }
        
        /// <summary>
        /// [ファイルを開く処理（単数）] メソッド
        /// </summary>
        public void FileOpen(string file)
        {
            // Wraps the single path, for example a folder from the folder dialog, in a one-element
            // array so the multi-file overload does all the work.
            string[] files = new string[1];
            files[0] = file;
            FileOpen(files);
        }

        /// <summary>
        /// [ファイルを開く処理（複数）] メソッド
        /// </summary>
        public void FileOpen(string[] files)
        {
            // Flag is raised for the whole add operation and lowered after the rows are added.
            fileOpening = true;

            // 追加前の行数（追加した先頭行の位置）
            int firstAddedIndex = dataGridViewPlayList.Rows.Count;

            //追加したファイルの数
            int counter = 0;

			// The using block disposes the file list even if adding rows throws.
			using (FileList fileList = new FileList(files))
			{
                fileList.mainForm = this;
				fileList.baseForm = baseForm;

				// プレイリストにあるファイル名を取得する
				foreach (DataGridViewRow row in dataGridViewPlayList.Rows)
				{
					// Every current playlist file name is handed to the file list before it builds
					// its list.
					fileList.existsFiles.Add(row.Cells["ColumnFilename"].Value.ToString());
				}

				// 処理中ダイアログが未生成の場合は生成
				if (baseForm.processingForm == null)
				{
	                // The processing dialog is created once and reused by later calls.
	                baseForm.processingForm = new ProcessingForm();
				}

				// 別スレッドでファイル一覧を作成
				fileList.CreateList();

				// フォームを止める
				SetFormEnabled(false, this);
				
				// 処理中ダイアログを表示
				baseForm.processingForm.Owner = this;
				// Dialog position is taken from this form's top-left corner; mode 0 is set before
				// every show.
				baseForm.processingForm.parentPoint = new System.Drawing.Point(Left, Top);
				baseForm.processingForm.mode = 0;
				// ShowDialog blocks here until the dialog closes; on Cancel the worker is stopped
				// and messages are pumped until its thread ends, so GetList below reads a finished
				// list.
				if (baseForm.processingForm.ShowDialog() == DialogResult.Cancel)
				{
					fileList.KillProcess();
					while (fileList.fileopenThread.IsAlive)
					{
						// DoEvents keeps the window responsive while waiting for the worker
						// thread.
						System.Windows.Forms.Application.DoEvents();
					}
				}
				
				// フォームを動かす
				SetFormEnabled(true, this);

				// ファイル一覧をプレイリストに登録
				foreach (DictionaryEntry file in fileList.GetList())
				{
					// Each row: entry value, entry key, Japanese language constant, "3", three
					// empty cells and "True".
					dataGridViewPlayList.Rows.Add(new string[] { 
						file.Value.ToString(), 
						file.Key.ToString(), 
						Defines.Application.Japanese, 
						"3", 
						"", "", "",
						"True" 
					});
					counter++;
				}
			}

            fileOpening = false;
            // プレイリストに追加した場合はスクロールする
            if (counter > 0)
            {
                dataGridViewPlayList.ClearSelection();

                // firstAddedIndex is the row count taken before adding, which is the index of the
                // first new row; this branch runs only when at least one row was added.
                dataGridViewPlayList.Rows[firstAddedIndex].Selected = true;
                dataGridViewPlayList.FirstDisplayedScrollingRowIndex = firstAddedIndex;
            }
        }

        /// <summary>
        ///　処理中ダイアログ[プレイリスト出力ファイル名] メソッド
        /// </summary>
        public void OutputProcessingDirectory(string fileName)
        {
            // 文字列
            if (Encoding.GetEncoding("Shift_JIS").GetByteCount(fileName) > 60)
            {
                // Width budget of 60 units: full-width characters cost 2, others 1.
                char[] charArray = fileName.ToCharArray();

                int cnt = 60;
                int idx = 0;
                for (; idx < charArray.Length; idx++)
                {
                    if (Func.IsZenkaku(charArray[idx].ToString()))
                    {
                        cnt -= 2;
                    }
                    else
                    {
                        cnt--;
                    }

                    // Breaks at the character that uses up the budget; Substring(0, idx) leaves
                    // that character out, so 40 full-width characters (80 bytes) keep 29
                    // characters plus the ellipsis.
                    if (cnt <= 0)
                    {
                        break;
                    }
                }

                fileName = fileName.Substring(0, idx) + "...";
            }

            // Writes into the shared processing dialog, so processingForm must already exist when
            // this is called.
            baseForm.processingForm.labelMain.Text = fileName;
        }

        /// <summary>
        /// [再生中コントロール制御] メソッド
        /// </summary>
        private void ControlEnabledWhilePlaying()
        {
            // 設定画面が開いている場合は再生中はコントロールを使用できないようロックする。
            if (baseForm.settingsForm.Visible == true)
            {
                // Refreshed only while the settings form is visible.
                baseForm.settingsForm.UpdateEnabled();
            }
        }

        /// <summary>
        /// [スレッド間ブロッキング受信] メソッド
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //ウィンドウメッセージを処理
            switch (m.Msg)
            {
                //---独自メッセージ（音声再生終了通知）
                case Defines.Message.WM_SPEECH_DONE:

                    // Only a wParam of 0 completes speech; other values are ignored.
                    if (m.WParam.ToInt32() == 0)
                    {
                        vc.SpeakCompleted();
                    }

                    break;
            }

            // Every message, including the speech message, is still passed to the base handler.
            base.WndProc(ref m);
        }

        /// <summary>
        /// [設定ボタンクリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_Settings_Click(object sender, EventArgs e)
        {
            // Shows the shared settings form owned by the base form.
            baseForm.settingsForm.Show();
        }

        /// <summary>
        /// [終了ボタンクリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_Quit_Click(object sender, EventArgs e)
        {
            // Closing leads to MainForm_FormClosed, which saves state.
            this.Close();
        }

        /// <summary>
        /// [画面が閉じられた] メソッド
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 閉じた際にプレイリストを保存しておく
            Func.SavePlayList2(dataGridViewPlayList, 0);

            //window設定保存(メイン画面)
            window_setting.window_main_left = this.Left;
            // Bounds are read from the form as it is at close, including when it is maximized.
            window_setting.window_main_top = this.Top;
            window_setting.window_main_width = this.Width;
            window_setting.window_main_height = this.Height;

            if (WindowState == FormWindowState.Maximized)
            {
                // Stored as 1 for maximized and 0 otherwise, the same values MainForm_Load reads.
                window_setting.window_main_state = 1;
            }
            else
            {
                window_setting.window_main_state = 0;
            }

            // Window and application settings are saved here; the other setting objects are not
            // saved in this handler.
            window_setting.SettingSave();
            app_setting.SettingSave();

            // The thumbnail worker exists only if it was started, hence the null check.
            if (getThumb != null)
            {
                getThumb.Stop();
            }

			// 音声終了処理
			Voice.Terminate ();
		}

        /// <summary>
        /// [フォームロック制御] メソッド
        /// </summary>
        public void SetFormEnabled(bool flag, Form form)
        {
            // Locks this form, the user dictionary form and file drops together.
            this.Enabled = flag;
            baseForm.userDicForm.Enabled = flag;

            //プレイリストDragDrop可否
            this.AllowDrop = flag;

            if (flag == true)
            {
                // On unlock, the form passed in is activated; locking activates nothing.
                form.Activate();
            }
        }

        #region プレイリスト側のコントロールのイベント
        /// <summary>
        /// [プレイリスト削除ボタンクリック] メソッド
        /// </summary>
        private void buttonDeleteFile_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing.
            if (dataGridViewPlayList.SelectedRows.Count == 0)
            {
                return;
            }

            // Only the first selected row is removed.
            DataGridViewRow selectRow = dataGridViewPlayList.SelectedRows[0];
            dataGridViewPlayList.Rows.Remove(selectRow);

            // 削除して行数が0になった場合はクリアする
            if (dataGridViewPlayList.Rows.Count == 0)
            {
                // When the last row goes, the file information is cleared and the thumbnail view
                // is updated with 1.
                fileInfo.Clear();
                updateThumbnailView(1);
            }
        }

        /// <summary>
        /// [ファイル名作成 （ファイルのプロパティのタイトルを優先的に取得して使用する）] メソッド
        /// </summary>
        private string CreateFileNameWithoutExtension(string strFileName)
        {
            // Empty input returns empty without opening a package.
            if (strFileName == "")
            {
                return "";
            }

            string title = "";

            // The using block disposes the package reader whether or not it is an Open XML file.
            using (OXMLControl.OXMLControl ox = new OXMLControl.OXMLControl(strFileName))
            {
                // Open XMLファイルの場合はタイトルの取得を行う
                if (ox.OpenPackage())
                {
                    title = ox.GetCoreFilePropaties(OXMLControl.OXMLDefines.Properties.Title);
                }

                // タイトルが取れなかったまたはOpen XML ファイルではない場合はファイル名を使用
                if (title == "")
                {
                    // If the path cannot be parsed, the full input string is used as the title.
                    try
                    {
                        title = Path.GetFileNameWithoutExtension(strFileName);
                    }
                    catch (Exception)
                    {
                        title = strFileName;
                    }
                }

                //プレイリストに追加する際にファイル名として使用できない文字を置き換える
                if (title.Length > 0)
                {
                    // Invalid file name characters, dots and double quotes become underscores, for
                    // example Q1.Report becomes Q1_Report.
                    char[] InvalidChars = Path.GetInvalidFileNameChars();
                    foreach (char InvalidChar in InvalidChars)
                    {
                        title = title.Replace(InvalidChar, '_');
                    }

                    title = title.Replace('.', '_');
                    title = title.Replace('"', '_');    // Mono の無効文字に " はない（プレイリストの区切りを壊す）
                }
            }

            return title;
        }

        /// <summary>
        /// [プレイリスト追加ボタンクリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_AddFile_Click(object sender, EventArgs e)
        {
            SetFormEnabled(false, this);

            // The filter is set on each open, and the selected names go to FileOpen as an array.
            openFileDialogAddFile.Filter = Defines.Filter.PPT2007;
            if (openFileDialogAddFile.ShowDialog() == DialogResult.OK)
            {
                FileOpen(openFileDialogAddFile.FileNames);
            }

            // Unlocked on both the OK and the cancel path.
            SetFormEnabled(true, this);
        }

        /// <summary>
        /// [プレイリストフォルダ追加ボタンクリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_AddFolder_Click(object sender, EventArgs e)
        {
            SetFormEnabled(false, this);

            // A chosen folder goes through the single-path overload.
            if (folderBrowserDialogAddFolder.ShowDialog() == DialogResult.OK)
            {
                FileOpen(folderBrowserDialogAddFolder.SelectedPath);
            }

            SetFormEnabled(true, this);
        }
        #endregion

        #region プレイリスト開く、保存するボタン
        /// <summary>
        /// [プレイリスト開くボタンクリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_OpenPlayList_Click(object sender, EventArgs e)
        {
            SetFormEnabled(false, this);

            // Mode 1 is the interactive open; startup uses mode 0 and drops use mode 2.
            Func.OpenPlayList2(dataGridViewPlayList, 1, "");

            SetFormEnabled(true, this);
        }

        /// <summary>
        /// [プレイリスト保存ボタンクリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_SavePlayList_Click(object sender, EventArgs e)
        {
            SetFormEnabled(false, this);

            if (dataGridViewPlayList.Rows.Count == 0)
            {
                // An empty playlist is not saved; the form is unlocked before returning so it is
                // not left disabled.
                MessageBox.Show(this, SystemMessage.ERR_EMPTY_PLAYLIST);

                SetFormEnabled(true, this);
                return;
            }

            // Mode 1 is the interactive save; closing the form saves with mode 0.
            Func.SavePlayList2(dataGridViewPlayList, 1);

            SetFormEnabled(true, this);
        }
        #endregion

        #region 辞書ボタン
        /// <summary>
        /// [独自辞書ボタンクリック] メソッド
        /// </summary>
        private void ToolStripMenuItem_UserDic_Click(object sender, EventArgs e)
        {
            // Shows the shared user dictionary form, which SetFormEnabled locks and unlocks
            // together with this form.
            baseForm.userDicForm.Show();
        }
        #endregion
        #endregion
    }
}
