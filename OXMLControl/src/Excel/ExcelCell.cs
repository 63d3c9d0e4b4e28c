/*
 * Holds one cell's value, formula text, integer type and style, and its height and width.
 */
namespace OXMLControl.Excel
{
    public struct ExcelCell
    {
        public int type;
        public string value;
        public string formula;
        public int style;
        public double height;
        public double width;
    }
}
