/*
 * Binds the session's page-summary table to a read-only grid and raises SelectedLogPageRowChanged
 * only when the user picks a different page row. When the control changes the grid itself (by
 * binding, by selecting a row by page or by adding rows), it clears isUserSelection around the
 * change. The selection handler then records the row but raises no event. PopulatePageSummery must
 * run first, because the refresh methods work on the PagesSummeryDt it loaded. The refresh methods
 * re-post themselves to the UI thread with BeginInvoke.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.UI.Controls
{
    /// <summary>
    /// Shows one row a page of the current session: its dates, whether its file is present, and its counters.
    /// </summary>
    public class PageSummaryUserControl : UserControl
    {
        /// <summary>
        /// Cleared while the control changes the selection itself. The selection handler raises its
        /// event only when this is true.
        /// </summary>
        private bool isUserSelection = true;
        /// <summary>
        /// Last current row, so a repeated SelectionChanged for the same row raises nothing.
        /// </summary>
        private DataRow selectedPageRow;
        private DataGridView dataGridView;

        public PageSummaryUserControl()
        {
            InitializeComponent();
        }

        #region Events

        public event EventHandler<EventArgs<DataRow>> SelectedLogPageRowChanged;
        public event EventHandler<EventArgs<int>> VisibleSummeryRowsCountChanged;

        #endregion

        public DataTable PagesSummeryDt { get; set; }

        #region Public methods

        public void PopulatePageSummery(int p_page)
        {
            PagesSummeryDt = UiService.Instance.MainUIController.CurrentSessionController.GetDataTableForSummery();
            isUserSelection = false;
            dataGridView.DataSource = PagesSummeryDt;
            isUserSelection = true;
            // Binding selects a row of its own. This call then moves to the requested page, again
            // without raising the event.
            SetActiveRow(p_page);
            onVisibleSummeryRowsCountChanged();
        }

        /// <summary>
        /// Selects the row of a page without raising SelectedLogPageRowChanged.
        /// </summary>
        public void SetActiveRow(int p_page)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                DataRowView rowView = (DataRowView)row.DataBoundItem;
                // Rows are matched on PageIndex converted to int. With no match, the selection
                // stays where it was.
                if (Convert.ToInt32(rowView[Constant.DataTableSummeryGridColumns.PageIndex.ToString()]) == p_page)
                {
                    isUserSelection = false;
                    dataGridView.CurrentCell = row.Cells[Constant.DataTableSummeryGridColumns.PageIndex.ToString()];
                    isUserSelection = true;
                    return;
                }
            }
        }

        public void RefreshSummeryGridOnPageChanged(bool p_autoScroll)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(RefreshSummeryGridOnPageChanged), p_autoScroll);
                return;
            }
            var currentSessionController = UiService.Instance.MainUIController.CurrentSessionController;
            int lastPage = currentSessionController.LastPageIndex;
            // Only the last page's row is refreshed here, and the row-count event is not raised.
            currentSessionController.RefreshDataRowOfPageSummeryOnPageChanged(lastPage, PagesSummeryDt);
            if (p_autoScroll)
                SetActiveRow(lastPage);
        }

        public void RefreshSummeryGridOnPagesAdded(bool p_autoScroll)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(RefreshSummeryGridOnPagesAdded), p_autoScroll);
                return;
            }
            var currentSessionController = UiService.Instance.MainUIController.CurrentSessionController;
            int lastPage = currentSessionController.LastPageIndex;
            // Adding rows can move the current row, and that move must not be reported as a user
            // choice.
            isUserSelection = false;
            currentSessionController.RefreshDataRowsOfPagesSummeryOnPageAdded(lastPage, PagesSummeryDt);
            isUserSelection = true;
            onVisibleSummeryRowsCountChanged();
            if (p_autoScroll)
                SetActiveRow(lastPage);
        }

        #endregion

        #region Event handlers

        private void onVisibleSummeryRowsCountChanged()
        {
            if (VisibleSummeryRowsCountChanged != null)
                VisibleSummeryRowsCountChanged(this, new EventArgs<int>(PagesSummeryDt.Rows.Count));
        }

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The columns are generated by binding, so their format and visibility are set again
            // after each bind.
            dataGridView.Columns[Constant.DataTableSummeryGridColumns.PageTimeStarted.ToString()].DefaultCellStyle.Format = Constant.DateTimeFormat;
            dataGridView.Columns[Constant.DataTableSummeryGridColumns.PrefixPageTimeStarted.ToString()].Visible = false;
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow == null || ((DataRowView)dataGridView.CurrentRow.DataBoundItem).Row == selectedPageRow)
                return;
            // Recorded even when the event is suppressed. For example, after
            // PopulatePageSummery(3) selects page 3, a user click on page 3 raises nothing, while
            // a click on page 2 does.
            selectedPageRow = ((DataRowView)dataGridView.CurrentRow.DataBoundItem).Row;
            if (isUserSelection && SelectedLogPageRowChanged != null)
                SelectedLogPageRowChanged(this, new EventArgs<DataRow>(selectedPageRow));
        }

        #endregion

        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // PageSummaryUserControl
            // 
            this.Controls.Add(this.dataGridView);
            this.Name = "PageSummaryUserControl";
            this.Size = new System.Drawing.Size(400, 200);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
