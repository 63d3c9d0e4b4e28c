// Stand-in for PowerPoint (a host program not available here): the application object behind
// `new Microsoft.Office.Interop.PowerPoint.Application()`, its open presentations and its slide-show events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using P = DocumentFormat.OpenXml.Presentation;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>
	/// [PowerPoint 本体] 開いているプレゼンテーションの一覧とイベント
	/// </summary>
	internal class ApplicationClass : Application, Presentations
	{
		private List<PresentationClass> open = new List<PresentationClass>();
		// COM のイベントと同じく、Application を作ったスレッドで発生させる
		private SynchronizationContext ui = SynchronizationContext.Current;
		private Thread uiThread = Thread.CurrentThread;

		public event EApplication_SlideShowNextBuildEventHandler SlideShowNextBuild;
		public event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
		public event EApplication_SlideShowEndEventHandler SlideShowEnd;
		public event EApplication_SlideShowOnNextEventHandler SlideShowOnNext;

		public Presentations Presentations => this;
		public Presentation ActivePresentation => open.LastOrDefault();
		/// <summary>
		/// PowerPoint gives its own install folder here; the stub gives the program's base
		/// directory.
		/// </summary>
		public string Path => AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// Fixed value, while PowerPoint reports its installed version.
		/// </summary>
		public string Version => "14.0";
		public MsoTriState Visible { get; set; }

		/// <summary>
		/// Only closes the open presentations; PowerPoint also ends its own process.
		/// </summary>
		public void Quit()
		{
			foreach (PresentationClass p in open.ToArray())
			{
				p.Close();
			}
		}

		public int Count => open.Count;
		public Presentation this[object Index] => open[Convert.ToInt32(Index) - 1];

		/// <summary>
		/// ReadOnly and Untitled are ignored here, unlike PowerPoint; the file is always read into
		/// memory as a copy.
		/// </summary>
		public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
		{
			PresentationClass p = new PresentationClass(this, FileName);
			lock (open)
			{
				open.Add(p);
			}
			if (WithWindow == MsoTriState.msoTrue)
			{
				Visible = MsoTriState.msoTrue;
			}
			return p;
		}

		internal void Closed(PresentationClass p)
		{
			lock (open)	// サムネイルの書き出しスレッドからも開閉される
			{
				open.Remove(p);
			}
		}

		/// <summary>
		/// UI スレッドからの呼び出しではその場で、ほかのスレッドからは UI スレッドへ Post して発生させる
		/// (wait なら COM と同じく処理し終わるまで待つ: 終了イベントは Exit() の中で処理される)
		/// </summary>
		private void Raise(Action a, bool wait = false)
		{
			if (ui == null || Thread.CurrentThread == uiThread)
			{
				a();
			}
			else if (wait)
			{
				ui.Send(s => a(), null);
			}
			else
			{
				ui.Post(s => a(), null);
			}
		}

		internal void OnNext(SlideShowWindow w) => Raise(() => SlideShowOnNext?.Invoke(w));
		internal void OnNextBuild(SlideShowWindow w) => Raise(() => SlideShowNextBuild?.Invoke(w));
		internal void OnNextSlide(SlideShowWindow w) => Raise(() => SlideShowNextSlide?.Invoke(w));
		internal void OnEnd(Presentation p) => Raise(() => SlideShowEnd?.Invoke(p), true);
	}

	/// <summary>
	/// [プレゼンテーション] .pptx/.pptm を DocumentFormat.OpenXml で読み込み、メモリ上に保持する
	/// (ページ設定・スライドショー設定・スライドマスターのレイアウト数もここに持つ)
	/// </summary>
	internal class PresentationClass : Presentation, PageSetup, SlideShowSettings, Master, CustomLayouts
	{
		internal ApplicationClass app;
		internal SlideShowWindowClass window;
		private SlidesClass slides;
		private byte[] data;	// 開いたときのファイルの中身

		public PresentationClass(ApplicationClass app, string file)
		{
			this.app = app;
			slides = new SlidesClass(this);
			FullName = file;
			data = File.ReadAllBytes(file);
			using (PresentationDocument doc = PresentationDocument.Open(new MemoryStream(data), false))
			{
				PresentationPart pp = doc.PresentationPart;
				P.SlideSize size = pp.Presentation.SlideSize ?? new P.SlideSize { Cx = 9144000, Cy = 6858000 };
				SlideWidth = size.Cx.Value / 12700f;	// EMU → ポイント
				SlideHeight = size.Cy.Value / 12700f;
				foreach (P.SlideId id in pp.Presentation.Descendants<P.SlideId>())
				{
					slides.Add(new SlideClass(this, (SlidePart)pp.GetPartById(id.RelationshipId)));
				}
				Count = pp.SlideMasterParts.First().SlideLayoutParts.Count();
			}
			Saved = MsoTriState.msoTrue;
			StartingSlide = 1;
			EndingSlide = slides.Count;
		}

		public Application Application => app;
		public Master SlideMaster => this;
		public Slides Slides => slides;
		public PageSetup PageSetup => this;
		public SlideShowSettings SlideShowSettings => this;
		public string FullName { get; private set; }
		public MsoTriState Saved { get; set; }
		public SlideShowWindow SlideShowWindow => window;
		public string WritePassword { get; set; }
		public PpMediaTaskStatus CreateVideoStatus { get; private set; }

		public void Save() => SaveAs(FullName, PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoFalse);

		/// <summary>
		/// 開いたファイルのコピーを指定の種類で書き出す (ppSaveAsOpenXMLShow は .ppsx)
		/// </summary>
		public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
		{
			// Writes the bytes held since opening or the last save. Unlike PowerPoint, slides and
			// layouts added since then are not saved and WritePassword is not applied.
			// EmbedTrueTypeFonts is ignored, and formats other than ppsx are written unconverted.
			File.WriteAllBytes(FileName, data);
			if (FileFormat == PpSaveAsFileType.ppSaveAsOpenXMLShow)
			{
				using (PresentationDocument doc = PresentationDocument.Open(FileName, true))
				{
					doc.ChangeDocumentType(DocumentFormat.OpenXml.PresentationDocumentType.Slideshow);
				}
			}
			data = File.ReadAllBytes(FileName);
			FullName = FileName;
			Saved = MsoTriState.msoTrue;
		}

		public void Close() => app.Closed(this);

		/// <summary>
		/// 動画の代わりに、動画に入る内容 (解像度、フレームレート、各スライドの表示時間と効果・メディア) をテキストで書き出す
		/// </summary>
		public void CreateVideo(string FileName, bool UseTimingsAndNarrations, int DefaultSlideDuration, int VertResolution, int FramesPerSecond, int Quality)
		{
			// Runs to completion before returning, so the status becomes done at once; PowerPoint
			// returns while the video is made in the background, and CreateVideoStatus must be
			// polled.
			CreateVideoStatus = PpMediaTaskStatus.ppMediaTaskStatusInProgress;
			using (StreamWriter w = new StreamWriter(FileName))
			{
				w.WriteLine("video of {0}: {1}p, {2} fps, quality {3}", FullName, VertResolution, FramesPerSecond, Quality);
				int number = 0;
				foreach (SlideClass s in slides)
				{
					s.List(w, ++number, UseTimingsAndNarrations, DefaultSlideDuration);
				}
			}
			CreateVideoStatus = PpMediaTaskStatus.ppMediaTaskStatusDone;
		}

		// PageSetup
		public float SlideHeight { get; private set; }
		public float SlideWidth { get; private set; }
		public MsoOrientation SlideOrientation => SlideWidth >= SlideHeight ? MsoOrientation.msoOrientationHorizontal : MsoOrientation.msoOrientationVertical;

		// SlideShowSettings
		public int StartingSlide { get; set; }
		public int EndingSlide { get; set; }
		public PpSlideShowAdvanceMode AdvanceMode { get; set; }
		public MsoTriState LoopUntilStopped { get; set; }
		public PpSlideShowType ShowType { get; set; }
		public PpSlideShowRangeType RangeType { get; set; }

		/// <summary>
		/// AdvanceMode and ShowType are ignored and no window is shown, unlike PowerPoint.
		/// </summary>
		public SlideShowWindow Run()
		{
			bool range = RangeType == PpSlideShowRangeType.ppShowSlideRange;
			window = new SlideShowWindowClass(this, range ? StartingSlide : 1, range ? Math.Min(EndingSlide, slides.Count) : slides.Count);
			window.GotoSlide(1, MsoTriState.msoTrue);
			return window;
		}

		// Master / CustomLayouts (レイアウトは数だけ)
		public CustomLayouts CustomLayouts => this;
		public int Count { get; private set; }

		public CustomLayout Add(int Index)
		{
			// Index is ignored and only the count grows; PowerPoint inserts a layout at that
			// place.
			Count++;
			return new CustomLayoutClass();
		}
	}

	internal class CustomLayoutClass : CustomLayout
	{
	}

	/// <summary>
	/// [スライド一覧] インデックスは 1 から
	/// </summary>
	internal class SlidesClass : List<SlideClass>, Slides
	{
		private PresentationClass pres;

		public SlidesClass(PresentationClass pres)
		{
			this.pres = pres;
		}

		public Slide this[object Index] => base[Convert.ToInt32(Index) - 1];

		public Slide AddSlide(int Index, CustomLayout pCustomLayout)
		{
			SlideClass s = new SlideClass(pres, null);
			Insert(Index - 1, s);
			return s;
		}
	}

	/// <summary>
	/// [スライドショーのウィンドウ] 表示範囲のスライドを順に進め、PowerPoint と同じイベントを発生させる。
	/// 位置 (CurrentShowPosition, GotoSlide の Index) は表示範囲の中での番号
	/// </summary>
	internal class SlideShowWindowClass : SlideShowWindow, SlideShowView
	{
		private PresentationClass pres;
		private int first, last;	// 表示範囲 (スライド番号)
		private int built;			// 今のスライドで再生済みのクリック効果の数

		public SlideShowWindowClass(PresentationClass pres, int first, int last)
		{
			this.pres = pres;
			this.first = first;
			this.last = last;
		}

		public SlideShowView View => this;
		/// <summary>
		/// Fixed at 0 because no window exists; PowerPoint gives the window handle.
		/// </summary>
		public int HWND => 0;
		public int CurrentShowPosition { get; private set; }

		private SlideClass Current(int pos) => (SlideClass)pres.Slides[first + pos - 1];

		private void Go(int pos, int builds)
		{
			CurrentShowPosition = pos;
			built = builds;
			pres.app.OnNextSlide(this);
		}

		/// <summary>
		/// 今のスライドの次のクリック効果、なければ次のスライド、最後のスライドの後は終了 (LoopUntilStopped なら先頭へ)
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Next()
		{
			pres.app.OnNext(this);
			if (built < Current(CurrentShowPosition).Builds)
			{
				built++;
				pres.app.OnNextBuild(this);
			}
			else if (first + CurrentShowPosition - 1 < last)
			{
				Go(CurrentShowPosition + 1, 0);
			}
			else if (pres.LoopUntilStopped == MsoTriState.msoTrue)
			{
				Go(1, 0);
			}
			else
			{
				Exit();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Previous()
		{
			if (built > 0)
			{
				built--;
			}
			else if (CurrentShowPosition > 1)
			{
				Go(CurrentShowPosition - 1, Current(CurrentShowPosition - 1).Builds);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void GotoSlide(int Index, MsoTriState ResetSlide)
		{
			if (Index < 1 || first + Index - 1 > last)
			{
				throw new ArgumentOutOfRangeException("Index");
			}
			Go(Index, 0);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Exit()
		{
			if (pres.window == this)
			{
				pres.window = null;
				pres.app.OnEnd(pres);
			}
		}
	}
}
