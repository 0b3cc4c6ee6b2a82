/*
 * Builds a row-filter expression in DataColumn expression syntax (#…# dates, LIKE with *
 * wildcards) from the check boxes, text boxes and time pickers of this panel and keeps it in
 * ActiveFilter. Every handler calls updateActiveFilterFromUI, which rebuilds the whole string from
 * the current state of all controls, not just the one that changed. It then queues the changed
 * filter type and its on/off state with a UIRefresher. The refresher, set up in the constructor
 * with a one-second rate, calls OnUIRefresh, which raises ActiveFilterChanged; listeners read
 * ActiveFilter to get the expression.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Common.UI.Controls;
using EventArgs=System.EventArgs;
using System.Globalization;


namespace ELDALIN.LogSharp.UI.Controls
{
    public partial class FiltersUserControl : UserControl
    {
        /// <summary>
        /// Null until the first rebuild, empty when no filter is checked, otherwise clauses joined
        /// by " AND ".
        /// </summary>
        public string ActiveFilter { get; private set; }

        /// <summary>
        /// While false, the height-changing branches in the check box handlers are skipped and each
        /// panel keeps its designer height.
        /// </summary>
        private bool autoHideFilterWhenUnChecked = false;
        private UIRefresher uiRefresher;

        public FiltersUserControl()
        {
            // Must run first, because it creates the time controls assigned below; it also gives
            // them a fixed designer date that is replaced here with the current time.
            InitializeComponent();

            // set the new Now date on both controls startup          
            fromTimeUserControl.SelectedDate = DateTime.Now;
            toTimeUserControl.SelectedDate = DateTime.Now;

            uiRefresher = new UIRefresher();
            uiRefresher.RefreshRate = TimeSpan.FromSeconds(1);
            // The callback is assigned before Enabled is set, so the refresher never runs without
            // a function to call.
            uiRefresher.RefreshFunction = OnUIRefresh;
            uiRefresher.Enabled = true;
        }

        #region Events

        /// <summary>
        /// Carries the filter type that changed and whether that filter's own check box is checked.
        /// </summary>
        public event EventHandler<EventArgs<FilterType, bool>> ActiveFilterChanged;

        protected void OnUIRefresh(object sender, UIRefresherEventArgs args)
        {
            if (ActiveFilterChanged != null)
            {
                // Expects args.parameters to be an object array whose first element is an
                // EventArgs<FilterType, bool>; any other shape throws InvalidCastException here.
                ActiveFilterChanged(this, (EventArgs<FilterType, bool>)((object[])args.parameters)[0]);
                Trace.WriteLine("Filter changed event was raised!");
            }
        }

        /// <summary>
        /// Does not raise the event directly; the pair is handed to the refresher, which delivers
        /// it later through OnUIRefresh.
        /// </summary>
        protected virtual void onActiveFilterChanged(FilterType changedFilterType, bool isFilterOn)
        {
            if (uiRefresher != null)
            {
                uiRefresher.NotifyChangeIsNeeded(new EventArgs<FilterType, bool>(changedFilterType, isFilterOn));
            }
        }

        private void severityFlowLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion

        #region Methodes

        private string formatTimeToQuery(DateTime dateTime)
        {
            // Uses the invariant culture so the #…# literal always has month/day/year order with
            // 24-hour time, whatever the user's locale.
            return dateTime.ToString(DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// reads the values from the filter components and sets the ActiveFilter property
        /// </summary>
        private void updateActiveFilterFromUI(FilterType changedFilterType, bool isFilterOn)
        {
            StringBuilder sb = new StringBuilder();
            // Length of the trailing " AND " separator; the severity block reuses it to strip the
            // four-character " Or " (5 - 1 = 4 chars starting at Length - 4).
            const int andLength = 5;

            #region Date

            if (dateFilterCheckBox.Checked)
            {
                // Both bounds are inclusive; a from time later than the to time is kept as is and
                // no row can satisfy the clause.
                sb.AppendFormat("({0} >= #{1}# And {0} <= #{2}#) AND ",
                            Constant.DataTableLogGridColumns.TimeStamp,
                            formatTimeToQuery(fromTimeUserControl.SelectedDate),
                            formatTimeToQuery(toTimeUserControl.SelectedDate));
            }

            #endregion

            #region Levels

            if (severityTypeCheckBox.Checked)
            {
                bool orIsNeeded = false;
                // Clauses follow the flow panel's order (Fatal, Error, Warning, Info, Debug) and
                // use each box's Tag as the literal. If the Level box is checked but no severity
                // is, no clause is added and every level passes.
                foreach (Control control in severityFlowLayoutPanel.Controls)
                {
                    CheckBox cb = control as CheckBox;
                    if (cb != null)
                    {
                        if (cb.Checked)
                        {
                            if (!orIsNeeded)
                            {
                                sb.AppendFormat("(");
                                orIsNeeded = true;
                            }

                            sb.AppendFormat("{0} = '{1}' Or ",
                                            Constant.DataTableLogGridColumns.Severity,
                                            cb.Tag);
                        }
                    }
                }


                if (orIsNeeded)
                {
                    // Example with column S and Fatal, Error checked: "(S = 'Fatal' Or S = 'Error'
                    // Or " loses its last " Or " and then gets ") AND ", giving "(S = 'Fatal' Or S
                    // = 'Error') AND ".
                    sb.Remove(sb.Length - andLength + 1, andLength - 1);
                    sb.Append(") AND ");
                }
            }

            #endregion

            #region Messasge

            if (messageCheckBox.Checked)
            {
                // Matches the text anywhere in the message; the user text goes through
                // EscapeLikeValue before it is put between the wildcards. An empty text box still
                // adds the clause.
                sb.AppendFormat(
                    " ({0} LIKE '*{1}*') AND ",
                    Constant.DataTableLogGridColumns.Message,
                    UiHelper.EscapeLikeValue(messageTextBox.Text));
            }

            #endregion

            #region ReportedBy

            if (reportedByCheckBox.Checked)
            {
                sb.AppendFormat(
                    " ({0} LIKE '*{1}*') AND ",
                    Constant.DataTableLogGridColumns.ReportedByFull,
                    UiHelper.EscapeLikeValue(reportedByTextBox.Text));
            }

            #endregion

            #region Thread Id

            if (threadIdCheckBox.Checked)
            {
                // A substring match, so thread ID "1" also matches "12" or "21".
                sb.AppendFormat(" ({0} LIKE '*{1}*') AND ",
                                Constant.DataTableLogGridColumns.ThreadID,
                                UiHelper.EscapeLikeValue(threadIdTextBox.Text));
            }

            #endregion

            if (sb.Length > 0)
            {
                // Every clause ends with " AND ", so cutting the last five characters removes only
                // the final separator; with nothing checked the builder is empty and the filter
                // becomes "".
                sb.Remove(sb.Length - andLength, andLength);
            }

            // Set before notifying so that anyone reading ActiveFilter when the event arrives sees
            // the new expression.
            ActiveFilter = sb.ToString();

            // call the event that the active filter is changed
            onActiveFilterChanged(changedFilterType, isFilterOn);
        }

        private void validateStringFilter(string stringFilter)
        {
        }

        #endregion

        #region Checkboxes Events

        private void severityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Reports the Level group box's state, not the state of the individual severity box
            // that was clicked.
            updateActiveFilterFromUI(FilterType.Severity, severityTypeCheckBox.Checked);
        }

        private void dateFilterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // prototype code
            // hide the date filter controls
            if (autoHideFilterWhenUnChecked)
            {
                // Heights only change when auto-hide is on; unchecking shrinks the panel to the
                // check box height.
                if (dateFilterCheckBox.Checked)
                    dateFilterPanel.Height = 122; //  show the datetimeFilter Controls
                else
                    dateFilterPanel.Height = dateFilterCheckBox.Height; // hide the datetimecontrols
            }
            // end prototype code
            updateActiveFilterFromUI(FilterType.Time, dateFilterCheckBox.Checked);
        }

        private void fromTimeUserControl_SelectedTimeChanged(object sender, EventArgs e)
        {
            // Rebuilds and queues an event even when the Time box is unchecked; the string is the
            // same, only the notification is extra.
            updateActiveFilterFromUI(FilterType.Time, dateFilterCheckBox.Checked);
        }

        private void toTimeUserControl_SelectedTimeChanged(object sender, EventArgs e)
        {
            updateActiveFilterFromUI(FilterType.Time, dateFilterCheckBox.Checked);
        }

        private void levelTypeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // prototype code
            // hide the action panel
            if (autoHideFilterWhenUnChecked)
            {
                if (severityTypeCheckBox.Checked)
                    levelPanel.Height = 132;
                else
                    levelPanel.Height = severityTypeCheckBox.Height;
            }
            // end prototype code 
            updateActiveFilterFromUI(FilterType.Severity, severityTypeCheckBox.Checked);
        }

        private void messageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // prototype code
            // hide the action panel
            if (autoHideFilterWhenUnChecked)
            {
                if (messageCheckBox.Checked)
                    messagePanel.Height = 132; //show the panel
                else
                    messagePanel.Height = messageCheckBox.Height; // hide the panel
            }
            // end prototype code
            updateActiveFilterFromUI(FilterType.Message, messageCheckBox.Checked);
        }

        private void reportedByCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // prototype code
            // hide the action panel
            if (autoHideFilterWhenUnChecked)
            {
                if (reportedByCheckBox.Checked)
                    reportedByPanel.Height = 80; //show the panel
                else
                    reportedByPanel.Height = reportedByCheckBox.Height; // hide the panel
            }
            // end prototype code
            updateActiveFilterFromUI(FilterType.ReportedBy, reportedByCheckBox.Checked);
        }

        private void threadIdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // prototype code
            // hide the action panel
            if (autoHideFilterWhenUnChecked)
            {
                if (threadIdCheckBox.Checked)
                    threadIdPanel.Height = 80; //  show the panel
                else
                    threadIdPanel.Height = threadIdCheckBox.Height; // hide the panel
            }
            // end prototype code
            updateActiveFilterFromUI(FilterType.ThreadId, threadIdCheckBox.Checked);
        }

        #endregion

        #region TextBox events

        private void messageTextBox_TextChanged(object sender, EventArgs e)
        {
            // Fires on every keystroke, so each edit rebuilds the filter and queues another change
            // for the refresher.
            updateActiveFilterFromUI(FilterType.Message, messageCheckBox.Checked);
        }

        private void reportedByTextBox_TextChanged(object sender, EventArgs e)
        {
            updateActiveFilterFromUI(FilterType.ReportedBy, reportedByCheckBox.Checked);
        }

        private void threadIdTextBox_TextChanged(object sender, EventArgs e)
        {
            updateActiveFilterFromUI(FilterType.ThreadId, threadIdCheckBox.Checked);
        }

        #endregion
    }
}
