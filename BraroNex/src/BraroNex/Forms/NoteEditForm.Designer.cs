namespace BraroNex.Forms
{
    partial class NoteEditForm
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
            this.labelSlideNumber = new System.Windows.Forms.Label();
            this.richTextBoxNote = new BraroNex.Functions.JDRichTextBoxNote();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // labelSlideNumber
            this.labelSlideNumber.Location = new System.Drawing.Point(12, 9);
            this.labelSlideNumber.Size = new System.Drawing.Size(300, 18);
            // richTextBoxNote
            this.richTextBoxNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxNote.Location = new System.Drawing.Point(12, 32);
            this.richTextBoxNote.Size = new System.Drawing.Size(560, 340);
            this.richTextBoxNote.TextChanged += new System.EventHandler(this.richTextBoxNote_TextChanged);
            // buttonSave
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(386, 382);
            this.buttonSave.Size = new System.Drawing.Size(90, 26);
            this.buttonSave.Text = "保存";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // buttonClose
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(482, 382);
            this.buttonClose.Size = new System.Drawing.Size(90, 26);
            this.buttonClose.Text = "閉じる";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // NoteEditForm
            this.ClientSize = new System.Drawing.Size(584, 420);
            this.Controls.Add(this.labelSlideNumber);
            this.Controls.Add(this.richTextBoxNote);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonClose);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "ノート編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NoteEditForm_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion

        public System.Windows.Forms.Label labelSlideNumber;
        public BraroNex.Functions.JDRichTextBoxNote richTextBoxNote;
        public System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
    }
}
