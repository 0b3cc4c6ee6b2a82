namespace ELDALIN.LogSharp.UI.Controls
{
    partial class FiltersUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiltersUserControl));
            this.dateFilterPanel = new System.Windows.Forms.Panel();
            this.toTimeUserControl = new ELDALIN.LogSharp.Common.UI.Controls.TimeUserControl();
            this.fromTimeUserControl = new ELDALIN.LogSharp.Common.UI.Controls.TimeUserControl();
            this.toDateTimeLabel = new System.Windows.Forms.Label();
            this.dateFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.fromDateTimeLabel = new System.Windows.Forms.Label();
            this.threadIdPanel = new System.Windows.Forms.Panel();
            this.threadIdTextBox = new System.Windows.Forms.TextBox();
            this.threadIdCheckBox = new System.Windows.Forms.CheckBox();
            this.reportedByPanel = new System.Windows.Forms.Panel();
            this.reportedByTextBox = new System.Windows.Forms.TextBox();
            this.reportedByCheckBox = new System.Windows.Forms.CheckBox();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.messageCheckBox = new System.Windows.Forms.CheckBox();
            this.levelPanel = new System.Windows.Forms.Panel();
            this.severityTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.severityFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.fatalSeverityCheckBox = new System.Windows.Forms.CheckBox();
            this.errorSeverityCheckBox = new System.Windows.Forms.CheckBox();
            this.warningSeverityCheckBox = new System.Windows.Forms.CheckBox();
            this.infoSeverityCheckBox = new System.Windows.Forms.CheckBox();
            this.debugSeverityCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dateFilterPanel.SuspendLayout();
            this.threadIdPanel.SuspendLayout();
            this.reportedByPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.levelPanel.SuspendLayout();
            this.severityFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateFilterPanel
            // 
            this.dateFilterPanel.Controls.Add(this.toTimeUserControl);
            this.dateFilterPanel.Controls.Add(this.fromTimeUserControl);
            this.dateFilterPanel.Controls.Add(this.toDateTimeLabel);
            this.dateFilterPanel.Controls.Add(this.dateFilterCheckBox);
            this.dateFilterPanel.Controls.Add(this.fromDateTimeLabel);
            this.dateFilterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.dateFilterPanel.Location = new System.Drawing.Point(0, 446);
            this.dateFilterPanel.Name = "dateFilterPanel";
            this.dateFilterPanel.Size = new System.Drawing.Size(218, 97);
            this.dateFilterPanel.TabIndex = 0;
            // 
            // toTimeUserControl
            // 
            this.toTimeUserControl.EditType = ELDALIN.LogSharp.Common.UI.Controls.TimeControlEditEnum.DateTime;
            this.toTimeUserControl.Font = new System.Drawing.Font("Lucida Sans Unicode", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toTimeUserControl.Location = new System.Drawing.Point(61, 65);
            this.toTimeUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.toTimeUserControl.MaximumSize = new System.Drawing.Size(259, 22);
            this.toTimeUserControl.MinimumSize = new System.Drawing.Size(58, 22);
            this.toTimeUserControl.Name = "toTimeUserControl";
            this.toTimeUserControl.SelectedDate = new System.DateTime(2009, 10, 24, 14, 15, 5, 0);
            this.toTimeUserControl.Size = new System.Drawing.Size(159, 22);
            this.toTimeUserControl.TabIndex = 4;
            this.toTimeUserControl.SelectedTimeChanged += new System.EventHandler(this.toTimeUserControl_SelectedTimeChanged);
            // 
            // fromTimeUserControl
            // 
            this.fromTimeUserControl.EditType = ELDALIN.LogSharp.Common.UI.Controls.TimeControlEditEnum.DateTime;
            this.fromTimeUserControl.Font = new System.Drawing.Font("Lucida Sans Unicode", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromTimeUserControl.Location = new System.Drawing.Point(61, 35);
            this.fromTimeUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.fromTimeUserControl.MaximumSize = new System.Drawing.Size(259, 22);
            this.fromTimeUserControl.MinimumSize = new System.Drawing.Size(58, 22);
            this.fromTimeUserControl.Name = "fromTimeUserControl";
            this.fromTimeUserControl.SelectedDate = new System.DateTime(2009, 10, 24, 14, 15, 5, 0);
            this.fromTimeUserControl.Size = new System.Drawing.Size(159, 22);
            this.fromTimeUserControl.TabIndex = 3;
            this.fromTimeUserControl.SelectedTimeChanged += new System.EventHandler(this.fromTimeUserControl_SelectedTimeChanged);
            // 
            // toDateTimeLabel
            // 
            this.toDateTimeLabel.Location = new System.Drawing.Point(3, 65);
            this.toDateTimeLabel.Name = "toDateTimeLabel";
            this.toDateTimeLabel.Size = new System.Drawing.Size(51, 22);
            this.toDateTimeLabel.TabIndex = 2;
            this.toDateTimeLabel.Text = "To:";
            this.toDateTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateFilterCheckBox
            // 
            this.dateFilterCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.time_field;
            this.dateFilterCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dateFilterCheckBox.Location = new System.Drawing.Point(3, 3);
            this.dateFilterCheckBox.Name = "dateFilterCheckBox";
            this.dateFilterCheckBox.Size = new System.Drawing.Size(117, 26);
            this.dateFilterCheckBox.TabIndex = 1;
            this.dateFilterCheckBox.Text = "Time";
            this.dateFilterCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.dateFilterCheckBox, "Time Filter");
            this.dateFilterCheckBox.UseVisualStyleBackColor = true;
            this.dateFilterCheckBox.CheckedChanged += new System.EventHandler(this.dateFilterCheckBox_CheckedChanged);
            // 
            // fromDateTimeLabel
            // 
            this.fromDateTimeLabel.Location = new System.Drawing.Point(3, 35);
            this.fromDateTimeLabel.Name = "fromDateTimeLabel";
            this.fromDateTimeLabel.Size = new System.Drawing.Size(51, 22);
            this.fromDateTimeLabel.TabIndex = 0;
            this.fromDateTimeLabel.Text = "From:";
            this.fromDateTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // threadIdPanel
            // 
            this.threadIdPanel.Controls.Add(this.threadIdTextBox);
            this.threadIdPanel.Controls.Add(this.threadIdCheckBox);
            this.threadIdPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.threadIdPanel.Location = new System.Drawing.Point(0, 366);
            this.threadIdPanel.Name = "threadIdPanel";
            this.threadIdPanel.Size = new System.Drawing.Size(218, 80);
            this.threadIdPanel.TabIndex = 3;
            // 
            // threadIdTextBox
            // 
            this.threadIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.threadIdTextBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.threadIdTextBox.Location = new System.Drawing.Point(22, 30);
            this.threadIdTextBox.Multiline = true;
            this.threadIdTextBox.Name = "threadIdTextBox";
            this.threadIdTextBox.Size = new System.Drawing.Size(190, 43);
            this.threadIdTextBox.TabIndex = 2;
            this.threadIdTextBox.TextChanged += new System.EventHandler(this.threadIdTextBox_TextChanged);
            // 
            // threadIdCheckBox
            // 
            this.threadIdCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.thread;
            this.threadIdCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.threadIdCheckBox.Location = new System.Drawing.Point(3, 3);
            this.threadIdCheckBox.Name = "threadIdCheckBox";
            this.threadIdCheckBox.Size = new System.Drawing.Size(117, 25);
            this.threadIdCheckBox.TabIndex = 1;
            this.threadIdCheckBox.Text = "Thread ID ";
            this.threadIdCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.threadIdCheckBox, "Thread Filter");
            this.threadIdCheckBox.UseVisualStyleBackColor = true;
            this.threadIdCheckBox.CheckedChanged += new System.EventHandler(this.threadIdCheckBox_CheckedChanged);
            // 
            // reportedByPanel
            // 
            this.reportedByPanel.Controls.Add(this.reportedByTextBox);
            this.reportedByPanel.Controls.Add(this.reportedByCheckBox);
            this.reportedByPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.reportedByPanel.Location = new System.Drawing.Point(0, 286);
            this.reportedByPanel.Name = "reportedByPanel";
            this.reportedByPanel.Size = new System.Drawing.Size(218, 80);
            this.reportedByPanel.TabIndex = 4;
            // 
            // reportedByTextBox
            // 
            this.reportedByTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.reportedByTextBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportedByTextBox.Location = new System.Drawing.Point(22, 30);
            this.reportedByTextBox.Multiline = true;
            this.reportedByTextBox.Name = "reportedByTextBox";
            this.reportedByTextBox.Size = new System.Drawing.Size(190, 43);
            this.reportedByTextBox.TabIndex = 2;
            this.reportedByTextBox.TextChanged += new System.EventHandler(this.reportedByTextBox_TextChanged);
            // 
            // reportedByCheckBox
            // 
            this.reportedByCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources._class;
            this.reportedByCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reportedByCheckBox.Location = new System.Drawing.Point(3, 3);
            this.reportedByCheckBox.Name = "reportedByCheckBox";
            this.reportedByCheckBox.Size = new System.Drawing.Size(149, 25);
            this.reportedByCheckBox.TabIndex = 1;
            this.reportedByCheckBox.Text = "Logger";
            this.reportedByCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.reportedByCheckBox, "Logger Filter");
            this.reportedByCheckBox.UseVisualStyleBackColor = true;
            this.reportedByCheckBox.CheckedChanged += new System.EventHandler(this.reportedByCheckBox_CheckedChanged);
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.messageTextBox);
            this.messagePanel.Controls.Add(this.messageCheckBox);
            this.messagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.messagePanel.Location = new System.Drawing.Point(0, 154);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(218, 132);
            this.messagePanel.TabIndex = 2;
            // 
            // messageTextBox
            // 
            this.messageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.messageTextBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messageTextBox.Location = new System.Drawing.Point(22, 30);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.Size = new System.Drawing.Size(190, 96);
            this.messageTextBox.TabIndex = 2;
            this.messageTextBox.TextChanged += new System.EventHandler(this.messageTextBox_TextChanged);
            // 
            // messageCheckBox
            // 
            this.messageCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.email;
            this.messageCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.messageCheckBox.Location = new System.Drawing.Point(3, 3);
            this.messageCheckBox.Name = "messageCheckBox";
            this.messageCheckBox.Size = new System.Drawing.Size(117, 25);
            this.messageCheckBox.TabIndex = 1;
            this.messageCheckBox.Text = "Message";
            this.messageCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.messageCheckBox, "Message Filter");
            this.messageCheckBox.UseVisualStyleBackColor = true;
            this.messageCheckBox.CheckedChanged += new System.EventHandler(this.messageCheckBox_CheckedChanged);
            // 
            // levelPanel
            // 
            this.levelPanel.Controls.Add(this.severityTypeCheckBox);
            this.levelPanel.Controls.Add(this.severityFlowLayoutPanel);
            this.levelPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.levelPanel.Location = new System.Drawing.Point(0, 0);
            this.levelPanel.Name = "levelPanel";
            this.levelPanel.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.levelPanel.Size = new System.Drawing.Size(218, 154);
            this.levelPanel.TabIndex = 1;
            // 
            // severityTypeCheckBox
            // 
            this.severityTypeCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.level3;
            this.severityTypeCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.severityTypeCheckBox.Location = new System.Drawing.Point(3, 0);
            this.severityTypeCheckBox.Name = "severityTypeCheckBox";
            this.severityTypeCheckBox.Size = new System.Drawing.Size(117, 25);
            this.severityTypeCheckBox.TabIndex = 1;
            this.severityTypeCheckBox.Text = "Level";
            this.severityTypeCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.severityTypeCheckBox, "Severity Level");
            this.severityTypeCheckBox.UseVisualStyleBackColor = true;
            this.severityTypeCheckBox.CheckedChanged += new System.EventHandler(this.levelTypeCheckBox_CheckedChanged);
            // 
            // severityFlowLayoutPanel
            // 
            this.severityFlowLayoutPanel.Controls.Add(this.fatalSeverityCheckBox);
            this.severityFlowLayoutPanel.Controls.Add(this.errorSeverityCheckBox);
            this.severityFlowLayoutPanel.Controls.Add(this.warningSeverityCheckBox);
            this.severityFlowLayoutPanel.Controls.Add(this.infoSeverityCheckBox);
            this.severityFlowLayoutPanel.Controls.Add(this.debugSeverityCheckBox);
            this.severityFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.severityFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.severityFlowLayoutPanel.Location = new System.Drawing.Point(0, 20);
            this.severityFlowLayoutPanel.Name = "severityFlowLayoutPanel";
            this.severityFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.severityFlowLayoutPanel.Size = new System.Drawing.Size(218, 134);
            this.severityFlowLayoutPanel.TabIndex = 3;
            this.severityFlowLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.severityFlowLayoutPanel_Paint);
            // 
            // fatalSeverityCheckBox
            // 
            this.fatalSeverityCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("fatalSeverityCheckBox.Image")));
            this.fatalSeverityCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fatalSeverityCheckBox.Location = new System.Drawing.Point(20, 0);
            this.fatalSeverityCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.fatalSeverityCheckBox.Name = "fatalSeverityCheckBox";
            this.fatalSeverityCheckBox.Size = new System.Drawing.Size(100, 26);
            this.fatalSeverityCheckBox.TabIndex = 2;
            this.fatalSeverityCheckBox.Tag = "Fatal";
            this.fatalSeverityCheckBox.Text = "Fatal";
            this.fatalSeverityCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.fatalSeverityCheckBox.UseVisualStyleBackColor = true;
            this.fatalSeverityCheckBox.CheckedChanged += new System.EventHandler(this.severityCheckBox_CheckedChanged);
            // 
            // errorSeverityCheckBox
            // 
            this.errorSeverityCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.error16b;
            this.errorSeverityCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorSeverityCheckBox.Location = new System.Drawing.Point(20, 26);
            this.errorSeverityCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.errorSeverityCheckBox.Name = "errorSeverityCheckBox";
            this.errorSeverityCheckBox.Size = new System.Drawing.Size(100, 26);
            this.errorSeverityCheckBox.TabIndex = 3;
            this.errorSeverityCheckBox.Tag = "Error";
            this.errorSeverityCheckBox.Text = "Error";
            this.errorSeverityCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.errorSeverityCheckBox.UseVisualStyleBackColor = true;
            this.errorSeverityCheckBox.CheckedChanged += new System.EventHandler(this.severityCheckBox_CheckedChanged);
            // 
            // warningSeverityCheckBox
            // 
            this.warningSeverityCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.warning_16;
            this.warningSeverityCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warningSeverityCheckBox.Location = new System.Drawing.Point(20, 52);
            this.warningSeverityCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.warningSeverityCheckBox.Name = "warningSeverityCheckBox";
            this.warningSeverityCheckBox.Size = new System.Drawing.Size(100, 25);
            this.warningSeverityCheckBox.TabIndex = 4;
            this.warningSeverityCheckBox.Tag = "Warning";
            this.warningSeverityCheckBox.Text = "Warning";
            this.warningSeverityCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.warningSeverityCheckBox.UseVisualStyleBackColor = true;
            this.warningSeverityCheckBox.CheckedChanged += new System.EventHandler(this.severityCheckBox_CheckedChanged);
            // 
            // infoSeverityCheckBox
            // 
            this.infoSeverityCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.info2;
            this.infoSeverityCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.infoSeverityCheckBox.Location = new System.Drawing.Point(20, 77);
            this.infoSeverityCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.infoSeverityCheckBox.Name = "infoSeverityCheckBox";
            this.infoSeverityCheckBox.Size = new System.Drawing.Size(100, 25);
            this.infoSeverityCheckBox.TabIndex = 5;
            this.infoSeverityCheckBox.Tag = "Info";
            this.infoSeverityCheckBox.Text = "Info";
            this.infoSeverityCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.infoSeverityCheckBox.UseVisualStyleBackColor = true;
            this.infoSeverityCheckBox.CheckedChanged += new System.EventHandler(this.severityCheckBox_CheckedChanged);
            // 
            // debugSeverityCheckBox
            // 
            this.debugSeverityCheckBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.debug;
            this.debugSeverityCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.debugSeverityCheckBox.Location = new System.Drawing.Point(20, 102);
            this.debugSeverityCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.debugSeverityCheckBox.Name = "debugSeverityCheckBox";
            this.debugSeverityCheckBox.Size = new System.Drawing.Size(100, 25);
            this.debugSeverityCheckBox.TabIndex = 6;
            this.debugSeverityCheckBox.Tag = "Debug";
            this.debugSeverityCheckBox.Text = "Debug";
            this.debugSeverityCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.debugSeverityCheckBox.UseVisualStyleBackColor = true;
            this.debugSeverityCheckBox.CheckedChanged += new System.EventHandler(this.severityCheckBox_CheckedChanged);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipTitle = "Filter Messages";
            // 
            // FiltersUserControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(219, 229, 255);
            this.Controls.Add(this.dateFilterPanel);
            this.Controls.Add(this.threadIdPanel);
            this.Controls.Add(this.reportedByPanel);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.levelPanel);
            this.Name = "FiltersUserControl";
            this.Size = new System.Drawing.Size(218, 629);
            this.dateFilterPanel.ResumeLayout(false);
            this.threadIdPanel.ResumeLayout(false);
            this.threadIdPanel.PerformLayout();
            this.reportedByPanel.ResumeLayout(false);
            this.reportedByPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.messagePanel.PerformLayout();
            this.levelPanel.ResumeLayout(false);
            this.severityFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel dateFilterPanel;
        private System.Windows.Forms.Label fromDateTimeLabel;
        private System.Windows.Forms.CheckBox dateFilterCheckBox;
        private System.Windows.Forms.Label toDateTimeLabel;
        private ELDALIN.LogSharp.Common.UI.Controls.TimeUserControl toTimeUserControl;
        private ELDALIN.LogSharp.Common.UI.Controls.TimeUserControl fromTimeUserControl;
        private System.Windows.Forms.Panel levelPanel;
        private System.Windows.Forms.CheckBox severityTypeCheckBox;
        private System.Windows.Forms.CheckBox fatalSeverityCheckBox;
        private System.Windows.Forms.Panel messagePanel;
        private System.Windows.Forms.CheckBox messageCheckBox;
        private System.Windows.Forms.TextBox messageTextBox;
        private System.Windows.Forms.Panel threadIdPanel;
        private System.Windows.Forms.TextBox threadIdTextBox;
        private System.Windows.Forms.CheckBox threadIdCheckBox;
        private System.Windows.Forms.Panel reportedByPanel;
        private System.Windows.Forms.TextBox reportedByTextBox;
        private System.Windows.Forms.CheckBox reportedByCheckBox;
        private System.Windows.Forms.FlowLayoutPanel severityFlowLayoutPanel;
        private System.Windows.Forms.CheckBox errorSeverityCheckBox;
        private System.Windows.Forms.CheckBox warningSeverityCheckBox;
        private System.Windows.Forms.CheckBox infoSeverityCheckBox;
        private System.Windows.Forms.CheckBox debugSeverityCheckBox;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
