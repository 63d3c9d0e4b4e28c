using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using A = DocumentFormat.OpenXml.Drawing;

namespace OXMLControl.PPT
{
    /// <summary>
    /// [PowerPointファイル操作] クラス（スライドのノート）
    /// </summary>
    public class PPTControl : OXMLControl
    {
        public PPTControl(string fileName)
            : base(fileName)
        {
        }

        /// <summary>
        /// 全スライドのノートの文字列を取得する（段落は"\n"で区切る、ノートがないスライドは""）
        /// </summary>
        /// <returns>スライド順のノートの文字列</returns>
        public List<string> GetNoteTextList()
        {
            List<string> noteList = new List<string>();
            // Requires a successful OpenPackage. Per the OpenPackage summary, disposing the
            // document closes myPackage, so each later read needs OpenPackage again.
            using (PresentationDocument document = PresentationDocument.Open(myPackage))
            {
                PresentationPart presentationPart = document.PresentationPart;
                // Slide IDs come in presentation order, which defines the 1-based numbering that
                // WriteNoteText uses.
                foreach (SlideId slideId in presentationPart.Presentation.Descendants<SlideId>())
                {
                    NotesSlidePart notesPart = ((SlidePart)presentationPart.GetPartById(slideId.RelationshipId)).NotesSlidePart;
                    // Slides without notes, or without a body placeholder, still add "" so list
                    // index i stays slide i+1.
                    Shape body = notesPart == null ? null : GetNoteBody(notesPart.NotesSlide);
                    if (body == null || body.TextBody == null)
                    {
                        noteList.Add("");
                        continue;
                    }
                    // 段落内の改行（a:br）は"\n"にする
                    noteList.Add(string.Join("\n", body.TextBody.Elements<A.Paragraph>().Select(
                        p => string.Concat(p.ChildElements.Select(e => e is A.Break ? "\n" : e.InnerText)))));
                }
            }
            return noteList;
        }

        /// <summary>
        /// スライドのノートに文字列を書き込む（改行ごとに段落にする）
        /// </summary>
        /// <param name="slideNumber">スライド番号（1から）</param>
        /// <param name="text">ノートの文字列</param>
        /// <returns>書き込めなかった場合はfalse</returns>
        public bool WriteNoteText(int slideNumber, string text)
        {
            try
            {
                // 読み込み用に開いたパッケージを閉じて、書き込み用に開く
                Dispose();
                using (PresentationDocument document = PresentationDocument.Open(myFileName, true))
                {
                    PresentationPart presentationPart = document.PresentationPart;
                    // An out-of-range slideNumber makes ElementAt throw, which is caught below and
                    // gives false.
                    SlideId slideId = presentationPart.Presentation.Descendants<SlideId>().ElementAt(slideNumber - 1);
                    SlidePart slidePart = (SlidePart)presentationPart.GetPartById(slideId.RelationshipId);

                    // ノートがないスライドにはノートのパートを作成する
                    NotesSlidePart notesPart = slidePart.NotesSlidePart;
                    if (notesPart == null)
                    {
                        // The new notes part is linked to its slide and to a notes master,
                        // creating the master when the presentation has none.
                        notesPart = slidePart.AddNewPart<NotesSlidePart>();
                        notesPart.FeedData(GetResourceStream("notesSlide.xml"));
                        notesPart.AddPart(slidePart);
                        notesPart.AddPart(presentationPart.NotesMasterPart ?? CreateNotesMaster(presentationPart));
                    }

                    // A notes slide without a body placeholder gives null here; the exception that
                    // follows is caught and returns false.
                    Shape body = GetNoteBody(notesPart.NotesSlide);
                    if (body.TextBody == null)
                    {
                        // A text body needs bodyPr and lstStyle ahead of its paragraphs.
                        body.TextBody = new TextBody(new A.BodyProperties(), new A.ListStyle());
                    }
                    body.TextBody.RemoveAllChildren<A.Paragraph>();
                    // "\r\n" is listed first so it counts as one break: "a\r\n\r\nb" gives three
                    // paragraphs with an empty middle one, and "" gives one empty paragraph.
                    foreach (string line in text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None))
                    {
                        body.TextBody.Append(new A.Paragraph(new A.Run(new A.Text(line))));
                    }
                    notesPart.NotesSlide.Save();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ノートの本文のプレースホルダー（type="body"）を探す
        /// </summary>
        private static Shape GetNoteBody(NotesSlide notesSlide)
        {
            // The first shape with a body placeholder is used; placeholders without a type
            // attribute never match.
            return notesSlide.Descendants<Shape>().FirstOrDefault(s => s.Descendants<PlaceholderShape>().Any(
                ph => ph.Type != null && ph.Type.Value == PlaceholderValues.Body));
        }

        /// <summary>
        /// ノート マスターを作成する（テーマはスライド マスターのテーマをコピーする）
        /// </summary>
        private static NotesMasterPart CreateNotesMaster(PresentationPart presentationPart)
        {
            NotesMasterPart masterPart = presentationPart.AddNewPart<NotesMasterPart>();
            masterPart.FeedData(GetResourceStream("notesMaster.xml"));
            // The notes master gets its own theme part, copied from the first slide master's
            // theme.
            masterPart.AddNewPart<ThemePart>().FeedData(presentationPart.SlideMasterParts.First().ThemePart.GetStream());
            // This replaces the whole ID list; it is reached only when no notes master part
            // exists.
            presentationPart.Presentation.NotesMasterIdList = new NotesMasterIdList(
                new NotesMasterId() { Id = presentationPart.GetIdOfPart(masterPart) });
            return masterPart;
        }
    }
}
