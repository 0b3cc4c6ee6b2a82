// Stand-in for the Softicate framework's UserActivityHook (not served by any registry).
// A global Win32 keyboard hook can't run here: this one raises KeyDown for the key presses
// that reach this application's message loop, through Application.AddMessageFilter.
using System.Windows.Forms;

namespace Softicate.Framework.Common.Services.Win32
{
    public class UserActivityHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        private static readonly UserActivityHook sInstance = new UserActivityHook();
        private bool mIsKeyboardHooked;

        public static UserActivityHook Instance
        {
            get { return sInstance; }
        }

        public event KeyEventHandler KeyDown;

        public void Start(bool pInstallMouseHook, bool pInstallKeyboardHook)
        {
            if (pInstallKeyboardHook && !mIsKeyboardHooked)
            {
                Application.AddMessageFilter(this);
                mIsKeyboardHooked = true;
            }
        }

        public void Stop(bool pUninstallMouseHook, bool pUninstallKeyboardHook, bool pThrowExceptions)
        {
            if (pUninstallKeyboardHook && mIsKeyboardHooked)
            {
                Application.RemoveMessageFilter(this);
                mIsKeyboardHooked = false;
            }
        }

        public bool PreFilterMessage(ref Message pMessage)
        {
            if ((pMessage.Msg == WM_KEYDOWN || pMessage.Msg == WM_SYSKEYDOWN) && KeyDown != null)
            {
                KeyDown(this, new KeyEventArgs((Keys)(int)pMessage.WParam | Control.ModifierKeys));
            }
            return false;
        }
    }
}
