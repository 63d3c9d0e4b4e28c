/*
 * Floating control window for a running slide show, with play/pause, stop, previous, next and exit
 * buttons above a caption box that shows the text being read. Calls from the owner (start, next
 * slide, start of reading, stop, finish, end) update three flags. Button clicks send commands back
 * to the owner. The flags reading, paused and stopped decide both the play button's glyph and what
 * a click on it asks the owner to do. Several entry points move themselves onto the UI thread:
 * some wait with Invoke, others queue with BeginInvoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BraroNex.Functions;
using BraroNex.Settings;

namespace BraroNex.Forms
{
    /// <summary>
    /// [ミニコントロール画面] クラス（スライドショー操作と字幕表示）
    /// </summary>
    public partial class MiniControlForm : Form
    {
        /// <summary>
        /// Set by the stop button and by SlideShowFinished; while true, a play click restarts
        /// reading of the current slide instead of resuming or pausing.
        /// </summary>
        public bool stopped;            // 停止ボタンで読み上げを止めている

        /// <summary>
        /// Receives every command from the buttons; set once in the constructor.
        /// </summary>
        private PPTApplication owner;
        /// <summary>
        /// Only StartReading sets this true; Stop clears it.
        /// </summary>
        private bool reading;           // 読み上げ中
        private bool paused;            // 一時停止中

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MiniControlForm(PPTApplication _owner)
        {
            InitializeComponent();

            owner = _owner;
        }

        /// <summary>
        /// スライドショーの画面からフォーカスを奪わない
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// 最小サイズを守る（Mono は Width/Height の設定では最小サイズに合わせないため）
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Each requested size is raised to MinimumSize, e.g. a requested width of 100 with a
            // minimum width of 200 becomes 200.
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }

        /// <summary>
        /// [スライドショー開始] メソッド（0:ミニコントロールと字幕、1:ミニコントロールのみ、2:字幕のみ）
        /// </summary>
        public void SlideShowStart(int viewMode)
        {
            // 再生リストの次のファイルはタイマーのスレッドから開始される
            if (InvokeRequired)
            {
                // Invoke makes the calling thread wait until the flags are reset and the form is
                // shown.
                Invoke(new Action<int>(SlideShowStart), viewMode);
                return;
            }

            // All flags are cleared, so a new show begins with ▶ and an empty caption.
            stopped = false;
            reading = false;
            paused = false;
            UpdatePlayButton();
            textBoxReadingText.Text = "";

            // viewMode 0 shows both parts, 1 hides the caption, 2 hides the buttons.
            panelButtons.Visible = (viewMode != 2);
            textBoxReadingText.Visible = (viewMode != 1);

            if (viewMode == 1)
            {
                // The minimum is cleared first, otherwise SetBoundsCore would keep the window
                // larger than the button panel that ClientSize is set to next.
                MinimumSize = Size.Empty;
                FormBorderStyle = FormBorderStyle.FixedToolWindow;
                ClientSize = panelButtons.Size;
            }
            else
            {
                // 字幕が見える高さを確保する
                MinimumSize = new Size(Defines.Application.DefaultMiniWidth, (viewMode == 0) ? 130 : 80);
            }

            Show();
        }

        /// <summary>
        /// [次のスライド表示] メソッド
        /// </summary>
        public void SlideShowNextSlide()
        {
            // Clears the pause and the caption but leaves reading as it is, so the glyph stays ❚❚
            // if reading was on.
            paused = false;
            textBoxReadingText.Text = "";
            UpdatePlayButton();
        }

        /// <summary>
        /// [読み上げ開始] メソッド（refresh が true の場合は字幕を入れ替える）
        /// </summary>
        public void StartReading(string text, bool refresh)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update; the caller does not wait for it.
                BeginInvoke(new Action<string, bool>(StartReading), text, refresh);
                return;
            }

            // With refresh false the current caption stays on screen.
            if (refresh)
            {
                textBoxReadingText.Text = text;
            }

            reading = true;
            UpdatePlayButton();
        }

        /// <summary>
        /// [読み上げ終了] メソッド
        /// </summary>
        public void Stop()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Stop));
                return;
            }

            // stopped is left unchanged here; because reading becomes false, the next play click
            // still takes the restart branch.
            reading = false;
            paused = false;
            UpdatePlayButton();
        }

        /// <summary>
        /// [最後のスライドの読み上げ終了] メソッド
        /// </summary>
        public void SlideShowFinished()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(SlideShowFinished));
                return;
            }

            // stopped is set before Stop so the flags end in the stopped state and a play click
            // starts the slide again.
            stopped = true;
            textBoxReadingText.Text = "";
            Stop();
        }

        /// <summary>
        /// [スライドショー終了] メソッド
        /// </summary>
        public void SlideShowEnd()
        {
            Close();
        }

        /// <summary>
        /// [最前面表示] メソッド（スライドショーの画面より前に出す）
        /// </summary>
        public void ChangeTopMost()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ChangeTopMost));
                return;
            }

            // Setting true alone does nothing when TopMost is already true; the false-then-true
            // pair applies it again so the form is raised once more.
            TopMost = false;
            TopMost = true;
        }

        /// <summary>
        /// [再生/一時停止ボタン] の表示更新
        /// </summary>
        private void UpdatePlayButton()
        {
            // The pause glyph shows only while reading and not paused; every other combination
            // shows ▶.
            buttonPlay.Text = (reading && !paused) ? "❚❚" : "▶";
        }

        /// <summary>
        /// [再生/一時停止ボタンクリック] メソッド（スペースキーからも呼ばれる）
        /// </summary>
        public void buttonPlay_Click(object sender, EventArgs e)
        {
            // Three cases: if stopped or not reading, start; if paused, resume; otherwise pause.
            // E.g. reading=true and paused=false leads to VoicePause, paused=true and the glyph ▶.
            if (stopped || !reading)
            {
                // 現在のスライドを最初から読み上げる
                stopped = false;
                // reading is not set here; it turns true only when StartReading is called.
                owner.VoiceStart();
            }
            else if (paused)
            {
                paused = false;
                owner.VoiceResume();
            }
            else
            {
                paused = true;
                owner.VoicePause();
            }

            UpdatePlayButton();
        }

        /// <summary>
        /// [停止ボタンクリック] メソッド
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            // stopped is set before Stop, which clears reading and paused and redraws the glyph.
            stopped = true;
            owner.VoiceStop();
            Stop();
        }

        /// <summary>
        /// [前のスライドボタンクリック] メソッド
        /// </summary>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // Navigation and exit are passed to the owner unchanged.
            owner.SlideShowPrevious();
        }

        /// <summary>
        /// [次のスライドボタンクリック] メソッド
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            owner.SlideShowNextManual();
        }

        /// <summary>
        /// [終了ボタンクリック] メソッド
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            owner.SlideShowExit();
        }
    }
}
