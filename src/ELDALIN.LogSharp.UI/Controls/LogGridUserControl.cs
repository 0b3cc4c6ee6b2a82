/*
 * Binds one page's message table to a read-only grid, keeps a row filter across page changes, and
 * reports selection, paging, auto-scroll and visible-row-count changes through events.
 * PopulateLogMessages loads a page from the current session controller and binds it.
 * RefreshLogMessegesGrid then brings in that page's new messages, and MoveLastRow follows them
 * when auto-scroll is on. The isSelectionMovedByControl flag is raised around selection moves the
 * control makes itself, so the selection handler can tell them from user clicks through
 * SuspendAutoScrollMode. PopulateLogMessages, MoveLastRow and RefreshLogMessegesGrid re-post
 * themselves to the UI thread with BeginInvoke when called from another thread.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.UI.Controls
{
    /// <summary>
    /// Shows the messages of one page of the current session.
    /// </summary>
    public class LogGridUserControl : UserControl
    {
        /// <summary>
        /// Table of the page being shown. It is null before the first load or when the controller
        /// returns none, and the refresh and count code checks for that.
        /// </summary>
        private DataTable pageDt;
        /// <summary>
        /// Stays -1 until a page is loaded. The paging buttons send this value, not the target
        /// page.
        /// </summary>
        private int pageShown = -1;
        /// <summary>
        /// Kept so that a filter set on one page is applied again to the next page loaded.
        /// </summary>
        private string activeFilter = string.Empty;
        private bool isSelectionMovedByControl;

        private ToolStrip toolStrip;
        private ToolStripButton toolStripBtnPrevPage;
        private ToolStripButton toolStripBtnNextPage;
        private ToolStripButton toolStripBtnAutoScrollMode;
        private DataGridView dataGridView;

        public LogGridUserControl()
        {
            InitializeComponent();

            // Adds one text column per enum member, bound by the same name. AutoGenerateColumns is
            // off, so the grid shows only these columns.
            foreach (Constant.DataTableLogGridColumns column in Enum.GetValues(typeof(Constant.DataTableLogGridColumns)))
            {
                dataGridView.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = column.ToString(),
                    DataPropertyName = column.ToString(),
                    HeaderText = column.ToString()
                });
            }
            dataGridView.Columns[Constant.DataTableLogGridColumns.TimeStamp.ToString()].DefaultCellStyle.Format = Constant.DateTimeFormat;
            dataGridView.Columns[Constant.DataTableLogGridColumns.ReportedByFull.ToString()].Visible = false;
            dataGridView.Columns[Constant.DataTableLogGridColumns.Message.ToString()].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        #region Events

        public event EventHandler<EventArgs<DataRow>> SelectedLogMessageRowChanged;
        public event EventHandler<EventArgs<int>> BtnNextPageToShow;
        public event EventHandler<EventArgs<int>> BtnPrevPageToShow;
        public event EventHandler<EventArgs<int>> VisibleMessegesRowsCountChanged;
        public event EventHandler<EventArgs<bool>> ChangeAutoScrollMode;

        #endregion

        #region Properties

        /// <summary>
        /// Set while the control itself moves the selection, so that it doesn't count as the user's choice.
        /// </summary>
        public bool SuspendAutoScrollMode { get; set; }

        public ToolStripButton ToolStripBtnAutoScrollMode
        {
            get { return toolStripBtnAutoScrollMode; }
        }

        #endregion

        #region Public methods

        public void PopulateLogMessages(int p_page)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int>(PopulateLogMessages), p_page);
                return;
            }
            var currentSessionController = UiService.Instance.MainUIController.CurrentSessionController;
            pageDt = currentSessionController.GetDataTableForMessegeList(p_page);
            currentSessionController.CurrentPageIsWatched = p_page;
            pageShown = p_page;
            // Applied before binding, so the grid is filtered from its first display.
            if (pageDt != null)
                pageDt.DefaultView.RowFilter = activeFilter;

            // Rebinding moves the current row, and the flag marks that SelectionChanged as made by
            // the control.
            isSelectionMovedByControl = true;
            dataGridView.DataSource = pageDt == null ? null : pageDt.DefaultView;
            isSelectionMovedByControl = false;
            onVisibleMessegesRowsCountChanged();
        }

        public void FilterMessages(string p_filter)
        {
            // The filter uses DataView RowFilter expression syntax. It is stored even when no page
            // is loaded, so PopulateLogMessages applies it later.
            activeFilter = p_filter;
            if (pageDt != null)
                pageDt.DefaultView.RowFilter = p_filter;
            onVisibleMessegesRowsCountChanged();
        }

        public void MoveLastRow()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(MoveLastRow));
                return;
            }
            if (dataGridView.Rows.Count == 0)
                return;
            isSelectionMovedByControl = true;
            // Making a cell of the Index column in the last row current also scrolls it into view.
            // The flag marks the resulting SelectionChanged as not the user's.
            dataGridView.CurrentCell = dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[Constant.DataTableLogGridColumns.Index.ToString()];
            isSelectionMovedByControl = false;
        }

        public void SetAutoScrollMode(bool p_isAutoScrollMode)
        {
            // Stores the mode in the session controller, mirrors it on the button, then notifies
            // subscribers.
            UiService.Instance.MainUIController.CurrentSessionController.IsAutoScrollMode = p_isAutoScrollMode;
            toolStripBtnAutoScrollMode.Checked = p_isAutoScrollMode;
            if (ChangeAutoScrollMode != null)
                ChangeAutoScrollMode(this, new EventArgs<bool>(p_isAutoScrollMode));
        }

        /// <summary>
        /// Adds the new messages of the watched page, and with autoScroll moves to the last row.
        /// </summary>
        public void RefreshLogMessegesGrid(bool p_autoScroll)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(RefreshLogMessegesGrid), p_autoScroll);
                return;
            }
            if (pageDt == null)
                return;
            // Changes the controller makes to pageDt show through the bound view and its filter,
            // with no rebinding.
            UiService.Instance.MainUIController.CurrentSessionController.RefreshDataTableLogMesseges(pageDt);
            onVisibleMessegesRowsCountChanged();
            if (p_autoScroll)
                MoveLastRow();
        }

        #endregion

        #region Event handlers

        private void onVisibleMessegesRowsCountChanged()
        {
            if (VisibleMessegesRowsCountChanged != null)
                VisibleMessegesRowsCountChanged(this, new EventArgs<int>(pageDt == null ? 0 : pageDt.DefaultView.Count));
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow != null && SelectedLogMessageRowChanged != null)
            {
                DataRowView rowView = (DataRowView)dataGridView.CurrentRow.DataBoundItem;
                // True when the control moved the selection and false after a user click. It is
                // updated only when a handler is subscribed and a row is current.
                SuspendAutoScrollMode = isSelectionMovedByControl;
                SelectedLogMessageRowChanged(this, new EventArgs<DataRow>(rowView.Row));
            }
        }

        private void toolStripBtnPrevPage_Click(object sender, EventArgs e)
        {
            // Sends the page currently shown, and the subscriber works out which page comes before
            // it.
            if (BtnPrevPageToShow != null)
                BtnPrevPageToShow(this, new EventArgs<int>(pageShown));
        }

        private void toolStripBtnNextPage_Click(object sender, EventArgs e)
        {
            if (BtnNextPageToShow != null)
                BtnNextPageToShow(this, new EventArgs<int>(pageShown));
        }

        private void toolStripBtnAutoScrollMode_Click(object sender, EventArgs e)
        {
            // Flips the button's current checked state.
            SetAutoScrollMode(!toolStripBtnAutoScrollMode.Checked);
        }

        #endregion

        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnPrevPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnNextPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnAutoScrollMode = new System.Windows.Forms.ToolStripButton();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnPrevPage,
            this.toolStripBtnNextPage,
            this.toolStripBtnAutoScrollMode});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripBtnPrevPage
            // 
            this.toolStripBtnPrevPage.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.prev_page;
            this.toolStripBtnPrevPage.Name = "toolStripBtnPrevPage";
            this.toolStripBtnPrevPage.Text = "Previous Page";
            this.toolStripBtnPrevPage.Click += new System.EventHandler(this.toolStripBtnPrevPage_Click);
            // 
            // toolStripBtnNextPage
            // 
            this.toolStripBtnNextPage.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.next_page;
            this.toolStripBtnNextPage.Name = "toolStripBtnNextPage";
            this.toolStripBtnNextPage.Text = "Next Page";
            this.toolStripBtnNextPage.Click += new System.EventHandler(this.toolStripBtnNextPage_Click);
            // 
            // toolStripBtnAutoScrollMode
            // 
            this.toolStripBtnAutoScrollMode.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.auto_scroll_16;
            this.toolStripBtnAutoScrollMode.Name = "toolStripBtnAutoScrollMode";
            this.toolStripBtnAutoScrollMode.Text = "Auto Scroll";
            this.toolStripBtnAutoScrollMode.Click += new System.EventHandler(this.toolStripBtnAutoScrollMode_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // LogGridUserControl
            // 
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.toolStrip);
            this.Name = "LogGridUserControl";
            this.Size = new System.Drawing.Size(600, 300);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
