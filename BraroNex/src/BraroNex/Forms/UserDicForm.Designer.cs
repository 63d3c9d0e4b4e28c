namespace BraroNex.Forms
{
    partial class UserDicForm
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
            this.labelWord = new System.Windows.Forms.Label();
            this.textBoxWord = new System.Windows.Forms.TextBox();
            this.labelReading = new System.Windows.Forms.Label();
            this.textBoxReading = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listViewUserDic = new System.Windows.Forms.ListView();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // labelWord
            this.labelWord.Location = new System.Drawing.Point(12, 12);
            this.labelWord.Size = new System.Drawing.Size(160, 18);
            this.labelWord.Text = "単語";
            // textBoxWord
            this.textBoxWord.Location = new System.Drawing.Point(12, 32);
            this.textBoxWord.Size = new System.Drawing.Size(160, 20);
            // labelReading
            this.labelReading.Location = new System.Drawing.Point(180, 12);
            this.labelReading.Size = new System.Drawing.Size(160, 18);
            this.labelReading.Text = "読み（全角カタカナ）";
            // textBoxReading
            this.textBoxReading.Location = new System.Drawing.Point(180, 32);
            this.textBoxReading.Size = new System.Drawing.Size(160, 20);
            // buttonAdd
            this.buttonAdd.Location = new System.Drawing.Point(348, 30);
            this.buttonAdd.Size = new System.Drawing.Size(70, 24);
            this.buttonAdd.Text = "追加";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // listViewUserDic
            this.listViewUserDic.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewUserDic.Columns.Add("単語", 180);
            this.listViewUserDic.Columns.Add("読み", 180);
            this.listViewUserDic.FullRowSelect = true;
            this.listViewUserDic.HideSelection = false;
            this.listViewUserDic.Location = new System.Drawing.Point(12, 64);
            this.listViewUserDic.Size = new System.Drawing.Size(406, 260);
            this.listViewUserDic.View = System.Windows.Forms.View.Details;
            // buttonDelete
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDelete.Location = new System.Drawing.Point(12, 334);
            this.buttonDelete.Size = new System.Drawing.Size(90, 26);
            this.buttonDelete.Text = "削除";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // buttonClose
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(328, 334);
            this.buttonClose.Size = new System.Drawing.Size(90, 26);
            this.buttonClose.Text = "閉じる";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // UserDicForm
            this.AcceptButton = this.buttonAdd;
            this.ClientSize = new System.Drawing.Size(430, 372);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelWord, this.textBoxWord, this.labelReading, this.textBoxReading, this.buttonAdd, this.listViewUserDic, this.buttonDelete, this.buttonClose });
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ユーザー辞書";
            this.Load += new System.EventHandler(this.UserDicForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserDicForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label labelWord;
        private System.Windows.Forms.TextBox textBoxWord;
        private System.Windows.Forms.Label labelReading;
        private System.Windows.Forms.TextBox textBoxReading;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListView listViewUserDic;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonClose;
    }
}
