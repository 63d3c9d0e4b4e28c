/*
 * Declares PowerPoint object-model enumerations, COM interfaces and slide-show event delegates for
 * managed code. Each interface member has no body; the runtime forwards every call by its dispatch
 * id to the live PowerPoint object. So a read reflects the presentation as it is at that moment,
 * and a write changes it at once. Interfaces lead to one another through properties: an Effect
 * leads to its Shape, its Timing and, through EffectInformation, its PlaySettings. Font and
 * FillFormat hand out ColorFormat objects, whose RGB holds the actual colour. The enums give fixed
 * numbers for the values these members take and return.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	using Microsoft.Office.Core;

	/// <summary>
	/// Mixed is -1 in the PowerPoint enums, not the -2 used by the core enums, so a shared "mixed"
	/// test cannot use one constant for both.
	/// </summary>
	[Guid("6BF95896-A5B8-44C5-81E1-03D78481C890"), TypeLibType(4160)]
	public enum MsoAnimAfterEffect
	{
		msoAnimAfterEffectDim = 1,
		msoAnimAfterEffectHide = 2,
		msoAnimAfterEffectHideOnNextClick = 3,
		msoAnimAfterEffectMixed = -1,
		msoAnimAfterEffectNone = 0
	}

	/// <summary>
	/// Members are listed by name and each value is explicit, so their order carries no meaning.
	/// Casting an int that no member lists gives an unnamed value without any error, so a switch
	/// over this enum needs a default case.
	/// </summary>
	[Guid("4927EA82-23FB-4F6F-9C8B-4204CEB23D21"), TypeLibType(4160)]
	public enum MsoAnimEffect
	{
		msoAnimEffectAppear = 1,
		/// <summary>
		/// Hex and decimal literals mix freely: 0x2f is 47, which puts ArcUp after Ascend (0x27,
		/// 39) by value even though it is listed first.
		/// </summary>
		msoAnimEffectArcUp = 0x2f,
		msoAnimEffectAscend = 0x27,
		msoAnimEffectBlast = 0x40,
		msoAnimEffectBlinds = 3,
		msoAnimEffectBoldFlash = 0x3f,
		msoAnimEffectBoldReveal = 0x41,
		msoAnimEffectBoomerang = 0x19,
		msoAnimEffectBounce = 0x1a,
		msoAnimEffectBox = 4,
		msoAnimEffectBrushOnColor = 0x42,
		msoAnimEffectBrushOnUnderline = 0x43,
		/// <summary>
		/// 40 written in decimal is the same value as 0x28; the base a literal uses has no effect.
		/// </summary>
		msoAnimEffectCenterRevolve = 40,
		msoAnimEffectChangeFillColor = 0x36,
		msoAnimEffectChangeFont = 0x37,
		msoAnimEffectChangeFontColor = 0x38,
		msoAnimEffectChangeFontSize = 0x39,
		msoAnimEffectChangeFontStyle = 0x3a,
		msoAnimEffectChangeLineColor = 60,
		msoAnimEffectCheckerboard = 5,
		msoAnimEffectCircle = 6,
		msoAnimEffectColorBlend = 0x44,
		msoAnimEffectColorReveal = 0x1b,
		msoAnimEffectColorWave = 0x45,
		msoAnimEffectComplementaryColor = 70,
		msoAnimEffectComplementaryColor2 = 0x47,
		msoAnimEffectContrastingColor = 0x48,
		msoAnimEffectCrawl = 7,
		msoAnimEffectCredits = 0x1c,
		/// <summary>
		/// Zero is also default(MsoAnimEffect), so an unset field of this type reads as Custom.
		/// </summary>
		msoAnimEffectCustom = 0,
		msoAnimEffectDarken = 0x49,
		msoAnimEffectDesaturate = 0x4a,
		msoAnimEffectDescend = 0x2a,
		msoAnimEffectDiamond = 8,
		msoAnimEffectDissolve = 9,
		msoAnimEffectEaseIn = 0x1d,
		msoAnimEffectExpand = 50,
		msoAnimEffectFade = 10,
		msoAnimEffectFadedSwivel = 0x29,
		msoAnimEffectFadedZoom = 0x30,
		msoAnimEffectFlashBulb = 0x4b,
		msoAnimEffectFlashOnce = 11,
		msoAnimEffectFlicker = 0x4c,
		msoAnimEffectFlip = 0x33,
		msoAnimEffectFloat = 30,
		msoAnimEffectFly = 2,
		msoAnimEffectFold = 0x35,
		msoAnimEffectGlide = 0x31,
		msoAnimEffectGrowShrink = 0x3b,
		msoAnimEffectGrowWithColor = 0x4d,
		msoAnimEffectGrowAndTurn = 0x1f,
		msoAnimEffectLighten = 0x4e,
		msoAnimEffectLightSpeed = 0x20,
		msoAnimEffectMediaPause = 0x54,
		msoAnimEffectMediaPlay = 0x53,
		/// <summary>
		/// 150 is the largest value in the enum; every member lies between 0 and 150.
		/// </summary>
		msoAnimEffectMediaPlayFromBookmark = 150,
		msoAnimEffectMediaStop = 0x55,
		msoAnimEffectPath4PointStar = 0x65,
		msoAnimEffectPath5PointStar = 90,
		msoAnimEffectPath6PointStar = 0x60,
		msoAnimEffectPath8PointStar = 0x66,
		msoAnimEffectPathArcDown = 0x7a,
		msoAnimEffectPathArcLeft = 0x88,
		msoAnimEffectPathArcRight = 0x8f,
		msoAnimEffectPathArcUp = 0x81,
		msoAnimEffectPathBean = 0x74,
		msoAnimEffectPathBounceLeft = 0x7e,
		msoAnimEffectPathBounceRight = 0x8b,
		msoAnimEffectPathBuzzsaw = 0x6e,
		msoAnimEffectPathCircle = 0x56,
		msoAnimEffectPathCrescentMoon = 0x5b,
		msoAnimEffectPathCurvedSquare = 0x69,
		msoAnimEffectPathCurvedX = 0x6a,
		msoAnimEffectPathCurvyLeft = 0x85,
		msoAnimEffectPathCurvyRight = 0x92,
		msoAnimEffectPathCurvyStar = 0x6c,
		msoAnimEffectPathDecayingWave = 0x91,
		msoAnimEffectPathDiagonalDownRight = 0x86,
		msoAnimEffectPathDiagonalUpRight = 0x8d,
		msoAnimEffectPathDiamond = 0x58,
		msoAnimEffectPathDown = 0x7f,
		msoAnimEffectPathEqualTriangle = 0x62,
		msoAnimEffectPathFigure8Four = 0x71,
		msoAnimEffectPathFootball = 0x61,
		msoAnimEffectPathFunnel = 0x89,
		msoAnimEffectPathHeart = 0x5e,
		msoAnimEffectPathHeartbeat = 130,
		msoAnimEffectPathHexagon = 0x59,
		msoAnimEffectPathHorizontalFigure8 = 0x6f,
		msoAnimEffectPathInvertedSquare = 0x77,
		msoAnimEffectPathInvertedTriangle = 0x76,
		msoAnimEffectPathLeft = 120,
		msoAnimEffectPathLoopdeLoop = 0x6d,
		msoAnimEffectPathNeutron = 0x72,
		msoAnimEffectPathOctagon = 0x5f,
		msoAnimEffectPathParallelogram = 99,
		msoAnimEffectPathPeanut = 0x70,
		msoAnimEffectPathPentagon = 100,
		msoAnimEffectPathPlus = 0x75,
		msoAnimEffectPathPointyStar = 0x68,
		msoAnimEffectPathRight = 0x95,
		msoAnimEffectPathRightTriangle = 0x57,
		msoAnimEffectPathSCurve1 = 0x90,
		msoAnimEffectPathSCurve2 = 0x7c,
		msoAnimEffectPathSineWave = 0x7d,
		msoAnimEffectPathSpiralLeft = 140,
		msoAnimEffectPathSpiralRight = 0x83,
		msoAnimEffectPathSpring = 0x8a,
		msoAnimEffectPathSquare = 0x5c,
		msoAnimEffectPathStairsDown = 0x93,
		msoAnimEffectPathSwoosh = 0x73,
		msoAnimEffectPathTeardrop = 0x67,
		msoAnimEffectPathTrapezoid = 0x5d,
		msoAnimEffectPathTurnDown = 0x87,
		msoAnimEffectPathTurnRight = 0x79,
		msoAnimEffectPathTurnUp = 0x80,
		msoAnimEffectPathTurnUpRight = 0x8e,
		msoAnimEffectPathUp = 0x94,
		msoAnimEffectPathVerticalFigure8 = 0x6b,
		msoAnimEffectPathWave = 0x84,
		msoAnimEffectPathZigzag = 0x7b,
		msoAnimEffectPeek = 12,
		msoAnimEffectPinwheel = 0x21,
		msoAnimEffectPlus = 13,
		msoAnimEffectRandomBars = 14,
		msoAnimEffectRandomEffects = 0x18,
		msoAnimEffectRiseUp = 0x22,
		msoAnimEffectShimmer = 0x34,
		msoAnimEffectSling = 0x2b,
		msoAnimEffectSpin = 0x3d,
		msoAnimEffectSpinner = 0x2c,
		msoAnimEffectSpiral = 15,
		msoAnimEffectSplit = 0x10,
		msoAnimEffectStretch = 0x11,
		msoAnimEffectStretchy = 0x2d,
		msoAnimEffectStrips = 0x12,
		msoAnimEffectStyleEmphasis = 0x4f,
		msoAnimEffectSwish = 0x23,
		msoAnimEffectSwivel = 0x13,
		msoAnimEffectTeeter = 80,
		msoAnimEffectThinLine = 0x24,
		msoAnimEffectTransparency = 0x3e,
		msoAnimEffectUnfold = 0x25,
		msoAnimEffectVerticalGrow = 0x51,
		msoAnimEffectWave = 0x52,
		msoAnimEffectWedge = 20,
		msoAnimEffectWheel = 0x15,
		msoAnimEffectWhip = 0x26,
		msoAnimEffectWipe = 0x16,
		msoAnimEffectZip = 0x2e,
		msoAnimEffectZoom = 0x17,
	}

	/// <summary>
	/// Numeric order is not timing order: OnPageClick is 1, WithPrevious 2 and AfterPrevious 3.
	/// Compare against members, not with less-than or greater-than.
	/// </summary>
	[Guid("45F2ED98-F126-47EF-9521-420DD5D364AF"), TypeLibType(4160)]
	public enum MsoAnimTriggerType
	{
		msoAnimTriggerAfterPrevious = 3,
		msoAnimTriggerMixed = -1,
		msoAnimTriggerNone = 0,
		msoAnimTriggerOnMediaBookmark = 5,
		msoAnimTriggerOnPageClick = 1,
		msoAnimTriggerOnShapeClick = 4,
		msoAnimTriggerWithPrevious = 2
	}

	/// <summary>
	/// Values fall in groups: 0 none, 1 all text levels, 2 to 6 single text levels, 7 to 11 chart,
	/// and 12 to 26 diagram.
	/// </summary>
	[Guid("4290D45B-433A-452F-8402-447FD15187E0"), TypeLibType(4160)]
	public enum MsoAnimateByLevel
	{
		msoAnimateChartAllAtOnce = 7,
		msoAnimateChartByCategory = 8,
		msoAnimateChartByCategoryElements = 9,
		msoAnimateChartBySeries = 10,
		msoAnimateChartBySeriesElements = 11,
		msoAnimateDiagramAllAtOnce = 12,
		msoAnimateDiagramBreadthByLevel = 0x10,
		msoAnimateDiagramBreadthByNode = 15,
		msoAnimateDiagramClockwise = 0x11,
		msoAnimateDiagramClockwiseIn = 0x12,
		msoAnimateDiagramClockwiseOut = 0x13,
		msoAnimateDiagramCounterClockwise = 20,
		msoAnimateDiagramCounterClockwiseIn = 0x15,
		msoAnimateDiagramCounterClockwiseOut = 0x16,
		msoAnimateDiagramDepthByBranch = 14,
		msoAnimateDiagramDepthByNode = 13,
		msoAnimateDiagramDown = 0x1a,
		msoAnimateDiagramInByRing = 0x17,
		msoAnimateDiagramOutByRing = 0x18,
		msoAnimateDiagramUp = 0x19,
		msoAnimateLevelMixed = -1,
		msoAnimateLevelNone = 0,
		msoAnimateTextByAllLevels = 1,
		msoAnimateTextByFifthLevel = 6,
		/// <summary>
		/// An outline level n maps to value n+1: the first level is 2, the third is 4 and the fifth
		/// is 6.
		/// </summary>
		msoAnimateTextByFirstLevel = 2,
		msoAnimateTextByFourthLevel = 5,
		msoAnimateTextBySecondLevel = 3,
		msoAnimateTextByThirdLevel = 4,
	}

	/// <summary>
	/// ComImport means this type has no managed implementation. An instance only comes from
	/// PowerPoint. DefaultMember marks Item as the member that late-bound callers reach without
	/// naming it.
	/// </summary>
	[ComImport, Guid("914934F2-5A91-11CF-8700-00AA0060263B"), DefaultMember("Item"), TypeLibType(4160)]
	public interface CustomLayouts : Collection
	{
		/// <summary>
		/// Returns the CustomLayout that PowerPoint creates for the given Index; positions in
		/// Office collections count from 1.
		/// </summary>
		[DispId(2003)]
		CustomLayout Add([In] int Index);
		[DispId(11)]
		int Count { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
	}

	/// <summary>
	/// DispId 0 is the COM default-value id and matches DefaultMember("RGB"), so late-bound use of
	/// the object itself reads or writes RGB.
	/// </summary>
	[ComImport, Guid("91493452-5A91-11CF-8700-00AA0060263B"), DefaultMember("RGB")]
	public interface ColorFormat
	{
		/// <summary>
		/// Red sits in the lowest byte: the value is R + G*256 + B*65536. For example, (255,128,0)
		/// gives 255 + 32768 = 33023. Color.ToArgb uses another byte order, while
		/// ColorTranslator.ToOle on a plain RGB colour gives this one.
		/// </summary>
		[DispId(0)]
		int RGB
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
			set;
		}
	}

	/// <summary>
	/// All three delegates share one Guid, which ties them to the same event source. This handler
	/// receives the presentation whose show ended.
	/// </summary>
	[Guid("91493440-5A91-11CF-8700-00AA0060263B")]
	public delegate void EApplication_SlideShowEndEventHandler([In] Presentation Pres);

	/// <summary>
	/// This handler and the next-slide handler both receive the slide-show window, not the slide,
	/// so the handler reads its position from the window.
	/// </summary>
	[Guid("91493440-5A91-11CF-8700-00AA0060263B")]
	public delegate void EApplication_SlideShowNextBuildEventHandler([In] SlideShowWindow Wn);

	[Guid("91493440-5A91-11CF-8700-00AA0060263B")]
	public delegate void EApplication_SlideShowNextSlideEventHandler([In] SlideShowWindow Wn);

	/// <summary>
	/// PlaySettings is only reachable through this read-only object, which comes from
	/// Effect.EffectInformation.
	/// </summary>
	[Guid("914934E2-5A91-11CF-8700-00AA0060263B"), ComImport, TypeLibType(4160)]
	public interface EffectInformation
	{
		[DispId(2008)]
		PlaySettings PlaySettings { [DispId(2008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
	}

	/// <summary>
	/// For each read-write property, the getter and setter carry the same DispId. A dispatch call
	/// picks get or put from that one id, so both accessors must keep matching ids.
	/// </summary>
	[Guid("914934DF-5A91-11CF-8700-00AA0060263B"), TypeLibType(4160), ComImport]
	public interface Effect
	{
		/// <summary>
		/// MoveAfter places this effect relative to another effect, while MoveTo takes an absolute
		/// position counted from 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d6)]
		void MoveAfter([In] Effect Effect);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d4)]
		void MoveTo([In] int toPos);
		[DispId(0x7d3)]
		Shape Shape
		{
			[DispId(0x7d3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d3)]
			set;
		}
		[DispId(0x7d9)]
		Timing Timing { [DispId(0x7d9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		/// <summary>
		/// The setter changes the animation of an existing effect in place. The enum is not
		/// range-checked in C#, and a failing HRESULT from PowerPoint surfaces as a COMException.
		/// </summary>
		[DispId(0x7da)]
		MsoAnimEffect EffectType
		{
			[DispId(0x7da), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7da)]
			set;
		}
		[DispId(0x7e2)]
		EffectInformation EffectInformation { [DispId(0x7e2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
	}

	/// <summary>
	/// Each property goes straight to the shape's fill, with nothing cached on the managed side.
	/// </summary>
	[Guid("9149347E-5A91-11CF-8700-00AA0060263B"), TypeLibType(4160), ComImport]
	public interface FillFormat
	{
		/// <summary>
		/// The ColorFormat returned is tied to this fill, so writing its RGB recolours the fill
		/// without calling the setter.
		/// </summary>
		[DispId(100)]
		ColorFormat BackColor
		{
			[DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
		/// <summary>
		/// 0.0 is opaque and 1.0 is fully clear; 0.25 lets a quarter of what lies behind show
		/// through.
		/// </summary>
		[DispId(0x6f)]
		float Transparency
		{
			[DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6f)]
			set;
		}
	}


	/// <summary>
	/// Text formatting read and written through the tri-state and numeric members below.
	/// </summary>
	[ComImport, TypeLibType(4160), Guid("91493495-5A91-11CF-8700-00AA0060263B")]
	public interface Font
	{
		/// <summary>
		/// Color has no setter, so a colour change goes through Color.RGB.
		/// </summary>
		[DispId(0x7d3)]
		ColorFormat Color { [DispId(0x7d3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		/// <summary>
		/// True may come back as msoTrue (-1) or msoCTrue (1), so test for != msoFalse to catch
		/// both. msoTriStateMixed (-2) is neither true nor false.
		/// </summary>
		[DispId(0x7d4)]
		Microsoft.Office.Core.MsoTriState Bold
		{
			[DispId(0x7d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(0x7d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
		[DispId(0x7d5)]
		Microsoft.Office.Core.MsoTriState Italic
		{
			[DispId(0x7d5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(0x7d5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
		/// <summary>
		/// A float, so fractional sizes such as 10.5 pass through unchanged.
		/// </summary>
		[DispId(0x7de)]
		float Size
		{
			[DispId(0x7de), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7de)]
			set;
		}
		/// <summary>
		/// The getter marshals the name explicitly as a BSTR. The setter has no attribute and
		/// relies on the default string marshalling for COM interface parameters, which is also
		/// BSTR.
		/// </summary>
		[DispId(0x7e0)]
		string NameFarEast
		{
			[DispId(0x7e0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(0x7e0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
	}


	/// <summary>
	/// The members below work on the media of a sound or video shape.
	/// </summary>
	[TypeLibType(4160), Guid("BA72E550-4FF5-48F4-8215-5505F990966F"), ComImport]
	public interface MediaFormat
	{
		/// <summary>
		/// A float read and written directly on the media object.
		/// </summary>
		[DispId(0x7d2)]
		float Volume
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d2)]
			set;
		}
		/// <summary>
		/// Length is read-only; it changes only through operations such as resampling.
		/// </summary>
		[DispId(0x7d4)]
		int Length { [DispId(0x7d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		/// <summary>
		/// The C# compiler fills in the default profile at the call site. Late-bound callers must
		/// pass it themselves.
		/// </summary>
		[DispId(0x7dd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ResampleFromProfile([In] PpResampleMediaProfile profile = PpResampleMediaProfile.ppResampleMediaProfileSmall);
		/// <summary>
		/// ResampleFromProfile returns nothing, so reading this property is how a caller learns how
		/// resampling stands.
		/// </summary>
		[DispId(0x7de)]
		PpMediaTaskStatus ResamplingStatus { [DispId(0x7de), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
	}
}
