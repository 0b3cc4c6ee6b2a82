/*
 * Shows a start screen with the product image, the product name and version in large bold type,
 * and instructions for opening a session.
 */
using System.Windows.Forms;
using ELDALIN.LogSharp.Facade;

namespace ELDALIN.LogSharp.UI.Controls
{
    /// <summary>
    /// What the main window shows until a session is open.
    /// </summary>
    public class FrontCoverUserControl : UserControl
    {
        private PictureBox pictureBox;
        private Label lblProductName;
        private Label lblHowToOpen;

        public FrontCoverUserControl()
        {
            InitializeComponent();
            // Set after InitializeComponent, because the label is created there.
            lblProductName.Text = AppFacade.Host.AppService.ProductNameVersion;
        }

        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblHowToOpen = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Image = global::ELDALIN.LogSharp.UI.Properties.Resources.LogSharpImage;
            this.pictureBox.Location = new System.Drawing.Point(40, 40);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(64, 64);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(120, 50);
            this.lblProductName.Name = "lblProductName";
            // 
            // lblHowToOpen
            // 
            this.lblHowToOpen.AutoSize = true;
            this.lblHowToOpen.Location = new System.Drawing.Point(40, 130);
            this.lblHowToOpen.Name = "lblHowToOpen";
            this.lblHowToOpen.Text = "To open a session, click Open Session on the toolbar and pick its SessionInfo.log# or a page (N.log#),\r\n" +
                "drop a session folder or a log# file on this window, or pick a session from the Favorite Sources.";
            // 
            // FrontCoverUserControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(219, 229, 255);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblHowToOpen);
            this.Name = "FrontCoverUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
