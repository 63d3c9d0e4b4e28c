/*
 * Edits a user dictionary of word and katakana reading pairs, kept as a tab-separated UTF-8 file
 * in the application data folder. On Load the list view is filled from the file. After that, the
 * list view holds the live state, because closing only hides the form and Load does not run again
 * for the same instance. Each add that passes validation, and each delete that reports success,
 * rewrites the whole file from the list view and asks NarratorInterface.Voice to reload it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using BraroNex.Functions;
using BraroNex.Settings;

namespace BraroNex.Forms
{
    /// <summary>
    /// [ユーザー辞書画面] クラス（単語と読み（カタカナ）を登録して日本語音声に渡す）
    /// </summary>
    public partial class UserDicForm : Form
    {
        // ユーザー辞書ファイル（1行に「単語<TAB>読み」、UTF-8）
        private static readonly string UserDicFile = Defines.Application.AppDataPath + @"\" + Defines.Application.UserDicFile;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserDicForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// [画面ロード] メソッド（辞書ファイルを読み込む）
        /// </summary>
        private void UserDicForm_Load(object sender, EventArgs e)
        {
            // A missing file leaves the list empty.
            if (!File.Exists(UserDicFile))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(UserDicFile, Encoding.UTF8))
            {
                // Lines with fewer than two tab-separated fields, such as blank lines, are
                // skipped; any fields after the second are ignored.
                string[] fields = line.Split('\t');
                if (fields.Length >= 2)
                {
                    listViewUserDic.Items.Add(new ListViewItem(new string[] { fields[0], fields[1] }));
                }
            }
        }

        /// <summary>
        /// [追加ボタンクリック] メソッド（同じ単語は読みを置き換える）
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string word = textBoxWord.Text.Trim();
            string reading = textBoxReading.Text.Trim();

            // A tab in the word would split the saved line into more fields and shift the reading,
            // so it is rejected the same way as an empty word.
            if (word == "" || word.IndexOf('\t') >= 0)
            {
                MessageBox.Show(this, "単語を入力してください。", "ユーザー辞書", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The empty check runs first; the katakana rule itself is left to
            // Func.IsValidUserDicString.
            if (reading == "" || !Func.IsValidUserDicString(reading))
            {
                MessageBox.Show(this, "読みは全角カタカナで入力してください。", "ユーザー辞書", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Words are matched by exact text in the first column. A matching entry is removed so
            // the new reading replaces it, and the entry moves to the end of the list. Breaking
            // right after Remove stops the loop from going on over the changed collection.
            foreach (ListViewItem item in listViewUserDic.Items)
            {
                if (item.Text == word)
                {
                    listViewUserDic.Items.Remove(item);
                    break;
                }
            }
            listViewUserDic.Items.Add(new ListViewItem(new string[] { word, reading }));

            // The inputs are cleared only after a successful add.
            textBoxWord.Text = "";
            textBoxReading.Text = "";
            SaveUserDic();
        }

        /// <summary>
        /// [削除ボタンクリック] メソッド
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // The file is saved only when Func.DeleteMultiSelectListView returns true.
            if (Func.DeleteMultiSelectListView(listViewUserDic))
            {
                SaveUserDic();
            }
        }

        /// <summary>
        /// [閉じるボタンクリック] メソッド
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// [画面を閉じる] メソッド（破棄せずに隠す）
        /// </summary>
        private void UserDicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// [辞書保存] メソッド（保存して日本語音声に読み込ませる）
        /// </summary>
        private void SaveUserDic()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in listViewUserDic.Items)
            {
                // Writes one line per entry as word, a tab, the reading and CRLF, which is the
                // layout that Load splits on.
                sb.Append(item.Text + "\t" + item.SubItems[1].Text + "\r\n");
            }

            // The reload runs only if the write succeeded, and a nonzero result from LoadUserDic
            // also counts as failure; both cases show the same message.
            if (!Func.WriteData(UserDicFile, sb.ToString()) || NarratorInterface.Voice.LoadUserDic(UserDicFile) != 0)
            {
                MessageBox.Show(this, "ユーザー辞書の保存に失敗しました。", "ユーザー辞書", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
