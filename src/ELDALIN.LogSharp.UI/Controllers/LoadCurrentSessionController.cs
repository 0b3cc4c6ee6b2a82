/*
 * Wraps one log session for the viewer: it loads the session if needed, keeps a cached snapshot of
 * its page list, and turns pages into DataTables for a message grid and a per-page summary grid.
 * For online sessions it subscribes to page-changed and page-added events, retakes the snapshot,
 * then notifies the main UI controller, which can call the Refresh methods to patch existing
 * tables in place. Most lookups read the cached snapshot, while FirstPageIndex, LastPageIndex and
 * the summary fill take a fresh snapshot on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELDALIN.LogSharp.Common;
using System.Data;

namespace ELDALIN.LogSharp.UI.Controllers
{
    public class LoadCurrentSessionController
    {
        /// <summary>
        /// Loads the session if it is not loaded yet and caches a snapshot. If the session reports
        /// IsOnline, it is cast to IOnlineLogSession (the cast throws if the session does not
        /// implement it), auto-scroll is turned on, and the page events are hooked.
        /// </summary>
        public LoadCurrentSessionController(ILogCategory p_logCategory, ILogSource pLogSource, ILogSession p_logSession)
        {
            m_logCategorySelected = p_logCategory;
            mLogSourceSelected = pLogSource;
            m_logSessionSelected = p_logSession;

            if (!m_logSessionSelected.IsLoaded)
                m_logSessionSelected.Load();

            m_currentSessionSnapShot = m_logSessionSelected.TakeSnapshot();
            if (m_logSessionSelected.IsOnline)
            {
                m_logSessionSelectedOnline = (IOnlineLogSession)p_logSession;
                m_isAutoScrollMode = true;
                registerOnlineEvents();
            }
        }

        /// <summary>
        /// Same setup as the three-argument constructor, but category and source stay null, so
        /// CurrentLogCategory and CurrentLogSource return null.
        /// </summary>
        public LoadCurrentSessionController(ILogSession p_logSession)
        {
            m_logSessionSelected = p_logSession;

            if (!m_logSessionSelected.IsLoaded)
                m_logSessionSelected.Load();

            m_currentSessionSnapShot = m_logSessionSelected.TakeSnapshot();
            if (m_logSessionSelected.IsOnline)
            {
                m_logSessionSelectedOnline = (IOnlineLogSession)p_logSession;
                m_isAutoScrollMode = true;
                registerOnlineEvents();
            }
        }

        private void registerOnlineEvents()
        {
            m_logSessionSelectedOnline.OnlinePageChanged += new EventHandler(onPageChanged);
            m_logSessionSelectedOnline.PageAdded += new EventHandler(onPageAdded);
        }

        void onPageAdded(object sender, EventArgs e)
        {
            // The snapshot is retaken before the UI is notified, so any method reading
            // m_currentSessionSnapShot from that handler sees the new page list.
            m_currentSessionSnapShot = m_logSessionSelected.TakeSnapshot();
            UiService.Instance.MainUIController.OnlineModePageAddedHandler();
        }

        void onPageChanged(object sender, EventArgs e)
        {
            m_currentSessionSnapShot = m_logSessionSelected.TakeSnapshot();
            UiService.Instance.MainUIController.OnlineModePageChangedHandler();
        }

        public ILogSession CurrentLogSession
        {
            get { return m_logSessionSelected; }
        }

        public ILogCategory CurrentLogCategory
        {
            get { return m_logCategorySelected; }
        }

        public ILogSource CurrentLogSource
        {
            get { return mLogSourceSelected; }
        }

        /// <summary>
        /// Scans a fresh snapshot from the front and returns the Index of the first page whose
        /// IsExist is true, or -1 for an empty list or when no page exists; for pages 1, 2, 3 with
        /// page 1 missing it returns 2.
        /// </summary>
        public int FirstPageIndex
        {
            get
            {
                var snapshot = m_logSessionSelected.TakeSnapshot();
                var pageList = snapshot.PageList;
                
                for (int i = 0; i < snapshot.PageList.Count; i++)
                {
                    if (pageList[i].IsExist)
                        return pageList[i].Index;
                }
                return -1;
            }
        }

        /// <summary>
        /// Counts every page in the cached snapshot, including pages whose IsExist is false.
        /// </summary>
        public int NumberOfPages
        {
            get
            {
                return m_currentSessionSnapShot.PageList.Count;
            }
        }

        public bool IsAutoScrollMode
        {
            get { return m_isAutoScrollMode; }
            set { m_isAutoScrollMode = value; }
        }

        /// <summary>
        /// Mirror of FirstPageIndex that scans backward, so for pages 1, 2, 3 with page 3 missing
        /// it returns 2, and -1 when none exist.
        /// </summary>
        public int LastPageIndex
        {
            get
            {
                var snapshot = m_logSessionSelected.TakeSnapshot();
                var pageList = snapshot.PageList;

                for (int i = snapshot.PageList.Count - 1; i >= 0; i--)
                {
                    if (pageList[i].IsExist)
                        return pageList[i].Index;
                }
                return -1;
            }
        }



        /// <summary>
        /// -1 means no page is being watched; RefreshDataTableLogMesseges compares this value with
        /// LastPageIndex.
        /// </summary>
        private int m_currentPageIsWatched = -1;

        public int CurrentPageIsWatched
        {
            get { return m_currentPageIsWatched; }
            set { m_currentPageIsWatched = value; }
        }

        /// <summary>
        /// pPageNumber must match a page Index in the cached snapshot; otherwise logPage is null
        /// and the next call throws. It returns null for a page that no longer exists, otherwise a
        /// new table with one row per message.
        /// </summary>
        public DataTable GetDataTableForMessegeList(int pPageNumber)
        {
            DataTable returnVal;
            var logPageList = m_currentSessionSnapShot.PageList;
            var logPage = FindLogPageByPageNumber(logPageList, pPageNumber);
            // IsExist is refreshed before it is tested, so a page that has gone since the snapshot
            // yields null instead of being loaded.
            logPage.UpdateExistStatus();
            if (!logPage.IsExist)
                return null;
            if (!logPage.IsLoaded)
                logPage.Load();
            var logMessegeList = logPage.MessageList;

            returnVal = createDataTableForMessegeList();
            fillDataTableLogMessegeList(returnVal, logMessegeList);

            return returnVal;
        }

        /// <summary>
        /// Builds the fixed and per-level columns first, then adds one row per page of a freshly
        /// taken snapshot.
        /// </summary>
        public DataTable GetDataTableForSummery()
        {
            DataTable dataTableSummeryGrid = createDataTableSummeryGrid();
            fillDataTableSummeryWithLogPageList(dataTableSummeryGrid);

            return dataTableSummeryGrid;
        }

        /// <summary>
        /// Appends only the messages not yet in the table, and only when the watched page is the
        /// last existing page; otherwise the table is left unchanged.
        /// </summary>
        public void RefreshDataTableLogMesseges(DataTable p_pageDt)
        {
            var logPageList = m_currentSessionSnapShot.PageList;
            int lastPageIndex = LastPageIndex;

            if (lastPageIndex == CurrentPageIsWatched)
            {
                //add new messegse
                var currentLogPage = FindLogPageByPageNumber(logPageList, m_currentPageIsWatched);
                if (!currentLogPage.IsLoaded)
                    currentLogPage.Load();
                var logMessegeList = currentLogPage.MessageList;

                // The list position is LastPageIndex - 1, so this relies on each page's Index
                // being its position plus one (Index 3 sits at PageList[2]).
                var messegesCount = m_currentSessionSnapShot.PageList[LastPageIndex - 1].MessageList.Count;
                var dataTAbleCount = p_pageDt.Rows.Count;

                // New messages are those past the current row count: with 40 rows and 45 messages,
                // messages 40 to 44 are added. This assumes rows were added in MessageList order
                // and none were removed.
                for (int i = dataTAbleCount; i < messegesCount; i++)
                {
                    fillDataRowLogMessege(p_pageDt, logMessegeList[i]);
                }
            }
        }

        /// <summary>
        /// Looks up the summary row by its PageIndex primary key; if no row matches, nothing
        /// happens.
        /// </summary>
        public void RefreshDataRowOfPageSummeryOnPageChanged(int p_pageIndex, DataTable p_summeryDt)
        {
            var logPageOfSummeryGrid = p_summeryDt.Rows.Find(p_pageIndex);
            if (logPageOfSummeryGrid != null)
            {
                var logPageList = m_currentSessionSnapShot.PageList;
                var logPage = FindLogPageByPageNumber(logPageList, p_pageIndex);
                var newPageRow = fillDataRowSummeryByPageIndex(m_currentSessionSnapShot, p_summeryDt, logPage);

                // newPageRow comes from NewRow and is never added to the table. Its values are
                // copied by column position into the existing row, which stays in place in the
                // table.
                for (int i = 0; i < newPageRow.ItemArray.Length; i++)
                {
                    logPageOfSummeryGrid[i] = newPageRow[i];
                }
            }
        }

        /// <summary>
        /// Refreshes the existence flags, rebuilds the row of the highest page already in the grid,
        /// then adds rows for every page after it up to p_pageIndex. With a grid maximum of 4 and
        /// p_pageIndex 6, row 4 is refreshed and rows 5 and 6 are added.
        /// </summary>
        public void RefreshDataRowsOfPagesSummeryOnPageAdded(int p_pageIndex, DataTable p_summeryDt)
        {
            //all page list need to updatae exist status
            foreach (var logPage in m_currentSessionSnapShot.PageList)
            {
                logPage.UpdateExistStatus();
            }

            var pageIndexField = Constant.DataTableSummeryGridColumns.PageIndex.ToString();
            var lastPageRowOnSummryGridView = p_summeryDt.Compute("Max(" + pageIndexField + ")", string.Empty);
            // The cast needs at least one row: Compute over an empty table returns DBNull, and the
            // unboxing throws.
            var lastPageOnLogSession = (int)lastPageRowOnSummryGridView;

            var logPageOfSummeryGrid = FindLogPageByPageNumber(m_currentSessionSnapShot.PageList, lastPageOnLogSession);

            var newPageRow = fillDataRowSummeryByPageIndex(m_currentSessionSnapShot, p_summeryDt, logPageOfSummeryGrid);

            //update new page row
            var updateRow = p_summeryDt.Rows.Find(lastPageOnLogSession);
            for (int i = 0; i < newPageRow.ItemArray.Length; i++)
            {
                updateRow[i] = newPageRow[i];
            }
            //add new rows
            var addedLogPages = getLogPagesAddedBetweenOnPageAdded(lastPageOnLogSession, p_pageIndex);
            foreach (var logPage in addedLogPages)
            {
                var row = fillDataRowSummeryByPageIndex(m_currentSessionSnapShot, p_summeryDt, logPage);
                p_summeryDt.Rows.Add(row);
            }
        }

        /// <summary>
        /// Collects pages for the inclusive range after p_lastPageIndexAtGrid; the list is empty
        /// when the second argument is not greater than the first.
        /// </summary>
        private List<ILogPage> getLogPagesAddedBetweenOnPageAdded(int p_lastPageIndexAtGrid, int p_lastPageIndexOnPageAdded)
        {
            var retVal = new List<ILogPage>();

            for (int i = p_lastPageIndexAtGrid + 1; i <= p_lastPageIndexOnPageAdded; i++)
            {
                var logPage = FindLogPageByPageNumber(m_currentSessionSnapShot.PageList, i);
                retVal.Add(logPage);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the nearest existing page after p_currentPage, up to the last existing page, and
        /// otherwise returns p_currentPage itself, so the result is never null. For current 2 with
        /// page 3 missing and page 4 existing, it returns 4. The loop bound reads LastPageIndex,
        /// which takes a fresh snapshot on every test.
        /// </summary>
        public int? FindNextPage(int p_currentPage)
        {
            if (p_currentPage == LastPageIndex)
                return p_currentPage;

            var logPageList = m_currentSessionSnapShot.PageList;
            for (int i = p_currentPage + 1; i <= LastPageIndex; i++)
            {
                var logPage = FindLogPageByPageNumber(logPageList, i);
                if (logPage != null)
                {
                    if (logPage.IsExist)
                        return i;
                }
            }

            return p_currentPage;
        }

        /// <summary>
        /// Backward counterpart of FindNextPage, bounded by FirstPageIndex and falling back to
        /// p_currentPage.
        /// </summary>
        public int? FindPrevPage(int p_currentPage)
        {
            if (p_currentPage == FirstPageIndex)
                return p_currentPage;

            var logPageList = m_currentSessionSnapShot.PageList;
            for (int i = p_currentPage - 1; i >= FirstPageIndex; i--)
            {
                var logPage = FindLogPageByPageNumber(logPageList, i);
                if (logPage != null)
                {
                    if (logPage.IsExist)
                        return i;
                }
            }
            return p_currentPage;
        }

        /// <summary>
        /// The columns are added in the same order as the object array in fillDataRowLogMessege,
        /// which fills a row by position. Index is the primary key, so adding two messages with the
        /// same Index throws a ConstraintException.
        /// </summary>
        private DataTable createDataTableForMessegeList()
        {
            var returnVal = new DataTable();

            DataColumn dcIndex = new DataColumn(Constant.DataTableLogGridColumns.Index.ToString(), typeof(long));
            DataColumn dcReportedBy = new DataColumn(Constant.DataTableLogGridColumns.ReportedBy.ToString());
            DataColumn dcReportedByFull = new DataColumn(Constant.DataTableLogGridColumns.ReportedByFull.ToString());
            DataColumn dcMessage = new DataColumn(Constant.DataTableLogGridColumns.Message.ToString());
            DataColumn dcSeverity = new DataColumn(Constant.DataTableLogGridColumns.Severity.ToString());
            DataColumn dcTimeStamp = new DataColumn(Constant.DataTableLogGridColumns.TimeStamp.ToString(), typeof(DateTime));
            DataColumn dcThreadId = new DataColumn(Constant.DataTableLogGridColumns.ThreadID.ToString());

            returnVal.Columns.Add(dcIndex);
            returnVal.Columns.Add(dcTimeStamp);
            returnVal.Columns.Add(dcSeverity);
            returnVal.Columns.Add(dcReportedBy);
            returnVal.Columns.Add(dcReportedByFull);
            returnVal.Columns.Add(dcThreadId);
            returnVal.Columns.Add(dcMessage);
            returnVal.PrimaryKey = new DataColumn[] { dcIndex };

            return returnVal;
        }

        private void fillDataTableLogMessegeList(DataTable p_logMessegeDataTable, IEnumerable<ILogMessage> p_logMessegeList)
        {
            foreach (ILogMessage logMessegeData in p_logMessegeList)
            {
                fillDataRowLogMessege(p_logMessegeDataTable, logMessegeData);
            }
        }

        private void fillDataRowLogMessege(DataTable p_logMessegeDataTable, ILogMessage logMessage)
        {
            // Keeps the last dot-separated part of the logger name, so "A.B.Worker" shows as
            // "Worker"; a name without dots is kept whole. The full name goes to ReportedByFull.
            string[] reportedByLayers = logMessage.Logger.Split('.');
            string reportedBy = reportedByLayers[reportedByLayers.Length - 1];

            p_logMessegeDataTable.Rows.Add(new object[]{logMessage.Index,
                                                        logMessage.TimeStamp,
                                                        logMessage.Severity,
                                                        reportedBy,
                                                        logMessage.Logger,
                                                        logMessage.Thread,
                                                        logMessage.Message});
        }

        /// <summary>
        /// PageTimeEnded, PrefixPageTimeStarted and the level columns have no DataType set, so they
        /// default to string. A level whose name matches one of the fixed column names would throw
        /// a DuplicateNameException.
        /// </summary>
        private DataTable createDataTableSummeryGrid()
        {
            #region make structure table
            DataTable dataTableSummeryGrid = new DataTable();

            DataColumn dcPageIndex = new DataColumn();
            dcPageIndex.ColumnName = Constant.DataTableSummeryGridColumns.PageIndex.ToString();
            dcPageIndex.DataType = typeof(int);

            DataColumn dcPageTimeStarted = new DataColumn();
            dcPageTimeStarted.ColumnName = Constant.DataTableSummeryGridColumns.PageTimeStarted.ToString();
            dcPageTimeStarted.DataType = typeof(DateTime);

            DataColumn dcPageTimeEnded = new DataColumn();
            dcPageTimeEnded.ColumnName = Constant.DataTableSummeryGridColumns.PageTimeEnded.ToString();

            DataColumn dcIsPageExist = new DataColumn(Constant.DataTableSummeryGridColumns.IsPageExist.ToString(), typeof(bool));

            DataColumn dcPageTimePrefix = new DataColumn();
            dcPageTimePrefix.ColumnName = Constant.DataTableSummeryGridColumns.PrefixPageTimeStarted.ToString();

            dataTableSummeryGrid.Columns.Add(dcPageIndex);
            dataTableSummeryGrid.Columns.Add(dcPageTimeStarted);
            dataTableSummeryGrid.Columns.Add(dcPageTimeEnded);
            dataTableSummeryGrid.Columns.Add(dcIsPageExist);
            dataTableSummeryGrid.Columns.Add(dcPageTimePrefix);
            dataTableSummeryGrid.PrimaryKey = new DataColumn[] { dcPageIndex };

            // Adds one column per level name of the session; fillDataRowSummeryByPageIndex later
            // writes each page's count for that level into it.
            foreach (var levelItem in m_logSessionSelected.Levels)
            {
                var levelnDataColumn = new DataColumn();
                levelnDataColumn.ColumnName = levelItem;
                dataTableSummeryGrid.Columns.Add(levelnDataColumn);
            }
            #endregion

            return dataTableSummeryGrid;
        }

        private void fillDataTableSummeryWithLogPageList(DataTable p_pageListDataTable)
        {
            // Takes its own fresh snapshot rather than the cached one, so the rows can differ from
            // what later Refresh calls read.
            var logSessionSnapShot = m_logSessionSelected.TakeSnapshot();
            var logPageList = logSessionSnapShot.PageList;

            foreach (ILogPage page in logPageList)
            {
                var newDataRowForSummery = fillDataRowSummeryByPageIndex(logSessionSnapShot, p_pageListDataTable, page);
                p_pageListDataTable.Rows.Add(newDataRowForSummery);
            }
        }

        /// <summary>
        /// Creates a detached row (NewRow does not add it), and callers either add it or copy its
        /// values. Every level of the snapshot's session must already exist as a column, or the
        /// indexer throws.
        /// </summary>
        private DataRow fillDataRowSummeryByPageIndex(ILogSessionSnapshot logSessionSnapShot, DataTable p_pageListDataTable, ILogPage page)
        {
            DataRow pageRow = p_pageListDataTable.NewRow();

            pageRow[Constant.DataTableSummeryGridColumns.PageIndex.ToString()] = page.Index;

            pageRow[Constant.DataTableSummeryGridColumns.PageTimeStarted.ToString()] = page.DateStarted;
            pageRow[Constant.DataTableSummeryGridColumns.PageTimeEnded.ToString()] = page.DateEnded;

            pageRow[Constant.DataTableSummeryGridColumns.IsPageExist.ToString()] = page.IsExist;

            // Stores DateStarted formatted with the current culture's short date pattern.
            pageRow[Constant.DataTableSummeryGridColumns.PrefixPageTimeStarted.ToString()] = page.DateStarted.ToShortDateString();

            foreach (var levelItem in logSessionSnapShot.Session.Levels)
            {
                int pageLeveCounter;
                // A level missing from LevelCounters leaves pageLeveCounter at its default of 0,
                // so the cell shows 0 instead of failing.
                page.LevelCounters.TryGetValue(levelItem, out pageLeveCounter);
                pageRow[levelItem] = pageLeveCounter;
            }

            return pageRow;
        }

        /// <summary>
        /// Linear search by the page's Index value rather than its list position; it returns the
        /// first match, or null if none is found.
        /// </summary>
        private ILogPage FindLogPageByPageNumber(IEnumerable<ILogPage> p_logPageList, int p_pageNumber)
        {
            foreach (ILogPage page in p_logPageList)
            {
                if (page.Index == p_pageNumber)
                    return page;
            }
            return null;
        }

        /// <summary>
        /// Returns the page's path only if the page is in the cached snapshot and its last-known
        /// IsExist is true, otherwise null. IsExist is not refreshed here.
        /// </summary>
        public string GetCurrentPagePath(int p_pageIndex)
        {
            var logPage = FindLogPageByPageNumber(m_currentSessionSnapShot.PageList, p_pageIndex);
            if (logPage != null)
            {
                if (logPage.IsExist)
                    return logPage.PagePath;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetCurrentPagePath, reduced to a boolean.
        /// </summary>
        public bool IsLogPageFileExist(int p_pageIndex)
        {
            bool retVal = false;
            var logPage = FindLogPageByPageNumber(m_currentSessionSnapShot.PageList, p_pageIndex);
            if (logPage != null)
            {
                if (logPage.IsExist)
                    retVal = true;
            }
            return retVal;
        }

        #region members
        private readonly ILogSession m_logSessionSelected;
        private readonly ILogSource mLogSourceSelected;
        private readonly ILogCategory m_logCategorySelected;

        /// <summary>
        /// Replaced whenever an online page event fires, and read by most lookups and both Refresh
        /// methods.
        /// </summary>
        private ILogSessionSnapshot m_currentSessionSnapShot;

        /// <summary>
        /// Remains null for sessions that are not online.
        /// </summary>
        private readonly IOnlineLogSession m_logSessionSelectedOnline;
        private bool m_isAutoScrollMode;
        #endregion
    }
}
