/*
 * Edits an .xlsx workbook at the inherited path myFileName. Each edit opens the file with the Open
 * XML SDK, loads one part (workbook, worksheet or shared strings) into an XmlDocument, changes
 * nodes, and writes the XML back through GetStream(FileMode.Create) before the document is
 * disposed. Each public edit opens and closes the package itself. Writing cell values takes two
 * opens: first shared strings are appended and the caller's array is rewritten to their indexes,
 * then the worksheet is edited. A Cancel flag is checked between cells, reads go through the
 * inherited myPackage, and static helpers convert column letters to numbers and back.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.Xml;

namespace OXMLControl.Excel
{
    /// <summary>
    /// Builds on OXMLControl, which supplies myFileName (the path that every edit method opens for
    /// writing) and myPackage (what GetSheetName and GetCellListExcel open for reading).
    /// </summary>
    public class ExcelControl: OXMLControl
    {
        /// <summary>
        /// Read only at the top of the cell loops in SetValueToCellRange and
        /// OverwriteValueToCellRange. Nothing in this class resets it, so once it is set to true,
        /// every later call to those two methods returns false before saving the worksheet, until a
        /// caller sets it back to false.
        /// </summary>
        private Boolean cancel = false;
        /// <summary>
        /// Write-only: callers can raise or clear the flag but cannot read it back through this
        /// class.
        /// </summary>
        public Boolean Cancel
        {
            set
            {
                cancel = value;
            }
        }

        /// <summary>
        /// Only forwards the path to the base class; no file is opened or created here.
        /// </summary>
        public ExcelControl(string _fileName)
            : base(_fileName)
        {
        }

        /// <summary>
        /// Appends str to the file named filename, creating the file if it does not exist. Nothing
        /// is added, such as a line break or timestamp, so callers must include their own
        /// separators.
        /// </summary>
        public void debug_log(string filename, string str)
        {
            // The second argument true opens in append mode. Encoding.Default is the platform's
            // default encoding, so the bytes written depend on the machine that runs this.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, true, System.Text.Encoding.Default);

            sw.Write(str);
            sw.Close();
        }


        /// <summary>
        /// 空のxlsxファイルを作成する
        /// </summary>
        /// <returns></returns>
        public bool CreateBlankXlsxFile()
        {
            // Passing null makes the other overload fall back to the embedded template
            // Resource.blankXlsx.
            return CreateBlankXlsxFile(null);
        }

        /// <summary>
        /// Writes blankFile byte for byte to myFileName. The method either returns true or throws;
        /// it never returns false.
        /// </summary>
        public bool CreateBlankXlsxFile(byte[] blankFile)
        {
            try
            {
                // A null template is replaced by the built-in blank workbook, so callers only pass
                // bytes when they want a different starting file.
                if (blankFile == null)
                {
                    blankFile = Resource.blankXlsx;
                }
                // FileMode.Create truncates an existing file, so any workbook already at
                // myFileName is lost.
                FileStream fs = new FileStream(myFileName, FileMode.Create, FileAccess.Write);
                fs.Write(blankFile, 0, blankFile.Length);
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                // Every failure, including a missing directory or a file locked by another
                // process, surfaces as this one exception with a fixed message. The caller cannot
                // tell the causes apart.
                throw new Exception("保存先が使用中か書き込み禁止のため、ファイルを作成することができませんでした");
            }
        }

        /// <summary>
        /// excelのセル名の比較を行う
        /// </summary>
        /// <param name="cell1">比較セル名1</param>
        /// <param name="cell2">比較セル名2</param>
        /// <returns>比較結果、1＞2、0＝＝２、-1　1＜2</returns>
        ///
        protected int CellCompare(string cell1 ,string cell2)
        {
            // Splits an address such as "AB12" into col "AB" (the leading non-digits) and row "12"
            // (the digits after them).
            System.Text.RegularExpressions.Regex r1 =
            new System.Text.RegularExpressions.Regex("(?<col>\\D+)(?<row>\\d+)");

            string col1 = r1.Match(cell1).Result("${col}");
            string col2 = r1.Match(cell2).Result("${col}");
            // Column length is compared first, so any one-letter column sorts before any
            // two-letter column. For example, "Z5" vs "AA1" returns -1 even though "Z" > "AA" as
            // plain strings.
            if (col1.Length > col2.Length)
            {
                return 1;
            }
            else if (col1.Length < col2.Length)
            {
                return -1;
            }

            // Only reached for equal-length columns, where alphabetical order matches column
            // order. string.Compare may return any positive or negative number, not just 1 or -1;
            // the caller in this file only tests for > 0.
            int col = string.Compare(col1, col2);
            if (col != 0)
            {
                return col;
            }

            // Rows are compared as integers, not text, so "A10" ranks after "A9" (10 > 9) even
            // though "10" < "9" as strings.
            string row1 = r1.Match(cell1).Result("${row}");
            string row2 = r1.Match(cell2).Result("${row}");
            try
            {
                if (int.Parse(row1) > int.Parse(row2))
                {
                    return 1;
                }
                else if (int.Parse(row1) < int.Parse(row2))
                {
                    return -1;
                }
            }
            catch(Exception)
            {
                // A row part that int.Parse cannot read makes the first cell count as greater. The
                // insertion loop in OverwriteValueToCellRange then places the new cell before such
                // an entry.
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 文字列をXPathの文字列リテラルにする（シート名の「'」でXPathが変わらないように）
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        protected static string XPathLiteral(string text)
        {
            // A value with no apostrophe can go straight into a single-quoted XPath literal. A
            // null text turns into '' because string concatenation treats null as empty.
            if (text == null || !text.Contains("'"))
            {
                return "'" + text + "'";
            }
            // XPath 1.0 literals cannot escape quotes, so each apostrophe is split out as a
            // double-quoted piece. For example, Bob's becomes concat('Bob',"'",'s'), which XPath
            // evaluates back to Bob's.
            return "concat('" + text.Replace("'", "',\"'\",'") + "')";
        }
        
        
        
        /// <summary>
        /// ワークシートを追加する
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="sheetNum"></param>
        /// <returns></returns>
        ///
        public bool AddWorkSheet(string sheetName, int sheetNum)
        {
            // The document is opened for editing and disposed at the end of the using block, which
            // is what persists the workbook and the new worksheet part.
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName,true))
            {
                // --- /xl/workbook.xml
                WorkbookPart workbookPart = document.WorkbookPart;

                XmlDocument workbookXmlDocument = new XmlDocument();
                // A null resolver keeps XmlDocument from fetching external resources, such as
                // DTDs, while loading the part. Every load in this class does the same.
                workbookXmlDocument.XmlResolver = null;
                workbookXmlDocument.Load(workbookPart.GetStream());

                // The relationship id is derived from the sheet number. For example, sheetNum 2
                // gives "rId5". The same string goes into the sheet element's r:id and into
                // AddNewPart, and that link is what GetPartById follows later.
                string rid = "rId" + (sheetNum + 3).ToString();

                XmlNamespaceManager xnm = new XmlNamespaceManager(workbookXmlDocument.NameTable);
                xnm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);
                xnm.AddNamespace("r", OXMLDefinesExcel.NameSpace.relationships);

                // The search uses the worksheet namespace constant. If the workbook has no sheets
                // element, the method returns before writing anything.
                XmlNode sheets = workbookXmlDocument.SelectSingleNode("//w:sheets", xnm);
                if (sheets == null)
                {
                    return false;
                }

                // Creates the sheet element in the worksheet namespace, so it serializes without a
                // prefix next to the existing sheet entries.
                XmlNode newSheet = workbookXmlDocument.CreateElement("sheet", OXMLDefinesExcel.NameSpace.worksheet);

                newSheet.Attributes.Append(workbookXmlDocument.CreateAttribute("name"));
                newSheet.Attributes["name"].Value = sheetName;    // SheetName

                newSheet.Attributes.Append(workbookXmlDocument.CreateAttribute("sheetId"));
                // sheetId is taken as given; the method does not check whether another sheet
                // already uses this number.
                newSheet.Attributes["sheetId"].Value = sheetNum.ToString();

                // Creating the attribute with the relationships namespace gives it prefix r and
                // local name id. Because of that, the indexer on the next line can find it by the
                // qualified name "r:id".
                newSheet.Attributes.Append(workbookXmlDocument.CreateAttribute("r:id", OXMLDefinesExcel.NameSpace.relationships));
                newSheet.Attributes["r:id"].Value = rid;      // rIdX 

                // Appending puts the new sheet last among the workbook's sheets, after all
                // existing ones.
                sheets.AppendChild(newSheet);

                // StreamにDocumentの内容を保存します
                Stream stream = workbookPart.GetStream(FileMode.Create);
                // The workbook XML is written before the worksheet part exists; both changes
                // become final when the document is disposed.
                workbookXmlDocument.Save(stream);

                // ８．ワークシートパートをパッケージに対して作成
                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>(rid);

                XmlDocument worksheetDocument = new XmlDocument();
                worksheetDocument.XmlResolver = null;
                // The new worksheet's XML comes from the string Resource.blankSheet, so its
                // contents, such as sheetData, are whatever that template holds.
                worksheetDocument.LoadXml(Resource.blankSheet);

                // StreamにDocumentの内容を保存します
                stream = worksheetPart.GetStream(FileMode.Create);
                worksheetDocument.Save(stream);
            }

            // Returns true once both parts are written; a failure in the SDK or XML calls
            // propagates as an exception rather than false.
            return true;
        }

        /// <summary>
        /// シート名を変更する
        /// </summary>
        /// <param name="oldSheetName"></param>
        /// <param name="newSheetName"></param>
        /// <returns></returns>
        ///
        public bool ChangeSheetName(string oldSheetName, string newSheetName)
        {
            // Only the workbook part is touched here; worksheet parts and relationships stay the
            // same, so only the displayed name changes.
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
            {
                // --- /xl/workbook.xml
                WorkbookPart workbookPart = document.WorkbookPart;

                XmlDocument workbookXmlDocument = new XmlDocument();
                workbookXmlDocument.XmlResolver = null;
                workbookXmlDocument.Load(workbookPart.GetStream());

                XmlNamespaceManager xnm = new XmlNamespaceManager(workbookXmlDocument.NameTable);
                // Prefix d is bound to whatever namespace the root element actually uses, so the
                // lookup does not depend on the namespace constant matching the file.
                xnm.AddNamespace("d", workbookXmlDocument.DocumentElement.NamespaceURI);
                xnm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);
                xnm.AddNamespace("r", OXMLDefinesExcel.NameSpace.relationships);

                // For example, oldSheetName "Q1" builds //d:sheet[@name='Q1']. XPathLiteral keeps
                // a name with an apostrophe from breaking the expression.
                string xpath = string.Format("//d:sheet[@name={0}]", XPathLiteral(oldSheetName));

                // SelectSingleNode returns the first match only, in document order.
                XmlNode sheet = workbookXmlDocument.SelectSingleNode(xpath, xnm);
                if (sheet == null)
                {
                    return false;
                }

                // Defensive check: a node matched by @name always has that attribute.
                if (sheet.Attributes["name"] == null)
                {
                    return false;
                }

                // Only the tab name is rewritten; formulas in other cells that refer to the old
                // name are left as they were.
                sheet.Attributes["name"].Value = newSheetName;

                // StreamにDocumentの内容を保存します
                Stream stream = workbookPart.GetStream(FileMode.Create);
                // Writing the whole XmlDocument back replaces the workbook part's previous
                // content.
                workbookXmlDocument.Save(stream);
            }

            return true;
        }





        /// <summary>
        /// excelシート名からworksheetpartを選択
        /// 返すworksheetpartのドキュメントは開いたままなので、使い終わったら呼び出し元が
        /// worksheetPart.OpenXmlPackage.Dispose()で保存して閉じる
        /// </summary>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        ///
        protected WorksheetPart GetWorkSheetPart(string sheetName)
        {
            // Both locals live outside the try block, so the code after the catch can see them and
            // decide whether to close the document.
            WorksheetPart worksheetPart = null;
            SpreadsheetDocument document = null;
            try
            {
                // Deliberately not in a using block: a found WorksheetPart is only usable while
                // its package stays open. The caller must dispose worksheetPart.OpenXmlPackage,
                // which also saves changes.
                document = SpreadsheetDocument.Open(myFileName, true);
                {
                    // --- /xl/workbook.xml
                    WorkbookPart workbookPart = document.WorkbookPart;

                    XmlDocument workbookXmlDocument = new XmlDocument();
                    workbookXmlDocument.XmlResolver = null;
                    workbookXmlDocument.Load(workbookPart.GetStream());

                    XmlNamespaceManager xnm = new XmlNamespaceManager(workbookXmlDocument.NameTable);
                    xnm.AddNamespace("d", workbookXmlDocument.DocumentElement.NamespaceURI);
                    xnm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);

                    // Same name lookup as ChangeSheetName. The first sheet with the given name
                    // wins.
                    string xpath = string.Format("//d:sheet[@name={0}]", XPathLiteral(sheetName));

                    XmlNode sheet = workbookXmlDocument.SelectSingleNode(xpath, xnm);
                    if (sheet != null)
                    {
                        // The indexer matches by qualified name, so this finds the relationship id
                        // only when the workbook XML writes the attribute with the prefix r. Any
                        // other prefix leads to a null result.
                        XmlAttribute sheetAttribute = sheet.Attributes["r:id"];
                        if (sheetAttribute != null)
                        {
                            string rid = sheetAttribute.Value;

                            // ７．selectで参照したリレーションのファイルをPackageのPartsから取得する
                            worksheetPart = (WorksheetPart)workbookPart.GetPartById(rid);
                        }
                    }
                }
            }
            catch (Exception)
            { 
                
            }
            // 見つからない場合はここで閉じる
            if (worksheetPart == null && document != null)
            {
                // When nothing is returned, no caller could reach the package to close it, so it
                // is disposed here.
                document.Dispose();
            }
            
            return worksheetPart;
        }

        /// <summary>
        /// 数値をセル番地の列名に変換
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string ConvertNumberToA1Formula(int num)
        {
            // 16384 is the highest number accepted; anything above it returns null instead of
            // letters.
            if (num > 16384)
            {
                return null;
            }
            
            string text = "";
            // Single-letter range: adding 96 maps 1 to 'a' (97). For example, 3 gives 'c', and
            // ToUpper at the end turns it into "C".
            if (num <= 26)
            {
                num = num + 96;
                text = ((char)num).ToString();
            }
            else if (num <= 702)
            {

                // Two letters cover 27..702. For example, 28: one = (27/26)+96 = 97 'a', two =
                // (27%26)+97 = 98 'b', giving "AB". 702 gives "ZZ".
                int one = ((num - 1) / 26) + 96;
                int two = ((num - 1) % 26) + 97;
                text = ((char)one).ToString() + ((char)two).ToString();
            }
            else
            {

                // Three letters cover 703 and up. For example, 16384: one = 16357/676 = 24, plus
                // 96 gives 'x'; two = (16357/26)%26 = 5, plus 97 gives 'f'; three = 15681%26 = 3,
                // plus 97 gives 'd'; the result is "XFD". 703 gives "AAA".
                int one = ((num - 26 - 1) / 676) + 96;
                int two = (((num - 26 - 1) / 26) % 26) + 97;
                int three = ((num - 702 - 1) % 26) + 97;
                text = ((char)one).ToString() + ((char)two).ToString() + ((char)three).ToString();
            }

            // Letters are built in lower case from character codes and upper-cased only here.
            return text.ToUpper();

        }

        /// <summary>
        /// a1配列形式を数値に変換
        /// </summary>
        /// <param name="a1"></param>
        /// <returns></returns>
        public static int ConvertA1FormulaToNumber(string a1)
        {
            // Only 1 to 3 characters are accepted; an empty string or four or more characters
            // returns -1.
            if (a1.Length <= 0 || a1.Length > 3)
            {
                return -1;
            }

            // Lower-casing lets upper- and lower-case letters map alike, since each letter's value
            // is its code minus 96 ('a' is 97, so 'a' is 1).
            a1 = a1.ToLower();

            int num = 0;
            if(a1.Length == 1)  //１文字
            {
                // Characters are not checked to be letters; for example, "1" gives 49 - 96 = -47.
                num = Convert.ToInt32(a1[0])  - 96;

            }
            else if (a1.Length == 2) // ２文字
            {
                char one = a1[0];
                char two = a1[1];

                int first = Convert.ToInt32(one) - 96;
                int second = Convert.ToInt32(two) - 96;

                // Base-26 with digits 1..26. For example, "AB" gives 1*26 + 2 = 28, the inverse of
                // ConvertNumberToA1Formula(28).
                num = first * 26 + second;
            }
            else if (a1.Length == 3)    //３文字
            {
                char one = a1[0];
                char two = a1[1];
                char three = a1[2];

                int first = Convert.ToInt32(one) - 96;
                int second = Convert.ToInt32(two) - 96;
                int third = Convert.ToInt32(three) - 96;

                // For example, "XFD" gives 24*676 + 6*26 + 4 = 16224 + 156 + 4 = 16384, the last
                // column the converter accepts.
                num = first * 676 + second * 26 + third;
            }

            return num;

        }

        /// <summary>
        /// 文字列テーブルに対象文字列のシェアードdataを追加し、その位置を返す
        /// </summary>
        /// <param name="sharedStringPart"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private int SetStringToSharedStrings(SharedStringTablePart sharedStringPart,  string text)
        {
            // The index returned is the 0-based position of the newly appended si entry. It is
            // computed from the old uniqueCount, not by counting si nodes.
            int sstId = 0;
            XmlDocument sstXmlDocument = new XmlDocument();
            sstXmlDocument.XmlResolver = null;
            sstXmlDocument.Load(sharedStringPart.GetStream());

            XmlNamespaceManager xnm = new XmlNamespaceManager(sstXmlDocument.NameTable);
            xnm.AddNamespace("d", sstXmlDocument.DocumentElement.NamespaceURI);
            xnm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);


            // Uses the worksheet namespace constant for prefix w, which the shared string table
            // shares with worksheets.
            XmlNode sst = sstXmlDocument.SelectSingleNode(string.Format("//w:sst"), xnm);

            // 対象位置取得
            if (sst == null)
            {
                sst = sstXmlDocument.CreateElement("sst", OXMLDefinesExcel.NameSpace.worksheet);
                sst.Attributes.Append(sstXmlDocument.CreateAttribute("count"));
                sst.Attributes["count"].Value = "1";

                sst.Attributes.Append(sstXmlDocument.CreateAttribute("uniqueCount"));
                sst.Attributes["uniqueCount"].Value = "1";
                sstId = 0;
            }
            else
            {
                {

                    // Both counters are increased by one. For example, count 10 and uniqueCount 7
                    // become 11 and 8, and the new string's index is 7. int.Parse throws on a
                    // non-numeric attribute.
                    XmlAttribute cAttr = sst.Attributes["count"];
                    XmlAttribute uCount = sst.Attributes["uniqueCount"];

                    int c = 0;
                    int u = 0;

                    if (cAttr != null)
                    {
                        c = int.Parse(cAttr.Value) + 1;
                        sst.Attributes["count"].Value = c.ToString();
                    }
                    else
                    {
                        sst.Attributes.Append(sstXmlDocument.CreateAttribute("count"));
                        sst.Attributes["count"].Value = "1";
                    }
                    // The returned index trusts uniqueCount to equal the number of existing si
                    // entries. If that attribute is missing, the index is 0 no matter how many
                    // strings exist.
                    if (uCount != null)
                    {
                        u = int.Parse(uCount.Value) + 1;
                        sst.Attributes["uniqueCount"].Value = u.ToString();
                        sstId = u - 1;
                    }
                    else
                    {
                        sst.Attributes.Append(sstXmlDocument.CreateAttribute("uniqueCount"));
                        sst.Attributes["uniqueCount"].Value = "1";
                        sstId = 0;
                    }
                }
            }

            // Each call appends a new si/t pair even when the same text is already in the table;
            // equal strings are not merged.
            XmlNode newSiNode = sstXmlDocument.CreateElement("si", OXMLDefinesExcel.NameSpace.worksheet);
            sst.AppendChild(newSiNode);

            XmlNode newTNode = sstXmlDocument.CreateElement("t", OXMLDefinesExcel.NameSpace.worksheet);
            newSiNode.AppendChild(newTNode);
            newTNode.InnerText = text;

            // FileMode.Create replaces the part's stream, so the saved XmlDocument becomes the
            // whole shared string table.
            Stream sstStream = sharedStringPart.GetStream(FileMode.Create);
            sstXmlDocument.Save(sstStream);

            return sstId;
        }



        /// <summary>
        /// 複数の文字列を引数のcellにセットする
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private bool SetStringsToSharedStrings(ExcelCell[,] cell)
        {
            // Runs in its own open/close of the workbook, so the new strings are saved before the
            // worksheet is edited in the caller's second open.
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
            {
                // --- /xl/sharedStrings.xml
                SharedStringTablePart sharedStringPart = document.WorkbookPart.SharedStringTablePart;

                XmlDocument sstXmlDocument = new XmlDocument();
                sstXmlDocument.XmlResolver = null;
                sstXmlDocument.Load(sharedStringPart.GetStream());

                XmlNamespaceManager sstXnm = new XmlNamespaceManager(sstXmlDocument.NameTable);
                sstXnm.AddNamespace("d", sstXmlDocument.DocumentElement.NamespaceURI);
                sstXnm.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);
                
                // Both counters start from the table's current totals and become the next free
                // index as strings are appended.
                int sstCount = 0;
                int sstUniqueCount = 0;

                
                XmlNode sst = sstXmlDocument.SelectSingleNode(string.Format("//w:sst"), sstXnm);

                // 対象位置取得
                if (sst == null)
                {
                    sst = sstXmlDocument.CreateElement("sst", OXMLDefinesExcel.NameSpace.worksheet);
                    sst.Attributes.Append(sstXmlDocument.CreateAttribute("count"));
                    sst.Attributes["count"].Value = "0";

                    sst.Attributes.Append(sstXmlDocument.CreateAttribute("uniqueCount"));
                    sst.Attributes["uniqueCount"].Value = "01";
                }
                else
                {
                    XmlAttribute cAttr = sst.Attributes["count"];
                    XmlAttribute uCount = sst.Attributes["uniqueCount"];
                    
                    if (cAttr != null)
                    {
                        // When count is missing, the number of child nodes of sst stands in for
                        // it; the same applies to uniqueCount below.
                        sstCount = int.Parse(cAttr.Value);
                    }
                    else
                    {
                        sstCount = sst.ChildNodes.Count;
                    }
                    if (uCount != null)
                    {
                        sstUniqueCount = int.Parse(uCount.Value);
                    }
                    else
                    {
                        sstUniqueCount = sst.ChildNodes.Count;
                    }

                    
                }

                // Row-major traversal: indexes are handed out left to right along each row, then
                // row by row.
                for (int row = 0; row < cell.GetLength(0); row++)
                {
                    for (int col = 0; col < cell.GetLength(1); col++)
                    {
                        // 文字列セルのみ処理する
                        if (cell[row, col].type == ExcelControl.WRITE_TYPE_STRING)
                        {
                            // Null or empty strings get no table entry. Their value stays null or
                            // "", and the value pass treats the cell as empty.
                            if (cell[row, col].value != null && cell[row, col].value != "")
                            {
                                XmlNode newSiNode = sstXmlDocument.CreateElement("si", OXMLDefinesExcel.NameSpace.worksheet);
                                sst.AppendChild(newSiNode);

                                XmlNode newTNode = sstXmlDocument.CreateElement("t", OXMLDefinesExcel.NameSpace.worksheet);
                                newSiNode.AppendChild(newTNode);
                                newTNode.InnerText = cell[row, col].value;

                                // The cell's text is replaced in the caller's array by its
                                // shared-string index. For example, with uniqueCount 3, cells "a"
                                // then "b" become "3" and "4", and uniqueCount ends at 5.
                                cell[row, col].value = sstUniqueCount.ToString();
                                // count and uniqueCount grow together because every string is
                                // added as a new unique entry.
                                sstCount ++;
                                sstUniqueCount ++;
                            }

                        }
                    }
                }

                // The totals are written back, creating each attribute if it did not exist, so
                // they always match the number of entries appended.
                XmlAttribute cAttr2 = sst.Attributes["count"];
                XmlAttribute uCount2 = sst.Attributes["uniqueCount"];

                if (cAttr2 == null)
                {
                    sst.Attributes.Append(sstXmlDocument.CreateAttribute("count"));
                }
                sst.Attributes["count"].Value = sstCount.ToString();
                if (uCount2 == null)
                {
                    sst.Attributes.Append(sstXmlDocument.CreateAttribute("uniqueCount"));
                }
                sst.Attributes["uniqueCount"].Value = sstUniqueCount.ToString();

                // Saving the part here, before the using block ends, is what later string lookups
                // by index depend on.
                Stream sstStream = sharedStringPart.GetStream(FileMode.Create);
                sstXmlDocument.Save(sstStream);
            }
            // Returns true whenever no exception is thrown; every failure shows up as an exception
            // instead.
            return true;
        }


        /// <summary>
        /// セルに値をセットする
        /// 文字列セルの場合、値は先にSetStringsToSharedStringsでセットして、シェアードdataの位置番号を引数にする
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="addressName"></param>
        /// <param name="cell"></param>
        /// <returns></returns>
        public bool SetValueToCellRange(string sheetName, string addressName, ExcelCell[,] cell)
        {
            // Every exception, including the explicit invalid-type exception below, is caught at
            // the end and reported as false.
            try
            {
                // Must run first: it appends the strings, saves the shared string table and swaps
                // string values for indexes. If the worksheet step then fails or is cancelled,
                // those strings stay in the table.
                if (!SetStringsToSharedStrings(cell))
                {
                    return false;
                }

                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    // --- /xl/workbook.xml
                    WorkbookPart workbookPart = document.WorkbookPart;

                    // 3.キーとなるあて先の文字列を区切り
                    Regex reg1 = new Regex(
                        "(?<col>\\D+)(?<row>\\d+)");

                    // 4.先頭の番地を取得
                    string colKey1 = reg1.Match(addressName).Result("${col}");
                    // For example, "B3" gives colKey1 "B" and rowKey1 3. An address without digits
                    // makes Convert.ToInt32 throw, which ends as false.
                    int rowKey1 = Convert.ToInt32(reg1.Match(addressName).Result("${row}"));

                    // 5.sheets要素からsheet要素でnameがsheetNameの情報を抽出する
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(workbookPart.GetStream());

                    XmlNamespaceManager xnmOB = new XmlNamespaceManager(xmlDocument.NameTable);
                    xnmOB.AddNamespace("d", xmlDocument.DocumentElement.NamespaceURI);
                    xnmOB.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);

                    string xpath = string.Format("//d:sheet[@name={0}]", XPathLiteral(sheetName));

                    // The target sheet is chosen by name exactly as in GetWorkSheetPart, including
                    // the r:id prefix rule.
                    XmlNode sheet = xmlDocument.SelectSingleNode(xpath, xnmOB);
                    if (sheet != null)
                    {
                        XmlAttribute sheetAttribute = sheet.Attributes["r:id"];
                        if (sheetAttribute != null)
                        {
                            string rid = sheetAttribute.Value;

                            // 6.それをキーにワークシートsheet=XXXX.xmlを取得
                            WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(rid);

                            // --- /xl/worksheets/sheet1.xml
                            XmlDocument xmlSheetDocument = new XmlDocument();
                            xmlSheetDocument.XmlResolver = null;
                            xmlSheetDocument.Load(worksheetPart.GetStream());

                            // w is bound to the worksheet namespace constant while d follows the
                            // workbook root; the sheet lookups below use w only.
                            XmlNode sheetData = xmlSheetDocument.SelectSingleNode("//w:sheetData", xnmOB);
                            if (sheetData == null)
                            {
                                return false;
                            }

                            // １行ずつ処理する
                            for (int rArray = 0; rArray < cell.GetLength(0); rArray++)
                            {
                                // The column counter restarts at the first column for every array
                                // row. For example, "Y5" with a 1x3 array writes Y5, Z5, AA5, and
                                // the next array row starts again at Y6.
                                Int64 num = ConvertA1FormulaToNumber(colKey1);

                                // The address is rebuilt and its digits extracted again, so text
                                // ends up as rowKey1 in decimal, for example "5".
                                string r = ConvertNumberToA1Formula((int)num) + rowKey1.ToString();

                                string text = "";

                                text = reg1.Match(r).Result("${row}");

                                xpath = string.Format("//w:sheetData/w:row[@r='{0}']", text);


                                // The row element is reused if a row with this number already
                                // exists; otherwise a new one is built and attached only after its
                                // first cell is added.
                                XmlNode row = xmlSheetDocument.SelectSingleNode(xpath, xnmOB);
                                if (row == null)
                                {
                                    row = xmlSheetDocument.CreateElement("row", OXMLDefinesExcel.NameSpace.worksheet);
                                    row.Attributes.Append(xmlSheetDocument.CreateAttribute("r"));
                                    row.Attributes["r"].Value = text;

                                    // Row height comes from the first cell of the array row only;
                                    // heights on other cells in that row are ignored here.
                                    if (cell[rArray, 0].height > 0)
                                    {
                                        row.Attributes.Append(xmlSheetDocument.CreateAttribute("ht"));
                                        row.Attributes["ht"].Value = (cell[rArray, 0].height).ToString();
                                        row.Attributes.Append(xmlSheetDocument.CreateAttribute("customHeight"));
                                        row.Attributes["customHeight"].Value = "1";
                                    }

                                }
                                else
                                {
                                    // For an existing row, a positive height replaces any ht and
                                    // forces customHeight to 1; a height of 0 or less leaves the
                                    // row as it was.
                                    if (cell[rArray, 0].height > 0)
                                    {
                                        if (row.Attributes["ht"] == null)
                                        {
                                                row.Attributes.Append(xmlSheetDocument.CreateAttribute("ht"));
                                                row.Attributes["ht"].Value = (cell[rArray, 0].height).ToString();
                                        }
                                        else
                                        {
                                            row.Attributes["ht"].Value = (cell[rArray, 0].height).ToString();
                                        }
                                        if (row.Attributes["customHeight"] == null)
                                        {
                                            row.Attributes.Append(xmlSheetDocument.CreateAttribute("customHeight"));
                                            row.Attributes["customHeight"].Value = "1";
                                        }
                                        else
                                        {
                                            row.Attributes["customHeight"].Value = "1";
                                        }
                                    }
                                }

                                // １セルずつ処理する
                                for (int cArray = 0; cArray < cell.GetLength(1); cArray++)
                                {
                                    // Checked before each cell. Returning here skips the worksheet
                                    // save at the end, so the sheet is unchanged, but the shared
                                    // strings added earlier remain.
                                    if (this.cancel)
                                    {
                                        return false;
                                    }

                                    // Only types from WRITE_TYPE_STRING to WRITE_TYPE_NUMBER
                                    // inclusive are accepted; anything else throws, which the
                                    // outer catch reports as false.
                                    if (cell[rArray, cArray].type < ExcelControl.WRITE_TYPE_STRING ||
                                        cell[rArray, cArray].type > ExcelControl.WRITE_TYPE_NUMBER)
                                    {
                                        throw new Exception("Invalid Cell Type Exception");
                                    }

                                    // Nulls are replaced with "" in the caller's array, so the
                                    // checks below can compare against "" only.
                                    if (cell[rArray, cArray].value == null)
                                    {
                                        cell[rArray, cArray].value = "";
                                    }

                                    if (cell[rArray, cArray].formula == null)
                                    {
                                        cell[rArray, cArray].formula = "";
                                    }


                                    // A cell with no value, no formula and style 0 writes nothing,
                                    // but the column counter still advances, so the cells after it
                                    // keep their positions.
                                    if (cell[rArray, cArray].value == "" &&
                                        cell[rArray, cArray].formula == "" &&
                                        cell[rArray, cArray].style == 0)
                                    {
                                        num += 1;

                                        continue;
                                    }

 
                                    bool errFlag = false;

                                    // Number cells with a value or a formula are validated. A
                                    // number cell with neither (but a non-zero style) skips this
                                    // and is written with only its style.
                                    if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_NUMBER)
                                    {
                                        if (cell[rArray, cArray].value != "" ||
                                            cell[rArray, cArray].formula != "")
                                        {
                                            double testNum = 0;
                                            // double.TryParse accepts "NaN", which is the case
                                            // tested below.
                                            if (double.TryParse(cell[rArray, cArray].value, out testNum))
                                            {
                                                // NaN without a formula is skipped like an empty
                                                // cell. With a formula, the cell becomes an error
                                                // cell holding "#DIV/0!" as its value.
                                                if (Double.IsNaN(testNum))
                                                {
                                                    if (cell[rArray, cArray].formula == "")
                                                    {
                                                        num += 1;

                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        //式が入っているとき
                                                        cell[rArray, cArray].value = "#DIV/0!";

                                                        // Marks the cell so that t="e" is written below
                                                        // instead of leaving it numeric.
                                                        errFlag = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Text that is not a number is dropped when there is
                                                // no formula. With a formula, the value is cleared
                                                // so that only the f element is written and no v
                                                // element.
                                                if (cell[rArray, cArray].formula == "")
                                                {
                                                    num += 1;

                                                    continue;
                                                }
                                                else
                                                {
                                                    //式が入っているとき
                                                    cell[rArray, cArray].value = "";
                                                }
                                            }
                                        }
                                    }

                                    // Recomputed from num for each cell so that skipped cells
                                    // still shift later ones. For example, num 27 with row 4 gives
                                    // "AA4".
                                    text = ConvertNumberToA1Formula((int)num) + rowKey1.ToString();

                                    XmlNode cell2 = null;
                                    // A new c element is always created and appended at the end of
                                    // the row. An existing cell with the same address is not
                                    // replaced; OverwriteValueToCellRange is the method that
                                    // updates in place.
                                    cell2 = xmlSheetDocument.CreateElement("c", OXMLDefinesExcel.NameSpace.worksheet);
                                    cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("r"));
                                    cell2.Attributes["r"].Value = text;

                                    cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("s"));
                                    // Style is always written, including 0, so every written cell
                                    // carries an explicit s attribute.
                                    cell2.Attributes["s"].Value = cell[rArray, cArray].style.ToString();


                                    if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_STRING)
                                    {
                                        cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("t"));
                                        // t="s" means v holds a shared-string index, which is what
                                        // SetStringsToSharedStrings put in the value earlier.
                                        cell2.Attributes["t"].Value = "s";
                                    }
                                    else if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_NUMBER)
                                    {
                                        if (errFlag == true)
                                        {
                                            cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("t"));
                                            cell2.Attributes["t"].Value = "e";
                                        }
                                    }
                                    // The cell is attached to the row before the row is placed, so
                                    // a new row that ends up with no written cells is never
                                    // inserted.
                                    row.AppendChild(cell2);
                                    // 新しい行だけ、行番号の順の位置に入れる（既にある行は動かさない）
                                    if (row.ParentNode == null)
                                    {
                                        // XPath compares r numerically here. For example, with
                                        // rows 2 and 9 present, a new row 5 goes before row 9.
                                        // When no later row exists, the reference is null and
                                        // InsertBefore appends at the end.
                                        sheetData.InsertBefore(row, sheetData.SelectSingleNode(string.Format("w:row[@r > {0}]", rowKey1), xnmOB));
                                    }

                                    // The formula goes in before the value, giving the f-then-v
                                    // child order that SpreadsheetML expects within a cell.
                                    if (cell[rArray, cArray].formula.Length > 0)
                                    {
                                        System.Xml.XmlNode fNode = cell2.SelectSingleNode(".//w:f", xnmOB);
                                        if (fNode == null)
                                        {
                                            fNode = xmlSheetDocument.CreateElement("f", OXMLDefinesExcel.NameSpace.worksheet);
                                            cell2.AppendChild(fNode);
                                        }
                                        fNode.InnerText = cell[rArray, cArray].formula;
                                    }

                                    // v is written only when there is a value, so a formula cell
                                    // whose value was cleared above has no cached result.
                                    XmlNode vNode = cell2.SelectSingleNode(".//w:v", xnmOB);
                                    if (cell[rArray, cArray].value != "")
                                    {
                                        if (vNode == null)
                                        {
                                            vNode = xmlSheetDocument.CreateElement("v", OXMLDefinesExcel.NameSpace.worksheet);
                                            cell2.AppendChild(vNode);
                                        }
                                        vNode.InnerText = cell[rArray, cArray].value;
                                    }

                                    num += 1;
                                }
                                // Each array row goes to the next sheet row, starting from the row
                                // in addressName.
                                rowKey1++;
                            }
                            
                            
                            // The worksheet is saved once, after all rows; an early return or
                            // exception before this point leaves the sheet part unchanged.
                            Stream sheetStream = worksheetPart.GetStream(FileMode.Create);
                            xmlSheetDocument.Save(sheetStream);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // A missing sheet, a missing r:id, a bad address or an invalid cell type all end
                // as false, without telling the caller which one happened.
                return false;
            }
            return true;
            
    
        }


        /// <summary>
        /// Like SetValueToCellRange, but it updates a cell that already has the same address
        /// instead of adding a duplicate, and it places new cells and rows in address order. Shared
        /// strings are added first in the same way.
        /// </summary>
        public bool OverwriteValueToCellRange(string sheetName, string addressName, ExcelCell[,] cell)
        {
            try
            {
                if (!SetStringsToSharedStrings(cell))
                {
                    return false;
                }

                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    // --- /xl/workbook.xml
                    WorkbookPart workbookPart = document.WorkbookPart;

                    // 3.キーとなるあて先の文字列を区切り
                    Regex reg1 = new Regex("(?<col>\\D+)(?<row>\\d+)");

                    // 4.先頭の番地を取得
                    string colKey1 = reg1.Match(addressName).Result("${col}");
                    // For example, "C7" gives colKey1 "C" and rowKey1 7. Each later array row
                    // moves down by one.
                    int rowKey1 = Convert.ToInt32(reg1.Match(addressName).Result("${row}"));

                    // 5.sheets要素からsheet要素でnameがsheetNameの情報を抽出する
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(workbookPart.GetStream());

                    XmlNamespaceManager xnmOB = new XmlNamespaceManager(xmlDocument.NameTable);
                    xnmOB.AddNamespace("d", xmlDocument.DocumentElement.NamespaceURI);
                    xnmOB.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);

                    string xpath = string.Format("//d:sheet[@name={0}]", XPathLiteral(sheetName));

                    XmlNode sheet = xmlDocument.SelectSingleNode(xpath, xnmOB);
                    if (sheet != null)
                    {
                        XmlAttribute sheetAttribute = sheet.Attributes["r:id"];
                        if (sheetAttribute != null)
                        {
                            string rid = sheetAttribute.Value;

                            // 6.それをキーにワークシートsheet=XXXX.xmlを取得
                            WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(rid);

                            XmlDocument xmlSheetDocument = new XmlDocument();
                            xmlSheetDocument.XmlResolver = null;
                            xmlSheetDocument.Load(worksheetPart.GetStream());

                            for (int rArray = 0; rArray < cell.GetLength(0); rArray++)
                            {
                                // The column restarts at colKey1 for every array row, and skipped
                                // cells still advance it.
                                Int64 num = ConvertA1FormulaToNumber(colKey1);

                                for (int cArray = 0; cArray < cell.GetLength(1); cArray++)
                                {
                                    // Checked before each cell. Returning here skips the save
                                    // below, so the worksheet keeps its previous content, while
                                    // strings added earlier stay in the shared table.
                                    if (this.cancel)
                                    {
                                        return false;
                                    }


                                    if (cell[rArray, cArray].type < ExcelControl.WRITE_TYPE_STRING ||
                                        cell[rArray, cArray].type > ExcelControl.WRITE_TYPE_NUMBER)
                                    {
                                        throw new Exception("Invalid Cell Type Exception");
                                    }

                                    if (cell[rArray, cArray].value == null)
                                    {
                                        cell[rArray, cArray].value = "";
                                    }

                                    if (cell[rArray, cArray].formula == null)
                                    {
                                        cell[rArray, cArray].formula = "";
                                    }


                                    // Cells that are fully empty with style 0 are skipped, leaving
                                    // any existing cell at that address untouched.
                                    if (cell[rArray, cArray].value == "" &&
                                        cell[rArray, cArray].formula == "" &&
                                        cell[rArray, cArray].style == 0)
                                    {
                                        num++; 

                                        continue;
                                    }


                                    bool errFlag = false;

                                    // Unlike SetValueToCellRange, there is no check for a value or
                                    // formula first. A number cell with only a style fails
                                    // TryParse("") and has no formula, so it is skipped.
                                    if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_NUMBER)
                                    {
                                        double testNum = 0;
                                        if (double.TryParse(cell[rArray, cArray].value, out testNum))
                                        {
                                            if (Double.IsNaN(testNum))
                                            {
                                                if (cell[rArray, cArray].formula == "")
                                                {
                                                    num++;

                                                    continue;
                                                }
                                                else
                                                {
                                                    //式が入っているとき
                                                    cell[rArray, cArray].value = "#DIV/0!";

                                                    errFlag = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (cell[rArray, cArray].formula == "")
                                            {
                                                num++;

                                                continue;
                                            }
                                            else
                                            {
                                                //式が入っているとき
                                                cell[rArray, cArray].value = "";
                                            }
                                        }
                                    }

                                    // The target address for this cell. For example, num 3 on row
                                    // 7 gives "C7".
                                    string t = ConvertNumberToA1Formula((int)num) + rowKey1.ToString();

                                    // 行の追加、もしくは列のスタイルの設定
                                    XmlNode cell2 =
                                        xmlSheetDocument.SelectSingleNode(string.Format("//w:sheetData/w:row/w:c[@r='{0}']", t), xnmOB);
                                    // No cell with this address exists anywhere in sheetData, so a
                                    // new one is built. A negative style falls back to 0.
                                    if (cell2 == null)
                                    {
                                        cell2 = xmlSheetDocument.CreateElement("c", OXMLDefinesExcel.NameSpace.worksheet);
                                        cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("r"));
                                        cell2.Attributes["r"].Value = t;

                                        string reftext = "";

                                        reftext = reg1.Match(t).Result("${row}");

                                        cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("s"));
                                        if (cell[rArray, cArray].style >= 0)
                                        {
                                            cell2.Attributes["s"].Value = cell[rArray, cArray].style.ToString();
                                        }
                                        else
                                        {
                                            cell2.Attributes["s"].Value = "0";
                                        }



                                        // New cells get t only when needed: "s" for strings, "e"
                                        // for error numbers, and nothing for plain numbers.
                                        if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_STRING)
                                        {
                                            // 属性を持っているか
                                            cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("t"));
                                            cell2.Attributes["t"].Value = "s";
                                        }
                                        else if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_NUMBER)
                                        {
                                            if (errFlag == true)
                                            {
                                                cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("t"));
                                                cell2.Attributes["t"].Value = "e";
                                            }
                                        }

                                        // The row number is taken from the address itself, so it
                                        // equals rowKey1 for this array row.
                                        XmlNode refRow = xmlSheetDocument.SelectSingleNode(string.Format("//w:sheetData/w:row[@r='{0}']", reftext), xnmOB);
                                        //  新規作成
                                        if (refRow == null)
                                        {
                                            XmlNode sheetData = xmlSheetDocument.SelectSingleNode("//w:sheetData", xnmOB);
                                            if (sheetData != null)
                                            {
                                                XmlNode row = xmlSheetDocument.CreateElement("row", OXMLDefinesExcel.NameSpace.worksheet);
                                                row.Attributes.Append(xmlSheetDocument.CreateAttribute("r"));
                                                row.Attributes["r"].Value = reftext;

                                                // When a new row is created, its height comes from
                                                // the current cell. In SetValueToCellRange it comes
                                                // from the first cell of the array row instead.
                                                if (cell[rArray, cArray].height > 0)
                                                {
                                                    row.Attributes.Append(xmlSheetDocument.CreateAttribute("ht"));
                                                    row.Attributes["ht"].Value = (cell[rArray, cArray].height).ToString();
                                                    row.Attributes.Append(xmlSheetDocument.CreateAttribute("customHeight"));
                                                    row.Attributes["customHeight"].Value = "1";
                                                }

                                                row.AppendChild(cell2);

                                                XmlNode subNodeR = null;
                                                // Finds the first existing row whose r is greater,
                                                // by parsing each r as an integer. For example, with
                                                // rows 2 and 9, a new row 5 is inserted before row
                                                // 9. A row without r or with a non-numeric r throws,
                                                // which the outer catch reports as false.
                                                foreach (XmlNode x in sheetData.ChildNodes)
                                                {
                                                    if (int.Parse(x.Attributes["r"].Value) > int.Parse(reftext))
                                                    {
                                                        subNodeR = x;
                                                        break;
                                                    }
                                                }

                                                // No greater row was found, so the new row goes
                                                // last.
                                                if (subNodeR == null)
                                                {
                                                    sheetData.AppendChild(row);
                                                }
                                                else
                                                {
                                                    sheetData.InsertBefore(row, subNodeR);
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            // スタイルの設定
                                            XmlAttribute rowStyleAttribute = refRow.Attributes["s"];
                                            // In an existing row, a row-level s attribute replaces
                                            // the style set from the cell array, so new cells
                                            // follow that row's formatting.
                                            if (rowStyleAttribute != null)
                                            {
                                                cell2.Attributes["s"].Value = rowStyleAttribute.Value;
                                            }

                                            // A positive height here updates the existing row's ht
                                            // and forces customHeight to 1; any cell in the row
                                            // can do this, and the last one processed wins.
                                            if (cell[rArray, cArray].height > 0)
                                            {
                                                if (refRow.Attributes["ht"] == null)
                                                {
                                                    refRow.Attributes.Append(xmlSheetDocument.CreateAttribute("ht"));
                                                    refRow.Attributes["ht"].Value = (cell[rArray, cArray].height).ToString();
                                                }
                                                else
                                                {
                                                    refRow.Attributes["ht"].Value = (cell[rArray, cArray].height).ToString();
                                                }
                                                if (refRow.Attributes["customHeight"] == null)
                                                {
                                                    refRow.Attributes.Append(xmlSheetDocument.CreateAttribute("customHeight"));
                                                    refRow.Attributes["customHeight"].Value = "1";
                                                }
                                                else
                                                {
                                                    refRow.Attributes["customHeight"].Value = "1";
                                                }
                                            }
                                            

                                            XmlNode subNodeC = null;
                                            // CellCompare gives the order. For example, inserting
                                            // "AA3" into a row holding A3, Z3 and AB3 puts it
                                            // before AB3. Without a greater cell it is appended.
                                            foreach (XmlNode x in refRow.ChildNodes)
                                            {
                                                if (CellCompare(x.Attributes["r"].Value, t) > 0)
                                                {
                                                    subNodeC = x;
                                                    break;
                                                }
                                            }

                                            if (subNodeC == null)
                                            {
                                                refRow.AppendChild(cell2);
                                            }
                                            else
                                            {
                                                refRow.InsertBefore(cell2, subNodeC);
                                            }

                                             
                                        }


                                    }
                                    else
                                    {
                                        // スタイルの設定
                                        if (cell2.Attributes["s"] == null)
                                        {
                                            cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("s"));
                                        }

                                        // For an existing cell, a negative style keeps its current
                                        // s. The attribute was just created if it was missing, so
                                        // it may be left empty.
                                        if (cell[rArray, cArray].style >= 0)
                                        {
                                            cell2.Attributes["s"].Value = cell[rArray, cArray].style.ToString();
                                        }

                                        if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_STRING)
                                        {
                                            // 属性を持っているか
                                            if (cell2.Attributes["t"] == null)
                                            {
                                                cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("t"));
                                            }

                                            // The existing cell is switched to a shared-string
                                            // cell whatever type it had before.
                                            cell2.Attributes["t"].Value = "s";
                                        }
                                        else if (cell[rArray, cArray].type == ExcelControl.WRITE_TYPE_NUMBER)
                                        {
                                            if (errFlag == true)
                                            {
                                                if (cell2.Attributes["t"] == null)
                                                {
                                                    cell2.Attributes.Append(xmlSheetDocument.CreateAttribute("t"));
                                                }
                                                // A NaN with a formula turns the existing cell into
                                                // an error cell.
                                                cell2.Attributes["t"].Value = "e";
                                            }
                                            else if (cell2.Attributes["t"] != null)
                                            {
                                                // 数値で上書きする場合は文字列の型を外す
                                                cell2.Attributes.Remove(cell2.Attributes["t"]);
                                            }
                                        }
                                    }
                                
                                    // An empty formula leaves any existing f in place, so writing
                                    // only a value into a formula cell keeps the formula.
                                    if (cell[rArray, cArray].formula.Length > 0)
                                    {
                                        System.Xml.XmlNode fNode = cell2.SelectSingleNode(".//w:f", xnmOB);
                                        if (fNode == null)
                                        {
                                            fNode = xmlSheetDocument.CreateElement("f", OXMLDefinesExcel.NameSpace.worksheet);
                                            cell2.AppendChild(fNode);
                                        }
                                        fNode.InnerText = cell[rArray, cArray].formula;
                                    }

                                    // An empty value leaves any existing v in place. For example,
                                    // writing only a formula keeps the old cached result until the
                                    // sheet is recalculated.
                                    XmlNode vNode = cell2.SelectSingleNode(".//w:v", xnmOB);
                                    if (cell[rArray, cArray].value != "")
                                    {
                                        if (vNode == null)
                                        {
                                            vNode = xmlSheetDocument.CreateElement("v", OXMLDefinesExcel.NameSpace.worksheet);
                                            cell2.AppendChild(vNode);
                                        }
                                        vNode.InnerText = cell[rArray, cArray].value;
                                    }

                                    num += 1;
                                }

                                // Moves to the next sheet row for the next array row.
                                rowKey1++;
                            }


                            // Saved once after every row has been processed; a cancel or exception
                            // earlier means the worksheet is not written.
                            Stream sheetStream = worksheetPart.GetStream(FileMode.Create);
                            xmlSheetDocument.Save(sheetStream);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including "Invalid Cell Type Exception" and a failed int.Parse,
                // is reported only as false.
                return false;
            }
            return true;
        }        



        
        /// <summary>
        /// excel結合を設定する
        /// sxml mergecellsへの登録も行う
        /// mergeCellのきまり　from<toでないとならない
        /// あたりまえだと思うけど・・・・
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="addressFrom"></param>
        /// <param name="addressTo"></param>
        /// <returns></returns>
        public bool SetMargeCell(string sheetName, string addressFrom, string addressTo)
        {
            // Adds one merged range without checking for overlap with existing merges or clearing
            // the merged cells' contents.
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    // --- /xl/workbook.xml
                    WorkbookPart workbookPart = document.WorkbookPart;

                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(workbookPart.GetStream());

                    XmlNamespaceManager xnmOB = new XmlNamespaceManager(xmlDocument.NameTable);
                    xnmOB.AddNamespace("d", xmlDocument.DocumentElement.NamespaceURI);
                    xnmOB.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);

                    string xpath = string.Format("//d:sheet[@name={0}]", XPathLiteral(sheetName));

                    XmlNode sheet = xmlDocument.SelectSingleNode(xpath, xnmOB);
                    if (sheet != null)
                    {
                        XmlAttribute sheetAttribute = sheet.Attributes["r:id"];
                        if (sheetAttribute != null)
                        {
                            string rid = sheetAttribute.Value;

                            // 6.それをキーにワークシートsheet=XXXX.xml
                            WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(rid);

                            XmlDocument xmlSheetDocument = new XmlDocument();
                            xmlSheetDocument.XmlResolver = null;
                            xmlSheetDocument.Load(worksheetPart.GetStream());

                            // The worksheet root element; a new mergeCells container is inserted
                            // relative to its children.
                            XmlNode xmlSheets = xmlSheetDocument.SelectSingleNode("//w:worksheet", xnmOB);
                            if (workbookPart == null)
                            {
                                return false;
                            }

                            // The existing mergeCells container is reused, so repeated calls add
                            // more mergeCell entries to the same list.
                            XmlNode mergeCells = xmlSheetDocument.SelectSingleNode("//w:mergeCells", xnmOB);
                            if (mergeCells == null)
                            {
                                mergeCells = xmlSheetDocument.CreateElement("mergeCells", OXMLDefinesExcel.NameSpace.worksheet);
                                mergeCells.Attributes.Append(xmlSheetDocument.CreateAttribute("count"));
                                mergeCells.Attributes["count"].Value = "0";
                                // sheetDataとその後に決まった要素（sheetProtection、autoFilterなど）の後に入れる
                                XmlNodeList prevNodes = xmlSheets.SelectNodes("w:sheetData|w:sheetCalcPr|w:sheetProtection|w:protectedRanges|w:scenarios|w:autoFilter|w:sortState|w:dataConsolidate|w:customSheetViews", xnmOB);
                                // Places mergeCells right after the last of the listed elements
                                // that exist, because the worksheet schema puts mergeCells after
                                // them. For a plain sheet this is right after sheetData.
                                xmlSheets.InsertAfter(mergeCells, prevNodes[prevNodes.Count - 1]);
                            }

                            XmlNode newMergeCell = xmlSheetDocument.CreateElement("mergeCell", OXMLDefinesExcel.NameSpace.worksheet);
                            newMergeCell.Attributes.Append(xmlSheetDocument.CreateAttribute("ref"));
                            // For example, "A1" and "C2" give ref "A1:C2". The addresses are
                            // written as given, so they must already form a valid range.
                            newMergeCell.Attributes["ref"].Value = addressFrom + ":" + addressTo;
                            mergeCells.AppendChild(newMergeCell);

                            // For example, count "2" becomes "3". int.Parse throws on a
                            // non-numeric count, which ends as false.
                            XmlAttribute countAttribute = mergeCells.Attributes["count"];
                            if (countAttribute != null)
                            {
                                Int64 count = int.Parse(countAttribute.Value);
                                count += 1;
                                mergeCells.Attributes["count"].Value = count.ToString();
                            }
                            else
                            {
                                // Without a count attribute, the child count after the append is
                                // used, so it includes the entry just added.
                                Int64 count = mergeCells.ChildNodes.Count;
                                mergeCells.Attributes.Append(xmlSheetDocument.CreateAttribute("count"));
                                mergeCells.Attributes["count"].Value = count.ToString();
                            }

                            // The whole worksheet XML is rewritten; the change is final when the
                            // document is disposed.
                            Stream sheetStream = worksheetPart.GetStream(FileMode.Create);
                            xmlSheetDocument.Save(sheetStream);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Does not create conditional formatting. It only moves an existing rule block to a new
        /// range, and returns false when the sheet has none.
        /// </summary>
        public bool SetConditionalFormattingRange(string sheetName, string addressFrom, string addressTo)
        {
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    // --- /xl/workbook.xml
                    WorkbookPart workbookPart = document.WorkbookPart;

                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(workbookPart.GetStream());

                    XmlNamespaceManager xnmOB = new XmlNamespaceManager(xmlDocument.NameTable);
                    xnmOB.AddNamespace("d", xmlDocument.DocumentElement.NamespaceURI);
                    xnmOB.AddNamespace("w", OXMLDefinesExcel.NameSpace.worksheet);

                    string xpath = string.Format("//d:sheet[@name={0}]", XPathLiteral(sheetName));

                    XmlNode sheet = xmlDocument.SelectSingleNode(xpath, xnmOB);
                    if (sheet != null)
                    {
                        XmlAttribute sheetAttribute = sheet.Attributes["r:id"];
                        if (sheetAttribute != null)
                        {
                            string rid = sheetAttribute.Value;

                            // 6.それをキーにワークシートsheet=XXXX.xml
                            WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(rid);

                            XmlDocument xmlSheetDocument = new XmlDocument();
                            xmlSheetDocument.XmlResolver = null;
                            xmlSheetDocument.Load(worksheetPart.GetStream());


                            XmlNode xmlSheets = xmlSheetDocument.SelectSingleNode("//w:worksheet", xnmOB);
                            if (workbookPart == null)
                            {
                                return false;
                            }

                            // Only the first conditionalFormatting element in document order is
                            // changed; any others keep their ranges.
                            XmlNode conditionalFormatting =
                                xmlSheetDocument.SelectSingleNode("//w:conditionalFormatting", xnmOB);
                            if (conditionalFormatting == null)
                            {
                                return false;
                            }

                            // A block without sqref is left alone and the method returns false
                            // without saving.
                            XmlAttribute sqrefAttribute = conditionalFormatting.Attributes["sqref"];
                            if (sqrefAttribute == null)
                            {
                                return false;
                            }

                            // For example, "B2" and "B20" set sqref to "B2:B20"; the old range is
                            // replaced, not extended.
                            conditionalFormatting.Attributes["sqref"].Value = addressFrom + ":" + addressTo;

                            // Saved only after every check passes, so each false return leaves the
                            // worksheet unchanged.
                            Stream sheetStream = worksheetPart.GetStream(FileMode.Create);
                            xmlSheetDocument.Save(sheetStream);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        

        
        
        /// <summary>
        /// Excel上のシートの名前を取得
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetSheetName(int num)
        {
            // Without the inherited package there is nothing to read, and null is returned.
            if (myPackage == null)
            {
                return null;
            }

            ArrayList sheetNameList = new ArrayList();

            try
            {
                // The package is opened through the SDK only to read the workbook part; nothing is
                // written back.
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myPackage))
                {
                    // --- /xl/workbook.xml
                    Stream stm = document.WorkbookPart.GetStream();
                    XmlDocument workbookXmlDocument = new XmlDocument();
                    workbookXmlDocument.XmlResolver = null;
                    workbookXmlDocument.Load(stm);

                    XmlNamespaceManager xnm = new XmlNamespaceManager(workbookXmlDocument.NameTable);
                    // Prefix default follows the root namespace, so the lookup works whatever
                    // namespace the workbook uses.
                    xnm.AddNamespace("default", workbookXmlDocument.DocumentElement.NamespaceURI);

                    // sheet一覧をループ
                    foreach (XmlNode sheetNode in workbookXmlDocument.SelectNodes("//default:sheets/default:sheet", xnm))
                    {
                        string sheetName = string.Empty;
                        // A sheet element without a name throws here, and the catch turns that
                        // into a null return.
                        sheetName = sheetNode.Attributes["name"].Value;

                        sheetNameList.Add(sheetName);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            // num is 0-based in document order, so 0 is the first sheet entry. This line is
            // outside the try block, so an out-of-range num throws ArgumentOutOfRangeException
            // instead of returning null.
            return sheetNameList[num].ToString();
        }

        /// <summary>
        /// Excelシートからセル一覧を取得する
        /// スプレッドシート名を指定しない場合は全読み
        /// 指定した場合は指定したシートの値を全部読み込む
        /// 帰り値：arraylist変数：DictionaryEntry型　key->セル番地　value->セルの値
        /// </summary>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        public ArrayList GetCellListExcel(string sheetName)
        {
            // Each returned DictionaryEntry pairs an address such as "B3" with the cell's text.
            // Any exception while reading returns null instead of a partial list.
            if (myPackage == null)
            {
                return null;
            }

            ArrayList cellList = new ArrayList();

            try
            {
                // Opens the inherited package for reading; no part is saved.
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myPackage))
                {
                    // --- /xl/workbook.xml
                    XmlDocument workbookXmlDocument = new XmlDocument();
                    workbookXmlDocument.XmlResolver = null;
                    workbookXmlDocument.Load(document.WorkbookPart.GetStream());

                    // The new name table is shared by the namespace manager and every worksheet
                    // and shared-string document loaded below.
                    NameTable nameTable = new NameTable();
                    XmlNamespaceManager xnm = new XmlNamespaceManager(nameTable);
                    // d and s both map to the SpreadsheetML main namespace, so either prefix
                    // selects the same elements.
                    xnm.AddNamespace("d", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                    xnm.AddNamespace("s", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");

                    XmlNodeList sheetNodeList;

                    // An empty sheetName reads every sheet in workbook order. Any other value
                    // reads only sheets with exactly that name.
                    if (sheetName == "")
                    {
                        sheetNodeList = workbookXmlDocument.SelectNodes(string.Format("//d:sheet"), xnm);
                    }
                    else
                    {
                        sheetNodeList = workbookXmlDocument.SelectNodes(string.Format("//d:sheet[@name={0}]", XPathLiteral(sheetName)), xnm);

                    }

                    // sheet一覧をループ
                    foreach (XmlNode sheetNode in sheetNodeList)
                    {
                        if (sheetNode != null)
                        {
                            // Same qualified-name lookup of r:id as the edit methods: it only
                            // matches when the workbook uses the prefix r.
                            XmlAttribute sheetAttribute = sheetNode.Attributes["r:id"];
                            if (sheetAttribute != null)
                            {
                                string rid = sheetAttribute.Value;

                                // --- /xl/worksheets/sheetX.xml
                                XmlDocument sheetXmlDocument = new XmlDocument(nameTable);
                                sheetXmlDocument.XmlResolver = null;
                                // Resolves the sheet's relationship to its part and loads that
                                // part's XML.
                                sheetXmlDocument.Load(document.WorkbookPart.GetPartById(rid).GetStream());
                                // Visits cells in document order, row by row. A cell with neither
                                // a string type nor a v element adds no entry.
                                foreach (XmlNode worksheetNode in sheetXmlDocument.SelectNodes(string.Format("//d:sheetData/d:row/d:c"), xnm))
                                {
                                    if (worksheetNode != null)
                                    {
                                        XmlAttribute cellRangeAttribute = worksheetNode.Attributes["r"];
                                        string cellRange = string.Empty;
                                        if (cellRangeAttribute != null)
                                        {
                                            cellRange = cellRangeAttribute.Value;
                                        }

                                        // A missing t attribute leaves type empty, which falls
                                        // through to the plain v handling below.
                                        XmlAttribute typeAttribute = worksheetNode.Attributes["t"];
                                        string type = string.Empty;
                                        if (typeAttribute != null)
                                        {
                                            type = typeAttribute.Value;
                                        }

                                        // For formula cells, v holds the last calculated result,
                                        // which is what gets returned; the formula itself is not
                                        // read.
                                        XmlNode value = worksheetNode.SelectSingleNode("d:v", xnm);

                                        // 文字列セルの場合
                                        // '・'の値は<sst>~</sst>間に存在するので番地を取得
                                        if (type == "s")
                                        {
                                            // --- /xl/sharedStrings.xml
                                            if (document.WorkbookPart.SharedStringTablePart != null)
                                            {
                                                // The shared string table is loaded again for every
                                                // string cell; nothing is cached between cells.
                                                XmlDocument sharedStringsXmlDocument = new XmlDocument(nameTable);
                                                sharedStringsXmlDocument.XmlResolver = null;
                                                sharedStringsXmlDocument.Load(document.WorkbookPart.SharedStringTablePart.GetStream());
                                                xnm.AddNamespace("s", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                //値を取得
                                                int id = System.Convert.ToInt32(value.InnerText);
                                                // XPath positions start at 1, so a stored index of 0
                                                // selects si[1]. For example, v "4" reads the fifth
                                                // si entry.
                                                string sstPath = string.Format("//s:sst/s:si[{0}]", (id + 1));

                                                XmlNode s = sharedStringsXmlDocument.SelectSingleNode(sstPath, xnm);

                                                if (s != null)
                                                {
                                                    DictionaryEntry cell = new DictionaryEntry();
                                                    cell.Key = cellRange;
                                                    // Takes the text of the first child of si. For a
                                                    // plain entry that is its t element; for rich text
                                                    // it is only the first run.
                                                    cell.Value = s.FirstChild.InnerText;

                                                    cellList.Add(cell);
                                                }
                                            }
                                        }
                                        // 数値・式などのセルは<v>の値
                                        else if (value != null)
                                        {
                                            // Numbers, booleans, errors and other non-shared
                                            // values come back as the raw text of v, with no
                                            // conversion.
                                            cellList.Add(new DictionaryEntry(cellRange, value.InnerText));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            // Entries follow sheet order, then cell order within each sheet. Addresses from
            // different sheets are not tagged with their sheet.
            return cellList;
        }        
    }
}
