using System.Collections.Generic;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Uniquely identifies a snapshot of an online session at a given point in time
	/// </summary>
	public class LogSessionSnapshot : ILogSessionSnapshot
	{
		/// <summary>
		/// Initializes a new instance of this class
		/// </summary>
		/// <param name="pParentSession">The live session to which this snapshot belongs to</param>
		/// <param name="pPageList">The pages associated with this session</param>
		public LogSessionSnapshot(ILogSession pParentSession, IList<ILogPage > pPageList)
		{
			// Neither argument is checked or copied, so PageList exposes the caller's list and may
			// be null if null was passed.
			mParentSession = pParentSession;
			mPageList = pPageList;
		}

		public IList<ILogPage > PageList
		{
			get
			{
				return mPageList;
			}
		}

		public ILogSession Session
		{
			get
			{
				return mParentSession;
			}
		}
		#region private fields
		private readonly IList<ILogPage > mPageList;
		private readonly ILogSession mParentSession;
		#endregion private fields
	}
}
