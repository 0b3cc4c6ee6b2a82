/*
 * Shows one log row in a detail panel, reading the message, logger, thread, level and time from
 * DataRow columns named by DataTableLogGridColumns values. PopulateMessage can be called from any
 * thread and fills or clears the boxes on the UI thread. Any text change not made by that fill
 * reloads the boxes from the stored row, so typed edits are undone.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ELDALIN.LogSharp.UI.Controls
{
    public class LineSummaryUserControl : UserControl
    {
        /// <summary>
        /// Row currently shown; anyEditBoxTextChanged reloads the boxes from it, and null clears
        /// them.
        /// </summary>
        private DataRow messageToShow;
        private System.ComponentModel.IContainer components;
        private ELDALIN.LogSharp.Common.UI.Controls.PanelExtended topPanelExtended;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox TxtThreadId;
        private TextBox txtReportedBy;
        private Label LblThreadId;
        private Label LblReprotedBy;
        private RichTextBox rTxtMessege;
        private Label lblMessege;
        private Label lblSeverity;
        private Label lblDateTime;
        private TextBox txtDateTime;
        private TextBox txtSeverity;
        private Label label1;
        private Label label3;
        private Label label2;
        private Label label5;
        private Label label4;
        private ToolTip toolTip1;
        /// <summary>
        /// False only while PopulateMessageHandler writes a row into the boxes, so the TextChanged
        /// events it raises don't start another reload.
        /// </summary>
        private bool isUserEdit = true;
        #region Costructors

        public LineSummaryUserControl()
        {
            InitializeComponent();
        }
        #endregion
        #region other functions

        public void PopulateMessage(DataRow p_logMessage)
        {
            if (InvokeRequired)
            {
                Action<DataRow> del = PopulateMessageHandler;
                // BeginInvoke queues the fill on the UI thread and returns at once, so the boxes
                // may still show the old row after this call.
                BeginInvoke(del, p_logMessage);
               
            }
            else
                PopulateMessageHandler(p_logMessage);
        }
        private void PopulateMessageHandler(DataRow p_logMessage)
        {
            if (p_logMessage == null)
            {
                messageToShow = null;
                rTxtMessege.Text = string.Empty;
                txtSeverity.Text = string.Empty;
                txtDateTime.Text = string.Empty;
                txtReportedBy.Text = string.Empty;
                TxtThreadId.Text = string.Empty;
            }
            else
            {
                isUserEdit = false;
                messageToShow = p_logMessage;
                rTxtMessege.Text = p_logMessage[Constant.DataTableLogGridColumns.Message.ToString()].ToString();
                txtSeverity.Text = p_logMessage[Constant.DataTableLogGridColumns.Severity.ToString()].ToString();
                txtDateTime.Text = p_logMessage[Constant.DataTableLogGridColumns.TimeStamp.ToString()].ToString();
                txtReportedBy.Text = p_logMessage[Constant.DataTableLogGridColumns.ReportedByFull.ToString()].ToString();
                // Puts the caret near the end so the tail of a long logger name stays in view: for
                // "A.B.C" (length 5) it goes to 4. Math.Max keeps it at 0 for empty text, because
                // a negative SelectionStart throws.
                txtReportedBy.SelectionStart = Math.Max(0, txtReportedBy.Text.Length - 1);
                toolTip1.SetToolTip(txtReportedBy, txtReportedBy.Text);
                TxtThreadId.Text = p_logMessage[Constant.DataTableLogGridColumns.ThreadID.ToString()].ToString();
                isUserEdit = true;
            }
        }
        #endregion

        private void tableLayoutPanel1_Resize(object sender, EventArgs e)
        {
            // Below 480 px, caption columns 1 and 4 shrink to zero so the value columns keep their
            // room; at 480 or more they get fixed widths back.
            if (tableLayoutPanel1.Width < 480)
            {
                tableLayoutPanel1.LayoutSettings.ColumnStyles[1].Width = 0;
                tableLayoutPanel1.LayoutSettings.ColumnStyles[4].Width = 0;
            }
            else
            {
                tableLayoutPanel1.LayoutSettings.ColumnStyles[1].Width = 80;
                tableLayoutPanel1.LayoutSettings.ColumnStyles[4].Width = 85;
            }
        }

        private void anyEditBoxTextChanged(object sender, EventArgs e)
        {
            if (isUserEdit)
            {
                PopulateMessage(messageToShow);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 6-column, 3-row grid with an icon, caption and value for two fields per row;
        /// the message box spans columns 2 to 5 of the stretching first row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.topPanelExtended = new ELDALIN.LogSharp.Common.UI.Controls.PanelExtended();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.txtDateTime = new System.Windows.Forms.TextBox();
            this.txtSeverity = new System.Windows.Forms.TextBox();
            this.lblSeverity = new System.Windows.Forms.Label();
            this.TxtThreadId = new System.Windows.Forms.TextBox();
            this.txtReportedBy = new System.Windows.Forms.TextBox();
            this.LblThreadId = new System.Windows.Forms.Label();
            this.LblReprotedBy = new System.Windows.Forms.Label();
            this.rTxtMessege = new System.Windows.Forms.RichTextBox();
            this.lblMessege = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.topPanelExtended.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanelExtended
            // 
            this.topPanelExtended.AutoScroll = true;
            this.topPanelExtended.BackColor = System.Drawing.Color.Transparent;
            this.topPanelExtended.Border = true;
            this.topPanelExtended.BorderColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this.topPanelExtended.BorderWidth = 0;
            this.topPanelExtended.Caption = false;
            this.topPanelExtended.CaptionBeginColor = System.Drawing.Color.FromArgb(255, 225, 155);
            this.topPanelExtended.CaptionEndColor = System.Drawing.Color.FromArgb(255, 165, 78);
            this.topPanelExtended.CaptionGradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.topPanelExtended.CaptionHeight = 24;
            this.topPanelExtended.CaptionText = "Panel";
            this.topPanelExtended.CaptionTextAlignment = System.Drawing.StringAlignment.Near;
            this.topPanelExtended.CaptionTextColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.topPanelExtended.CollapseTo = default(ELDALIN.LogSharp.Common.UI.Controls.CollapseType);
            this.topPanelExtended.Controls.Add(this.tableLayoutPanel1);
            this.topPanelExtended.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanelExtended.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.topPanelExtended.GradientEnd = System.Drawing.Color.FromArgb(219, 229, 255);
            this.topPanelExtended.GradientStart = System.Drawing.Color.FromArgb(219, 229, 255);
            this.topPanelExtended.IconVisible = false;
            this.topPanelExtended.IsCollapsed = false;
            this.topPanelExtended.Location = new System.Drawing.Point(0, 0);
            this.topPanelExtended.Name = "topPanelExtended";
            this.topPanelExtended.Padding = new System.Windows.Forms.Padding(5);
            this.topPanelExtended.PanelIcon = null;
            this.topPanelExtended.Size = new System.Drawing.Size(577, 160);
            this.topPanelExtended.Style = ELDALIN.LogSharp.Common.UI.BorderStyleEx.FixedSingle;
            this.topPanelExtended.TabIndex = 2;
            this.topPanelExtended.TextAntialias = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tableLayoutPanel1.Controls.Add(this.label5, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDateTime, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDateTime, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtSeverity, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSeverity, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.TxtThreadId, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtReportedBy, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.LblThreadId, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.LblReprotedBy, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.rTxtMessege, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMessege, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(567, 150);
            this.tableLayoutPanel1.TabIndex = 17;
            this.tableLayoutPanel1.Resize += new System.EventHandler(this.tableLayoutPanel1_Resize);
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Image = ELDALIN.LogSharp.UI.Properties.Resources.time_field;
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(252, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 30);
            this.label5.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Image = ELDALIN.LogSharp.UI.Properties.Resources.level3;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(252, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 30);
            this.label4.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Image = ELDALIN.LogSharp.UI.Properties.Resources.thread;
            this.label3.Location = new System.Drawing.Point(3, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 30);
            this.label3.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Image = ELDALIN.LogSharp.UI.Properties.Resources._class;
            this.label2.Location = new System.Drawing.Point(3, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 30);
            this.label2.TabIndex = 18;
            // 
            // lblDateTime
            // 
            this.lblDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDateTime.Location = new System.Drawing.Point(312, 120);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(74, 30);
            this.lblDateTime.TabIndex = 16;
            this.lblDateTime.Text = "Time";
            this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDateTime
            // 
            this.txtDateTime.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDateTime.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDateTime.Location = new System.Drawing.Point(392, 123);
            this.txtDateTime.Name = "txtDateTime";
            this.txtDateTime.Size = new System.Drawing.Size(172, 18);
            this.txtDateTime.TabIndex = 15;
            this.txtDateTime.TextChanged += new System.EventHandler(this.anyEditBoxTextChanged);
            // 
            // txtSeverity
            // 
            this.txtSeverity.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtSeverity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSeverity.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSeverity.Location = new System.Drawing.Point(392, 93);
            this.txtSeverity.Name = "txtSeverity";
            this.txtSeverity.Size = new System.Drawing.Size(172, 18);
            this.txtSeverity.TabIndex = 14;
            this.txtSeverity.TextChanged += new System.EventHandler(this.anyEditBoxTextChanged);
            // 
            // lblSeverity
            // 
            this.lblSeverity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSeverity.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSeverity.Location = new System.Drawing.Point(312, 90);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Size = new System.Drawing.Size(74, 30);
            this.lblSeverity.TabIndex = 13;
            this.lblSeverity.Text = "Level";
            this.lblSeverity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TxtThreadId
            // 
            this.TxtThreadId.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TxtThreadId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtThreadId.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.TxtThreadId.Location = new System.Drawing.Point(110, 123);
            this.TxtThreadId.Name = "TxtThreadId";
            this.TxtThreadId.Size = new System.Drawing.Size(136, 18);
            this.TxtThreadId.TabIndex = 12;
            this.TxtThreadId.TextChanged += new System.EventHandler(this.anyEditBoxTextChanged);
            // 
            // txtReportedBy
            // 
            this.txtReportedBy.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtReportedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReportedBy.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtReportedBy.Location = new System.Drawing.Point(110, 93);
            this.txtReportedBy.Name = "txtReportedBy";
            this.txtReportedBy.Size = new System.Drawing.Size(136, 18);
            this.txtReportedBy.TabIndex = 11;
            this.txtReportedBy.TextChanged += new System.EventHandler(this.anyEditBoxTextChanged);
            // 
            // LblThreadId
            // 
            this.LblThreadId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblThreadId.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblThreadId.Location = new System.Drawing.Point(25, 120);
            this.LblThreadId.Name = "LblThreadId";
            this.LblThreadId.Size = new System.Drawing.Size(79, 30);
            this.LblThreadId.TabIndex = 10;
            this.LblThreadId.Text = "Thread";
            this.LblThreadId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblReprotedBy
            // 
            this.LblReprotedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblReprotedBy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblReprotedBy.Location = new System.Drawing.Point(25, 90);
            this.LblReprotedBy.Name = "LblReprotedBy";
            this.LblReprotedBy.Size = new System.Drawing.Size(79, 30);
            this.LblReprotedBy.TabIndex = 8;
            this.LblReprotedBy.Text = "Logger";
            this.LblReprotedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rTxtMessege
            // 
            this.rTxtMessege.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rTxtMessege.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel1.SetColumnSpan(this.rTxtMessege, 4);
            this.rTxtMessege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rTxtMessege.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.rTxtMessege.Location = new System.Drawing.Point(110, 3);
            this.rTxtMessege.Name = "rTxtMessege";
            this.rTxtMessege.Size = new System.Drawing.Size(454, 84);
            this.rTxtMessege.TabIndex = 4;
            this.rTxtMessege.Text = ELDALIN.LogSharp.UI.Properties.Resources.CompanyDescription;
            this.rTxtMessege.TextChanged += new System.EventHandler(this.anyEditBoxTextChanged);
            // 
            // lblMessege
            // 
            this.lblMessege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessege.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessege.Location = new System.Drawing.Point(25, 0);
            this.lblMessege.Name = "lblMessege";
            this.lblMessege.Size = new System.Drawing.Size(79, 90);
            this.lblMessege.TabIndex = 2;
            this.lblMessege.Text = "Message";
            this.lblMessege.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Image = ELDALIN.LogSharp.UI.Properties.Resources.email;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 90);
            this.label1.TabIndex = 17;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // LineSummaryUserControl
            // 
            this.Controls.Add(this.topPanelExtended);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            this.Name = "LineSummaryUserControl";
            this.Size = new System.Drawing.Size(577, 160);
            this.topPanelExtended.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
