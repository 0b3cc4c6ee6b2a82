/*
 * Represents one numbered log page file of a session, whose messages are read through a page
 * reader obtained from the parsing service. Pages are built only through CreateOnline or
 * CreateOffline. CreateOnline opens the reader at once and keeps reading through ReadOnline.
 * CreateOffline loads an unclosed existing page only to fill in its severity counters. A page
 * counts as loaded exactly while mPageReader is non-null, and Load and Unload report each change
 * to the session; dates and counters live in the PageInfo object, which updatePageInfo refreshes.
 */
using System;
using System.Collections.Generic;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Facade;
using System.IO;

namespace ELDALIN.LogSharp.Services
{
    internal class LogPage : ILogPage
    {
        /// <summary>
        /// Cached File.Exists result for PagePath; refreshed only by UpdateExistStatus, which
        /// initialize calls.
        /// </summary>
        private bool mIsExist;
        private bool mIsOnline;
        private PageInfo mPageInfo;
        private ILogPageReader mPageReader;
        private LogSession mSession;

        private LogPage()
        {
            // Constructor made private in order to force passing through Create*() factory methods below.
        }

        /// <summary>
        /// Factory method for online log pages.
        /// </summary>
        public static LogPage CreateOnline(LogSession pSession, int pPageIndex)
        {
            LogPage page = new LogPage();
            page.mIsOnline = true;

            PageInfo pageInfo = new PageInfo();
            pageInfo.Index = pPageIndex;
            // initialize sets the exists flag, which createPageReader checks, so a missing file
            // makes CreateOnline throw.
            page.initialize(pSession, pageInfo);

            // Page is considered loaded immediately in an online session.
            page.createPageReader();

            // The reader is left open while online so later ReadOnline calls can continue from it;
            // TakeOffline closes it.
            page.ReadOnline();

            //
            // Call OnPageLoaded here, because the page is effectively loade in an online session.
            //
            page.mSession.OnPageLoaded(page);

            return page;
        }

        /// <summary>
        /// Factory method for offline log pages.
        /// </summary>
        public static LogPage CreateOffline(LogSession pSession, PageInfo pPageInfo)
        {
            LogPage page = new LogPage();
            page.mIsOnline = false;
            page.initialize(pSession, pPageInfo);

            // Take severity counters from the file if the page is not closed.
            page.collectLevelCountersForUnclosedOfflinePage();

            return page;
        }

        public DateTime DateEnded
        {
            get { return mPageInfo.DateEnded; }
        }

        public DateTime DateStarted
        {
            get { return mPageInfo.DateStarted; }
        }

        public bool HadParsingError
        {
            get
            {
                // The case when it's null corresponds to an unloaded page.
                if (mPageReader == null)
                {
                    return false;
                }

                return mPageReader.IsError;
            }
        }

        public int Index
        {
            get { return mPageInfo.Index; }
        }

        public bool IsExist
        {
            get { return mIsExist; }
        }

        /// <summary>
        /// Loaded state rests solely on the reader being present; Unload clears it.
        /// </summary>
        public bool IsLoaded
        {
            get { return mPageReader != null; }
        }

        public bool IsOnline { get { return mIsOnline; } }

        public Dictionary<string, int> LevelCounters
        {
            get { return mPageInfo.SeverityCounters; }
        }

        public IList<ILogMessage> MessageList
        {
            get
            {
                if (mPageReader == null)
                {
                    return null;
                }

                return mPageReader.MessageList;
            }
        }

        public string PagePath
        {
            get
            {
                // For example, index 3 combines SessionPath with "3." followed by the log file
                // extension.
                return Path.Combine(mSession.SessionPath, Index + "." + Consts.LogFileExtension);
            }
        }

        public ILogSession Session { get { return mSession; } }

        public override string ToString()
        {
            return string.Format("PageInfo: {0}", mPageInfo);
        }

        public void UpdateExistStatus()
        {
            mIsExist = File.Exists(PagePath);
        }

        #region ILogPage Members

        public void Load()
        {
            if (IsLoaded)
            {
                throw new InvalidOperationException("Page is already loaded");
            }

            // Throws if the file was missing at the last UpdateExistStatus.
            createPageReader();
            mPageReader.Read();
            // Unlike an online page, the reader is closed after one full read, so the messages
            // become a fixed set.
            mPageReader.Close();

            mSession.OnPageLoaded(this);
        }

        public void Unload()
        {
            if (!IsLoaded)
            {
                throw new InvalidOperationException("Page is not loaded");
            }

            if (mIsOnline)
            {
                throw new InvalidOperationException("Cannot unload an online page");
            }

            // Clearing the list before dropping the reader also empties it for any caller still
            // holding MessageList.
            mPageReader.MessageList.Clear();
            mPageReader = null;
            mSession.OnPageUnloaded(this);
        }

        #endregion

        /// <returns>Whether there were any new messages.</returns>
        internal bool ReadOnline()
        {
            if (!IsLoaded)
            {
                throw new InvalidOperationException("Page is not loaded");
            }

            // A reader in error state is no longer read, and ReadOnline reports no new messages.
            if (mPageReader.IsError)
            {
                return false;
            }

            IList<ILogMessage> newMessages = mPageReader.Read();
            // Only the new messages are counted, so counters accumulate across calls, while dates
            // are recomputed from the full list.
            updatePageInfo(newMessages);

            return newMessages.Count > 0;
        }

        internal void TakeOffline()
        {
            if (!mIsOnline)
            {
                throw new InvalidOperationException("Page in not online.");
            }

            // The reader is closed but kept, so the page stays loaded with its messages; Unload is
            // allowed from now on.
            mPageReader.Close();
            mIsOnline = false;
        }

        // Does nothing if page info is closed.
        private void collectLevelCountersForUnclosedOfflinePage()
        {
            if (mPageInfo.IsClosed)
            {
                return;
            }

            // A page whose file is missing gets a zero-length span and keeps the counters it came
            // with.
            if (!mIsExist)
            {
                mPageInfo.DateEnded = mPageInfo.DateStarted;
                return;
            }

            // Load the page in order to collect severity counters.
            Load();

            // Every loaded message is passed as new, so each increments its severity's counter;
            // the page is left loaded afterward.
            updatePageInfo(MessageList);
        }

        private void createPageReader()
        {
            if (!mIsExist)
            {
                throw new InvalidOperationException("Page does not exist:" + PagePath);
            }

            // Only creates the reader with the session's message format; reading happens in the
            // callers.
            mPageReader = AppFacade.Host.ParsingService.CreatePageReader(PagePath, mSession.LogMessageFormat);
        }

        private void initialize(LogSession pSession, PageInfo pPageInfo)
        {
            if (pSession == null)
            {
                throw new ArgumentNullException("pSession");
            }

            if (pPageInfo == null)
            {
                throw new ArgumentNullException("pPageInfo");
            }

            mSession = pSession;
            mPageInfo = pPageInfo;
            UpdateExistStatus();
        }

        private void updatePageInfo(IEnumerable<ILogMessage> pNewMessages)
        {
            // The span comes from the first and last entries of the full list, e.g. messages
            // stamped 10:00 through 10:45 give DateStarted 10:00 and DateEnded 10:45.
            IList<ILogMessage> orgMessages = mPageReader.MessageList;
            // An empty page leaves dates and counters as they were.
            if (orgMessages.Count == 0)
            {
                return;
            }

            // Just ensure both are always in agreement to avoid confusion.
            mPageInfo.DateStarted = orgMessages[0].TimeStamp;
            mPageInfo.DateEnded = orgMessages[orgMessages.Count - 1].TimeStamp;

            // Adjust severity counters.
            var counters = mPageInfo.SeverityCounters;
            foreach (ILogMessage message in pNewMessages)
            {
                string severity = message.Severity;
                int c;
                // A severity seen for the first time is added at 0 and then incremented, e.g. two
                // "Error" messages on an empty dictionary end at Error=2.
                bool exist = counters.TryGetValue(severity, out c);
                if (!exist)
                {
                    counters.Add(severity, 0);
                    c = 0;
                }
                c++;
                counters[severity] = c;
            }
        }
    }
}
