using System;
using System.Collections.Generic;

using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Describes the format of the messages in a session, i.e. the levels
	/// that were registered
	/// </summary>
	public class LogMessageFormat : ILogMessageFormat
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="pLevels">The levels that were registered at run time</param>
		public LogMessageFormat(IList<string> pLevels)
		{
			if (pLevels == null)
				throw new ArgumentNullException("pLevels");
			// The list is kept by reference and never copied, so later changes by the caller show
			// through Levels; it can never be null.
			mLevels = pLevels;
		}

		public IList<string> Levels
		{
			get
			{
				return mLevels;
			}
		}
		#region private fields
		private IList<string> mLevels;
		#endregion private fields
	}
}
