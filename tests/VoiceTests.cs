/*
 * xUnit tests for VoiceControl's tag handling. They cover splitting text at voice, animation and
 * caption tags, splitting read text into segments while filling caption settings, and removing
 * tags. Each VoiceControl call receives the class's TagList by ref. Every test compares the result
 * with an expected string or array built in the test.
 */
using System.Collections;
using System.Drawing;
using BraroNex.Settings;
using BraroNex.VoiceClasses;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 音声タグによる区切り・字幕・タグ削除（読み上げ、録音、動画の字幕、アニメーション数の確認が使う）
    /// </summary>
    public class VoiceTests
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so every test starts with a fresh
        /// TagList.
        /// </summary>
        private TagList tags = new TagList();

        /// <summary>
        /// Builds the delimiter list SplitSeparatedValues expects: a single DelimiterStruct of type
        /// 1 naming the tag token to split at.
        /// </summary>
        private static ArrayList Delimiters(string token)
        {
            DelimiterStruct ds = new DelimiterStruct();
            ds.type = 1;
            ds.token = token;
            return new ArrayList { ds };
        }

        /// <summary>
        /// An SVChange tag whose name is not a known voice leaves the text unsplit. With splitLine
        /// true, segments also break after each line ending, and "\r\n" stays with the text before
        /// it. A caption open tag carrying settings stays one segment up to its closing '&gt;'.
        /// </summary>
        [Theory]
        [InlineData("SVChange", "a<SVChangeJPN>b", false, new[] { "a", "<SVChangeJPN>", "b" })]
        [InlineData("SVChange", "a<SVChangeNoSuchVoice>b<SAnime0>", false, new[] { "a<SVChangeNoSuchVoice>b<SAnime0>" })]
        [InlineData("SAnime", "<SAnime0>a\nb<SAnime1>", false, new[] { "<SAnime0>", "a\nb", "<SAnime1>" })]
        [InlineData("SAnime", "<SAnime0>a\r\nb\nc<SAnime1>", true, new[] { "<SAnime0>", "a\r\n", "b\n", "c", "<SAnime1>" })]
        [InlineData("SCaption", "a<SCaption0>Size=14|CBColor=#0000ff>c<SCaption1>d", false, new[] { "a", "<SCaption0>Size=14|CBColor=#0000ff>", "c", "<SCaption1>", "d" })]
        [InlineData("SCaption", "<SCaption0>c<SCaption1>", false, new[] { "<SCaption0>", "c", "<SCaption1>" })]
        public void SplitSeparatedValues_SplitsAtTagsOfToken(string token, string text, bool splitLine, string[] expected)
        {
            Assert.Equal(expected, VoiceControl.SplitSeparatedValues(text, Delimiters(token), splitLine, ref tags));
        }

        [Fact]
        public void SplitSeparatedValues_KnowsInstalledVoices()
        {
            // Takes the last entry of TagSVChange.values, so the tag names a voice this TagList
            // knows.
            string voice = tags.TagSVChange.values[tags.TagSVChange.values.Length - 1];
            Assert.Equal(new[] { "x", "<SVChange" + voice + ">", "y" },
                VoiceControl.SplitSeparatedValues("x<SVChange" + voice + ">y", Delimiters("SVChange"), false, ref tags));
        }

        [Theory]
        [InlineData(0, new[] { "一\n二", "<SVChangeJPN>", "読む", "<SAnime0>", "次", "<SCaption0>Size=14|Height=100|FontName='MS Gothic'|CBColor=#0000ff>字幕\n二行<SCaption1>", "後\n", "<SCaption0>最後" })]
        [InlineData(1, new[] { "一\n", "二", "<SVChangeJPN>", "読む", "<SAnime0>", "次", "<SCaption0>Size=14|Height=100|FontName='MS Gothic'|CBColor=#0000ff>字幕\n二行<SCaption1>", "後\n", "<SCaption0>最後" })]
        public void SplitReadText_SegmentsMakeUpTextAndCaptionsStayWhole(int mode, string[] expected)
        {
            // The input is the concatenation of the expected segments, so the split must reproduce
            // the text exactly. Mode 1 also breaks after the first line ending ("一\n" / "二"),
            // while mode 0 does not.
            string text = string.Concat(expected);
            // Starts with one element and is passed by ref. The result holds two settings, one per
            // caption open tag, and the second tag has no settings, so its size is 0.
            CaptionSetting[] caps = new CaptionSetting[1];
            Assert.Equal(expected, VoiceControl.SplitReadText(text, mode, ref caps, ref tags));
            Assert.Equal(2, caps.Length);
            Assert.Equal(14f, caps[0].cap_size);
            Assert.Equal(100, caps[0].cap_height);
            Assert.Equal("MS Gothic", caps[0].cap_fontname);
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), caps[0].cap_cbcolor.ToArgb());
            Assert.Equal(0f, caps[1].cap_size);
            VoiceControl.SplitReadText("<SCaption0>CBColor=bleu>字幕<SCaption1>", mode, ref caps, ref tags);
            Assert.Equal(Color.Empty, caps[0].cap_cbcolor);     // 色でなければ指定なし
        }

        /// <summary>
        /// Types 0 and 1 leave this input unchanged, while type 2 strips every tag, including the
        /// caption settings text "Size=14&gt;".
        /// </summary>
        [Theory]
        [InlineData(0, "a<SVChangeJPN>b<SAnime1>c<SCaption0>Size=14>d<SCaption1>")]
        [InlineData(1, "a<SVChangeJPN>b<SAnime1>c<SCaption0>Size=14>d<SCaption1>")]
        [InlineData(2, "abcd")]
        public void RemoveTags_RemovesTagsOfType(int type, string expected)
        {
            Assert.Equal(expected, VoiceControl.RemoveTags(type, "a<SVChangeJPN>b<SAnime1>c<SCaption0>Size=14>d<SCaption1>", ref tags));
        }

        /// <summary>
        /// Everything from a caption open tag through its close tag is dropped, including inner
        /// tags and line breaks. An unclosed open tag removes the rest of the text.
        /// </summary>
        [Theory]
        [InlineData("a<SCaption0>Size=14>b<SAnime0>\nc<SCaption1>d<SAnime1>", "ad<SAnime1>")]
        [InlineData("a<SCaption0>b<SCaption1>c<SCaption0>d", "ac")]
        public void RemoveSCaption_RemovesCaptionBlocks(string text, string expected)
        {
            Assert.Equal(expected, VoiceControl.RemoveSCaption(text));
        }
    }
}
