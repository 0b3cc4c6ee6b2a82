/*
 * Represents one recorded session folder, whose session info file lists its pages. The constructor
 * only takes a start date from the folder name. Load parses the info file and builds offline
 * LogPage objects, and Unload drops them; IsLoaded tells which state applies. Pages report their
 * loads through OnPageLoaded so that the session can cap how many stay in memory. OnlineLogSession
 * derives from this class and reuses Initialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Represents a single application run and its log pages
	/// </summary>
	internal class LogSession : ILogSession, ILogSessionSnapshot
	{
		/// <summary>
		/// Initializes this instance
		/// </summary>
		/// <param name="pSessionInfoPath">The path to the "SessionInfo.log#" file</param>
		public LogSession(string pSessionInfoPath)
		{
			if (pSessionInfoPath == null)
				throw new ArgumentNullException("pSessionInfoPath");
			mSessionInfoPath = pSessionInfoPath;
			string directory = Path.GetDirectoryName(pSessionInfoPath);
			// The session folder name is parsed as a timestamp. If it does not parse, a fixed
			// 2000-01-01 date is used so that sorting still has a value. Initialize later
			// overwrites it with the start date from the header.
			string timeString = Path.GetFileName(directory);
			mDateStarted = Helper.ParseTimeStamp(timeString, Consts.TimeStampFormatString);
			if (mDateStarted == DateTime.MinValue)
				mDateStarted = new DateTime(2000, 1, 1 , 0, 0, 0, 0);
		}
		#region ILogSession implementation
		public DateTime DateStarted
		{
			get
			{
				return mDateStarted;
			}
		}

		public bool IsLoaded
		{
			get
			{
				// Load sets the page list and Unload sets it to null, so its presence is the
				// loaded flag.
				return (mPageList != null);
			}
		}

		public virtual bool IsOnline
		{
			get
			{
				return false;
			}
		}

		public IList<string> Levels
		{
			get
			{
				return mLevels;
			}
		}

		public string ProgramName
		{
			get
			{
				return mProgramName;
			}
		}

		public ILogMessageFormat LogMessageFormat
		{
			get
			{
				return mLogMessageFormat;
			}
		}

		/// <summary>
		/// Gets the path to the parent folder 
		/// </summary>
		public string SessionPath
		{
			get
			{
				return Path.GetDirectoryName(mSessionInfoPath);
			}
		}

		public IList<ILogPage> PageList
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
				return this;
			}
		}

		public void Delete()
		{
			if (IsLoaded)
				throw new InvalidOperationException("Cannot delete a loaded session");
			// Only files with the log extension are removed. The folder itself is deleted only if
			// nothing else is left in it.
			string[] files = Directory.GetFiles(SessionPath, "*." + Consts.LogFileExtension);
			foreach (string file in files)
				File.Delete(file);
			/// Delete session folder only if empty
			files = Directory.GetFiles(SessionPath, "*");
			if (files.Length == 0)
				Directory.Delete(SessionPath);
		}

		/// <summary>
		/// Loads the session data into memory
		/// </summary>
		public virtual void Load()
		{
			if (IsLoaded)
				throw new InvalidOperationException("Session is already loaded");
			// An offline parser reads the whole file once and then closes it. Every page,
			// including the last, is built.
			SessionInfoParser parser = new SessionInfoParser(mSessionInfoPath, false);
			Initialize(parser, true);
		}

		public virtual ILogSessionSnapshot TakeSnapshot()
		{
			if (!IsLoaded)
				throw new InvalidOperationException("Session was not loaded");
			// Nothing is added to a loaded offline session, so the session serves as its own
			// snapshot.
			return this;
		}

		public virtual void Unload()
		{
			if (!IsLoaded)
				throw new InvalidOperationException("Session was not loaded");
			mPageList = null;
			mLoadedPages.Clear();
		}
		#endregion ILogSession implementation
		#region internal stuff
		protected readonly string mSessionInfoPath;
		protected DateTime mDateStarted;
		protected IList<string> mLevels;
		protected LogMessageFormat mLogMessageFormat;
		protected List<ILogPage > mPageList;
		protected string mProgramName;
		private readonly List<LogPage> mLoadedPages = new List<LogPage>();

		internal void OnPageLoaded(LogPage pPage)
		{
			mLoadedPages.Add(pPage);
			// Pages are kept in load order. Once the count passes MaxLoadedPages, the oldest page
			// is unloaded, or the second oldest if the oldest is the live page. With a limit of 3,
			// loading a fourth page unloads the page at position 0.
			if (mLoadedPages.Count > Consts.MaxLoadedPages)
			{
				/// Unload the oldest page
				LogPage toUnload = mLoadedPages[0];
				if (toUnload.IsOnline)
					toUnload = mLoadedPages[1];
				toUnload.Unload();
			}
		}

		internal void OnPageUnloaded(LogPage pPage)
		{
			mLoadedPages.Remove(pPage);
		}

		protected void Initialize(SessionInfoParser pSessionInfoParser, bool pAddLastPage)
		{
			mDateStarted = pSessionInfoParser.SessionStartDate;
			mPageList = new List<ILogPage >();
			mLevels = pSessionInfoParser.Levels;
			mLogMessageFormat = new LogMessageFormat(mLevels);
			mProgramName = pSessionInfoParser.ProgramName;
			// When pAddLastPage is false, the last PageInfo is skipped so the caller can add its
			// own page for it. With 5 entries, only 4 offline pages are built.
			int pageCount = pSessionInfoParser.PageInfoList.Count;
			if (!pAddLastPage)
				pageCount--;
			for (int i = 0; i < pageCount; i++)
			{
				PageInfo info = pSessionInfoParser.PageInfoList[i];
				var page = LogPage.CreateOffline(this, info);
				mPageList.Add(page);
			}
		}
		#endregion internal stuff
	}
}
