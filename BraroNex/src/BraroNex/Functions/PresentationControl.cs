/*
 * An empty class with only a constructor that does nothing; it holds no state.
 */
using System.Windows.Forms;

namespace BraroNex.Functions
{
    public class PresentationControl
    {
        public PresentationControl()
        {

        }
    }
}
