/*
 * Describes a filter tree, where each filter holds a condition string, child filters and an
 * AddType of None, And or Or.
 */
using System.Collections.Generic;

namespace ELDALIN.LogSharp.UI.Filters
{

    public enum FilterAddType
    {
        None,
        And,
        Or
    }

    public interface IFilter
    {
        /// <summary>
        /// Get-only, so callers change the returned list rather than replace it.
        /// </summary>
        List<IFilter> Filters
        {
            get;
        }

        string Condition { get;set; }

        FilterAddType AddType { get; set; }
    }
}
