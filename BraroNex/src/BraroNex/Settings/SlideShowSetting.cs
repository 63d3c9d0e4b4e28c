/*
 * Holds the slide-show playback options, including caption font and color, looping, and the wait
 * used when a slide has no notes. The constructor copies all twelve fields from
 * Properties.Settings.Default, so the field initializers never survive construction. SettingSave
 * writes all twelve back before calling Save, and edits persist only after that call.
 */
namespace BraroNex.Settings
{
    /// <summary>
    /// スライドショー再生オプションを格納するためのクラス
    /// </summary>
    public class SlideShowSetting
    {

        // スライドショー再生時の事前プレゼン
        public bool sss_auto_presentation = true;

        // スライドショー再生時のミニツールバー
        public bool sss_view_minicontrol = true;

        // スライドショー再生時の字幕バー
        public bool sss_view_caption = true;

        // 字幕部分のフォント
        public System.Drawing.Font sss_caption_font = new System.Drawing.Font("MS UI Gothic", 16);

        // 字幕部分の文字色
        public System.Drawing.Color sss_caption_color = System.Drawing.Color.White;

        public int sss_revel = 2;

        //スライドショー再生時に埋め込んだタグを表示する
        public bool sss_view_tag;

        //ノートがない場合、指定の時間を設けて、次のスライドに進む
        public int sss_view_min_when_note_is_null;
        /// <summary>
        /// The no-notes wait is split across this field and sss_view_min_when_note_is_null, and
        /// each is loaded and saved on its own. Neither is range-checked or normalized here, so a
        /// pair such as 0 and 90 is stored unchanged.
        /// </summary>
        public int sss_view_sec_when_note_is_null;

        //ループ再生
        public bool sss_loop;

        //現在のスライドから開始する
        public bool sss_start_current_slide;

        //リピート再生
        public bool sss_repeat;

        public SlideShowSetting()
        {
            sss_auto_presentation = Properties.Settings.Default.sss_auto_presentation;
            sss_view_minicontrol = Properties.Settings.Default.sss_view_minicontrol;
            sss_view_caption = Properties.Settings.Default.sss_view_caption;

            sss_view_tag = Properties.Settings.Default.sss_view_tag;
            sss_view_min_when_note_is_null = Properties.Settings.Default.sss_view_min_when_note_is_null;
            sss_view_sec_when_note_is_null = Properties.Settings.Default.sss_view_sec_when_note_is_null;
            sss_loop = Properties.Settings.Default.sss_loop;
            sss_start_current_slide = Properties.Settings.Default.sss_start_current_slide;
            sss_repeat = Properties.Settings.Default.sss_repeat;
            sss_caption_font = Properties.Settings.Default.sss_caption_font;
            sss_caption_color = Properties.Settings.Default.sss_caption_color;
            sss_revel = Properties.Settings.Default.sss_revel;
        }

        /// <summary>
        /// Writes the fields back in the same order the constructor reads them, then calls Save. A
        /// field added to the class must be added to both methods, or it will not be persisted and
        /// will show the stored value again on the next construction.
        /// </summary>
        public void SettingSave()
        {
            Properties.Settings.Default.sss_auto_presentation = sss_auto_presentation;
            Properties.Settings.Default.sss_view_minicontrol = sss_view_minicontrol;
            Properties.Settings.Default.sss_view_caption = sss_view_caption;

            Properties.Settings.Default.sss_view_tag = sss_view_tag;
            Properties.Settings.Default.sss_view_min_when_note_is_null = sss_view_min_when_note_is_null;
            Properties.Settings.Default.sss_view_sec_when_note_is_null = sss_view_sec_when_note_is_null;
            Properties.Settings.Default.sss_loop = sss_loop;
            Properties.Settings.Default.sss_start_current_slide = sss_start_current_slide;
            Properties.Settings.Default.sss_repeat = sss_repeat;
            Properties.Settings.Default.sss_caption_font = sss_caption_font;
            Properties.Settings.Default.sss_caption_color = sss_caption_color;
            Properties.Settings.Default.sss_revel = sss_revel;

            Properties.Settings.Default.Save();
        }

    }
}
