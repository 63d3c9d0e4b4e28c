// Stand-in for MouseKeyboardActivityMonitor (a Windows global keyboard/mouse hook library, not
// served here): small working replacement. KeyboardHookListener reports the key presses of this
// process, taken from its Windows Forms message loop with Application.AddMessageFilter.
using System.Windows.Forms;
using MouseKeyboardActivityMonitor.WinApi;

namespace MouseKeyboardActivityMonitor.WinApi
{
    /// <summary>フックの種類</summary>
    public abstract class Hooker
    {
    }

    /// <summary>全体フック（ここではこのプロセスのキー入力）</summary>
    public class GlobalHooker : Hooker
    {
    }
}

namespace MouseKeyboardActivityMonitor
{
    public class KeyboardHookListener : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        private bool enabled;

        public event KeyEventHandler KeyDown;

        public KeyboardHookListener(Hooker hooker)
        {
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (value == enabled)
                {
                    return;
                }
                enabled = value;
                if (value)
                {
                    Application.AddMessageFilter(this);
                }
                else
                {
                    Application.RemoveMessageFilter(this);
                }
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            KeyEventHandler handler = KeyDown;
            if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || handler == null)
            {
                return false;
            }
            KeyEventArgs e = new KeyEventArgs((Keys)(int)m.WParam | Control.ModifierKeys);
            handler(this, e);
            return e.Handled;
        }
    }
}
