/*
 * Wraps one Speech Platform synthesizer that speaks to the sound device or to a WAV file, with a
 * class-wide voice name set from voice-switch tags. Each Speak call sets voice, rate and volume
 * before starting asynchronously. The completion handler restores audio output and raises
 * SpeakCompleted only for runs that were not cancelled.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Microsoft.Speech.Synthesis;

namespace BraroNex.VoiceClasses
{
	/// <summary>
	/// [MSSP音声制御] クラス (Microsoft Speech Platform)
	/// </summary>
	public class MSSPControl
	{
		// 読み上げに使う声（空なら既定の声）
		public static string voiceName = "";

		// 読み上げ・録音の終了（中止は除く）
		public event EventHandler SpeakCompleted;

		private SpeechSynthesizer synth = new SpeechSynthesizer();

		public MSSPControl()
		{
			synth.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(synth_SpeakCompleted);
		}

		/// <summary>
		/// インストールされている声 (InstalledVoice) の一覧（Speech Platform がなければ null）
		/// </summary>
		public static ArrayList GetVoices()
		{
			try
			{
				using (SpeechSynthesizer s = new SpeechSynthesizer())
				{
					// Any exception here makes the method return null, so callers must check for
					// null.
					return new ArrayList(s.GetInstalledVoices());
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// MSSP の声の名前か
		/// </summary>
		public static bool IsVoiceMSSP(string name)
		{
			// Builds a fresh voice list on every call, so each check creates and disposes a
			// synthesizer.
			ArrayList voices = GetVoices();
			if (voices != null)
			{
				foreach (InstalledVoice voice in voices)
				{
					if (voice.VoiceInfo.Name == name) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 音声切替タグ (&lt;SVChange声の名前&gt;) の声を使う
		/// </summary>
		public static void SetVoiceTagToName(string tag)
		{
			// Strips the tag frame: <SVChangeX> becomes X.
			voiceName = Regex.Replace(tag, "^<SVChange|>$", "");
		}

		/// <summary>
		/// 読み上げる（file が null でなければ WAV ファイルへ）。rate 1～20 (10 が標準)、volume 0～100
		/// </summary>
		public void Speak(string text, string file, int rate, int volume)
		{
			if (!string.IsNullOrEmpty(voiceName))
			{
				synth.SelectVoice(voiceName);
			}
			// Maps the 1 to 20 scale onto the synthesizer's range: 10 gives 0 and 1 gives -9.
			synth.Rate = rate - 10;
			synth.Volume = volume;
			if (file != null)
			{
				synth.SetOutputToWaveFile(file);
			}
			synth.SpeakAsync(text);
		}

		public void Stop()
		{
			synth.SpeakAsyncCancelAll();
		}

		public void Pause()
		{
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
			// Cancelled runs, which come from Stop, are not reported, so a stopped read does not
			// trigger the next segment.
			if (!e.Cancelled && SpeakCompleted != null)
			{
				SpeakCompleted(this, EventArgs.Empty);
			}
		}
	}
}
