using System.Drawing;
using System.Reflection;

namespace BraroNex.Properties
{
    /// <summary>
    /// リソースクラス（画像は実行ファイルに埋め込んだ PNG）
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 読み上げない記号（1文字ずつ Voice.SetReadSign に渡す。ReadSign.dat の初期内容）
        /// </summary>
        internal static string ReadSign
        {
            // Each character is one sign, so a sign is added by appending it with no separator.
            get { return "☆★○●◎◇◆□■△▲▽▼※〒→←↑↓♪"; }
        }

        /// <summary>
        /// リピート再生 ON の画像
        /// </summary>
        internal static Bitmap repeat_on
        {
            get { return GetBitmap("repeat_on.png"); }
        }

        /// <summary>
        /// リピート再生 OFF の画像
        /// </summary>
        internal static Bitmap repeat_off
        {
            get { return GetBitmap("repeat_off.png"); }
        }

        private static Bitmap GetBitmap(string name)
        {
            // The name must match the embedded resource name exactly. Each call creates a new
            // Bitmap, which the caller owns.
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
        }
    }
}
