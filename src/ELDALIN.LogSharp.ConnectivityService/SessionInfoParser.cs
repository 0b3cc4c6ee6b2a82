using System;
using System.Collections.Generic;
using System.IO;

using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Contains the logic for reading from the session info log and obtaining information about a session
	/// </summary>
	public class SessionInfoParser
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="pSessionInfoPath">Path to the session info file</param>
		/// <param name="pIsOnline">Indicates that this is a live log session - the application is currently running</param>
		public SessionInfoParser(string pSessionInfoPath, bool pIsOnline)
		{
			// Reads the header and every page record present now. An offline parser closes the
			// file afterwards; an online one keeps it open for Read.
			if (pSessionInfoPath == null)
				throw new ArgumentNullException("pSessionInfoPath");
			string fileName = pSessionInfoPath;
			if (!File.Exists(fileName))
				throw new ArgumentException("Session info file does not exist: " + fileName);
			// ReadWrite sharing lets the file be read while the running program still writes to
			// it.
			var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite,
						4096, FileOptions.SequentialScan);
			mStreamReader = new StreamReader(stream);
			/// Read this one-time data
			try
			{
				readHeader(mStreamReader);
				readPages(mStreamReader);
			}
			catch
			{
				// Closes the file on a failed parse, then rethrows the original exception.
				mStreamReader.Close();
				throw;
			}
			/// If offline close it 
			if (!pIsOnline)
				mStreamReader.Close();
		}
		#region private fields
		private readonly List<PageInfo> mPageInfos = new List<PageInfo >();
		private bool mIsSessionClosed;
		private string mProgramName;
		private readonly List<string> mLevels = new List<string>(10);
		private DateTime mSessionStartDate;
		#endregion private fields

		public bool IsSessionClosed
		{
			get
			{
				return mIsSessionClosed;
			}
		}

		/// <summary>
		/// The severity levels that were registered for this session
		/// </summary>
		public IList<string> Levels
		{
			get
			{
				return mLevels;
			}
		}

		/// <summary>
		/// The list of pages that are presnt in this session info file so far
		/// </summary>
		public IList<PageInfo> PageInfoList
		{
			get
			{
				return mPageInfos;
			}
		}

		/// <summary>
		/// The name of the program that this session belongs to
		/// </summary>
		public string ProgramName
		{
			get
			{
				return mProgramName;
			}
		}

		/// <summary>
		/// The start date of this session
		/// </summary>
		public DateTime SessionStartDate
		{
			get
			{
				return mSessionStartDate;
			}
		}

		public void Close()
		{
			if (mStreamReader != null)
			{
				mStreamReader.Dispose();
				mStreamReader = null;
			}
		}

		/// <summary>
		/// Reads recent info from a live session
		/// </summary>
		/// <returns>True if there is more data, False if this session has ended</returns>
		public bool Read()
		{
			// The reader was closed when [Session Closed] was read.
			if (mIsSessionClosed)
				throw new InvalidOperationException("Cannot call this method. Session is closed.");
			if (mStreamReader == null)
				throw new InvalidOperationException("Cannot call this method in offline mode");
			// False only means the end of the current content; a live file can grow before the
			// next call.
			if (mStreamReader.EndOfStream)
				return false;
			readPages(mStreamReader);
			return true;
		}
		#region private members
		private StreamReader mStreamReader;

		private void ensureNotEndOfStream(StreamReader pStreamReader)
		{
			if (pStreamReader.EndOfStream)
				throw new ApplicationException("Unexpected file format. Reached end of file.");
		}

		private void ensureStringValue(string pText, string pConstant)
		{
			if (pText != pConstant)
			{
				string error = string.Format("Unexpected file format. Expected: {0} but was {1}",
						pConstant, pText);
				throw new ApplicationException(error);
			}
		}

		private PageInfo getLastPage()
		{
			int count = mPageInfos.Count;
			if (count == 0)
				return null;
			return mPageInfos[count - 1];
		}

		private void readConstantLine(StreamReader pStreamReader, string pConstant)
		{
			ensureNotEndOfStream(pStreamReader);
			string nextLine = pStreamReader.ReadLine();
			ensureStringValue(nextLine, pConstant);
		}

		private DateTime readDateValue(StreamReader pStreamReader, string pKey)
		{
			string val = readKeyValueLine(pStreamReader, pKey);
			return Helper.ParseTimeStampMustExist(val, Consts.TimeStampFormatString);
		}

		private void readHeader(StreamReader pStreamReader)
		{
			// The header must be, in this order: [Session Opened], then Program=, StartDate= and
			// Levels=. Anything else throws ApplicationException.
			readConstantLine(pStreamReader, "[Session Opened]");
			mProgramName = readKeyValueLine(pStreamReader, "Program");
			mSessionStartDate = readDateValue(pStreamReader, "StartDate");
			string[] levels = readListValue(pStreamReader, "Levels");
			mLevels.AddRange(levels);
		}

		private string readKeyValueLine(StreamReader pStreamReader, string pExpectedKey)
		{
			ensureNotEndOfStream(pStreamReader);
			string nextLine = pStreamReader.ReadLine();
			// The value cannot contain '='. For example, "Program=a=b" splits into 3 parts and is
			// rejected.
			string[] split = nextLine.Split('=');
			if (split.Length != 2)
			{
				string error = string.Format("Unexpected file format. Line format should be 'Key=Value' but was {0}",
						nextLine);
				throw new ApplicationException(error);
			}
			string key = split[0];
			if (key != pExpectedKey)
			{
				string error = string.Format("Unexpected file format. Key should be '{0}' but was {1}",
						pExpectedKey, key);
				throw new ApplicationException(error);

			}
			return split[1];
		}

		private string[] readListValue(StreamReader pStreamReader, string pKey)
		{
			string val = readKeyValueLine(pStreamReader, pKey);
			// For example, "Levels=DEBUG;INFO" gives DEBUG and INFO. An empty value gives one
			// empty string.
			return val.Split(';');
		}

		/// <summary>
		/// Parses all available pages and sees if any changes have occurred since last parsing.
		/// NOTE: It is assumed that no pages are ever deleted.
		/// </summary>
		/// <param name="pStreamReader">The reader to parse from</param>
		private void readPages(StreamReader pStreamReader)
		{
			while (!mStreamReader.EndOfStream)
			{
				string line = pStreamReader.ReadLine();
				/// If session closed then finish parsing and dispose of reader
				if (line == "[Session Closed]")
				{
					mIsSessionClosed = true;
					mStreamReader.Close();
					break;
				}
				else
				{
					PageInfo lastPage = getLastPage();
					/// Create page
					if (lastPage == null || lastPage.IsClosed)
					{
						ensureStringValue(line, "[Page Opened]");
						string indexString = readKeyValueLine(pStreamReader, "Index");
						int index = int.Parse(indexString);
						/// Ensure indexes in correct order
						int expectedCount = mPageInfos.Count + 1;
						if (index != expectedCount)
							throw new ApplicationException("Unexpected page index:" + index);
						PageInfo page = new PageInfo() { Index = index };
						page.DateStarted = readDateValue(pStreamReader, "StartDate");
						/// Add it to the list (it's deemed as incomplete now)
						mPageInfos.Add(page);
					}
					else /// Close page
					{
						ensureStringValue(line, "[Page Closed]");
						PageInfo thePage = lastPage;
						thePage.DateEnded = readDateValue(pStreamReader, "EndDate");
						string[] counters = readListValue(pStreamReader, "Counters");
						foreach (string counter in counters)
						{
							// For example, "Counters=INFO:12;WARN:3" gives INFO=12 and WARN=3. A
							// repeated level makes Dictionary.Add throw.
							string[] keyValue = counter.Split(':');
							if (keyValue.Length != 2)
								throw new ApplicationException("Counter format invalid: " + counter);
							string key = keyValue[0];
							int value = int.Parse(keyValue[1]);
							// Case-sensitive match against the Levels from the header.
							if (!mLevels.Contains(key))
								throw new ApplicationException("Counter level was not specified in header: " + key);
							thePage.SeverityCounters.Add(key, value);
						}
					}
				}
			}
		}
		#endregion private members
	}
}
