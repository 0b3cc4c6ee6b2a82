/*
 * Draws tool strips in the system style, but without any border.
 */
using System.Windows.Forms;

namespace ELDALIN.LogSharp.UI
{
	public class NoBottomBorderToolStripRenderer : ToolStripSystemRenderer
	{
		/// <summary>
		/// The empty body skips the base call, so no border is painted.
		/// </summary>
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
		}
	}
}
