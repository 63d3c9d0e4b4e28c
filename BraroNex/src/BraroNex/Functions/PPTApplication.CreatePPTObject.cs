/*
 * Starts a PowerPoint automation instance, attaches the slide show event handlers, and creates the
 * global keyboard hook and the slide show activation timer if they do not exist yet; if PowerPoint
 * cannot be started, pptApp stays null and enabled is not set.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using MouseKeyboardActivityMonitor;
using MouseKeyboardActivityMonitor.WinApi;

namespace BraroNex.Functions
{
	/// <summary>
	/// PowerPoint制御
	/// </summary>
	public partial class PPTApplication
	{
		/// <summary>
		/// PowerPointオブジェクトの生成とスライドショーイベントの接続（PowerPointがない場合 pptApp は null のまま）
		/// </summary>
		private void CreatePPTObject()
		{
			// A failure to create the COM object, such as PowerPoint being missing, returns before
			// any handler, hook or timer is set up.
			try{
				pptApp = new Microsoft.Office.Interop.PowerPoint.Application();
			}catch(Exception){
				pptApp = null;
				return;
			}

			pptApp.SlideShowNextSlide += new EApplication_SlideShowNextSlideEventHandler(pptApp_SlideShowNextSlide);
			pptApp.SlideShowNextBuild += new EApplication_SlideShowNextBuildEventHandler(pptApp_SlideShowNextBuild);
			pptApp.SlideShowEnd += new EApplication_SlideShowEndEventHandler(pptApp_SlideShowEnd);
			pptApp.SlideShowOnNext += new EApplication_SlideShowOnNextEventHandler(pptApp_SlideShowOnNext);

			// スライドショー中のスペースキー（ミニコントロール表示中のみ動作）
			if(k_keyListener == null){
				// The hook is global, so key presses are seen even while the slide show window has
				// focus; the null check keeps repeated calls from adding a second hook.
				k_keyListener = new KeyboardHookListener(new GlobalHooker());
				k_keyListener.KeyDown += new KeyEventHandler(k_keyListener_KeyDown);
				k_keyListener.Enabled = true;
			}

			// スライドショー画面を前面に保つタイマー
			if(timerSlideShowActivate == null){
				timerSlideShowActivate = new System.Timers.Timer();
				// Created without an interval and not started here.
				timerSlideShowActivate.AutoReset = true;
				timerSlideShowActivate.Elapsed += new System.Timers.ElapsedEventHandler(timerSlideShowActivate_Elapsed);
			}

			// Set last, so enabled becomes true only after the instance and its handlers exist.
			enabled = true;
		}
	}
}
