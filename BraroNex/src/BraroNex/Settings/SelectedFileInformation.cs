/*
 * Carries the playback options of one selected file, such as title, voice type, wait and
 * background music, and resets them through Clear.
 */
using System.Windows.Forms;
using System.Resources;

namespace BraroNex.Settings
{
	public class SelectedFileInformation
	{
		//見出し
		public string title; 

		//ファイル名
		public string filename;

		//声のタイプ
		public int voicetype;

		//待ち時間
		public int waitsec; 

		//BGM を使用する
		public bool bgm; 

		//BGM ファイル名
		public string bgmFilename;

		//BGM 音量
		public int bgmVolume;

		//表示・非表示
		public bool active; 

		public SelectedFileInformation()
		{
			Clear();
		}

		/// <summary>
		/// Strings are set to empty rather than null, so readers can use them right after
		/// construction.
		/// </summary>
		public void Clear()
		{
			title="";
			filename="";
			voicetype=0;
			waitsec=0;
			bgm=false; 
			bgmFilename="";
			bgmVolume=0; 
			active=false; 
		}
	}
}
