/*
 * Starts the application with visual styles; if Func.GetPreviousProcess finds a running instance,
 * its main window is woken and this process exits, otherwise BaseForm runs as the main window.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using BraroNex.Forms;
using BraroNex.Functions;

namespace BraroNex
{
    /// <summary>
    /// [アプリケーション起動] クラス
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 二重起動の場合は起動中の画面を前面に出して終了する
            Process prevProcess = Func.GetPreviousProcess();
            if (prevProcess != null)
            {
                Win32API.User32.WakeupWindow(prevProcess.MainWindowHandle);
                return;
            }

            Application.Run(new BaseForm());
        }
    }
}
