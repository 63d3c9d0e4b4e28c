/*
 * Acts as a hidden root window that sits transparent and off screen and builds the settings and
 * user dictionary forms up front. On load it creates the main window, links the main window back
 * to itself and to the settings form, and closes itself when the main window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BraroNex.Settings;

namespace BraroNex.Forms
{
    /// <summary>
    /// [基底画面] クラス（見えないルート画面。メイン画面と各画面を保持する）
    /// </summary>
    public class BaseForm : Form
    {
        public ProcessingForm processingForm;   // 処理中ダイアログ（メイン画面が必要時に生成）
        public SettingsForm settingsForm;       // 設定画面
        public UserDicForm userDicForm;         // ユーザー辞書画面

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseForm()
        {
            // 画面外に透明で置く（Mono では非表示のルート画面だとタイマーが動かないため、表示はする）
            Text = Defines.Application.ProductNameShort;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Opacity = 0;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(-32000, -32000);
            Size = new Size(1, 1);

            settingsForm = new SettingsForm();
            userDicForm = new UserDicForm();
        }

        /// <summary>
        /// [画面ロード] メソッド（メイン画面を生成して表示する）
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            MainForm mainForm = new MainForm(this);
            // SettingsForm is built in the constructor before any MainForm exists, so its
            // back-reference can only be filled in here.
            settingsForm.mainForm = mainForm;

            // メイン画面が閉じられたらアプリケーションを終了する
            mainForm.FormClosed += delegate { Close(); };
            mainForm.Show();
        }
    }
}
