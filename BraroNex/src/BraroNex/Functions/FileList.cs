/*
 * Turns the given paths into a list of files with titles on a background thread. Folders are
 * searched recursively and their contents sorted. Each file must pass an existence, duplicate and
 * extension check before mainForm supplies its title. Progress is sent to mainForm on the UI
 * thread for each file added. At the end, the thread sets baseForm.processingForm's DialogResult,
 * which closes that form if it is shown modally. GetList should be read only after that.
 * KillProcess makes the remaining files be skipped, but the walk itself continues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BraroNex.Forms;
using BraroNex.Settings;

namespace BraroNex.Functions
{
    /// <summary>
    /// [プレイリスト追加ファイル一覧作成] クラス（別スレッドでフォルダを展開し、有効なファイルとタイトルを集める）
    /// </summary>
    public class FileList : IDisposable
    {
        /// <summary>
        /// Both forms must be set before CreateList, because the worker thread calls into them
        /// without null checks.
        /// </summary>
        public MainForm mainForm;
        public BaseForm baseForm;

        // プレイリストに登録済みのファイル（追加しない）
        public List<string> existsFiles = new List<string>();

        public Thread fileopenThread;

        private string[] files;
        /// <summary>
        /// Filled only by the worker thread; Key is the path and Value is the title.
        /// </summary>
        private List<DictionaryEntry> list = new List<DictionaryEntry>();
        /// <summary>
        /// volatile so that the worker sees a stop set from another thread.
        /// </summary>
        private volatile bool stop;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileList(string[] _files)
        {
            files = _files;
        }

        /// <summary>
        /// [一覧作成開始] メソッド（終了時に処理中ダイアログを閉じる）
        /// </summary>
        public void CreateList()
        {
            fileopenThread = new Thread(new ThreadStart(CreateListThread));
            // A background thread, so it does not keep the process alive at exit.
            fileopenThread.IsBackground = true;
            fileopenThread.Start();
        }

        /// <summary>
        /// [一覧作成スレッド] メソッド
        /// </summary>
        private void CreateListThread()
        {
            foreach (string file in files)
            {
                if (Directory.Exists(file))
                {
                    string[] found;
                    try
                    {
                        // A single unreadable subfolder makes GetFiles throw, so the whole folder
                        // argument is skipped.
                        found = Directory.GetFiles(file, "*", SearchOption.AllDirectories);
                    }
                    catch (Exception)
                    {
                        continue;   // 読めないフォルダを含むフォルダは追加しない
                    }
                    // Sorted as full path strings, so files are added in path order.
                    Array.Sort(found);
                    foreach (string f in found)
                    {
                        AddFile(f);
                    }
                }
                else
                {
                    AddFile(file);
                }
            }

            // BeginInvoke posts to the UI thread without waiting. It also runs after a stop, so
            // the processing form still receives its result.
            mainForm.BeginInvoke((MethodInvoker)delegate
            {
                baseForm.processingForm.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// [ファイル追加] メソッド（有効な拡張子で未登録のもののみ）
        /// </summary>
        private void AddFile(string file)
        {
            // stop is checked for each file, so after KillProcess the walk finishes but adds
            // nothing. The extension is lowercased before the lookup, so for example .WAV is
            // tested as .wav.
            if (stop || !File.Exists(file) || existsFiles.Contains(file) ||
                Array.IndexOf(Defines.Application.ValidExtensions, Path.GetExtension(file).ToLower()) < 0)
            {
                return;
            }

            // Invoke waits for the UI thread, so the progress output keeps pace with the walk.
            mainForm.Invoke((MethodInvoker)delegate
            {
                mainForm.OutputProcessingDirectory(file);
            });

            DictionaryEntry de = new DictionaryEntry();
            de.Key = file;
            // The title is fetched on the worker thread, not through Invoke.
            de.Value = mainForm.GetFileTitle(file);
            list.Add(de);
            // Recording the path also drops later duplicates that come from repeated or
            // overlapping arguments.
            existsFiles.Add(file);
        }

        /// <summary>
        /// [一覧作成中止] メソッド
        /// </summary>
        public void KillProcess()
        {
            stop = true;
        }

        /// <summary>
        /// [一覧取得] メソッド（Key:ファイル名、Value:タイトル）
        /// </summary>
        public IEnumerable GetList()
        {
            return list;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            // Only requests a stop; it does not wait for the thread.
            KillProcess();
        }
    }
}
