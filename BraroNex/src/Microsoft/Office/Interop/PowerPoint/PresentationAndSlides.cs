/*
 * Declares COM interfaces through which managed code drives PowerPoint. A presentation exposes its
 * slides, master, page setup, show settings, and save, close and video-export calls. Each slide
 * exposes its shapes, transition, notes page and animation timeline, and text is read and written
 * through a TextFrame's TextRange. Every interface is ComImport with a fixed GUID and
 * TypeIdentifier, so the runtime treats it as equivalent to the PowerPoint type that carries the
 * same GUID. Every member carries a DispId naming the dispatch identifier used for the call, and
 * each accessor repeats its property's DispId so that get and set reach the same member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Marshal = System.Runtime.InteropServices.Marshal;
using System.Collections;
using System.Reflection;
using System.Security;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Gives access to a slide's main animation sequence, which is the only member declared here.
    /// </summary>
    [ComImport]
    [Guid("914934DC-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface TimeLine
    {
        [DispId(2003)]
        Sequence MainSequence { [DispId(2003)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("914934E0-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Timing
    {
        [DispId(2003)]
        float Duration { [DispId(2003)] get; [DispId(2003)] [param: In] set; }
    }

    /// <summary>
    /// Shape collection of a slide or slide range. Because it derives from IEnumerable, callers can
    /// iterate it with foreach, and the runtime obtains the enumerator from the COM object.
    /// </summary>
    [ComImport]
    [Guid("91493475-5A91-11CF-8700-00AA0060263B")]
    [DefaultMember("Item")]
    [TypeIdentifier]
    public interface Shapes : System.Collections.IEnumerable
    {
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Shape AddTextbox([In] Microsoft.Office.Core.MsoTextOrientation Orientation, [In] float Left, [In] float Top, [In] float Width, [In] float Height);

        [DispId(2007)]
        Placeholders Placeholders
        {
            [DispId(2007)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// When arguments are omitted, the media is placed at left 0 and top 0, and -1 is passed
        /// unchanged for both width and height.
        /// </summary>
        [DispId(2011)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Shape AddMediaObject([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] float Left = 0f, [In] float Top = 0f, [In] float Width = (-1f), [In] float Height = (-1f));

        /// <summary>
        /// Adds link and embed flags to AddMediaObject. With the defaults the file is not linked
        /// and is saved inside the presentation, while position and size defaults match
        /// AddMediaObject.
        /// </summary>
        [DispId(2015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Shape AddMediaObject2([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] Microsoft.Office.Core.MsoTriState LinkToFile = Microsoft.Office.Core.MsoTriState.msoFalse, [In] Microsoft.Office.Core.MsoTriState SaveWithDocument = Microsoft.Office.Core.MsoTriState.msoTrue, [In] float Left = 0f, [In] float Top = 0f, [In] float Width = (-1f), [In] float Height = (-1f));
    }

    [ComImport]
    [Guid("91493482-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface TextEffectFormat
    {
        /// <summary>
        /// The string crosses as a BSTR in both directions, so the marshaler converts it between
        /// managed and native form on each get and set.
        /// </summary>
        [DispId(110)]
        string Text
        {
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(110)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    [ComImport]
    [Guid("91493484-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface TextFrame
    {
        /// <summary>
        /// Entry point for reading or replacing a frame's text and formatting.
        /// </summary>
        [DispId(2004)]
        TextRange TextRange
        {
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2007)]
        Microsoft.Office.Core.MsoVerticalAnchor VerticalAnchor
        {
            [DispId(2007)]
            get;
            [DispId(2007)]
            [param: In]
            set;
        }
        [DispId(2008)]
        PpAutoSize AutoSize
        {
            [DispId(2008)]
            get;
            [DispId(2008)]
            [param: In]
            set;
        }
        [DispId(2009)]
        Microsoft.Office.Core.MsoTriState WordWrap
        {
            [DispId(2009)]
            get;
            [DispId(2009)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// DefaultMember names Text, and Text uses dispatch id 0, the default-value id. Late-bound code
    /// that uses this object as a value therefore reads or writes its text.
    /// </summary>
    [ComImport]
    [Guid("9149348F-5A91-11CF-8700-00AA0060263B")]
    [DefaultMember("Text")]
    [TypeIdentifier]
    public interface TextRange : Collection
    {
        [DispId(0)]
        string Text
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Font and ParagraphFormat return interfaces that format the characters covered by this
        /// range.
        /// </summary>
        [DispId(2022)]
        Font Font
        {
            [DispId(2022)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2023)]
        ParagraphFormat ParagraphFormat
        {
            [DispId(2023)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Root of the object graph for one open presentation: slides, master, page setup and show
    /// settings are all reached from here.
    /// </summary>
    [ComImport]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface _Presentation
    {
        [DispId(2001)]
        Application Application
        {
            [DispId(2001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2003)]
        Master SlideMaster
        {
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2011)]
        Slides Slides
        {
            [DispId(2011)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2012)]
        PageSetup PageSetup
        {
            [DispId(2012)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2015)]
        SlideShowSettings SlideShowSettings
        {
            [DispId(2015)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2024)]
        string FullName
        {
            [DispId(2024)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Reports or overrides the unsaved-changes flag as a tri-state; assigning it changes only
        /// the flag and does not write the file.
        /// </summary>
        [DispId(2027)]
        Microsoft.Office.Core.MsoTriState Saved
        {
            [DispId(2027)]
            get;
            [DispId(2027)]
            [param: In]
            set;
        }
        /// <summary>
        /// Writes to the presentation's current file, whose path FullName reports. SaveAs writes to
        /// a given path instead.
        /// </summary>
        [DispId(2035)]
        void Save();
        /// <summary>
        /// When arguments are omitted, the default file format is used and msoTriStateMixed is
        /// passed for font embedding.
        /// </summary>
        [DispId(2036)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, [In] Microsoft.Office.Core.MsoTriState EmbedTrueTypeFonts = Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
        [DispId(2039)]
        void Close();
        /// <summary>
        /// Window of this presentation's running show; SlideShowSettings.Run also returns one.
        /// </summary>
        [DispId(2047)]
        SlideShowWindow SlideShowWindow
        {
            [DispId(2047)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2081)]
        string WritePassword
        {
            [DispId(2081)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2081)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Lets callers poll an export started by CreateVideo, which returns before the video file
        /// is finished.
        /// </summary>
        [DispId(2122)]
        PpMediaTaskStatus CreateVideoStatus
        {
            [DispId(2122)]
            get;
        }
        /// <summary>
        /// When arguments are omitted, recorded timings and narrations are used, with a default
        /// slide duration of 5, vertical resolution 720, 30 frames per second and quality 85.
        /// </summary>
        [DispId(2123)]
        void CreateVideo([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool UseTimingsAndNarrations = true, [In] int DefaultSlideDuration = 5, [In] int VertResolution = 720, [In] int FramesPerSecond = 30, [In] int Quality = 85);
    }

    /// <summary>
    /// Per-slide interface covering shapes, transition, notes page, image export and animation
    /// timeline.
    /// </summary>
    [ComImport]
    [Guid("9149346A-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface _Slide
    {
        [DispId(2003)]
        Shapes Shapes
        {
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2005)]
        SlideShowTransition SlideShowTransition
        {
            [DispId(2005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Typed as SlideRange rather than a slide, so notes content is reached through that
        /// range's Shapes collection.
        /// </summary>
        [DispId(2022)]
        SlideRange NotesPage
        {
            [DispId(2022)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// FilterName picks the output graphics format by name, such as "PNG". ScaleWidth and
        /// ScaleHeight are 0 when omitted.
        /// </summary>
        [DispId(2025)]
        void Export([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilterName, [In] int ScaleWidth = 0, [In] int ScaleHeight = 0);
        [DispId(2031)]
        TimeLine TimeLine
        {
            [DispId(2031)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("91493469-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface Slides : Collection
    {
        [DispId(11)]
        int Count { [DispId(11)] get; }
        /// <summary>
        /// Index is marshalled as a VARIANT, and dispatch id 0 makes this the default member. Slide
        /// positions start at 1, so this[1] is the first slide and this[Count] the last.
        /// </summary>
        [DispId(0)]
        Slide this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Inserts a slide using the given custom layout. Index 1 puts it first, and Count + 1
        /// appends it after the last slide.
        /// </summary>
        [DispId(2008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Slide AddSlide([In] int Index, [In, MarshalAs(UnmanagedType.Interface)] CustomLayout pCustomLayout);

    }


    /// <summary>
    /// Enumerable like Shapes; only its Shapes collection is declared.
    /// </summary>
    [ComImport]
    [Guid("9149346B-5A91-11CF-8700-00AA0060263B")]
    [DefaultMember("Item")]
    [TypeIdentifier]
    public interface SlideRange : System.Collections.IEnumerable
    {
        [DispId(2003)]
        Shapes Shapes
        {
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// These settings must be assigned before Run, which starts the show with the values current at
    /// that moment. RangeType decides whether StartingSlide and EndingSlide limit the show to that
    /// span.
    /// </summary>
    [ComImport]
    [Guid("9149345A-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface SlideShowSettings
    {
        [DispId(2005)]
        int StartingSlide
        {
            [DispId(2005)]
            get;
            [DispId(2005)]
            [param: In]
            set;
        }
        [DispId(2006)]
        int EndingSlide
        {
            [DispId(2006)]
            get;
            [DispId(2006)]
            [param: In]
            set;
        }
        [DispId(2007)]
        PpSlideShowAdvanceMode AdvanceMode
        {
            [DispId(2007)]
            get;
            [DispId(2007)]
            [param: In]
            set;
        }
        /// <summary>
        /// Starts the show and returns its window, whose View is used for navigation.
        /// </summary>
        [DispId(2008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideShowWindow Run();
        [DispId(2009)]
        Microsoft.Office.Core.MsoTriState LoopUntilStopped
        {
            [DispId(2009)]
            get;
            [DispId(2009)]
            [param: In]
            set;
        }
        [DispId(2010)]
        PpSlideShowType ShowType
        {
            [DispId(2010)]
            get;
            [DispId(2010)]
            [param: In]
            set;
        }
        [DispId(2014)]
        PpSlideShowRangeType RangeType
        {
            [DispId(2014)]
            get;
            [DispId(2014)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// AdvanceOnTime must be msoTrue for AdvanceTime to move on automatically. Duration is the
    /// length of the transition effect itself, separate from AdvanceTime.
    /// </summary>
    [ComImport]
    [Guid("91493471-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface SlideShowTransition
    {
        [DispId(2004)]
        Microsoft.Office.Core.MsoTriState AdvanceOnTime
        {
            [DispId(2004)]
            get;
            [DispId(2004)]
            [param: In]
            set;
        }
        [DispId(2005)]
        float AdvanceTime
        {
            [DispId(2005)]
            get;
            [DispId(2005)]
            [param: In]
            set;
        }
        [DispId(2006)]
        PpEntryEffect EntryEffect
        {
            [DispId(2006)]
            get;
            [DispId(2006)]
            [param: In]
            set;
        }

        [DispId(2011)]
        float Duration
        {
            [DispId(2011)]
            get;
            [DispId(2011)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Navigation of a running show: Next and Previous step through builds and slides, GotoSlide
    /// jumps, and Exit ends the show.
    /// </summary>
    [ComImport]
    [Guid("91493459-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface SlideShowView
    {
        [DispId(2019)]
        void Next();
        [DispId(2020)]
        void Previous();
        /// <summary>
        /// Index is a slide number. ResetSlide defaults to msoTrue when omitted, which restarts the
        /// target slide's animations rather than resuming them.
        /// </summary>
        [DispId(2021)]
        void GotoSlide([In] int Index, [In] Microsoft.Office.Core.MsoTriState ResetSlide = Microsoft.Office.Core.MsoTriState.msoTrue);
        [DispId(2025)]
        void Exit();

        /// <summary>
        /// Read-only position of the slide currently shown.
        /// </summary>
        [DispId(2027)]
        int CurrentShowPosition
        {
            [DispId(2027)]
            get;
        }


    }
}
