/*
 * TextBox whose OnClick override skips the base call, so Click handlers never run.
 */
using System;
using System.Windows.Forms;

namespace BraroNex.Functions
{
    public class JDTextBox : System.Windows.Forms.TextBox
    {
        protected override void OnClick(EventArgs e){

        }
    }

}
