using System.IO;
using System.Text;

namespace Cydevex.RealNarrators.Text
{
    /// <summary>
    /// 文字コードを判定してテキストを読むクラス
    /// （UTF-16 BOM付き、UTF-8 BOM有無、それ以外は Shift_JIS）
    /// </summary>
    public static class EncodingDetector
    {
        /// <summary>
        /// バイト列の文字コードを判定する
        /// </summary>
        private static Encoding GetEncoding(byte[] bytes)
        {
            if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
            {
                return Encoding.Unicode;
            }
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode;
            }
            try
            {
                // UTF-8 として不正なバイトがあれば例外
                new UTF8Encoding(false, true).GetCharCount(bytes);
                return Encoding.UTF8;
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding("Shift_JIS");
            }
        }

        /// <summary>
        /// ストリームの内容を文字コードを判定して文字列で返す
        /// </summary>
        public static string GetString(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            using (TextReader reader = GetReader(ms.ToArray()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// バイト列を文字コードを判定して読む TextReader（BOM は読み飛ばす）
        /// </summary>
        internal static TextReader GetReader(byte[] bytes)
        {
            return new StreamReader(new MemoryStream(bytes), GetEncoding(bytes), true);
        }
    }
}
