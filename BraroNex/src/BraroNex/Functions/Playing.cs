/*
 * Holds the state of the document currently being read aloud. This covers the file name parts,
 * document properties, body text, paragraph progress, text positions and playback flags. Other
 * code reads and writes these public fields directly.
 */
namespace BraroNex.Functions
{
    public class Playing
    {
        public string FileName = "";
        public string FileNameWithPath = "";
        public string FileNameExtension = "";
        public string Title = "";
        public string Subject = "";
        public string Creator = "";
        public string Keywords = "";
        public string Description = "";
        public string Category = "";
        public string ContentStatus = "";
        public string LastModifiedBy = "";
        public string Revision = "";
        public string Created = "";
        public string Modified = "";
        public string Body = "";

        public string ParagraphName = "";
        public int ParagraphCount = 0;
        public int ParagraphIndex = 0;
        public int PlayMode = 0;

        public string playText = "";

        public string playTextWithTag = "";

        public int nProcessingTextSize = 0;
        public int nProcessingPosition = 0;
        public int nProcessingTextPosition = 0;

        public int nPlayingFlag = 0;
        public bool nPause = false;

        public bool bOpenXML = false;

        /// <summary>
        /// -1 means no previous position has been recorded yet. Clear restores this value.
        /// </summary>
        public int nOldPosition = -1;
        public string strOldProcessingText = "";
        public int nSelectionStart = -1;

        public bool bPlaySelected = false;
        public bool bPlaySelectedLoop = false;

        public int fileType = -1;

        /// <summary>
        /// Resets file, property, text and position fields for a new document. It leaves the
        /// playing, pause, OpenXML, selection, paragraph count and index, tagged text and file type
        /// fields as they are.
        /// </summary>
        public void Clear()
        {
            FileName = "";
            FileNameWithPath = "";
            FileNameExtension = "";
            Title = "";
            Subject = "";
            Creator = "";
            Keywords = "";
            Description = "";
            Category = "";
            ContentStatus = "";
            LastModifiedBy = "";
            Revision = "";
            Created = "";
            Modified = "";
            ParagraphName = "";
            Body = "";
            PlayMode = 0;
            playText = "";
            nProcessingTextSize = 0;
            nProcessingPosition = 0;
            nProcessingTextPosition = 0;
            nOldPosition = -1;
            strOldProcessingText = "";
        }
    }
}
