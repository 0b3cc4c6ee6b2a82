/*
 * Names the kinds of filter the UI controls distinguish.
 */
namespace ELDALIN.LogSharp.UI.Controls
{
	public enum FilterType
	{
		Time,
		Severity,
		Message,
		ReportedBy,
		ThreadId
	}
}
