using System;
namespace ELDALIN.LogSharp.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStrip tsMainMenu;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHelp;
        private System.Windows.Forms.ToolStripMenuItem goOnlineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private Controls.FrontCoverUserControl frontCoverUserControl;
        private System.Windows.Forms.ToolStripButton tsbFavoritesIcon;
        private System.Windows.Forms.OpenFileDialog ofdSessionBrowser;
        private System.Windows.Forms.ToolStripButton tsbOpenSession;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbTopMost;
        private System.Windows.Forms.ToolStripButton restoreDefaultLayoutToolStripButton;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem4;
        private DevComponents.DotNetBar.DockContainerItem dockContainerLogPageMessages;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem5;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem6;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private Controls.LineSummaryUserControl m_lineSummaryUserControl;
        private Controls.FiltersUserControl m_filtersUserControl;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private Janus.Windows.UI.Dock.UIPanel uiPanelPageSummery;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelPageSummeryContainer;
        private Janus.Windows.UI.Dock.UIPanel uiPanelLogMessegeDetails;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelLogMessegeDetailsContainer;
        private Janus.Windows.UI.Dock.UIPanel uiPanelFilter;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelFilterContainer;
        private Janus.Windows.UI.Dock.UIPanel uiPanelLogMesseges;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelLogMessegesContainer;
        private Controls.LogGridUserControl logGridUserControl1;
        private Controls.PageSummaryUserControl pageSummaryUserControl1;
        private Janus.Windows.UI.Dock.UIPanelGroup uiPanelGroup1;
        private Janus.Windows.UI.Dock.UIPanelGroup uiPanelGroup2;
        private System.Windows.Forms.StatusStrip m_statusStripMainForm;
        private System.Windows.Forms.ToolStripStatusLabel toolStripNumVisibleRowsStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusPages;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusPagesValue;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMesseges;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusAutoScrollMode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusAutoScrollValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

       private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.tsMainMenu = new System.Windows.Forms.ToolStrip();
            this.tsbFavoritesIcon = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenSession = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTopMost = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.goOnlineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultLayoutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.dockContainerItem4 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerLogPageMessages = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.m_lineSummaryUserControl = new ELDALIN.LogSharp.UI.Controls.LineSummaryUserControl();
            this.dockContainerItem5 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem3 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem6 = new DevComponents.DotNetBar.DockContainerItem();
            this.m_filtersUserControl = new ELDALIN.LogSharp.UI.Controls.FiltersUserControl();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.frontCoverUserControl = new ELDALIN.LogSharp.UI.Controls.FrontCoverUserControl();
            this.ofdSessionBrowser = new System.Windows.Forms.OpenFileDialog();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanelFilter = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelFilterContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanelGroup1 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanelLogMesseges = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelLogMessegesContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.logGridUserControl1 = new ELDALIN.LogSharp.UI.Controls.LogGridUserControl();
            this.uiPanelGroup2 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanelPageSummery = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelPageSummeryContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.pageSummaryUserControl1 = new ELDALIN.LogSharp.UI.Controls.PageSummaryUserControl();
            this.uiPanelLogMessegeDetails = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelLogMessegeDetailsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.toolStripNumVisibleRowsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_statusStripMainForm = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusPages = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusPagesValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusMesseges = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusAutoScrollMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusAutoScrollValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsMainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelFilter)).BeginInit();
            this.uiPanelFilter.SuspendLayout();
            this.uiPanelFilterContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroup1)).BeginInit();
            this.uiPanelGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelLogMesseges)).BeginInit();
            this.uiPanelLogMesseges.SuspendLayout();
            this.uiPanelLogMessegesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroup2)).BeginInit();
            this.uiPanelGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelPageSummery)).BeginInit();
            this.uiPanelPageSummery.SuspendLayout();
            this.uiPanelPageSummeryContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelLogMessegeDetails)).BeginInit();
            this.uiPanelLogMessegeDetails.SuspendLayout();
            this.uiPanelLogMessegeDetailsContainer.SuspendLayout();
            this.m_statusStripMainForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            // 
            // tsMainMenu
            // 
            this.tsMainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.tsMainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFavoritesIcon,
            this.tsbOpenSession,
            this.toolStripSeparator3,
            this.tsbTopMost,
            this.toolStripDropDownButtonHelp,
            this.restoreDefaultLayoutToolStripButton});
            resources.ApplyResources(this.tsMainMenu, "tsMainMenu");
            this.tsMainMenu.Name = "tsMainMenu";
            this.tsMainMenu.Stretch = true;
            // 
            // tsbFavoritesIcon
            // 
            this.tsbFavoritesIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFavoritesIcon.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.keditbookmarks;
            resources.ApplyResources(this.tsbFavoritesIcon, "tsbFavoritesIcon");
            this.tsbFavoritesIcon.Name = "tsbFavoritesIcon";
            this.tsbFavoritesIcon.Click += new System.EventHandler(this.toolStripOpenFavoriteApplication_Click);
            // 
            // tsbOpenSession
            // 
            this.tsbOpenSession.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenSession.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.OpenSession;
            resources.ApplyResources(this.tsbOpenSession, "tsbOpenSession");
            this.tsbOpenSession.Name = "tsbOpenSession";
            this.tsbOpenSession.Click += new System.EventHandler(this.tsbOpenSession_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbTopMost
            // 
            this.tsbTopMost.CheckOnClick = true;
            this.tsbTopMost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTopMost.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.topmost;
            resources.ApplyResources(this.tsbTopMost, "tsbTopMost");
            this.tsbTopMost.Name = "tsbTopMost";
            this.tsbTopMost.Click += new System.EventHandler(this.topMostToolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonHelp
            // 
            this.toolStripDropDownButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButtonHelp.AutoToolTip = false;
            this.toolStripDropDownButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goOnlineToolStripMenuItem1,
            this.toolStripSeparator2,
            this.aboutToolStripMenuItem1});
            resources.ApplyResources(this.toolStripDropDownButtonHelp, "toolStripDropDownButtonHelp");
            this.toolStripDropDownButtonHelp.Name = "toolStripDropDownButtonHelp";
            // 
            // goOnlineToolStripMenuItem1
            // 
            this.goOnlineToolStripMenuItem1.Name = "goOnlineToolStripMenuItem1";
            resources.ApplyResources(this.goOnlineToolStripMenuItem1, "goOnlineToolStripMenuItem1");
            this.goOnlineToolStripMenuItem1.Click += new System.EventHandler(this.goOnlineToolStripMenuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            resources.ApplyResources(this.aboutToolStripMenuItem1, "aboutToolStripMenuItem1");
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // restoreDefaultLayoutToolStripButton
            // 
            this.restoreDefaultLayoutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.restoreDefaultLayoutToolStripButton.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.Layout;
            resources.ApplyResources(this.restoreDefaultLayoutToolStripButton, "restoreDefaultLayoutToolStripButton");
            this.restoreDefaultLayoutToolStripButton.Name = "restoreDefaultLayoutToolStripButton";
            this.restoreDefaultLayoutToolStripButton.Click += new System.EventHandler(this.restoreDefaultLayoutToolStripButton_Click);
            // 
            // dockContainerItem4
            // 
            this.dockContainerItem4.Name = "dockContainerItem4";
            resources.ApplyResources(this.dockContainerItem4, "dockContainerItem4");
            // 
            // dockContainerLogPageMessages
            // 
            this.dockContainerLogPageMessages.Name = "dockContainerLogPageMessages";
            resources.ApplyResources(this.dockContainerLogPageMessages, "dockContainerLogPageMessages");
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Name = "dockContainerItem1";
            resources.ApplyResources(this.dockContainerItem1, "dockContainerItem1");
            // 
            // m_lineSummaryUserControl
            // 
            resources.ApplyResources(this.m_lineSummaryUserControl, "m_lineSummaryUserControl");
            this.m_lineSummaryUserControl.Name = "m_lineSummaryUserControl";
            // 
            // dockContainerItem5
            // 
            this.dockContainerItem5.Name = "dockContainerItem5";
            resources.ApplyResources(this.dockContainerItem5, "dockContainerItem5");
            // 
            // dockContainerItem3
            // 
            this.dockContainerItem3.Name = "dockContainerItem3";
            resources.ApplyResources(this.dockContainerItem3, "dockContainerItem3");
            // 
            // dockContainerItem6
            // 
            this.dockContainerItem6.Name = "dockContainerItem6";
            resources.ApplyResources(this.dockContainerItem6, "dockContainerItem6");
            // 
            // m_filtersUserControl
            // 
            this.m_filtersUserControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.m_filtersUserControl, "m_filtersUserControl");
            this.m_filtersUserControl.Name = "m_filtersUserControl";
            // 
            // dockContainerItem2
            // 
            this.dockContainerItem2.Name = "dockContainerItem2";
            resources.ApplyResources(this.dockContainerItem2, "dockContainerItem2");
            // 
            // frontCoverUserControl
            // 
            resources.ApplyResources(this.frontCoverUserControl, "frontCoverUserControl");
            this.frontCoverUserControl.Name = "frontCoverUserControl";
            // 
            // ofdSessionBrowser
            // 
            this.ofdSessionBrowser.DefaultExt = "log#";
            this.ofdSessionBrowser.FileName = "SessionInfo.log#";
            resources.ApplyResources(this.ofdSessionBrowser, "ofdSessionBrowser");
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelFilter.Id = new System.Guid("d3c17a8c-cb0e-4f54-a58a-fce76a2b90e8");
            this.uiPanelManager1.Panels.Add(this.uiPanelFilter);
            this.uiPanelGroup1.Id = new System.Guid("d6bfb756-ea10-4b3f-b7dd-fddce9ac68e4");
            this.uiPanelLogMesseges.Id = new System.Guid("83b4a8f7-9d6a-4c3e-bdc0-a5f9cdd792fa");
            this.uiPanelGroup1.Panels.Add(this.uiPanelLogMesseges);
            this.uiPanelGroup2.Id = new System.Guid("34d231e6-40f0-4e45-8268-c96c7f887abc");
            this.uiPanelPageSummery.Id = new System.Guid("b7d85c3b-55b3-47b4-8001-7e7ae8358e6a");
            this.uiPanelGroup2.Panels.Add(this.uiPanelPageSummery);
            this.uiPanelLogMessegeDetails.Id = new System.Guid("fb7319ae-d270-4473-962a-cfa052a06b0c");
            this.uiPanelGroup2.Panels.Add(this.uiPanelLogMessegeDetails);
            this.uiPanelGroup1.Panels.Add(this.uiPanelGroup2);
            this.uiPanelManager1.Panels.Add(this.uiPanelGroup1);
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("d3c17a8c-cb0e-4f54-a58a-fce76a2b90e8"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(238, 504), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("d6bfb756-ea10-4b3f-b7dd-fddce9ac68e4"), Janus.Windows.UI.Dock.PanelGroupStyle.Default, Janus.Windows.UI.Dock.PanelDockStyle.Fill, false, new System.Drawing.Size(766, 504), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("83b4a8f7-9d6a-4c3e-bdc0-a5f9cdd792fa"), new System.Guid("d6bfb756-ea10-4b3f-b7dd-fddce9ac68e4"), 219, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("34d231e6-40f0-4e45-8268-c96c7f887abc"), new System.Guid("d6bfb756-ea10-4b3f-b7dd-fddce9ac68e4"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, false, 102, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("b7d85c3b-55b3-47b4-8001-7e7ae8358e6a"), new System.Guid("34d231e6-40f0-4e45-8268-c96c7f887abc"), -1, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("fb7319ae-d270-4473-962a-cfa052a06b0c"), new System.Guid("34d231e6-40f0-4e45-8268-c96c7f887abc"), -1, true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("d3c17a8c-cb0e-4f54-a58a-fce76a2b90e8"), new System.Drawing.Point(633, 358), new System.Drawing.Size(200, 200), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("fb7319ae-d270-4473-962a-cfa052a06b0c"), new System.Drawing.Point(315, 367), new System.Drawing.Size(200, 200), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("b7d85c3b-55b3-47b4-8001-7e7ae8358e6a"), new System.Drawing.Point(425, 454), new System.Drawing.Size(200, 200), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("83b4a8f7-9d6a-4c3e-bdc0-a5f9cdd792fa"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPanelFilter
            // 
            this.uiPanelFilter.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelFilter.FloatingLocation = new System.Drawing.Point(633, 358);
            this.uiPanelFilter.InnerContainer = this.uiPanelFilterContainer;
            resources.ApplyResources(this.uiPanelFilter, "uiPanelFilter");
            this.uiPanelFilter.Name = "uiPanelFilter";
            // 
            // uiPanelFilterContainer
            // 
            this.uiPanelFilterContainer.Controls.Add(this.m_filtersUserControl);
            resources.ApplyResources(this.uiPanelFilterContainer, "uiPanelFilterContainer");
            this.uiPanelFilterContainer.Name = "uiPanelFilterContainer";
            // 
            // uiPanelGroup1
            // 
            resources.ApplyResources(this.uiPanelGroup1, "uiPanelGroup1");
            this.uiPanelGroup1.Name = "uiPanelGroup1";
            // 
            // uiPanelLogMesseges
            // 
            this.uiPanelLogMesseges.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelLogMesseges.InnerContainer = this.uiPanelLogMessegesContainer;
            resources.ApplyResources(this.uiPanelLogMesseges, "uiPanelLogMesseges");
            this.uiPanelLogMesseges.Name = "uiPanelLogMesseges";
            // 
            // uiPanelLogMessegesContainer
            // 
            this.uiPanelLogMessegesContainer.Controls.Add(this.logGridUserControl1);
            resources.ApplyResources(this.uiPanelLogMessegesContainer, "uiPanelLogMessegesContainer");
            this.uiPanelLogMessegesContainer.Name = "uiPanelLogMessegesContainer";
            // 
            // logGridUserControl1
            // 
            resources.ApplyResources(this.logGridUserControl1, "logGridUserControl1");
            this.logGridUserControl1.Name = "logGridUserControl1";
            this.logGridUserControl1.SuspendAutoScrollMode = false;
            // 
            // uiPanelGroup2
            // 
            this.uiPanelGroup2.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles;
            resources.ApplyResources(this.uiPanelGroup2, "uiPanelGroup2");
            this.uiPanelGroup2.Name = "uiPanelGroup2";
            this.uiPanelGroup2.SelectedPanel = this.uiPanelPageSummery;
            // 
            // uiPanelPageSummery
            // 
            this.uiPanelPageSummery.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelPageSummery.FloatingLocation = new System.Drawing.Point(425, 454);
            this.uiPanelPageSummery.InnerContainer = this.uiPanelPageSummeryContainer;
            resources.ApplyResources(this.uiPanelPageSummery, "uiPanelPageSummery");
            this.uiPanelPageSummery.Name = "uiPanelPageSummery";
            // 
            // uiPanelPageSummeryContainer
            // 
            this.uiPanelPageSummeryContainer.Controls.Add(this.pageSummaryUserControl1);
            resources.ApplyResources(this.uiPanelPageSummeryContainer, "uiPanelPageSummeryContainer");
            this.uiPanelPageSummeryContainer.Name = "uiPanelPageSummeryContainer";
            // 
            // pageSummaryUserControl1
            // 
            resources.ApplyResources(this.pageSummaryUserControl1, "pageSummaryUserControl1");
            this.pageSummaryUserControl1.Name = "pageSummaryUserControl1";
            this.pageSummaryUserControl1.PagesSummeryDt = null;
            // 
            // uiPanelLogMessegeDetails
            // 
            this.uiPanelLogMessegeDetails.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelLogMessegeDetails.FloatingLocation = new System.Drawing.Point(315, 367);
            this.uiPanelLogMessegeDetails.InnerContainer = this.uiPanelLogMessegeDetailsContainer;
            resources.ApplyResources(this.uiPanelLogMessegeDetails, "uiPanelLogMessegeDetails");
            this.uiPanelLogMessegeDetails.Name = "uiPanelLogMessegeDetails";
            // 
            // uiPanelLogMessegeDetailsContainer
            // 
            this.uiPanelLogMessegeDetailsContainer.Controls.Add(this.m_lineSummaryUserControl);
            resources.ApplyResources(this.uiPanelLogMessegeDetailsContainer, "uiPanelLogMessegeDetailsContainer");
            this.uiPanelLogMessegeDetailsContainer.Name = "uiPanelLogMessegeDetailsContainer";
            // 
            // toolStripNumVisibleRowsStatusLabel
            // 
            this.toolStripNumVisibleRowsStatusLabel.Name = "toolStripNumVisibleRowsStatusLabel";
            resources.ApplyResources(this.toolStripNumVisibleRowsStatusLabel, "toolStripNumVisibleRowsStatusLabel");
            // 
            // m_statusStripMainForm
            // 
            this.m_statusStripMainForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusPages,
            this.toolStripStatusPagesValue,
            this.toolStripStatusMesseges,
            this.toolStripNumVisibleRowsStatusLabel,
            this.toolStripStatusAutoScrollMode,
            this.toolStripStatusAutoScrollValue});
            resources.ApplyResources(this.m_statusStripMainForm, "m_statusStripMainForm");
            this.m_statusStripMainForm.Name = "m_statusStripMainForm";
            this.m_statusStripMainForm.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripStatusPages
            // 
            this.toolStripStatusPages.Name = "toolStripStatusPages";
            resources.ApplyResources(this.toolStripStatusPages, "toolStripStatusPages");
            // 
            // toolStripStatusPagesValue
            // 
            this.toolStripStatusPagesValue.Name = "toolStripStatusPagesValue";
            resources.ApplyResources(this.toolStripStatusPagesValue, "toolStripStatusPagesValue");
            // 
            // toolStripStatusMesseges
            // 
            this.toolStripStatusMesseges.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.toolStripStatusMesseges.Name = "toolStripStatusMesseges";
            resources.ApplyResources(this.toolStripStatusMesseges, "toolStripStatusMesseges");
            // 
            // toolStripStatusAutoScrollMode
            // 
            this.toolStripStatusAutoScrollMode.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.toolStripStatusAutoScrollMode.Name = "toolStripStatusAutoScrollMode";
            resources.ApplyResources(this.toolStripStatusAutoScrollMode, "toolStripStatusAutoScrollMode");
            // 
            // toolStripStatusAutoScrollValue
            // 
            this.toolStripStatusAutoScrollValue.Name = "toolStripStatusAutoScrollValue";
            resources.ApplyResources(this.toolStripStatusAutoScrollValue, "toolStripStatusAutoScrollValue");
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.frontCoverUserControl);
            this.Controls.Add(this.uiPanelGroup1);
            this.Controls.Add(this.uiPanelFilter);
            this.Controls.Add(this.tsMainMenu);
            this.Controls.Add(this.m_statusStripMainForm);
            this.DoubleBuffered = true;
            this.Icon = ELDALIN.LogSharp.UI.Properties.Resources.LogSharpIcon;
            this.Name = "MainForm";
            this.Opacity = 0D;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.tsMainMenu.ResumeLayout(false);
            this.tsMainMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelFilter)).EndInit();
            this.uiPanelFilter.ResumeLayout(false);
            this.uiPanelFilterContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroup1)).EndInit();
            this.uiPanelGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelLogMesseges)).EndInit();
            this.uiPanelLogMesseges.ResumeLayout(false);
            this.uiPanelLogMessegesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroup2)).EndInit();
            this.uiPanelGroup2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelPageSummery)).EndInit();
            this.uiPanelPageSummery.ResumeLayout(false);
            this.uiPanelPageSummeryContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelLogMessegeDetails)).EndInit();
            this.uiPanelLogMessegeDetails.ResumeLayout(false);
            this.uiPanelLogMessegeDetailsContainer.ResumeLayout(false);
            this.m_statusStripMainForm.ResumeLayout(false);
            this.m_statusStripMainForm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


    }
}
