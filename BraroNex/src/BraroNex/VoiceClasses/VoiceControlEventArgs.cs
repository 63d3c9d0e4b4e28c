using System;

namespace BraroNex.VoiceClasses
{
	/// <summary>
	/// [音声制御] イベントの引数
	/// </summary>
	public class VoiceControlEventArgs : EventArgs
	{
		public VoiceControlEventArgs(string text, bool refresh, int animationMode)
		{
			Text = text;
			Refresh = refresh;
			AnimationMode = animationMode;
		}

		// 読み上げる（表示する）テキスト
		public string Text { get; private set; }

		// 表示を入れ替える（字幕、字幕がまだないときの読み上げ文）
		public bool Refresh { get; private set; }

		// アニメーションタグ: 0 = アニメーション終了まで読み上げを待つ, 1 = 読み上げを続ける
		public int AnimationMode { get; private set; }
	}
}
