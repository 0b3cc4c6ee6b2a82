/*
 * Modal about dialog whose labels are filled by Init or Populate after it is constructed. The OK
 * button, which is also the accept button, closes it with DialogResult.OK.
 */
using System.Windows.Forms;
using ELDALIN.LogSharp.UI.Properties;
using Softicate.Framework.Common.Types;

namespace ELDALIN.LogSharp.Common.UI
{
    /// <summary>
    /// Shows the product, its version, copyright, company and description.
    /// </summary>
    public class AboutBox : Form
    {
        private PictureBox pictureBox;
        private Label lblProduct;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblCompany;
        private TextBox txtDescription;
        private Button btnOk;

        public AboutBox()
        {
            InitializeComponent();
        }

        public void Init(string pProduct, string pVersion, string pCopyright, string pCompany, string pDescription)
        {
            // The window title becomes "About " followed by the product name.
            Text = "About " + pProduct;
            lblProduct.Text = pProduct;
            lblVersion.Text = pVersion;
            lblCopyright.Text = pCopyright;
            lblCompany.Text = pCompany;
            txtDescription.Text = pDescription;
        }

        public void Populate(ProductInfo pProductInfo)
        {
            Init(pProductInfo.Name, "Version " + pProductInfo.Version, Resources.Copyrights,
                 Resources.CompanyName, pProductInfo.Description);
        }

        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ELDALIN.LogSharp.UI.Properties.Resources.LogSharpImage;
            this.pictureBox.Location = new System.Drawing.Point(12, 12);
            this.pictureBox.Size = new System.Drawing.Size(96, 96);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lblProduct.Location = new System.Drawing.Point(120, 12);
            this.lblProduct.Size = new System.Drawing.Size(260, 20);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(120, 36);
            this.lblVersion.Size = new System.Drawing.Size(260, 20);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(120, 60);
            this.lblCopyright.Size = new System.Drawing.Size(260, 20);
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(120, 84);
            this.lblCompany.Size = new System.Drawing.Size(260, 20);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(12, 116);
            this.txtDescription.Multiline = true;
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(368, 80);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(305, 204);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(392, 239);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
