namespace BraroNex.Forms
{
    partial class SettingsForm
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
            this.groupBoxApplication = new System.Windows.Forms.GroupBox();
            this.checkBoxWindow = new System.Windows.Forms.CheckBox();
            this.checkBoxRepeat = new System.Windows.Forms.CheckBox();
            this.checkBoxShuffle = new System.Windows.Forms.CheckBox();
            this.checkBoxReadTitle = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteRuby = new System.Windows.Forms.CheckBox();
            this.checkBoxViewWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxViewRemoveWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxViewFilename = new System.Windows.Forms.CheckBox();
            this.labelTextZoom = new System.Windows.Forms.Label();
            this.comboBoxTextZoom = new System.Windows.Forms.ComboBox();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.labelFormat = new System.Windows.Forms.Label();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.labelBitrate = new System.Windows.Forms.Label();
            this.comboBoxBitrate = new System.Windows.Forms.ComboBox();
            this.checkBoxParagraph = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxApplication.SuspendLayout();
            this.groupBoxOutput.SuspendLayout();
            this.SuspendLayout();
            // groupBoxApplication
            this.groupBoxApplication.Location = new System.Drawing.Point(12, 12);
            this.groupBoxApplication.Size = new System.Drawing.Size(360, 248);
            this.groupBoxApplication.Text = "全般";
            this.groupBoxApplication.Controls.AddRange(new System.Windows.Forms.Control[] { this.checkBoxWindow, this.checkBoxRepeat, this.checkBoxShuffle, this.checkBoxReadTitle, this.checkBoxDeleteRuby, this.checkBoxViewWarning, this.checkBoxViewRemoveWarning, this.checkBoxViewFilename, this.labelTextZoom, this.comboBoxTextZoom });
            // checkBoxWindow
            this.checkBoxWindow.Location = new System.Drawing.Point(12, 22);
            this.checkBoxWindow.Size = new System.Drawing.Size(330, 20);
            this.checkBoxWindow.Text = "常に最前面に表示する";
            // checkBoxRepeat
            this.checkBoxRepeat.Location = new System.Drawing.Point(12, 46);
            this.checkBoxRepeat.Size = new System.Drawing.Size(330, 20);
            this.checkBoxRepeat.Text = "リピート再生する";
            // checkBoxShuffle
            this.checkBoxShuffle.Location = new System.Drawing.Point(12, 70);
            this.checkBoxShuffle.Size = new System.Drawing.Size(330, 20);
            this.checkBoxShuffle.Text = "シャッフル再生する";
            // checkBoxReadTitle
            this.checkBoxReadTitle.Location = new System.Drawing.Point(12, 94);
            this.checkBoxReadTitle.Size = new System.Drawing.Size(330, 20);
            this.checkBoxReadTitle.Text = "見出し文字を読み上げる";
            // checkBoxDeleteRuby
            this.checkBoxDeleteRuby.Location = new System.Drawing.Point(12, 118);
            this.checkBoxDeleteRuby.Size = new System.Drawing.Size(330, 20);
            this.checkBoxDeleteRuby.Text = "ルビを削除する";
            // checkBoxViewWarning
            this.checkBoxViewWarning.Location = new System.Drawing.Point(12, 142);
            this.checkBoxViewWarning.Size = new System.Drawing.Size(330, 20);
            this.checkBoxViewWarning.Text = "終了時に警告メッセージを表示する";
            // checkBoxViewRemoveWarning
            this.checkBoxViewRemoveWarning.Location = new System.Drawing.Point(12, 166);
            this.checkBoxViewRemoveWarning.Size = new System.Drawing.Size(330, 20);
            this.checkBoxViewRemoveWarning.Text = "削除時に警告メッセージを表示する";
            // checkBoxViewFilename
            this.checkBoxViewFilename.Location = new System.Drawing.Point(12, 190);
            this.checkBoxViewFilename.Size = new System.Drawing.Size(330, 20);
            this.checkBoxViewFilename.Text = "ファイル名を表示する";
            // labelTextZoom
            this.labelTextZoom.Location = new System.Drawing.Point(12, 218);
            this.labelTextZoom.Size = new System.Drawing.Size(180, 18);
            this.labelTextZoom.Text = "文書・ノートの表示サイズ";
            // comboBoxTextZoom
            this.comboBoxTextZoom.Location = new System.Drawing.Point(200, 214);
            this.comboBoxTextZoom.Size = new System.Drawing.Size(100, 20);
            this.comboBoxTextZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextZoom.Items.AddRange(new object[] { "縮小", "標準", "拡大" });
            // groupBoxOutput
            this.groupBoxOutput.Location = new System.Drawing.Point(12, 268);
            this.groupBoxOutput.Size = new System.Drawing.Size(360, 112);
            this.groupBoxOutput.Text = "録音ファイル";
            this.groupBoxOutput.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelFormat, this.comboBoxFormat, this.labelBitrate, this.comboBoxBitrate, this.checkBoxParagraph });
            // labelFormat
            this.labelFormat.Location = new System.Drawing.Point(12, 26);
            this.labelFormat.Size = new System.Drawing.Size(130, 18);
            this.labelFormat.Text = "ファイル形式";
            // comboBoxFormat
            this.comboBoxFormat.Location = new System.Drawing.Point(150, 22);
            this.comboBoxFormat.Size = new System.Drawing.Size(100, 20);
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.Items.AddRange(new object[] { "WAV", "WMA" });
            // labelBitrate
            this.labelBitrate.Location = new System.Drawing.Point(12, 54);
            this.labelBitrate.Size = new System.Drawing.Size(130, 18);
            this.labelBitrate.Text = "ビットレート(kbps)";
            // comboBoxBitrate
            this.comboBoxBitrate.Location = new System.Drawing.Point(150, 50);
            this.comboBoxBitrate.Size = new System.Drawing.Size(100, 20);
            this.comboBoxBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // checkBoxParagraph
            this.checkBoxParagraph.Location = new System.Drawing.Point(12, 80);
            this.checkBoxParagraph.Size = new System.Drawing.Size(330, 20);
            this.checkBoxParagraph.Text = "見出しの開始位置に必ずポーズを入れる";
            // buttonOK
            this.buttonOK.Location = new System.Drawing.Point(186, 392);
            this.buttonOK.Size = new System.Drawing.Size(90, 26);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // buttonCancel
            this.buttonCancel.Location = new System.Drawing.Point(282, 392);
            this.buttonCancel.Size = new System.Drawing.Size(90, 26);
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // SettingsForm
            this.ClientSize = new System.Drawing.Size(384, 430);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBoxApplication, this.groupBoxOutput, this.buttonOK, this.buttonCancel });
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定";
            this.VisibleChanged += new System.EventHandler(this.SettingsForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.groupBoxApplication.ResumeLayout(false);
            this.groupBoxOutput.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox groupBoxApplication;
        private System.Windows.Forms.CheckBox checkBoxWindow;
        private System.Windows.Forms.CheckBox checkBoxRepeat;
        private System.Windows.Forms.CheckBox checkBoxShuffle;
        private System.Windows.Forms.CheckBox checkBoxReadTitle;
        private System.Windows.Forms.CheckBox checkBoxDeleteRuby;
        private System.Windows.Forms.CheckBox checkBoxViewWarning;
        private System.Windows.Forms.CheckBox checkBoxViewRemoveWarning;
        private System.Windows.Forms.CheckBox checkBoxViewFilename;
        private System.Windows.Forms.Label labelTextZoom;
        private System.Windows.Forms.ComboBox comboBoxTextZoom;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private System.Windows.Forms.Label labelBitrate;
        private System.Windows.Forms.ComboBox comboBoxBitrate;
        private System.Windows.Forms.CheckBox checkBoxParagraph;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
