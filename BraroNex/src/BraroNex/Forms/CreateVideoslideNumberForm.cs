/*
 * Asks the user to confirm building a high-quality video and warns that many slides take longer.
 * The form holds no state and reports the user's choice only through its DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraroNex.Forms
{
    /// <summary>
    /// [高画質動画作成の確認画面] クラス
    /// </summary>
    public class CreateVideoslideNumberForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CreateVideoslideNumberForm()
        {
            Label labelMessage = new Label();
            labelMessage.Location = new Point(12, 12);
            labelMessage.Size = new Size(330, 54);
            labelMessage.Text = "高画質の動画を作成します。\r\nスライドの枚数が多い場合は、作成に時間がかかります。\r\nよろしいですか？";

            Button buttonOK = new Button();
            buttonOK.Location = new Point(156, 74);
            buttonOK.Size = new Size(90, 26);
            buttonOK.Text = "OK";
            // Because DialogResult is set, clicking either button under ShowDialog closes the form
            // and returns that value, so no click handlers are needed.
            buttonOK.DialogResult = DialogResult.OK;

            Button buttonCancel = new Button();
            buttonCancel.Location = new Point(252, 74);
            buttonCancel.Size = new Size(90, 26);
            buttonCancel.Text = "キャンセル";
            buttonCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(354, 112);
            Controls.AddRange(new Control[] { labelMessage, buttonOK, buttonCancel });
            // Enter maps to OK and Esc to Cancel through these two properties.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = "動画の作成";
        }
    }
}
