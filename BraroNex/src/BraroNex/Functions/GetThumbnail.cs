/*
 * Exports each slide of a presentation as an image into the thumbnail folder on a background
 * thread and reports progress to mainForm. Start stops and joins any earlier export, recreates the
 * folder, opens the file through mainForm.ppt on the calling thread, and hands that presentation
 * to a new thread. The thread writes the slides in order and raises count after each one. It then
 * closes the presentation and posts ThumbnailAction(2) to the UI thread, whether the export
 * finished, failed or was stopped.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using BraroNex.Forms;
using BraroNex.Settings;

namespace BraroNex.Functions
{
    /// <summary>
    /// [サムネイル取得] クラス（スライド画像を別スレッドでサムネイルフォルダに書き出す）
    /// </summary>
    public class GetThumbnail
    {
        // サムネイルフォルダ
        public static readonly string folder = Defines.Application.AppDataPath + @"\thumbnail";

        // 画像を書き出したファイル
        public string fileName = "";

        // 書き出し済みの画像の数
        public volatile int count;

        private MainForm mainForm;
        private Presentation presentation;
        private Thread thread;
        /// <summary>
        /// Checked before each slide, so Stop takes effect only after the slide that is being
        /// written.
        /// </summary>
        private volatile bool stop;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetThumbnail(MainForm _mainForm)
        {
            mainForm = _mainForm;
        }

        /// <summary>
        /// [取得開始] メソッド
        /// </summary>
        public void Start(string _fileName)
        {
            // Stopping and then joining makes the earlier thread close its presentation before the
            // folder is recreated and a new file is opened.
            Stop();
            if (thread != null)
            {
                thread.Join();
            }

            fileName = _fileName;
            // Reset before the new thread starts, so readers see 0 until the first image is
            // written.
            count = 0;
            // Run after the join, so no export is still writing into the folder while it is
            // recreated.
            Func.RecreateDirectory(folder);

            // 画面のスレッドで開き、書き出しスレッドはこのプレゼンテーションだけを使う
            mainForm.ppt.Open(fileName, MsoTriState.msoFalse);
            // The thread uses this captured reference and does not read mainForm.ppt again.
            presentation = mainForm.ppt.presentation;
            stop = false;
            thread = new Thread(new ThreadStart(Export));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// [取得中止] メソッド
        /// </summary>
        public void Stop()
        {
            stop = true;
        }

        /// <summary>
        /// [取得中] メソッド
        /// </summary>
        public bool IsRunning()
        {
            return thread != null && thread.IsAlive;
        }

        /// <summary>
        /// [画像ファイル名] メソッド（スライド番号 1～）
        /// </summary>
        public string GetImageFileName(int slideNumber)
        {
            // Slide numbers start at 1; slide 3 maps to the folder, a backslash, 3 and
            // ThumbnailExtString.
            return folder + @"\" + slideNumber + Defines.Application.ThumbnailExtString;
        }

        /// <summary>
        /// [書き出しスレッド] メソッド
        /// </summary>
        private void Export()
        {
            try
            {
                // Slide indexes are 1-based, so i runs from 1 to Slides.Count, and the stop flag
                // is tested before each slide.
                for (int i = 1; !stop && i <= presentation.Slides.Count; i++)
                {
                    presentation.Slides[i].Export(GetImageFileName(i), Defines.Application.ThumbnailExt);
                    // count is raised only after the export call returns, so images 1 through
                    // count have been written.
                    count = i;
                    // BeginInvoke does not wait, so the export does not pause for UI updates.
                    mainForm.BeginInvoke((MethodInvoker)delegate { mainForm.updateThumbnailView(0); });
                }
                // Marking the presentation as saved lets Close run without a save prompt.
                presentation.Saved = MsoTriState.msoTrue;
                presentation.Close();
            }
            catch (Exception)
            {
                // 書き出しに失敗してもプレゼンテーションは閉じる
                try
                {
                    presentation.Close();
                }
                catch (Exception)
                {
                }
            }

            // Kept in its own try, so an exception from posting to the form does not escape the
            // thread.
            try
            {
                mainForm.BeginInvoke((MethodInvoker)delegate { mainForm.ThumbnailAction(2); });
            }
            catch (Exception)
            {
            }
        }
    }
}
