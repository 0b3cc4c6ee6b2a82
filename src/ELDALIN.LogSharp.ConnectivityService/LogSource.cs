using System;
using System.Collections.Generic;
using System.IO;

using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Represents a program's log folder and the sessions it contains
	/// </summary>
	internal class LogSource : ILogSource, IXSerializable
	{
		/// <summary>
		/// Leaves every field unset, with RefreshInterval at TimeSpan.MinValue, until Load reads
		/// the serialized fields.
		/// </summary>
		public LogSource()
		{
		}

		/// <summary>
		/// Initializes the program based on the specified path
		/// </summary>
		/// <param name="pPath">
		/// This can either point to:
		/// 1. An executable or a dll
		/// 2. A log# file that lies in a session folder or source folder
		/// 3. A source folder
		/// 4. A session folder that contains a SessionInfo.log# file
		/// </param>
		public LogSource(string pPath)
		{
			if (pPath == null)
				throw new ArgumentNullException("pPath");
			// Directories are tried before files; a path that is neither throws.
			if (Directory.Exists(pPath))
				initializeFromDirectoryPath(pPath);
			else if (File.Exists(pPath))
				initializeFromFilePath(pPath);
			else
				throw new ArgumentException("File or directory does not exist: " + pPath);
		}
		#region ILogSource implementation
		public string LogDirectory
		{
			get
			{
				return mLogDirectory;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				if (value == string.Empty)
					throw new ArgumentException("Name cannot be empty");
				mName = value;
			}
		}

		public TimeSpan RefreshInterval
		{
			get
			{
				return mRefreshInterval;
			}
			set
			{
				mRefreshInterval = value;
			}
		}

		public IList<ILogSession> GetSessions()
		{
			// Returns null, not an empty list, when the log directory is gone, so callers must
			// test for null.
			if (!Directory.Exists(mLogDirectory))
				return null;
			List<ILogSession> sessions = new List<ILogSession>();
			/// For every session folder
			string[] dirs = Directory.GetDirectories(mLogDirectory);
			foreach (string dir in dirs)
			{
				string dirName = Path.GetFileName(dir);
				/// See if folder is a session folder
				DateTime date = Helper.ParseTimeStamp(dirName, Consts.TimeStampFormatString);
				// MinValue means the folder name did not parse as a time stamp, so it is not a
				// session folder.
				if (date == DateTime.MinValue)
					continue;
				/// See if session folder contains a session info file
				string path = Path.Combine(dir, Consts.SessionInfoFileName);
				if (!File.Exists(path))
					continue;
				/// Create appropriate session type (online/offline)
				bool isLocked = Helper.IsFileLocked(path);
				ILogSession session;
				// A locked session info file is taken to mean the session is still being written,
				// so only that case becomes an online session and gets this source's refresh
				// interval.
				if (isLocked)
					session = new OnlineLogSession(path) { RefreshInterval = mRefreshInterval };
				else
					session = new LogSession(path);
				sessions.Add(session);
			}
			/// Order by date found (newest first)
			Comparison<ILogSession > sortComparer = (pX, pY) =>
				{
					// The negated comparison puts the latest DateStarted first.
					return -DateTime.Compare(pX.DateStarted , pY.DateStarted);
				};
			sessions.Sort(sortComparer);
			return sessions;
		}
		#endregion ILogSource implementation
		#region IXSerializable implementation
		public void Load(IInputXSerializationElement pElem)
		{
			pElem.ReadObjectFields(this);
		}

		public void Save(IOutputXSerializationElement pElem)
		{
			pElem.WriteObjectFields(this);
		}
		#endregion IXSerializable implementation
		#region non-public fields
		[XSerializableField]
		private string mLogDirectory;
		[XSerializableField]
		private string mName;
		[XSerializableField]
		private TimeSpan mRefreshInterval = TimeSpan.MinValue;
		#endregion non-public fields
		#region private methods
		/// <summary>
		/// Initializes the program based on the information provided 
		/// in an executable or dll
		/// </summary>
		/// <param name="pPath">
		/// Path to an "executable" or "dll"
		/// </param>
		private void initializeFromBinPath(string pPath)
		{
			/// Get folder where the executable/dll is located
			string programFolder = Path.GetDirectoryName(pPath);
			/// Append the "log#" folder name to this folder path
			string logPath = Path.Combine(programFolder, Consts.LogFileExtension);
			/// Get exe/dll file name
			string programName = Path.GetFileName(pPath);
			/// Append parentheses around it
			programName = string.Format("({0})", programName);
			/// Append the string obtained to the path obtained earlier
			string finalLogPath = Path.Combine(logPath, programName);
			// For "C:\App\foo.exe" this gives "C:\App\<log extension>\(foo.exe)", whose Name
			// becomes "foo".
			initializeFromSourceFolderPath(finalLogPath);
		}

		private void initializeFromDirectoryPath(string pPath)
		{
			/// See if we've got a session folder
			var infoPath = Path.Combine(pPath, Consts.SessionInfoFileName);
			if (File.Exists(infoPath))
				initializeFromSessionFolderPath(pPath);
			else
				initializeFromSourceFolderPath(pPath);
		}

		private void initializeFromFilePath(string pPath)
		{
			pPath = Path.GetFullPath(pPath);
			string extension = Path.GetExtension(pPath).ToLower();
			// Both sides are lowercased, so the extension match ignores case.
			if (extension == "." + Consts.LogFileExtension.ToLower())
			{
				// A log file named "source" sits directly in the source folder, so its own folder
				// is the source.
				if (Path.GetFileNameWithoutExtension(pPath).ToLower() == "source")
				{
					string programFolder = Path.GetDirectoryName(pPath);
					initializeFromSourceFolderPath(programFolder);
				}
				else
					initializeFromLogFilePath(pPath);
			}
			else if (extension == ".exe" || extension == ".dll")
				initializeFromBinPath(pPath);
			else
				throw new NotSupportedException("Cannot initialize a program from "
					+ "the specified file: " + pPath);
		}

		/// <summary>
		/// Initializes a log source from a log file (log# file located 
		/// in a session folder)
		/// </summary>
		/// <param name="pPath">Path to the log file</param>
		private void initializeFromLogFilePath(string pPath)
		{
			/// Get session folder to which this log file belongs
			var sessionFolder = Path.GetDirectoryName(pPath);
			// Two levels up: log file, then session folder, then source folder.
			var sourceFolder = Path.GetDirectoryName(sessionFolder);
			initializeFromSourceFolderPath(sourceFolder);
		}

		private void initializeFromSourceFolderPath(string pPath)
		{
			mLogDirectory = pPath;
			// GetFileNameWithoutExtension cuts at the last dot, so "(foo.exe)" becomes "(foo" and
			// the closing parenthesis goes with the extension.
			mName = Path.GetFileNameWithoutExtension(pPath);
			// Only leading parentheses are removed, turning "(foo" into "foo".
			mName = mName.TrimStart(new char[] { '(' });
		}

		private void initializeFromSessionFolderPath(string pPath)
		{
			string logFolder = Path.GetDirectoryName(pPath);
			initializeFromSourceFolderPath(logFolder);
		}
		#endregion private methods
	}
}
