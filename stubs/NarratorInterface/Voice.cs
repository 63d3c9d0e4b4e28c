// Stand-in for the Japanese speech engine behind NarratorInterface (a native engine with voice data in voice\v3, v4;
// not to be had here). Plain engine API: "speaking" takes a time that grows with the text (60 ms a character at
// speed 4 and fast 1.0, words of the user dictionary counted by their readings, signs set by SetReadSign(code, 1)
// not read), then posts WM_SPEECH_DONE (0x8FF0, WParam 0) to the window given to Init; "recording" writes a silent
// 16-bit mono WAV of that length (WMA as well: no encoder here) and posts WM_WAVEFILE_DONE (0x8FF2) to the window given.
// The voice quality settings (sex, voice, rate, intonation, pitch, bilingual) do not change a silent output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace NarratorInterface
{
	public static class Voice
	{
		private const int WM_SPEECH_DONE = 0x8FF0;
		private const int WM_WAVEFILE_DONE = 0x8FF2;

		private static IntPtr window;
		private static uint speed = 4;
		private static double fast = 1.0;
		private static readonly Dictionary<int, int> readSigns = new Dictionary<int, int>();
		private static readonly Dictionary<string, string> userDic = new Dictionary<string, string>();
		private static readonly SpeechClock clock = new SpeechClock(delegate(bool cancelled)
		{
			if (!cancelled) Post(window, WM_SPEECH_DONE);
		});

		/// <summary>
		/// 初期化: 音声データのフォルダと、読み上げ終了を知らせるウィンドウ
		/// </summary>
		public static int Init(string voicePath3, string voicePath4, IntPtr hWnd)
		{
			window = hWnd;
			return 0;
		}

		public static int SetParam(uint sex, uint voice, uint rate, uint speed, uint intonation, uint pitch)
		{
			Voice.speed = speed;
			return 0;
		}

		/// <summary>
		/// 倍速 (1.0 = 標準)
		/// </summary>
		public static int SetFast(double fast)
		{
			Voice.fast = fast;
			return 0;
		}

		/// <summary>
		/// 記号の読み方: flag 1 = 読まない
		/// </summary>
		public static int SetReadSign(int sjisCode, int flag)
		{
			readSigns[sjisCode] = flag;
			return 0;
		}

		/// <summary>
		/// ユーザ辞書 (UTF-8、1行 "表記\t読み")
		/// </summary>
		public static int LoadUserDic(string fileName)
		{
			try
			{
				userDic.Clear();
				foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
				{
					string[] f = line.Split('\t');
					if (f.Length >= 2 && f[0] != "") userDic[f[0]] = f[1];
				}
				return 0;
			}
			catch (IOException)
			{
				return -1;
			}
		}

		public static int Speak(string text, bool bilingual)
		{
			clock.Start(Length(text));
			return 0;
		}

		public static int Stop()
		{
			clock.Cancel();
			return 0;
		}

		public static int Pause()
		{
			clock.Pause();
			return 0;
		}

		public static int Resume()
		{
			clock.Resume();
			return 0;
		}

		/// <summary>
		/// ファイル出力 (format 0 = WAV, 1 = WMA)。終わると hWnd に WM_WAVEFILE_DONE
		/// </summary>
		public static int SaveFile(string text, string fileName, int format, bool bilingual, IntPtr hWnd)
		{
			try
			{
				SpeechClock.WriteSilentWav(fileName, Length(text), 16000, 16, 1);
			}
			catch (Exception)
			{
				return -1;
			}
			Post(hWnd, WM_WAVEFILE_DONE);
			return 0;
		}

		public static void Terminate()
		{
			clock.Cancel();
			window = IntPtr.Zero;
		}

		private static int Length(string text)
		{
			foreach (KeyValuePair<string, string> word in userDic)
			{
				text = text.Replace(word.Key, word.Value);
			}
			Encoding sjis = Encoding.GetEncoding(932);
			StringBuilder read = new StringBuilder();
			foreach (char c in text)
			{
				byte[] b = sjis.GetBytes(c.ToString());
				int flag;
				if (b.Length != 2 || !readSigns.TryGetValue(b[0] << 8 | b[1], out flag) || flag != 1) read.Append(c);
			}
			return SpeechClock.Duration(read.ToString(), fast * (speed + 1) / 5.0);
		}

		// Windows のエンジンと同じくウィンドウへメッセージを送る (Mono の Windows Forms のキューへ)
		private static void Post(IntPtr hWnd, int msg)
		{
			Assembly swf = typeof(Control).Assembly;
			Type msgType = swf.GetType("System.Windows.Forms.Msg");
			swf.GetType("System.Windows.Forms.XplatUI")
				.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
					new Type[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null)
				.Invoke(null, new object[] { hWnd, Enum.ToObject(msgType, msg), IntPtr.Zero, IntPtr.Zero });
		}
	}
}
