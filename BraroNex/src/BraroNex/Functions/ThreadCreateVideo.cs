/*
 * Starts PowerPoint's video export for a presentation and watches it from a background thread.
 * CreateVideo takes the resolution and frame rate from mainForm.cvs_setting, sets
 * mainForm.bCreateVideoFlag, and starts WaitVideo, which polls the export status every 500 ms.
 * Once the status is no longer queued or in progress, the UI thread closes the presentation,
 * clears the flag, and shows a success or failure message.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using BraroNex.Forms;

namespace BraroNex.Functions
{
    /// <summary>
    /// [動画作成] クラス（PowerPointの動画作成を別スレッドで待ち、終了を知らせる）
    /// </summary>
    public class ThreadCreateVideo
    {
        private MainForm mainForm;
        private Presentation presentation;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThreadCreateVideo()
        {
        }

        /// <summary>
        /// [動画作成開始] メソッド（動画作成設定の解像度・フレーム数で作成）
        /// </summary>
        public void CreateVideo(MainForm _mainForm, Presentation _presentation, string fileName)
        {
            mainForm = _mainForm;
            presentation = _presentation;

            // Timings and narrations are used, and 5 is the default number of seconds for slides
            // that have no timing of their own.
            presentation.CreateVideo(fileName, true, 5,
                mainForm.cvs_setting.cvs_resolution,
                mainForm.cvs_setting.cvs_frames);

            // Set after CreateVideo returns, so an exception while starting the export leaves the
            // flag unchanged.
            mainForm.bCreateVideoFlag = true;

            Thread thread = new Thread(new ThreadStart(WaitVideo));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// [動画作成終了待ち] メソッド
        /// </summary>
        private void WaitVideo()
        {
            PpMediaTaskStatus status;
            // Queued and in-progress both keep waiting; any other status ends the loop.
            while ((status = presentation.CreateVideoStatus) == PpMediaTaskStatus.ppMediaTaskStatusInProgress ||
                status == PpMediaTaskStatus.ppMediaTaskStatusQueued)
            {
                Thread.Sleep(500);
            }

            // The delegate captures the last status read, so the message reflects the final state.
            mainForm.BeginInvoke((MethodInvoker)delegate
            {
                try
                {
                    // Closing is attempted even after a failed export; errors while closing are
                    // ignored so the flag is still cleared.
                    presentation.Saved = MsoTriState.msoTrue;
                    presentation.Close();
                }
                catch (Exception)
                {
                }
                mainForm.bCreateVideoFlag = false;

                // Only Done counts as success; a failed status or any other final status shows the
                // error message.
                if (status == PpMediaTaskStatus.ppMediaTaskStatusDone)
                {
                    MessageBox.Show(mainForm, "動画の作成が完了しました。", "作成完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(mainForm, "動画の作成に失敗しました。", "作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            });
        }
    }
}
