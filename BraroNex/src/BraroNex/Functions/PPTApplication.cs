/*
 * Runs a PowerPoint presentation through COM interop as a narrated slide show and embeds narration
 * media into slides. When the show reaches a slide, pptApp_SlideShowNextSlide reads that slide's
 * notes and passes them to the voice control on mainForm. The vc_ handlers then move the show on,
 * either through timerWaitNextSlide or straight to SlideShowNext. Slides with empty notes are
 * timed with timerPause instead. A mini control form shows the caption text and play buttons; its
 * geometry goes to the window settings when a show ends. In play-all mode SlideShowFinish opens
 * the next play-list entry and starts a new show. The fields mainForm, currentSlidePos and iOffset
 * are shared across all of these paths, so mainForm must be assigned first.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.DirectX.AudioVideoPlayback;
using BraroNex;
using BraroNex.Settings;
using BraroNex.Forms;
using BraroNex.VoiceClasses;
using MouseKeyboardActivityMonitor;

namespace BraroNex.Functions
{
	/// <summary>
	/// PowerPoint control
	/// </summary>
	public partial class PPTApplication
	{
		/// <summary>
		/// Supplies settings, the voice control vc, the play list ssp and the window settings. The
		/// slide show methods dereference it without checks, so it must be assigned before
		/// CreateMiniControl or SlideShowStart runs.
		/// </summary>
		public MainForm mainForm;
		/// <summary>
		/// Created lazily by CreateMiniControl. SlideShowEnd and the failure path of SlideShowStart
		/// set it back to null unless miniControlNotHide is true.
		/// </summary>
		private MiniControlForm miniControlForm;
		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		private KeyboardHookListener k_keyListener;

		private Microsoft.Office.Interop.PowerPoint.Application pptApp;
		public Presentation presentation;
		/// <summary>
		/// Background music for a show started by SlideShowStart. audio_Ending restarts it so it
		/// loops, and SlideShowEnd stops it and unhooks that handler.
		/// </summary>
		private Audio audio;	// BGM

		/// <summary>
		/// Recreated on each SlideShowStart with the play-list entry's wait. Starting it is the
		/// only way narration end, a tag or a notes-less pause leads to an automatic SlideShowNext.
		/// </summary>
		private System.Timers.Timer timerWaitNextSlide;
		private System.Timers.Timer timerSlideShowActivate;
		/// <summary>
		/// Used only for slides with empty notes. Its Elapsed handler is added when it starts and
		/// removed on elapse or on the next slide, so handlers never accumulate.
		/// </summary>
		private System.Timers.Timer timerPause = new System.Timers.Timer();
		/// <summary>
		/// While true, SlideShowEnd leaves the mini control open. SlideShowFinish sets it only
		/// around its Exit call when it is about to start the next play-list entry.
		/// </summary>
		private bool miniControlNotHide;

		/// <summary>
		/// 1-based index into presentation.Slides of the slide being read. SlideShowEnd uses it to
		/// return the main form to that slide after an early exit.
		/// </summary>
		private int currentSlidePos;
		/// <summary>
		/// Added to the show's CurrentShowPosition to get the slide index. A show started at slide
		/// 5 sets it to 4, so show position 2 is slide 6.
		/// </summary>
		private int iOffset;
		/// <summary>
		/// Set by EmbedSound to the slide's effect count before any sound was added.
		/// </summary>
		public int sequenceCount_g;
		/// <summary>
		/// When set, SlideShowFinish shows Message_Str once at the end of a show and then clears
		/// this flag.
		/// </summary>
		public bool MessageFlag2;
		/// <summary>
		/// Set once the last slide is passed. SlideShowEnd then returns the main form to slide 1
		/// instead of currentSlidePos.
		/// </summary>
		private bool slideShowFinished;
		public string Message_Str = "";
		private bool enabled;

		/// <summary>
		/// Values: -1 for neither view, 0 for mini control plus caption, 1 for mini control only, 2
		/// for caption only. Only modes 0 and 2 restore and save the mini control size.
		/// </summary>
		private int viewmode;

		/// <summary>
		/// Set when the read text requests the next step. SlideShowNext then calls Next
		/// unconditionally, so a tagged animation plays even on the last slide or with auto advance
		/// off.
		/// </summary>
		private bool animationStart;
		/// <summary>
		/// Lets SlideShowEnd close only a presentation whose show SlideShowStart began, and then
		/// resets the flag.
		/// </summary>
		private bool startByOwn;

		/// <summary>
		/// Set when a tag asks for an animation with AnimationMode 0. The next build event then
		/// calls vc.SpeakCompleted, holding that call until the animation step has been built.
		/// </summary>
		private bool waitAnimationEnd;

		public bool Enabled
		{
			get{ return enabled; }
		}

		public PPTApplication()
		{
			// Whether PowerPoint could be reached shows afterwards in pptApp, which
			// InstalledPowerPoint tests for null.
			CreatePPTObject();
		}

		/// <summary>
		/// Creates the mini control window
		/// </summary>
		private void CreateMiniControl()
		{
			// The form is reused while it exists, so caption font and color are copied from
			// settings only when a new form is made.
			if(miniControlForm == null)
			{
				miniControlForm = new MiniControlForm(this);
				miniControlForm.textBoxReadingText.Font = mainForm.sss_setting.sss_caption_font;
				miniControlForm.textBoxReadingText.ForeColor = mainForm.sss_setting.sss_caption_color;
			}
		}

		/// <summary>
		/// Space key toggles play
		/// </summary>
		private void k_keyListener_KeyDown(object sender, KeyEventArgs e)
		{
			// Space acts as the mini control's play button. It does nothing until a show has
			// created the form.
			if (e.KeyCode == Keys.Space){
				if(miniControlForm != null){
					miniControlForm.buttonPlay_Click(null, null);
				}
			}
		}

		/// <summary>
		/// Releases the PowerPoint objects
		/// </summary>
		public void ClearPPTObject()
		{
			// Each COM call is guarded separately, so a failed Close still lets Quit run. Both
			// references are cleared even if PowerPoint has already gone.
			try{
				if(presentation != null){
					presentation.Close();
				}
			}catch(Exception){}
			try{
				if(pptApp != null){
					pptApp.Quit();
				}
			}catch(Exception){}
			presentation = null;
			pptApp = null;
		}

		/// <summary>
		/// Recreates the PowerPoint objects
		/// </summary>
		public void ReCreatePPTObject()
		{
			// Quits the running instance first, so any open presentation is dropped before the new
			// application object is made.
			ClearPPTObject();
			CreatePPTObject();
		}

		/// <summary>
		/// Whether PowerPoint is available
		/// </summary>
		public bool InstalledPowerPoint()
		{
			if(pptApp == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// PowerPoint version, -1 if unknown
		/// </summary>
		public double GetVersion()
		{
			double value;
			// Version is a string. A missing application or text that does not parse as a double
			// gives -1.
			if(pptApp != null && double.TryParse(pptApp.Version, out value)){
				return value;
			}
			return -1;
		}

		private void pptApp_SlideShowOnNext(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn)
		{

		}

		/// <summary>
		/// Shows the text being read in the mini control
		/// </summary>
		private void vc_StartReading(object sender, VoiceControlEventArgs e)
		{
			string str = e.Text;
			// With Refresh set and tag view off, three kinds of markup tags are stripped in turn
			// so the caption shows plain text. The shared tag list is passed by ref to each
			// RemoveTags call.
			if(e.Refresh && !mainForm.sss_setting.sss_view_tag){
				str = VoiceControl.RemoveTags((int)TagType.Hitachi, str, ref mainForm.vc.tagList);
				str = VoiceControl.RemoveTags((int)TagType.SAPI, str, ref mainForm.vc.tagList);
				str = VoiceControl.RemoveTags((int)TagType.Original, str, ref mainForm.vc.tagList);
			}
			// Display errors are swallowed, so a failure in the form does not propagate into the
			// voice control's event.
			try{
				if(miniControlForm != null)
				{
					miniControlForm.StartReading(str, e.Refresh);
				}
			}catch(Exception){}
		}

		/// <summary>
		/// All reading of the slide finished
		/// </summary>
		private void vc_AllFinished(object sender, EventArgs e)
		{
			// After the whole notes text is read, the advance waits timerWaitNextSlide's interval,
			// which is the entry's wait or 100 ms, before SlideShowNext runs.
			miniControlForm.Stop();
			timerWaitNextSlide.Start();
		}

		private void vc_NextSlideByTag(object sender, VoiceControlEventArgs e)
		{
			if(e.AnimationMode == 0)
			{
				waitAnimationEnd = true;
			}
			// Forces the next SlideShowNext to step through the show, so the following click
			// animation on this slide plays.
			animationStart = true;
			SlideShowNext();
		}

		private void pptApp_SlideShowNextBuild(SlideShowWindow Wn)
		{
			// Build events also come from ordinary animation steps. Only the first one after a tag
			// request releases the voice control.
			if(waitAnimationEnd){
				waitAnimationEnd = false;
				mainForm.vc.SpeakCompleted();
			}
		}

		private void pptApp_SlideShowNextSlide(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn)
		{
			// Speech from the previous slide stops, and the voice settings are reapplied from
			// mainForm. Settings changed during the show therefore take effect from the next
			// slide.
			mainForm.vc.Stop();
			mainForm.vc.tagList = new TagList();
			mainForm.vc.sapi.SetVoiceRate(mainForm.voice_setting.so_sprate);
			mainForm.vc.sapi.SetVoiceVolume(mainForm.voice_setting.so_spvolume);
			mainForm.vc.SetFSVoiceSettings(
				mainForm.voice_setting.so_sex, mainForm.voice_setting.so_voice, mainForm.voice_setting.so_rate,
				mainForm.voice_setting.so_speed, mainForm.voice_setting.so_intonation, mainForm.voice_setting.so_pitch,
				mainForm.voice_setting.so_fast, mainForm.voice_setting.so_basespeed);

			try{
				// Detects a position past the last slide. A show started at slide 5 of 8 has
				// iOffset 4, so position 5 gives 9 > 8 and the show finishes instead of reading. A
				// missing show window here is ignored.
				if(presentation.SlideShowWindow.View.CurrentShowPosition + iOffset > presentation.Slides.Count){
					SlideShowFinish();
					return;	// 最後のスライドの後: 読むスライドはない
				}
			}catch(Exception){}

			// Cancels a pending timed advance, so reaching a slide by hand does not also trigger a
			// jump past it.
			if(timerWaitNextSlide.Enabled){
				timerWaitNextSlide.Stop();
			}
			// ノートのないスライドの待ち時間中に次へ進んだときは、その待ちを止める
			timerPause.Stop();
			// Removing works because delegates for the same method and target compare equal.
			// Removing a handler that was never added does nothing.
			timerPause.Elapsed -= new ElapsedEventHandler(timerPause_Elapsed);
			currentSlidePos = Wn.View.CurrentShowPosition + iOffset;
			
			mainForm.vc.captionPosition = 0;
			miniControlForm.SlideShowNextSlide();
			try{
				miniControlForm.ChangeTopMost();
			}catch(Exception){}

			// The second placeholder of the slide's notes page supplies the text to be spoken.
			string str = presentation.Slides[currentSlidePos].NotesPage.Shapes.Placeholders[2].TextEffect.Text;

			int anime_count = presentation.Slides[currentSlidePos].TimeLine.MainSequence.Count;
			bool start = false;
			// no notes: wait, then go to the next slide
			if(str.Trim().Length == 0){
				// Empty notes advance only with auto presentation or play-all mode. Otherwise the
				// show stays on the slide and nothing is read.
				if(mainForm.sss_setting.sss_auto_presentation || mainForm.ssp.mode == Defines.PlayMode.All){
					miniControlForm.Stop();
					// For example, 1 minute and 30 seconds gives a 90 s wait, so timerPause fires
					// after 90000 ms.
					long waitsec = mainForm.sss_setting.sss_view_min_when_note_is_null * 60 + mainForm.sss_setting.sss_view_sec_when_note_is_null;
					// On versions other than 2007, a slide with animations waits for the first
					// effect's media length instead. Length is in milliseconds and is divided as a
					// long, so 12500 ms gives 12 s.
					if(anime_count > 0 && Func.GetPowerPointVersion() != Defines.OfficeVersion.Ver2007){
						try{
							waitsec = (long)presentation.Slides[currentSlidePos].TimeLine.MainSequence[1].Shape.MediaFormat.Length / 1000;
						}catch(Exception){}	// 最初のアニメーションがメディアでなければ設定の待ち時間
					}
					// A zero wait, which includes media shorter than one second, skips the pause
					// and uses only timerWaitNextSlide.
					if(waitsec > 0){
						timerPause.Interval = waitsec * 1000;
						// AutoReset is true, but timerPause_Elapsed stops the timer on its first
						// tick, so it advances only once.
						timerPause.AutoReset = true;
						timerPause.Elapsed += new ElapsedEventHandler(timerPause_Elapsed);
						timerPause.Start();
						start = true;
					}else{
						timerWaitNextSlide.Start();
						start = true;
					}
				}
			}

			// Reading starts only if no timer took over and the mini control is not stopped. The
			// mode argument is 2 when MSSPControl.IsVoiceMSSP accepts the chosen voice, 1 for
			// other voices with so_sapi set, and 0 without so_sapi.
			if(!start && !miniControlForm.stopped){
				if(mainForm.voice_setting.so_sapi){
					if(MSSPControl.IsVoiceMSSP(mainForm.voice_setting.so_spvoice)){
						mainForm.vc.Output(str, mainForm.voice_setting.so_sapi ? 2 : 0);
					}else{
						mainForm.vc.Output(str, mainForm.voice_setting.so_sapi ? 1 : 0);
					}
				}else{
					mainForm.vc.Output(str, mainForm.voice_setting.so_sapi ? 1 : 0);
				}
			}
		}

		/// <summary>
		/// Pause elapsed: go on to the next slide
		/// </summary>
		private void timerPause_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Acts as a one-shot timer: the handler is removed and the timer stopped before
			// timerWaitNextSlide starts. The pause and the wait therefore add up.
			timerPause.Elapsed -= new ElapsedEventHandler(timerPause_Elapsed);
			timerPause.Stop();
			timerWaitNextSlide.Start();
		}

		private void pptApp_SlideShowEnd(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
		{
			// Undoes what SlideShowStart set up: speech, timers and music stop, and the voice
			// event handlers are removed. Without the removal, the next start would subscribe a
			// second copy of each handler.
			mainForm.vc.Stop();

			if(timerWaitNextSlide != null && timerWaitNextSlide.Enabled){
				timerWaitNextSlide.Stop();
			}
			if( timerSlideShowActivate != null ){
				timerSlideShowActivate.Stop();
			}
			if(audio != null){
				audio.Stop();
				audio.Ending -= new EventHandler(audio_Ending);
			}
			// Close marks the presentation saved first, so ending the show closes it without a
			// save prompt.
			if(startByOwn){
				Close();
				startByOwn = false;
			}

			mainForm.vc.AllFinished -= new EventHandler(vc_AllFinished);
			mainForm.vc.StartReading -= new VoiceControl.VoiceControlEventHandler(vc_StartReading);
			mainForm.vc.NextSlideByTag -= new VoiceControl.VoiceControlEventHandler(vc_NextSlideByTag);

			// Geometry is kept only in modes 0 and 2, the same modes in which SlideShowStart
			// restores the size for the next show.
			if(miniControlForm != null && !miniControlNotHide){
				if(viewmode == 0 || viewmode == 2){
					mainForm.window_setting.window_mini_left = miniControlForm.Left;
					mainForm.window_setting.window_mini_top = miniControlForm.Top;
					mainForm.window_setting.window_mini_width = miniControlForm.Width;
					mainForm.window_setting.window_mini_height = miniControlForm.Height;
				}
				miniControlForm.SlideShowEnd();
				miniControlForm = null;
			}
			// After the last slide the main form goes back to slide 1. After an early exit it
			// shows the slide that was being read.
			if(slideShowFinished){
				mainForm.ChangeSlidePositionInvoke(1);
			}else{
				mainForm.ChangeSlidePositionInvoke(currentSlidePos);
			}

			// Resets so_sapi from the loaded file's voice type, replacing the per-entry value that
			// SlideShowStart applied.
			if(mainForm.fileInfo.voicetype == 0){
				mainForm.voice_setting.so_sapi = false;
			}else{
				mainForm.voice_setting.so_sapi = true;
			}
		}

		/// <summary>
		/// Number of open presentations
		/// </summary>
		/// <returns></returns>
		public int GetPresentationCount()
		{
			// Any COM failure, including a null pptApp, counts as zero open presentations.
			try{
				return pptApp.Presentations.Count;
			}catch(Exception){
				return 0;
			}
		}

		/// <summary>
		/// Visibility of PowerPoint
		/// </summary>
		/// <returns></returns>
		public MsoTriState GetVisible()
		{
			// Any failure, including a null pptApp, reports PowerPoint as hidden.
			try{
				return pptApp.Visible;
			}catch(Exception){
				return Microsoft.Office.Core.MsoTriState.msoFalse;
			}
		}

		/// <summary>
		/// Closes the open presentations, asking to save unsaved ones
		/// </summary>
		public bool CloseActivePresentation()
		{
			try{
				if(GetPresentationCount() > 0){
					// Each pass handles whichever presentation is active, so the loop runs once
					// per presentation counted at the start. An exception ends the loop but still
					// returns true.
					for(int i=GetPresentationCount(); i > 0; i--){
						if(pptApp.ActivePresentation != null){
							if(pptApp.ActivePresentation.Saved == Microsoft.Office.Core.MsoTriState.msoFalse){
								// Yes saves before closing, No closes without saving, and Cancel
								// returns false and leaves the rest open.
								switch(MessageBox.Show(SystemMessage.INFO_CANNOT_SAVE_PPT + pptApp.ActivePresentation.FullName.ToString() , "ファイルの保存確認", MessageBoxButtons.YesNoCancel)){
									case DialogResult.Cancel:
										return false;
									case DialogResult.No:
										break;
									case DialogResult.Yes:
										pptApp.ActivePresentation.Save();
										break;
								}
							}
							pptApp.ActivePresentation.Close();
						}
					}
				}
			}catch(Exception){}
			return true;
		}

		/// <summary>
		/// OpenPowerPoint
		/// </summary>
		/// <param name="filename"></param>
		public void Open(string filename, MsoTriState visible)
		{
			// Visibility is set before Open so the window can appear. A hidden request leaves the
			// application's visibility unchanged.
			if(visible == Microsoft.Office.Core.MsoTriState.msoTrue){
				try{
					pptApp.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
				}catch(Exception){}
			}
			try{
				// Opens the file not read-only and not untitled, with a window only when visible
				// is msoTrue.
				presentation = pptApp.Presentations.Open(filename,
					Microsoft.Office.Core.MsoTriState.msoFalse,
					Microsoft.Office.Core.MsoTriState.msoFalse,
					visible);
			}catch(Exception){
				presentation = null;	// 開けなかった: 前のファイルを使わない
			}
		}

		/// <summary>
		/// Saves the presentation
		/// </summary>
		/// <returns></returns>
		public bool Save()
		{
			// Returns false without a presentation. Errors from Save itself propagate to the
			// caller.
			if(presentation == null){
				return false;
			}
			presentation.Save();
			return true;
		}

		/// <summary>
		/// Close
		/// </summary>
		public void Close()
		{
			if(presentation == null){
				return;
			}
			try{
				// Marking the presentation saved suppresses PowerPoint's save prompt, so unsaved
				// changes are discarded. The presentation field is not cleared.
				presentation.Saved = Microsoft.Office.Core.MsoTriState.msoTrue;
				presentation.Close();
			}catch(Exception){}
		}

		/// <summary>
		/// IsOpened
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public bool IsOpened(string filename)
		{
			// Presentations is a 1-based COM collection, hence i + 1. The match is an exact string
			// comparison on the full path, and a match returns false.
			for(int i = 0; i<pptApp.Presentations.Count; i++)
			{
				if(filename == pptApp.Presentations[i + 1].FullName)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// CloseHidePresentation
		/// </summary>
		/// <param name="filename"></param>
		public void CloseHidePresentation(string filename)
		{
			try{
				// Only matching presentations whose application is hidden are closed. The count is
				// read again on every pass as the collection shrinks.
				for(int i = 0; i<pptApp.Presentations.Count; i++)
				{
					if(filename == pptApp.Presentations[i + 1].FullName &&
						pptApp.Presentations[i + 1].Application.Visible == MsoTriState.msoFalse)
					{
						pptApp.Presentations[i + 1].Close();
					}
				}
			}catch(Exception){}
		}

		/// <summary>
		/// Starts the slide show
		/// </summary>
		public void SlideShowStart()
		{
			// Starts at currentSlidePos, which SlideShowFinish sets to 1 before it starts the next
			// play-list entry.
			SlideShowStart(currentSlidePos);
		}

		/// <summary>
		/// Starts the slide show at the given slide
		/// </summary>
		public void SlideShowStart(int slidePos)
		{
			// Handlers are added on every start. They are removed in SlideShowEnd or the catch
			// below, so each start needs one of those before the next start.
			currentSlidePos = slidePos;
			mainForm.vc.AllFinished += new EventHandler(vc_AllFinished);
			mainForm.vc.StartReading += new VoiceControl.VoiceControlEventHandler(vc_StartReading);
			mainForm.vc.NextSlideByTag += new BraroNex.VoiceClasses.VoiceControl.VoiceControlEventHandler(vc_NextSlideByTag);

			CreateMiniControl();

			startByOwn = true;

			viewmode = -1;

			// Picks viewmode from the two view settings. Mini control plus caption gives 0, mini
			// control only 1, caption only 2, and neither -1, which leaves the form unconfigured.
			if(mainForm.sss_setting.sss_view_minicontrol && mainForm.sss_setting.sss_view_caption){
				viewmode = 0;
			} else if(mainForm.sss_setting.sss_view_minicontrol){
				viewmode = 1;
			} else if(mainForm.sss_setting.sss_view_caption){
				viewmode = 2;
			}

			if(viewmode >= 0){
				miniControlForm.SlideShowStart(viewmode);
			}
			try{
				mainForm.TopMost = false;
				miniControlForm.ChangeTopMost();
			}catch(Exception){}
			if(viewmode == 0 || viewmode == 2)
			{
				// A saved size is restored only if it is at least the default mini size in both
				// dimensions.
				if(mainForm.window_setting.window_mini_width >= Defines.Application.DefaultMiniWidth && mainForm.window_setting.window_mini_height >= Defines.Application.DefaultMiniHeight){
					miniControlForm.Width = mainForm.window_setting.window_mini_width;
					miniControlForm.Height = mainForm.window_setting.window_mini_height;
				}
			}

			// The saved position is used only when its top-left corner lies on the primary screen.
			// Otherwise the form sits at the bottom edge, 50 px from the left.
			if(mainForm.window_setting.window_mini_left >= 0 && mainForm.window_setting.window_mini_left < Screen.PrimaryScreen.Bounds.Width &&
				mainForm.window_setting.window_mini_top >= 0 && mainForm.window_setting.window_mini_top < Screen.PrimaryScreen.Bounds.Height){
				miniControlForm.Left = mainForm.window_setting.window_mini_left;
				miniControlForm.Top = mainForm.window_setting.window_mini_top;
			}else{
				miniControlForm.Top = Screen.PrimaryScreen.Bounds.Height - miniControlForm.Height;
				miniControlForm.Left = 50;
			}

			// The current play-list entry supplies the voice type, the wait between slides and the
			// music settings.
			SelectedFileInformation savei = (SelectedFileInformation)mainForm.ssp.playList[mainForm.ssp.playPosition];

			//--------------------------
			if(savei.voicetype == 0){
				mainForm.voice_setting.so_sapi = false;
			}else{
				mainForm.voice_setting.so_sapi = true;
			}
			//--------------------------
			timerWaitNextSlide = new System.Timers.Timer();
			timerWaitNextSlide.Enabled = false;
			timerWaitNextSlide.Elapsed += new System.Timers.ElapsedEventHandler(timerWaitNextSlide_Elapsed);
			// Zero or a negative wait gives a 100 ms interval, so the advance is almost immediate.
			// A wait of 3 gives 3000 ms.
			if(0 >= savei.waitsec){
				timerWaitNextSlide.Interval = 100;
			}else{
				timerWaitNextSlide.Interval = savei.waitsec * 1000;
			}
			//--------------------------
			slideShowFinished = false;

			try{
				// Looping is enabled only when the loop setting is on and the play mode is Slide.
				if(mainForm.sss_setting.sss_loop && mainForm.ssp.mode == Defines.PlayMode.Slide){
					presentation.SlideShowSettings.LoopUntilStopped = MsoTriState.msoTrue;
				}else{
					presentation.SlideShowSettings.LoopUntilStopped = MsoTriState.msoFalse;
				}
				pptApp_Active();

				// Kiosk show type is used when the play list is not manual, and speaker type when
				// it is.
				if(!mainForm.playListManual){
					presentation.SlideShowSettings.ShowType = Microsoft.Office.Interop.PowerPoint.PpSlideShowType.ppShowTypeKiosk;
				}else{
					presentation.SlideShowSettings.ShowType = PpSlideShowType.ppShowTypeSpeaker;
				}
				presentation.Saved = MsoTriState.msoTrue;
				// Both values are computed from the old StartingSlide, so EndingSlide must be set
				// first. With StartingSlide 1, slidePos 3 and 10 slides, the show runs from 3 to
				// 10, or only slide 3 with playListOnly.
				if(mainForm.playListOnly){
					presentation.SlideShowSettings.EndingSlide = presentation.SlideShowSettings.StartingSlide + slidePos - 1;
				}else{
					presentation.SlideShowSettings.EndingSlide = presentation.SlideShowSettings.StartingSlide + presentation.Slides.Count - 1;
				}
				presentation.SlideShowSettings.StartingSlide = presentation.SlideShowSettings.StartingSlide + slidePos - 1;
				presentation.SlideShowSettings.RangeType = PpSlideShowRangeType.ppShowSlideRange;
				// For the start at slide 3 above, iOffset is 2, so show position 1 maps back to
				// slide 3.
				iOffset = slidePos - 1;
				try{
					// Run errors are ignored here. The next line needs a show window, so a failed
					// Run still reaches the cleanup catch.
					presentation.SlideShowSettings.Run();
				}catch(Exception){}
				BraroNex.Win32API.User32.WakeupWindow(new IntPtr(presentation.SlideShowWindow.HWND));
			}catch(Exception){
				mainForm.vc.AllFinished -= new EventHandler(vc_AllFinished);
				mainForm.vc.StartReading -= new VoiceControl.VoiceControlEventHandler(vc_StartReading);
				mainForm.vc.NextSlideByTag -= new VoiceControl.VoiceControlEventHandler(vc_NextSlideByTag);
				if(!miniControlNotHide)
				{
					miniControlForm.SlideShowEnd();
					miniControlForm = null;
				}
				return;
			}
				
			if(savei.bgm){
				if(audio != null){
					// Releases the previous show's music before creating a new Audio.
					audio.Dispose();	// 前のスライドショーのBGM
					audio = null;
				}
				audio = new Audio(savei.bgmFilename);
				int x = savei.bgmVolume;
				// Maps the 0–100 setting onto the DirectX volume scale, where 0 is full volume and
				// negative values attenuate. x=0 gives -3000, x=50 gives -1125, and x=100 gives 0.
				audio.Volume = (int)(-0.15 * x * x + 45 * x - 3000);
				audio.Ending += new EventHandler(audio_Ending);
				audio.Play();
			}
		}

		private void timerSlideShowActivate_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Every tick sets the interval to one second and brings the show window back. A
			// missing show window is ignored.
			timerSlideShowActivate.Interval = 1000;
			try{
				BraroNex.Win32API.User32.WakeupWindow(new IntPtr(presentation.SlideShowWindow.HWND));
			}catch(Exception){}
		}

		/// <summary>
		/// Wait before the next slide elapsed
		/// </summary>
		private void timerWaitNextSlide_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Stopped before advancing, so the timer fires once per start even though AutoReset is
			// on.
			timerWaitNextSlide.Stop();
			SlideShowNext();
		}

		/// <summary>
		/// BGM ended: play it again
		/// </summary>
		private void audio_Ending(object sender, System.EventArgs e)
		{
			// Restarting on every ending loops the music until SlideShowEnd stops it and unhooks
			// this handler.
			audio.Stop();
			audio.Play();	// BGM loop
		}	

		/// <summary>
		/// Goes to the next slide or animation
		/// </summary>
		public void SlideShowNext()
		{
			try{
				// Three cases: a tag-requested step always advances. Before the last show
				// position, the show advances only with auto presentation or play-all mode.
				// Otherwise SlideShowFinish runs. All COM errors are swallowed.
				if(animationStart)
				{
					animationStart = false;
					presentation.SlideShowWindow.View.Next();
				}
				else
				if(presentation.SlideShowWindow.View.CurrentShowPosition < presentation.Slides.Count){
					if(mainForm.sss_setting.sss_auto_presentation || mainForm.ssp.mode == Defines.PlayMode.All){
						presentation.SlideShowWindow.View.Next();
					}
				}else{
					SlideShowFinish();
				}
			}catch(Exception){}
		}

		/// <summary>
		/// Next slide, by the user
		/// </summary>
		public void SlideShowNextManual(){
			// The mini control is stopped first, so reading on the slide being left ends before
			// the view moves.
			miniControlForm.Stop();
			try{
				presentation.SlideShowWindow.View.Next();
			}catch(Exception){}
		}

		/// <summary>
		/// Previous slide, by the user
		/// </summary>
		public void SlideShowPrevious(){
			miniControlForm.Stop();
			try{
				presentation.SlideShowWindow.View.Previous();
			}catch(Exception){}
		}

		/// <summary>
		/// Exits the slide show
		/// </summary>
		public void SlideShowExit(){
			try{
				presentation.SlideShowWindow.View.Exit();
			}catch(Exception){}
		}

		/// <summary>
		/// Called after the last slide
		/// </summary>
		private void SlideShowFinish()
		{
			// In Slide mode, the show loops back to slide 1 or tells the mini control it has
			// finished. In All mode, the play-list position moves to the next entry.
			slideShowFinished = true;
			if(mainForm.ssp.mode == Defines.PlayMode.Slide){
				if(mainForm.sss_setting.sss_loop){
					presentation.SlideShowWindow.View.GotoSlide(1, MsoTriState.msoTrue);
				}else{
					miniControlForm.SlideShowFinished();
				}
				if(MessageFlag2)
				{
					MessageBox.Show(Message_Str);
				}
				MessageFlag2 = false;
			}else if(mainForm.ssp.mode == Defines.PlayMode.All){
				bool next = true;
				// With 3 entries at position 2, the position becomes 3, which is past the end.
				// Repeat wraps it to 0; otherwise the show stops there.
				mainForm.ssp.playPosition++;
				if(mainForm.ssp.playPosition >= mainForm.ssp.playList.Count){
					if(mainForm.sss_setting.sss_repeat){
						mainForm.ssp.playPosition = 0;
					}else{
						miniControlForm.SlideShowFinished();
						next = false;
					}
				}

				if(next){
					// The flag keeps the mini control alive through Exit. Its geometry is then
					// saved so the next show restores it.
					miniControlNotHide = true;
					presentation.SlideShowWindow.View.Exit();
					miniControlNotHide = false;
					mainForm.window_setting.window_mini_left = miniControlForm.Left;
					mainForm.window_setting.window_mini_top = miniControlForm.Top;
					mainForm.window_setting.window_mini_width = miniControlForm.Width;
					mainForm.window_setting.window_mini_height = miniControlForm.Height;
					//-----
					SelectedFileInformation savei = (SelectedFileInformation)mainForm.ssp.playList[mainForm.ssp.playPosition];
					// The next entry opens hidden and its show starts from slide 1.
					Open(savei.filename, MsoTriState.msoFalse);
					currentSlidePos = 1;
					SlideShowStart();
				}
				if(MessageFlag2)
				{
					// Finds the entry that just ended for the message. After wrapping to 0 in a
					// 3-entry list, it is index 2.
					int finishedPos = mainForm.ssp.playPosition - 1;
					if(finishedPos < 0){
						finishedPos = mainForm.ssp.playList.Count - 1;
					}
					SelectedFileInformation savei = (SelectedFileInformation)mainForm.ssp.playList[finishedPos];
					MessageBox.Show("「" + savei.title + "」" + Message_Str);
				}
				MessageFlag2 = false;
			}
		}

		/// <summary>
		/// Starts reading the current slide
		/// </summary>
		public void VoiceStart(){
			mainForm.vc.Stop();
			try{
				// A position past the last slide or a missing show window ends the call without
				// reading.
				if(presentation.SlideShowWindow.View.CurrentShowPosition + iOffset > presentation.Slides.Count){
					return;
				}
			}catch{
				return;
			}
			// Clears the caption, and cancels any pending tag step so the replay starts cleanly.
			miniControlForm.StartReading("", true);
			animationStart = false;
			int pos = presentation.SlideShowWindow.View.CurrentShowPosition;
			// GotoSlide with ResetSlide set replays the current slide from its start.
			presentation.SlideShowWindow.View.GotoSlide(pos, MsoTriState.msoTrue);
		}

		/// <summary>
		/// Stops reading
		/// </summary>
		public void VoiceStop(){
			mainForm.vc.Stop();
		}

		/// <summary>
		/// Pauses reading
		/// </summary>
		public void VoicePause(){
			mainForm.vc.Pause();
		}

		/// <summary>
		/// Resumes reading
		/// </summary>
		public void VoiceResume(){
			mainForm.vc.Resume();
		}

		/// <summary>
		/// PowerPoint folder
		/// </summary>
		/// <returns></returns>
		public string GetPath()
		{
			// On failure, a new application object is made and the path is read again. A second
			// failure propagates.
			try{
				return pptApp.Path;
			}catch(Exception){
				CreatePPTObject();
				return pptApp.Path;
			}
		}

		/// <summary>
		/// Saves the presentation as the given type
		/// </summary>
		public bool SaveAs(string filename, PpSaveAsFileType type, MsoTriState embedTrueTypeFont)
		{
			try{
				presentation.SaveAs(filename, type, embedTrueTypeFont);
			}catch(Exception){
				return false;
			}
			return true;
		}

		/// <summary>
		/// PPS or Video Create
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="password"></param>
		/// <param name="type">0: PPSX file, 1: Video</param>
		/// <returns></returns>
		public bool SaveAsPPSX(string filename, string password, int type)
		{
			// An empty password leaves the write password unchanged.
			if(password != ""){
				presentation.WritePassword = password;
			}

			try{
				// Type 1 hands video creation to ThreadCreateVideo. Any other type saves an Open
				// XML slide show. Errors return false.
				if(type == 1){
					if(MessageBox.Show("動画作成を開始します。", "作成開始",
						MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.Yes)
					{
						Close();
					}
					ThreadCreateVideo dlg = new ThreadCreateVideo();
					dlg.CreateVideo(mainForm, presentation, filename);
				}else{
					presentation.SaveAs(filename, PpSaveAsFileType.ppSaveAsOpenXMLShow, MsoTriState.msoFalse);
				}
			}catch(Exception){
				return false;
			}
			return true;
		}

		/// <summary>
		/// Embeds the narration sounds (and captions) into a slide
		/// </summary>
		public void EmbedSound(int slidenum, ArrayList waveSettings, int type)
		{
			// The effect count before any sound is added marks which positions hold the slide's
			// existing animations. Sounds are interleaved among them using j.
			int seqCount = presentation.Slides[slidenum].TimeLine.MainSequence.Count;
			sequenceCount_g = seqCount;
			int max_i = waveSettings.Count;
			string lastSoundFilename = "";
			Shape caption = null;

			int j = 1;
			bool firstSound = true;
			foreach(string setting in waveSettings){
				// Each entry has the form "file/text/mode", or "/mode" for no sound. For
				// "C:/a/b.wav/Hi/1", the ".wav/" search keeps "C:/a/b.wav" whole and gives text
				// "Hi" and mode 1.
				string[] s = setting.Split('/');
				int ext = setting.IndexOf(type == 1 ? ".wma/" : ".wav/");	// Mono ではファイルのパスにも / が入るため、拡張子までをファイル名とする
				if(ext >= 0){ s = setting.Substring(ext + 4).Split('/'); s[0] = setting.Substring(0, ext + 4); }
				if(s.Length >= 2){
					string soundFilename = s[0];
					int mode = -1;
					string stext = string.Empty;
					try{
						if(soundFilename == ""){
							mode = int.Parse(s[1]);
						}else{
							stext = s[1];
							// The mode is the last field. Fields between the text and the mode are
							// joined back, so "f.wav/a/b/0" gives text "a/b". A parse error leaves
							// mode at -1.
							mode = int.Parse(s[s.Length-1]);
							if(s.Length > 3){
								for(int k = 2; k < s.Length-1; k++){
									stext += "/" + s[k];
								}
							}
						}
					}catch(Exception){}

					// An entry with no sound skips one existing effect position, so the next sound
					// goes after that animation.
					if(soundFilename == ""){
						j++;
						seqCount--;
					}else{
						Shape newShape;
						// Version 2007 uses AddMediaObject, with UpgradeMedia for video output.
						// Other versions use AddMediaObject2 linked off and saved with the
						// document. A failure there reports and abandons the rest of the slide.
						if(Func.GetPowerPointVersion() == Defines.OfficeVersion.Ver2007){
							newShape = presentation.Slides[slidenum].Shapes.AddMediaObject(soundFilename, 10, 10, 0, 0);
							if(type == 1){
								newShape.UpgradeMedia();
							}
						}else{
							try{
								newShape = presentation.Slides[slidenum].Shapes.AddMediaObject2(soundFilename, MsoTriState.msoFalse, MsoTriState.msoTrue, 200, 200, 0, 0);
								newShape.MediaFormat.Volume = 1;
							}catch(Exception ex){
								MessageBox.Show("エラーが発生したため、音声の埋め込みができませんでした。"
									+ "\r\n"
									+ "\r\n"
									+ slidenum.ToString() + " : " + soundFilename + " : " + ex.Message);
								return;
							}
						}
						MsoAnimTriggerType triggerType = MsoAnimTriggerType.msoAnimTriggerNone;
						// The first sound with an unparsed mode plays with the previous effect.
						// Once a previous entry had a sound file, sounds play after the previous
						// one. Otherwise mode 1 plays with the previous effect, and mode 0 or an
						// exhausted count plays after it.
						if(mode == -1 && firstSound == true){
							triggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
						}else if(soundFilename != "" && lastSoundFilename != ""){
							triggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						}else if(mode == 0 || seqCount < 0){
							triggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						}
						else if(mode == 1){
							triggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
						}else{
							triggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						}

						Effect effect = presentation.Slides[slidenum].TimeLine.MainSequence.AddEffect(newShape,
							MsoAnimEffect.msoAnimEffectMediaPlay, MsoAnimateByLevel.msoAnimateLevelNone, triggerType);
						effect.EffectInformation.PlaySettings.PlayOnEntry = MsoTriState.msoTrue;
						// The new effect is moved to position j among the original effects, and j
						// moves past it. Sounds placed after the original count stay at the end.
						if(seqCount > 0 && j <= presentation.Slides[slidenum].TimeLine.MainSequence.Count){
							effect.MoveTo(j);
							j++;
						}

						if(type == 1 && mainForm.cvs_setting.cvs_view_caption){
							try{
								float captionTop;
								
								// Caption top is 60 points above the bottom in landscape and 100
								// in portrait. A 540-point-high landscape slide puts it at 480.
								if(presentation.PageSetup.SlideOrientation == MsoOrientation.msoOrientationHorizontal){
									captionTop = presentation.PageSetup.SlideHeight - 60;
								}else{
									captionTop = presentation.PageSetup.SlideHeight - 100;
								}
								
								caption = presentation.Slides[slidenum].Shapes.AddTextbox(
									MsoTextOrientation.msoTextOrientationHorizontal,
									0, captionTop,	// left / top
									presentation.PageSetup.SlideWidth, 200);			// width / height

								caption.Fill.BackColor.RGB = System.Drawing.ColorTranslator.ToOle(mainForm.cvs_setting.cvs_BackColor);
								caption.Fill.Transparency = (float)0.75;
								caption.TextFrame.AutoSize = PpAutoSize.ppAutoSizeNone;
								caption.TextFrame.TextRange.Font.Color.RGB = System.Drawing.ColorTranslator.ToOle(mainForm.cvs_setting.cvs_FontColor);
								caption.TextFrame.TextRange.Font.Size = mainForm.cvs_setting.cvs_caption_font.Size;
								caption.TextFrame.TextRange.Font.NameFarEast = mainForm.cvs_setting.cvs_caption_font.Name;
								
								if(mainForm.cvs_setting.cvs_caption_font.Style == (FontStyle.Bold | FontStyle.Italic)){
									caption.TextFrame.TextRange.Font.Bold = MsoTriState.msoTrue;
									caption.TextFrame.TextRange.Font.Italic = MsoTriState.msoTrue;
								}else if((mainForm.cvs_setting.cvs_caption_font.Style & FontStyle.Bold) == FontStyle.Bold){
									caption.TextFrame.TextRange.Font.Bold = MsoTriState.msoTrue;
								}else if((mainForm.cvs_setting.cvs_caption_font.Style & FontStyle.Italic) == FontStyle.Italic){
									caption.TextFrame.TextRange.Font.Italic = MsoTriState.msoTrue;
								}else{
	            					caption.TextFrame.TextRange.Font.Bold = MsoTriState.msoFalse;
									caption.TextFrame.TextRange.Font.Italic = MsoTriState.msoFalse;
	            				}
								caption.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorTop;
								caption.TextFrame.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
								caption.TextFrame.WordWrap = MsoTriState.msoTrue;

								// The caption shows the text with markup tags of all three kinds
								// removed and leading and trailing line breaks trimmed.
								stext = VoiceControl.RemoveTags((int)TagType.Hitachi, stext, ref mainForm.vc.tagList);
								stext = VoiceControl.RemoveTags((int)TagType.SAPI, stext, ref mainForm.vc.tagList);
								stext = VoiceControl.RemoveTags((int)TagType.Original, stext, ref mainForm.vc.tagList);
								stext = stext.TrimStart('\r', '\n');
								stext = stext.TrimEnd('\r', '\n');

								caption.TextFrame.TextRange.Text = stext;
							}catch(Exception){}

							try{
								// The caption box appears with the sound, is placed right after
								// it, and hides on the next click. It then becomes an Appear
								// effect; j moves past it.
								Effect effect2 = presentation.Slides[slidenum].TimeLine.MainSequence.AddEffect(caption,
									MsoAnimEffect.msoAnimEffectBox,
									MsoAnimateByLevel.msoAnimateLevelNone,
									MsoAnimTriggerType.msoAnimTriggerWithPrevious);

								effect2.Timing.Duration = (float)0.5;
								effect2.MoveAfter(effect);
								presentation.Slides[slidenum].TimeLine.MainSequence.ConvertToAfterEffect(effect2, MsoAnimAfterEffect.msoAnimAfterEffectHideOnNextClick, 0, PpColorSchemeIndex.ppNotSchemeColor);

								effect2.EffectType = MsoAnimEffect.msoAnimEffectAppear;
								j++;
							} catch(Exception){}
						}
					}
					firstSound = false;
					lastSoundFilename = soundFilename;
				}
			}
			// Timed advance lets the slide move on by itself once its timing allows.
			presentation.Slides[slidenum].SlideShowTransition.AdvanceOnTime = MsoTriState.msoTrue;
		}

		public void AnimationTest(int slidenum)
		{
			int seqCount = presentation.Slides[slidenum].TimeLine.MainSequence.Count;
		}

		/// <summary>
		/// Sets the automatic advance time of a slide
		/// </summary>
		public void SetAdvanceTime(int slidenum, int time)
		{
			// AdvanceTime is in seconds and takes effect only when the show uses slide timings,
			// see SetAdvanceMode.
			presentation.Slides[slidenum].SlideShowTransition.AdvanceOnTime = MsoTriState.msoTrue;
			presentation.Slides[slidenum].SlideShowTransition.AdvanceTime = time;
		}

		/// <summary>
		/// Uses the slide timings
		/// </summary>
		public void SetAdvanceMode()
		{
			// Makes the show follow each slide's timing, such as those set by SetAdvanceTime and
			// EmbedSound.
			presentation.SlideShowSettings.AdvanceMode = PpSlideShowAdvanceMode.ppSlideShowUseSlideTimings;
		}

		/// <summary>
		/// Kiosk mode
		/// </summary>
		public void SetKioskMode()
		{
			presentation.SlideShowSettings.ShowType = PpSlideShowType.ppShowTypeKiosk;
		}

		/// <summary>
		/// Loop until stopped
		/// </summary>
		public void SetLoopUntilStopped(MsoTriState loop)
		{
			presentation.SlideShowSettings.LoopUntilStopped = loop;
		}

		/// <summary>
		/// Embeds the BGM on a new first slide
		/// </summary>
		public void EmbedBGM(string filename, int bgmVolume, int type)
		{
			Audio bgm = new Audio(filename);
			double duration = bgm.Duration;
			bgm.Dispose();

			int max = presentation.SlideMaster.CustomLayouts.Count;
			// A new layout is appended to the master for the inserted first slide. Inserting at 1
			// shifts every existing slide number up by one.
			CustomLayout customlayout = presentation.SlideMaster.CustomLayouts.Add(max + 1);

			Slide newslide = presentation.Slides.AddSlide(1, customlayout);
			// The slide advances after 0.01 s with no visible transition, so the music starts and
			// the show moves on almost at once.
			newslide.SlideShowTransition.AdvanceOnTime = MsoTriState.msoTrue;
			newslide.SlideShowTransition.AdvanceTime = (float)0.01;
			newslide.SlideShowTransition.EntryEffect = PpEntryEffect.ppEffectNone;
			newslide.SlideShowTransition.Duration = (float)0.01;

			Shape bgmshape;
			if(Func.GetPowerPointVersion() == Defines.OfficeVersion.Ver2007){
				bgmshape = presentation.Slides[1].Shapes.AddMediaObject(filename, 10, 10, 0, 0);
				if(type == 1){
					bgmshape.UpgradeMedia();
				}
			}else{
				try{
					bgmshape = presentation.Slides[1].Shapes.AddMediaObject2(filename, MsoTriState.msoFalse, MsoTriState.msoTrue, 200, 200, 0, 0);
				}catch(Exception ex){
					MessageBox.Show("エラーが発生したため、音声の埋め込みができませんでした。"
						+ "\r\n"
						+ "\r\n"
						+ 1.ToString() + " : " + filename + " : " + ex.Message);
					return;
				}
			}
			
			// Resampling runs asynchronously. The loop polls every 100 ms and blocks the calling
			// thread until the status leaves in-progress.
			bgmshape.MediaFormat.ResampleFromProfile(PpResampleMediaProfile.ppResampleMediaProfileSmall);			
			while(bgmshape.MediaFormat.ResamplingStatus == PpMediaTaskStatus.ppMediaTaskStatusInProgress)
			{
				System.Threading.Thread.Sleep(100);
			}

			// Index 1 puts the effect first, so MainSequence[1] below refers to it.
			presentation.Slides[1].TimeLine.MainSequence.AddEffect(bgmshape, MsoAnimEffect.msoAnimEffectMediaPlay, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerWithPrevious, 1);
			presentation.Slides[1].TimeLine.MainSequence[1].EffectInformation.PlaySettings.PlayOnEntry = MsoTriState.msoTrue;
			presentation.Slides[1].TimeLine.MainSequence[1].EffectInformation.PlaySettings.PauseAnimation = MsoTriState.msoFalse;
			// Loops until stopped and stops only after all slides, so the music plays through the
			// whole show while its icon stays hidden.
			presentation.Slides[1].TimeLine.MainSequence[1].EffectInformation.PlaySettings.LoopUntilStopped = MsoTriState.msoTrue;
			presentation.Slides[1].TimeLine.MainSequence[1].EffectInformation.PlaySettings.StopAfterSlides = presentation.Slides.Count;
			presentation.Slides[1].TimeLine.MainSequence[1].EffectInformation.PlaySettings.HideWhileNotPlaying = MsoTriState.msoTrue;

			if(Func.GetPowerPointVersion() != Defines.OfficeVersion.Ver2007)
			{
				// bgmVolume 0-100 to 0.0-1.0
				presentation.Slides[1].TimeLine.MainSequence[1].Shape.MediaFormat.Volume = bgmVolume / 100f;
			}

			// Extends the show range to include the added slide.
			presentation.SlideShowSettings.EndingSlide = presentation.SlideShowSettings.StartingSlide + presentation.Slides.Count - 1;
		}

		/// <summary>
		/// Brings the slide show window to the front
		/// </summary>
		public void pptApp_Active()
		{
			try{
				// The mini control's top-most state is applied again after the show window comes
				// forward. COM or window errors are ignored.
				SetForegroundWindow((IntPtr)presentation.SlideShowWindow.HWND);
				if(miniControlForm != null){
					miniControlForm.ChangeTopMost();
				}
			}catch(Exception){}
		}
	}
}
