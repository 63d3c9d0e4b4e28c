/*
 * Builds the list of speech tags that VoiceControl uses to split and recognize text. The
 * constructor asks SAPIControl and MSSPControl for installed voices, which creates speech
 * synthesizers. The voice-switch tag then accepts exactly the voice names found at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BraroNex.VoiceClasses;

namespace BraroNex.Settings
{
    /// <summary>
    /// 音声タグの一覧を格納するためのクラス
    /// </summary>
    public class TagList
    {
        public List<VoiceTag> List = new List<VoiceTag>();

        // 音声切替タグ <SVChangeJPN>, <SVChange声の名前>
        public VoiceTag TagSVChange;

        public TagList()
        {
            // 日本語エンジンとインストールされている SAPI/MSSP の声
            List<string> values = new List<string> { "JPN" };
            // JPN stays first so its display label at index 0 can be swapped below; SAPI names
            // follow, then Speech Platform names.
            foreach (System.Speech.Synthesis.InstalledVoice voice in SAPIControl.GetVoices())
            {
                values.Add(voice.VoiceInfo.Name);
            }
            ArrayList msspVoices = MSSPControl.GetVoices();
            // Null when the Speech Platform cannot be used, in which case only JPN and the SAPI
            // voices are offered.
            if (msspVoices != null)
            {
                foreach (Microsoft.Speech.Synthesis.InstalledVoice voice in msspVoices)
                {
                    values.Add(voice.VoiceInfo.Name);
                }
            }
            string[] items = values.ToArray();
            items[0] = "日本語";
            // Names go through Regex.Escape so that dots or parentheses match literally. With one
            // SAPI voice X, the pattern is <SVChange(?:JPN|X)>.
            TagSVChange = new VoiceTag(TagType.Original, "SVChange", "音声切替",
                "これより後の文章を読み上げる声を切り替えます。",
                items, values.ToArray(),
                "<SVChange(?:" + string.Join("|", values.ConvertAll(Regex.Escape)) + ")>", true);
            List.Add(TagSVChange);
            List.Add(new VoiceTag(TagType.Original, "SAnime", "アニメーション",
                "スライドのアニメーションを次へ進めます。0 はアニメーションが終わるまで読み上げを待ち、1 は読み上げを続けます。",
                new string[] { "0: アニメーションの終了を待つ", "1: 読み上げを続ける" }, new string[] { "0", "1" },
                "<SAnime[01]>", false));
            // Matches either a start tag, optionally followed by |-separated key=value pairs
            // closed by >, or the end tag on its own.
            List.Add(new VoiceTag(TagType.Original, "SCaption", "字幕",
                "<SCaption0> から <SCaption1> までの文章を、読み上げずに字幕として表示します。" +
                "<SCaption0> の後に Size=14|Height=100|FontName='MS UI Gothic'|CBColor=#0000ff> のように字幕の設定を書けます。",
                new string[] { "0: 字幕の開始", "1: 字幕の終了" }, new string[] { "0", "1" },
                @"<SCaption0>(?:\w+=[^|<>\r\n]*(?:\|\w+=[^|<>\r\n]*)*>)?|<SCaption1>", false));
        }
    }
}
