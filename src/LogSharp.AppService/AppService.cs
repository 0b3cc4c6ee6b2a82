/*
 * Builds application folder and file paths and appends diagnostic entries to a log file. Per-user
 * storage is the roaming application data folder, then the company name resource, then a fixed
 * application subfolder, and the log file sits there. Init creates that folder; without it, log
 * writes fail and are swallowed.
 */
using System;
using System.IO;
using System.Text;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Services.Properties;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Schnittstelle fuer den Zugriff auf die Anwendungsverzeichnisse
	/// </summary>
	public class AppService : IAppService
	{
		#region Attributes
		#region Konst

		private const String AppName = "LogSharp";

		#endregion
		#endregion

		#region Properties
		public String CompanyName
		{
			get { return Resources.CompanyName; }
		}
		public String AppBinFolder
		{
			get { return AppDomain.CurrentDomain.SetupInformation.ApplicationBase; }
		}
		public String LogFilePath
		{
			get { return GetStorageFilePath("LogSharp.log"); }
		}
		public String ProductName
		{
			get { return Resources.ProductName; }
		}
		public String ProductNameVersion
		{
			get { return ProductName + " " + ProductVersion; }
		}
		public String ProductVersion
		{
			get { return Resources.Version; }
		}
		#endregion

		#region Access
		public String GetLocalFilePath(String pFileName)
		{
			return Path.Combine(AppBinFolder, pFileName);
		}
		public String GetStorageFilePath(String pFileName)
		{
			return Path.Combine(GetStoragePath(), pFileName);
		}
		public String GetStoragePath()
		{
			// For example, application data "D:\Data" and company "X" give "D:\Data\X\LogSharp".
			String _Path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			_Path = Path.Combine(_Path, CompanyName);
			_Path = Path.Combine(_Path, AppName);
			return _Path;
		}
		public void Log(String pMsg, params Object[] pArgs)
		{
			Log(pMsg, null, pArgs);
		}
		public void Log(String pMsg, Exception pException, params Object[] pArgs)
		{
			StringBuilder _Sb = new StringBuilder();
			_Sb.AppendFormat("Time: {0}", DateTime.Now);
			_Sb.AppendLine();
			// pMsg is a composite format string: a placeholder without a matching argument throws
			// FormatException here, before the try block.
			_Sb.AppendFormat(pMsg, pArgs);
			_Sb.AppendLine();
			if (pException != null)
			{
				_Sb.AppendLine(pException.ToString());
			}
			else
			{
				// Without an exception, the current call stack is written instead, so each entry
				// shows where Log was called.
				_Sb.AppendLine(Environment.StackTrace);
			}
			_Sb.AppendLine();
			_Sb.AppendLine();
			try
			{
				File.AppendAllText(LogFilePath, _Sb.ToString());
			}
			catch (Exception)
			{}
		}
		#endregion

		public void Init()
		{
			// Creates missing parent folders too and does nothing if the folder already exists.
			Directory.CreateDirectory(GetStoragePath());
		}
	}
}
