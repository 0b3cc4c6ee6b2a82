/*
 * Shows a standard open-file dialog and keeps the chosen file name in SelectedPath.
 */
using System.Windows.Forms;

namespace ELDALIN.LogSharp.Common.UI.Forms
{
    /// <summary>
    /// Lets the user pick a file.
    /// </summary>
    public class BrowseForm
    {
        public enum BrowseTypeEnum
        {
            File
        }

        public enum BrowseReasonTypeEnum
        {
            LoadFile
        }

        public BrowseTypeEnum BrowseType { get; set; }

        public BrowseReasonTypeEnum BrowseReasonType { get; set; }

        public string SelectedPath { get; private set; }

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // SelectedPath is set whatever the result, so callers should check for OK before
                // using it. The dialog is disposed on return.
                DialogResult result = dialog.ShowDialog();
                SelectedPath = dialog.FileName;
                return result;
            }
        }
    }
}
