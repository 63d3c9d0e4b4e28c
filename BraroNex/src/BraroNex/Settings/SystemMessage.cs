/*
 * Collects the user-facing message texts as static readonly strings and shows them through three
 * helpers for errors, information and warnings. The helpers differ only in dialog caption and
 * icon. Each one opens a modal message box with a single OK button over the given owner window and
 * returns once the user dismisses it.
 */
using System.Windows.Forms;

namespace BraroNex.Settings
{
	/// <summary>
	/// システムが発するメッセージを集めたクラス
	/// </summary>
	public class SystemMessage
	{
		// テキスト形式での保存
		public static readonly string MSG_MUST_SAVE_AS = "テキスト形式で保存します。ファイル名を指定してください。";

		//見出し指定
		public static readonly string MSG_NOT_CHECK_PARAGRAPH_POS = "見出しを設定する箇所を選択してください。";

		//
		// プレイリストでのエラーメッセージ
		//
		public static readonly string ERR_CANNOT_SAVE_TXT = "ファイルの保存に失敗しました。ファイルが書き込み禁止になっている可能性があります。";
		public static readonly string ERR_EMPTY_PLAYLIST = "プレイリストにファイルがありません。";
		public static readonly string ERR_FILE_NOT_FOUND = "ファイルがありません。プレイリストから削除しますか？";
        public static readonly string ERR_CANNOT_OPEN_FILE = "ファイルを開くことが出来ませんでした。";

		//
		// Open XML ファイル形式でのエラーメッセージ
		//
		public static readonly string ERR_CANNOT_SAVE_DOCX = "ファイルの保存に失敗しました。ファイルが書き込み禁止になっている可能性があります。";
		public static readonly string ERR_CANNOT_OPEN_OPENXML_FILE = "ファイルを開くことができません。\r\n他のアプリケーションで使用されている可能性があります。";

		//
		// Word2007 ファイル形式でのエラーメッセージ
		//
		public static readonly string ERR_FAILED_SET_PARAGRAPH = "見出しの設定に失敗しました。";
		public static readonly string ERR_FAILED_DELETE_PARAGRAPH = "見出しの削除に失敗しました。";

		public static readonly string ERR_FAILED_INPUT_SERIAL = "シリアルナンバーを正しく入力してください。";
		public static readonly string ERR_FAILED_CHECK_SERIAL = "正しいシリアルナンバーを入力してください。";

		public static readonly string INFO_FILE_IS_READONLY = "このファイルは読み取り専用の為、編集することは出来ません。";
        public static readonly string INFO_FILE_IS_READONLY2 = "ファイルが読み取り専用に設定されています。別名で保存してください。";

        /// <summary>
        /// Starts mid-sentence with 番目, the Japanese ordinal suffix, so it is meant to follow a
        /// slide number, as in "3" + INFO_SANIME_CHECK_COUNT. INFO_SCAPTION_CHECK_COUNT below works
        /// the same way.
        /// </summary>
        public static readonly string INFO_SANIME_CHECK_COUNT = "番目スライド内のアニメーション設定とタグの数が一致してません。";

        public static readonly string INFO_SCAPTION_CHECK_COUNT = "番目スライド内の字幕の設定が正しくありません。";

        public static readonly string INFO_CANNOT_SAVE_TXT = "ノート編集が変更されています。\n保存しますか？";

        /// <summary>
        /// This text and INFO_CANNOT_CHECK_SPLITLINE end with \n, so anything appended to them
        /// starts on a new line in the message box.
        /// </summary>
        public static readonly string INFO_CANNOT_SAVE_PPT = "下記のファイルが変更されています。保存しますか？\n";

        public static readonly string INFO_CANNOT_CHECK_SPLITLINE = "動画作成時、字幕がSCaptionの設定どおりに表示されません。保存しますか？\n";

        //エラー情報の表示
        public static void ShowErrorMsg( IWin32Window owner, string errMsg )
		{
			// Passing owner makes the box modal to that window. The returned DialogResult is
			// discarded because OK is the only button.
			System.Windows.Forms.MessageBox.Show( owner, errMsg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

        //確認情報の表示
		public static void ShowInfoMsg( IWin32Window owner, string infoMsg )
		{
			System.Windows.Forms.MessageBox.Show( owner, infoMsg, "確認", MessageBoxButtons.OK, MessageBoxIcon.Information );
		}

        //警告情報の表示
        public static void ShowWarningMsg(IWin32Window owner, string warnMsg)
        {
            System.Windows.Forms.MessageBox.Show(owner, warnMsg, "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

    }
}
