/*
 * Holds a working copy of the voice settings. The constructor reads every so_ entry from the
 * shared settings instance, callers change the fields, and SettingSave writes all of them back and
 * saves. The three path fields are neither read nor written by either method.
 */
namespace BraroNex.Settings
{
    /// <summary>
    /// 音声設定を格納するためのクラス
    /// </summary>
    public class VoiceSetting
    {
        // 音声データのフォルダ（設定ではなく起動時に決定）
        public string VoicePath;
        public string VoicePath3;
        public string VoicePath4;

        // SAPI（外国語音声）を使用する
        public bool so_sapi;

        // SAPI 音声名
        public string so_spvoice = "";

        // SAPI 速度・音量
        public int so_sprate = 10;
        public int so_spvolume = 75;

        // 倍速モード（聞き取りやすさ）
        public double so_fast = 1.0;
        public int so_basespeed;

        // 速度・声の高さ・抑揚・音量
        public uint so_speed = (uint)Defines.Setting.Speed;
        /// <summary>
        /// The initializers on this and the other so_ fields are replaced as soon as the
        /// constructor body runs, because it assigns every so_ field from settings.
        /// </summary>
        public uint so_pitch = (uint)Defines.Setting.Pitch;
        public uint so_intonation = (uint)Defines.Setting.Intonation;
        public uint so_volume = (uint)Defines.Setting.Volume;

        // 話者・声ID・レート
        public uint so_sex;
        public uint so_voice = 1;
        public uint so_rate;

        // 不完全な日本語（バイリンガル）
        public bool so_bilingual;

        // サンプル音声を出力する
        public bool so_output_sample_voice;

        // サンプル文（デフォルト音声／SAPI）
        public string so_text;
        public string so_sptext;

        /// <summary>
        /// Copies field by field. A new so_ setting needs a line here and in SettingSave, or it is
        /// never loaded or its edits are lost.
        /// </summary>
        public VoiceSetting()
        {
            so_sapi = Properties.Settings.Default.so_sapi;
            so_spvoice = Properties.Settings.Default.so_spvoice;
            so_sprate = Properties.Settings.Default.so_sprate;
            so_spvolume = Properties.Settings.Default.so_spvolume;
            so_fast = Properties.Settings.Default.so_fast;
            so_basespeed = Properties.Settings.Default.so_basespeed;
            so_speed = Properties.Settings.Default.so_speed;
            so_pitch = Properties.Settings.Default.so_pitch;
            so_intonation = Properties.Settings.Default.so_intonation;
            so_volume = Properties.Settings.Default.so_volume;
            so_sex = Properties.Settings.Default.so_sex;
            so_voice = Properties.Settings.Default.so_voice;
            so_rate = Properties.Settings.Default.so_rate;
            so_bilingual = Properties.Settings.Default.so_bilingual;
            so_output_sample_voice = Properties.Settings.Default.so_output_sample_voice;
            so_text = Properties.Settings.Default.so_text;
            so_sptext = Properties.Settings.Default.so_sptext;
        }

        /// <summary>
        /// Assigns every field back to the shared instance, so this copy overwrites any edits made
        /// to these entries through Default elsewhere.
        /// </summary>
        public void SettingSave()
        {
            Properties.Settings.Default.so_sapi = so_sapi;
            Properties.Settings.Default.so_spvoice = so_spvoice;
            Properties.Settings.Default.so_sprate = so_sprate;
            Properties.Settings.Default.so_spvolume = so_spvolume;
            Properties.Settings.Default.so_fast = so_fast;
            Properties.Settings.Default.so_basespeed = so_basespeed;
            Properties.Settings.Default.so_speed = so_speed;
            Properties.Settings.Default.so_pitch = so_pitch;
            Properties.Settings.Default.so_intonation = so_intonation;
            Properties.Settings.Default.so_volume = so_volume;
            Properties.Settings.Default.so_sex = so_sex;
            Properties.Settings.Default.so_voice = so_voice;
            Properties.Settings.Default.so_rate = so_rate;
            Properties.Settings.Default.so_bilingual = so_bilingual;
            Properties.Settings.Default.so_output_sample_voice = so_output_sample_voice;
            Properties.Settings.Default.so_text = so_text;
            Properties.Settings.Default.so_sptext = so_sptext;

            // Save writes the whole settings instance, not just the voice entries, so any other
            // pending change made through Default is saved too.
            Properties.Settings.Default.Save();
        }

    }
}
