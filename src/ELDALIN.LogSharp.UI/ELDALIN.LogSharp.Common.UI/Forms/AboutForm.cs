namespace ELDALIN.LogSharp.Common.UI.Forms
{
    /// <summary>
    /// The about dialog, under the name that MainUIController uses.
    /// </summary>
    public class AboutForm : AboutBox
    {
    }
}
