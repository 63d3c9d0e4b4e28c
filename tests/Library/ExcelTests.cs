/*
 * Tests the OXMLControl.Excel wrappers by writing temporary .xlsx files and then reopening them
 * with the Open XML SDK, checking both the XML produced and its schema validity. NewBook makes a
 * blank workbook through ExcelControl. Sheet finds a worksheet by its tab name via the
 * relationship id. AssertValid gathers every validator error at once. PartReader derives from
 * ExcelControl only so the tests can call GetWorkSheetPart. The tests cover sheets, cell writes
 * and overwrites, merges, conditional formatting, column letters, styles, charts and the formula
 * helpers.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Spreadsheet;
using OXMLControl.Excel;
using Xunit;
using C = DocumentFormat.OpenXml.Drawing.Charts;

namespace Tests.Library
{
    public class ExcelTests
    {
        static string NewBook()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            Assert.True(new ExcelControl(file).CreateBlankXlsxFile());
            return file;
        }

        static Worksheet Sheet(SpreadsheetDocument doc, string name)
        {
            // The Sheet element's Id is a relationship id of the workbook part, so GetPartById
            // resolves it to the worksheet part; First throws if no sheet has that name.
            return ((WorksheetPart)doc.WorkbookPart.GetPartById(doc.WorkbookPart.Workbook.Descendants<Sheet>().First(s => s.Name == name).Id)).Worksheet;
        }

        // ignore: 検証から外す要素（ExcelStyleはfontの子要素を名前順に書く。規格(choice)では正しいがSDKの検証は順序を見る）
        static void AssertValid(SpreadsheetDocument doc, string ignore = "-")
        {
            // Errors whose XPath ends with ignore are dropped, for example "x:font[2]" drops
            // errors reported on the second font element; the rest are turned into "XPath
            // description" strings so a failure lists them all.
            Assert.Empty(new OpenXmlValidator().Validate(doc).Where(e => !e.Path.XPath.EndsWith(ignore)).Select(e => e.Path.XPath + " " + e.Description));
        }

        class PartReader : ExcelControl
        {
            public PartReader(string file) : base(file) { }
            public WorksheetPart Part(string sheetName) { return GetWorkSheetPart(sheetName); }
        }

        [Fact]
        public void BlankBook_AddRenameAndListSheets()
        {
            string file = NewBook();
            using (ExcelControl ec = new ExcelControl(file))
            {
                // The new sheet is later read back at index 1, after the renamed Sheet1 at index
                // 0.
                Assert.True(ec.AddWorkSheet("集計", 2));
                Assert.True(ec.ChangeSheetName("Sheet1", "データ"));
                // Renaming a sheet that does not exist returns false instead of throwing.
                Assert.False(ec.ChangeSheetName("なし", "x"));
                Assert.True(ec.OpenPackage());
                Assert.Equal("データ", ec.GetSheetName(0));
                Assert.True(ec.OpenPackage());    // 読んだ後はSDKがパッケージを閉じる
                Assert.Equal("集計", ec.GetSheetName(1));
            }
            // An unknown sheet name gives null.
            Assert.Null(new PartReader(file).Part("なし"));
            WorksheetPart part = new PartReader(file).Part("集計");    // 開いたまま返り、呼び出し元が閉じる
            Assert.NotNull(part.Worksheet.GetFirstChild<SheetData>());
            // Closes the package the returned part belongs to before the file is opened again
            // below.
            part.OpenXmlPackage.Dispose();
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                AssertValid(doc);
                Assert.NotNull(Sheet(doc, "集計").GetFirstChild<SheetData>());
            }
        }

        [Fact]
        public void SetValueToCellRange_WritesStringsAndNumbers()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            ArrayList list;
            using (ExcelControl ec = new ExcelControl(file))
            {
                ec.CreateBlankXlsxFile();
                ExcelCell[,] cells = new ExcelCell[2, 2];
                // ExcelCell is written in place inside the array, so its elements start as default
                // values; the two cells only given a value keep type 0.
                cells[0, 0].value = "りんご";            // type 0 = WRITE_TYPE_STRING
                cells[0, 1].value = "みかん";
                cells[1, 0].type = cells[1, 1].type = ExcelControl.WRITE_TYPE_NUMBER;
                cells[1, 0].value = "10";
                cells[1, 1].value = "2.5";
                // The first index is the row and the second the column: at B2, [0,0] goes to B2,
                // [0,1] to C2, [1,0] to B3 and [1,1] to C3.
                ec.SetValueToCellRange("Sheet1", "B2", cells);
                ExcelCell[,] d2 = { { new ExcelCell { type = ExcelControl.WRITE_TYPE_NUMBER, value = "4" } } };
                ec.SetValueToCellRange("Sheet1", "D2", d2);    // 既にある行に書く

                ec.OpenPackage();
                list = ec.GetCellListExcel("Sheet1");    // セルの番地と値
            }
            // D2 was written last but is listed after C2 and before B3, so cells come back in
            // row-then-column order.
            Assert.Equal(new[] { "B2=りんご", "C2=みかん", "D2=4", "B3=10", "C3=2.5" }, list.Cast<DictionaryEntry>().Select(e => e.Key + "=" + e.Value));
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                AssertValid(doc);
                // Only the numeric cells have no DataType, so this filter leaves out the two
                // string cells.
                Assert.Equal(new[] { "D2=4", "B3=10", "C3=2.5" }, Sheet(doc, "Sheet1").Descendants<Cell>().Where(c => c.DataType == null).Select(c => c.CellReference + "=" + c.CellValue.Text));
            }
        }

        [Fact]
        public void OverwriteMergeAndConditionalFormatting()
        {
            string file = NewBook();
            ExcelCell[,] one = new ExcelCell[1, 1];
            one[0, 0] = new ExcelCell { type = ExcelControl.WRITE_TYPE_NUMBER, value = "1" };
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, true))
            {
                Worksheet ws = Sheet(doc, "Sheet1");    // シート保護はsheetDataとmergeCellsの間
                // The sheetProtection element added here must stay ahead of the mergeCells and
                // conditionalFormatting elements written below; AssertValid catches a wrong order.
                ws.InsertAfter(new SheetProtection(), ws.GetFirstChild<SheetData>());
            }
            using (ExcelControl ec = new ExcelControl(file))
            {
                // C3 is first created as the number 1, then B1 (a new cell) and C3 (an existing
                // one) are overwritten with the string.
                Assert.True(ec.SetValueToCellRange("Sheet1", "C3", one));
                one[0, 0] = new ExcelCell { type = ExcelControl.WRITE_TYPE_STRING, value = "新" };
                Assert.True(ec.OverwriteValueToCellRange("Sheet1", "B1", one));
                Assert.True(ec.OverwriteValueToCellRange("Sheet1", "C3", one));
                // 文字列のセルを数値で上書きする
                one[0, 0] = new ExcelCell { type = ExcelControl.WRITE_TYPE_NUMBER, value = "7" };
                Assert.True(ec.OverwriteValueToCellRange("Sheet1", "C3", one));
                Assert.True(ec.SetMargeCell("Sheet1", "A1", "B2"));
                Assert.True(ec.SetConditionalFormattingRange("Sheet1", "C3", "D9"));
            }
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                AssertValid(doc);
                Worksheet ws = Sheet(doc, "Sheet1");
                // B1 holds shared-string index 0 with type "s", while C3 holds 7 with no type, so
                // a numeric overwrite must also remove the string type.
                Assert.Equal(new[] { "B1=0 s", "C3=7 " }, ws.Descendants<Cell>().Select(c => c.CellReference + "=" + c.CellValue.Text + " " + c.DataType?.InnerText));
                Assert.Equal("新", doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ElementAt(0).InnerText);
                Assert.Equal("A1:B2", ws.Descendants<MergeCell>().Single().Reference);
                Assert.Equal("C3:D9", ws.Descendants<ConditionalFormatting>().Single().SequenceOfReferences.InnerText);
            }
        }

        /// <summary>
        /// Columns count in letters with no zero digit: 27 = 1·26 + 1 gives AA, 702 = 26·26 + 26
        /// gives ZZ, 703 rolls over to AAA, and 16384 is XFD, the last column of a sheet.
        /// </summary>
        [Theory]
        [InlineData(1, "A")]
        [InlineData(26, "Z")]
        [InlineData(27, "AA")]
        [InlineData(702, "ZZ")]
        [InlineData(703, "AAA")]
        [InlineData(16384, "XFD")]
        public void ColumnNumberAndA1Name(int num, string a1)
        {
            Assert.Equal(a1, ExcelControl.ConvertNumberToA1Formula(num));
            Assert.Equal(num, ExcelControl.ConvertA1FormulaToNumber(a1));
        }

        [Fact]
        public void ExcelStyle_AddsFontBorderFillAndXf()
        {
            string file = NewBook();
            ExcelStyle.StyleFont font = new ExcelStyle.StyleFont { b = true, name = "メイリオ", sz = 10.5 };
            ExcelStyle.StyleBorder border = new ExcelStyle.StyleBorder { left = "thin", bottom = "double" };
            ExcelStyle.StyleFill fill = new ExcelStyle.StyleFill { patternType = "solid", colorStyle = "rgb", colorValue = "FFFF0000" };
            CultureInfo culture = CultureInfo.CurrentCulture;
            using (ExcelStyle es = new ExcelStyle(file))
            {
                // Under de-DE, 10.5 would be formatted as "10,5", which is not a valid number in
                // the XML; the check at the end requires 10.5. The finally block restores the
                // culture even if the call throws.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");    // 小数点がコンマのロケール
                // The returned 1 is the index of the new cell format (xf).
                try { Assert.Equal(1, es.AddStyleSettingsToStylePart(font, border, fill)); }
                finally { CultureInfo.CurrentCulture = culture; }
            }
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                AssertValid(doc, "x:font[2]");
                Stylesheet st = doc.WorkbookPart.WorkbookStylesPart.Stylesheet;
                Font f = st.Fonts.Elements<Font>().ElementAt(1);
                Assert.True(f.Bold != null && f.FontName.Val == "メイリオ" && f.FontSize.Val == 10.5);
                Border b = st.Borders.Elements<Border>().ElementAt(1);
                Assert.Equal(BorderStyleValues.Thin, b.LeftBorder.Style.Value);
                Assert.Equal(BorderStyleValues.Double, b.BottomBorder.Style.Value);
                PatternFill p = st.Fills.Elements<Fill>().ElementAt(2).PatternFill;
                Assert.Equal(PatternValues.Solid, p.PatternType.Value);
                Assert.Equal("FFFF0000", p.ForegroundColor.Rgb.Value);
                CellFormat xf = st.CellFormats.Elements<CellFormat>().ElementAt(1);
                // The new font, border and xf are second in their lists and the fill is third, so
                // the xf refers to fonts 1, fills 2 and borders 1, and cellXfs now counts 2.
                Assert.Equal(new uint[] { 1, 2, 1, 2 }, new uint[] { xf.FontId, xf.FillId, xf.BorderId, st.CellFormats.Count });
            }
            file = NewBook();    // fontsのないスタイル
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, true))
            {
                doc.WorkbookPart.WorkbookStylesPart.Stylesheet.Fonts.Remove();
            }
            using (ExcelStyle es = new ExcelStyle(file))
            {
                // With the fonts element removed, a fonts element is created and the new font is
                // the only one, at index 0.
                Assert.Equal(0, es.AddFontToStylePart(font));
            }
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                AssertValid(doc, "x:font[1]");
                Assert.Equal("メイリオ", doc.WorkbookPart.WorkbookStylesPart.Stylesheet.Fonts.Elements<Font>().Single().FontName.Val.Value);
            }
        }

        [Fact]
        public void ExcelChart_CreatesDrawingWithBarAndLineCharts()
        {
            string file = NewBook();
            ExcelChart.DrawingInfo[] info = new ExcelChart.DrawingInfo[2];
            ExcelChart.ChartInfo[] charts = new ExcelChart.ChartInfo[2];
            for (int i = 0; i < 2; i++)
            {
                // Two anchors of columns 1 to 6, covering rows 0 to 9 and 10 to 19, with drawing
                // ids 2 and 3 and relationship ids rId1 and rId2.
                info[i] = new ExcelChart.DrawingInfo { validdata = true, fromCol = "1", fromRow = (i * 10).ToString(), toCol = "6", toRow = (i * 10 + 9).ToString(), fromColOff = "0", fromRowOff = "0", toColOff = "0", toRowOff = "0", id = (i + 2).ToString(), name = "グラフ " + i, rid = "rId" + (i + 1) };
                charts[i] = new ExcelChart.ChartInfo { validdata = true, type = i == 0 ? OXMLDefinesExcel.ChartType.bar : OXMLDefinesExcel.ChartType.line, title = "題" + i, rowName = new[] { "A組" }, rowNameRef = new[] { "Sheet1!$A$2" }, colName = new[] { "国語", "数学" }, colNameRef = "Sheet1!$B$1:$C$1", value = new[,] { { "60", "75" } }, valueRef = new[] { "Sheet1!$B$2:$C$2" }, max = "80", min = "20", colorChanged = true, color = new[] { "FF0000" } };
            }
            using (ExcelChart ec = new ExcelChart(file))
            {
                // The blank drawings part is created and linked first; CreateDrawingsPart then
                // fills it with the anchors and charts.
                Assert.True(ec.CreateBlankDrawingsPart("Sheet1", "rId1"));
                Assert.True(ec.CreateDrawingsPart("Sheet1", info, charts));
            }
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                WorksheetPart ws = (WorksheetPart)doc.WorkbookPart.GetPartById("rId1");
                // The worksheet's drawing element must carry the relationship id of its drawings
                // part.
                Assert.Equal(ws.GetIdOfPart(ws.DrawingsPart), ws.Worksheet.GetFirstChild<Drawing>().Id);
                // Only the drawings part and its chart parts are validated here, each on its own.
                Assert.Empty(new OpenXmlPart[] { ws.DrawingsPart }.Concat(ws.DrawingsPart.ChartParts).SelectMany(p => new OpenXmlValidator().Validate(p)).Select(e => e.Path.PartUri + " " + e.Description));
                string[] ids = ws.DrawingsPart.WorksheetDrawing.Descendants<C.ChartReference>().Select(c => c.Id.Value).ToArray();
                Assert.Equal(new[] { "rId1", "rId2" }, ids);
                C.ChartSpace bar = ((ChartPart)ws.DrawingsPart.GetPartById("rId1")).ChartSpace;
                C.ChartSpace line = ((ChartPart)ws.DrawingsPart.GetPartById("rId2")).ChartSpace;
                Assert.Equal("題0", bar.Descendants<C.Title>().Single().InnerText);
                // The c:v values hold the series name, the two category names and the two values,
                // so this string covers the whole cache of the single series.
                Assert.Equal("A組 国語 数学 60 75", string.Join(" ", bar.Descendants<C.BarChartSeries>().Single().Descendants<C.NumericValue>().Select(v => v.Text)));
                Assert.Equal("A組 国語 数学 60 75", string.Join(" ", line.Descendants<C.LineChartSeries>().Single().Descendants<C.NumericValue>().Select(v => v.Text)));
                // The max and min strings become the value axis scaling of 80 and 20.
                Assert.Equal(new double[] { 80, 20 }, new double[] { line.Descendants<C.MaxAxisValue>().Single().Val, line.Descendants<C.MinAxisValue>().Single().Val });
            }
        }

        [Fact]
        public void ExcelFormula_CountSumAverage()
        {
            // Only "1", "2" and "3" are numbers; the empty string, null and "x" are skipped,
            // giving count 3, sum 6 and average 2.
            string[] data = { "1", "", "2", null, "3", "x" };
            Assert.Equal(3, ExcelFormula.CountF(data));
            Assert.Equal(6, ExcelFormula.SumF(data));
            Assert.Equal(2.0, ExcelFormula.AverageF(data));
        }

        // 手計算: 対(type 1) 差 2,3,4 → t = 3/(1/√3) = 3√3, 自由度2 → p = 1 - t/√(2+t²)
        //         等分散(type 2) 平均 2,5 → t = 3/√(2/3), 自由度4 → p = 1 - t/√(4+t²)·(1 + 2/(4+t²))
        [Theory]
        [InlineData(new[] { "5", "7", "9" }, new[] { "3", "4", "5" }, 1)]
        [InlineData(new[] { "1", "2", "3" }, new[] { "4", "5", "6" }, 2)]
        // 空・数値でない値は飛ばす
        [InlineData(new[] { "5", "7", "x", "9" }, new[] { "3", "4", "1", "5" }, 1)]
        [InlineData(new[] { "1", "", "2", "x", "3" }, new[] { "4", "5", null, "6" }, 2)]
        public void ExcelFormula_TTest(string[] data1, string[] data2, int type)
        {
            // The rows that skip values leave the same numbers: for type 1, the pair "x" and "1"
            // is dropped and the differences are still 2, 3 and 4; for type 2, the data is still
            // 1, 2, 3 and 4, 5, 6.
            double t = type == 1 ? 3 * Math.Sqrt(3) : 3 / Math.Sqrt(2.0 / 3);
            double p = type == 1 ? 1 - t / Math.Sqrt(2 + t * t) : 1 - t / Math.Sqrt(4 + t * t) * (1 + 2 / (4 + t * t));
            // Tails 2 asks for the two-tailed p, which the formulas above give; the result must
            // match to 10 decimal places.
            Assert.Equal(p, ExcelFormula.TTest(data1, data2, 2, type), 10);
        }
    }
}
