/*
 * Fixed ILogPage built from values passed to its constructor. It always reports loaded, existing
 * and online, and refuses Load and Unload as an online LogPage does.
 */
using System;
using System.Collections.Generic;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
    public class OnlinePageSnapshot : ILogPage
    {
        public OnlinePageSnapshot(
            DateTime pDateEnded,
            DateTime pDateStarted,
            bool pHadParsingError,
            int pIndex,
            Dictionary<string, int> pLevelCounters,
            IList<ILogMessage> pMessageList,
            string pPagePath,
            ILogSession pSession)
        {
            DateEnded = pDateEnded;
            DateStarted = pDateStarted;
            HadParsingError = pHadParsingError;
            Index = pIndex;
            // The dictionary and list are kept as the references passed in, so later changes made
            // to them by the caller show through here.
            LevelCounters = pLevelCounters;
            MessageList = pMessageList;
            PagePath = pPagePath;
            Session = pSession;
        }

        #region ILogPage Members

        public DateTime DateEnded
        {
            get;
            private set;
        }

        public DateTime DateStarted
        {
            get;
            private set;
        }

        public bool HadParsingError
        {
            get;
            private set;
        }

        public int Index
        {
            get;
            private set;
        }

        /// <summary>
        /// Constant true because the messages were supplied at construction and there is no reader
        /// to load.
        /// </summary>
        public bool IsLoaded
        {
            get { return true; }
        }

        public bool IsExist
        {
            get { return true; }
        }

        public bool IsOnline
        {
            get { return true; }
        }

        public Dictionary<string, int> LevelCounters
        {
            get;
            private set;
        }

        public IList<ILogMessage> MessageList
        {
            get;
            private set;
        }

        public string PagePath
        {
            get;
            private set;
        }

        public ILogSession Session
        {
            get;
            private set;
        }

        /// <summary>
        /// Always throws, since the snapshot counts as loaded from the start.
        /// </summary>
        public void Load()
        {
            throw new InvalidOperationException("Page is already loaded.");
        }

        public void Unload()
        {
            throw new InvalidOperationException("Cannot unload an online page");
        }

        /// <summary>
        /// Existence is fixed at true, so there is nothing to refresh.
        /// </summary>
        public void UpdateExistStatus()
        {
            // do nothing
        }

        #endregion
    }
}
