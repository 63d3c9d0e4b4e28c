/*
 * Builds small .pptx packages in temp files with the Open XML SDK and checks the notes API against
 * them. MakePptx writes a presentation with one master, one layout, a theme and the requested
 * number of slides without notes. The tests open those files through OXMLControl and PPTControl,
 * write notes, then reread the package with the SDK validator and with PPTControl to confirm the
 * result. MakePptx is public because the form tests build their presentations from it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Validation;
using OXMLControl.PPT;
using Xunit;

namespace Tests.Library
{
    public class PPTControlTests
    {
        /// <summary>
        /// Namespace declarations put on every part's root element, so the a:, r: and p: prefixes
        /// in the fragments below resolve.
        /// </summary>
        const string NS = "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"";
        /// <summary>
        /// Common slide data with an empty shape tree holding only the required group-shape
        /// properties; the layout, the master and every slide reuse it.
        /// </summary>
        const string TREE = "<p:cSld><p:spTree><p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/></p:spTree></p:cSld>";

        /// <summary>
        /// Replaces the part's content with the UTF-8 bytes of the given XML string.
        /// </summary>
        static void Feed(OpenXmlPart part, string xml)
        {
            part.FeedData(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
        }

        /// <summary>
        /// The theme's fill, line, effect and background style lists each get three identical
        /// entries from this.
        /// </summary>
        static string Repeat3(string xml)
        {
            return xml + xml + xml;
        }

        /// テスト用の小さな.pptx（タイトル付き、ノートのないスライド）
        public static string MakePptx(int slides)
        {
            // A GUID name keeps files from repeated runs apart; the caller gets the path and the
            // file stays in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pptx");
            using (PresentationDocument doc = PresentationDocument.Create(file, PresentationDocumentType.Presentation))
            {
                doc.PackageProperties.Title = "ナレーション";
                PresentationPart pp = doc.AddPresentationPart();
                // The master is the presentation's rId1, so slides start at rId2.
                SlideMasterPart master = pp.AddNewPart<SlideMasterPart>("rId1");
                SlideLayoutPart layout = master.AddNewPart<SlideLayoutPart>("rId1");
                // The layout needs a relationship back to its master; the master's sldLayoutIdLst
                // below reaches the layout through the master's own rId1.
                layout.AddPart(master);
                Feed(layout, "<p:sldLayout " + NS + ">" + TREE + "</p:sldLayout>");
                // One black colour for each of the twelve scheme slots, in the order listed.
                string colors = string.Concat("dk1 lt1 dk2 lt2 accent1 accent2 accent3 accent4 accent5 accent6 hlink folHlink".Split(' ').Select(c => "<a:" + c + "><a:srgbClr val=\"000000\"/></a:" + c + ">"));
                string font = "<a:latin typeface=\"Arial\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/>";
                string fill = Repeat3("<a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill>");
                Feed(master.AddNewPart<ThemePart>("rId2"), "<a:theme " + NS + " name=\"T\"><a:themeElements><a:clrScheme name=\"C\">" + colors
                    + "</a:clrScheme><a:fontScheme name=\"F\"><a:majorFont>" + font + "</a:majorFont><a:minorFont>" + font + "</a:minorFont></a:fontScheme><a:fmtScheme name=\"S\"><a:fillStyleLst>" + fill
                    + "</a:fillStyleLst><a:lnStyleLst>" + Repeat3("<a:ln/>") + "</a:lnStyleLst><a:effectStyleLst>" + Repeat3("<a:effectStyle><a:effectLst/></a:effectStyle>")
                    + "</a:effectStyleLst><a:bgFillStyleLst>" + fill + "</a:bgFillStyleLst></a:fmtScheme></a:themeElements></a:theme>");
                Feed(master, "<p:sldMaster " + NS + ">" + TREE + "<p:clrMap bg1=\"lt1\" tx1=\"dk1\" bg2=\"lt2\" tx2=\"dk2\" accent1=\"accent1\" accent2=\"accent2\" accent3=\"accent3\" accent4=\"accent4\" accent5=\"accent5\" accent6=\"accent6\" hlink=\"hlink\" folHlink=\"folHlink\"/>"
                    + "<p:sldLayoutIdLst><p:sldLayoutId id=\"2147483649\" r:id=\"rId1\"/></p:sldLayoutIdLst></p:sldMaster>");
                string ids = "";
                for (int i = 0; i < slides; i++)
                {
                    // Slide i gets relationship rId(i+2) and sldId 256+i; for 3 slides that is
                    // rId2..rId4 and ids 256..258, listed in order, so sldIdLst order is slide
                    // order.
                    SlidePart slide = pp.AddNewPart<SlidePart>("rId" + (i + 2));
                    slide.AddPart(layout);
                    Feed(slide, "<p:sld " + NS + ">" + TREE + "</p:sld>");
                    ids += "<p:sldId id=\"" + (256 + i) + "\" r:id=\"rId" + (i + 2) + "\"/>";
                }
                // Written last, after all parts exist, so every r:id in the master and slide id
                // lists names a relationship created above.
                Feed(pp, "<p:presentation " + NS + "><p:sldMasterIdLst><p:sldMasterId id=\"2147483648\" r:id=\"rId1\"/></p:sldMasterIdLst><p:sldIdLst>" + ids
                    + "</p:sldIdLst><p:sldSz cx=\"9144000\" cy=\"6858000\"/><p:notesSz cx=\"6858000\" cy=\"9144000\"/></p:presentation>");
            }
            return file;
        }

        [Fact]
        public void OpenPackage_GetsTitle_AndFailsOnNonPackage()
        {
            // The text file has content but is not a zip package, so opening it must fail.
            string pptx = MakePptx(1), text = Path.GetTempFileName();
            File.WriteAllText(text, "ノート");
            using (OXMLControl.OXMLControl ox = new OXMLControl.OXMLControl(pptx))
            {
                Assert.True(ox.OpenPackage());
                Assert.Equal("ナレーション", ox.GetCoreFilePropaties(OXMLControl.OXMLDefines.Properties.Title));
            }
            using (OXMLControl.OXMLControl ox = new OXMLControl.OXMLControl(text))
            {
                Assert.False(ox.OpenPackage());
            }
        }

        /// <summary>
        /// slide is 1-based; false when the package cannot be opened or the note cannot be written.
        /// </summary>
        static bool Write(string file, int slide, string text)
        {
            // プログラム（ノートの保存）と同じ使い方
            using (PPTControl pc = new PPTControl(file))
            {
                return pc.OpenPackage() && pc.WriteNoteText(slide, text);
            }
        }

        [Fact]
        public void WriteNoteText_CreatesAndOverwritesNotes()
        {
            string file = MakePptx(3);
            // Writes slide 2 of 3 with a CRLF; the two lines must become two separate DrawingML
            // paragraphs.
            Assert.True(Write(file, 2, "一行目\r\n二行目"));
            using (PresentationDocument doc = PresentationDocument.Open(file, false))
            {
                Assert.Empty(new OpenXmlValidator().Validate(doc).Select(e => e.Description));
                // Slides are resolved through sldIdLst rather than SlideParts, so the array
                // follows presentation order.
                SlidePart[] slides = doc.PresentationPart.Presentation.SlideIdList.Elements<SlideId>().Select(s => (SlidePart)doc.PresentationPart.GetPartById(s.RelationshipId)).ToArray();
                Assert.Equal(new[] { false, true, false }, slides.Select(s => s.NotesSlidePart != null));
                Assert.Equal(new[] { "一行目", "二行目" }, slides[1].NotesSlidePart.NotesSlide.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>().Select(p => p.InnerText));
                // The notes slide must link back to the same slide part.
                Assert.Same(slides[1], slides[1].NotesSlidePart.SlidePart);
            }
            Assert.True(Write(file, 2, "上書き"));
            Assert.True(Write(file, 3, "三\n枚目"));
            // Slide 4 of a 3-slide deck is out of range and must report failure.
            Assert.False(Write(file, 4, "ない"));
            using (PPTControl pc = new PPTControl(file))
            {
                Assert.True(pc.OpenPackage());
                // Slide 1 never got notes and reads as ""; the LF written to slide 3 comes back as
                // an LF.
                Assert.Equal(new[] { "", "上書き", "三\n枚目" }, pc.GetNoteTextList());
            }
            using (PresentationDocument doc = PresentationDocument.Open(file, false))
            {
                Assert.Empty(new OpenXmlValidator().Validate(doc).Select(e => e.Description));
                // Several notes writes must share one notes master rather than add a new one each
                // time.
                Assert.Single(doc.PresentationPart.GetPartsOfType<NotesMasterPart>());
            }
        }
    }
}
