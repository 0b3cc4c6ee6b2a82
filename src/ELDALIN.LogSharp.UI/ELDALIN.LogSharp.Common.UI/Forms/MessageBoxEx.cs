/*
 * Shows an OK-only message box, titled with the product name when pShowCaption is true and
 * untitled otherwise.
 */
using System.Windows.Forms;
using ELDALIN.LogSharp.Facade;

namespace ELDALIN.LogSharp.Common.UI.Forms
{
    public enum MessageBoxExlevel
    {
        Infomation
    }

    /// <summary>
    /// A message box with the icon of its level.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(MessageBoxExlevel pLevel, string pMessage, bool pShowCaption)
        {
            string caption = pShowCaption ? AppFacade.Host.AppService.ProductName : string.Empty;
            // The icon is Information for any level passed.
            return MessageBox.Show(pMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
