/*
 * Progress dialog with two layouts chosen by mode: 0 for file loading, any other value for
 * recording. Each time the dialog becomes visible, its position, cancel state and labels are
 * reset. Cancel hides the dialog in mode 2 and otherwise ends it with DialogResult.Cancel. Any
 * close not caused by the user reports OK. It also receives recording-completion window messages
 * and sets flags on mainForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BraroNex.Settings;

namespace BraroNex.Forms
{
    /// <summary>
    /// [処理中ダイアログ] クラス（進捗表示と中止）
    /// </summary>
    public partial class ProcessingForm : Form
    {
        /// <summary>
        /// The dialog is placed 100 pixels right of and below this point each time it is shown.
        /// </summary>
        public Point parentPoint;   // 親画面の位置
        /// <summary>
        /// Any value other than 0 gets the recording layout, but only 2 takes the hide path on
        /// cancel.
        /// </summary>
        public int mode;            // 0:ファイル読み込み（ShowDialog）、2:録音（Show）
        public MainForm mainForm;   // 録音通知の送り先

        /// <summary>
        /// Reset on each show; decides the result reported when the dialog closes.
        /// </summary>
        private bool canceled;      // ユーザーが中止した

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProcessingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// [表示切替] メソッド（表示のたびに位置と表示内容を初期化する）
        /// </summary>
        private void ProcessingForm_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding also raises VisibleChanged; only becoming visible resets the dialog.
            if (!Visible)
            {
                return;
            }

            canceled = false;
            // E.g. parentPoint (200,150) places the dialog at (300,250).
            Location = new Point(parentPoint.X + 100, parentPoint.Y + 100);
            progressBarPercentage.Value = 0;

            if (mode == 0)
            {
                Text = "ファイルの読み込み";
                labelDescription.Text = "ファイルを読み込んでいます...";
                labelPercentage.Text = "";
                progressBarPercentage.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                Text = "ファイルの作成";
                labelMain.Text = "ノートを録音しています";
                labelDescription.Text = "";
                labelPercentage.Text = "0%";
                progressBarPercentage.Style = ProgressBarStyle.Blocks;
            }
        }

        /// <summary>
        /// [中止ボタンクリック] メソッド
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            canceled = true;

            // 録音時は非表示にして中止を知らせる
            if (mode == 2)
            {
                // A dialog opened with Show is not closed by DialogResult, so it is hidden;
                // canceled stays true for the code that watches it.
                Hide();
                return;
            }

            // Closes a modal dialog; canceled stays true, so FormClosing does not turn the result
            // into OK.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// [画面を閉じる] メソッド（読み込み完了で閉じられた場合はOKを返す）
        /// </summary>
        private void ProcessingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close from code without a cancel, e.g. when loading finishes, reports OK.
            if (!canceled)
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// [録音通知受信] メソッド
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                //---音声ファイル出力終了
                case Defines.Message.WM_WAVEFILE_DONE:
                    // mainForm must be set before these messages arrive.
                    mainForm.bRecFlag = false;
                    break;

                //---音声ファイル出力失敗
                case Defines.Message.WM_WAVEFILE_FAIL:
                    mainForm.bRecFailed = true;
                    break;
            }

            // Every message, handled or not, still goes to the base window procedure.
            base.WndProc(ref m);
        }
    }
}
