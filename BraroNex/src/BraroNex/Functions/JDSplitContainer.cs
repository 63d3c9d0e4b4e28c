/*
 * Extends SplitContainer so that double-clicking returns the splitter to its starting position and
 * Panel2MinSize is applied only once Size is first set. The constructor snapshots the base
 * splitter distance and minimum size. Until isSized becomes true, the Panel2MinSize property only
 * stores the value. The first Size assignment then pushes a nonzero stored value to the base
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraroNex.Functions
{
    /// <summary>
    /// 修改后的SplitContainer，能设置最小化按钮的大小隐藏默认值，能双击分割线隐藏到默认值
    /// </summary>
    public class JDSplitContainer : SplitContainer
    {

        //默认分割线的位置
        private int defaultSplitterDistance;
        //默认Panel2MinSize的值
        private int panel2MinSize;
        //是否设置了大小
        private bool isSized;
        public JDSplitContainer()
        {
            panel2MinSize = base.Panel2MinSize;
            // The default is the SplitterDistance at construction, not any value set later by the
            // designer or code.
            defaultSplitterDistance = this.SplitterDistance;
            this.DoubleClick += new EventHandler(JDSplitContainer_DoubleClick); 
        }

        /// <summary>
        /// 双击隐藏分割线到默认的位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JDSplitContainer_DoubleClick(object sender, EventArgs e)
        {
            SplitterDistance = defaultSplitterDistance;
        }

        /// <summary>
        /// 最小化按钮大小的默认值
        /// </summary>
        public new int Panel2MinSize
        {
            get
            {
                if (isSized)
                {
                    return base.Panel2MinSize;
                }
                else
                {
                    // Before the first Size assignment, this returns the pending stored value
                    // rather than the base control's value.
                    return panel2MinSize;
                }
            }
            set
            {
                panel2MinSize = value;
                if (isSized)
                {
                    base.Panel2MinSize = panel2MinSize;
                }
            }
        }

        /// <summary>
        /// 设置JDSpliteContainer的大小属性，如果Panel2MinSize设置过值，则将Panel2MinSize设置为指定的值
        /// </summary>
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            // Because this property is declared new rather than override, only assignments through
            // a JDSplitContainer reference reach this setter; Width, Height or a Control reference
            // bypass it.
            set
            {
                base.Size = value;
                if (!isSized)
                {
                    isSized = true;
                    // Zero is treated as "not set", so a stored zero is never pushed to the base
                    // control.
                    if (panel2MinSize != 0)
                    {
                        this.Panel2MinSize = panel2MinSize;
                    }
                }
            }
        }
    }
}
