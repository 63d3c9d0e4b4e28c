// Stand-in helper shared by the speech-engine stand-ins (NarratorInterface.Voice, System.Speech and Microsoft.Speech
// SpeechSynthesizer; the real engines are native Windows components not to be had here): the time "speaking" takes,
// pause/resume/cancel of it, and the silent WAV file a "recording" writes.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace NarratorInterface
{
	internal class SpeechClock
	{
		private readonly Action<bool> done;		// 終了時 (引数: 中止されたか)
		private SynchronizationContext context;
		private Timer timer;
		private int generation;
		private DateTime end;
		private TimeSpan left;

		public bool Paused { get; private set; }
		public bool Running { get { return timer != null; } }

		/// <summary>
		/// done は Start/Finish を呼んだスレッドの SynchronizationContext で呼ばれる
		/// </summary>
		public SpeechClock(Action<bool> done)
		{
			this.done = done;
		}

		/// <summary>
		/// 文字数（空白を除く）と速さ（1 = 1文字 60 ms、最短 200 ms）から発声時間 (ms)
		/// </summary>
		public static int Duration(string text, double speed)
		{
			int n = 0;
			foreach (char c in text)
			{
				if (!char.IsWhiteSpace(c)) n++;
			}
			return Math.Max(200, (int)(n * 60 / speed));
		}

		/// <summary>
		/// 無音の PCM WAV ファイルを書く
		/// </summary>
		public static void WriteSilentWav(string path, int ms, int rate, int bits, int channels)
		{
			int block = bits / 8 * channels;
			int size = (int)((long)rate * ms / 1000) * block;
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(Encoding.ASCII.GetBytes("RIFF"));
				w.Write(36 + size);
				w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
				w.Write(16);
				w.Write((short)1);
				w.Write((short)channels);
				w.Write(rate);
				w.Write(rate * block);
				w.Write((short)block);
				w.Write((short)bits);
				w.Write(Encoding.ASCII.GetBytes("data"));
				w.Write(size);
				w.Write(new byte[size]);
			}
		}

		public void Start(int ms)
		{
			lock (this)
			{
				Halt();
				Paused = false;
				context = SynchronizationContext.Current ?? new SynchronizationContext();
				Arm(TimeSpan.FromMilliseconds(ms));
			}
		}

		/// <summary>
		/// すぐに終了を知らせる（ファイル出力）
		/// </summary>
		public void Finish()
		{
			context = SynchronizationContext.Current ?? new SynchronizationContext();
			Notify(false);
		}

		public void Pause()
		{
			lock (this)
			{
				if (timer == null) return;
				left = end - DateTime.UtcNow;
				Halt();
				Paused = true;
			}
		}

		public void Resume()
		{
			lock (this)
			{
				if (!Paused) return;
				Paused = false;
				Arm(left > TimeSpan.Zero ? left : TimeSpan.Zero);
			}
		}

		/// <summary>
		/// 発声中なら止めて、中止として終了を知らせる
		/// </summary>
		public void Cancel()
		{
			lock (this)
			{
				if (timer == null && !Paused) return;
				Halt();
				Paused = false;
			}
			Notify(true);
		}

		private void Arm(TimeSpan due)
		{
			int g = ++generation;
			end = DateTime.UtcNow + due;
			timer = new Timer(delegate
			{
				lock (this)
				{
					if (g != generation) return;
					Halt();
				}
				Notify(false);
			}, null, due, Timeout.InfiniteTimeSpan);
		}

		private void Halt()
		{
			generation++;
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
		}

		private void Notify(bool cancelled)
		{
			context.Post(delegate { done(cancelled); }, null);
		}
	}
}
