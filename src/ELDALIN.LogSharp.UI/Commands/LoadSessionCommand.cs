/*
 * Replaces the UI's current log session with a new one and shows it. Both Execute overloads unload
 * the previous controller's session if there is one, then install a new
 * LoadCurrentSessionController. Next they call loadSession, which reads that controller back
 * through the shared UiService.Instance singleton. loadSession picks a page, fills the page
 * summary and log grid, sets auto-scroll from whether the session is online, and raises the static
 * LoadSessionExecuted event. The controller must be assigned before loadSession runs, because
 * every step there dereferences it.
 */
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.UI.Controllers;

namespace ELDALIN.LogSharp.UI.Commands
{
    public class LoadSessionCommand
    {
        public delegate void LoadSessionExecutedEventHandler(ILogCategory p_logCategory, ILogSource pLogSource, ILogSession p_logSession);

        /// <summary>
        /// Static, so handlers added here are raised by every LoadSessionCommand instance and stay
        /// referenced until removed.
        /// </summary>
        public static event LoadSessionExecutedEventHandler LoadSessionExecuted;

        public void Execute(ILogCategory p_logCategory, ILogSource pLogSource, ILogSession p_logSession)
        {
            if (UiService.Instance.MainUIController.CurrentSessionController != null)
            {
                // The old session is unloaded before the controller is replaced, since afterwards
                // it is no longer reachable from here.
                UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSession.Unload();
            }

            UiService.Instance.MainUIController.CurrentSessionController = new LoadCurrentSessionController(p_logCategory,
                                                                                                     pLogSource,
                                                                                                     p_logSession);

            loadSession();
        }

        private void OnLoadSessionExecuted(ILogCategory p_logCategory, ILogSource pLogSource, ILogSession p_logSession)
        {
            // Raising an event with no subscribers would throw a NullReferenceException, hence the
            // check.
            if (LoadSessionExecuted != null)
            {
                LoadSessionExecuted(p_logCategory, pLogSource, p_logSession);
            }
        }

        public void Execute(ILogSession p_logSession)
        {
            if (UiService.Instance.MainUIController.CurrentSessionController != null)
            {
                UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSession.Unload();
            }

            UiService.Instance.MainUIController.CurrentSessionController = new LoadCurrentSessionController(p_logSession);

            loadSession();
        }

        private void loadSession()
        {
            int pageIndexToLoad = -1;
            // Online sessions open at the last page so the newest messages show, and offline ones
            // open at the first page.
            if (UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSession.IsOnline)
            {
                pageIndexToLoad = UiService.Instance.MainUIController.CurrentSessionController.LastPageIndex;
            }
            else
            {
                pageIndexToLoad = UiService.Instance.MainUIController.CurrentSessionController.FirstPageIndex;
            }
            // The same index goes to both controls so the summary and grid show the same page.
            UiService.Instance.MainForm.PageSummaryUserControl.PopulatePageSummery(pageIndexToLoad);

            UiService.Instance.MainForm.LogGridUserControl.PopulateLogMessages(pageIndexToLoad);

            if (UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSession.IsOnline)
            {
                // For online sessions the grid jumps to the newest row and auto-scroll is switched
                // on and made togglable.
                UiService.Instance.MainForm.LogGridUserControl.MoveLastRow();
                UiService.Instance.MainForm.LogGridUserControl.ToolStripBtnAutoScrollMode.Enabled = true;
                UiService.Instance.MainForm.LogGridUserControl.SetAutoScrollMode(true);
            }
            else
            {
                UiService.Instance.MainForm.LogGridUserControl.SetAutoScrollMode(false);
                UiService.Instance.MainForm.LogGridUserControl.ToolStripBtnAutoScrollMode.Enabled = false;
            }

            UiService.Instance.MainForm.SetApplicationCover(true);
            UiService.Instance.MainForm.StatusMainForm.Show();
            // Fired only after the controls are populated, with the values read back from the new
            // controller.
            OnLoadSessionExecuted(UiService.Instance.MainUIController.CurrentSessionController.CurrentLogCategory,
                UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSource,
                UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSession);
        }
    }
}
