/*
 * Shows a fixed dialog that describes the license state. Each time the dialog becomes visible, it
 * calls Func.CheckRegistration with the main form's voice path and picks one of four messages from
 * the returned code. When the user closes the dialog, it is only hidden, so the same instance is
 * reused and checked again on every show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BraroNex.Functions;

namespace BraroNex.Forms
{
    /// <summary>
    /// [ライセンス認証画面] クラス（現在の認証状態を表示する）
    /// </summary>
    public class ActivationSelectForm : Form
    {
        /// <summary>
        /// Must be assigned before the first show, because OnVisibleChanged reads
        /// mainForm.voice_setting when the form turns visible.
        /// </summary>
        public MainForm mainForm;

        private Label labelStatus;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ActivationSelectForm()
        {
            labelStatus = new Label();
            labelStatus.Location = new Point(12, 12);
            labelStatus.Size = new Size(376, 90);

            Button buttonClose = new Button();
            buttonClose.Location = new Point(298, 110);
            buttonClose.Size = new Size(90, 26);
            buttonClose.Text = "閉じる";
            buttonClose.Click += delegate { Hide(); };

            ClientSize = new Size(400, 148);
            Controls.AddRange(new Control[] { labelStatus, buttonClose });
            // Esc also reaches the close button through CancelButton, so both paths hide the form
            // instead of closing it.
            CancelButton = buttonClose;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ライセンス認証";
        }

        /// <summary>
        /// [表示切替] メソッド（表示のたびに認証状態を確認する）
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // VisibleChanged also fires when the form is hidden; returning here skips the
            // registration check in that case.
            if (!Visible)
            {
                return;
            }

            const string locked = "\r\n\r\n録音・PPSX作成・動画作成の機能は、ライセンス認証後にご利用いただけます。";
            int nReturn = Func.CheckRegistration(mainForm.voice_setting.VoicePath);

            if (nReturn == 999)
            {
                labelStatus.Text = "ライセンス認証済みです。\r\nすべての機能をご利用いただけます。";
            }
            else if (nReturn == -2)
            {
                labelStatus.Text = "体験版として起動しています（体験期間は30日間です）。" + locked;
            }
            else if (nReturn == -1)
            {
                labelStatus.Text = "体験期間が終了したか、ライセンス情報が正しくありません。" + locked;
            }
            else
            {
                // Any other code is taken as days used against the 30-day trial. For example, 12
                // shows 18 days left, while 40 gives -10, which Math.Max clamps to 0.
                labelStatus.Text = "体験版です（残り " + Math.Max(0, 30 - nReturn) + " 日）。" + locked;
            }
        }

        /// <summary>
        /// [画面を閉じる] メソッド（破棄せずに隠す）
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a close by the user becomes a hide; closes for other reasons go ahead and
                // dispose the form.
                e.Cancel = true;
                Hide();
            }
        }
    }
}
