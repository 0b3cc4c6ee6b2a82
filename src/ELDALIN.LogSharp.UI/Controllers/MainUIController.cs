/*
 * Connects the main window's navigation controls to the current log session, keeps the window
 * title in step with what is loaded, and redraws the grids when an online session's pages change
 * or grow. Start builds and starts the child controllers, subscribes to the main form's control
 * events and sets the title; Stop reverses this, so the main form must exist before Start and
 * until Stop. User actions (page or row selection, previous and next page, filter, auto-scroll
 * toggle) arrive as events and are turned into grid updates through CurrentSessionController. The
 * two public online handlers branch on the controller's auto-scroll flag: with it on, the message
 * grid follows the newest page; with it off, only the page summary is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Softicate.Framework.Common.Services;
using Softicate.Framework.Common.Types;
using ELDALIN.LogSharp.Common.UI.Forms;
using ELDALIN.LogSharp.Facade;
using ELDALIN.LogSharp.UI.Forms;
using ELDALIN.LogSharp.UI.Controls;
using ELDALIN.LogSharp.Common;
using System.Data;





namespace ELDALIN.LogSharp.UI.Controllers
{
    /// <summary>
    /// A service that owns its child UI controllers and tracks whether nothing, a single file or a
    /// session is loaded, which drives the window title.
    /// </summary>
    public class MainUIController : ServiceBase
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public enum SessionTypeEnum
        {
            None,
            SingleFile,
            OpenSessions
        }

        #region FiledsBlock
        private enum UIControllerTypeEnum
        {
            KeyShortcutController
        }
        /// <summary>
        /// Child controllers keyed by kind; filled in Start and emptied in Stop, so any lookup only
        /// works while the service is running.
        /// </summary>
        private Dictionary<UIControllerTypeEnum, ServiceBase> m_uiControllers;
        private LoadCurrentSessionController mCurrentSessionController;
        /// <summary>
        /// Text shown in brackets after the product name in the title; it stays empty until a file
        /// or session has been opened.
        /// </summary>
        private string loadedDescriptionName = string.Empty;
        #endregion

        public SessionTypeEnum SessionType { private set; get; }
        /// <summary>
        /// Not set anywhere in this class; the session handlers read CurrentLogSource,
        /// CurrentLogSession, LastPageIndex and the auto-scroll flag from it, so it must be
        /// assigned before they run.
        /// </summary>
        public LoadCurrentSessionController CurrentSessionController
        {
            get { return mCurrentSessionController; }
            set { mCurrentSessionController = value; }
        }


        public MainUIController()
        {
            m_uiControllers = new Dictionary<UIControllerTypeEnum, ServiceBase>();
        }

        #region Service overridables


        public KeyShortcutController KeyShortcutController
        {
            // Throws KeyNotFoundException if read before Start or after Stop, because the
            // dictionary is empty then.
            get { return (KeyShortcutController)m_uiControllers[UIControllerTypeEnum.KeyShortcutController]; }
        }

        public override void Start()
        {
            base.Start();
            // Dictionary.Add throws on a duplicate key, so calling Start twice without a Stop in
            // between fails here; Stop clears the dictionary, so Start works again after it.
            m_uiControllers.Add(UIControllerTypeEnum.KeyShortcutController, new KeyShortcutController());
            foreach (ServiceBase controller in m_uiControllers.Values)
                controller.Start();
            // Subscribes to the main form's controls, so UiService.Instance.MainForm must already
            // exist.
            registerEvents();
            // Setting None before the title update makes the first title the bare product name and
            // version.
            SessionType = SessionTypeEnum.None;
            updateApplicationName();
        }

        public override void Stop()
        {
            base.Stop();
            foreach (ServiceBase controller in m_uiControllers.Values)
                controller.Stop();
            // Clearing lets a later Start add the child controllers again without a duplicate-key
            // error.
            m_uiControllers.Clear();
            unregisterEvents();
        }

        #endregion

        #region Public methods
        public void OpenAbout()
        {
            AboutForm about = new AboutForm();
            about.Populate(ProductInfo.CurrentProduct);
            about.Show();
        }

        private string getApplicationTextName()
        {
            var appService = AppFacade.Host.AppService;
            // For example, product name "App" and version "2.1" give "App 2.1".
            var appName = appService.ProductName + " "  + appService.ProductVersion;

            switch (SessionType)
            {
                case SessionTypeEnum.None:
                    return appName;
                case SessionTypeEnum.SingleFile:
                case SessionTypeEnum.OpenSessions:
                    // The format swaps the order, so the app name comes first: a loaded path
                    // "C:\x.log" gives "App 2.1 [C:\x.log]". For sessions the description starts
                    // with a space, giving "App 2.1 [ Program: ...]".
                    return string.Format("{1} [{0}]", loadedDescriptionName, appName);
                default:
                    // Only reached if SessionType holds a value outside the three declared ones.
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

        internal void OpenSessions()
        {
            var openSessionWindow = OpenSessionForm.Instance;
            // The session form is a shared instance, so a second request while it is open is
            // ignored rather than showing it again.
            if (openSessionWindow.Visible)
            {
                return;
            }
            openSessionWindow.Visible = false;
            // The dialog is modal and owned by the main form; on Cancel nothing changes, so the
            // previous title and session type remain.
            if (openSessionWindow.ShowDialog(UiService.Instance.MainForm) == DialogResult.OK)
            {
                SessionType = SessionTypeEnum.OpenSessions;
                // Reads the source name and session start from CurrentSessionController, which
                // must by now hold a current source and session, or this throws
                // NullReferenceException.
                loadedDescriptionName = string.Format(" Program: {0} , Session:  {1}", CurrentSessionController.CurrentLogSource.Name, CurrentSessionController.CurrentLogSession.DateStarted);
                updateApplicationName();
            }
        }

        private void updateApplicationName()
        {   
            UiService.Instance.MainForm.Text = getApplicationTextName();
        }

        internal void CloseSession()
        {
            MessageBoxEx.Show(Common.UI.Forms.MessageBoxExlevel.Infomation, "CloseSession", true);
        }


        internal void OpenSingleFile()
        {
            var browser = new BrowseForm
            {
                BrowseType = BrowseForm.BrowseTypeEnum.File,
                BrowseReasonType = BrowseForm.BrowseReasonTypeEnum.LoadFile
            };
            // On Cancel the session type and title stay as they were.
            if (browser.ShowDialog()== DialogResult.OK)
            {
                SessionType = SessionTypeEnum.SingleFile;
                // The whole selected path becomes the title suffix.
                loadedDescriptionName = browser.SelectedPath;
                updateApplicationName();
            }
        }

        #region Events : reactions for the user changes on the controls of data navigation
        /// <summary>
        /// Must stay in step with unregisterEvents: each handler added here is removed there by the
        /// same method group, which is what lets Stop detach them.
        /// </summary>
        private void registerEvents()
        {
            UiService.Instance.MainForm.LogGridUserControl.SelectedLogMessageRowChanged += onLogGridUserControl_SelectedLogMessageChanged;
            UiService.Instance.MainForm.PageSummaryUserControl.SelectedLogPageRowChanged += onSummeryGridUserControl_SelectedPageChanged;
            UiService.Instance.MainForm.FiltersUserControl.ActiveFilterChanged += FiltersUserControl_ActiveFilterChanged;
            UiService.Instance.MainForm.LogGridUserControl.BtnNextPageToShow += onNextPageSelected;
            UiService.Instance.MainForm.LogGridUserControl.BtnPrevPageToShow += onPrevPageSelected;
            UiService.Instance.MainForm.LogGridUserControl.ChangeAutoScrollMode += onChangeAutoScrollMode;
        }

        /// <summary>
        /// The bool in the event args is ignored; the handler reads the auto-scroll flag from the
        /// session controller, so it only acts once that flag is already on and the session is
        /// online, then jumps the page summary and message grid to the last page and its last row.
        /// </summary>
        void onChangeAutoScrollMode(object sender, EventArgs<bool> e)
        {
            if (UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSession.IsOnline)
                if (UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode)
                {
                    int lastPage = UiService.Instance.MainUIController.CurrentSessionController.LastPageIndex;
                    UiService.Instance.MainForm.PageSummaryUserControl.PopulatePageSummery(lastPage);
                    UiService.Instance.MainForm.LogGridUserControl.PopulateLogMessages(lastPage);
                    UiService.Instance.MainForm.LogGridUserControl.MoveLastRow();
                }
        }

        private void unregisterEvents()
        {
            UiService.Instance.MainForm.LogGridUserControl.SelectedLogMessageRowChanged -= onLogGridUserControl_SelectedLogMessageChanged;
            UiService.Instance.MainForm.PageSummaryUserControl.SelectedLogPageRowChanged -= onSummeryGridUserControl_SelectedPageChanged;
            UiService.Instance.MainForm.FiltersUserControl.ActiveFilterChanged -= FiltersUserControl_ActiveFilterChanged;
            UiService.Instance.MainForm.LogGridUserControl.BtnNextPageToShow -= onNextPageSelected;
            UiService.Instance.MainForm.LogGridUserControl.BtnPrevPageToShow -= onPrevPageSelected;
            UiService.Instance.MainForm.LogGridUserControl.ChangeAutoScrollMode -= onChangeAutoScrollMode;
        }

        /// <summary>
        ///  The user clicked on the Pages grid - message row - the left up panel
        /// </summary>
        private void onSummeryGridUserControl_SelectedPageChanged(object sender, ELDALIN.LogSharp.Common.EventArgs<DataRow> p_pageRow)
        {
            var pageRow = p_pageRow.Value;
            // The page index comes from the row's PageIndex column; a DBNull there makes
            // Convert.ToInt32 throw InvalidCastException.
            int idxPage = Convert.ToInt32(pageRow[Constant.DataTableSummeryGridColumns.PageIndex.ToString()]);
            // If the page's file is missing, a message box is shown and the grid keeps its current
            // page.
            if ( !UiService.Instance.MainUIController.CurrentSessionController.IsLogPageFileExist(idxPage))
            {
                MessageBox.Show("the file is not exist");
                return;
            }    
            UiService.Instance.MainForm.LogGridUserControl.PopulateLogMessages(idxPage);
            // Picking a page by hand leaves the live tail, so auto-scroll is turned off.
            if (UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode)
                UiService.Instance.MainForm.LogGridUserControl.SetAutoScrollMode(false);
        
        }

        private void FiltersUserControl_ActiveFilterChanged(object sender, EventArgs<FilterType, bool> e)
        {
            // The event args are ignored; the filter is read back from the filters control and
            // applied to the message grid.
            UiService.Instance.MainForm.LogGridUserControl.FilterMessages(UiService.Instance.MainForm.FiltersUserControl.ActiveFilter);
        }

        /// <summary>
        /// The user clicked on the Lines grid message row (left) -> change message in the details control (right panel)
        /// </summary>
        private void onLogGridUserControl_SelectedLogMessageChanged(object sender, EventArgs<DataRow> p_logMessegeRow)
        {
            UiService.Instance.MainForm.LineSummaryUserControl.PopulateMessage(p_logMessegeRow.Value);
            // the auto Scroll Mode is turned off only when the user clicked on the message rows of the grid,
            // not when the selection was changed by the auto Scroll Mode itself
            if (UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode &&
                    (!UiService.Instance.MainForm.LogGridUserControl.SuspendAutoScrollMode))
                UiService.Instance.MainForm.LogGridUserControl.SetAutoScrollMode(false);
            // Reset after every selection change, so a suspension covers only the one selection
            // that set it.
            UiService.Instance.MainForm.LogGridUserControl.SuspendAutoScrollMode = false;
        }

        private void onNextPageSelected(object sender, EventArgs<int> p_currentPage)
        {
            // FindNextPage gives null when there is no following page; that case and a missing
            // page file both end in a user error with no page change.
            int? nextPageIndex = mCurrentSessionController.FindNextPage(p_currentPage.Value);
            if ( !nextPageIndex.HasValue || !UiService.Instance.MainUIController.CurrentSessionController.IsLogPageFileExist(nextPageIndex.Value))
            {
                UiHelper.ShowUserError("Error while get the next page, the page is missing");
                return;
            }
            int idxNextPage = nextPageIndex.Value;
            ChangePage(idxNextPage);
            // Stepping to another page by hand turns auto-scroll off, as with a direct page pick.
            if (UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode)
                UiService.Instance.MainForm.LogGridUserControl.SetAutoScrollMode(false);
        }

        /// <summary>
        /// Loads the page into the message grid, then highlights its row in the page summary. It
        /// does not check that the page file exists; the navigation handlers check this before
        /// calling it.
        /// </summary>
        public  void ChangePage(int p_pageNum)
        {
            var mainForm = UiService.Instance.MainForm;

            var logGridUserControl = mainForm.LogGridUserControl;
            logGridUserControl.PopulateLogMessages(p_pageNum);
            var pageSummaryUserControl = mainForm.PageSummaryUserControl;
            pageSummaryUserControl.SetActiveRow(p_pageNum);
        }

        private void onPrevPageSelected(object sender, EventArgs<int> p_currentPage)
        {
            // Mirrors onNextPageSelected: a null from FindPrevPage or a missing page file shows an
            // error and leaves the page unchanged.
            int? prevPageIndex = mCurrentSessionController.FindPrevPage(p_currentPage.Value);
            if ( !prevPageIndex.HasValue || !UiService.Instance.MainUIController.CurrentSessionController.IsLogPageFileExist(prevPageIndex.Value))
            {
                UiHelper.ShowUserError("Error while get the next page, the page is missing");
                return;
            }
            int idxPrevPage = prevPageIndex.Value;
            
            ChangePage(idxPrevPage);
            if (UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode)
                UiService.Instance.MainForm.LogGridUserControl.SetAutoScrollMode(false);
        }
        #endregion


        #region Event that comes as a result of the Collecor service updating its file

        /// <summary>
        /// Called when an online session's current page is updated: with auto-scroll on, both grids
        /// are refreshed to follow the update; with it off, only the page summary is.
        /// </summary>
        public void OnlineModePageChangedHandler()
        {

            if (UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode)
            {
                OnlineModePageChangedHandlerWhenAutoScrollModeIsOn();
                log.Debug("OnPageChange: go to auto Scroll on");
            }
            else
            {
                OnlineModePageChangedHandlerWhenAutoScrollModeIsOff();
                log.Debug("OnPageChange: go to auto Scroll off");
            }
        }

        private void OnlineModePageChangedHandlerWhenAutoScrollModeIsOn()
        {
            log.Debug("OnPageChange: method OnlineModePageChangedHandlerWhenAutoScrollModeIsOn ");
            bool autoScroll = true;
            log.Debug("method OnlineModePageChangedHandlerWhenAutoScrollModeIsOn step 1 of 2 RefreshLogMessegesGrid");
            // The message grid is refreshed first, then the summary, each told that auto-scroll is
            // on.
            UiService.Instance.MainForm.LogGridUserControl.RefreshLogMessegesGrid(autoScroll);
            log.Debug("method OnlineModePageChangedHandlerWhenAutoScrollModeIsOn step 2 of 2 RefreshSummeryGridOnPageChanged");
            UiService.Instance.MainForm.PageSummaryUserControl.RefreshSummeryGridOnPageChanged(autoScroll);
        }

        /// <summary>
        /// The user is looking at some other page, so the message grid is left alone and only the
        /// summary is refreshed. Only this path takes the m_syncObj lock.
        /// </summary>
        private void OnlineModePageChangedHandlerWhenAutoScrollModeIsOff()
        {
            lock (m_syncObj)
            {
                log.Debug("OnPageChange: method OnlineModePageChangedHandlerWhenAutoScrollModeIsOff ");
                log.Debug("OnPageChange: method OnlineModePageChangedHandlerWhenAutoScrollModeIsOff I don't watch the last page 1 step requires ");
                bool autoScroll = false;
                log.Debug("method OnlineModePageChangedHandlerWhenAutoScrollModeIsOn only RefreshSummeryGridOnPageChanged");
                UiService.Instance.MainForm.PageSummaryUserControl.RefreshSummeryGridOnPageChanged(autoScroll);
            }
        }

        /// <summary>
        /// Called when pages are added to an online session; like the page-changed handler, it
        /// picks a path from the auto-scroll flag as it is at call time.
        /// </summary>
        public void OnlineModePageAddedHandler()
        {
            if (UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode)
            {
                OnlineModePageAddedHandlerWhenAutoScrollModeIsOn();
                log.Debug("OnPageAdded: go to auto Scroll on");
            }
            else
            {
                OnlineModePageAddedHandlerWhenAutoScrollModeIsOff();
                log.Debug("OnPageAdded: go to auto Scroll off");
            }
        }

        private void OnlineModePageAddedHandlerWhenAutoScrollModeIsOn()
        {
            log.Debug("OnPageAdded: method OnlineModePageAddedHandlerWhenAutoScrollModeIsOn ");
            // LastPageIndex is read at call time, so the grid shows whatever page is newest when
            // the event is handled.
            int idxLastPage = UiService.Instance.MainUIController.CurrentSessionController.LastPageIndex;
            log.Debug("method OnlineModePageAddedHandlerWhenAutoScrollModeIsOn step 1 of 2 PopulateLogMessages and go last row");
            UiService.Instance.MainForm.LogGridUserControl.PopulateLogMessages(idxLastPage);
            // Moving to the last row keeps the grid on the most recent message.
            UiService.Instance.MainForm.LogGridUserControl.MoveLastRow();
            bool autoScroll = true;
            log.Debug("method OnlineModePageAddedHandlerWhenAutoScrollModeIsOn step 2 of 2 RefreshSummeryGridOnPagesAdded");
            UiService.Instance.MainForm.PageSummaryUserControl.RefreshSummeryGridOnPagesAdded(autoScroll);
        }

        /// <summary>
        /// The grid stays on the page the user chose; only the summary gets the new pages.
        /// </summary>
        private void OnlineModePageAddedHandlerWhenAutoScrollModeIsOff()
        {
            log.Debug("OnPageAdded: method OnlineModePageAddedHandlerWhenAutoScrollModeIsOff ");
            bool autoScroll = false;
            log.Debug("method OnlineModePageAddedHandlerWhenAutoScrollModeIsOff only step RefreshSummeryGridOnPagesAdded");
            UiService.Instance.MainForm.PageSummaryUserControl.RefreshSummeryGridOnPagesAdded(autoScroll);
        }
        #endregion
    }
}
