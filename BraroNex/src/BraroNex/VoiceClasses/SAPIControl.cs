/*
 * Follows the same pattern as the Speech Platform wrapper, but on System.Speech. It also keeps the
 * rate and volume that VoiceControl reuses for Speech Platform voices. Set voiceName, rate and
 * volume first; Speak applies them on each call. On completion, output returns to the sound device
 * and SpeakCompleted is raised unless the run was cancelled.
 */
using System;
using System.Collections;
using System.Speech.AudioFormat;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;

namespace BraroNex.VoiceClasses
{
	/// <summary>
	/// [SAPI音声制御] クラス (System.Speech)
	/// </summary>
	public class SAPIControl
	{
		// 読み上げに使う声（空なら既定の声）
		public static string voiceName = "";

		// 読み上げ区切りの開始文字位置（テスト再生）
		public int[] readTextCountsW;

		// 速度 (1～20, 10 が標準) と音量 (0～100)。MSSP の声にも使う
		public int rate = 10;
		public int volume = 75;

		// 読み上げ・録音の終了（中止は除く）
		public event EventHandler SpeakCompleted;

		private SpeechSynthesizer synth = new SpeechSynthesizer();

		public SAPIControl()
		{
			synth.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(synth_SpeakCompleted);
		}

		/// <summary>
		/// インストールされている声 (InstalledVoice) の一覧
		/// </summary>
		public static ArrayList GetVoices()
		{
			// Exceptions from the synthesizer reach the caller, including TagList's constructor.
			using (SpeechSynthesizer s = new SpeechSynthesizer())
			{
				return new ArrayList(s.GetInstalledVoices());
			}
		}

		/// <summary>
		/// 音声切替タグ (&lt;SVChange声の名前&gt;) の声を使う
		/// </summary>
		public static void SetVoiceTagToName(string tag)
		{
			voiceName = Regex.Replace(tag, "^<SVChange|>$", "");
		}

		public void SetVoiceRate(int rate)
		{
			this.rate = rate;
		}

		public void SetVoiceVolume(int volume)
		{
			this.volume = volume;
		}

		/// <summary>
		/// 読み上げる（file が null でなければ WAV ファイルへ）
		/// </summary>
		public void Speak(string text, string file)
		{
			// When voiceName is empty, SelectVoice is skipped and the synthesizer keeps its
			// current voice.
			if (!string.IsNullOrEmpty(voiceName))
			{
				synth.SelectVoice(voiceName);
			}
			synth.Rate = rate - 10;
			synth.Volume = volume;
			if (file != null)
			{
				// Files are written as 22,050 Hz, 16-bit mono audio. The file stays in use until
				// the completion handler switches output back.
				synth.SetOutputToWaveFile(file, new SpeechAudioFormatInfo(22050, AudioBitsPerSample.Sixteen, AudioChannel.Mono));
			}
			synth.SpeakAsync(text);
		}

		public void Stop()
		{
			synth.SpeakAsyncCancelAll();
		}

		public void Pause()
		{
			// Pause acts only while speaking and Resume only while paused, so calling either in
			// the wrong state does nothing.
			if (synth.State == SynthesizerState.Speaking) synth.Pause();
		}

		public void Resume()
		{
			if (synth.State == SynthesizerState.Paused) synth.Resume();
		}

		private void synth_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
		{
			// ファイルを閉じる
			synth.SetOutputToDefaultAudioDevice();
			if (!e.Cancelled && SpeakCompleted != null)
			{
				SpeakCompleted(this, EventArgs.Empty);
			}
		}
	}
}
