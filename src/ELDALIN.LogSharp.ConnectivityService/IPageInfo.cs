/*
 * Read-only view of one log page's index, time span, per-severity message counts and closed state.
 */
using System;
using System.Collections.Generic;

namespace ELDALIN.LogSharp.Services
{
    public interface IPageInfo
    {
        int Index { get; }

        DateTime DateStarted { get; }

        DateTime DateEnded { get; }

        Dictionary<string, int> SeverityCounters { get; }

        bool IsClosed { get; }
    }
}
