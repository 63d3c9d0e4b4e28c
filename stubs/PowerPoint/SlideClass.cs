// Stand-in for PowerPoint (a host program not available here): slides, their notes, shapes and
// main-sequence effects, read from the file and edited in memory.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>
	/// [スライド] ノート、図形、メインシーケンス (TimeLine.MainSequence)、画面切り替え (SlideShowTransition)
	/// </summary>
	internal class SlideClass : Slide, TimeLine, Sequence, SlideShowTransition
	{
		private PresentationClass pres;
		private List<EffectClass> effects = new List<EffectClass>();
		/// <summary>
		/// Shapes starts empty here even when the slide part has shapes, whereas PowerPoint's
		/// Shapes lists every shape already on the slide.
		/// </summary>
		private ShapesClass shapes = new ShapesClass(), notes = new ShapesClass();

		/// <summary>
		/// part が null なら空のスライド。ノートページのプレースホルダは 1: スライドの画像、2: ノート本文
		/// </summary>
		public SlideClass(PresentationClass pres, SlidePart part)
		{
			this.pres = pres;
			P.Shape body = part?.NotesSlidePart?.NotesSlide.Descendants<P.Shape>().FirstOrDefault(s =>
				s.Descendants<P.PlaceholderShape>().Any(h => h.Type?.Value == P.PlaceholderValues.Body));
			notes.Add(new ShapeClass(null));
			notes.Add(new ShapeClass(null) { Text = body?.TextBody == null ? "" : string.Join("\r", body.TextBody.Elements<A.Paragraph>().Select(p =>
				string.Concat(p.Descendants().Select(e => e is A.Text ? e.InnerText : e is A.Break ? "\v" : "")))) });

			// メインシーケンスの効果: mainSeq の下のクリック時・直前の動作と同時・直前の動作の後の各ノード
			P.CommonTimeNode main = part?.Slide.Descendants<P.CommonTimeNode>().FirstOrDefault(n => n.NodeType?.Value == P.TimeNodeValues.MainSequence);
			foreach (P.CommonTimeNode n in main?.Descendants<P.CommonTimeNode>() ?? Enumerable.Empty<P.CommonTimeNode>())
			{
				P.TimeNodeValues? t = n.NodeType?.Value;
				if (t == P.TimeNodeValues.ClickEffect || t == P.TimeNodeValues.WithEffect || t == P.TimeNodeValues.AfterEffect)
				{
					// Each effect read from the file gets a new empty text shape and the default
					// effect type, whereas in PowerPoint Effect.Shape and EffectType give the
					// animated shape and its actual effect.
					effects.Add(new EffectClass(effects, new ShapeClass(null),
						t == P.TimeNodeValues.ClickEffect ? MsoAnimTriggerType.msoAnimTriggerOnPageClick
						: t == P.TimeNodeValues.WithEffect ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerAfterPrevious));
				}
			}
		}

		/// <summary>
		/// スライドショーで Next() ごとに 1 つずつ再生されるクリック効果の数
		/// </summary>
		internal int Builds => effects.Count(e => e.Trigger == MsoAnimTriggerType.msoAnimTriggerOnPageClick);

		public Shapes Shapes => shapes;
		public SlideRange NotesPage => notes;
		public TimeLine TimeLine => this;
		public SlideShowTransition SlideShowTransition => this;

		/// <summary>
		/// 指定サイズ (0 ならスライドの 96dpi でのサイズ) の白紙の PNG を書き出す
		/// </summary>
		public void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight)
		{
			// FilterName is ignored and a blank white PNG is written, unlike PowerPoint, which
			// renders the slide in the format FilterName names.
			using (Bitmap b = new Bitmap(ScaleWidth > 0 ? ScaleWidth : (int)(pres.SlideWidth * 4 / 3), ScaleHeight > 0 ? ScaleHeight : (int)(pres.SlideHeight * 4 / 3)))
			{
				using (Graphics g = Graphics.FromImage(b))
				{
					g.Clear(System.Drawing.Color.White);
				}
				b.Save(FileName, ImageFormat.Png);
			}
		}

		/// <summary>
		/// CreateVideo の一覧: 表示時間と、効果ごとの種類・開始・図形 (メディアのファイルか文字)
		/// </summary>
		internal void List(TextWriter w, int number, bool timings, int duration)
		{
			w.WriteLine("slide {0}: {1} s", number, timings && AdvanceOnTime == MsoTriState.msoTrue ? AdvanceTime : duration);
			foreach (EffectClass e in effects)
			{
				w.WriteLine("  {0} {1} {2} {3}", e.EffectType, e.Trigger, e.After, e.Shape);
			}
		}

		// TimeLine / Sequence
		public Sequence MainSequence => this;
		public int Count => effects.Count;
		public Effect this[int Index] => effects[Index - 1];

		/// <summary>
		/// Level is ignored here, whereas PowerPoint uses it to animate text by paragraph level.
		/// </summary>
		public Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level, MsoAnimTriggerType trigger, int Index)
		{
			EffectClass e = new EffectClass(effects, Shape, trigger) { EffectType = effectId };
			effects.Insert(Index < 1 ? effects.Count : Index - 1, e);
			return e;
		}

		/// <summary>
		/// DimColor and DimSchemeColor are ignored, so no dim colour is kept, unlike PowerPoint.
		/// </summary>
		public Effect ConvertToAfterEffect(Effect Effect, MsoAnimAfterEffect After, int DimColor, PpColorSchemeIndex DimSchemeColor)
		{
			((EffectClass)Effect).After = After;
			return Effect;
		}

		// SlideShowTransition
		public MsoTriState AdvanceOnTime { get; set; }
		public float AdvanceTime { get; set; }
		public PpEntryEffect EntryEffect { get; set; }
		public float Duration { get; set; }
	}

	/// <summary>
	/// [図形の一覧] スライドの図形、またはノートページ (Placeholders はインデックス 1 から)
	/// </summary>
	internal class ShapesClass : List<ShapeClass>, Shapes, Placeholders, SlideRange
	{
		public Shapes Shapes => this;
		public Placeholders Placeholders => this;
		Shape Placeholders.this[int Index] => this[Index - 1];

		/// <summary>
		/// Orientation, position and size are ignored in this stub, whereas PowerPoint places the
		/// new shape at Left and Top with the given size.
		/// </summary>
		public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height) => Added(new ShapeClass(null));
		public Shape AddMediaObject(string FileName, float Left, float Top, float Width, float Height) => Added(new ShapeClass(FileName));
		public Shape AddMediaObject2(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height) => Added(new ShapeClass(FileName));

		private ShapeClass Added(ShapeClass s)
		{
			Add(s);
			return s;
		}
	}

	/// <summary>
	/// [図形] テキストボックスまたはメディア。塗りつぶし・テキスト・フォント・段落・メディアの書式をまとめて持つ
	/// </summary>
	internal class ShapeClass : Shape, FillFormat, TextFrame, TextRange, Font, ParagraphFormat, MediaFormat, TextEffectFormat
	{
		private string file;	// メディアのファイル

		public ShapeClass(string file)
		{
			this.file = file;
			if (file != null)
			{
				Length = WaveLength(file);
			}
		}

		public override string ToString() => file != null ? file + " (" + Length + " ms)" : "\"" + Text + "\"";

		/// <summary>
		/// WAV ヘッダからの長さ (ミリ秒)。WAV でなければ 0
		/// </summary>
		private static int WaveLength(string file)
		{
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				if (r.BaseStream.Length < 12 || Encoding.ASCII.GetString(r.ReadBytes(12), 0, 4) != "RIFF")
				{
					return 0;
				}
				int byteRate = 0;
				while (r.BaseStream.Length - r.BaseStream.Position >= 8)
				{
					string id = Encoding.ASCII.GetString(r.ReadBytes(4));
					int size = r.ReadInt32();
					if (id == "data")
					{
						return byteRate > 0 ? (int)(size * 1000L / byteRate) : 0;
					}
					byte[] chunk = r.ReadBytes(size + (size & 1));
					if (id == "fmt " && chunk.Length >= 12)
					{
						byteRate = System.BitConverter.ToInt32(chunk, 8);
					}
				}
			}
			return 0;
		}

		// Shape
		public FillFormat Fill => this;
		public TextEffectFormat TextEffect => this;
		public TextFrame TextFrame => this;
		public MediaFormat MediaFormat => file != null ? this : throw new System.Runtime.InteropServices.COMException("メディアの図形ではありません");	// PowerPoint と同じくメディア以外では失敗する
		public void UpgradeMedia()
		{
			// メディアはもとからメモリ上に埋め込み済み
		}

		// FillFormat
		public ColorFormat BackColor { get; set; } = new ColorClass();
		public float Transparency { get; set; }

		// TextFrame / TextRange / TextEffectFormat / Font / ParagraphFormat
		public TextRange TextRange => this;
		public MsoVerticalAnchor VerticalAnchor { get; set; }
		public PpAutoSize AutoSize { get; set; }
		public MsoTriState WordWrap { get; set; }
		public string Text { get; set; } = "";
		public Font Font => this;
		public ParagraphFormat ParagraphFormat => this;
		public ColorFormat Color { get; } = new ColorClass();
		public MsoTriState Bold { get; set; }
		public MsoTriState Italic { get; set; }
		public float Size { get; set; }
		public string NameFarEast { get; set; }
		public PpParagraphAlignment Alignment { get; set; }

		// MediaFormat (再サンプリングはその場で終わる)
		public float Volume { get; set; }
		public int Length { get; private set; }
		public PpMediaTaskStatus ResamplingStatus { get; private set; }

		public void ResampleFromProfile(PpResampleMediaProfile profile)
		{
			ResamplingStatus = PpMediaTaskStatus.ppMediaTaskStatusDone;
		}
	}

	internal class ColorClass : ColorFormat
	{
		public int RGB { get; set; }
	}

	/// <summary>
	/// [効果] メインシーケンスの中の 1 つ。再生設定 (PlaySettings) とタイミングも持つ
	/// </summary>
	internal class EffectClass : Effect, EffectInformation, PlaySettings, Timing
	{
		private List<EffectClass> sequence;
		internal MsoAnimTriggerType Trigger;
		internal MsoAnimAfterEffect After;

		public EffectClass(List<EffectClass> sequence, Shape shape, MsoAnimTriggerType trigger)
		{
			this.sequence = sequence;
			Shape = shape;
			Trigger = trigger;
		}

		public void MoveAfter(Effect Effect)
		{
			sequence.Remove(this);
			sequence.Insert(sequence.IndexOf((EffectClass)Effect) + 1, this);
		}

		public void MoveTo(int toPos)
		{
			sequence.Remove(this);
			sequence.Insert(toPos - 1, this);
		}

		public Shape Shape { get; set; }
		public Timing Timing => this;
		public MsoAnimEffect EffectType { get; set; }
		public EffectInformation EffectInformation => this;
		public float Duration { get; set; }

		// PlaySettings
		public PlaySettings PlaySettings => this;
		public MsoTriState PlayOnEntry { get; set; }
		public MsoTriState PauseAnimation { get; set; }
		public MsoTriState LoopUntilStopped { get; set; }
		public MsoTriState HideWhileNotPlaying { get; set; }
		public int StopAfterSlides { get; set; }
	}
}
