/*
 * Shows a standard message box and starts a WinForms timer that, once the timeout passes, closes
 * the first open modal form whose title equals the caption.
 */
using System;
using System.Windows.Forms;

namespace BraroNex.Functions
{
    /// <summary>
    /// [自動で閉じるメッセージボックス] クラス
    /// </summary>
    public static class AutoClosingMessageBox
    {
        /// <summary>
        /// メッセージボックスを表示し、指定時間（ミリ秒）が過ぎたら閉じる
        /// </summary>
        public static void Show(string text, string caption, int timeoutMs)
        {
            // Disposing the timer after Show returns stops it if the box was closed before the
            // timeout.
            using (Timer timer = new Timer())
            {
                timer.Interval = timeoutMs;
                // The Tick handler runs on the UI thread while the modal message loop is pumping
                // messages, so it can fire while Show is blocking; it stops the timer itself, so
                // it acts at most once.
                timer.Tick += delegate
                {
                    timer.Stop();

                    // 表示中のメッセージボックス（キャプションが一致するモーダル画面）を閉じる
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Modal && form.Text == caption)
                        {
                            form.Close();
                            break;
                        }
                    }
                };
                timer.Start();

                MessageBox.Show(text, caption);
            }
        }
    }
}
