/*
 * Holds one page's index, its start and end dates, and its per-level counters, as
 * SessionInfoParser fills them from the session info file.
 */
using System;
using System.Collections.Generic;

namespace ELDALIN.LogSharp.Services
{
	public class PageInfo : IPageInfo
	{
		public PageInfo()
		{
			this.SeverityCounters = new Dictionary<string, int>();
			this.DateStarted = DateTime.MinValue;
			this.DateEnded = DateTime.MinValue;
		}

		public int Index { get; set; }

		public DateTime DateStarted { get; set; }

		public DateTime DateEnded { get; set; }

		public Dictionary<string, int> SeverityCounters { get; private set; }

		public override string ToString()
		{
			return string.Format("Index: {0}, DateStarted: {1}, DateEnded: {2}", Index, DateStarted, DateEnded);
		}

		public bool IsClosed
		{
			get
			{
				// DateTime.MinValue means no end date has been read yet, so the page still counts
				// as open.
				return DateEnded != DateTime.MinValue;
			}
		}
	}
}
