/*
 * Wraps a date-time picker that shows seconds and reports only changes the user makes. Setting
 * SelectedDate from code updates the picker without raising SelectedTimeChanged.
 */
using System;
using System.Windows.Forms;

namespace ELDALIN.LogSharp.Common.UI.Controls
{
    public enum TimeControlEditEnum
    {
        DateTime
    }

    /// <summary>
    /// Picks a date and a time.
    /// </summary>
    public class TimeUserControl : UserControl
    {
        private DateTimePicker dateTimePicker;
        /// <summary>
        /// Cleared while SelectedDate is set from code, so the ValueChanged that this causes is not
        /// reported.
        /// </summary>
        private bool isUserEdit = true;

        public TimeUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when the user changes the selected date or time.
        /// </summary>
        public event EventHandler SelectedTimeChanged;

        public TimeControlEditEnum EditType { get; set; }

        public DateTime SelectedDate
        {
            get { return dateTimePicker.Value; }
            set
            {
                isUserEdit = false;
                dateTimePicker.Value = value;
                isUserEdit = true;
            }
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (isUserEdit && SelectedTimeChanged != null)
                SelectedTimeChanged(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // TimeUserControl
            // 
            this.Controls.Add(this.dateTimePicker);
            this.Name = "TimeUserControl";
            this.Size = new System.Drawing.Size(159, 22);
            this.ResumeLayout(false);
        }
    }
}
