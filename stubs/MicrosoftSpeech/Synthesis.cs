// Stand-in for Microsoft.Speech.Synthesis (Microsoft Speech Platform 11; not served by NuGet, Windows only): the called
// members of SpeechSynthesizer with one installed voice. Speaking takes 60 ms a character (Rate -10..10 = 1/3x..3x) and
// raises SpeakCompleted through the SynchronizationContext of the SpeakAsync caller; wave file output writes a silent
// 16 kHz 16-bit mono WAV.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using NarratorInterface;

namespace Microsoft.Speech.Synthesis
{
	public enum SynthesizerState
	{
		Ready,
		Speaking,
		Paused,
	}

	public class VoiceInfo
	{
		internal VoiceInfo(string name, CultureInfo culture)
		{
			Name = name;
			Culture = culture;
		}

		public string Name { get; private set; }
		public CultureInfo Culture { get; private set; }
	}

	public class InstalledVoice
	{
		internal InstalledVoice(VoiceInfo voiceInfo)
		{
			VoiceInfo = voiceInfo;
		}

		public VoiceInfo VoiceInfo { get; private set; }
	}

	public class SpeakCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal SpeakCompletedEventArgs(bool cancelled) : base(null, cancelled, null)
		{
		}
	}

	public class SpeechSynthesizer : IDisposable
	{
		/// <summary>
		/// The voice list is fixed to this one entry, while the real synthesizer lists the voices
		/// installed on the machine.
		/// </summary>
		private static readonly InstalledVoice[] voices = { new InstalledVoice(new VoiceInfo("Microsoft Server Speech Text to Speech Voice (ja-JP, Haruka)", new CultureInfo("ja-JP"))) };
		private readonly SpeechClock clock;
		private string waveFile;

		public SpeechSynthesizer()
		{
			clock = new SpeechClock(delegate(bool cancelled)
			{
				if (SpeakCompleted != null) SpeakCompleted(this, new SpeakCompletedEventArgs(cancelled));
			});
			Volume = 100;
		}

		public event EventHandler<SpeakCompletedEventArgs> SpeakCompleted;

		public int Rate { get; set; }
		public int Volume { get; set; }

		public SynthesizerState State
		{
			get { return clock.Paused ? SynthesizerState.Paused : clock.Running ? SynthesizerState.Speaking : SynthesizerState.Ready; }
		}

		public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
		{
			return Array.AsReadOnly(voices);
		}

		public void SelectVoice(string name)
		{
			// Only checks the name and keeps no selection; with one voice there is nothing to
			// switch to.
			if (Array.Find(voices, v => v.VoiceInfo.Name == name) == null) throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.", "name");
		}

		public void SetOutputToWaveFile(string path)
		{
			waveFile = path;
		}

		public void SetOutputToDefaultAudioDevice()
		{
			waveFile = null;
		}

		public void SpeakAsync(string textToSpeak)
		{
			int ms = SpeechClock.Duration(textToSpeak, Math.Pow(3, Rate / 10.0));
			if (waveFile == null)
			{
				clock.Start(ms);
				return;
			}
			SpeechClock.WriteSilentWav(waveFile, ms, 16000, 16, 1);
			clock.Finish();
		}

		public void SpeakAsyncCancelAll()
		{
			clock.Cancel();
		}

		public void Pause()
		{
			clock.Pause();
		}

		public void Resume()
		{
			clock.Resume();
		}

		public void Dispose()
		{
			clock.Cancel();
		}
	}
}
