/*
 * Parses the key=value settings of a caption start tag into four optional fields; each field stays
 * at its "not specified" value when its key is absent or cannot be parsed.
 */
using System.Drawing;
using System.Text.RegularExpressions;

namespace BraroNex.VoiceClasses
{
	/// <summary>
	/// 字幕タグの設定 (&lt;SCaption0&gt;Size=14|Height=100|FontName='…'|CBColor=#0000ff&gt;)
	/// </summary>
	public class CaptionSetting
	{
		// 文字サイズ（0: 指定なし）
		public float cap_size;

		// 字幕の高さ（0: 指定なし）
		public int cap_height;

		// フォント名（"": 指定なし）
		public string cap_fontname = "";

		// 背景色（Color.Empty: 指定なし）
		public Color cap_cbcolor = Color.Empty;

		/// <summary>
		/// コンストラクタ: 字幕開始タグの設定を読む
		/// </summary>
		public CaptionSetting(string tag)
		{
			// Scans the whole string for key=value pairs, so <SCaption0>Size=14|FontName='A'>
			// yields Size=14 and FontName='A'; unknown keys are ignored.
			foreach (Match m in Regex.Matches(tag, @"(\w+)=([^|>]*)"))
			{
				string value = m.Groups[2].Value;
				switch (m.Groups[1].Value)
				{
					// TryParse writes 0 on failure, which leaves the field at "not specified";
					// parsing follows the current culture.
					case "Size": float.TryParse(value, out cap_size); break;
					case "Height": int.TryParse(value, out cap_height); break;
					case "FontName": cap_fontname = value.Trim('\''); break;
					case "CBColor":
						try { cap_cbcolor = ColorTranslator.FromHtml(value); }
						catch (System.Exception) { }	// 色でなければ指定なし
						break;
				}
			}
		}
	}
}
