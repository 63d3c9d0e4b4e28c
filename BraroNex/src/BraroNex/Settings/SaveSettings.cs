/*
 * Holds the output settings (file type, bitrate, and a pause at heading starts). The constructor
 * loads them from Properties.Settings.Default, and SettingSave writes them back and calls Save to
 * persist them.
 */
using System.Windows.Forms;

namespace BraroNex.Settings
{
    /// <summary>
    /// 出力設定を格納するためのクラス
    /// </summary>
    public class SaveSettings
    {

        //ファイル形式
        public int fmt_type;
        //ビットレート
        public int fmt_bitrate = 192;
        //見出し開始位置に必ずポーズを挿入する
        public bool sv_paragraph;

        /// <summary>
        /// Replaces the field initializers, so fmt_bitrate = 192 applies only until this body
        /// assigns the stored value.
        /// </summary>
        public SaveSettings()
        {
            fmt_type = global::BraroNex.Properties.Settings.Default.fmt_type;
            fmt_bitrate = global::BraroNex.Properties.Settings.Default.fmt_bitrate;
            sv_paragraph = global::BraroNex.Properties.Settings.Default.sv_paragraph;
        }

        public void SettingSave()
        {
            global::BraroNex.Properties.Settings.Default.fmt_type = fmt_type;
            global::BraroNex.Properties.Settings.Default.fmt_bitrate = fmt_bitrate;
            global::BraroNex.Properties.Settings.Default.sv_paragraph = sv_paragraph;

            global::BraroNex.Properties.Settings.Default.Save();
        }

    }
}
