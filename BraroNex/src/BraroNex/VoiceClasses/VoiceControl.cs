/*
 * Reads tagged text aloud across three engines. Output splits the text into segments with
 * SplitReadText, and ReadNext walks them: it raises events for captions and animation tags,
 * switches engine on voice tags, and starts one engine call per spoken segment. Each completion
 * comes back through SpeakCompleted (directly for SAPI and the Speech Platform, from the caller
 * for the Japanese engine) and resumes the walk. A run counter bumped on every stop lets an
 * interrupted walk see that it is stale. RecFile reuses the same engines to write audio files and
 * reports by posting window messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using BraroNex.Settings;
using BraroNex.Win32API;
using NarratorInterface;

namespace BraroNex.VoiceClasses
{
	/// <summary>
	/// [音声制御] クラス
	/// 日本語エンジン (0)・SAPI (1)・MSSP (2) で、タグで区切ったテキストを順に読み上げる
	/// </summary>
	public class VoiceControl
	{
		public delegate void VoiceControlEventHandler(object sender, VoiceControlEventArgs e);

		// 区切りの読み上げ開始（Refresh: 表示を入れ替える。字幕と、字幕がまだないときの読み上げ文）
		public event VoiceControlEventHandler StartReading;

		// アニメーションタグ (<SAnime0|1>)
		public event VoiceControlEventHandler NextSlideByTag;

		// 最後まで読み上げた
		public event EventHandler AllFinished;

		// 読み上げを止めた
		public event EventHandler Stopped;

		// 音声タグ
		public TagList tagList = new TagList();

		// SAPI
		public SAPIControl sapi = new SAPIControl();

		// 表示した字幕の数（スライドごとに 0 に戻す）
		public int captionPosition;

		// 英語まじりの文（日本語エンジン）
		public bool bilingual;

		// SAPI/MSSP の声が MSSP の声か
		public bool mssp_flg;

		private MSSPControl mssp = new MSSPControl();
		private string voiceName;			// 設定の SAPI/MSSP の声
		private IList<string> segments;		// 読み上げ中の区切り
		private int position;				// 次の区切り
		private int startIndex;				// 読み始める区切り
		private int engine;					// 読み上げ中のエンジン
		private bool playing;
		/// <summary>
		/// StopEngines increments this and ReadNext captures it on entry. A mismatch after any
		/// event or loop step means Stop or Output ran in the meantime, and the old walk must end.
		/// </summary>
		private int run;					// 読み上げの回数（止めた・始めたを見分ける）
		/// <summary>
		/// Non-zero only while a SAPI/MSSP file is being written; engine_SpeakCompleted uses it to
		/// tell a recording's completion from a reading's.
		/// </summary>
		private IntPtr recWindow;			// SAPI/MSSP の録音終了の通知先

		/// <summary>
		/// コンストラクタ: 日本語エンジン（音声フォルダ、終了通知先ウィンドウ）と SAPI/MSSP を用意する
		/// </summary>
		public VoiceControl(string voicePath3, string voicePath4, IntPtr hWnd, VoiceSetting voice_setting)
		{
			Voice.Init(voicePath3, voicePath4, hWnd);
			sapi.SpeakCompleted += new EventHandler(engine_SpeakCompleted);
			mssp.SpeakCompleted += new EventHandler(engine_SpeakCompleted);

			SetFSVoiceSettings(voice_setting.so_sex, voice_setting.so_voice, voice_setting.so_rate,
				voice_setting.so_speed, voice_setting.so_intonation, voice_setting.so_pitch,
				voice_setting.so_fast, voice_setting.so_basespeed);
			bilingual = voice_setting.so_bilingual;
			SetSAPIVoiceName(voice_setting.so_spvoice);
			sapi.SetVoiceRate(voice_setting.so_sprate);
			sapi.SetVoiceVolume(voice_setting.so_spvolume);

			// ユーザ辞書
			string userDic = Defines.Application.AppDataPath + @"\" + Defines.Application.UserDicFile;
			if (File.Exists(userDic))
			{
				Voice.LoadUserDic(userDic);
			}
		}

		/// <summary>
		/// 日本語エンジンの声の設定 (basespeed は fast の元の値)
		/// </summary>
		public void SetFSVoiceSettings(uint sex, uint voice, uint rate, uint speed, uint intonation, uint pitch, double fast, int basespeed)
		{
			Voice.SetParam(sex, voice, rate, speed, intonation, pitch);
			Voice.SetFast(fast);
		}

		public void SetVoiceFastMode(double fast)
		{
			Voice.SetFast(fast);
		}

		/// <summary>
		/// SAPI/MSSP の声
		/// </summary>
		public void SetSAPIVoiceName(string name)
		{
			voiceName = name;
			// Applied at once as well as remembered, so Output can restore it after voice tags
			// have switched away.
			ChangeVoice(name);
		}

		/// <summary>
		/// 読み上げる。engine: 0 日本語, 1 SAPI, 2 MSSP。splitLine なら行ごとに区切る。startIndex の区切りから読む
		/// </summary>
		public void Output(string text, int engine, bool splitLine = true, int startIndex = 0)
		{
			// Stopping first bumps the run counter, so a walk still in progress from an earlier
			// Output ends at its next check.
			StopEngines();
			CaptionSetting[] caps = new CaptionSetting[0];
			segments = SplitReadText(text, splitLine ? 1 : 0, ref caps, ref tagList);
			this.engine = engine;
			this.startIndex = startIndex;
			position = 0;
			// Restores the configured SAPI/MSSP voice, because voice tags in a previous text may
			// have changed it.
			ChangeVoice(voiceName);
			playing = true;
			ReadNext();
		}

		/// <summary>
		/// 区切りの読み上げ終了（日本語エンジンの WM_SPEECH_DONE、アニメーション終了）: 次を読む
		/// </summary>
		public void SpeakCompleted()
		{
			// Ignored after Stop, so a late completion from a cancelled engine or an animation
			// does not restart reading.
			if (playing) ReadNext();
		}

		public void Stop()
		{
			bool wasPlaying = playing;
			StopEngines();
			if (wasPlaying && Stopped != null) Stopped(this, EventArgs.Empty);
		}

		public void Pause()
		{
			Voice.Pause();
			sapi.Pause();
			mssp.Pause();
		}

		public void Resume()
		{
			Voice.Resume();
			sapi.Resume();
			mssp.Resume();
		}

		public bool IsPlaying()
		{
			return playing;
		}

		/// <summary>
		/// 音声ファイルを作る（type 0 WAV, 1 WMA）。終わると notifyHwnd へ WM_WAVEFILE_DONE（失敗は WM_WAVEFILE_FAIL）
		/// </summary>
		public void RecFile(string text, int engine, string filePath, int type, IntPtr notifyHwnd)
		{
			try
			{
				if (engine == 0)
				{
					// 日本語エンジンは自分で通知する
					if (Voice.SaveFile(text, filePath, type, bilingual, notifyHwnd) != 0) throw new IOException(filePath);
					return;
				}
				// SAPI/MSSP は WAV だけを書く
				recWindow = notifyHwnd;
				if (engine == 1) sapi.Speak(text, filePath);
				else mssp.Speak(text, filePath, sapi.rate, sapi.volume);
			}
			catch (Exception)
			{
				recWindow = IntPtr.Zero;
				User32.PostMessage(notifyHwnd, Defines.Message.WM_WAVEFILE_FAIL, IntPtr.Zero, IntPtr.Zero);
			}
		}

		public void RecCancel()
		{
			recWindow = IntPtr.Zero;
			sapi.Stop();
			mssp.Stop();
		}

		/// <summary>
		/// 区切りを順に処理し、読み上げる区切りでエンジンの終了を待つ
		/// </summary>
		private void ReadNext()
		{
			int r = run;
			// Passes over segments that produce no speech (voice tags, captions, skipped or blank
			// ones) and leaves at the first spoken segment; the next completion resumes the loop
			// from there.
			while (r == run && position < segments.Count)
			{
				int i = position++;
				string s = segments[i];
				if (s.StartsWith("<SCaption0>"))
				{
					// 字幕: 表示するだけで読まない
					if (i >= startIndex && StartReading != null) StartReading(this, new VoiceControlEventArgs(s, true, 0));
					// Counted even for captions before startIndex, so segments read after a
					// skipped caption are raised with Refresh false.
					captionPosition++;
				}
				else if (IsTag(s, "SVChange", tagList))
				{
					// Voice tags are applied even before startIndex, so starting mid-text uses the
					// voice in effect at that point.
					string name = Regex.Replace(s, "^<SVChange|>$", "");
					if (name == "JPN")
					{
						engine = 0;
					}
					else
					{
						ChangeVoice(name);
						// ChangeVoice has just set mssp_flg from the name, which selects engine 2
						// for a Speech Platform voice and engine 1 otherwise.
						engine = mssp_flg ? 2 : 1;
					}
				}
				else if (i < startIndex || s.Trim() == "" || IsTag(s, "SCaption", tagList))
				{
					// 開始位置より前・空白・字幕終了タグ
				}
				else if (IsTag(s, "SAnime", tagList))
				{
					// The digit follows the seven-character <SAnime prefix: for <SAnime1>, s[7] is
					// '1' and mode is 1.
					int mode = s[7] - '0';
					if (NextSlideByTag != null)
					{
						NextSlideByTag(this, new VoiceControlEventArgs(s, false, mode));
						// 0: アニメーション終了の SpeakCompleted() を待つ
						if (mode == 0) return;
					}
				}
				else
				{
					// 字幕を表示した後は字幕を残す (Refresh しない)
					if (StartReading != null) StartReading(this, new VoiceControlEventArgs(s, captionPosition == 0, 0));
					// A StartReading handler may have stopped or restarted reading, and speaking
					// now would belong to a stale run.
					if (r != run) return;
					if (engine == 0) Voice.Speak(s, bilingual);
					else if (engine == 1) sapi.Speak(s, null);
					else mssp.Speak(s, null, sapi.rate, sapi.volume);
					return;
				}
			}
			// AllFinished fires only when the walk ran out of segments without being interrupted.
			if (r == run && playing)
			{
				playing = false;
				if (AllFinished != null) AllFinished(this, EventArgs.Empty);
			}
		}

		private void engine_SpeakCompleted(object sender, EventArgs e)
		{
			if (recWindow == IntPtr.Zero)
			{
				SpeakCompleted();
				return;
			}
			User32.PostMessage(recWindow, Defines.Message.WM_WAVEFILE_DONE, IntPtr.Zero, IntPtr.Zero);
			recWindow = IntPtr.Zero;
		}

		private void StopEngines()
		{
			// Incremented before the engines are stopped, so any ReadNext further up the call
			// stack sees the change.
			run++;
			playing = false;
			Voice.Stop();
			sapi.Stop();
			mssp.Stop();
		}

		/// <summary>
		/// SAPI/MSSP の読み上げ・録音に使う声（mssp_flg も合わせる）
		/// </summary>
		public void ChangeVoice(string name)
		{
			// Checks the Speech Platform's voice list; any name not found there goes to
			// SAPIControl.
			mssp_flg = MSSPControl.IsVoiceMSSP(name);
			if (mssp_flg) MSSPControl.voiceName = name;
			else SAPIControl.voiceName = name;
		}

		private static VoiceTag FindTag(TagList tags, string tagString)
		{
			foreach (VoiceTag vt in tags.List)
			{
				if (vt.tagString == tagString) return vt;
			}
			return null;
		}

		// text 全体がタグか
		private static bool IsTag(string text, string tagString, TagList tags)
		{
			VoiceTag vt = FindTag(tags, tagString);
			return vt != null && Regex.IsMatch(text, "^(?:" + vt.regex + ")$");
		}

		/// <summary>
		/// token のタグ (DelimiterStruct type 1) で区切る。タグはそれだけでひとつの項目。splitLine なら改行の後でも区切る
		/// </summary>
		public static IList<string> SplitSeparatedValues(string text, ArrayList delimiters, bool splitLine, ref TagList tagList)
		{
			List<string> patterns = new List<string>();
			foreach (DelimiterStruct ds in delimiters)
			{
				VoiceTag vt = ds.type == 1 ? FindTag(tagList, ds.token) : null;
				if (vt != null) patterns.Add("(?:" + vt.regex + ")");
			}
			// The outer group captures each tag, so Regex.Split keeps it as an item of its own.
			// (?!) never matches, and (?<=\n) splits right after each newline. With splitLine,
			// A<SAnime0>B\nC gives A, <SAnime0>, B\n, C.
			string pattern = "(" + (patterns.Count > 0 ? string.Join("|", patterns) : "(?!)") + ")" + (splitLine ? "|(?<=\n)" : "");
			List<string> list = new List<string>(Regex.Split(text, pattern));
			list.RemoveAll(s => s == "");
			return list;
		}

		/// <summary>
		/// 読み上げの区切り（長さの合計はテキストの長さ）。タグ・字幕 (&lt;SCaption0&gt;…&lt;SCaption1&gt;) はひとつの区切り。
		/// mode 1 なら行ごとにも区切る。字幕の設定を caps へ
		/// </summary>
		public static IList<string> SplitReadText(string text, int mode, ref CaptionSetting[] caps, ref TagList tagList)
		{
			ArrayList delimiters = new ArrayList();
			foreach (string token in new string[] { "SVChange", "SAnime", "SCaption" })
			{
				DelimiterStruct ds = new DelimiterStruct();
				ds.type = 1;
				ds.token = token;
				delimiters.Add(ds);
			}
			List<string> list = new List<string>();
			int n = 0;
			foreach (string s in SplitSeparatedValues(text, delimiters, mode == 1, ref tagList))
			{
				int last = list.Count - 1;
				// While the last item is an unclosed caption, every piece is appended to it, so
				// A<SCaption0>Size=14>B<SCaption1>C becomes A, <SCaption0>Size=14>B<SCaption1>, C.
				if (last >= 0 && list[last].StartsWith("<SCaption0>") && !list[last].EndsWith("<SCaption1>"))
				{
					list[last] += s;
					continue;
				}
				if (s.StartsWith("<SCaption0>"))
				{
					// Grows one slot at a time. Each CaptionSetting is built from the start tag
					// alone, before any caption text is appended.
					if (n >= caps.Length) Array.Resize(ref caps, n + 1);
					caps[n++] = new CaptionSetting(s);
				}
				list.Add(s);
			}
			return list;
		}

		/// <summary>
		/// 種類 (TagType: 0 Hitachi, 1 SAPI, 2 Original) のタグを取り除く
		/// </summary>
		public static string RemoveTags(int type, string text, ref TagList tagList)
		{
			foreach (VoiceTag vt in tagList.List)
			{
				if ((int)vt.type == type) text = Regex.Replace(text, vt.regex, "");
			}
			return text;
		}

		/// <summary>
		/// 字幕 (&lt;SCaption0&gt;…&lt;SCaption1&gt;) を取り除く
		/// </summary>
		public static string RemoveSCaption(string text)
		{
			// Matches lazily to the nearest end tag; an unclosed caption is removed through the
			// end of the text, line breaks included.
			return Regex.Replace(text, @"<SCaption0>[\s\S]*?(?:<SCaption1>|\z)", "");
		}
	}
}
