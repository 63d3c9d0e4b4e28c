/*
 * Keeps the position, size and state of the main window and the position and size of the mini
 * search window, reading them from the application's persisted settings in the constructor and
 * writing them back in SettingSave. Both methods touch the same nine settings, so the two lists
 * must stay in step: a field that is read but not saved loses any change made to it, and one that
 * is saved but not read is written back with its initializer value or whatever a caller set.
 */
namespace BraroNex.Settings
{
    /// <summary>
    /// ウインドウの既定値クラスです。
    /// </summary>
    public class WindowSetting
    {
        /// <summary>
        /// 最小化、最大化、標準
        /// </summary>
        public int window_main_state = 0;

        /// <summary>
        /// 位置(left)
        /// </summary>
        public int window_main_left = -1;

        /// <summary>
        /// 位置(top)
        /// </summary>
        public int window_main_top = -1;

        /// <summary>
        /// 横幅
        /// </summary>
        public int window_main_width = Defines.Application.DefaultMainWidth;

        /// <summary>
        /// 高さ
        /// </summary>
        public int window_main_height = Defines.Application.DefaultMainHeight;

        /// <summary>
        /// ミニ検索ウインドウの位置(left)
        /// </summary>
        public int window_mini_left = -1;

        /// <summary>
        /// ミニ検索ウインドウの位置(top)
        /// </summary>
        public int window_mini_top = -1;

        /// <summary>
        /// ミニウインドウ横幅
        /// </summary>
        public int window_mini_width = Defines.Application.DefaultMiniWidth;

        /// <summary>
        /// ミニウインドウ高さ
        /// </summary>
        public int window_mini_height = Defines.Application.DefaultMiniHeight;

        /// <summary>
        /// ウインドウ設定値コンストラクタ
        /// </summary>
        public WindowSetting()
        {

            // Each initializer above is overwritten here, so a fresh instance holds the last saved
            // values rather than -1 or the Defines.Application sizes.
            window_main_left = BraroNex.Properties.Settings.Default.window_main_left;
            window_main_top = BraroNex.Properties.Settings.Default.window_main_top;
            window_main_state = BraroNex.Properties.Settings.Default.window_main_state;
            window_main_width = BraroNex.Properties.Settings.Default.window_main_width;
            window_main_height = BraroNex.Properties.Settings.Default.window_main_height;

            // The mini window has no state setting, only position and size, so it reads four
            // values against the main window's five.
            window_mini_left = BraroNex.Properties.Settings.Default.window_mini_left;
            window_mini_top = BraroNex.Properties.Settings.Default.window_mini_top;
            window_mini_width = BraroNex.Properties.Settings.Default.window_mini_width;
            window_mini_height = BraroNex.Properties.Settings.Default.window_mini_height;

        }

        /// <summary>
        /// ウインドウ設定値をSettingファイルに保存
        /// </summary>
        public void SettingSave()
        {

            // The write order mirrors the constructor; order carries no meaning for the settings
            // object, but every field must be assigned before the Save call below.
            BraroNex.Properties.Settings.Default.window_main_left = window_main_left;
            BraroNex.Properties.Settings.Default.window_main_top= window_main_top;
            BraroNex.Properties.Settings.Default.window_main_state = window_main_state;
            BraroNex.Properties.Settings.Default.window_main_width = window_main_width;
            BraroNex.Properties.Settings.Default.window_main_height = window_main_height;

            BraroNex.Properties.Settings.Default.window_mini_left = window_mini_left;
            BraroNex.Properties.Settings.Default.window_mini_top = window_mini_top;
            BraroNex.Properties.Settings.Default.window_mini_width = window_mini_width;
            BraroNex.Properties.Settings.Default.window_mini_height = window_mini_height;

            // Persists the whole settings object in one call, including any video settings still
            // pending in Settings.Default.
            BraroNex.Properties.Settings.Default.Save();

        }
    }

}
