/*
 * Keeps the user's categories of log sources in memory and saves them to the favorites settings
 * file. Every add or remove call writes the whole list back at once, and LoadSettings restores it.
 * Settings go through the host's XSerialization service under the "CategoryList" key, inside a
 * root element named "Connectivity". It also turns a path chosen by the user into a session info
 * file path. It then creates an online session if that file is locked, or an offline one if it is
 * not.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Facade;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Manages the connections to the message sources/logs(#)
	/// to be visualized.
	/// </summary>
	public class ConnectivityService : IConnectivityService
	{
		#region IConnectivityService implementation
		public List<ILogCategory> CategoryList
		{
			get
			{
				return mCategoryList;
			}
		}

		public ILogCategory CreateCategory(string pName)
		{
			return new LogCategory(pName);
		}

		public ILogSource CreateSource(string pPath)
		{
			return new LogSource(pPath);
		}

		public ILogSession CreateSession(string pPath)
		{
			if (pPath == null)
				throw new ArgumentNullException("pPath");
			// Throws ArgumentException for any path that is not an existing log file or a session
			// folder.
			var sessionInfoPath = GetSessionInfoPath(pPath);
			// A locked session info file selects OnlineLogSession, which keeps polling for new
			// data; an unlocked one gets a plain LogSession.
			bool isLocked = Helper.IsFileLocked(sessionInfoPath);
			ILogSession session;
			if (isLocked)
				session = new OnlineLogSession(sessionInfoPath);
			else
				session = new LogSession(sessionInfoPath);
			return session;
		}

		public string GetSessionInfoPath(string pPath)
		{
			// A folder is treated as a session folder, and its session info file is checked. A
			// file must carry the log extension, compared case-insensitively, and the session info
			// file next to it must exist. So any log file inside a session folder resolves to that
			// folder's session info file.
			if (Directory.Exists(pPath))
				pPath = Path.Combine(pPath, Consts.SessionInfoFileName);
			if (!File.Exists(pPath))
				throw new ArgumentException("Specified log file does not exist: " + pPath);
			/// Get extension
			string ext = Path.GetExtension(pPath);
			if (ext.ToUpper() != "." + Consts.LogFileExtension.ToUpper())
				throw new ArgumentException("Specified file is not a log# file");
			/// Load the "SessionInfo.log#" file
			string folder = Path.GetDirectoryName(pPath);
			var sessionInfoPath = Path.Combine(folder, Consts.SessionInfoFileName);
			if (!File.Exists(sessionInfoPath))
				throw new ArgumentException("Session info file does not exist: " + sessionInfoPath);
			return sessionInfoPath;
		}

		public void LoadSettingsFrom(string pPath)
		{
			var container = AppFacade.Host.XSerializationService.Load(pPath);
			// Clearing first makes a reload replace the categories rather than add duplicates.
			CategoryList.Clear();
			container.ReadListInto("CategoryList", CategoryList, typeof(LogCategory));
		}

		public void SaveSettingsTo(string pPath)
		{
			/// Ensure folder is created
			var folder = Path.GetDirectoryName(pPath);
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			/// Save the settings file
			var container = AppFacade.Host.XSerializationService.Create("Connectivity");
			container.WriteList("CategoryList", CategoryList, false);
			container.Save(pPath);
		}

		public void LoadSettings()
		{
			string path = getFavoritesPath();
			// If no settings file exists yet, the list keeps its current contents.
			if (File.Exists(path))
				LoadSettingsFrom(path);
		}

		public void SaveSettings()
		{
			SaveSettingsTo(getFavoritesPath());
		}

		public ILogCategory AddLogCategory(string pName)
		{
			ILogCategory category = CreateCategory(pName);
			CategoryList.Add(category);
			SaveSettings();
			return category;
		}

		public bool IsCategoryExists(string pName)
		{
			// Names compare case-sensitively; AddLogCategory does no duplicate check of its own.
			return CategoryList.Exists(pCategory => pCategory.Name == pName);
		}

		public ILogSource AddSourceToCategory(string pPath, ILogCategory pCategory)
		{
			ILogSource source = CreateSource(pPath);
			pCategory.ProgramList.Add(source);
			SaveSettings();
			return source;
		}

		public void RemoveCategory(ILogCategory pCategory)
		{
			CategoryList.Remove(pCategory);
			SaveSettings();
		}

		public void RemoveProgramFromCategory(ILogCategory pCategory, ILogSource pSource)
		{
			pCategory.ProgramList.Remove(pSource);
			SaveSettings();
		}

		public void DeleteSessionPermanent(ILogCategory pCategory, ILogSource pSource, ILogSession pSession)
		{
			// Delete throws on a loaded session, so a loaded one is unloaded first.
			if (pSession.IsLoaded)
				pSession.Unload();
			pSession.Delete();
		}
		#endregion IConnectivityService implementation
		#region private fields
		private readonly List<ILogCategory> mCategoryList = new List<ILogCategory>();
		#endregion private fields
		#region private methods
		private string getFavoritesPath()
		{
			return AppFacade.Host.AppService.GetStorageFilePath(Consts.FavoritesSettingsFileName);
		}
		#endregion private methods
	}
}
