using System;
using System.Windows.Forms;

namespace ELDALIN.LogSharp.Common.UI.Controls
{
    public class UIRefresherEventArgs : EventArgs
    {
        public UIRefresherEventArgs(object pParameters)
        {
            parameters = pParameters;
        }

        /// <summary>
        /// The arguments of the last change notification, as an object[].
        /// </summary>
        public readonly object parameters;
    }

    /// <summary>
    /// Gathers change notifications and calls RefreshFunction on the UI thread,
    /// at most once per RefreshRate, with the arguments of the last notification.
    /// </summary>
    public class UIRefresher
    {
        /// <summary>
        /// A Windows Forms timer ticks on the thread that created it, so RefreshFunction runs on
        /// the UI thread when the refresher is made there.
        /// </summary>
        private readonly Timer mTimer = new Timer();
        private object[] mParameters;

        public UIRefresher()
        {
            mTimer.Tick += onTimerTick;
        }

        public TimeSpan RefreshRate
        {
            get { return TimeSpan.FromMilliseconds(mTimer.Interval); }
            // The timer needs at least 1 ms, and a smaller rate throws. Fractions are cut, so 2.7
            // ms becomes 2.
            set { mTimer.Interval = (int)value.TotalMilliseconds; }
        }

        public EventHandler<UIRefresherEventArgs> RefreshFunction { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// Each call replaces the stored arguments. Starting a running timer does not restart it,
        /// so a burst of calls gives one refresh one interval after the first call. When Enabled is
        /// false, the arguments are kept but nothing is scheduled.
        /// </summary>
        public void NotifyChangeIsNeeded(params object[] pParameters)
        {
            mParameters = pParameters;
            if (Enabled)
                mTimer.Start();
        }

        private void onTimerTick(object sender, EventArgs e)
        {
            // Stopped first so that one tick serves all calls made since the timer started.
            mTimer.Stop();
            if (RefreshFunction != null)
                RefreshFunction(this, new UIRefresherEventArgs(mParameters));
        }
    }
}
