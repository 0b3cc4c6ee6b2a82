/*
 * Drives the main window and its dialogs through the real UI stack from TestHost.StartUi, checking
 * what sessions, pages, filters, favorites, layout and dialogs end up showing. Each test writes
 * session folders of log# pages into a fresh temp folder, loads them through LoadSessionCommand, a
 * simulated drop or a dialog, and then reads the outcome. It reads either the row counts that the
 * grids report through events or private controls found by name. All test instances share one
 * MainForm, so a test that changes filters or layout puts them back for the tests after it.
 * Reflection helpers reach private fields and protected handlers, while pump and closeDialogsSoon
 * let queued UI messages, timers and dialogs run on the test thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Common.UI.Controls;
using ELDALIN.LogSharp.UI;
using ELDALIN.LogSharp.UI.Commands;
using ELDALIN.LogSharp.UI.Controllers;
using ELDALIN.LogSharp.UI.Controls;
using ELDALIN.LogSharp.UI.Forms;
using Janus.Windows.UI.Dock;
using Xunit;

namespace LogSharp.Tests
{
    /// <summary>
    /// What the main window and its dialogs do, through the UI as Program.Main joins it (the window is not shown).
    /// </summary>
    public class UiTests
    {
        /// <summary>
        /// Used as the session folder name and as the StartDate written into SessionInfo and page
        /// headers; Start is the same moment as a DateTime, from which the message times are built.
        /// </summary>
        private const string Stamp = "2010-06-18 10-00-00,000";
        private static readonly DateTime Start = new DateTime(2010, 6, 18, 10, 0, 0);
        /// <summary>
        /// Every instance gets the same window, because StartUi initializes the UI only on its
        /// first call.
        /// </summary>
        private readonly MainForm mainForm = TestHost.StartUi();
        /// <summary>
        /// -1 means no count event has reached this instance yet, so an assertion on it fails
        /// unless the UI actually reported a count.
        /// </summary>
        private int visibleRows = -1;
        private int pageRows = -1;

        public UiTests()
        {
            // Each new instance subscribes its own handlers, so these fields follow the counts
            // reported after this test begins.
            mainForm.LogGridUserControl.VisibleMessegesRowsCountChanged += (pSender, pArgs) => visibleRows = pArgs.Value;
            mainForm.PageSummaryUserControl.VisibleSummeryRowsCountChanged += (pSender, pArgs) => pageRows = pArgs.Value;
        }

        [Fact]
        public void StartShowsTheTitleAndThePanels()
        {
            Assert.Equal("LogSharp 1.0.0", mainForm.Text);
            // Designer fields are private, so they are read by reflection through field.
            UIPanel filters = field<UIPanel>(mainForm, "uiPanelFilter");
            Assert.Equal("Filters", filters.Text);
            Assert.Equal(DockStyle.Left, filters.Dock);
            Assert.Same(mainForm, filters.Parent);
            Assert.Equal(DockStyle.Fill, field<UIPanelGroup>(mainForm, "uiPanelGroup1").Dock);
        }

        [Fact]
        public void LoadSessionCommandShowsThePagesAndTheFirstPage()
        {
            // Two closed pages: 5 messages from Start and 3 from five minutes later, each with a
            // Page Closed entry carrying its level counters.
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, false,
                TestHost.Page(Start, 5, "Main"), TestHost.Page(Start.AddMinutes(5), 3, "Main"));

            new LoadSessionCommand().Execute(TestHost.Host.ConnectivityService.CreateSession(folder));

            DataTable pages = mainForm.PageSummaryUserControl.PagesSummeryDt;
            Assert.Equal(2, pages.Rows.Count);
            Assert.Equal(2, pageRows);
            // Only the first page's 5 messages are shown, while the pages grid lists both pages.
            Assert.Equal(5, visibleRows);
            Assert.Equal(5, messagesGrid().Rows.Count);
            Assert.Equal("1", messagesGrid().Rows[0].Cells["Index"].FormattedValue);
            // Page 1 cycles Info, Warning, Error for i = 0..4, giving Info, Warning, Error, Info,
            // Warning, so its Warning counter is 2.
            Assert.Equal(2, Convert.ToInt32(pages.Rows[0]["Warning"]));
            Assert.Equal(true, pages.Rows[1][Constant.DataTableSummeryGridColumns.IsPageExist.ToString()]);
        }

        [Fact]
        public void APageFileDroppedOnTheWindowOpensItsSessionAtThatPage()
        {
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, false,
                TestHost.Page(Start, 5, "Main"), TestHost.Page(Start.AddMinutes(5), 3, "Main"));
            string page2 = Path.Combine(folder, "2.log#");
            // A file drop list holding one path, as Explorer would hand it to the window.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { page2 });

            // OnDragDrop is protected on Control, so it is called by reflection rather than
            // through a real drag.
            invoke(mainForm, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));

            // 3 rows means page 2 is shown, even though the whole session with both pages was
            // loaded.
            Assert.Equal(3, visibleRows);
            Assert.Equal(2, mainForm.PageSummaryUserControl.PagesSummeryDt.Rows.Count);
            Assert.Equal(folder, UiService.Instance.MainUIController.CurrentSessionController.CurrentLogSession.SessionPath);
            Assert.Equal(2, UiService.Instance.MainUIController.CurrentSessionController.CurrentPageIsWatched);
        }

        [Fact]
        public void SelectingAMessageShowsItsDetails()
        {
            // The second line differs from the first in every field, including a 250 ms fraction,
            // so each details box can be checked against it alone.
            string page = TestHost.Line("2010-06-18 10-00-01,000", "Main", "Info", "App.Core.Loader", "Loaded") +
                          TestHost.Line("2010-06-18 10-00-02,250", "Worker-7", "Error", "App.Net.Client", "Connection lost");
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, false, page);
            new LoadSessionCommand().Execute(TestHost.Host.ConnectivityService.CreateSession(folder));

            // Moving the current cell to row 1 selects the second message, which is what fills the
            // details panel.
            messagesGrid().CurrentCell = messagesGrid().Rows[1].Cells["Message"];

            Control details = mainForm.LineSummaryUserControl;
            Assert.Equal("Connection lost", find<RichTextBox>(details, "rTxtMessege").Text);
            Assert.Equal("Error", find<TextBox>(details, "txtSeverity").Text);
            Assert.Equal("App.Net.Client", find<TextBox>(details, "txtReportedBy").Text);
            Assert.Equal("Worker-7", find<TextBox>(details, "TxtThreadId").Text);
            // The expected text is built with DateTime.ToString, so it follows the same current
            // culture as the panel.
            Assert.Equal(new DateTime(2010, 6, 18, 10, 0, 2, 250).ToString(), find<TextBox>(details, "txtDateTime").Text);
        }

        [Fact]
        public void NextAndPreviousPagePassOverAPageWhoseFileIsGone()
        {
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, false,
                TestHost.Page(Start, 5, "Main"), TestHost.Page(Start.AddMinutes(5), 3, "Main"), TestHost.Page(Start.AddMinutes(10), 2, "Main"));
            // Page 2 stays listed in SessionInfo, but its file is gone before loading, so its
            // IsPageExist is false.
            File.Delete(Path.Combine(folder, "2.log#"));
            new LoadSessionCommand().Execute(TestHost.Host.ConnectivityService.CreateSession(folder));
            DataTable pages = mainForm.PageSummaryUserControl.PagesSummeryDt;
            Assert.Equal(false, pages.Rows[1][Constant.DataTableSummeryGridColumns.IsPageExist.ToString()]);

            // From page 1, Next passes over page 2 and lands on page 3 with its 2 messages.
            find<ToolStrip>(mainForm.LogGridUserControl, "toolStrip").Items["toolStripBtnNextPage"].PerformClick();
            Assert.Equal(2, visibleRows);
            Assert.Equal(3, selectedPage());

            // Previous from page 3 passes over page 2 again and returns to page 1's 5 messages.
            find<ToolStrip>(mainForm.LogGridUserControl, "toolStrip").Items["toolStripBtnPrevPage"].PerformClick();
            Assert.Equal(5, visibleRows);
            Assert.Equal(1, selectedPage());
        }

        [Fact]
        public void PickingAPageShowsItsMessages()
        {
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, false,
                TestHost.Page(Start, 5, "Main"), TestHost.Page(Start.AddMinutes(5), 3, "Main"));
            new LoadSessionCommand().Execute(TestHost.Host.ConnectivityService.CreateSession(folder));

            DataGridView pagesGrid = find<DataGridView>(mainForm.PageSummaryUserControl, "dataGridView");
            pagesGrid.CurrentCell = pagesGrid.Rows[1].Cells[0];

            Assert.Equal(3, visibleRows);
            Assert.Equal(2, UiService.Instance.MainUIController.CurrentSessionController.CurrentPageIsWatched);
        }

        [Fact]
        public void ALevelAndATimeRangeNarrowTheRowsWithOneFilterChange()
        {
            // Nine messages at seconds 0..8; Error falls on i = 2, 5 and 8, so the range from
            // second 2 to second 6 keeps the errors at 2 and 5, which is 2 rows.
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, false, TestHost.Page(Start, 9, "Main"));
            new LoadSessionCommand().Execute(TestHost.Host.ConnectivityService.CreateSession(folder));
            FiltersUserControl filters = mainForm.FiltersUserControl;
            int changes = 0;
            // Counts ActiveFilterChanged events so the test can check that five control changes
            // produce a single filter change.
            EventHandler<EventArgs<FilterType, bool>> onChange = (pSender, pArgs) => changes++;
            filters.ActiveFilterChanged += onChange;
            try
            {
                find<TimeUserControl>(filters, "fromTimeUserControl").SelectedDate = Start.AddSeconds(2);
                find<TimeUserControl>(filters, "toTimeUserControl").SelectedDate = Start.AddSeconds(6);
                find<CheckBox>(filters, "dateFilterCheckBox").Checked = true;
                find<CheckBox>(filters, "severityTypeCheckBox").Checked = true;
                find<CheckBox>(filters, "errorSeverityCheckBox").Checked = true;
                // Waits for the first change, then keeps pumping for 1.5 s so that any later
                // change would also be counted before asserting exactly one.
                pump(() => changes > 0);
                pump(() => false, 1.5);

                Assert.Equal(1, changes);
                Assert.Contains("TimeStamp >= #", filters.ActiveFilter);
                Assert.Contains("Severity = 'Error'", filters.ActiveFilter);
                Assert.Equal(2, visibleRows);
            }
            finally
            {
                // Clears the filters on the shared window and waits for the second change before
                // unsubscribing, so the next test starts unfiltered with all 9 rows.
                find<CheckBox>(filters, "dateFilterCheckBox").Checked = false;
                find<CheckBox>(filters, "severityTypeCheckBox").Checked = false;
                find<CheckBox>(filters, "errorSeverityCheckBox").Checked = false;
                pump(() => changes > 1);
                filters.ActiveFilterChanged -= onChange;
            }
            Assert.Equal(9, visibleRows);
        }

        [Fact]
        public void ALiveSessionShowsNewMessagesAndPagesWithAutoScrollOnAndOff()
        {
            string page1 = TestHost.Page(Start, 3, "Main");
            // With pIsOpen set, page 1 and the session are left open, so the session is created as
            // a live one.
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, true, page1);
            // The test holds SessionInfo open for appending with ReadWrite sharing, so the session
            // can keep reading it while new entries are written.
            using (FileStream sessionInfo = new FileStream(Path.Combine(folder, Consts.SessionInfoFileName),
                FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                IOnlineLogSession session = (IOnlineLogSession)TestHost.Host.ConnectivityService.CreateSession(folder);
                // A 100 ms poll lets file changes show up well within pump's 10 second limit.
                session.RefreshInterval = TimeSpan.FromMilliseconds(100);
                string autoScroll = null;
                mainForm.LogGridUserControl.ChangeAutoScrollMode += (pSender, pArgs) => autoScroll = pArgs.Value ? "ON" : "OFF";
                new LoadSessionCommand().Execute(session);
                // Loading a live session switches auto scroll on.
                Assert.Equal("ON", autoScroll);

                // Appends the messages at seconds 3 and 4 to page 1, giving 5 rows; with auto
                // scroll on, the current row moves to the last one, index 4.
                File.AppendAllText(Path.Combine(folder, "1.log#"), TestHost.Page(Start.AddSeconds(3), 2, "Main"));
                pump(() => visibleRows == 5);
                Assert.Equal(5, visibleRows);
                Assert.Equal(4, messagesGrid().CurrentRow.Index);

                // With auto scroll off, a new page 2 file is written and SessionInfo records page
                // 1 closed and page 2 opened.
                mainForm.LogGridUserControl.ToolStripBtnAutoScrollMode.PerformClick();
                Assert.Equal("OFF", autoScroll);
                File.WriteAllText(Path.Combine(folder, "2.log#"), TestHost.Page(Start.AddMinutes(5), 4, "Main"));
                byte[] lines = Encoding.ASCII.GetBytes(TestHost.PageClosed(page1) + TestHost.PageOpened(2, Stamp));
                sessionInfo.Write(lines, 0, lines.Length);
                sessionInfo.Flush();
                // The pages grid grows to 2 rows while the messages grid stays on page 1 with its
                // 5 rows.
                pump(() => pageRows == 2);
                Assert.Equal(2, pageRows);
                Assert.Equal(5, visibleRows);

                // Switching auto scroll back on jumps to the newest page: 4 rows, with page 2
                // current.
                mainForm.LogGridUserControl.ToolStripBtnAutoScrollMode.PerformClick();
                Assert.Equal("ON", autoScroll);
                Assert.Equal(4, visibleRows);
                Assert.Equal(2, selectedPage());
            }
        }

        [Fact]
        public void FavoriteSourcesRenameRemoveAndOpenASelectedSessionOnDoubleClick()
        {
            IConnectivityService service = TestHost.Host.ConnectivityService;
            string sourceFolder = TestHost.NewFolder();
            TestHost.WriteSession(sourceFolder, Stamp, false, TestHost.Page(Start, 4, "Main"));
            // The Guid keeps this category's name apart from any other category in the shared
            // settings.
            ILogCategory category = service.AddLogCategory("Old name " + Guid.NewGuid());
            service.AddSourceToCategory(sourceFolder, category);
            OpenSessionForm dialog = OpenSessionForm.Instance;
            OpenSessionFormController controller = new OpenSessionFormController(dialog);
            Assert.True(controller.RenameCategory(category.Name, "New name"));
            // CreateCategory builds a category outside the service's list, to show that the
            // duplicate check also looks in the second list.
            List<ILogCategory> notSaved = new List<ILogCategory> { service.CreateCategory("Not saved") };
            Assert.True(controller.IsDuplicateCategoryName(new List<ILogCategory>(), notSaved, "Not saved"));
            Assert.False(controller.IsDuplicateCategoryName(new List<ILogCategory>(), notSaved, "Other name"));

            // The dialog is shown so its lists fill; pump waits until the categories arrive.
            dialog.Show();
            CustomListBoxUserControl categories = field<CustomListBoxUserControl>(dialog, "categoriesCustomListBox");
            CustomListBoxUserControl sessions = field<CustomListBoxUserControl>(dialog, "sessionsCustomListBox");
            pump(() => categories.Items.Count > 0);
            // Clearing the selection first makes the click below a real selection change.
            categories.SelectedItem = null;
            Assert.Null(categories.SelectedItem);
            click(categories, categories.Items.FindIndex(pItem => pItem.ToString() == "New name"), 1);
            // Two single clicks and then a double click on the first session, as a user would make
            // them; the double click opens that session in the main window.
            click(sessions, 0, 1);
            click(sessions, 0, 1);
            click(sessions, 0, 2);
            dialog.Hide();
            Assert.Equal(4, visibleRows);
            Assert.Equal("New name", UiService.Instance.MainUIController.CurrentSessionController.CurrentLogCategory.Name);
            // Reloading settings from storage confirms that the rename was saved, not only changed
            // in memory.
            service.LoadSettings();
            ILogCategory renamed = service.CategoryList.Single(pCategory => pCategory.Name == "New name");

            // The session source is removed before its category, and a final reload checks that
            // the category is gone from storage.
            Assert.True(controller.RemoveProgram(renamed, renamed.ProgramList.Single()));
            Assert.True(controller.RemoveCategory(renamed));
            service.LoadSettings();
            Assert.DoesNotContain(service.CategoryList, pCategory => pCategory.Name == "New name");
        }

        [Fact]
        public void TheTopMostButtonKeepsTheWindowAboveAndBack()
        {
            ToolStripButton topMost = field<ToolStripButton>(mainForm, "tsbTopMost");

            topMost.PerformClick();
            Assert.True(mainForm.TopMost);
            Assert.True(topMost.Checked);

            topMost.PerformClick();
            Assert.False(mainForm.TopMost);
            Assert.False(topMost.Checked);
        }

        [Fact]
        public void AboutShowsProductVersionCopyrightAndCompany()
        {
            string[] texts = null;
            // Set up before the click, because a dialog the handler shows can keep the call from
            // returning until that dialog is closed.
            closeDialogsSoon(pDialog => texts = pDialog.Controls.OfType<Label>().Select(pLabel => pLabel.Text).ToArray());

            invoke(mainForm, "aboutToolStripMenuItem_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "LogSharp", "Version 1.0.0", "Copyright \u00a9 2011 ELDALIN", "ELDALIN" }, texts);
        }

        [Fact]
        public void TheLayoutComesBackAndTheLayoutButtonRestoresTheDefault()
        {
            string layoutFile = TestHost.Host.AppService.GetStorageFilePath(Consts.LayoutSettingsFileName);
            UIPanel filters = field<UIPanel>(mainForm, "uiPanelFilter");
            // Width 300 is saved, changed to 100, then loaded back; saving again must give an
            // identical file.
            filters.Width = 300;
            invoke(mainForm, "SaveLayout");
            string saved = File.ReadAllText(layoutFile);
            filters.Width = 100;

            // As at a start with a session: the status strip is hidden while the layout loads, then shown.
            mainForm.StatusMainForm.Hide();
            invoke(mainForm, "loadLayout");
            mainForm.StatusMainForm.Show();
            Assert.Equal(300, filters.Width);
            invoke(mainForm, "SaveLayout");
            Assert.Equal(saved, File.ReadAllText(layoutFile));

            // The default layout gives the filter panel a width of 238, and the saved file equals
            // DefaultLayout.xml from the working folder.
            field<ToolStripButton>(mainForm, "restoreDefaultLayoutToolStripButton").PerformClick();
            Assert.Equal(238, filters.Width);
            invoke(mainForm, "SaveLayout");
            Assert.Equal(File.ReadAllText("DefaultLayout.xml"), File.ReadAllText(layoutFile));
        }

        [Fact]
        public void APathWithoutASessionIsRefusedAndAFailureIsLogged()
        {
            // A new empty folder has no SessionInfo file, so openSession must refuse it.
            string empty = TestHost.NewFolder();
            string message = null;
            // The dialog's message is read from its private string fields rather than from any
            // control on it.
            closeDialogsSoon(pDialog => message = string.Join("\n", pDialog.GetType()
                .GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(pField => pField.FieldType == typeof(string))
                .Select(pField => pField.GetValue(pDialog))));

            invoke(mainForm, "openSession", empty);
            Assert.Contains("Cannot open session from this path: " + empty, message);

            // An unterminated tag makes the layout file unreadable; loading it must log the
            // failure and fall back to the default width of 238.
            File.WriteAllText(TestHost.Host.AppService.GetStorageFilePath(Consts.LayoutSettingsFileName), "<Layout");
            // Setting 100 first proves that the 238 comes from the fallback and not from an
            // earlier test.
            field<UIPanel>(mainForm, "uiPanelFilter").Width = 100;
            invoke(mainForm, "loadLayout");
            Assert.Contains("Failed to load layout!", File.ReadAllText(TestHost.Host.AppService.LogFilePath));
            Assert.Equal(238, field<UIPanel>(mainForm, "uiPanelFilter").Width);
        }

        private DataGridView messagesGrid()
        {
            return find<DataGridView>(mainForm.LogGridUserControl, "dataGridView");
        }

        private int selectedPage()
        {
            DataGridView pagesGrid = find<DataGridView>(mainForm.PageSummaryUserControl, "dataGridView");
            // Reads PageIndex from the DataRowView bound to the current row, so it needs a current
            // row in the pages grid.
            return Convert.ToInt32(((DataRowView)pagesGrid.CurrentRow.DataBoundItem)[Constant.DataTableSummeryGridColumns.PageIndex.ToString()]);
        }

        /// <summary>
        /// Clicks or double-clicks a list's row as the window system does: the mouse goes to the visible control
        /// under the pointer, which is the edit box once the grid has begun an edit there.
        /// </summary>
        private static void click(Control pList, int pRow, int pClicks)
        {
            DataGridView grid = find<DataGridView>(pList, "dataGridView");
            // Column 1 of the given row; the point lies 10 px inside its left edge and halfway
            // down, so a cell at X 40, Y 22 with Height 22 gives (50, 33).
            Rectangle cell = grid.GetCellDisplayRectangle(1, pRow, false);
            Point point = new Point(cell.X + 10, cell.Y + cell.Height / 2);
            // A visible child such as an edit box under the point receives the mouse; otherwise
            // the grid does, and coordinates are made relative to whichever control receives it.
            Control target = grid.Controls.Cast<Control>().FirstOrDefault(pControl => pControl.Visible && pControl.Bounds.Contains(point)) ?? grid;
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, pClicks, point.X - target.Left, point.Y - target.Top, 0);
            // A double click sends down, double click, up; a single click sends down, up, click.
            foreach (string handler in pClicks == 2 ? new[] { "OnMouseDown", "OnMouseDoubleClick", "OnMouseUp" } : new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { args });
            // Lets messages posted by the handlers run before the caller checks the result.
            Application.DoEvents();
        }

        private static T find<T>(Control pParent, string pName) where T : Control
        {
            // Searches all descendants; Single throws when the name matches no control or several,
            // so each looked-up name must be unique under the parent.
            return (T)pParent.Controls.Find(pName, true).Single();
        }

        private static T field<T>(object pObject, string pName)
        {
            // Looks only on the runtime type, so a private field of a base class is not found, and
            // GetValue on the null result throws.
            return (T)pObject.GetType().GetField(pName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pObject);
        }

        private static void invoke(object pObject, string pMethod, params object[] pArgs)
        {
            // Protected inherited methods such as OnDragDrop are found, but several non-public
            // overloads with the same name raise AmbiguousMatchException.
            pObject.GetType().GetMethod(pMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pObject, pArgs);
        }

        /// <summary>
        /// Pumps the UI thread's messages until the condition holds, for some seconds at most.
        /// </summary>
        private static void pump(Func<bool> pCondition, double pSeconds = 10)
        {
            // Returns quietly on timeout without failing; callers assert afterwards, and pump(()
            // => false, 1.5) simply runs messages for 1.5 s.
            DateTime end = DateTime.Now.AddSeconds(pSeconds);
            while (!pCondition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Hands the next dialog that opens to pOnDialog, then closes it.
        /// </summary>
        private void closeDialogsSoon(Action<Form> pOnDialog)
        {
            // A Windows Forms timer ticks on the UI thread, so it also fires inside a dialog's own
            // message loop; every 200 ms it looks for a visible form other than the main window.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(pForm => pForm != mainForm && pForm.Visible);
                if (dialog == null)
                    return;
                // Stopping first means only the first dialog found is handed over and closed.
                timer.Stop();
                pOnDialog(dialog);
                dialog.Close();
            };
            timer.Start();
        }
    }
}
