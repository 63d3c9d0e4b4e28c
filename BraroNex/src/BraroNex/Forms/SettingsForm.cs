/*
 * Shows the application settings and the recording output settings. Each time the form becomes
 * visible it fills its controls from mainForm.app_setting and mainForm.save_setting. It writes
 * them back only when OK is pressed. Cancel and the close box only hide the form, so the instance
 * is reused, and unsaved edits are dropped because the controls are refilled on the next show.
 * UpdateEnabled decides which controls are enabled from two inputs: the flag given through
 * FunctionEnabled and whether the presentation has a slide show window.
 */
using System;
using System.Windows.Forms;

using BraroNex.Settings;

namespace BraroNex.Forms
{
    /// <summary>
    /// [設定画面] クラス（アプリケーション設定と録音ファイルの出力設定）
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Owner whose setting objects this form reads and writes. It is used without a null check
        /// in VisibleChanged and in the OK handler, so it must be assigned before the form is first
        /// shown.
        /// </summary>
        public MainForm mainForm;

        /// <summary>
        /// Starts true, so the output group stays usable until FunctionEnabled(false) is called.
        /// </summary>
        private bool functionEnabled = true;    // 認証による機能の可否

        // ビットレートの選択肢（kbps）
        private static readonly int[] bitrates = { 64, 96, 128, 160, 192, 256, 320 };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();

            // The items are added in the same order as bitrates, so a SelectedIndex maps straight
            // back to a kbps value through bitrates[index].
            foreach (int bitrate in bitrates)
            {
                comboBoxBitrate.Items.Add(bitrate.ToString());
            }
        }

        /// <summary>
        /// [認証アクセス] メソッド（認証されていない場合は出力設定を使用できない）
        /// </summary>
        public void FunctionEnabled(bool flag)
        {
            functionEnabled = flag;
            // Applied at once, so a form that is already open reflects the new flag without being
            // shown again.
            UpdateEnabled();
        }

        /// <summary>
        /// [コントロール制御] メソッド（スライドショー再生中は変更できない）
        /// </summary>
        public void UpdateEnabled()
        {
            bool playing = false;
            try
            {
                // Any exception here, such as no presentation being open, leaves playing false, so
                // the controls stay enabled.
                playing = (mainForm.ppt.presentation.SlideShowWindow != null);
            }
            catch (Exception)
            {
            }

            groupBoxApplication.Enabled = !playing;
            // The output group needs both the flag and no running slide show; the application
            // group depends only on the slide show.
            groupBoxOutput.Enabled = functionEnabled && !playing;
            buttonOK.Enabled = !playing;
        }

        /// <summary>
        /// [画面表示切替] メソッド（表示のたびに現在の設定を反映する）
        /// </summary>
        private void SettingsForm_VisibleChanged(object sender, EventArgs e)
        {
            // The event also fires when the form is hidden; refilling only on show makes each
            // showing start from the stored values.
            if (!Visible)
            {
                return;
            }

            ApplicationSetting app = mainForm.app_setting;
            // Integer flags are stored as 0 or 1 by the OK handler; any nonzero value shows as
            // checked.
            checkBoxWindow.Checked = (app.app_window != 0);
            checkBoxRepeat.Checked = (app.app_repeat != 0);
            checkBoxShuffle.Checked = (app.app_shuffle != 0);
            checkBoxReadTitle.Checked = app.app_readtitle;
            checkBoxDeleteRuby.Checked = app.app_delete_ruby;
            checkBoxViewWarning.Checked = app.app_view_warning;
            checkBoxViewRemoveWarning.Checked = app.app_view_remove_warning;
            checkBoxViewFilename.Checked = app.app_view_filename;
            // Clamps the stored index into the item range. For example, a stored 7 with 4 items
            // selects index 3, and a negative value selects 0.
            comboBoxTextZoom.SelectedIndex = Math.Max(0, Math.Min(app.app_textzoom, comboBoxTextZoom.Items.Count - 1));

            SaveSettings save = mainForm.save_setting;
            // Only a stored type of 1 selects the second format; every other value falls back to
            // the first.
            comboBoxFormat.SelectedIndex = (save.fmt_type == 1) ? 1 : 0;
            // A bitrate not in the list gives IndexOf -1, which is clamped to 0, so 64 is
            // selected. A stored 128 selects index 2.
            comboBoxBitrate.SelectedIndex = Math.Max(0, Array.IndexOf(bitrates, save.fmt_bitrate));
            checkBoxParagraph.Checked = save.sv_paragraph;

            // Run last, so the enabled state matches the slide show state at the moment the form
            // is shown.
            UpdateEnabled();
        }

        /// <summary>
        /// [OKボタンクリック] メソッド（設定を保存して閉じる）
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ApplicationSetting app = mainForm.app_setting;
            app.app_window = checkBoxWindow.Checked ? 1 : 0;
            app.app_repeat = checkBoxRepeat.Checked ? 1 : 0;
            app.app_shuffle = checkBoxShuffle.Checked ? 1 : 0;
            app.app_readtitle = checkBoxReadTitle.Checked;
            app.app_delete_ruby = checkBoxDeleteRuby.Checked;
            app.app_view_warning = checkBoxViewWarning.Checked;
            app.app_view_remove_warning = checkBoxViewRemoveWarning.Checked;
            app.app_view_filename = checkBoxViewFilename.Checked;
            // Stores the index, not the item text; VisibleChanged clamps it when reading it back.
            app.app_textzoom = comboBoxTextZoom.SelectedIndex;
            app.SettingSave();

            SaveSettings save = mainForm.save_setting;
            save.fmt_type = comboBoxFormat.SelectedIndex;
            // Relies on VisibleChanged having always set a selection; for example, index 2 stores
            // 128.
            save.fmt_bitrate = bitrates[comboBoxBitrate.SelectedIndex];
            save.sv_paragraph = checkBoxParagraph.Checked;
            save.SettingSave();

            Hide();
        }

        /// <summary>
        /// [キャンセルボタンクリック] メソッド
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// [画面を閉じる] メソッド（破棄せずに隠す）
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into a hide; closes for other reasons let the
            // form close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
