using System.IO;

namespace OXMLControl.Excel
{
    /// <summary>
    /// [Excel用リソース] クラス（ライブラリに埋め込んだ空のブックとXMLのひな形）
    /// </summary>
    internal static class Resource
    {
        // 空のブック（Sheet1、スタイル、共有文字列）
        public static byte[] blankXlsx
        {
            get
            {
                // Each read copies the embedded file into a new array, so callers may change the
                // returned bytes without affecting later reads.
                using (MemoryStream ms = new MemoryStream())
                {
                    OXMLControl.GetResourceStream("blank.xlsx").CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }

        public static string blankSheet { get { return GetText("blankSheet.xml"); } }
        public static string blankDrawing { get { return GetText("blankDrawing.xml"); } }
        public static string blankBarChart { get { return GetText("blankBarChart.xml"); } }
        public static string blankLineChart { get { return GetText("blankLineChart.xml"); } }

        private static string GetText(string name)
        {
            // Disposing the reader also closes the resource stream. The text is read as UTF-8
            // unless a byte order mark says otherwise.
            using (StreamReader sr = new StreamReader(OXMLControl.GetResourceStream(name)))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
