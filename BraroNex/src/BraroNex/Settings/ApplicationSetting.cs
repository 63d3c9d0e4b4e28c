/*
 * Holds the application-wide playback and display options as public fields. An instance copies
 * them out of the generated Properties.Settings.Default store when it is built and writes them
 * back with SettingSave. The usual sequence is to construct an instance, let a form or dialog edit
 * the fields, then call SettingSave. Changing a field touches nothing in the store until that
 * call.
 */
namespace BraroNex.Settings
{
    /// <summary>
    /// アプリケーション設定クラス
    /// </summary>
    public class ApplicationSetting
    {
        //リピート再生
        public int app_repeat;

        //シャッフル再生
        public int app_shuffle;

        //最前面表示
        public int app_window;

        //見出し文字を読み上げる
        public bool app_readtitle;

        //ルビを削除する
        public bool app_delete_ruby;

        //終了時の警告メッセージを表示する
        public bool app_view_warning = true;

        //削除実行時の警告メッセージを表示する。
        public bool app_view_remove_warning = true;

        //ファイル名を表示する
        public bool app_view_filename;

        //文書,ノートの拡大縮小
        public int app_textzoom = 1;

        //文書プレビューに画像も表示する
        public bool app_view_preview_image = true;

        /// <summary>
        /// Reads all ten values from the settings store, so the field initializers above (such as
        /// app_view_warning = true or app_textzoom = 1) are always overwritten. Only the store's
        /// own defaults take effect.
        /// </summary>
        public ApplicationSetting()
        {
            app_repeat = global::BraroNex.Properties.Settings.Default.app_repeat;
            app_shuffle = global::BraroNex.Properties.Settings.Default.app_shuffle;
            app_window = global::BraroNex.Properties.Settings.Default.app_window;
            app_readtitle = global::BraroNex.Properties.Settings.Default.app_readtitle;
            app_delete_ruby = global::BraroNex.Properties.Settings.Default.app_delete_ruby;
            app_view_warning = global::BraroNex.Properties.Settings.Default.app_view_warning;
            app_view_remove_warning = global::BraroNex.Properties.Settings.Default.app_view_remove_warning;
            app_view_filename = global::BraroNex.Properties.Settings.Default.app_view_filename;
            app_textzoom = global::BraroNex.Properties.Settings.Default.app_textzoom;
            app_view_preview_image = global::BraroNex.Properties.Settings.Default.app_view_preview_image;
        }

        /// <summary>
        /// Copies every field back into Properties.Settings.Default and then calls Save, which
        /// persists the user-scoped values. Assigning to Default without Save would keep the
        /// changes only for the running process.
        /// </summary>
        public void SettingSave()
        {
            global::BraroNex.Properties.Settings.Default.app_repeat = app_repeat;
            global::BraroNex.Properties.Settings.Default.app_shuffle = app_shuffle;
            global::BraroNex.Properties.Settings.Default.app_window = app_window;
            global::BraroNex.Properties.Settings.Default.app_readtitle = app_readtitle;
            global::BraroNex.Properties.Settings.Default.app_delete_ruby = app_delete_ruby;
            global::BraroNex.Properties.Settings.Default.app_view_warning = app_view_warning;
            global::BraroNex.Properties.Settings.Default.app_view_remove_warning = app_view_remove_warning;
            global::BraroNex.Properties.Settings.Default.app_view_filename = app_view_filename;
            global::BraroNex.Properties.Settings.Default.app_textzoom = app_textzoom;
            global::BraroNex.Properties.Settings.Default.app_view_preview_image = app_view_preview_image;

            global::BraroNex.Properties.Settings.Default.Save();
        }

    }
}
