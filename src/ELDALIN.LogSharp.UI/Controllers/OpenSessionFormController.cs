/*
 * Backs the open-session dialog by working on the category list of
 * AppFacade.Host.ConnectivityService. It looks categories up by name, checks names for duplicates,
 * renames categories (saving settings afterwards) and removes categories or programs. It also
 * finds a source's session by start time and loads a session through LoadSessionCommand.
 */
using System;
using System.Collections.Generic;
using ELDALIN.LogSharp.UI.Forms;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Facade;
using ELDALIN.LogSharp.UI.Commands;

namespace ELDALIN.LogSharp.UI.Controllers
{
    public class OpenSessionFormController
    {
        private readonly OpenSessionForm openSessionForm;

        public OpenSessionFormController(OpenSessionForm p_openSessionForm)
        {
            openSessionForm = p_openSessionForm;
        }

        public OpenSessionForm OpenSessionForm { get { return openSessionForm; } }

        /// <summary>
        /// Returns the first category whose name matches exactly, case included, or null if none
        /// does.
        /// </summary>
        public ILogCategory getLogCategoryFromName(string p_categoryName)
        {
            var AllCategoryListFromIcs = AppFacade.Host.ConnectivityService.CategoryList;
            foreach (var category in AllCategoryListFromIcs)
            {
                if (category.Name == p_categoryName)
                    return category;
            }
            return null;
        }

        /// <summary>
        /// A name counts as a duplicate if it exists in the connectivity service or in either list
        /// given; the service is checked first, and a null list throws while being iterated.
        /// </summary>
        public bool IsDuplicateCategoryName(List<ILogCategory> p_listCategoryFromSetting, List<ILogCategory> p_listCategoryNotSave, string p_categoryName)
        {
            var allCategorys = new List<IList<ILogCategory>>();
            allCategorys.Add(p_listCategoryFromSetting);
            allCategorys.Add(p_listCategoryNotSave);

            var existCategory = getLogCategoryFromName(p_categoryName);
            if (existCategory != null)
                return true;

            foreach (var categoryList in allCategorys)
            {
                foreach (var category in categoryList)
                {
                    if (category.Name == p_categoryName)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Renames the first category that matches p_categoryName and saves settings right away; it
        /// returns false, without saving, when no category has that name.
        /// </summary>
        public bool RenameCategory(string p_categoryName, string p_newCategoryName)
        {
            var existCategory = getLogCategoryFromName(p_categoryName);
            if (existCategory != null)
            {
                existCategory.Name = p_newCategoryName;
                AppFacade.Host.ConnectivityService.SaveSettings();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null category is rejected with false; otherwise removal is handed to the connectivity
        /// service.
        /// </summary>
        public bool RemoveCategory(ILogCategory p_category)
        {
            if (p_category != null)
            {
                AppFacade.Host.ConnectivityService.RemoveCategory(p_category);
                return true;
            }
            return false;
        }

        public bool RemoveProgram(ILogCategory p_category, ILogSource program)
        {
            if (p_category != null && program != null)
            {
                AppFacade.Host.ConnectivityService.RemoveProgramFromCategory(p_category, program);
                return true;
            }
            return false;
        }

        /// <summary>
        /// DateTime.Equals compares ticks exactly, so the selected start time must match to the
        /// tick; null is returned when no session matches.
        /// </summary>
        public ILogSession GetLogSessionByDate(ILogSource pLogSourceSelected, DateTime p_dateStartedSelected)
        {
            var sessions = pLogSourceSelected.GetSessions();
            foreach (ILogSession _session in sessions)
            {
                if (DateTime.Equals(_session.DateStarted, p_dateStartedSelected))
                    return _session;
            }

            return null;
        }

        public void LoadSession(ILogCategory p_logCategory, ILogSource pLogSource, ILogSession p_logSession)
        {
            LoadSessionCommand loadSessionCommand = new LoadSessionCommand();
            loadSessionCommand.Execute(p_logCategory, pLogSource, p_logSession);
        }
    }
}
