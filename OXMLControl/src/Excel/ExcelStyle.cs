/*
 * Appends font, border, fill and cell-format (xf) entries to a spreadsheet's styles part and
 * returns each new entry's zero-based index so other entries can refer to it. The nested classes
 * carry plain settings. The font, border, fill and xf writers each open the file and load the
 * styles part as an XmlDocument. Each builds one element from the settings, appends it to its
 * collection (creating the collection in schema order if absent), bumps the collection's count
 * attribute and rewrites the part. AddStyleSettingsToStylePart chains the font, border and fill
 * writers and feeds their indexes into a new xf. Any exception becomes -1.
 */
using System;
using System.Linq;
using System.IO;
using OXMLDefinesExcel;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Xml;

namespace OXMLControl.Excel
{
    /// <summary>
    /// Every write method opens and disposes the document itself, so calls are independent and each
    /// one that succeeds leaves its change in the file before the next begins.
    /// </summary>
    public class ExcelStyle : ExcelControl
    {
        /// <summary>
        /// Settings for one font element. Flag booleans become empty child elements only when true.
        /// charset, family, name, scheme and sz are always written, so the defaults below reach the
        /// file unless the caller changes them.
        /// </summary>
        public class StyleFont
        {
            public bool b = false;
            public int charset = 128;

            public bool condense = false;
            public bool extend = false;
            public int family = 2;
            public bool i = false;
            /// <summary>
            /// Written as the name val even when left empty.
            /// </summary>
            public string name = "";
            public bool outline = false;
            public string scheme = "none";
            public bool shadow = false;
            public bool strike = false;
            /// <summary>
            /// Written with the invariant culture, so 10.5 appears as "10.5" whatever the machine's
            /// locale.
            /// </summary>
            public double sz = 11;

            /// <summary>
            /// colorStyle is used as the attribute name on a color child and colorValue as its
            /// value, so "theme" with "1" gives color theme="1". An empty colorStyle leaves the
            /// color element out.
            /// </summary>
            public string colorStyle = "";
            public string colorValue = "";

            /// <summary>
            /// u and vertAlign become val attributes on their own elements only when not the empty
            /// string.
            /// </summary>
            public string u = "";
            public string vertAlign = "";
        };
        /// <summary>
        /// Settings for one border element. Each side string is that side's style attribute, and an
        /// empty string leaves the side out. The matching ColorStyle/ColorValue pair adds a color
        /// child with one attribute named by ColorStyle.
        /// </summary>
        public class StyleBorder
        {
            /// <summary>
            /// These three flags become attributes with value "1" on the border element when true
            /// and are omitted when false.
            /// </summary>
            public bool diagonalDown=false;
            public bool diagonalUp=false;
            public bool outline = false;

            /// <summary>
            /// A side color is written only when the side's style is set; a color pair on an empty
            /// side is ignored.
            /// </summary>
            public string left = "";
            public string leftColorStyle = "";
            public string leftColorValue = "";

            public string right = "";
            public string rightColorStyle = "";
            public string rightColorValue = "";

            public string top = "";
            public string topColorStyle = "";
            public string topColorValue = "";

            public string bottom = "";
            public string bottomColorStyle = "";
            public string bottomColorValue = "";

            public string diagonal = "";
            public string diagonalColorStyle = "";
            public string diagonalColorValue = "";

            public string vertical = "";
            public string verticalColorStyle = "";
            public string verticalColorValue = "";

            public string horizontal = "";
            public string horizontalColorStyle = "";
            public string horizontalColorValue = "";
        };

        /// <summary>
        /// Settings for one pattern fill. AddFillToStylePart returns -1 when patternType or
        /// colorStyle is empty, so both must be set for the fill to be written.
        /// </summary>
        public class StyleFill
        {
            public string patternType = "";
            /// <summary>
            /// Like the font color, colorStyle names the single attribute and colorValue is its
            /// value; it lands on fgColor for "solid" and on bgColor for every other pattern.
            /// </summary>
            public string colorStyle = "";
            public string colorValue = "";
        };
        /// <summary>
        /// Settings for one xf entry in cellXfs. Id fields left at -1 are omitted, booleans become
        /// "1" attributes only when true, and no id is checked against the collection it points
        /// into.
        /// </summary>
        public class StyleXf
        {
            /// <summary>
            /// One alignment attribute, named by alignmentStyle and holding alignmentValue; an
            /// empty alignmentStyle leaves the alignment element out.
            /// </summary>
            public string alignmentStyle = "";
            public string alignmentValue = "";

            /// <summary>
            /// Either flag adds one protection element carrying only the flags that are set.
            /// </summary>
            public bool protectionHidden = false;
            public bool protectionLocked = false;

            public bool quotePrefix = false;
            public bool pivotButton = false;

            /// <summary>
            /// Any value of 0 or more is written as-is; fontId, fillId and borderId can take the
            /// indexes returned by the matching Add methods.
            /// </summary>
            public int numFmtId = -1;
            public int fontId = -1;
            public int fillId = -1;
            public int borderId = -1;
            public int xfId = -1;

            /// <summary>
            /// Each apply flag is written as its own attribute set to "1" when true.
            /// </summary>
            public bool applyNumberFormat = false;
            public bool applyFont = false;
            public bool applyFill = false;
            public bool applyBorder = false;
            public bool applyAlignment = false;
            public bool applyProtection = false;
        };

        /// <summary>
        /// Hands the file name to ExcelControl; the write methods below open myFileName anew on
        /// every call.
        /// </summary>
        public ExcelStyle(string _fileName)
            : base(_fileName)
        {
        }
        #region "StylePart書き込み系"
        /// <summary>
        /// Returns the new font's zero-based position in fonts, or -1 when any step throws.
        /// </summary>
        public int AddFontToStylePart(ExcelStyle.StyleFont style)
        {
            int Result = -1;
            try
            {
                // Opening for editing lets the rewritten styles part be stored when the document
                // is disposed at the end of the using block.
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    //リレーションシップの取得//
                    WorkbookPart workbookpart = document.WorkbookPart;
                    XmlDocument workbookXmlDoc = new XmlDocument();
                    workbookXmlDoc.Load(workbookpart.GetStream());
                    // The w prefix is mapped to NameSpace.worksheet so the XPath lookups below can
                    // match elements in that namespace.
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(workbookXmlDoc.NameTable);
                    xmlNamespaceManager.AddNamespace("d", workbookXmlDoc.DocumentElement.NamespaceURI);
                    xmlNamespaceManager.AddNamespace("w", NameSpace.worksheet);
                    // A workbook without a styles part leaves this null; the next GetStream call
                    // then throws and the method returns -1.
                    WorkbookStylesPart workbookStylesPart = workbookpart.WorkbookStylesPart;
                    XmlDocument stylesXmlDoc = new XmlDocument();
                    stylesXmlDoc.Load(workbookStylesPart.GetStream());


                    //styleに変更加える場合は、ここに記述する//
                    XmlNode fonts = stylesXmlDoc.SelectSingleNode(@"//w:fonts",xmlNamespaceManager);
                    if (fonts == null)
                    {
                        // The union query returns the first existing element that must follow
                        // fonts. If none exists, InsertBefore receives null and appends at the
                        // end, so the new fonts element never lands after a later section.
                        fonts = stylesXmlDoc.CreateElement("fonts", NameSpace.worksheet);
                        fonts.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        fonts.Attributes["count"].Value = "0";
                        //スタイルシートの決まった順の位置に入れる//
                        stylesXmlDoc.DocumentElement.InsertBefore(fonts, stylesXmlDoc.DocumentElement.SelectSingleNode(@"w:fills|w:borders|w:cellStyleXfs|w:cellXfs|w:cellStyles|w:dxfs|w:tableStyles|w:colors|w:extLst", xmlNamespaceManager));
                    }
                    //fontを成形する//
                    XmlNode newFont = stylesXmlDoc.CreateElement("font", NameSpace.worksheet);
                    // Children are appended in this fixed order: b, charset, color, condense,
                    // extend, family, i, name, outline, scheme, shadow, strike, sz, u, vertAlign.
                    if (style.b)
                    {
                        XmlNode newBold = stylesXmlDoc.CreateElement("b",NameSpace.worksheet);
                        newFont.AppendChild(newBold);
                    }
                    XmlNode newCharSet = stylesXmlDoc.CreateElement("charset", NameSpace.worksheet);
                    newCharSet.Attributes.Append(stylesXmlDoc.CreateAttribute("val"));
                    newCharSet.Attributes["val"].Value = style.charset.ToString();
                    newFont.AppendChild(newCharSet);
                    if (!string.IsNullOrEmpty(style.colorStyle))
                    {
                        XmlNode newColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                        // With colorStyle "rgb" and colorValue "FF0000FF" this yields a color
                        // element with rgb set to that value.
                        newColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.colorStyle));
                        newColor.Attributes[style.colorStyle].Value = style.colorValue;
                        newFont.AppendChild(newColor);
                    }
                    if (style.condense)
                    {
                        XmlNode newCondense = stylesXmlDoc.CreateElement("condense", NameSpace.worksheet);
                        newFont.AppendChild(newCondense);
                    }
                    if (style.extend)
                    {
                        XmlNode newExtend = stylesXmlDoc.CreateElement("extend", NameSpace.worksheet);
                        newFont.AppendChild(newExtend);
                    }
                    XmlNode newFamily = stylesXmlDoc.CreateElement("family",NameSpace.worksheet);
                    newFamily.Attributes.Append(stylesXmlDoc.CreateAttribute("val"));
                    newFamily.Attributes["val"].Value = style.family.ToString();
                    newFont.AppendChild(newFamily);
                    if(style.i)
                    {
                        XmlNode newItalic = stylesXmlDoc.CreateElement("i",NameSpace.worksheet);
                        newFont.AppendChild(newItalic);
                    }
                    XmlNode newName = stylesXmlDoc.CreateElement("name",NameSpace.worksheet);
                    newName.Attributes.Append(stylesXmlDoc.CreateAttribute("val"));
                    newName.Attributes["val"].Value = style.name;
                    newFont.AppendChild(newName);
                    if (style.outline)
                    {
                        XmlNode newOutline = stylesXmlDoc.CreateElement("outline",NameSpace.worksheet);
                        newFont.AppendChild(newOutline);
                    }
                    XmlNode newScheme = stylesXmlDoc.CreateElement("scheme",NameSpace.worksheet);
                    newScheme.Attributes.Append(stylesXmlDoc.CreateAttribute("val"));
                    newScheme.Attributes["val"].Value = style.scheme;
                    newFont.AppendChild(newScheme);
                    if (style.shadow)
                    {
                        XmlNode newShadow = stylesXmlDoc.CreateElement("shadow",NameSpace.worksheet);
                        newFont.AppendChild(newShadow);
                    }
                    if (style.strike)
                    {
                        XmlNode newStrike = stylesXmlDoc.CreateElement("strike",NameSpace.worksheet);
                        newFont.AppendChild(newStrike);
                    }
                    XmlNode newSize = stylesXmlDoc.CreateElement("sz",NameSpace.worksheet);
                    newSize.Attributes.Append(stylesXmlDoc.CreateAttribute("val"));
                    // The invariant culture keeps a decimal size written with a period.
                    newSize.Attributes["val"].Value = style.sz.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    newFont.AppendChild(newSize);
                    if (style.u != "")
                    {
                        XmlNode newUnderline = stylesXmlDoc.CreateElement("u",NameSpace.worksheet);
                        newUnderline.Attributes.Append(stylesXmlDoc.CreateAttribute("val"));
                        newUnderline.Attributes["val"].Value = style.u;
                        newFont.AppendChild(newUnderline);
                    }
                    if (style.vertAlign != "")
                    {
                        XmlNode newVertAlign = stylesXmlDoc.CreateElement("vertAlign",NameSpace.worksheet);
                        newVertAlign.Attributes.Append(stylesXmlDoc.CreateAttribute("val"));
                        newVertAlign.Attributes["val"].Value = style.vertAlign;
                        newFont.AppendChild(newVertAlign);
                    }
                    //adding to the style part//
                    fonts.AppendChild(newFont);
                    //update count attribute//
                    XmlAttribute fontsCount = fonts.Attributes["count"];
                    // The new index is taken from the count attribute, not from the child list.
                    // With count="3" the attribute becomes 4 and the method returns 3, so the
                    // result matches the font's position only while count matches the existing
                    // children.
                    if (fontsCount != null)
                    {
                        // A non-numeric count makes int.Parse throw; the catch returns -1 before
                        // the part is rewritten.
                        int count = int.Parse(fontsCount.Value);
                        count = count + 1;
                        fonts.Attributes["count"].Value = count.ToString();
                        Result = count - 1;
                    }
                    else
                    {
                        // ChildNodes already contains the appended font, so with three children
                        // the count becomes 3 and the index 2.
                        int newcount = fonts.ChildNodes.Count;
                        fonts.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        fonts.Attributes["count"].Value = newcount.ToString();
                        Result = newcount - 1;
                    }

                    // FileMode.Create truncates the part, so the saved XML replaces the old
                    // content instead of overwriting only its start.
                    Stream writestream = workbookStylesPart.GetStream(System.IO.FileMode.Create);
                    stylesXmlDoc.Save(writestream);
                }
            }
            catch (Exception)
            {
                // Covers failures to open the file, parse either XML stream or read the count; the
                // caller sees only -1.
                return -1;
            }
            return Result;
        }
        /// <summary>
        /// Follows the same open, build, append, count and rewrite steps as AddFontToStylePart for
        /// the borders collection, returning the new border's index or -1.
        /// </summary>
        public int AddBorderToStylePart(ExcelStyle.StyleBorder style)
        {
            int Result = -1;
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    //リレーションシップの取得//
                    WorkbookPart workbookpart = document.WorkbookPart;
                    XmlDocument workbookXmlDoc = new XmlDocument();
                    workbookXmlDoc.Load(workbookpart.GetStream());
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(workbookXmlDoc.NameTable);
                    xmlNamespaceManager.AddNamespace("d", workbookXmlDoc.DocumentElement.NamespaceURI);
                    xmlNamespaceManager.AddNamespace("w", NameSpace.worksheet);
                    WorkbookStylesPart workbookStylesPart = workbookpart.WorkbookStylesPart;
                    XmlDocument stylesXmlDoc = new XmlDocument();
                    stylesXmlDoc.Load(workbookStylesPart.GetStream());

                    //styleに変更加える場合は、ここに記述する//
                    XmlNode borders = stylesXmlDoc.SelectSingleNode(@"//w:borders", xmlNamespaceManager);
                    // The first borders element in the part is reused; when none exists, one is
                    // created with count 0.
                    if (borders == null)
                    {
                        // The new borders element goes before the first later section found, or at
                        // the end when none of them exists.
                        borders = stylesXmlDoc.CreateElement("borders", NameSpace.worksheet);
                        borders.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        borders.Attributes["count"].Value = "0";
                        //スタイルシートの決まった順の位置に入れる//
                        stylesXmlDoc.DocumentElement.InsertBefore(borders, stylesXmlDoc.DocumentElement.SelectSingleNode(@"w:cellStyleXfs|w:cellXfs|w:cellStyles|w:dxfs|w:tableStyles|w:colors|w:extLst", xmlNamespaceManager));
                    }

                    //boderを成形する//
                    XmlNode newBorder = stylesXmlDoc.CreateElement("border", NameSpace.worksheet);
                    // Diagonal and outline flags are attributes on the border element itself, set
                    // to "1" only when true.
                    if (style.diagonalDown)
                    {
                        newBorder.Attributes.Append(stylesXmlDoc.CreateAttribute("diagonalDown"));
                        newBorder.Attributes["diagonalDown"].Value = "1";
                    }
                    if (style.diagonalUp)
                    {
                        newBorder.Attributes.Append(stylesXmlDoc.CreateAttribute("diagonalUp"));
                        newBorder.Attributes["diagonalUp"].Value = "1";
                    }
                    if (style.outline)
                    {
                        newBorder.Attributes.Append(stylesXmlDoc.CreateAttribute("outline"));
                        newBorder.Attributes["outline"].Value = "1";
                    }

                    // Sides are appended in the order left, right, top, bottom, diagonal,
                    // vertical, horizontal, each only when its style string is not empty.
                    if (style.left != "")
                    {
                        XmlNode leftBorderNode = stylesXmlDoc.CreateElement("left",NameSpace.worksheet);
                        leftBorderNode.Attributes.Append(stylesXmlDoc.CreateAttribute("style"));
                        leftBorderNode.Attributes["style"].Value = style.left;
                        newBorder.AppendChild(leftBorderNode);
                        // The color child sits inside its side element and is skipped when the
                        // side's ColorStyle is empty.
                        if (style.leftColorStyle != "")
                        {
                            XmlNode leftBorderColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                            leftBorderColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.leftColorStyle));
                            leftBorderColor.Attributes[style.leftColorStyle].Value = style.leftColorValue;
                            leftBorderNode.AppendChild(leftBorderColor);
                        }
                    }
                    if (style.right != "")
                    {
                        XmlNode rightBorderNode = stylesXmlDoc.CreateElement("right",NameSpace.worksheet);
                        rightBorderNode.Attributes.Append(stylesXmlDoc.CreateAttribute("style"));
                        rightBorderNode.Attributes["style"].Value = style.right;
                        newBorder.AppendChild(rightBorderNode);
                        if (style.rightColorStyle != "")
                        {
                            XmlNode rightBorderColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                            rightBorderColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.rightColorStyle));
                            rightBorderColor.Attributes[style.rightColorStyle].Value = style.rightColorValue;
                            rightBorderNode.AppendChild(rightBorderColor);
                        }
                    }
                    if (style.top != "")
                    {
                        XmlNode topBorderNode = stylesXmlDoc.CreateElement("top",NameSpace.worksheet);
                        topBorderNode.Attributes.Append(stylesXmlDoc.CreateAttribute("style"));
                        topBorderNode.Attributes["style"].Value = style.top;
                        newBorder.AppendChild(topBorderNode);
                        if (style.topColorStyle != "")
                        {
                            XmlNode topBorderColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                            topBorderColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.topColorStyle));
                            topBorderColor.Attributes[style.topColorStyle].Value = style.topColorValue;
                            topBorderNode.AppendChild(topBorderColor);
                        }
                    }
                    if (style.bottom != "")
                    {
                        XmlNode bottomBorderNode = stylesXmlDoc.CreateElement("bottom",NameSpace.worksheet);
                        bottomBorderNode.Attributes.Append(stylesXmlDoc.CreateAttribute("style"));
                        bottomBorderNode.Attributes["style"].Value = style.bottom;
                        newBorder.AppendChild(bottomBorderNode);
                        if (style.bottomColorStyle != "")
                        {
                            XmlNode bottomBorderColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                            bottomBorderColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.bottomColorStyle));
                            bottomBorderColor.Attributes[style.bottomColorStyle].Value = style.bottomColorValue;
                            bottomBorderNode.AppendChild(bottomBorderColor);
                        }
                    }
                    if (style.diagonal != "")
                    {
                        XmlNode diagonalBorderNode = stylesXmlDoc.CreateElement("diagonal",NameSpace.worksheet);
                        diagonalBorderNode.Attributes.Append(stylesXmlDoc.CreateAttribute("style"));
                        diagonalBorderNode.Attributes["style"].Value = style.diagonal;
                        newBorder.AppendChild(diagonalBorderNode);
                        if (style.diagonalColorStyle != "")
                        {
                            XmlNode diagonalBorderColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                            diagonalBorderColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.diagonalColorStyle));
                            diagonalBorderColor.Attributes[style.diagonalColorStyle].Value = style.diagonalColorValue;
                            diagonalBorderNode.AppendChild(diagonalBorderColor);
                        }
                    }
                    if (style.vertical != "")
                    {
                        XmlNode verticalBorderNode = stylesXmlDoc.CreateElement("vertical",NameSpace.worksheet);
                        verticalBorderNode.Attributes.Append(stylesXmlDoc.CreateAttribute("style"));
                        verticalBorderNode.Attributes["style"].Value = style.vertical;
                        newBorder.AppendChild(verticalBorderNode);
                        if (style.verticalColorStyle != "")
                        {
                            XmlNode verticalBorderColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                            verticalBorderColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.verticalColorStyle));
                            verticalBorderColor.Attributes[style.verticalColorStyle].Value = style.verticalColorValue;
                            verticalBorderNode.AppendChild(verticalBorderColor);
                        }
                    }
                    if (style.horizontal != "")
                    {
                        XmlNode horizontalBorderNode = stylesXmlDoc.CreateElement("horizontal",NameSpace.worksheet);
                        horizontalBorderNode.Attributes.Append(stylesXmlDoc.CreateAttribute("style"));
                        horizontalBorderNode.Attributes["style"].Value = style.horizontal;
                        newBorder.AppendChild(horizontalBorderNode);
                        if (style.horizontalColorStyle != "")
                        {
                            XmlNode horizontalBorderColor = stylesXmlDoc.CreateElement("color",NameSpace.worksheet);
                            horizontalBorderColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.horizontalColorStyle));
                            horizontalBorderColor.Attributes[style.horizontalColorStyle].Value = style.horizontalColorValue;
                            horizontalBorderNode.AppendChild(horizontalBorderColor);
                        }
                    }
                    // The new border is always the last child, so its position equals the old
                    // count when count was accurate.
                    borders.AppendChild(newBorder);
                    //update count attribute//
                    XmlAttribute bordersCount = borders.Attributes["count"];
                    if (bordersCount != null)
                    {
                        // Same counting as fonts: count "1" becomes "2" and the returned index is
                        // 1.
                        int count = int.Parse(bordersCount.Value);
                        count = count + 1;
                        borders.Attributes["count"].Value = count.ToString();
                        Result = count - 1;
                    }
                    else
                    {
                        // Here the count is rebuilt from the children, which already include the
                        // new border.
                        int newcount = borders.ChildNodes.Count;
                        borders.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        borders.Attributes["count"].Value = newcount.ToString();
                        Result = newcount - 1;
                    }
                    // Rewrites the whole styles part; nothing is stored if an earlier step threw.
                    Stream writestream = workbookStylesPart.GetStream(System.IO.FileMode.Create);
                    stylesXmlDoc.Save(writestream);
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return Result;
        }
        public bool AddCellStyleToStylePart()
        {
            return true;
        }
        public bool AddCellStyleXfToStylePart()
        {
            return true;
        }
        /// <summary>
        /// Appends one xf to cellXfs and returns its position there, taken from the count attribute
        /// the same way as the other collections.
        /// </summary>
        public int AddCellXfToStylePart(ExcelStyle.StyleXf style)   //Result is Index (-1:error)//
        {
            int Result = -1;
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    //リレーションシップの取得//
                    WorkbookPart workbookpart = document.WorkbookPart;
                    XmlDocument workbookXmlDoc = new XmlDocument();
                    workbookXmlDoc.Load(workbookpart.GetStream());
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(workbookXmlDoc.NameTable);
                    xmlNamespaceManager.AddNamespace("d", workbookXmlDoc.DocumentElement.NamespaceURI);
                    xmlNamespaceManager.AddNamespace("w", NameSpace.worksheet);
                    WorkbookStylesPart workbookStylesPart = workbookpart.WorkbookStylesPart;
                    XmlDocument stylesXmlDoc = new XmlDocument();
                    stylesXmlDoc.Load(workbookStylesPart.GetStream());

                    //styleに変更加える場合は、ここに記述する//
                    XmlNode cellXfs = stylesXmlDoc.SelectSingleNode(@"//w:cellXfs", xmlNamespaceManager);
                    // An existing cellXfs is reused; otherwise one is created with count 0.
                    if (cellXfs == null)
                    {
                        // The new cellXfs goes before cellStyles, dxfs, tableStyles, colors or
                        // extLst, whichever comes first, or at the end if none exists.
                        cellXfs = stylesXmlDoc.CreateElement("cellXfs", NameSpace.worksheet);
                        cellXfs.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        cellXfs.Attributes["count"].Value = "0";
                        //スタイルシートの決まった順の位置に入れる//
                        stylesXmlDoc.DocumentElement.InsertBefore(cellXfs, stylesXmlDoc.DocumentElement.SelectSingleNode(@"w:cellStyles|w:dxfs|w:tableStyles|w:colors|w:extLst", xmlNamespaceManager));
                    }
                    //xfを成形する//
                    XmlNode newCellXf = stylesXmlDoc.CreateElement("xf", NameSpace.worksheet);
                    // Each id attribute is written only when it is 0 or more, so the -1 defaults
                    // leave it absent.
                    if(style.numFmtId >= 0)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("numFmtId"));
                        newCellXf.Attributes["numFmtId"].Value = style.numFmtId.ToString();
                    }
                    if (style.fontId >= 0)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("fontId"));
                        newCellXf.Attributes["fontId"].Value = style.fontId.ToString();
                    }
                    if (style.fillId >= 0)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("fillId"));
                        newCellXf.Attributes["fillId"].Value = style.fillId.ToString();
                    }
                    if (style.borderId >= 0)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("borderId"));
                        newCellXf.Attributes["borderId"].Value = style.borderId.ToString();
                    }
                    if (style.xfId >= 0)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("xfId"));
                        newCellXf.Attributes["xfId"].Value = style.xfId.ToString();
                    }
                    // These flags follow the same rule: an attribute with "1" when true, nothing
                    // when false.
                    if (style.quotePrefix)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("quotePrefix"));
                        newCellXf.Attributes["quotePrefix"].Value = "1";
                    }
                    if (style.pivotButton)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("pivotButton"));
                        newCellXf.Attributes["pivotButton"].Value = "1";
                    }
                    if (style.applyNumberFormat)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("applyNumberFormat"));
                        newCellXf.Attributes["applyNumberFormat"].Value = "1";
                    }
                    if (style.applyFont)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("applyFont"));
                        newCellXf.Attributes["applyFont"].Value = "1";
                    }
                    if (style.applyFill)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("applyFill"));
                        newCellXf.Attributes["applyFill"].Value = "1";
                    }
                    if (style.applyBorder)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("applyBorder"));
                        newCellXf.Attributes["applyBorder"].Value = "1";
                    }
                    if (style.applyAlignment)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("applyAlignment"));
                        newCellXf.Attributes["applyAlignment"].Value = "1";
                    }
                    if (style.applyProtection)
                    {
                        newCellXf.Attributes.Append(stylesXmlDoc.CreateAttribute("applyProtection"));
                        newCellXf.Attributes["applyProtection"].Value = "1";
                    }
                    // Alignment is a child element with exactly one attribute, named by
                    // alignmentStyle.
                    if (style.alignmentStyle != "")
                    {
                        XmlNode newAlignment = stylesXmlDoc.CreateElement("alignment",NameSpace.worksheet);
                        newAlignment.Attributes.Append(stylesXmlDoc.CreateAttribute(style.alignmentStyle));
                        newAlignment.Attributes[style.alignmentStyle].Value = style.alignmentValue;
                        newCellXf.AppendChild(newAlignment);
                    }
                    // Only the protection flags that are true appear, so a locked-only entry has
                    // no hidden attribute.
                    if (style.protectionHidden || style.protectionLocked)
                    {
                        XmlNode newProtection = stylesXmlDoc.CreateElement("protection",NameSpace.worksheet);
                        if (style.protectionHidden)
                        {
                            newProtection.Attributes.Append(stylesXmlDoc.CreateAttribute("hidden"));
                            newProtection.Attributes["hidden"].Value = "1";
                        }
                        if (style.protectionLocked)
                        {
                            newProtection.Attributes.Append(stylesXmlDoc.CreateAttribute("locked"));
                            newProtection.Attributes["locked"].Value = "1";
                        }
                        newCellXf.AppendChild(newProtection);
                    }
                    //adding to the styles xml//
                    cellXfs.AppendChild(newCellXf);
                    //add attribute to the cellXfs count
                    XmlAttribute cellXfsCount = cellXfs.Attributes["count"];
                    // With count="5" the attribute becomes 6 and the method returns 5.
                    if (cellXfsCount != null)
                    {
                        int count = int.Parse(cellXfsCount.Value);
                        count = count + 1;
                        cellXfs.Attributes["count"].Value = count.ToString();
                        Result = count - 1;
                    }
                    else
                    {
                        // Without a count attribute, the child list including the new xf gives
                        // both the count and the index.
                        int newcount = cellXfs.ChildNodes.Count;
                        cellXfs.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        cellXfs.Attributes["count"].Value = newcount.ToString();
                        Result = newcount - 1;
                    }

                    // Replaces the styles part with the edited XML; the package change is kept
                    // when the using block disposes the document.
                    Stream writestream = workbookStylesPart.GetStream(System.IO.FileMode.Create);
                    stylesXmlDoc.Save(writestream);
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return Result;
        }
        public bool AddColorToStylePart()
        {
            return true;
        }
        public bool AddDxfToStylePart()
        {
            return true;
        }
        public bool AddExtLstToStylePart()
        {
            return true;
        }
        /// <summary>
        /// Appends one fill made of a single patternFill to the fills collection and returns its
        /// index, or -1 for rejected settings or any exception.
        /// </summary>
        public int AddFillToStylePart(ExcelStyle.StyleFill style)
        {
            int Result = -1;
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(myFileName, true))
                {
                    //リレーションシップの取得//
                    WorkbookPart workbookpart = document.WorkbookPart;
                    XmlDocument workbookXmlDoc = new XmlDocument();
                    workbookXmlDoc.Load(workbookpart.GetStream());
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(workbookXmlDoc.NameTable);
                    xmlNamespaceManager.AddNamespace("d", workbookXmlDoc.DocumentElement.NamespaceURI);
                    xmlNamespaceManager.AddNamespace("w", NameSpace.worksheet);
                    WorkbookStylesPart workbookStylesPart = workbookpart.WorkbookStylesPart;
                    XmlDocument stylesXmlDoc = new XmlDocument();
                    stylesXmlDoc.Load(workbookStylesPart.GetStream());

                    //styleに変更加える場合は、ここに記述する//
                    XmlNode fills = stylesXmlDoc.SelectSingleNode(@"//w:fills", xmlNamespaceManager);
                    // The first fills element is reused; a missing one is created with count 0.
                    if (fills == null)
                    {
                        // The new fills element is placed before borders or any later section, or
                        // at the end when none is present.
                        fills = stylesXmlDoc.CreateElement("fills", NameSpace.worksheet);
                        fills.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        fills.Attributes["count"].Value = "0";
                        //スタイルシートの決まった順の位置に入れる//
                        stylesXmlDoc.DocumentElement.InsertBefore(fills, stylesXmlDoc.DocumentElement.SelectSingleNode(@"w:borders|w:cellStyleXfs|w:cellXfs|w:cellStyles|w:dxfs|w:tableStyles|w:colors|w:extLst", xmlNamespaceManager));
                    }
                    //fillを成形する//
                    XmlNode newFill = stylesXmlDoc.CreateElement("fill", NameSpace.worksheet);
                    // Every fill this method writes is a pattern fill; the patternFill element is
                    // wrapped in the new fill.
                    XmlNode newPatternFill = stylesXmlDoc.CreateElement("patternFill", NameSpace.worksheet);

                    if (style.patternType != "")
                    {
                        newPatternFill.Attributes.Append(stylesXmlDoc.CreateAttribute("patternType"));
                        newPatternFill.Attributes["patternType"].Value = style.patternType;
                        // A "solid" pattern stores its color in fgColor; every other pattern type
                        // stores it in bgColor.
                        if (style.patternType == "solid")
                        {
                            if(style.colorStyle != "")
                            {
                                XmlNode newFgColor = stylesXmlDoc.CreateElement("fgColor",NameSpace.worksheet);
                                newFgColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.colorStyle));
                                newFgColor.Attributes[style.colorStyle].Value = style.colorValue;
                                newPatternFill.AppendChild(newFgColor);
                            }
                            else
                            {
                                // Returning inside the using block skips the save, so the file
                                // keeps its old styles, including the absence of any fills element
                                // created above.
                                return -1;
                            }
                        }
                        else
                        {
                            if (style.colorStyle != "")
                            {
                                XmlNode newBgColor = stylesXmlDoc.CreateElement("bgColor",NameSpace.worksheet);
                                newBgColor.Attributes.Append(stylesXmlDoc.CreateAttribute(style.colorStyle));
                                newBgColor.Attributes[style.colorStyle].Value = style.colorValue;
                                newPatternFill.AppendChild(newBgColor);
                            }
                            else
                            {
                                // Same early exit for a non-solid pattern without a color: nothing
                                // is written.
                                return -1;
                            }
                        }
                    }
                    else
                    {
                        // An empty patternType is rejected before any color is considered.
                        return -1;
                    }
                    // The patternFill is attached only after all checks pass.
                    newFill.AppendChild(newPatternFill);

                    //adding to the style part//
                    fills.AppendChild(newFill);
                    //update count attribute//
                    XmlAttribute fillsCount = fills.Attributes["count"];
                    if (fillsCount != null)
                    {
                        // Same counting as the other collections: count "2" becomes "3" and the
                        // index is 2.
                        int count = int.Parse(fillsCount.Value);
                        count = count + 1;
                        fills.Attributes["count"].Value = count.ToString();
                        Result = count - 1;
                    }
                    else
                    {
                        // The rebuilt count includes the newly appended fill.
                        int newcount = fills.ChildNodes.Count;
                        fills.Attributes.Append(stylesXmlDoc.CreateAttribute("count"));
                        fills.Attributes["count"].Value = newcount.ToString();
                        Result = newcount - 1;
                    }

                    // Stores the edited styles part; reached only when the fill passed every
                    // check.
                    Stream writestream = workbookStylesPart.GetStream(System.IO.FileMode.Create);
                    stylesXmlDoc.Save(writestream);
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return Result;
        }
        public bool AddNumFmtToStylePart()
        {
            return true;
        }
        public bool AddTableStyleToStylePart()
        {
            return true;
        }
        /// <summary>
        /// Adds whichever of font, border and fill are non-null, then one xf pointing at them, and
        /// returns the xf's index or -1.
        /// </summary>
        public int AddStyleSettingsToStylePart(ExcelStyle.StyleFont font, ExcelStyle.StyleBorder border, ExcelStyle.StyleFill fill)
        {
            int FontIndex = -1;
            int BorderIndex = -1;
            int FillIndex = -1;
            // Each Add call opens, edits and saves the file on its own, so these run as separate
            // writes in the order font, border, fill.
            if (font != null)
            {
                FontIndex = this.AddFontToStylePart(font);
            }
            if (border != null)
            {
                BorderIndex = this.AddBorderToStylePart(border);
            }
            if (fill != null)
            {
                FillIndex = this.AddFillToStylePart(fill);
            }
            //フォント・罫線・塗りつぶしの追加に失敗した場合はエラー
            if ((font != null && FontIndex < 0) || (border != null && BorderIndex < 0) || (fill != null && FillIndex < 0))
            {
                // A failure stops the xf from being written, but a font or border already added by
                // the calls above stays in the file.
                return -1;
            }
            // A null argument leaves its id at -1, so that attribute is omitted. numFmtId, xfId,
            // the apply flags, alignment and protection keep their defaults and are also left out.
            StyleXf style = new StyleXf();
            style.fontId = FontIndex;
            style.borderId = BorderIndex;
            style.fillId = FillIndex;

            // For new font 4, border 2 and no fill, the xf gets fontId 4 and borderId 2 and no
            // fillId.
            return this.AddCellXfToStylePart(style);
        }
        #endregion
    }
}
