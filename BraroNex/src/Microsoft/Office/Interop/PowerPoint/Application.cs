using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    [Guid("91493440-5A91-11CF-8700-00AA0060263B")]
    public delegate void EApplication_SlideShowOnNextEventHandler([In] SlideShowWindow Wn);

    [ComImport]
    [Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    [CoClass(typeof(ApplicationClass))]
    [TypeIdentifier]
    public interface Application : EApplication_Event
    {
        [DispId(2001)]
        Presentations Presentations { [DispId(2001)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2005)]
        Presentation ActivePresentation { [DispId(2005)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2008)]
        string Path { [DispId(2008)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2014)]
        string Version { [DispId(2014)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2021)]
        void Quit();
        [DispId(2031)]
        Microsoft.Office.Core.MsoTriState Visible { [DispId(2031)] get; [DispId(2031)] [param: In] set; }
    }

    [ComVisible(false)]
    public interface EApplication_Event
    {
        [DispId(2012)]
        event EApplication_SlideShowNextBuildEventHandler SlideShowNextBuild;
        [DispId(2013)]
        event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
        [DispId(2014)]
        event EApplication_SlideShowEndEventHandler SlideShowEnd;
        [DispId(2023)]
        event EApplication_SlideShowOnNextEventHandler SlideShowOnNext;
    }

    [ComImport]
    [Guid("91493462-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Presentations
    {
        [DispId(11)]
        int Count { [DispId(11)] get; }
        [DispId(0)]
        Presentation this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Open([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] Microsoft.Office.Core.MsoTriState ReadOnly = Microsoft.Office.Core.MsoTriState.msoFalse, [In] Microsoft.Office.Core.MsoTriState Untitled = Microsoft.Office.Core.MsoTriState.msoFalse, [In] Microsoft.Office.Core.MsoTriState WithWindow = Microsoft.Office.Core.MsoTriState.msoTrue);
    }

    [ComImport]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Presentation : _Presentation
    {
    }

    [ComImport]
    [Guid("9149346A-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Slide : _Slide
    {
    }

    [ComImport]
    [Guid("91493479-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Shape
    {
        [DispId(105)]
        FillFormat Fill { [DispId(105)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(120)]
        TextEffectFormat TextEffect { [DispId(120)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(121)]
        TextFrame TextFrame { [DispId(121)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2037)]
        MediaFormat MediaFormat { [DispId(2037)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2041)]
        void UpgradeMedia();
    }

    [ComImport]
    [Guid("91493476-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Placeholders
    {
        [DispId(0)]
        Shape this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("914934DE-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Sequence
    {
        [DispId(11)]
        int Count { [DispId(11)] get; }
        [DispId(0)]
        Effect this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Effect AddEffect([In, MarshalAs(UnmanagedType.Interface)] Shape Shape, [In] MsoAnimEffect effectId, [In] MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone, [In] MsoAnimTriggerType trigger = MsoAnimTriggerType.msoAnimTriggerOnPageClick, [In] int Index = -1);
        [DispId(2008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Effect ConvertToAfterEffect([In, MarshalAs(UnmanagedType.Interface)] Effect Effect, [In] MsoAnimAfterEffect After, [In] int DimColor = 0, [In] PpColorSchemeIndex DimSchemeColor = PpColorSchemeIndex.ppNotSchemeColor);
    }

    [ComImport]
    [Guid("9149348E-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface PlaySettings
    {
        [DispId(2004)]
        Microsoft.Office.Core.MsoTriState HideWhileNotPlaying { [DispId(2004)] get; [DispId(2004)] [param: In] set; }
        [DispId(2005)]
        Microsoft.Office.Core.MsoTriState LoopUntilStopped { [DispId(2005)] get; [DispId(2005)] [param: In] set; }
        [DispId(2006)]
        Microsoft.Office.Core.MsoTriState PlayOnEntry { [DispId(2006)] get; [DispId(2006)] [param: In] set; }
        [DispId(2008)]
        Microsoft.Office.Core.MsoTriState PauseAnimation { [DispId(2008)] get; [DispId(2008)] [param: In] set; }
        [DispId(2009)]
        int StopAfterSlides { [DispId(2009)] get; [DispId(2009)] [param: In] set; }
    }

    [ComImport]
    [Guid("91493466-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface PageSetup
    {
        [DispId(2004)]
        float SlideHeight { [DispId(2004)] get; }
        [DispId(2005)]
        float SlideWidth { [DispId(2005)] get; }
        [DispId(2008)]
        Microsoft.Office.Core.MsoOrientation SlideOrientation { [DispId(2008)] get; }
    }

    [ComImport]
    [Guid("9149346C-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Master
    {
        [DispId(2021)]
        CustomLayouts CustomLayouts { [DispId(2021)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("914934F3-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface CustomLayout
    {
    }

    [ComImport]
    [Guid("91493496-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface ParagraphFormat
    {
        [DispId(2003)]
        PpParagraphAlignment Alignment { [DispId(2003)] get; [DispId(2003)] [param: In] set; }
    }

    [ComImport]
    [Guid("91493450-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Collection
    {
    }

    public enum PpSaveAsFileType
    {
        ppSaveAsDefault = 11,
        ppSaveAsOpenXMLShow = 28
    }

    public enum PpResampleMediaProfile
    {
        ppResampleMediaProfileSmall = 2
    }

    public enum PpMediaTaskStatus
    {
        ppMediaTaskStatusNone = 0,
        ppMediaTaskStatusInProgress = 1,
        ppMediaTaskStatusQueued = 2,
        ppMediaTaskStatusDone = 3,
        ppMediaTaskStatusFailed = 4
    }

    public enum PpSlideShowType
    {
        ppShowTypeSpeaker = 1,
        ppShowTypeKiosk = 3
    }

    public enum PpSlideShowRangeType
    {
        ppShowSlideRange = 2
    }

    public enum PpSlideShowAdvanceMode
    {
        ppSlideShowUseSlideTimings = 2
    }

    public enum PpEntryEffect
    {
        ppEffectNone = 0
    }

    public enum PpAutoSize
    {
        ppAutoSizeNone = 0
    }

    public enum PpParagraphAlignment
    {
        ppAlignLeft = 1
    }

    public enum PpColorSchemeIndex
    {
        ppNotSchemeColor = 0
    }
}
