/*
 * Shared constants for the log viewer: a timestamp display format and two enums whose member
 * names, turned into strings with ToString(), become the DataTable column names.
 */
using System;

namespace ELDALIN.LogSharp.UI
{
    public static class Constant
    {
        public readonly static string DateTimeFormat = "yyyy-MM-dd  HH:mm:ss,fff";

        public enum DataTableLogGridColumns
        {
            Index,
            TimeStamp,
            Severity,
            ReportedBy,
            ReportedByFull,
            ThreadID,
            Message
        }

        public enum DataTableSummeryGridColumns
        {
            PageIndex,
            PageTimeStarted,
            PageTimeEnded,
            IsPageExist,
            PrefixPageTimeStarted
        }
    }
}
