/*
 * Border styles for the extended panels: flat or a single fixed line.
 */
namespace ELDALIN.LogSharp.Common.UI
{
    public enum BorderStyleEx
    {
        Flat,
        FixedSingle
    }
}
