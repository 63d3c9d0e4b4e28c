namespace OXMLControl
{
    /// <summary>
    /// [Open XML 定義] クラス
    /// </summary>
    public class OXMLDefines
    {
        /// <summary>
        /// ファイルのプロパティ名（System.IO.Packaging.PackagePropertiesのプロパティ名）
        /// </summary>
        public class Properties
        {
            /// <summary>
            /// The value must equal a PackageProperties property name exactly, since
            /// GetCoreFilePropaties looks it up by reflection.
            /// </summary>
            public const string Title = "Title";
        }
    }
}

namespace OXMLDefinesExcel
{
    /// <summary>
    /// [Excel XMLの名前空間] クラス
    /// </summary>
    public class NameSpace
    {
        /// <summary>
        /// Element lookups compare namespace URIs as exact strings, so these must stay unchanged.
        /// </summary>
        public const string worksheet = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        public const string relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        public const string drawing = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
        public const string drawing2 = "http://schemas.openxmlformats.org/drawingml/2006/main";
        public const string chart = "http://schemas.openxmlformats.org/drawingml/2006/chart";
    }

    /// <summary>
    /// [グラフの種類] クラス（ExcelChart.ChartInfo.type の値）
    /// </summary>
    public class ChartType
    {
        /// <summary>
        /// Plain int values rather than an enum; they are compared with the chart type number.
        /// </summary>
        public const int bar = 0;    // 縦棒グラフ
        public const int line = 1;   // 折れ線グラフ
    }
}
