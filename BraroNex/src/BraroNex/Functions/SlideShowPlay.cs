/*
 * Serializable holder of a mode number, a play list and a position starting at 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BraroNex.Functions
{
    [Serializable()]
    public class SlideShowPlay
    {
        public int mode;
        public System.Collections.ArrayList playList;
        public int playPosition = 0;
    }
}
