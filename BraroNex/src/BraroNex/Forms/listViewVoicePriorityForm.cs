/*
 * Holds a three-column voice list built in code and reorders its items to follow a priority file
 * of voice IDs, one per line. ChangeVoiceListOrder only moves items that are already in the list,
 * so the list must be filled before it is called.
 */
using System.IO;
using System.Windows.Forms;

using BraroNex.Settings;

namespace BraroNex.Forms
{
    /// <summary>
    /// [音声の優先順位画面] クラス（音声一覧を保存された優先順位で並べる）
    /// </summary>
    public class listViewVoicePriorityForm : Form
    {
        public ListView listViewVoicePriority;
        public MainForm mainForm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public listViewVoicePriorityForm()
        {
            listViewVoicePriority = new ListView();
            listViewVoicePriority.Dock = DockStyle.Fill;
            listViewVoicePriority.View = View.Details;
            listViewVoicePriority.FullRowSelect = true;
            listViewVoicePriority.HideSelection = false;
            listViewVoicePriority.Columns.Add("音声ID", 200);
            listViewVoicePriority.Columns.Add("名前", 160);
            listViewVoicePriority.Columns.Add("言語", 50);

            ClientSize = new System.Drawing.Size(430, 300);
            Controls.Add(listViewVoicePriority);
            ShowInTaskbar = false;
            Text = "音声の優先順位";
        }

        /// <summary>
        /// [優先順位で並べ替え] メソッド（設定ファイルに1行1つの音声IDを優先順に保存）
        /// </summary>
        public void ChangeVoiceListOrder()
        {
            string path = Defines.Application.AppDataPath + @"\" + Defines.Application.VoicePrioritySettingFile;
            if (!File.Exists(path))
            {
                return;
            }

            // pos marks the end of the ordered prefix. Each matched ID moves to pos and pos
            // advances, so listed voices come first in file order and the rest keep their relative
            // order. For example, items A,B,C with file lines C,A become C,A,B.
            int pos = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                // Trimming ignores stray whitespace around an ID; the match is against the first
                // column's text.
                string id = line.Trim();
                // The search starts at pos, so an ID that repeats in the file is not moved again,
                // and an ID with no matching item is ignored.
                for (int i = pos; i < listViewVoicePriority.Items.Count; i++)
                {
                    ListViewItem item = listViewVoicePriority.Items[i];
                    if (item.Text == id)
                    {
                        listViewVoicePriority.Items.RemoveAt(i);
                        listViewVoicePriority.Items.Insert(pos++, item);
                        break;
                    }
                }
            }
        }
    }
}
