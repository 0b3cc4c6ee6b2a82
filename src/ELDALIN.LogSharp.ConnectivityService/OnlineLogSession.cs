/*
 * Extends LogSession for a program that is still writing its logs. Load keeps the session info
 * parser open, builds offline pages for all but the last entry and a live page for that entry,
 * then starts a one-shot timer. Each tick reads new lines and refreshes the live page. It then
 * appends pages or raises PageAdded or OnlinePageChanged, and re-arms the timer until the session
 * is marked closed. One lock guards the page list, the parser and the timer between the timer
 * thread and callers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Represents a session for an application that's currently running 
	/// and generating logs
	/// </summary>
	internal class OnlineLogSession : LogSession, IOnlineLogSession
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="pSessionInfoPath">
		/// The path to the "SessionInfo.log#" file
		/// </param>
		public OnlineLogSession(string pSessionInfoPath)
			: base(pSessionInfoPath)
		{
		}
		#region ILogSession implementation
		public override bool IsOnline
		{
			get
			{
				return true;
			}
		}

		private TimeSpan getFixedRefreshInterval()
		{
			// TimeSpan.MinValue marks an interval that was never set, so the default from Consts
			// is used instead.
			TimeSpan temp = RefreshInterval;
			if (temp != TimeSpan.MinValue)
				return temp;
			return Consts.DefaultRefreshInterval;
		}
		#endregion ILogSession implementation
		#region IOnlineLogSession implementation
		public event EventHandler OnlinePageChanged = delegate { };

		public event EventHandler PageAdded = delegate { };

		public TimeSpan RefreshInterval
		{
			get
			{
				lock (mSyncObj)
				{
					return mRefreshInterval;
				}
			}
			set
			{
				lock (mSyncObj)
				{
					// While loaded, the pending tick is rescheduled at once with the new due time.
					// The zero period keeps the timer one-shot.
					mRefreshInterval = value;
					/// This is not cool cause it will trigger the timer recursively
					/// but there's not much else we can do without having a separate
					/// timer just for this
					if (IsLoaded)
						mRefreshTimer.Change(getFixedRefreshInterval(), TimeSpan.Zero);
				}
			}
		}

		public override void Load()
		{
			if (IsLoaded)
				throw new InvalidOperationException("Session is already loaded");
			mSessionInfoParser = new SessionInfoParser(mSessionInfoPath, true);
			Initialize(mSessionInfoParser, false);
			// The live page takes the index after the offline pages, standing for the skipped last
			// entry; with 4 offline pages it gets index 5.
			mOnlinePage = LogPage.CreateOnline(this, mPageList.Count + 1);
			mPageList.Add(mOnlinePage);
			mRefreshTimer = new Timer(onRefreshTimer, null, 
						getFixedRefreshInterval(), TimeSpan.Zero);		
		}

		public override ILogSessionSnapshot TakeSnapshot()
		{
			if (!IsLoaded)
				throw new InvalidOperationException("Session was not loaded");
			IList<ILogPage> pages;
			lock (mSyncObj)
			{
				// Copying under the lock keeps the timer from changing the list during the copy.
				// Offline pages are shared as they are, while the live page is frozen into an
				// OnlinePageSnapshot with its own copy of the messages.
				pages = new List<ILogPage>(mPageList.Count);
				foreach (var page in mPageList)
				{
					if (!page.IsOnline)
						pages.Add(page);
					else
					{
						var messageList = new List<ILogMessage>(page.MessageList);
						var onlinePageSnapshot = new OnlinePageSnapshot(mOnlinePage.DateEnded,
							page.DateStarted, page.HadParsingError, page.Index, page.LevelCounters, 
							messageList, page.PagePath, this);
						pages.Add(onlinePageSnapshot);
					}
				}
				return new LogSessionSnapshot(this, pages);
			}
		}

		public override void Unload()
		{
			AutoResetEvent signal = new AutoResetEvent(false);
			lock (mSyncObj)
			{
				// base.Unload sets the page list to null, so a tick that takes the lock afterwards
				// returns early.
				base.Unload();
				mRefreshTimer.Dispose(signal);
				mOnlinePage.TakeOffline();
				mOnlinePage.Unload();
				mSessionInfoParser.Close();
			}
			// Waiting outside the lock lets a tick that is blocked on the lock finish. Dispose
			// signals once its callbacks are done, and the wait gives up after 5 seconds.
			signal.WaitOne(TimeSpan.FromSeconds(5));
		}
		#endregion IOnlineLogSession implementation
		#region private fields
		private LogPage  mOnlinePage;
		private TimeSpan mRefreshInterval = TimeSpan.MinValue;
		private Timer mRefreshTimer;
		private SessionInfoParser mSessionInfoParser;
		private readonly object mSyncObj = new object();
		#endregion private fields
		#region private methods
		private void onRefreshTimer(object pState)
		{
			bool hasChanged;
			bool hasNewPages;
			lock (mSyncObj)
			{
				if (!IsLoaded)
					return;
				mSessionInfoParser.Read();
				hasChanged = mOnlinePage.ReadOnline();
				// The page list already holds the live page for the last entry, so equal counts
				// mean no new page has been opened.
				hasNewPages = (mSessionInfoParser.PageInfoList.Count > mPageList.Count);
				if (hasNewPages)
				{
					createNewPages();
					PageAdded(this, EventArgs.Empty);
				}
				else if (hasChanged)
					OnlinePageChanged(this, EventArgs.Empty);
				// After the closing marker the timer is not re-armed, so polling stops.
				if (mSessionInfoParser.IsSessionClosed)
					return;
				mRefreshTimer.Change(getFixedRefreshInterval(), TimeSpan.Zero);
			}
		}

		private void createNewPages()
		{
			// The old live page stays in the list as an offline page. With 3 pages and 5 entries,
			// the loop runs only for i = 4, adding entry 4 as an offline page. The new live page
			// then gets index 5.
			mOnlinePage.TakeOffline();
			for (int i = mPageList.Count + 1; 
						i < mSessionInfoParser.PageInfoList.Count; i++)
			{
				var info = mSessionInfoParser.PageInfoList[i - 1];
				var offlinePage = LogPage.CreateOffline(this, info);
				mPageList.Add(offlinePage);
			}
			mOnlinePage = LogPage.CreateOnline(this, 
						mSessionInfoParser.PageInfoList.Count);
			mPageList.Add(mOnlinePage);
		}
		#endregion private methods
	}
}
