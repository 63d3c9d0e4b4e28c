namespace BraroNex.Forms
{
    partial class MiniControlForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード
        private void InitializeComponent()
        {
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.textBoxReadingText = new BraroNex.Functions.JDTextBox();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // panelButtons
            this.panelButtons.Controls.Add(this.buttonPrevious);
            this.panelButtons.Controls.Add(this.buttonPlay);
            this.panelButtons.Controls.Add(this.buttonStop);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.panelButtons.Controls.Add(this.buttonExit);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Size = new System.Drawing.Size(254, 28);
            // buttonPrevious
            this.buttonPrevious.Location = new System.Drawing.Point(2, 2);
            this.buttonPrevious.Size = new System.Drawing.Size(44, 24);
            this.buttonPrevious.Text = "◀◀";
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // buttonPlay
            this.buttonPlay.Location = new System.Drawing.Point(48, 2);
            this.buttonPlay.Size = new System.Drawing.Size(44, 24);
            this.buttonPlay.Text = "▶";
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // buttonStop
            this.buttonStop.Location = new System.Drawing.Point(94, 2);
            this.buttonStop.Size = new System.Drawing.Size(44, 24);
            this.buttonStop.Text = "■";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // buttonNext
            this.buttonNext.Location = new System.Drawing.Point(140, 2);
            this.buttonNext.Size = new System.Drawing.Size(44, 24);
            this.buttonNext.Text = "▶▶";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // buttonExit
            this.buttonExit.Location = new System.Drawing.Point(192, 2);
            this.buttonExit.Size = new System.Drawing.Size(58, 24);
            this.buttonExit.Text = "終了";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // textBoxReadingText
            this.textBoxReadingText.BackColor = System.Drawing.Color.Black;
            this.textBoxReadingText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReadingText.Multiline = true;
            this.textBoxReadingText.ReadOnly = true;
            this.textBoxReadingText.TabStop = false;
            // MiniControlForm
            this.ClientSize = new System.Drawing.Size(254, 120);
            this.Controls.Add(this.textBoxReadingText);
            this.Controls.Add(this.panelButtons);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ミニコントロール";
            this.TopMost = true;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonExit;
        public BraroNex.Functions.JDTextBox textBoxReadingText;
    }
}
