/*
 * Main window of the log viewer: it restores its saved bounds, docking layout and window state,
 * hosts the filter, log grid, page summary and line detail panels, and opens sessions from the
 * toolbar dialog, a single dropped path or the first command-line argument. Each of those routes
 * ends in openSession, which resolves the session info file, builds the session, runs
 * LoadSessionCommand and then selects the page whose path matches the given path. The static
 * LoadSessionExecuted event rewrites the window title, and the grid and summary events keep the
 * status strip labels current. A front cover control covers the client area below the toolbar
 * while no pages are loaded. On close, window bounds go to user settings and the dock layout is
 * written to a storage file.
 */
#region Using

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Softicate.Framework.Common.Types;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Common.UI;
using ELDALIN.LogSharp.Facade;
using ELDALIN.LogSharp.UI.Commands;
using ELDALIN.LogSharp.UI.Forms;
using ELDALIN.LogSharp.UI.Controls;

#endregion

namespace ELDALIN.LogSharp.UI
{
    public partial class MainForm : Form
    {
        #region Consturction

        /// <summary>
        /// Builds the form hidden: the designer sets Opacity to 0 and Visible is false here, so
        /// nothing shows until MainForm_Load reveals it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // Must run after InitializeComponent and before anything reads
            // ProductInfo.CurrentProduct.
            initCompanyAndProductInfo();

            this.tsMainMenu.Renderer = new NoBottomBorderToolStripRenderer();
            AllowDrop = true;
            Visible = false;
            SetLastWindowProperties();
        }

        #endregion

        #region Properties

        /// <summary>
        /// These properties expose the designer-created controls so code outside the form can reach
        /// them.
        /// </summary>
        public FiltersUserControl FiltersUserControl
        {
            get { return m_filtersUserControl; }
        }


        public LogGridUserControl LogGridUserControl
        {
            get { return logGridUserControl1; }
        }

        public LineSummaryUserControl LineSummaryUserControl
        {
            get { return m_lineSummaryUserControl; }
        }

        public PageSummaryUserControl PageSummaryUserControl
        {
            get { return pageSummaryUserControl1; }
        }

        public StatusStrip StatusMainForm
        {
            get { return m_statusStripMainForm; }
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Saves settings before the layout so that a failure while writing the layout file, which
        /// SaveLayout only logs, cannot lose the window bounds.
        /// </summary>
        private void MainForm_FormClosing(object sender,
                                          FormClosingEventArgs e)
        {
            Properties.Settings.Default.LastMainFormLocation = Location;
            Properties.Settings.Default.LastMainFormIsMaximized = WindowState == FormWindowState.Maximized;
            Properties.Settings.Default.LastMainFormSize = Size;
            Properties.Settings.Default.Save();
           
            SaveLayout();
        }

        /// <summary>
        /// Called from both the constructor and MainForm_Load, so the saved maximized state, size
        /// and location are applied again once layout has resumed.
        /// </summary>
        private void SetLastWindowProperties()
        {
            WindowState = Properties.Settings.Default.LastMainFormIsMaximized
                              ? FormWindowState.Maximized
                              : FormWindowState.Normal;
            Size = Properties.Settings.Default.LastMainFormSize;
            Location = Properties.Settings.Default.LastMainFormLocation;
            Trace.WriteLine("Location   " + Location);
        }

        /// <summary>
        /// Only a drop of exactly one path is opened; empty or multi-item drops are ignored.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs pArgs)
        {
            base.OnDragDrop(pArgs);

            // This cast assumes FileDrop data, which OnDragEnter checked before allowing the drop.
            string[] dropData = (string[])pArgs.Data.GetData(DataFormats.FileDrop, true);
            if (dropData.Length == 0)
                return;

            if (dropData.Length > 1)
                return;

            string sessionPath = dropData[0];
            openSession(sessionPath);
        }

        /// <summary>
        /// Sets an effect only when the data holds exactly one dropped file path; in every other
        /// case Effect is left as it is.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs pArgs)
        {
            base.OnDragEnter(pArgs);

            if (!pArgs.Data.GetDataPresent(DataFormats.FileDrop, true))
                return;

            string[] dropData = (string[])pArgs.Data.GetData(DataFormats.FileDrop, true);
            if (dropData.Length == 0)
                return;

            if (dropData.Length > 1)
                return;

            pArgs.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Order matters: handlers are attached while layout is suspended, then bounds are
        /// restored, the form is shown, the dock layout is loaded and the cover is displayed before
        /// Opacity makes the window visible.
        /// </summary>
        private void MainForm_Load(object sender,
                           EventArgs e)
        {
            SuspendLayout();

            // The status strip starts hidden here; this method never shows it again.
            m_statusStripMainForm.Hide();

            LogGridUserControl.VisibleMessegesRowsCountChanged += logGridUserControl1_VisibleRowCountChanged;
            logGridUserControl1.ChangeAutoScrollMode += logGridUserControl1_ChangeAutoScrollMode;
            pageSummaryUserControl1.VisibleSummeryRowsCountChanged += pageSummaryUserControl1_VisibleSummeryRowsCountChanged;

            ResumeLayout(true);

            SetLastWindowProperties();
            Visible = true;
            loadLayout();
            // Passing false shows the cover, since no session is open yet.
            SetApplicationCover(false);

            Opacity = 100;

            // The event is accessed through the type, so the title updates whenever any
            // LoadSessionCommand runs, not only those started from this form.
            LoadSessionCommand.LoadSessionExecuted += LoadSessionCommand_LoadSessionExecuted;

            // Element 0 of GetCommandLineArgs is the program path, so args[1] is the first real
            // argument and is treated as a session path.
            string[] args = Environment.GetCommandLineArgs();

            if (args.Length > 1)
            {
                string sessionDir = args[1];
                openSession(sessionDir);
            }
        }

        /// <summary>
        /// Builds a title such as "Product Version - [Category - Source - path]"; null category,
        /// source or session parts are just left out.
        /// </summary>
        private void LoadSessionCommand_LoadSessionExecuted(ILogCategory p_logCategory, ILogSource pLogSource, ILogSession p_logSession)
        {
            var message = new StringBuilder();
            message.AppendFormat("{0} {1} - [", AppFacade.Host.AppService.ProductName, AppFacade.Host.AppService.ProductVersion);

            if (p_logCategory != null)
            {
                message.AppendFormat("{0} - ", p_logCategory.Name);
            }

            if (pLogSource != null)
            {
                message.AppendFormat("{0} - ", pLogSource.Name);
            }

            if (p_logSession != null)
            {
                int lastCharacters = 100;
                // Keeps at most the last 100 characters: a 130-character path gives Substring(30)
                // and a "..." prefix, while a 40-character path gives Math.Max(0, -60) = 0 and is
                // kept whole.
                string cutDir = p_logSession.SessionPath.Substring(Math.Max(0, p_logSession.SessionPath.Length - lastCharacters));

                if (cutDir.Length < p_logSession.SessionPath.Length)
                {
                    message.Append("...");
                }

                message.AppendFormat("{0}", cutDir);
            }

            message.Append("]");
            Text = message.ToString();
        }

        private void tsbOpenSession_Click(object sender, EventArgs e)
        {
            DialogResult result = ofdSessionBrowser.ShowDialog(this);
            if (result != DialogResult.OK)
                return;

            openSession(ofdSessionBrowser.FileName);
        }

        /// <summary>
        /// The argument can be a directory or a file path; each of the two lookup steps shows an
        /// error and returns if it throws, so no command runs for a path that fails.
        /// </summary>
        private void openSession(string p_sessionDir)
        {
            string sessionInfoFilePath;

            try
            {
                sessionInfoFilePath = AppFacade.Host.ConnectivityService.GetSessionInfoPath(p_sessionDir);
            }
            catch (Exception ex)
            {
                UiHelper.ShowError("Cannot open session from this path: {0}", ex, false, p_sessionDir);

                return;
            }

            ILogSession session;
            try
            {
                session = AppFacade.Host.ConnectivityService.CreateSession(sessionInfoFilePath);
            }
            catch (Exception exception)
            {
                UiHelper.ShowError("Failed to open session", exception);
                
                return;
            }

            LoadSessionCommand logSharpCmd = new LoadSessionCommand();
            logSharpCmd.Execute(session);
            
            // Matching is case-insensitive; if several pages match, ChangePage runs for each and
            // the last one stays selected, and if none match the current page is kept.
            foreach (ILogPage logPage in session.TakeSnapshot().PageList)
            {
                // this is the page to walk
                if (String.Compare(logPage.PagePath, p_sessionDir, true) == 0)
                {
                    UiService.Instance.MainUIController.ChangePage(logPage.Index);
                }
            }
        }

        private void pageSummaryUserControl1_VisibleSummeryRowsCountChanged(object sender, EventArgs<int> e)
        {
            toolStripStatusPagesValue.Text = e.Value.ToString();
        }

        private void logGridUserControl1_VisibleRowCountChanged(object sender, EventArgs<int> e)
        {
            toolStripNumVisibleRowsStatusLabel.Text = e.Value.ToString();
        }

        private void logGridUserControl1_ChangeAutoScrollMode(object sender, EventArgs<bool> e)
        {
            toolStripStatusAutoScrollValue.Text = e.Value ? "ON" : "OFF";
        }

        #region Layout Managment

        /// <summary>
        /// Uses the stored layout if the file exists, otherwise the default layout; any exception
        /// also falls back to the default and is logged, not shown.
        /// </summary>
        private void loadLayout()
        {
            try
            {
                string filePath = AppFacade.Host.AppService.GetStorageFilePath(Consts.LayoutSettingsFileName);

                if (File.Exists(filePath))
                {
                    var info = new FileInfo(filePath);
                    if (info.Exists)
                    {
                        using (var s = new FileStream(filePath, FileMode.Open))
                        {
                            uiPanelManager1.LoadLayoutFile(s);
                        }
                    }
                }
                else
                {
                    restoreDefaultLayoutToolStripButton_Click(null, EventArgs.Empty);
                }
            }
            catch (Exception exception)
            {
                restoreDefaultLayoutToolStripButton_Click(null, EventArgs.Empty);
                AppFacade.Host.AppService.Log("Failed to load layout!", exception);
            }
        }

        /// <summary>
        /// The relative name resolves against the current working directory; if that file is absent
        /// the layout is left unchanged.
        /// </summary>
        private void restoreDefaultLayoutToolStripButton_Click(object sender,
                                               EventArgs e)
        {
            string defaultPath = "DefaultLayout.xml";
            var defaultInfo = new FileInfo(defaultPath);
            if (defaultInfo.Exists)
            {
                using (var s = new FileStream(defaultPath, FileMode.Open))
                {
                    uiPanelManager1.LoadLayoutFile(s);
                }
            }
        }

        private void SaveLayout()
        {
            // FileMode.Create below both creates and truncates, so the stream always starts empty
            // and no data from an earlier, longer layout is left behind.
            string fullPath = AppFacade.Host.AppService.GetStorageFilePath(Consts.LayoutSettingsFileName);
            try
            {
                var info = new FileInfo(fullPath);
                if (!info.Exists)
                {
                    FileStream f = File.Create(fullPath);
                    f.Close();
                }
                using (var s = new FileStream(fullPath, FileMode.Create))
                {
                    uiPanelManager1.SaveLayoutFile(s);
                }
            }
            catch (Exception exception)
            {
                AppFacade.Host.AppService.Log("Failed to save layout!", exception);
            }
        }

        #endregion

        #region Application Cover

        /// <summary>
        /// Shows the cover when there is no session controller or it has zero pages, and hides it
        /// otherwise.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (UiService.Instance.MainUIController.CurrentSessionController == null ||
                UiService.Instance.MainUIController.CurrentSessionController.NumberOfPages == 0)
            {
                SetApplicationCover(false);
            }
            else
            {
                SetApplicationCover(true);
            }
        }

        /// <summary>
        /// A true argument hides the cover. When it is shown, it is sized to the client area below
        /// the toolbar, e.g. client 1000x700 and toolbar 25 give menuStripHeight 27, a 1000x673
        /// cover at (0, 27).
        /// </summary>
        public void SetApplicationCover(bool isHidden)
        {
            int menuStripHeight = tsMainMenu.Height + 2;

            frontCoverUserControl.Visible = !isHidden;
            if (!isHidden)
            {
                frontCoverUserControl.Size = new Size(ClientSize.Width,
                                                              ClientSize.Height - menuStripHeight);
                frontCoverUserControl.Location = new Point(0, menuStripHeight);
            }
        }

        #endregion

        #region Other Menu Events

        private void aboutToolStripMenuItem_Click(object sender,
                                                  EventArgs e)
        {
            using (AboutBox about = new AboutBox())
            {
                about.Init(AppFacade.Host.AppService.ProductName,
                           "Version " + AppFacade.Host.AppService.ProductVersion,
                           Properties.Resources.Copyrights,
                           Properties.Resources.CompanyName,
                           Properties.Resources.CompanyDescription);

                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// The button has CheckOnClick, so the click has already toggled Checked; copying TopMost
        /// back keeps the button and the window state matched.
        /// </summary>
        private void topMostToolStripMenuItem_Click(object sender,
                                          EventArgs e)
        {
            TopMost = !TopMost;
            tsbTopMost.Checked = TopMost; 
        }

        private void toolStripOpenFavoriteApplication_Click(object sender,
                                                            EventArgs e)
        {
            OpenSessionForm.Instance.ShowDialog(this);
        }

        private void goOnlineToolStripMenuItem1_Click(object sender,
                                                      EventArgs e)
        {
            Process.Start(Properties.Resources.CompanySiteName);
        }

        #endregion

        #endregion

        /// <summary>
        ///  Registers the current product information.
        /// </summary>
        private void initCompanyAndProductInfo()
        {
            //Set Company Details
            IAppService appService = AppFacade.Host.AppService;
            // new Version throws if ProductVersion is not in a parseable version format, which
            // would abort the constructor.
            ProductInfo.CurrentProduct = new ProductInfo(appService.ProductName,
                                                         new Version(appService.ProductVersion),
                                                         Properties.Resources.ProductDescription,
                                                         Properties.Resources.LogSharpImage,
                                                         Properties.Resources.ProductPurchaseURL,
                                                         "log#");
           ProductInfo.CurrentProduct.Year=2011;
        }
    }
}
