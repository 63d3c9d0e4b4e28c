using System.IO;

namespace Cydevex.RealNarrators.Text
{
    /// <summary>
    /// 文字コードを判定してファイルを開くクラス
    /// </summary>
    public static class EncodingDetectionReader
    {
        /// <summary>
        /// ファイルを文字コードを判定して読む TextReader を返す
        /// </summary>
        public static TextReader GetReader(string path)
        {
            return EncodingDetector.GetReader(File.ReadAllBytes(path));
        }
    }
}
