/*
 * Adds drawings and charts to an existing xlsx workbook by editing its parts as raw XML through
 * System.Xml, using the Open XML SDK to open the package and to find or create parts. Each public
 * method opens the file named by the base class and looks the sheet up by name in the workbook
 * XML. It then follows the sheet's r:id to the worksheet part and works from there.
 * CreateBlankDrawingsPart must run first, because it links an empty drawings part to the sheet.
 * CreateDrawingsPart then fills that part with one anchored frame per DrawingInfo and builds a
 * chart part for each through CreateChart from the matching ChartInfo. CreateBlankChartPartTest
 * does both steps in one pass with fixed sample data.
 */
using System;
using System.Linq;
using System.Xml;
using DocumentFormat.OpenXml.Packaging;

namespace OXMLControl.Excel
{
    /// <summary>
    /// Each method opens and disposes its own SpreadsheetDocument, so the package is reopened on
    /// every call and nothing is kept between calls except the file name held by the base class.
    /// </summary>
    public class ExcelChart : ExcelControl
    {
        /// <summary>
        /// Position and identity of one chart frame. Every coordinate is a string copied unchanged
        /// into the from and to elements of a twoCellAnchor, so it must already be valid text for
        /// those elements. rid is written as the frame's chart r:id and is also used as the ID of
        /// the new chart part. When validdata is false, CreateDrawingsPart skips the entry and
        /// creates no chart for it.
        /// </summary>
        public struct DrawingInfo
        {
            /// <summary>
            /// オブジェクトが有効かどうか
            /// </summary>
            public bool validdata;
            /// <summary>
            /// 起点となる左上セルのカラム
            /// </summary>
            public string fromCol;
            /// <summary>
            /// 起点となる左上セルの行
            /// </summary>
            public string fromRow;
            /// <summary>
            /// 起点となる左上セルのオフセットX
            /// </summary>
            public string fromColOff;
            /// <summary>
            /// 起点となる左上セルのオフセットY
            /// </summary>
            public string fromRowOff;
            /// <summary>
            /// 終点となる右下セルのカラム
            /// </summary>
            public string toCol;
            /// <summary>
            /// 終点となる右下セルの行
            /// </summary>
            public string toRow;
            /// <summary>
            /// 終点となる右下セルのオフセットX
            /// </summary>
            public string toColOff;
            /// <summary>
            /// 終点となる右下セルのオフセットY
            /// </summary>
            public string toRowOff;
            /// <summary>
            /// 独自に定義するGraphicFrameのID
            /// </summary>
            public string id;
            /// <summary>
            /// 独自に定義するGraphicFrameの名前
            /// </summary>
            public string name;
            /// <summary>
            /// ChartのID
            /// </summary>
            public string rid;
        }

        /// <summary>
        /// Data for one chart, read by CreateChart. Series are indexed by i over rowName, and
        /// rowNameRef, valueRef, color and the first dimension of value are read with the same i.
        /// Categories are indexed by j over colName, and value[i, j] holds the text for series i
        /// and category j. For example, two series over three categories need value sized [2, 3].
        /// type must equal ChartType.bar or ChartType.line, or no chart XML is written.
        /// </summary>
        public struct ChartInfo
        {
            /// <summary>
            /// Informationが有効かどうか
            /// </summary>
            public bool validdata;
            /// <summary>
            /// グラフのタイプ
            /// </summary>
            public int type;
            /// <summary>
            /// グラフのタイトル
            /// </summary>
            public string title;
            /// <summary>
            /// グラフの行名
            /// </summary>
            public string[] rowName;
            /// <summary>
            /// グラフの行名の参照
            /// </summary>
            public string[] rowNameRef;
            /// <summary>
            /// グラフの列名
            /// </summary>
            public string[] colName;
            /// <summary>
            /// グラフの列名の参照
            /// </summary>
            public string colNameRef;
            /// <summary>
            /// グラフのデータの値
            /// </summary>
            public string[,] value;
            /// <summary>
            /// グラフのデータの値の参照
            /// </summary>
            public string[] valueRef;
            /// <summary>
            /// グラフの最大値
            /// </summary>
            public string max;
            /// <summary>
            /// グラフの最小値
            /// </summary>
            public string min;
            /// <summary>
            /// データラベルが見えるかどうか
            /// </summary>
            public bool labelViewed;
            /// <summary>
            /// データの色が変更されたかどうか
            /// </summary>
            public bool colorChanged;
            /// <summary>
            /// データの色
            /// </summary>
            public string[] color;
        }

        /// <summary>
        /// Only forwards the file name to the base class; no file is opened until a method is
        /// called.
        /// </summary>
        public ExcelChart(string _fileName)
            : base(_fileName)
        {
        }

        /// <summary>
        /// Scans every sheet element of the workbook XML, with d bound to the workbook's root
        /// namespace. It returns the first sheet whose name attribute equals sheetName exactly (an
        /// ordinal, case-sensitive comparison), or null when none matches. Callers then read that
        /// element's r:id to reach the worksheet part.
        /// </summary>
        private static XmlNode FindSheetNode(XmlDocument workbookXml, XmlNamespaceManager nsm, string sheetName)
        {
            foreach (XmlNode sheet in workbookXml.SelectNodes("//d:sheet", nsm))
            {
                XmlAttribute nameAttr = sheet.Attributes["name"];
                // Sheets without a name attribute are passed over instead of causing a null
                // dereference.
                if (nameAttr != null && nameAttr.Value == sheetName)
                {
                    return sheet;
                }
            }
            return null;
        }

        /// <summary>
        /// Links a new, empty drawings part to the named sheet. It appends a drawing element whose
        /// r:id is rid to the worksheet root and writes the worksheet back. It then adds the
        /// DrawingsPart under that same relationship ID so the element resolves to it, and fills
        /// the part from the blankDrawing template. Returns false when the sheet, its r:id, its
        /// part or its worksheet root cannot be found, and throws when the sheet already has a
        /// drawings part.
        /// </summary>
        public bool CreateBlankDrawingsPart(string sheetName, string rid)
        {
            // Opened for editing; disposing the document at the end of the block writes the
            // changed parts back to the file.
            using (SpreadsheetDocument dataSpreadheet = SpreadsheetDocument.Open(this.myFileName, true))
            {
                WorkbookPart workbookPart = dataSpreadheet.WorkbookPart;
                XmlDocument workbookXml = new XmlDocument();
                workbookXml.Load(workbookPart.GetStream());

                XmlNamespaceManager nsm = new XmlNamespaceManager(workbookXml.NameTable);
                // d is bound to whatever namespace the workbook root uses, so the sheet lookup
                // works without a fixed URI; the other prefixes serve the worksheet query below.
                nsm.AddNamespace("d", workbookXml.DocumentElement.NamespaceURI);
                nsm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);
                nsm.AddNamespace("r", OXMLDefinesExcel.NameSpace.relationships);
                nsm.AddNamespace("xdr", OXMLDefinesExcel.NameSpace.drawing);
                nsm.AddNamespace("c", OXMLDefinesExcel.NameSpace.chart);

                XmlNode refNode = FindSheetNode(workbookXml, nsm, sheetName);
                if (refNode == null)
                {
                    return false;
                }
                XmlAttribute attr = refNode.Attributes["r:id"];
                if (attr == null)
                {
                    return false;
                }

                // The sheet's r:id is a relationship owned by the workbook part, so GetPartById on
                // the workbook part resolves it to the worksheet.
                WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(attr.Value);
                if (worksheetPart == null)
                {
                    return false;
                }

                XmlDocument worksheetXml = new XmlDocument();
                worksheetXml.Load(worksheetPart.GetStream());
                // The worksheet root is where the drawing element will go; with w bound to the
                // worksheet namespace, a root in any other namespace makes the method return false
                // here.
                XmlNode reference = worksheetXml.SelectSingleNode("//w:worksheet", nsm);
                if (reference == null)
                {
                    return false;
                }

                // Checked before anything is saved, so a sheet that already has drawings is left
                // untouched when the exception is thrown.
                if (worksheetPart.DrawingsPart != null)
                {
                    throw new Exception("Drawings Part already exists on this sheet");
                }
                // Created in the worksheet namespace to match the root's own elements; its r:id
                // attribute is placed in the relationships namespace and carries rid.
                XmlNode newNode = worksheetXml.CreateElement("drawing", OXMLDefinesExcel.NameSpace.worksheet);
                newNode.Attributes.Append(worksheetXml.CreateAttribute("r:id", OXMLDefinesExcel.NameSpace.relationships));
                newNode.Attributes["r:id"].Value = rid;
                // Appended as the last child of the worksheet root.
                reference.AppendChild(newNode);
                
                // FileMode.Create truncates the part stream, so the saved XML replaces the old
                // content instead of overwriting only its beginning.
                System.IO.Stream stream = worksheetPart.GetStream(System.IO.FileMode.Create);
                worksheetXml.Save(stream);

                DrawingsPart drawingsPart = worksheetPart.DrawingsPart;
                if (drawingsPart != null)
                {
                    //Exist
                    return false;
                }
                // Using rid as the relationship ID makes the drawing element written above point
                // at this new part.
                drawingsPart = worksheetPart.AddNewPart<DrawingsPart>(rid);
                XmlDocument drawingsXml = new XmlDocument();
                // The blank drawing template comes from the project's resources and is written
                // unchanged.
                drawingsXml.LoadXml(Resource.blankDrawing);
                stream = drawingsPart.GetStream(System.IO.FileMode.Create);
                drawingsXml.Save(stream);
            }

            return true;
        }

        /// <summary>
        /// Fills the sheet's existing drawings part with one twoCellAnchor per valid DrawingInfo
        /// and creates a chart part for each. info and chartInfo are parallel arrays, so entry i of
        /// chartInfo is used for entry i of info. Returns false when the sheet, the worksheet, the
        /// drawings part added by CreateBlankDrawingsPart, or the wsDr root is missing. Otherwise
        /// it returns true after saving the drawing XML.
        /// </summary>
        public bool CreateDrawingsPart(string sheetName, DrawingInfo[] info, ChartInfo[] chartInfo)
        {
            using (SpreadsheetDocument dataSpreadheet = SpreadsheetDocument.Open(this.myFileName, true))
            {
                WorkbookPart workbookPart = dataSpreadheet.WorkbookPart;
                XmlDocument workbookXml = new XmlDocument();
                workbookXml.Load(workbookPart.GetStream());

                XmlNamespaceManager nsm = new XmlNamespaceManager(workbookXml.NameTable);
                nsm.AddNamespace("d", workbookXml.DocumentElement.NamespaceURI);
                nsm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);
                nsm.AddNamespace("r", OXMLDefinesExcel.NameSpace.relationships);
                nsm.AddNamespace("xdr", OXMLDefinesExcel.NameSpace.drawing);
                nsm.AddNamespace("a", OXMLDefinesExcel.NameSpace.drawing2);
                nsm.AddNamespace("c", OXMLDefinesExcel.NameSpace.chart);

                XmlNode refNode = FindSheetNode(workbookXml, nsm, sheetName);
                if (refNode == null)
                {
                    return false;
                }
                XmlAttribute attr = refNode.Attributes["r:id"];
                if (attr == null)
                {
                    return false;
                }

                // Same lookup as in CreateBlankDrawingsPart: the sheet's r:id resolves from the
                // workbook part to its worksheet.
                WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(attr.Value);
                if (worksheetPart == null)
                {
                    return false;
                }

                XmlDocument worksheetXml = new XmlDocument();
                worksheetXml.Load(worksheetPart.GetStream());
                // The worksheet XML is loaded only to confirm the worksheet root exists; it is not
                // changed here.
                if (worksheetXml.SelectSingleNode("//w:worksheet", nsm) == null)
                {
                    return false;
                }

                // Without a drawings part there is nothing to fill, so CreateBlankDrawingsPart
                // must have run for this sheet first.
                DrawingsPart drawingsPart = worksheetPart.DrawingsPart;
                if (drawingsPart == null)
                {
                    return false;
                }

                XmlDocument drawingsXml = new XmlDocument();
                drawingsXml.Load(drawingsPart.GetStream());

                // wsDr is the root of the drawing XML, and every new anchor is appended to it.
                XmlNode dn = drawingsXml.SelectSingleNode("//xdr:wsDr", nsm);
                if (dn == null)
                {
                    return false;
                }

                // The loop runs over info and reads chartInfo[i] for each valid entry, so
                // chartInfo needs at least as many entries as info.
                for(int i=0; i<info.Length; ++i)
                {
                    // A skipped entry gets neither an anchor nor a chart part, while i still
                    // advances for both arrays.
                    if (!info[i].validdata)//非対応のグラフだったら作らない
                    {
                        continue;
                    }
                    // The anchor's children are appended in the order from, to, graphicFrame,
                    // clientData; reordering these blocks changes the element order in the saved
                    // XML.
                    XmlNode twoCellAnchorNode = drawingsXml.CreateElement("twoCellAnchor", OXMLDefinesExcel.NameSpace.drawing);
                    dn.AppendChild(twoCellAnchorNode);

                    XmlNode fromNode = drawingsXml.CreateElement("from", OXMLDefinesExcel.NameSpace.drawing);
                    twoCellAnchorNode.AppendChild(fromNode);

                    // Inside both from and to, the children go col, colOff, row, rowOff, each
                    // taking its text directly from the DrawingInfo strings.
                    XmlNode fromColNode = drawingsXml.CreateElement("col", OXMLDefinesExcel.NameSpace.drawing);
                    fromColNode.InnerText = info[i].fromCol;
                    fromNode.AppendChild(fromColNode);

                    XmlNode fromColOffNode = drawingsXml.CreateElement("colOff", OXMLDefinesExcel.NameSpace.drawing);
                    fromColOffNode.InnerText = info[i].fromColOff;
                    fromNode.AppendChild(fromColOffNode);

                    XmlNode fromRowNode = drawingsXml.CreateElement("row", OXMLDefinesExcel.NameSpace.drawing);
                    fromRowNode.InnerText = info[i].fromRow;
                    fromNode.AppendChild(fromRowNode);

                    XmlNode fromRowOffNode = drawingsXml.CreateElement("rowOff", OXMLDefinesExcel.NameSpace.drawing);
                    fromRowOffNode.InnerText = info[i].fromRowOff;
                    fromNode.AppendChild(fromRowOffNode);

                    XmlNode toNode = drawingsXml.CreateElement("to", OXMLDefinesExcel.NameSpace.drawing);
                    twoCellAnchorNode.AppendChild(toNode);

                    XmlNode toColNode = drawingsXml.CreateElement("col", OXMLDefinesExcel.NameSpace.drawing);
                    toColNode.InnerText = info[i].toCol;
                    toNode.AppendChild(toColNode);

                    XmlNode toColOffNode = drawingsXml.CreateElement("colOff", OXMLDefinesExcel.NameSpace.drawing);
                    toColOffNode.InnerText = info[i].toColOff;
                    toNode.AppendChild(toColOffNode);

                    XmlNode toRowNode = drawingsXml.CreateElement("row", OXMLDefinesExcel.NameSpace.drawing);
                    toRowNode.InnerText = info[i].toRow;
                    toNode.AppendChild(toRowNode);

                    XmlNode toRowOffNode = drawingsXml.CreateElement("rowOff", OXMLDefinesExcel.NameSpace.drawing);
                    toRowOffNode.InnerText = info[i].toRowOff;
                    toNode.AppendChild(toRowOffNode);

                    // The frame holds nvGraphicFramePr, xfrm and graphic in that order, each
                    // appended as it is built; macro is written as an empty attribute.
                    XmlNode graphicFrameNode = drawingsXml.CreateElement("graphicFrame", OXMLDefinesExcel.NameSpace.drawing);
                    graphicFrameNode.Attributes.Append(drawingsXml.CreateAttribute("macro"));
                    graphicFrameNode.Attributes["macro"].Value = "";
                    twoCellAnchorNode.AppendChild(graphicFrameNode);

                    XmlNode nvGraphicFramePrNode = drawingsXml.CreateElement("nvGraphicFramePr", OXMLDefinesExcel.NameSpace.drawing);
                    graphicFrameNode.AppendChild(nvGraphicFramePrNode);

                    // id and name from the DrawingInfo become attributes of cNvPr.
                    XmlNode cNvPrNode = drawingsXml.CreateElement("cNvPr", OXMLDefinesExcel.NameSpace.drawing);
                    cNvPrNode.Attributes.Append(drawingsXml.CreateAttribute("id"));
                    cNvPrNode.Attributes["id"].Value = info[i].id;
                    cNvPrNode.Attributes.Append(drawingsXml.CreateAttribute("name"));
                    cNvPrNode.Attributes["name"].Value = info[i].name;
                    nvGraphicFramePrNode.AppendChild(cNvPrNode);

                    XmlNode cNvGraphicFramePrNode = drawingsXml.CreateElement("cNvGraphicFramePr", OXMLDefinesExcel.NameSpace.drawing);
                    nvGraphicFramePrNode.AppendChild(cNvGraphicFramePrNode);

                    // The frame's transform is written with zero offset and zero extent, so the
                    // from and to cells are the only placement data written here.
                    XmlNode xfrmNode = drawingsXml.CreateElement("xfrm", OXMLDefinesExcel.NameSpace.drawing);
                    graphicFrameNode.AppendChild(xfrmNode);

                    XmlNode offNode = drawingsXml.CreateElement("off", OXMLDefinesExcel.NameSpace.drawing2);
                    offNode.Attributes.Append(drawingsXml.CreateAttribute("x"));
                    offNode.Attributes["x"].Value = "0";
                    offNode.Attributes.Append(drawingsXml.CreateAttribute("y"));
                    offNode.Attributes["y"].Value = "0";
                    xfrmNode.AppendChild(offNode);

                    XmlNode extNode = drawingsXml.CreateElement("ext", OXMLDefinesExcel.NameSpace.drawing2);
                    extNode.Attributes.Append(drawingsXml.CreateAttribute("cx"));
                    extNode.Attributes["cx"].Value = "0";
                    extNode.Attributes.Append(drawingsXml.CreateAttribute("cy"));
                    extNode.Attributes["cy"].Value = "0";
                    xfrmNode.AppendChild(extNode);

                    XmlNode graphicNode = drawingsXml.CreateElement("graphic", OXMLDefinesExcel.NameSpace.drawing2);
                    graphicFrameNode.AppendChild(graphicNode);

                    // The uri names the chart namespace, so the graphicData content is a chart
                    // reference.
                    XmlNode graphicDataNode = drawingsXml.CreateElement("graphicData", OXMLDefinesExcel.NameSpace.drawing2);
                    graphicDataNode.Attributes.Append(drawingsXml.CreateAttribute("uri"));
                    graphicDataNode.Attributes["uri"].Value = "http://schemas.openxmlformats.org/drawingml/2006/chart";
                    graphicNode.AppendChild(graphicDataNode);

                    // Declares the c and r prefixes on the chart element itself and sets r:id to
                    // rid, which must match the ID the chart part is given below.
                    XmlNode chartNode = drawingsXml.CreateElement("chart", OXMLDefinesExcel.NameSpace.chart);
                    chartNode.Attributes.Append(drawingsXml.CreateAttribute("xmlns:c"));
                    chartNode.Attributes["xmlns:c"].Value = "http://schemas.openxmlformats.org/drawingml/2006/chart";
                    chartNode.Attributes.Append(drawingsXml.CreateAttribute("xmlns:r"));
                    chartNode.Attributes["xmlns:r"].Value = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
                    chartNode.Attributes.Append(drawingsXml.CreateAttribute("r:id", OXMLDefinesExcel.NameSpace.relationships));
                    chartNode.Attributes["r:id"].Value = info[i].rid;
                    graphicDataNode.AppendChild(chartNode);

                    // clientData closes the anchor after the frame.
                    XmlNode clientDataNode = drawingsXml.CreateElement("clientData", OXMLDefinesExcel.NameSpace.drawing);
                    twoCellAnchorNode.AppendChild(clientDataNode);

                    //続けてグラフのPart
                    DocumentFormat.OpenXml.Packaging.ChartPart chartPart = drawingsPart.AddNewPart<ChartPart>(info[i].rid);
                    // chartPart was added under info[i].rid, the same ID written into the chart
                    // element's r:id, so the frame resolves to it; CreateChart then fills it from
                    // chartInfo[i].
                    this.CreateChart(chartPart, chartInfo[i]);
                }

                // The drawing XML is written once after the loop, replacing the part's content
                // with the template plus all new anchors.
                System.IO.Stream stream = drawingsPart.GetStream(System.IO.FileMode.Create);
                drawingsXml.Save(stream);
            }

            return true;
        }

        /// <summary>
        /// Builds the chart XML for one chart part from a template chosen by info.type and writes
        /// it to chartPart. It sets the title and adds one ser element per non-empty series,
        /// containing the series name reference, optional colours and data labels, the shared
        /// categories and that series' values. For line charts it also sets the value axis bounds.
        /// Returns false and writes nothing when the type is neither bar nor line, or the template
        /// lacks the matching chart element.
        /// </summary>
        private bool CreateChart(ChartPart chartPart, ChartInfo info)
        {
            XmlDocument chartXml = new XmlDocument();
            if (info.type == OXMLDefinesExcel.ChartType.bar)
            {
                chartXml.LoadXml(Resource.blankBarChart);
            }
            else if (info.type == OXMLDefinesExcel.ChartType.line)
            {
                chartXml.LoadXml(Resource.blankLineChart);
            }
            else
            {
                //縦棒グラフ・折れ線グラフ以外のグラフは未対応
                return false;
            }

            // d binds to the template's root namespace; c and a are the prefixes used by the chart
            // queries below.
            XmlNamespaceManager nsm = new XmlNamespaceManager(chartXml.NameTable);
            nsm.AddNamespace("d", chartXml.DocumentElement.NamespaceURI);
            nsm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);
            nsm.AddNamespace("r", OXMLDefinesExcel.NameSpace.relationships);
            nsm.AddNamespace("xdr", OXMLDefinesExcel.NameSpace.drawing);
            nsm.AddNamespace("a", OXMLDefinesExcel.NameSpace.drawing2);
            nsm.AddNamespace("c", OXMLDefinesExcel.NameSpace.chart);

            // The title text is replaced only if the template has a rich-text run at this path;
            // otherwise the template's title is left as it is.
            XmlNode chartTitle = chartXml.SelectSingleNode("//c:chart/c:title/c:tx/c:rich/a:p/a:r/a:t", nsm);
            if (chartTitle != null)
            {
                chartTitle.InnerText = info.title;
            }

            // The same type test picks the element that the series are added to: barChart or
            // lineChart inside the template.
            XmlNode chartNode = null;
            if (info.type == OXMLDefinesExcel.ChartType.bar)
            {
                chartNode = chartXml.SelectSingleNode("//c:barChart", nsm);
            }
            else if (info.type == OXMLDefinesExcel.ChartType.line)
            {
                chartNode = chartXml.SelectSingleNode("//c:lineChart", nsm);
            }
            if (chartNode == null)
            {
                return false;
            }

            // rowName drives the series count. rowNameRef, valueRef and the first dimension of
            // value must be at least as long, and so must color when colours or labels read it.
            for (int i = 0; i < info.rowName.Length; ++i)
            {
                // A series whose name and reference are both empty is skipped, but i still
                // supplies idx and order, so skipping the second of three series gives idx values
                // 0 and 2.
                if (info.rowName[i] == "" && info.rowNameRef[i] == "")
                {
                    continue;
                }
                //InnerTextはCreateElementの時にしか指定できないから順不同であることを前提とした要素の追加を行う
                //順番通りに並んでいそうな部分にはコメントを書く

                XmlNode ser = chartXml.CreateElement("ser", OXMLDefinesExcel.NameSpace.chart);
                // 系列はテンプレートの marker・axId より前に置く（スキーマの順序）
                chartNode.InsertBefore(ser, chartNode.SelectSingleNode("c:marker|c:axId", nsm));

                // ser was inserted before the first marker or axId child of the chart element;
                // when neither exists, InsertBefore with a null reference appends at the end. Each
                // new series lands after the earlier ones, so series stay in ascending i order.
                // idx and order both take i as text.
                XmlNode idx = chartXml.CreateElement("idx", OXMLDefinesExcel.NameSpace.chart);
                idx.Attributes.Append(chartXml.CreateAttribute("val"));
                idx.Attributes["val"].Value = i.ToString();
                ser.AppendChild(idx);

                //順番通り
                XmlNode order = chartXml.CreateElement("order", OXMLDefinesExcel.NameSpace.chart);
                order.Attributes.Append(chartXml.CreateAttribute("val"));
                order.Attributes["val"].Value = i.ToString();
                ser.AppendChild(order);

                // tx holds the series name as a cell reference plus a one-point string cache: f
                // gets rowNameRef[i] and the cache holds rowName[i] as point 0, hence ptCount 1.
                XmlNode tx = chartXml.CreateElement("tx", OXMLDefinesExcel.NameSpace.chart);
                ser.AppendChild(tx);

                //順番通り
                XmlNode strRef = chartXml.CreateElement("strRef", OXMLDefinesExcel.NameSpace.chart);
                tx.AppendChild(strRef);

                //順番通り
                XmlNode f = chartXml.CreateElement("f", OXMLDefinesExcel.NameSpace.chart);
                f.InnerText = info.rowNameRef[i];
                strRef.AppendChild(f);

                //順番通り
                XmlNode strCache = chartXml.CreateElement("strCache", OXMLDefinesExcel.NameSpace.chart);
                strRef.AppendChild(strCache);

                //順番通り
                XmlNode ptCount = chartXml.CreateElement("ptCount", OXMLDefinesExcel.NameSpace.chart);
                ptCount.Attributes.Append(chartXml.CreateAttribute("val"));
                ptCount.Attributes["val"].Value = "1";
                strCache.AppendChild(ptCount);

                //順番通り
                XmlNode pt = chartXml.CreateElement("pt", OXMLDefinesExcel.NameSpace.chart);
                pt.Attributes.Append(chartXml.CreateAttribute("idx"));
                pt.Attributes["idx"].Value = "0";
                strCache.AppendChild(pt);

                //順番通り
                XmlNode v = chartXml.CreateElement("v", OXMLDefinesExcel.NameSpace.chart);
                v.InnerText = info.rowName[i];
                pt.AppendChild(v);

                //順番通り
                if ( info.colorChanged )
                {
                    // With colorChanged set, color[i] is written three times: as the series line
                    // colour, then as the marker fill and the marker outline colour.
                    XmlNode spPr = chartXml.CreateElement("spPr", OXMLDefinesExcel.NameSpace.chart);
                    ser.AppendChild(spPr);

                    XmlNode ln = chartXml.CreateElement("ln", OXMLDefinesExcel.NameSpace.drawing2);
                    spPr.AppendChild(ln);
                    XmlNode solidFill = chartXml.CreateElement("solidFill", OXMLDefinesExcel.NameSpace.drawing2);
                    ln.AppendChild(solidFill);
                    XmlNode srgbClr1 = chartXml.CreateElement("srgbClr", OXMLDefinesExcel.NameSpace.drawing2);
                    srgbClr1.Attributes.Append(chartXml.CreateAttribute("val"));
                    srgbClr1.Attributes["val"].Value = info.color[i];
                    solidFill.AppendChild(srgbClr1);

                    XmlNode marker = chartXml.CreateElement("marker", OXMLDefinesExcel.NameSpace.chart);
                    // marker を持てるのは折れ線グラフの系列のみ
                    if (info.type == OXMLDefinesExcel.ChartType.line)
                    {
                        ser.AppendChild(marker);
                    }

                    XmlNode spPr1 = chartXml.CreateElement("spPr", OXMLDefinesExcel.NameSpace.chart);
                    marker.AppendChild(spPr1);
                    XmlNode solidFill1 = chartXml.CreateElement("solidFill", OXMLDefinesExcel.NameSpace.drawing2);
                    spPr1.AppendChild(solidFill1);
                    XmlNode srgbClr2 = chartXml.CreateElement("srgbClr", OXMLDefinesExcel.NameSpace.drawing2);
                    srgbClr2.Attributes.Append(chartXml.CreateAttribute("val"));
                    srgbClr2.Attributes["val"].Value = info.color[i];
                    solidFill1.AppendChild(srgbClr2);
                    XmlNode ln1 = chartXml.CreateElement("ln", OXMLDefinesExcel.NameSpace.drawing2);
                    spPr1.AppendChild(ln1);
                    XmlNode solidFill2 = chartXml.CreateElement("solidFill", OXMLDefinesExcel.NameSpace.drawing2);
                    ln1.AppendChild(solidFill2);
                    XmlNode srgbClr3 = chartXml.CreateElement("srgbClr", OXMLDefinesExcel.NameSpace.drawing2);
                    srgbClr3.Attributes.Append(chartXml.CreateAttribute("val"));
                    srgbClr3.Attributes["val"].Value = info.color[i];
                    solidFill2.AppendChild(srgbClr3);
                }

                // labelViewed adds a dLbls block that shows values. When color is not null, the
                // label text is tinted with color[i] through a txPr paragraph whose endParaRPr
                // lang is ja-JP.
                if (info.labelViewed)
                {
                    XmlNode dLbls = chartXml.CreateElement("dLbls", OXMLDefinesExcel.NameSpace.chart);
                    ser.AppendChild(dLbls);

                    // This test looks only at color, not colorChanged, so a supplied colour array
                    // tints the labels even when series colours are left as in the template.
                    if (info.color != null)
                    {
                        XmlNode txPr = chartXml.CreateElement("txPr", OXMLDefinesExcel.NameSpace.chart);
                        dLbls.AppendChild(txPr);
                        XmlNode bodyPr = chartXml.CreateElement("bodyPr", OXMLDefinesExcel.NameSpace.drawing2);
                        txPr.AppendChild(bodyPr);
                        XmlNode lstStyle = chartXml.CreateElement("lstStyle", OXMLDefinesExcel.NameSpace.drawing2);
                        txPr.AppendChild(lstStyle);
                        XmlNode p = chartXml.CreateElement("p", OXMLDefinesExcel.NameSpace.drawing2);
                        txPr.AppendChild(p);
                        XmlNode pPr = chartXml.CreateElement("pPr", OXMLDefinesExcel.NameSpace.drawing2);
                        p.AppendChild(pPr);
                        XmlNode defRPr = chartXml.CreateElement("defRPr", OXMLDefinesExcel.NameSpace.drawing2);
                        defRPr.Attributes.Append(chartXml.CreateAttribute("baseline"));
                        defRPr.Attributes["baseline"].Value = "0";
                        pPr.AppendChild(defRPr);
                        XmlNode solidFill = chartXml.CreateElement("solidFill", OXMLDefinesExcel.NameSpace.drawing2);
                        defRPr.AppendChild(solidFill);
                        XmlNode srgbClr = chartXml.CreateElement("srgbClr", OXMLDefinesExcel.NameSpace.drawing2);
                        srgbClr.Attributes.Append(chartXml.CreateAttribute("val"));
                        srgbClr.Attributes["val"].Value = info.color[i];
                        solidFill.AppendChild(srgbClr);
                        XmlNode endParaRPr = chartXml.CreateElement("endParaRPr", OXMLDefinesExcel.NameSpace.drawing2);
                        endParaRPr.Attributes.Append(chartXml.CreateAttribute("lang"));
                        endParaRPr.Attributes["lang"].Value = "ja-JP";
                        p.AppendChild(endParaRPr);
                    }
                    // showVal follows the optional txPr inside dLbls; val 1 turns value display
                    // on.
                    XmlNode showVal = chartXml.CreateElement("showVal", OXMLDefinesExcel.NameSpace.chart);
                    showVal.Attributes.Append(chartXml.CreateAttribute("val"));
                    showVal.Attributes["val"].Value = "1";
                    dLbls.AppendChild(showVal);
                }

                //順番通り
                XmlNode cat = chartXml.CreateElement("cat", OXMLDefinesExcel.NameSpace.chart);
                ser.AppendChild(cat);

                //順番通り
                XmlNode strRef2 = chartXml.CreateElement("strRef", OXMLDefinesExcel.NameSpace.chart);
                cat.AppendChild(strRef2);

                //順番通り
                XmlNode f2 = chartXml.CreateElement("f", OXMLDefinesExcel.NameSpace.chart);
                f2.InnerText = info.colNameRef;
                strRef2.AppendChild(f2);

                //順番通り
                XmlNode strCache2 = chartXml.CreateElement("strCache", OXMLDefinesExcel.NameSpace.chart);
                strRef2.AppendChild(strCache2);

                //順番通り
                XmlNode ptCount2 = chartXml.CreateElement("ptCount", OXMLDefinesExcel.NameSpace.chart);
                ptCount2.Attributes.Append(chartXml.CreateAttribute("val"));
                ptCount2.Attributes["val"].Value = info.colName.Length.ToString();
                strCache2.AppendChild(ptCount2);

                //順番通り
                for (int j = 0; j < info.colName.Length; ++j)
                {
                    XmlNode pt2 = chartXml.CreateElement("pt", OXMLDefinesExcel.NameSpace.chart);
                    pt2.Attributes.Append(chartXml.CreateAttribute("idx"));
                    pt2.Attributes["idx"].Value = j.ToString();
                    strCache2.AppendChild(pt2);

                    XmlNode v2 = chartXml.CreateElement("v", OXMLDefinesExcel.NameSpace.chart);
                    v2.InnerText = info.colName[j];
                    pt2.AppendChild(v2);
                }

                //順番通り
                XmlNode val = chartXml.CreateElement("val", OXMLDefinesExcel.NameSpace.chart);
                ser.AppendChild(val);

                //順番通り
                XmlNode numRef = chartXml.CreateElement("numRef", OXMLDefinesExcel.NameSpace.chart);
                val.AppendChild(numRef);

                //順番通り
                XmlNode f3 = chartXml.CreateElement("f", OXMLDefinesExcel.NameSpace.chart);
                f3.InnerText = info.valueRef[i];
                numRef.AppendChild(f3);

                //順番通り
                XmlNode numCache = chartXml.CreateElement("numCache", OXMLDefinesExcel.NameSpace.chart);
                numRef.AppendChild(numCache);

                //順番通り
                XmlNode formatCode = chartXml.CreateElement("formatCode", OXMLDefinesExcel.NameSpace.chart);
                // Line charts get the Excel number format with two decimals and negatives in red
                // parentheses; bar charts get General.
                if (info.type == OXMLDefinesExcel.ChartType.line)
                {
                    formatCode.InnerText = "0.00_);[Red]\\(0.00\\)";
                }
                else
                {
                    formatCode.InnerText = "General";
                }
                numCache.AppendChild(formatCode);

                //順番通り
                XmlNode ptCount3 = chartXml.CreateElement("ptCount", OXMLDefinesExcel.NameSpace.chart);
                ptCount3.Attributes.Append(chartXml.CreateAttribute("val"));
                ptCount3.Attributes["val"].Value = info.colName.Length.ToString();
                numCache.AppendChild(ptCount3);

                //順番通り
                for (int j = 0; j < info.colName.Length; ++j)
                {
                    XmlNode pt3 = chartXml.CreateElement("pt", OXMLDefinesExcel.NameSpace.chart);
                    pt3.Attributes.Append(chartXml.CreateAttribute("idx"));
                    pt3.Attributes["idx"].Value = j.ToString();
                    numCache.AppendChild(pt3);

                    XmlNode v3 = chartXml.CreateElement("v", OXMLDefinesExcel.NameSpace.chart);
                    // A value that parses to NaN is replaced by an empty string, so that point is
                    // written with no number. value is an array, so the struct copy shares it with
                    // the caller and the caller's array changes too. Text that does not parse is
                    // written unchanged.
                    if (double.TryParse(info.value[i, j], out double data))
                    {
                        if (double.IsNaN(data))
                        {
                            info.value[i, j] = "";
                        }
                    }
                    v3.InnerText = info.value[i, j];
                    pt3.AppendChild(v3);
                }
            }

            // Axis bounds are set only for line charts, and only when the template's value axis
            // scaling has both max and min with val attributes; info.max and info.min are copied
            // as text.
            if (info.type == OXMLDefinesExcel.ChartType.line)
            {
                XmlNode max = chartXml.SelectSingleNode("//c:chart/c:plotArea/c:valAx/c:scaling/c:max", nsm);
                XmlNode min = chartXml.SelectSingleNode("//c:chart/c:plotArea/c:valAx/c:scaling/c:min", nsm);
                if (max != null && min != null)
                {
                    XmlAttribute attrMax = max.Attributes["val"];
                    XmlAttribute attrMin = min.Attributes["val"];
                    if (attrMax != null && attrMin != null)
                    {
                        max.Attributes["val"].Value = info.max;
                        min.Attributes["val"].Value = info.min;
                    }
                }
            }

            // FileMode.Create replaces any content already in the chart part.
            System.IO.Stream stream = chartPart.GetStream(System.IO.FileMode.Create);
            chartXml.Save(stream);
            return true;
        }

        /// <summary>
        /// Does the work of CreateBlankDrawingsPart and a one-chart CreateChart in a single pass
        /// with fixed sample data. It links a new drawings part to the sheet, fills it from the
        /// blank drawing template, and adds a bar chart part with one series over three categories
        /// and literal cell references. rid is used both for the drawings part under the worksheet
        /// and for the chart part under the drawings part. It returns false or throws in the same
        /// cases as CreateBlankDrawingsPart, and also returns false when the bar template has no
        /// barChart element.
        /// </summary>
        public bool CreateBlankChartPartTest(string sheetName, string rid)
        {
            using (SpreadsheetDocument dataSpreadheet = SpreadsheetDocument.Open(this.myFileName, true))
            {
                WorkbookPart workbookPart = dataSpreadheet.WorkbookPart;
                XmlDocument workbookXml = new XmlDocument();
                workbookXml.Load(workbookPart.GetStream());

                XmlNamespaceManager nsm = new XmlNamespaceManager(workbookXml.NameTable);
                nsm.AddNamespace("d", workbookXml.DocumentElement.NamespaceURI);
                nsm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);
                nsm.AddNamespace("r", OXMLDefinesExcel.NameSpace.relationships);
                nsm.AddNamespace("xdr", OXMLDefinesExcel.NameSpace.drawing);
                nsm.AddNamespace("c", OXMLDefinesExcel.NameSpace.chart);

                XmlNode refNode = FindSheetNode(workbookXml, nsm, sheetName);
                if (refNode == null)
                {
                    return false;
                }
                XmlAttribute attr = refNode.Attributes["r:id"];
                if (attr == null)
                {
                    return false;
                }

                WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(attr.Value);
                if (worksheetPart == null)
                {
                    return false;
                }

                XmlDocument worksheetXml = new XmlDocument();
                worksheetXml.Load(worksheetPart.GetStream());
                XmlNode reference = worksheetXml.SelectSingleNode("//w:worksheet", nsm);
                if (reference == null)
                {
                    return false;
                }

                // Throws before anything is saved when the sheet already has drawings.
                if (worksheetPart.DrawingsPart != null)
                {
                    throw new Exception("Drawings Part already exists on this sheet");
                }
                XmlNode newNode = worksheetXml.CreateElement("drawing", OXMLDefinesExcel.NameSpace.worksheet);
                newNode.Attributes.Append(worksheetXml.CreateAttribute("r:id", OXMLDefinesExcel.NameSpace.relationships));
                newNode.Attributes["r:id"].Value = rid;
                reference.AppendChild(newNode);

                // Truncating stream, so the saved worksheet replaces the old XML.
                System.IO.Stream stream = worksheetPart.GetStream(System.IO.FileMode.Create);
                worksheetXml.Save(stream);

                DrawingsPart drawingsPart = worksheetPart.DrawingsPart;
                if (drawingsPart == null)
                {
                    drawingsPart = worksheetPart.AddNewPart<DrawingsPart>(rid);
                }
                XmlDocument drawingsXml = new XmlDocument();
                // The blank drawing template is written unchanged into the new part.
                drawingsXml.LoadXml(Resource.blankDrawing);
                stream = drawingsPart.GetStream(System.IO.FileMode.Create);
                drawingsXml.Save(stream);

                //続けてグラフのPart
                ChartPart chartPart = drawingsPart.AddNewPart<ChartPart>(rid);
                // The chart part was added with rid as its ID under the drawings part;
                // relationship IDs are scoped to their source part, so reusing rid from the
                // worksheet level does not clash.
                XmlDocument chartXml = new XmlDocument();
                chartXml.LoadXml(Resource.blankBarChart);

                // The query reuses the workbook's namespace manager, whose c prefix is bound to
                // the chart namespace.
                XmlNode chartNode = chartXml.SelectSingleNode("//c:barChart", nsm);
                if (chartNode == null)
                {
                    return false;
                }
                XmlNode ser = chartXml.CreateElement("ser", OXMLDefinesExcel.NameSpace.chart);
                // Here the series is simply appended after the template's existing children of
                // barChart.
                chartNode.AppendChild(ser);
                XmlNode idx = chartXml.CreateElement("idx", OXMLDefinesExcel.NameSpace.chart);
                idx.Attributes.Append(chartXml.CreateAttribute("val"));
                idx.Attributes["val"].Value = "0";
                ser.AppendChild(idx);
                XmlNode order = chartXml.CreateElement("order", OXMLDefinesExcel.NameSpace.chart);
                order.Attributes.Append(chartXml.CreateAttribute("val"));
                order.Attributes["val"].Value = "0";
                ser.AppendChild(order);

                XmlNode tx = chartXml.CreateElement("tx", OXMLDefinesExcel.NameSpace.chart);
                ser.AppendChild(tx);
                XmlNode strRef = chartXml.CreateElement("strRef", OXMLDefinesExcel.NameSpace.chart);
                tx.AppendChild(strRef);

                XmlNode f = chartXml.CreateElement("f", OXMLDefinesExcel.NameSpace.chart);
                // The series name reference and its cached name are literal sample values, with
                // ptCount 1 for the single cached point.
                f.InnerText = "Sheet1!$B$3";
                strRef.AppendChild(f);

                XmlNode strCache = chartXml.CreateElement("strCache", OXMLDefinesExcel.NameSpace.chart);
                strRef.AppendChild(strCache);

                XmlNode ptCount = chartXml.CreateElement("ptCount", OXMLDefinesExcel.NameSpace.chart);
                ptCount.Attributes.Append(chartXml.CreateAttribute("val"));
                ptCount.Attributes["val"].Value = "1";
                strCache.AppendChild(ptCount);

                XmlNode pt = chartXml.CreateElement("pt", OXMLDefinesExcel.NameSpace.chart);
                pt.Attributes.Append(chartXml.CreateAttribute("idx"));
                pt.Attributes["idx"].Value = "0";
                strCache.AppendChild(pt);

                XmlNode v = chartXml.CreateElement("v", OXMLDefinesExcel.NameSpace.chart);
                v.InnerText = "1月";
                pt.AppendChild(v);

                XmlNode cat = chartXml.CreateElement("cat", OXMLDefinesExcel.NameSpace.chart);
                ser.AppendChild(cat);
                XmlNode strRef2 = chartXml.CreateElement("strRef", OXMLDefinesExcel.NameSpace.chart);
                cat.AppendChild(strRef2);

                XmlNode f2 = chartXml.CreateElement("f", OXMLDefinesExcel.NameSpace.chart);
                // Three sample categories from a literal range; ptCount 3 matches the three points
                // the loop below adds.
                f2.InnerText = "Sheet1!$C$2:$E$2";
                strRef2.AppendChild(f2);

                XmlNode strCache2 = chartXml.CreateElement("strCache", OXMLDefinesExcel.NameSpace.chart);
                strRef2.AppendChild(strCache2);

                XmlNode ptCount2 = chartXml.CreateElement("ptCount", OXMLDefinesExcel.NameSpace.chart);
                ptCount2.Attributes.Append(chartXml.CreateAttribute("val"));
                ptCount2.Attributes["val"].Value = "3";
                strCache2.AppendChild(ptCount2);

                string d1 = "";
                // The loop picks the category text by index: 0, 1 and 2 each map to a fixed name,
                // and the points get idx 0 to 2.
                for (int i = 0; i < 3; ++i)
                {
                    if (i == 0)
                    {
                        d1 = "りんご";
                    }
                    else if (i == 1)
                    {
                        d1 = "みかん";
                    }
                    else
                    {
                        d1 = "バナナ";
                    }

                    XmlNode pt2 = chartXml.CreateElement("pt", OXMLDefinesExcel.NameSpace.chart);
                    pt2.Attributes.Append(chartXml.CreateAttribute("idx"));
                    pt2.Attributes["idx"].Value = i.ToString();
                    strCache2.AppendChild(pt2);

                    XmlNode v2 = chartXml.CreateElement("v", OXMLDefinesExcel.NameSpace.chart);
                    v2.InnerText = d1;
                    pt2.AppendChild(v2);
                }

                XmlNode val = chartXml.CreateElement("val", OXMLDefinesExcel.NameSpace.chart);
                ser.AppendChild(val);
                XmlNode numRef = chartXml.CreateElement("numRef", OXMLDefinesExcel.NameSpace.chart);
                val.AppendChild(numRef);

                XmlNode f3 = chartXml.CreateElement("f", OXMLDefinesExcel.NameSpace.chart);
                f3.InnerText = "Sheet1!$C$3:$E$3";
                numRef.AppendChild(f3);

                XmlNode numCache = chartXml.CreateElement("numCache", OXMLDefinesExcel.NameSpace.chart);
                numRef.AppendChild(numCache);

                // General format, as CreateChart uses for bar charts.
                XmlNode formatCode = chartXml.CreateElement("formatCode", OXMLDefinesExcel.NameSpace.chart);
                formatCode.InnerText = "General";
                numCache.AppendChild(formatCode);

                XmlNode ptCount3 = chartXml.CreateElement("ptCount", OXMLDefinesExcel.NameSpace.chart);
                ptCount3.Attributes.Append(chartXml.CreateAttribute("val"));
                ptCount3.Attributes["val"].Value = "3";
                numCache.AppendChild(ptCount3);

                string d2 = "";
                // Same index-to-value pattern as the categories, giving three numeric points with
                // idx 0 to 2.
                for (int i = 0; i < 3; ++i)
                {
                    if (i == 0)
                    {
                        d2 = "10";
                    }
                    else if (i == 1)
                    {
                        d2 = "50";
                    }
                    else
                    {
                        d2 = "100";
                    }

                    XmlNode pt3 = chartXml.CreateElement("pt", OXMLDefinesExcel.NameSpace.chart);
                    pt3.Attributes.Append(chartXml.CreateAttribute("idx"));
                    pt3.Attributes["idx"].Value = i.ToString();
                    numCache.AppendChild(pt3);

                    XmlNode v3 = chartXml.CreateElement("v", OXMLDefinesExcel.NameSpace.chart);
                    v3.InnerText = d2;
                    pt3.AppendChild(v3);
                }
                // Saved into the chart part, replacing its content; no title or axis bounds are
                // changed, so the template's own remain.
                stream = chartPart.GetStream(System.IO.FileMode.Create);
                chartXml.Save(stream);
            }

            return true;
        }
    }
}
