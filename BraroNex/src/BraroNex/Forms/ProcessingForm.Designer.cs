namespace BraroNex.Forms
{
    partial class ProcessingForm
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
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.labelMain = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.progressBarPercentage = new System.Windows.Forms.ProgressBar();
            this.labelPercentage = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // pictureBoxLoading
            this.pictureBoxLoading.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxLoading.Size = new System.Drawing.Size(32, 32);
            // labelMain
            this.labelMain.Location = new System.Drawing.Point(56, 12);
            this.labelMain.Size = new System.Drawing.Size(360, 18);
            // labelDescription
            this.labelDescription.Location = new System.Drawing.Point(56, 36);
            this.labelDescription.Size = new System.Drawing.Size(360, 18);
            // progressBarPercentage
            this.progressBarPercentage.Location = new System.Drawing.Point(56, 62);
            this.progressBarPercentage.Size = new System.Drawing.Size(310, 18);
            // labelPercentage
            this.labelPercentage.Location = new System.Drawing.Point(372, 62);
            this.labelPercentage.Size = new System.Drawing.Size(44, 18);
            this.labelPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // buttonCancel
            this.buttonCancel.Location = new System.Drawing.Point(326, 92);
            this.buttonCancel.Size = new System.Drawing.Size(90, 26);
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // ProcessingForm
            this.ClientSize = new System.Drawing.Size(428, 130);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.progressBarPercentage);
            this.Controls.Add(this.labelPercentage);
            this.Controls.Add(this.buttonCancel);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.VisibleChanged += new System.EventHandler(this.ProcessingForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessingForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        public System.Windows.Forms.PictureBox pictureBoxLoading;
        public System.Windows.Forms.Label labelMain;
        public System.Windows.Forms.Label labelDescription;
        public System.Windows.Forms.ProgressBar progressBarPercentage;
        public System.Windows.Forms.Label labelPercentage;
        private System.Windows.Forms.Button buttonCancel;
    }
}
