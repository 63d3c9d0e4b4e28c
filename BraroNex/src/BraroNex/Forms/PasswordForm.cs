/*
 * Dialog built entirely in code that asks for a password for a PPSX file. OK and Cancel carry
 * DialogResult values, so a ShowDialog call returns that result and the caller reads the typed
 * text from textBoxPassword.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraroNex.Forms
{
    /// <summary>
    /// [パスワード入力画面] クラス（パスワード付きPPSXの作成）
    /// </summary>
    public class PasswordForm : Form
    {
        /// <summary>
        /// Public so the caller can read Text after the dialog closes.
        /// </summary>
        public TextBox textBoxPassword;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PasswordForm()
        {
            Label labelPassword = new Label();
            labelPassword.Location = new Point(12, 12);
            labelPassword.Size = new Size(330, 18);
            labelPassword.Text = "PPSXファイルに設定するパスワードを入力してください。";

            textBoxPassword = new TextBox();
            textBoxPassword.Location = new Point(12, 36);
            textBoxPassword.Size = new Size(330, 20);
            // Each typed character appears as '*'.
            textBoxPassword.PasswordChar = '*';

            Button buttonOK = new Button();
            buttonOK.Location = new Point(156, 68);
            buttonOK.Size = new Size(90, 26);
            buttonOK.Text = "OK";
            // Clicking a button with a DialogResult closes a modal dialog with that result.
            buttonOK.DialogResult = DialogResult.OK;

            Button buttonCancel = new Button();
            buttonCancel.Location = new Point(252, 68);
            buttonCancel.Size = new Size(90, 26);
            buttonCancel.Text = "キャンセル";
            buttonCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(354, 106);
            Controls.AddRange(new Control[] { labelPassword, textBoxPassword, buttonOK, buttonCancel });
            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = "パスワードの設定";
        }
    }
}
