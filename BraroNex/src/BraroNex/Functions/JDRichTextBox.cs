/*
 * Extends RichTextBox with a settable scroll position, rewritten RTF output and the option to
 * refuse focus. ScrollPos reads and writes the position through SendEmSetScrollPosMessage, and its
 * setter corrects the vertical value by reading it back. Rtf rewrites base.Rtf on each read.
 * WndProc checks the public EnableFocus field on every message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraroNex.Functions
{
    /// <summary>
    /// 修改后的RichTextBox控件
    /// </summary>
    public class JDRichTextBox:RichTextBox
    {
        public bool EnableFocus = true;
        private double _Yfactor = 1;

        /// <summary>
        /// 滚动条的位置
        /// </summary>
        public Point ScrollPos
        {
            get
            {
                Point p = new Point();
                // Message 1245 fills p with the current position; the setter uses the same message
                // to read back the position the control accepted.
                Win32API.User32.SendEmSetScrollPosMessage(Handle, 1245, 0, out p);
                return p;
            }
            set
            {
                Point p2 = value;
                // Negative coordinates are clamped to zero before they are sent.
                if (p2.Y < 0)
                    p2.Y = 0;
                if (p2.X < 0)
                    p2.X = 0;
                Point SendP = p2;
                SendP.Y = p2.Y;
                Point pBack = value;
                Win32API.User32.SendEmSetScrollPosMessage(Handle, 1246, 0, out SendP);
                Win32API.User32.SendEmSetScrollPosMessage(Handle, 1245, 0, out pBack);
                int i = 0;
                int j = 100;
                // Only Y is corrected. Each pass moves the sent value toward the target by half
                // the gap plus one, until the readback matches or 100 tries have passed. For
                // example, target 100 with readback 80 sends 111 next.
                while (pBack.Y != p2.Y)
                {
                    if (pBack.Y > p2.Y)
                    {
                        SendP.Y -= (pBack.Y - p2.Y) / 2 + 1;
                    }
                    else if (pBack.Y < p2.Y)
                    {
                        SendP.Y += (p2.Y - pBack.Y) / 2 + 1;
                    }
                    Win32API.User32.SendEmSetScrollPosMessage(Handle, 1246, 0, out SendP);
                    Win32API.User32.SendEmSetScrollPosMessage(Handle, 1245, 0, out pBack);
                    i++;
                    if (i >= j || pBack.Y == p2.Y)
                    {
                        // _Yfactor records the ratio of the sent value to the target; it stays
                        // unchanged when the first send already lands on target.
                        _Yfactor = (double)SendP.Y / (double)(p2.Y);
                        break;
                    }

                }
                return;
            }
        }

        /// <summary>
        /// RTF（Mono の RichTextBox は全角文字を \'3053 の形で書き出し読み戻せないため \uN? に直し、
        /// 読み戻すたびに末尾へ改行が増えないよう最後の \par を除く）
        /// </summary>
        public new string Rtf
        {
            get
            {
                string rtf = System.Text.RegularExpressions.Regex.Replace(base.Rtf, @"\\'([0-9A-F]{3,4})",
                    m => @"\u" + (short)Convert.ToUInt16(m.Groups[1].Value, 16) + "?");
                return System.Text.RegularExpressions.Regex.Replace(rtf, @"\\par\s*}\s*$", "}");
            }
            set { base.Rtf = value; }
        }

        /// <summary>
        /// 重写消息循环，控制是否允许该文本框获取焦点
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // While EnableFocus is false, message 0x07 is answered with a zero result and never
            // reaches the base handler; all other messages pass through.
            if (m.Msg == 0x07 && !EnableFocus)
            {
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref  m);
        }

    }
}
