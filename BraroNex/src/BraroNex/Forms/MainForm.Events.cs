/*
 * Handles the main form's events for editing a slide's note, setting per-row slideshow and
 * background music options, and changing voice, display, playback and video export settings.
 * Editing the note in richTextBoxNote enables buttonSave. The row up/down buttons read that
 * enabled state as unsaved changes and offer to call saveNoteText before moving. saveNoteText
 * checks the note against the presentation's animation timeline through ppt, writes it with
 * PPTControl and mirrors it into slideNoteList. The slideshow handlers keep the selected
 * dataGridViewPlayList row, fileInfo and the shared audio player in step, while the settings
 * handlers change sss_setting, cvs_setting or voice_setting in memory until a save button calls
 * SettingSave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.DirectX.AudioVideoPlayback;
using BraroNex.Settings;
using BraroNex.VoiceClasses;
using OXMLControl.PPT;

namespace BraroNex.Forms
{
	public partial class MainForm : Form
	{
		#region イベント処理
		#region メイン
		#region tabControlMain_DrawItem(object sender, DrawItemEventArgs e)
		/// <summary>
		/// Draws every tab header as its page title, centered in white on a black fill; both
		/// selection branches pick the same two brushes.
		/// </summary>
		private void tabControlMain_DrawItem(object sender, DrawItemEventArgs e)
		{
			string sPageTitle = ((TabControl)sender).TabPages[e.Index].Text;
			Brush bs, bb;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				bs = Brushes.White;
				bb = Brushes.Black;
			}
			else
			{
				bs = Brushes.White;
				bb = Brushes.Black;
			}
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			e.Graphics.FillRectangle(bb, e.Bounds);
			e.Graphics.DrawString(sPageTitle, e.Font, bs, (RectangleF)e.Bounds, sf);
			// Runs on each tab redraw, so Panel2's back color is set to black every time a header
			// is painted.
			splitContainerMain.Panel2.BackColor = Color.Black;
		}
		#endregion
		#region Cut_ToolStripMenuItem_Click(object sender, EventArgs e)
		private void Cut_ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (richTextBoxNote.SelectionLength > 0)
			{
				richTextBoxNote.Cut();
			}
		}
		#endregion
		#region Copy_ToolStripMenuItem_Click(object sender, EventArgs e)
		private void Copy_ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (richTextBoxNote.SelectionLength > 0)
			{
				richTextBoxNote.Copy();
			}
		}
		#endregion
		#region Paste_ToolStripMenuItem_Click(object sender, EventArgs e)
		private void Paste_ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Acts only when the clipboard offers text, and then uses PastePlainText rather than
			// the control's ordinary Paste.
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				richTextBoxNote.PastePlainText();
			}
		}
		#endregion
		#region SelectAll_ToolStripMenuItem_Click(object sender, EventArgs e)
		private void SelectAll_ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			richTextBoxNote.SelectAll();
		}
		#endregion
		#region richTextBoxNote_TextChanged(object sender, EventArgs e)
		/// <summary>
		/// A note edit enables saving only while a playlist row is selected. buttonSave.Enabled
		/// doubles as the unsaved-changes flag read by buttonFileUp_Click and buttonFileDown_Click.
		/// </summary>
		private void richTextBoxNote_TextChanged(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.SelectedRows.Count == 0)
			{
				buttonSave.Enabled = false;
				return;
			}
			buttonSave.Enabled = true;

		}
		#endregion
		#region buttonSave_Click(object sender, EventArgs e)
		private void buttonSave_Click(object sender, EventArgs e)
		{
			this.saveNoteText();
		}
		/// <summary>
		/// Saves the edited note of the current slide (slidePos, 1-based) and returns true only
		/// when the Open XML write succeeds. It refuses while a video is being made and only warns
		/// if CheckSCaption fails. It then compares each slide's SAnime tags with its timeline
		/// effects, and the user may stop on a mismatch. A failed CheckSplitLine offers Yes (save
		/// anyway), No (revert to the stored note) or Cancel (keep editing).
		/// </summary>
		private bool saveNoteText()
		{
			bool saved = false;
			if (bCreateVideoFlag)
			{
				MessageBox.Show("動画作成中です。");
				return saved;
			}
			// The presentation is opened only to read each slide's animation timeline, and is
			// closed again on the paths below before PPTControl opens the same file.
			ppt.Open(fileInfo.filename, MsoTriState.msoFalse);
			if (!CheckSCaption(richTextBoxNote.Text))
			{
				// A failed caption check is only reported; saving goes on.
				MessageBox.Show(slidePos+SystemMessage.INFO_SCAPTION_CHECK_COUNT);
			}
			string mismatchSlides = "";
			int seqCount = 0;
			string text = "";
			// Slides is 1-based while slideNoteList is 0-based. The current slide is checked with
			// the unsaved editor text instead of its stored note, so newly typed tags count; with
			// slidePos 3, i = 2 reads richTextBoxNote.
			for (int i = 0; i < slideCount; i++)
			{
				seqCount = ppt.presentation.Slides[i+1].TimeLine.MainSequence.Count;
				if (i + 1 == slidePos)
				{
					text = richTextBoxNote.Text;
				}
				else
				{
					text = slideNoteList[i].ToString();
				}
				// CheckSAnimeCount returns true on a mismatch, so each such slide number is
				// appended; slides 2 and 5 give "2,5".
				if (CheckSAnimeCount(text, i, seqCount))
				{
					if (mismatchSlides == "")
					{
						mismatchSlides = (i + 1).ToString();
					}
					else
					{
						mismatchSlides = mismatchSlides + "," + (i + 1).ToString();
					}
				}
			}
			if (mismatchSlides != "")
			{
				DialogResult result = MessageBox.Show(mismatchSlides + SystemMessage.INFO_SANIME_CHECK_COUNT + "操作を続けますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
				{
					ppt.Close();
					return false;
				}
			}
			if (!CheckSplitLine(richTextBoxNote.Text))
			{
				DialogResult result = MessageBox.Show(SystemMessage.INFO_CANNOT_CHECK_SPLITLINE, "ノート編集の保存確認", MessageBoxButtons.YesNoCancel);
				switch (result)
				{
					case DialogResult.Yes:
						break;
					case DialogResult.No:
						if (!bCreateVideoFlag)
						{
							ppt.Close();
						}
						// No discards the edit by restoring the cached note of the current slide.
						richTextBoxNote.Text = slideNoteList[slidePos - 1].ToString();
						buttonSave.Enabled = false;
						return saved;
					case DialogResult.Cancel:
						if (!bCreateVideoFlag)
						{
							ppt.Close();
						}
						return saved;
				}
			}

			if (!bCreateVideoFlag)
			{
				ppt.Close();
			}
			// Only the current slide's note is written; on success the cache, the slideshow note
			// box and the save button are brought in line with the file.
			using (PPTControl pc = new PPTControl(fileInfo.filename))
			{
				if (pc.OpenPackage())
				{
					if (pc.WriteNoteText(slidePos, richTextBoxNote.Text))
					{
						slideNoteList[slidePos - 1] = richTextBoxNote.Text;
						richTextBoxSM_Note.Text = richTextBoxNote.Text;
						buttonSave.Enabled = false;
						saved = true;
						MessageBox.Show("保存しました");
					}
					else
					{
						MessageBox.Show("保存に失敗しました");
					}
				}
				else
				{
					MessageBox.Show(SystemMessage.ERR_CANNOT_OPEN_OPENXML_FILE, "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			if (saved)
			{
				// Records the file's timestamp after this program's own write.
				lastWriteTime = File.GetLastWriteTime(fileInfo.filename);
			}
			return saved;
		}
		#endregion
		#region comboBoxTag_SelectedIndexChanged(object sender, EventArgs e)
		/// <summary>
		/// Shows the chosen tag's description and loads its parameter choices, selecting the first.
		/// Positions in vt.items line up with vt.values, which buttonInsertTag_Click reads by the
		/// same index.
		/// </summary>
		private void comboBoxTag_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxTag.SelectedIndex < 0 || comboBoxTag.Items.Count <=0)
			{
				return;
			}
			VoiceTag vt = tagList.List[comboBoxTag.SelectedIndex];
			textBoxTagDescription.Text = vt.description;
			comboBoxParam.Items.Clear();
			comboBoxParam.Items.AddRange(vt.items);
			comboBoxParam.SelectedIndex = 0;
			comboBoxParam.Enabled = true;
		}
		#endregion
		#region buttonInsertTag_Click(object sender, EventArgs e)
		/// <summary>
		/// Replaces the selection with "&lt;" + tagString + value + "&gt;", so tagString "X" with
		/// value "1" inserts "&lt;X1&gt;". The scroll position is taken first and restored after
		/// painting resumes, so the insertion does not move the view.
		/// </summary>
		private void buttonInsertTag_Click(object sender, EventArgs e)
		{
			if (richTextBoxNote.SelectionStart < 0)
			{
				return;
			}

			if (comboBoxTag.SelectedIndex < 0 || comboBoxParam.SelectedIndex < 0)
			{
				return;
			}
			VoiceTag vt = tagList.List[comboBoxTag.SelectedIndex];
			string vtext = "<" + vt.tagString + vt.values[comboBoxParam.SelectedIndex] + ">";
			Point pt = richTextBoxNote.ScrollPos;
			richTextBoxNote.SuspendLayout();
			richTextBoxNote.SuspendPaint();
			richTextBoxNote.SelectedText = vtext;
			richTextBoxNote.Focus();
			richTextBoxNote.ResumePaint();
			richTextBoxNote.ResumeLayout();
			richTextBoxNote.ScrollPos = pt;
		}
		#endregion
		#region buttonTestPlay_Click(object sender, EventArgs e)
		/// <summary>
		/// When pushed, starts a test reading of the note from the segment holding the caret and
		/// makes the note read-only. When released, it stops reading. vc_AllFinished handles both
		/// the finished and the stopped event.
		/// </summary>
		private void buttonTestPlay_Click(object sender, EventArgs e)
		{
			if (buttonTestPlay.Pushed)
			{
				string text = richTextBoxNote.Text;
				UpdateVoiceSetting();
				richTextBoxNote.BackColor = SystemColors.Control;
				richTextBoxNote.ReadOnly = true;
				buttonInsertTag.Enabled = false;
				vc.StartReading += new VoiceClasses.VoiceControl.VoiceControlEventHandler(vc_StartReading);
				vc.AllFinished += new EventHandler(vc_AllFinished);
				vc.Stopped += new EventHandler(vc_AllFinished);
				CaptionSetting[] caps = new CaptionSetting[100];
				vc.captionPosition = 0;
				// Splits the note into reading segments and fills caps, which has 100 slots, with
				// caption settings.
				IList<string> ttsList = VoiceControl.SplitReadText(text, 0, ref caps, ref vc.tagList);
				int srCountW = 0;
				// readTextCountsW[i] holds the total length of segments 0..i-1, the character
				// offset where segment i starts; segment lengths 5, 3, 4 give [0, 5, 8].
				vc.sapi.readTextCountsW = new int[ttsList.Count];
				for (int i = 1; i < vc.sapi.readTextCountsW.Length; i++)
				{
					srCountW += ttsList[i - 1].ToString().Length;
					vc.sapi.readTextCountsW[i] = srCountW;
				}

				int startIndex = 0;
				// Finds the segment whose offset range holds the caret: with [0, 5, 8] a caret at
				// 6 gives 1. If no range matches, the loop stops at the last index, so a caret at
				// 10 gives 2.
				for (startIndex = 0; startIndex < vc.sapi.readTextCountsW.Length - 1; startIndex++)
				{
					if (richTextBoxNote.SelectionStart >= vc.sapi.readTextCountsW[startIndex] && richTextBoxNote.SelectionStart < vc.sapi.readTextCountsW[startIndex + 1])
					{
						break;
					}
				}

				// Output mode is 2 for an MSSP voice with so_sapi set, 1 for any other voice with
				// so_sapi set, and 0 whenever so_sapi is off.
				if (voice_setting.so_spvoice != "")
				{
					if (MSSPControl.IsVoiceMSSP(voice_setting.so_spvoice))
					{
						vc.Output(text, voice_setting.so_sapi ? 2 : 0, false, startIndex);
					}
					else
					{
						vc.Output(text, voice_setting.so_sapi ? 1 : 0, false, startIndex);
					}
				}
				else
				{
					vc.Output(text, voice_setting.so_sapi ? 1 : 0, false, startIndex);
				}
				toolTipMain.SetToolTip(buttonTestPlay, "停止");
				buttonTestPlay.AccessibleName = "テスト再生停止";
			}
			else
			{
				vc.Stop();
			    toolTipMain.SetToolTip(buttonTestPlay, "再生");
                buttonTestPlay.AccessibleName = "テスト再生";
			}
		}
		#endregion
		#region SetArrowCursorPosition()
		/// <summary>
		/// Puts pictureBoxArrow 7 px left of and 10 px below the caret character's top-left corner,
		/// so it follows scrolling, resizing and selection changes.
		/// </summary>
		private void SetArrowCursorPosition()
		{
			Point pt = richTextBoxNote.GetPositionFromCharIndex(richTextBoxNote.SelectionStart);
			pt.X = pt.X - 7;
			pt.Y = pt.Y + 10;
			pictureBoxArrow.Location = pt;
			pictureBoxArrow.Visible = true;
		}
		#endregion
		#region richTextBoxNote_VScroll(object sender, EventArgs e)
		private void richTextBoxNote_VScroll(object sender, EventArgs e)
		{
			SetArrowCursorPosition();
		}
		#endregion
		#region richTextBoxNote_Resize(object sender, EventArgs e)
		private void richTextBoxNote_Resize(object sender, EventArgs e)
		{
			SetArrowCursorPosition();
		}
		#endregion
		#endregion
		#region スライドショーの設定
		#region buttonSS_OpenFolder_Click(object sender, EventArgs e)
		/// <summary>
		/// Opens the slideshow file's folder in the shell only when both the file and the folder
		/// exist.
		/// </summary>
		private void buttonSS_OpenFolder_Click(object sender, EventArgs e)
		{
			if (!File.Exists(textBoxSS_FileName.Text))
			{
				return;
			}
			string folder = Path.GetDirectoryName(textBoxSS_FileName.Text);
			if (Directory.Exists(folder))
			{
				Process.Start(folder);
			}
		}
		#endregion
		#region buttonSS_FileSelect_Click(object sender, EventArgs e)
		/// <summary>
		/// Lets the user pick background music for the selected row. Any playing track is stopped
		/// and the old player released before the new file is loaded. A file Audio cannot open
		/// leaves the text box unchanged. The row and fileInfo are then rewritten from the text box
		/// whether or not a file was picked.
		/// </summary>
		private void buttonSS_FileSelect_Click(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvrow = dataGridViewPlayList.SelectedRows[0];
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = Defines.Filter.BGMFiles;
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					try
					{
						if (audio != null && audio.State != StateFlags.Stopped)
						{
							audio.Stop();
						}
						ReleaseAudio();
						audio = new Audio(ofd.FileName);
						textBoxSS_BGMFilename.Text = ofd.FileName;
						numericUpDownSS_Volume.Enabled = true;
					}
					catch (System.Exception)
					{
						MessageBox.Show("対応していないファイルです");
					}
				}
			}
			if (textBoxSS_BGMFilename.Text != "")
			{
				dgvrow.Cells["ColumnBGM"].Value = "○";
				dgvrow.Cells["ColumnBGMFilename"].Value = textBoxSS_BGMFilename.Text;
				dgvrow.Cells["ColumnBGMVolume"].Value = numericUpDownSS_Volume.Value;
				fileInfo.bgm = true;
				fileInfo.bgmFilename = textBoxSS_BGMFilename.Text;
				int volume;
				// Falls back to a volume of 50 if the control's value does not parse as an
				// integer.
				if(int.TryParse(numericUpDownSS_Volume.Value.ToString(), out volume))
				{
					fileInfo.bgmVolume = volume;
				}
				else
				{
					fileInfo.bgmVolume = 50;
				}
			}
			else
			{
				dgvrow.Cells["ColumnBGM"].Value = "";
				dgvrow.Cells["ColumnBGMFilename"].Value = "";
				dgvrow.Cells["ColumnBGMVolume"].Value = "";
				fileInfo.bgm = false;
				fileInfo.bgmFilename = "";
				fileInfo.bgmVolume = 0;
			}
		}
		#endregion
		#region buttonSS_Remove_Click(object sender, EventArgs e)
		/// <summary>
		/// Clears the selected row's music and the matching fileInfo fields; the loaded player is
		/// left as it is.
		/// </summary>
		private void buttonSS_Remove_Click(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.SelectedRows.Count==0)
			{
				return;
			}
			DataGridViewRow dgvrow = dataGridViewPlayList.SelectedRows[0];
			textBoxSS_BGMFilename.Text = "";
			dgvrow.Cells["ColumnBGM"].Value = "";
			dgvrow.Cells["ColumnBGMFilename"].Value = "";
			dgvrow.Cells["ColumnBGMVolume"].Value = "";
			fileInfo.bgm = false;
			fileInfo.bgmFilename = "";
			fileInfo.bgmVolume = 0;
		}
		#endregion
		#region numericUpDownSS_Volume_ValueChanged(object sender, EventArgs e)
		/// <summary>
		/// Rebuilds the player for the selected row's music, applies the new volume, and stores the
		/// value in the row and fileInfo; rows without music are ignored.
		/// </summary>
		private void numericUpDownSS_Volume_ValueChanged(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvrow = dataGridViewPlayList.SelectedRows[0];
			string bgmfilename = "";
			if(dgvrow.Cells["ColumnBGM"].Value.ToString()=="○"&& dgvrow.Cells["ColumnBGMFilename"].Value.ToString()!="")
			{
				bgmfilename = dgvrow.Cells["ColumnBGMFilename"].Value.ToString();
			}
			if(bgmfilename!="")
			{
				try
				{
					ReleaseAudio();
					audio = new Audio(bgmfilename);
					int vol;
					if (int.TryParse(numericUpDownSS_Volume.Value.ToString(), out vol))
					{
						if (vol < 0 || vol > 100)
						{
							numericUpDownSS_Volume.Value = 50;
							vol = 50;
						}
						// Maps the 0–100 setting onto the player's volume: 0 gives -3000, 50 gives
						// -375 + 2250 - 3000 = -1125, and 100 gives 0, the loudest.
						double volume_pow = (-0.15 * vol * vol + 45 * vol - 3000);
						audio.Volume = (int)volume_pow;
					}
					dgvrow.Cells["ColumnBGMVolume"].Value = numericUpDownSS_Volume.Value;
					fileInfo.bgmVolume = (int)numericUpDownSS_Volume.Value;
				}
				catch (System.Exception)
				{
					MessageBox.Show("このファイルの音量を変更することはできません");
				}
			}
		}
		#endregion
		#region updateSetProperty()
		/// <summary>
		/// Loads the selected row's settings into the slideshow controls and prepares a player for
		/// its music. Music counts only when ColumnBGM is "○" and a file name is set. The volume
		/// defaults to 50 when missing, unparsable or outside 0–100.
		/// </summary>
		private void updateSetProperty()
		{
			if (dataGridViewPlayList.SelectedRows.Count == 0)
			{
				return;
			}
			//ファイル名
			textBoxSS_FileName.Text = fileInfo.filename;
			//音声選択
			if (fileInfo.voicetype == 0)
			{
				radioButtonSS_DefaultVoice.Checked = true;
			}
			else
			{
				radioButtonSS_SAPIVoice.Checked = true;
			}

			DataGridViewRow dgvrow = dataGridViewPlayList.SelectedRows[0];
			//BGMファイル名
			string bgmfilename = "";
			int bgmvolume = 50;
			if (dgvrow.Cells["ColumnBGM"].Value.ToString()=="○" && dgvrow.Cells["ColumnBGMFilename"].Value.ToString()!="")
			{
				bgmfilename = dgvrow.Cells["ColumnBGMFilename"].Value.ToString();
				if (dgvrow.Cells["ColumnBGMVolume"].Value != null)
				{
					int volume;
					if (Int32.TryParse(dgvrow.Cells["ColumnBGMVolume"].Value.ToString(), out volume))
					{
						bgmvolume = volume;
					}
				}
			}
			if (bgmfilename != "")
			{
				textBoxSS_BGMFilename.Text = bgmfilename;
			}
			else
			{
				textBoxSS_BGMFilename.Text = "";
			}
			//BGMの音量
			if (bgmvolume >= 0 && bgmvolume <= 100)
            {
				numericUpDownSS_Volume.Value = bgmvolume;
			}
			else
			{
				numericUpDownSS_Volume.Value = 50;
				bgmvolume = 50;
			}
			if(bgmfilename!="")
			{
				try
				{
					ReleaseAudio();	// 前の行の曲
					audio = new Audio(bgmfilename);
					// Same 0–100 mapping as in numericUpDownSS_Volume_ValueChanged; a file that
					// cannot be loaded is passed over without a message.
					double volume_pow = (-0.15 * bgmvolume * bgmvolume + 45 * bgmvolume - 3000);
					audio.Volume = (int)volume_pow;
				}
				catch (System.Exception)
				{
				}
			}
			//音量変更
			if (bgmfilename == "")
			{
				numericUpDownSS_Volume.Enabled = false;
			}
			else
			{
				numericUpDownSS_Volume.Enabled = true;
			}
			//静止時間
			int stand_sec;
			// The wait time is copied only when it parses as an integer; otherwise the control
			// keeps its previous value.
			if(int.TryParse(dgvrow.Cells["ColumnWaitAfterFinishReading"].Value.ToString(),out stand_sec))
			{
				numericUpDownSS_StandSec.Value = stand_sec;
			}
			//アクティブ
			if (dgvrow.Cells["ColumnActive"].Value.ToString().ToLower() == "true")
			{
				radioButtonSS_ActiveOn.Checked = true;
			}
			else
			{
				radioButtonSS_ActiveOff.Checked = true;
			}
		}
		#endregion
		#region numericUpDownSS_StandSec_ValueChanged(object sender, EventArgs e)
		/// <summary>
		/// Writes the wait time to the row first, then reads it back as an integer for
		/// fileInfo.waitsec.
		/// </summary>
		private void numericUpDownSS_StandSec_ValueChanged(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvrow = dataGridViewPlayList.SelectedRows[0];
			dgvrow.Cells["ColumnWaitAfterFinishReading"].Value = numericUpDownSS_StandSec.Value;
			int wsec;
			if (int.TryParse(dgvrow.Cells["ColumnWaitAfterFinishReading"].Value.ToString(), out wsec))
			{
				fileInfo.waitsec = wsec;
			}
		}
		#endregion
		#region buttonSS_TestPlay_Click(object sender, EventArgs e)
		/// <summary>
		/// Plays the file named in the text box. It reuses the current player, stopping it first,
		/// or creates one, then reapplies the volume with the same 0–100 mapping. If the volume
		/// cannot be set, the control resets to 50 and playback still starts.
		/// </summary>
		private void buttonSS_TestPlay_Click(object sender, EventArgs e)
		{
			if (textBoxSS_BGMFilename.Text == "")
			{
				return;
			}
			if (audio == null)
			{
				try
				{
					audio = new Audio(textBoxSS_BGMFilename.Text);
				}
				catch (System.Exception)
				{
					MessageBox.Show("再生できないファイルです");
					return;
				}
			}
			else
			{
				if (audio.State != StateFlags.Stopped)
				{
					audio.Stop();
				}
			}
			int vol;
			if (int.TryParse(numericUpDownSS_Volume.Value.ToString(), out vol))
			{
				try
				{
					if (vol < 0 || vol > 100)
					{
						numericUpDownSS_Volume.Value = 50;
						vol = 50;
					}
					double volume_pow = (-0.15 * vol * vol + 45 * vol - 3000);
					audio.Volume = (int)volume_pow;
				}
				catch (System.Exception)
				{
					numericUpDownSS_Volume.Value = 50;
				}
			}
			audio.Play();
		}
		#endregion
		#region buttonSS_TestStop_Click(object sender, EventArgs e)
		private void buttonSS_TestStop_Click(object sender, EventArgs e)
		{
			if (audio != null)
			{
				if (audio.State != StateFlags.Stopped)
				{
					audio.Stop();
				}
			}
		}
		#endregion
		#region radioButtonSS_Voice_CheckedChanged(object sender, EventArgs e)
		/// <summary>
		/// voicetype 0 is the default (Japanese) voice and 1 the SAPI (foreign) voice; so_sapi is
		/// what buttonTestPlay_Click reads to pick the output mode.
		/// </summary>
		private void radioButtonSS_Voice_CheckedChanged(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvrow = dataGridViewPlayList.SelectedRows[0];
			if (radioButtonSS_DefaultVoice.Checked)
			{
				fileInfo.voicetype = 0;
				dgvrow.Cells["ColumnVoiceType"].Value = Defines.Application.Japanese;
				voice_setting.so_sapi = false;
			}
			else
			{
				fileInfo.voicetype = 1;
				dgvrow.Cells["ColumnVoiceType"].Value = Defines.Application.Foreign;
				voice_setting.so_sapi = true;
			}
		}
		#endregion
		#region radioButtonSS_Active_CheckedChanged(object sender, EventArgs e)
		private void radioButtonSS_Active_CheckedChanged(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvrow = dataGridViewPlayList.SelectedRows[0];
			if (radioButtonSS_ActiveOn.Checked)
			{
				dgvrow.Cells["ColumnActive"].Value = "True";
			}
			else
			{
				dgvrow.Cells["ColumnActive"].Value = "False";
			}
		}
		#endregion
		#region buttonSS_DefaultFont_Click(object sender, EventArgs e)
		/// <summary>
		/// Resets slideshow display options and the caption font to their defaults and copies them
		/// into sss_setting; nothing is stored until buttonSS_SaveFont_Click calls SettingSave.
		/// </summary>
		private void buttonSS_DefaultFont_Click(object sender, EventArgs e)
		{
			radioButtonAuto.Checked = true;
			checkBoxLoop.Checked = false;
			checkBoxRepeat.Checked = false;
			ChangePlayMode(Defines.PlayMode.Slide);
			numericUpDownSS_ViewMin.Value = 0;
			numericUpDownSS_ViewSec.Value = 0;
			checkBoxSS_MiniControl.Checked = true;
			checkBoxSS_Caption.Checked = true;
			checkBoxSS_ViewTag.Checked = false;
			// The style text is derived from the default font's style, testing bold-and-italic
			// first, then bold, then italic.
			textBoxSS_FontName.Text = new Font("MS UI Gothic", 16).Name;
			if (new Font("MS UI Gothic", 16).Style == (FontStyle.Italic | FontStyle.Bold))
			{
				textBoxSS_FontStyle.Text = "太字 斜体";
			}
			else
			{
				if ((new Font("MS UI Gothic", 16).Style & FontStyle.Bold) == FontStyle.Bold)
				{
					textBoxSS_FontStyle.Text = "太字";
				}
				else
				{
					if ((new Font("MS UI Gothic", 16).Style & FontStyle.Italic) == FontStyle.Italic)
					{
						textBoxSS_FontStyle.Text = "斜体";
					}
					else
					{
						textBoxSS_FontStyle.Text = "標準";
					}
				}
			}
			textBoxSS_FontSize.Text = new Font("MS UI Gothic", 16).Size.ToString();
			pictureBoxSS_FontColor.BackColor = Color.White;

			sss_setting.sss_auto_presentation = radioButtonAuto.Checked;
			sss_setting.sss_view_minicontrol = checkBoxSS_MiniControl.Checked;
			sss_setting.sss_view_caption = checkBoxSS_Caption.Checked;
			sss_setting.sss_view_tag = checkBoxSS_ViewTag.Checked;
			sss_setting.sss_view_min_when_note_is_null = (int)numericUpDownSS_ViewMin.Value;
			sss_setting.sss_view_sec_when_note_is_null = (int)numericUpDownSS_ViewSec.Value;
			sss_setting.sss_loop = checkBoxLoop.Checked;
			sss_setting.sss_start_current_slide = false;
			sss_setting.sss_repeat = checkBoxRepeat.Checked;
			sss_setting.sss_caption_font = new Font("MS UI Gothic", 16);
			sss_setting.sss_caption_color = pictureBoxSS_FontColor.BackColor;
			sss_setting.sss_revel = 2;
		}
		#endregion
		#region buttonSS_SaveFont_Click(object sender, EventArgs e)
		private void buttonSS_SaveFont_Click(object sender, EventArgs e)
		{
			sss_setting.SettingSave();
		}
		#endregion
		#endregion
		#region ボイスの設定
		#region buttonVS_DefaultVoiceTestPlay_Pain(object sender, PaintEventArgs e)
		/// <summary>
		/// While the button is enabled, repaints its face in its back color and draws the play
		/// image, loaded from a path relative to the current directory, at offset (2, 4).
		/// </summary>
		private void buttonVS_DefaultVoiceTestPlay_Pain(object sender, PaintEventArgs e)
		{
			if (buttonVS_DefaultVoiceTestPlay.Enabled)
			{
				SolidBrush brush = new SolidBrush(buttonVS_DefaultVoiceTestPlay.BackColor);
				e.Graphics.FillRectangle(brush, 0, 0, buttonVS_DefaultVoiceTestPlay.Width, buttonVS_DefaultVoiceTestPlay.Height);
				brush.Dispose();
				System.Drawing.Image image = System.Drawing.Image.FromFile(@"Resources\Button_Play.png");
				e.Graphics.DrawImage(image, 2, 4, image.Width, image.Height);
				image.Dispose();
			}
		}
		#endregion
		#region buttonVS_SAPIVoiceTestPlay_Pain(object sender, PaintEventArgs e)
		/// <summary>
		/// Same drawing as the default voice test button.
		/// </summary>
		private void buttonVS_SAPIVoiceTestPlay_Pain(object sender, PaintEventArgs e)
		{
			if (buttonVS_SAPIVoiceTestPlay.Enabled)
			{
				SolidBrush brush = new SolidBrush(buttonVS_SAPIVoiceTestPlay.BackColor);
				e.Graphics.FillRectangle(brush, 0, 0, buttonVS_SAPIVoiceTestPlay.Width, buttonVS_SAPIVoiceTestPlay.Height);
				brush.Dispose();
				System.Drawing.Image image = System.Drawing.Image.FromFile(@"Resources\Button_Play.png");
				e.Graphics.DrawImage(image, 2, 4, image.Width, image.Height);
				image.Dispose();
			}
		}
		#endregion
		#region buttonVS_SaveVoice_Click(object sender, EventArgs e)
		private void buttonVS_SaveVoice_Click(object sender, EventArgs e)
		{
			voice_setting.SettingSave();
		}
		#endregion
		#endregion
		#region 表示設定
		#region checkBoxCVS_Caption_CheckedChanged(object sender, EventArgs e)
		/// <summary>
		/// Display settings change cvs_setting in memory only.
		/// </summary>
		private void checkBoxCVS_Caption_CheckedChanged(object sender, EventArgs e)
		{
			cvs_setting.cvs_view_caption = checkBoxCVS_Caption.Checked;
		}
		#endregion
		#region checkBoxCVS_SplitLine_CheckedChanged(object sender, EventArgs e)
		private void checkBoxCVS_SplitLine_CheckedChanged(object sender, EventArgs e)
		{
			cvs_setting.cvs_caption_SplitLine = checkBoxCVS_SplitLine.Checked;
		}
		#endregion
		#region pictureBoxCVS_BackColor_Click(object sender, EventArgs e)
		private void pictureBoxCVS_BackColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog cd = new ColorDialog())
			{
				if (cd.ShowDialog() == DialogResult.OK)
				{
					pictureBoxCVS_BackColor.BackColor = cd.Color;
					cvs_setting.cvs_BackColor = cd.Color;
				}
			}
		}
		#endregion
		#region pictureBoxCVS_FontColor_Click(object sender, EventArgs e)
		private void pictureBoxCVS_FontColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog cd = new ColorDialog())
			{
				if (cd.ShowDialog() == DialogResult.OK)
				{
					pictureBoxCVS_FontColor.BackColor = cd.Color;
					cvs_setting.cvs_FontColor = cd.Color;
				}
			}
		}
		#endregion
		#endregion
		#region 再生設定
		#region buttonPlayOnly_Click(object sender, EventArgs e)
		/// <summary>
		/// playListOnly is true only while buttonPlay_Click_Main runs; playback starts from the
		/// current slide in automatic mode.
		/// </summary>
		private void buttonPlayOnly_Click(object sender, EventArgs e)
		{
			playListOnly = true;
			playMode = Defines.PlayMode.Slide;
			sss_setting.sss_auto_presentation = true;
			this.buttonPlay_Click_Main(slidePos);
			playListOnly = false;
		}
		#endregion
		#region buttonPlayManual_Click(object sender, EventArgs e)
		/// <summary>
		/// Starts manual playback from the current slide; playListManual stays set after the call.
		/// </summary>
		private void buttonPlayManual_Click(object sender, EventArgs e)
		{
			playListManual = true;
			sss_setting.sss_auto_presentation = false;
			playMode = Defines.PlayMode.Slide;
			this.buttonPlay_Click_Main(slidePos);
		}
		#endregion
		#region buttonPlayAll_Click(object sender, EventArgs e)
		/// <summary>
		/// Repeat follows the loop setting. Playback always starts at slide 1, and playMode returns
		/// to Slide once buttonPlay_Click_Main returns.
		/// </summary>
		private void buttonPlayAll_Click(object sender, EventArgs e)
		{
			if (sss_setting.sss_loop)
			{
				sss_setting.sss_repeat = true;
			}
			else
			{
				sss_setting.sss_repeat = false;
			}

			playMode = Defines.PlayMode.All;
			sss_setting.sss_auto_presentation = true;
			this.buttonPlay_Click_Main(1);
			playMode = Defines.PlayMode.Slide;
		}
		#endregion
		#endregion
		#region スライド操作UP/DOWN
		#region buttonFileUp_Click(object sender, EventArgs e)
		/// <summary>
		/// Moves the selection one row up; with rows but no selection, the first row is selected
		/// instead. Unsaved note edits prompt first: Yes saves and stays put if saving fails, No
		/// drops them, and Cancel aborts the move.
		/// </summary>
		private void buttonFileUp_Click(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.Rows.Count < 1)
			{
				return;
			}
			if (dataGridViewPlayList.SelectedRows.Count < 1)
			{
				dataGridViewPlayList.Rows[0].Selected = true;
				return;
			}
			if (buttonSave.Enabled)
			{
				DialogResult result = MessageBox.Show(SystemMessage.INFO_CANNOT_SAVE_TXT, "ノート編集の保存確認", MessageBoxButtons.YesNoCancel);
				switch (result)
				{
					case DialogResult.Yes:
						if (!saveNoteText())
						{
							return;
						}
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						return;
				}
			}

			int selectedRow = dataGridViewPlayList.SelectedRows[0].Index - 1;
			// Already on the first row, so nothing moves.
			if (selectedRow < 0)
			{
				return;
			}
			dataGridViewPlayList.ClearSelection();	// Mono は MultiSelect が false でもほかの行の選択を外さない
			dataGridViewPlayList.Rows[selectedRow].Selected = true;
		}
		#endregion 
		#region buttonFileDown_Click(object sender, EventArgs e)
		/// <summary>
		/// Mirror of buttonFileUp_Click moving down; on the last row nothing moves.
		/// </summary>
		private void buttonFileDown_Click(object sender, EventArgs e)
		{
			if (dataGridViewPlayList.Rows.Count < 1)
			{
				return;
			}
			if (dataGridViewPlayList.SelectedRows.Count < 1)
			{
				dataGridViewPlayList.Rows[0].Selected = true;
				return;
			}
			if (buttonSave.Enabled)
			{
				DialogResult result = MessageBox.Show(SystemMessage.INFO_CANNOT_SAVE_TXT, "ノート編集の保存確認", MessageBoxButtons.YesNoCancel);
				switch (result)
				{
					case DialogResult.Yes:
						if (!saveNoteText())
						{
							return;
						}
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						return;
				}
			}
			int selectedRow = dataGridViewPlayList.SelectedRows[0].Index + 1;
			if (selectedRow >= dataGridViewPlayList.RowCount)
			{
				return;
			}
			dataGridViewPlayList.ClearSelection();	// Mono は MultiSelect が false でもほかの行の選択を外さない
			dataGridViewPlayList.Rows[selectedRow].Selected = true;
		}
		#endregion
		#endregion
		#region サウンドアニメーションとサウンドオブジェクト数一致チェック
		#region CheckSAnimeCount(string notetext, int slidenum, int sequenceCount)
		/// <summary>
		/// Returns true when the number of parts starting with &lt;SAnime0&gt; or &lt;SAnime1&gt;
		/// differs from sequenceCount, the effect count of the slide's main animation sequence.
		/// Captions are removed first, the text is split at SVChange, and each piece is split again
		/// at SAnime. Blank parts are skipped; a note with two SAnime parts on a slide with three
		/// effects returns true.
		/// </summary>
		public bool CheckSAnimeCount(string notetext, int slidenum, int sequenceCount)
		{
			notetext = VoiceControl.RemoveSCaption(notetext);
			ArrayList delimiters = new ArrayList();
			DelimiterStruct ds;
			ds = new DelimiterStruct();
			ds.type = 1;
			ds.token = "SVChange";
			delimiters.Add(ds);
			IList<string> srList = VoiceControl.SplitSeparatedValues(notetext, delimiters, false, ref vc.tagList);
			int count = 0;
			foreach (string sr in srList)
			{
				delimiters = new ArrayList();
				ds = new DelimiterStruct();
				ds.type = 1;
				ds.token = "SAnime";
				delimiters.Add(ds);
				IList<string> ssrList = VoiceControl.SplitSeparatedValues(sr, delimiters, false, ref vc.tagList);
				foreach (string ssr in ssrList)
				{
					if (ssr.Trim() == "")
					{
						continue;
					}
					Match mt = Regex.Match(ssr, "^<SAnime[01]>");
					if (mt.Success)
					{
						count++;
					}
				}
			}
			if (sequenceCount != count)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
		#endregion
		#region 動画書き出し設定
        #region maskedTextBox_resolution_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
		/// <summary>
		/// Stores a resolution of 240–1080 in cvs_setting. Invalid input or an out-of-range value
		/// shows a message and sets e.Cancel, which keeps the old setting: 720 is stored and 200 is
		/// rejected.
		/// </summary>
		private void maskedTextBox_resolution_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
		{
			if (!e.IsValidInput)
			{
				MessageBox.Show("数値を入力してください");
				e.Cancel = true;
			}
			int resolution;
			if (int.TryParse(maskedTextBox_resolution.Text.ToString(), out resolution))
			{
				if (resolution < 240 || 1080 < resolution)
				{
					MessageBox.Show("画像度は240～1080の値を入力してください。");
					e.Cancel = true;
				}
			}
			if (!e.Cancel)	// 正しくない値は設定しない
			{
				cvs_setting.cvs_resolution = resolution;
			}
		}
        #endregion
        #region maskedTextBox_frames_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        /// <summary>
        /// Same rule for the frame count, with the range 2–30: 15 is stored and 60 is rejected.
        /// </summary>
        private void maskedTextBox_frames_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
		{
			if (!e.IsValidInput)
			{
				MessageBox.Show("数値を入力してください");
				e.Cancel = true;
			}
			int frames;
			if (int.TryParse(maskedTextBox_frames.Text.ToString(), out frames))
			{
				if (frames < 2 || 30 < frames)
				{
					MessageBox.Show("フレーム数は2～30の値を入力してください。");
					e.Cancel = true;
				}
			}
			if (!e.Cancel)	// 正しくない値は設定しない
			{
				cvs_setting.cvs_frames = frames;
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// Keeps the arrow marker on the caret as the selection moves.
		/// </summary>
		private void richTextBoxNote_SelectionChanged(object sender, EventArgs e)
		{
			SetArrowCursorPosition();
		}
        #endregion
    }
}
