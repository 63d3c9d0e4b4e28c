/*
 * Holds the video-creation options (output size, frames per second, caption display, caption
 * divider line, colours and caption font) as public fields, loaded from the application's
 * persisted settings when constructed and written back through SettingSave. Changes made to the
 * fields stay in memory only until SettingSave runs.
 */
using System.Drawing;

namespace BraroNex.Settings
{
    /// <summary>
    /// 動画作成クラスです。
    /// </summary>
    public class CreateVideoSettings
    {
        /// <summary>
        /// 作成サイズ
        /// </summary>
        public int cvs_resolution = 360;

        /// <summary>
        /// 秒間フレーム数
        /// </summary>
        public int cvs_frames = 5;

        /// <summary>
        /// 動画画像にキャプションを表示
        /// </summary>
        public bool cvs_view_caption = true;

        /// <summary>
        /// 動画のキャプションの英語/日本語間に実線を入れる
        /// </summary>
        public bool cvs_caption_SplitLine = true;

        /// <summary>
        /// 作成する動画の背景色
        /// </summary>
        public Color cvs_BackColor = Color.Black;

        /// <summary>
        /// 作成する動画のフォント
        /// </summary>
        public Font cvs_caption_font = new Font("MS UI Gothic", 12);

        /// <summary>
        /// 作成する動画のフォントの色
        /// </summary>
        public Color cvs_FontColor = Color.White;


        /// <summary>
        /// 作成する動画の設定値コンストラクタ
        /// </summary>
        public CreateVideoSettings()
        {

            // Field initializers run before this body, so every value set above is replaced here
            // by the stored setting; the stored values, not those literals, decide what a new
            // instance holds.
            cvs_resolution = BraroNex.Properties.Settings.Default.cvs_resolution;
            cvs_frames = BraroNex.Properties.Settings.Default.cvs_frames;
            cvs_view_caption = BraroNex.Properties.Settings.Default.cvs_view_caption;
            cvs_caption_SplitLine = BraroNex.Properties.Settings.Default.cvs_caption_SplitLine;
            cvs_BackColor = BraroNex.Properties.Settings.Default.cvs_BackColor;
            cvs_caption_font = BraroNex.Properties.Settings.Default.cvs_caption_font;
            cvs_FontColor = BraroNex.Properties.Settings.Default.cvs_FontColor;

        }

        /// <summary>
        /// 動画作成設定値をSettingファイルに保存
        /// </summary>
        public void SettingSave()
        {

            // Copies each field into the shared settings object; this must finish before Save,
            // which persists whatever that object holds at the moment it is called.
            BraroNex.Properties.Settings.Default.cvs_resolution = cvs_resolution;
            BraroNex.Properties.Settings.Default.cvs_frames = cvs_frames;
            BraroNex.Properties.Settings.Default.cvs_view_caption = cvs_view_caption;
            BraroNex.Properties.Settings.Default.cvs_caption_SplitLine = cvs_caption_SplitLine;
            BraroNex.Properties.Settings.Default.cvs_BackColor = cvs_BackColor;
            BraroNex.Properties.Settings.Default.cvs_caption_font = cvs_caption_font;
            BraroNex.Properties.Settings.Default.cvs_FontColor = cvs_FontColor;

            // Save writes the whole settings object, so other values pending in Settings.Default,
            // such as the window settings, are persisted together with these.
            BraroNex.Properties.Settings.Default.Save();

        }

    }

}
