/*
 * Gathers the program's fixed values into nested classes of Defines: file names and folder paths,
 * dialog filter strings, default window sizes and voice settings, play modes, window-message
 * numbers and Office version numbers. Every member is static, so callers read them as
 * Defines.Application.AppDataPath or Defines.Filter.All and never need the empty constructors. The
 * folder paths are computed once, when their nested type is first used, from
 * Environment.GetFolderPath. PlayMode and Message use const, so their values can appear in switch
 * case labels, and the Message numbers lie in the WM_APP range from 0x8000 that Windows leaves for
 * private messages.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Speech.Synthesis;
using System.Speech.AudioFormat;
using OXMLControl;

namespace BraroNex.Settings
{
	/// <summary>
	/// Declared without an access modifier, so this container is internal to the assembly even
	/// though its nested classes are public.
	/// </summary>
	class Defines
	{
		public Defines()
		{
		}

		//アプリケーション
		public sealed class Application
		{
			public Application()
			{
			}

            //バージョン
            public static readonly int Version = 2006;

            //プロダクト名（PC再生用）
            public static readonly string ProductName = "リアルナレーターズ 《プレミアム》";

			//プロダクト名（短い） タイトルバー用
			public static readonly string ProductNameShort = "リアルナレーターズ《プレミアム》";

			//音声の優先順位の設定ファイル
			public static readonly string VoicePrioritySettingFile= "voice_priority.dat";

			//ユーザー辞書（1行に「単語<TAB>読み」）
			public static readonly string UserDicFile = "userdic.dat";

            //リダイレクタ
            public static readonly string Redirector = "BraroNexext.exe";

			//v1.61 デフォルトのプレイリスト
			public static readonly string DefaultPlayList = "Default.jpl";

			//読み上げない記号設定（SAPI4）
			public static readonly string ReadSignList = "ReadSign.dat";

			//一時ファイル名
			public static readonly string TemporaryFile = "JDXTemp2450333.txt";
			/// <summary>
			/// Contains angle brackets, which Windows does not allow in file names, so this label
			/// can never equal the name of a real file on disk.
			/// </summary>
			public static readonly string TemporaryName = "<貼り付け文書>";

			//-------------------------------------------------
			//有効なシリアルファイル
			//-------------------------------------------------
			public static readonly string[] ValidSerial =
				new string[]{	"XXXXXX01", "XXXXXX02", "XXXXXX03", "XXXXXX04", "XXXXXX05", 
								"XXXXXX06", "XXXXXX07", "XXXXXX08", "XXXXXX09", "XXXXXX10",
								"XXXXXX11", "XXXXXX12", "XXXXXX13", "XXXXXX14", "XXXXXX15",
								"XXXXXX16", "XXXXXX17", "XXXXXX18", "XXXXXX19", "XXXXXX20",
								"XXXXXX21", "XXXXXX22", "XXXXXX23", "XXXXXX24", "XXXXXX25",
								"XXXXXX26", "XXXXXX27", "XXXXXX28", "XXXXXX29", "XXXXXX30",
								"XXXXXX31", "XXXXXX32", "XXXXXX33", "XXXXXX34", "XXXXXX35",
								"XXXXXX36", "XXXXXX37", "XXXXXX38", "XXXXXX39", "XXXXXX40",
								"XXXXXX41", "XXXXXX42", "XXXXXX43", "XXXXXX44", "XXXXXX45",
								"XXXXXX46", "XXXXXX47", "XXXXXX48", "XXXXXX49", "XXXXXX50" };


			//情報ライブラリ規定値
			public static readonly string InfoDll = "info.dll";

			//暗号化キー
			public static readonly string EncodeKey = "ENCODE_KEY_PLACEHOLDER";

			//ロックキー情報
            public static readonly int Rockey2UID = -84597799;

			//読み上げ辞書の接頭語
            public static readonly string SAPIDicFileName = "sapi_";

			//音声トーキング情報保存レジストリキー
			public static readonly string RegKey = @"Software\Cydevex\RealNarrators";

			//音声トーキング情報保存レジストリ名
			public static readonly string RegName = "Data";

			//v1.61 音声データが格納されている共有パス
            public static readonly string VoiceAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Skyfish\RealNarrators";
            /// <summary>
            /// The v4 and v3 folders sit below VoiceAppDataPath under the all-users
            /// CommonApplicationData root. Each path is built by plain string concatenation with a
            /// leading backslash rather than Path.Combine.
            /// </summary>
            public static readonly string VoiceAppDataPath4 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Skyfish\RealNarrators\voice\v4";
            public static readonly string VoiceAppDataPath3 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Skyfish\RealNarrators\voice\v3";

            //アプリケーションデータフォルダ／voice
            public static readonly string AppDataPathVoice = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Skyfish\RealNarrators\ProgramFiles\voice";
            /// <summary>
            /// Same v4/v3 split as above, but rooted at the per-user roaming ApplicationData folder
            /// instead of CommonApplicationData, so each Windows user gets a separate set of
            /// folders.
            /// </summary>
            public static readonly string AppDataPathVoice4 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Skyfish\RealNarrators\ProgramFiles\voice\v4";
            public static readonly string AppDataPathVoice3 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Skyfish\RealNarrators\ProgramFiles\voice\v3";

			//アプリケーションデータフォルダ
			public static readonly string AppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Skyfish\RealNarrators";

            //アプリケーションデータフォルダ
            public static readonly string CommonAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Skyfish\RealNarrators";

			//体験版メッセージ（英語）
			public static readonly string TrialMessage_E = "This file was created by Juke DoX. ";

			//体験版メッセージ（日本語）
			public static readonly string TrialMessage_J = "これは、ジュークドックスで作成された音声です。。。";

			//体験版制限１）プレーンテキスト
			public static readonly string TrialLimit1 = "体験版では、先頭から30文字のみ録音され、チャプターの録音は5個までとなります。";

			//体験版制限２）リッチテキスト
            public static readonly string TrialLimit2 = "体験版では、先頭から30文字のみ録音され、セルの録音は5個までとなります。";

            //文書ファイルで有効な拡張子
            public static readonly string[] ValidExtensions = new string[] {
                ".pptx", ".pptm"
            };

            //サムネイル画像ファイルの拡張子（文字列定数）
            public static readonly string ThumbnailExt = "png";
            /// <summary>
            /// These are two forms of the same extension: ThumbnailExt is 'png' with no dot and
            /// ThumbnailExtString is '.png'. Appending ThumbnailExtString straight to a base name
            /// gives 'a.png', while ThumbnailExt needs a dot added first.
            /// </summary>
            public static readonly string ThumbnailExtString = ".png";

            //メインウィンドウのデフォルトサイズ
            public static readonly int DefaultMainWidth = 800;
            public static readonly int DefaultMainHeight = 600;

            //ミニウィンドウのデフォルトサイズ
            public static readonly int DefaultMiniWidth = 260;
            public static readonly int DefaultMiniHeight = 50;

            //音声タグ：文書本体の言語
            public static readonly string Japanese="日本語";

            //音声タグ：外国語の言語
            public static readonly string Foreign="外国語";

		}

		//Windows レジストリ
		public class Registry
		{
			public Registry()
			{
			}

			//PowerPoint 2007 レジストリ
			public class PPT2007
			{
				public PPT2007()
				{
				}

				//キー
				public class Key
				{
					public Key()
					{
					}
					/// <summary>
					/// A relative subkey path with no hive prefix, so the caller picks the hive
					/// when opening it. Its 12.0 segment lines up with OfficeVersion.Ver2007 = 12.
					/// </summary>
					public static readonly string Options = @"Software\Microsoft\Office\12.0\PowerPoint\Options";
				}

				//バリュー名
				public class Name
				{
					public Name()
					{
					}
					//リンクファイルに最大サイズを保存する
					public static readonly string Link_sound_size = "Link sound size";
				}
			}
		}

		//ファイル選択メニューのフィルター
		public sealed class Filter
		{
			public Filter()
			{
			}
			/// <summary>
			/// Each string is a Windows Forms FileDialog filter pair: a description, a '|', then
			/// semicolon-separated patterns. To offer several entries, join them with another '|';
			/// for example, Filter.Text + "|" + Filter.All gives two choices in the dialog's type
			/// list.
			/// </summary>
			public static readonly string All           = "すべてのファイル(*.*)|*.*";
			public static readonly string Word2007     = "Word2007文書(*.docx;*.docm)|*.docx;*.docm";
			public static readonly string Excel2007     = "Excel2007文書(*.xlsx;*.xlsm)|*.xlsx;*.xlsm";
			public static readonly string PPT2007       = "PopwerPoint2007,2010,2013文書(*.pptx;*.pptm)|*.pptx;*.pptm";
			/// <summary>
			/// Merges the Word2007, Excel2007 and PPT2007 patterns into one entry of six
			/// extensions.
			/// </summary>
			public static readonly string Office2007    = "Microsoft Office 2007(*.docx;*.docm;*.xlsx;*.xlsm;*.pptx;*.pptm)|*.docx;*.docm;*.xlsx;*.xlsm;*.pptx;*.pptm";
			public static readonly string Office        = "Microsoft Office(*.doc;*.xls;*.ppt)|*.doc;*.xls;*.ppt";
			public static readonly string Text          = "テキスト文書(*.txt)|*.txt";
			public static readonly string RichText      = "リッチテキスト(*.rtf)|*.rtf";
			public static readonly string PDF           = "PDF(*.pdf)|*.pdf";
			public static readonly string Web           = "Webファイル(*.html;*.mht)|*.html;*.mht";
			public static readonly string Outlook       = "Outlook Express(*.eml)|*.eml";
			public static readonly string OpenOffice    = "OpenOffice.org(*.sxw;*.sxc;*.sxi;*.sxd)|*.sxw;*.sxc;*.sxi;*.sxd";
			public static readonly string OpenDocument  = "Open Document(*.odt;*.ods;*.odp;*.odg)|*.odt;*.ods;*.odp;*.odg";
			public static readonly string Ichitaro      = "一太郎(*.jaw;*.jtw;*.jbw;*.juw;*.jfw;*.jvw;*.jtd;*.jtt)|*.jaw;*.jtw;*.jbw;*.juw;*.jfw;*.jvw;*.jtd;*.jtt";
			public static readonly string OASYS         = "OASYS(*.oas;*.oa2;*.oa3)|*.oas;*.oa2;*.oa3";
			public static readonly string Matsu         = "新松(*.bun)|*.bun";
            public static readonly string Lotus123      = "Lotus 123(*.wj2;*.wj3;*.wk3;*.wk4;*.123)|*.wj2;*.wj3;*.wk3;*.wk4;*.123";
            public static readonly string Writer        = "Windows Write(*.wri)|*.wri";
            /// <summary>
            /// Repeats every pattern of the document filters from Word2007 through Writer in one
            /// entry, so a pattern added to one of those filters must also be added here to appear
            /// under this choice. It leaves out the playlist, audio, slideshow, video and CSV
            /// patterns.
            /// </summary>
            public static readonly string AllSupport    = "すべての対応形式|*.docx;*.docm;*.xlsx;*.xlsm;*.pptx;*.pptm;*.doc;*.xls;*.ppt;*.txt;*.rtf;*.pdf;*.html;*.mht;*.eml;*.sxw;*.sxc;*.sxi;*.sxd;*.odt;*.ods;*.odp;*.odg;*.jaw;*.jtw;*.jbw;*.juw;*.jfw;*.jvw;*.jtd;*.jtt;*.oas;*.oa2;*.oa3;*.bun;*.wj2;*.wj3;*.wk3;*.wk4;*.123;*.wri";
            public static readonly string PlayList      = "プレイリスト形式(*.jpl)|*.jpl";
            public static readonly string Wave          = "Waveファイル(*.wav)|*.wav";
            public static readonly string WMA           = "WMAファイル(*.wma)|*.wma";
            public static readonly string PPSX      	= "PowerPoint スライドショー(*.ppsx)|*.ppsx";
            public static readonly string WMV          	= "Windows Media ビデオ(*.wmv)|*.wmv";

			public static readonly string CSV          	= "CSVデータ(*.csv)|*.csv";

            /// <summary>
            /// Used for saving, it matches only *.docx, unlike Word2007, which also matches *.docm.
            /// </summary>
            public static readonly string Word2007Save = "Word2007文書(*.docx)|*.docx";
            /// <summary>
            /// A single entry that matches .wav, .wma and .mp3 together; there is no separate MP3
            /// filter.
            /// </summary>
            public static readonly string BGMFiles = "すべての対応形式|*.wav;*.wma;*.mp3";
			
		}

		//発声内容に関するデフォルトの設定
		public sealed class Setting
		{
			public Setting()
			{
			}

			//読み上げスピード
			public static readonly int Speed = 4;

            //声の高さ
			public static readonly int Pitch = 5;

            //抑揚
			public static readonly int Intonation = 5;

            //音量
			public static readonly int Volume = 3;
		}

        //再生モード
        public sealed class PlayMode
        {
            //選択中のファイルのみ
            public const int Slide = 0;

            //すべてのファイル
            public const int All = 1;
        }

        //WndProcにわたされた情報への参照
        public sealed class Message
        {
            ///<summary>
            ///読み上げ終了メッセージ
            ///</summary>
            public const int WM_SPEECH_DONE = 0x8FF0;

            ///<summary>
            ///Waveファイル出力終了メッセージ
            ///</summary>
            public const int WM_WAVEFILE_DONE = 0x8FF2;

            ///<summary>
            ///Waveファイル出力失敗メッセージ
            ///</summary>
            public const int WM_WAVEFILE_FAIL = 0x8FF3;

            ///<summary>
            ///Waveファイル出力中メッセージ
            ///</summary>
            public const int WM_WAVEFILE_PROGRESS = 0x8FF4;

            ///<summary>
            ///読み上げ開始メッセージ
            ///</summary>
            public const int WM_SPEECH_START = 0x8FF5;
        }

		/// <summary>
		/// Officeのバージョン情報
		/// </summary>
		public sealed class OfficeVersion
		{
            /// <summary>
            /// Officeの基本バージョン
            /// </summary>
			public static readonly uint Ver2007 = 12;
            /// <summary>
            /// These are major version numbers, not years, and there is no 13 between them. Code
            /// that checks a version should compare numerically, such as &gt;= Ver2010, rather than
            /// expect consecutive values.
            /// </summary>
            public static readonly uint Ver2010 = 14;
        }

	}
}
