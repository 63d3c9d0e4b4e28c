// Stand-in for System.Speech.AudioFormat (SAPI; Mono has no implementation): the wave format SpeechSynthesizer writes.
namespace System.Speech.AudioFormat
{
	public enum AudioBitsPerSample
	{
		Eight = 8,
		Sixteen = 16,
	}

	public enum AudioChannel
	{
		Mono = 1,
		Stereo = 2,
	}

	public class SpeechAudioFormatInfo
	{
		public SpeechAudioFormatInfo(int samplesPerSecond, AudioBitsPerSample bitsPerSample, AudioChannel channel)
		{
			SamplesPerSecond = samplesPerSecond;
			BitsPerSample = (int)bitsPerSample;
			ChannelCount = (int)channel;
		}

		public int SamplesPerSecond { get; private set; }
		public int BitsPerSample { get; private set; }
		public int ChannelCount { get; private set; }
	}
}
