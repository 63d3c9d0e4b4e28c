/*
 * Holds the application's user-scoped settings as typed properties on one shared, synchronized
 * instance reached through Default. Each property reads and writes the base indexer under its own
 * name and casts the stored object back to the declared type. A value's first form comes from its
 * DefaultSettingValue string, converted to that type. Save marks every loaded value as explicitly
 * set and then hands off to the base provider, so defaults are written out as real values.
 * VoiceSetting copies the so_ entries in its constructor and writes them back before calling Save.
 */
using System.Configuration;
using System.Drawing;

namespace BraroNex.Properties
{
    /// <summary>
    /// ユーザ設定クラス（既定値は属性にのみ記述。App.config に値を置くと Mono では保存されないため）
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once when the class is first used. The wrapper returned by Synchronized serializes
        /// access to the property values, so every caller of Default shares the same settings and
        /// the same pending changes.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Only accessor for the shared instance; changes made through it stay in memory until Save
        /// is called on it.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 保存（Mono は既定値のままの設定を空の値で書き、次の起動で既定値が失われるため、すべて値として書く）
        /// </summary>
        public override void Save()
        {
            // Walks the values currently held in PropertyValues, including those that still carry
            // their attribute default.
            foreach (SettingsPropertyValue value in PropertyValues)
            {
                // Reading PropertyValue loads the value, or the default when none was stored.
                // Assigning it back marks the entry as changed and no longer using the default, so
                // the provider writes it out even though the value is the same.
                value.PropertyValue = value.PropertyValue;
            }
            // Must come after the loop; calling the base first would write the entries before they
            // are marked.
            base.Save();
        }

        // アプリケーション設定
        [UserScopedSetting, DefaultSettingValue("0")] public int app_repeat { get { return (int)this["app_repeat"]; } set { this["app_repeat"] = value; } }
        /// <summary>
        /// Repeat, shuffle and window mode are plain integers starting at 0. Nothing in this class
        /// limits their range, so readers must cope with any stored integer.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")] public int app_shuffle { get { return (int)this["app_shuffle"]; } set { this["app_shuffle"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public int app_window { get { return (int)this["app_window"]; } set { this["app_window"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool app_readtitle { get { return (bool)this["app_readtitle"]; } set { this["app_readtitle"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool app_delete_ruby { get { return (bool)this["app_delete_ruby"]; } set { this["app_delete_ruby"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool app_view_warning { get { return (bool)this["app_view_warning"]; } set { this["app_view_warning"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool app_view_remove_warning { get { return (bool)this["app_view_remove_warning"]; } set { this["app_view_remove_warning"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool app_view_filename { get { return (bool)this["app_view_filename"]; } set { this["app_view_filename"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1")] public int app_textzoom { get { return (int)this["app_textzoom"]; } set { this["app_textzoom"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool app_view_preview_image { get { return (bool)this["app_view_preview_image"]; } set { this["app_view_preview_image"] = value; } }

        // 動画作成設定
        [UserScopedSetting, DefaultSettingValue("360")] public int cvs_resolution { get { return (int)this["cvs_resolution"]; } set { this["cvs_resolution"] = value; } }
        [UserScopedSetting, DefaultSettingValue("5")] public int cvs_frames { get { return (int)this["cvs_frames"]; } set { this["cvs_frames"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool cvs_view_caption { get { return (bool)this["cvs_view_caption"]; } set { this["cvs_view_caption"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool cvs_caption_SplitLine { get { return (bool)this["cvs_caption_SplitLine"]; } set { this["cvs_caption_SplitLine"] = value; } }
        /// <summary>
        /// Color defaults are given as names and turned into Color values by the type's converter
        /// when no stored value exists; the caption color entries below work the same way.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Black")] public Color cvs_BackColor { get { return (Color)this["cvs_BackColor"]; } set { this["cvs_BackColor"] = value; } }
        /// <summary>
        /// Font defaults use the converter's "family, size" text, here a 12-point font; a stored
        /// Font replaces it once saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("MS UI Gothic, 12pt")] public Font cvs_caption_font { get { return (Font)this["cvs_caption_font"]; } set { this["cvs_caption_font"] = value; } }
        [UserScopedSetting, DefaultSettingValue("White")] public Color cvs_FontColor { get { return (Color)this["cvs_FontColor"]; } set { this["cvs_FontColor"] = value; } }

        // 保存形式設定
        [UserScopedSetting, DefaultSettingValue("0")] public int fmt_type { get { return (int)this["fmt_type"]; } set { this["fmt_type"] = value; } }
        [UserScopedSetting, DefaultSettingValue("192")] public int fmt_bitrate { get { return (int)this["fmt_bitrate"]; } set { this["fmt_bitrate"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool sv_paragraph { get { return (bool)this["sv_paragraph"]; } set { this["sv_paragraph"] = value; } }

        // スライドショー設定
        [UserScopedSetting, DefaultSettingValue("True")] public bool sss_auto_presentation { get { return (bool)this["sss_auto_presentation"]; } set { this["sss_auto_presentation"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool sss_view_minicontrol { get { return (bool)this["sss_view_minicontrol"]; } set { this["sss_view_minicontrol"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool sss_view_caption { get { return (bool)this["sss_view_caption"]; } set { this["sss_view_caption"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool sss_view_tag { get { return (bool)this["sss_view_tag"]; } set { this["sss_view_tag"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public int sss_view_min_when_note_is_null { get { return (int)this["sss_view_min_when_note_is_null"]; } set { this["sss_view_min_when_note_is_null"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public int sss_view_sec_when_note_is_null { get { return (int)this["sss_view_sec_when_note_is_null"]; } set { this["sss_view_sec_when_note_is_null"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool sss_loop { get { return (bool)this["sss_loop"]; } set { this["sss_loop"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool sss_start_current_slide { get { return (bool)this["sss_start_current_slide"]; } set { this["sss_start_current_slide"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool sss_repeat { get { return (bool)this["sss_repeat"]; } set { this["sss_repeat"] = value; } }
        [UserScopedSetting, DefaultSettingValue("MS UI Gothic, 16pt")] public Font sss_caption_font { get { return (Font)this["sss_caption_font"]; } set { this["sss_caption_font"] = value; } }
        [UserScopedSetting, DefaultSettingValue("White")] public Color sss_caption_color { get { return (Color)this["sss_caption_color"]; } set { this["sss_caption_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("2")] public int sss_revel { get { return (int)this["sss_revel"]; } set { this["sss_revel"] = value; } }

        // ウィンドウ設定
        [UserScopedSetting, DefaultSettingValue("-1")] public int window_main_left { get { return (int)this["window_main_left"]; } set { this["window_main_left"] = value; } }
        /// <summary>
        /// Position entries default to -1, while the size entries below have positive defaults: 800
        /// by 600 for the main window and 260 by 50 for the mini window.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("-1")] public int window_main_top { get { return (int)this["window_main_top"]; } set { this["window_main_top"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public int window_main_state { get { return (int)this["window_main_state"]; } set { this["window_main_state"] = value; } }
        [UserScopedSetting, DefaultSettingValue("800")] public int window_main_width { get { return (int)this["window_main_width"]; } set { this["window_main_width"] = value; } }
        [UserScopedSetting, DefaultSettingValue("600")] public int window_main_height { get { return (int)this["window_main_height"]; } set { this["window_main_height"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int window_mini_left { get { return (int)this["window_mini_left"]; } set { this["window_mini_left"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int window_mini_top { get { return (int)this["window_mini_top"]; } set { this["window_mini_top"] = value; } }
        [UserScopedSetting, DefaultSettingValue("260")] public int window_mini_width { get { return (int)this["window_mini_width"]; } set { this["window_mini_width"] = value; } }
        [UserScopedSetting, DefaultSettingValue("50")] public int window_mini_height { get { return (int)this["window_mini_height"]; } set { this["window_mini_height"] = value; } }

        // 音声設定
        [UserScopedSetting, DefaultSettingValue("False")] public bool so_sapi { get { return (bool)this["so_sapi"]; } set { this["so_sapi"] = value; } }
        /// <summary>
        /// Voice name for SAPI or the Speech Platform. VoiceControl passes it to ChangeVoice, which
        /// decides by name which of the two engines receives it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")] public string so_spvoice { get { return (string)this["so_spvoice"]; } set { this["so_spvoice"] = value; } }
        /// <summary>
        /// The default of 10 is the middle of the 1 to 20 scale. SAPIControl and MSSPControl set
        /// the synthesizer rate to this value minus 10, so 10 becomes 0 and 20 becomes 10.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10")] public int so_sprate { get { return (int)this["so_sprate"]; } set { this["so_sprate"] = value; } }
        /// <summary>
        /// Passed unchanged to the synthesizer's Volume, whose scale runs from 0 to 100; the
        /// default is 75.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("75")] public int so_spvolume { get { return (int)this["so_spvolume"]; } set { this["so_spvolume"] = value; } }
        /// <summary>
        /// A double parsed from the attribute text "1.0"; VoiceControl hands it to the Japanese
        /// engine's SetFast.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1.0")] public double so_fast { get { return (double)this["so_fast"]; } set { this["so_fast"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public int so_basespeed { get { return (int)this["so_basespeed"]; } set { this["so_basespeed"] = value; } }
        /// <summary>
        /// These uint entries must keep uint as their stored type. The getter's cast unboxes, so an
        /// int stored under the same name would throw InvalidCastException when read. VoiceSetting
        /// passes them on to SetFSVoiceSettings.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("4")] public uint so_speed { get { return (uint)this["so_speed"]; } set { this["so_speed"] = value; } }
        [UserScopedSetting, DefaultSettingValue("5")] public uint so_pitch { get { return (uint)this["so_pitch"]; } set { this["so_pitch"] = value; } }
        [UserScopedSetting, DefaultSettingValue("5")] public uint so_intonation { get { return (uint)this["so_intonation"]; } set { this["so_intonation"] = value; } }
        [UserScopedSetting, DefaultSettingValue("3")] public uint so_volume { get { return (uint)this["so_volume"]; } set { this["so_volume"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public uint so_sex { get { return (uint)this["so_sex"]; } set { this["so_sex"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1")] public uint so_voice { get { return (uint)this["so_voice"]; } set { this["so_voice"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public uint so_rate { get { return (uint)this["so_rate"]; } set { this["so_rate"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool so_bilingual { get { return (bool)this["so_bilingual"]; } set { this["so_bilingual"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool so_output_sample_voice { get { return (bool)this["so_output_sample_voice"]; } set { this["so_output_sample_voice"] = value; } }
        /// <summary>
        /// Sample sentence for the Japanese engine, with so_sptext below for SAPI; VoiceSetting
        /// copies both into its so_text and so_sptext fields.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("こんにちは。リアルナレーターズのサンプル音声です。")] public string so_text { get { return (string)this["so_text"]; } set { this["so_text"] = value; } }
        [UserScopedSetting, DefaultSettingValue("こんにちは。SAPIのサンプル音声です。")] public string so_sptext { get { return (string)this["so_sptext"]; } set { this["so_sptext"] = value; } }
    }
}
