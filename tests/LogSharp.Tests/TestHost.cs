using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Facade;
using ELDALIN.LogSharp.Services;
using ELDALIN.LogSharp.UI;
using ELDALIN.LogSharp.XSerializationService;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LogSharp.Tests
{
    /// <summary>
    /// Joins the services as Program.Main does, with the storage folder in a temp folder,
    /// and writes log# sessions for the tests.
    /// </summary>
    internal static class TestHost
    {
        /// <summary>
        /// These are the session's levels in order, ';'-separated as SessionInfo's "Levels=" line
        /// writes them.
        /// </summary>
        public const string Levels = "Debug;Info;Warning;Error;Fatal";
        /// <summary>
        /// The UI is initialized once per process, so all Ui tests share one MainForm.
        /// </summary>
        private static bool sIsUiStarted;

        static TestHost()
        {
            // The variable is set before AppService.Init, so the storage folder is created under
            // temp.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
            IAppService appService = new AppService();
            appService.Init();
            IXSerializationService xSerializationService = new XSerializationService();
            // This registers the assembly that ConnectivityService lives in with the
            // XSerializationService.
            xSerializationService.AddKnownAssembly(typeof(ConnectivityService).Assembly);
            AppFacade.Init(appService, xSerializationService, new ParsingService(), new ConnectivityService());
        }

        public static IServiceHost Host
        {
            get { return AppFacade.Host; }
        }

        /// <summary>
        /// The UI as Program.Main starts it; the main window is created and not shown.
        /// </summary>
        public static MainForm StartUi()
        {
            if (!sIsUiStarted)
            {
                UiService.Instance.Init();
                sIsUiStarted = true;
            }
            return UiService.Instance.MainForm;
        }

        public static string NewFolder()
        {
            // A new GUID per call keeps tests from sharing files. The folders are not deleted.
            string path = Path.Combine(Path.GetTempPath(), "LogSharpTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string Line(string pTime, string pThread, string pLevel, string pLogger, string pMessage)
        {
            // Fields are joined by '|' and end in "|\r\n": Line("t","Main","Info","L","M") gives
            // "t|Main|Info|L|M|\r\n".
            return string.Join("|", pTime, pThread, pLevel, pLogger, pMessage) + "|\r\n";
        }

        /// <summary>
        /// Writes a session folder: its pages, and a SessionInfo.log# that opens and closes them.
        /// With pIsOpen, the last page and the session stay open.
        /// </summary>
        public static string WriteSession(string pSourceFolder, string pStamp, bool pIsOpen, params string[] pPages)
        {
            string folder = Path.Combine(pSourceFolder, pStamp);
            Directory.CreateDirectory(folder);
            StringBuilder info = new StringBuilder();
            info.Append("[Session Opened]\r\nProgram=App.exe\r\nStartDate=" + pStamp + "\r\nLevels=" + Levels + "\r\n");
            for (int i = 0; i < pPages.Length; i++)
            {
                File.WriteAllText(Path.Combine(folder, (i + 1) + ".log#"), pPages[i]);
                // Every page's StartDate is the session stamp, not the time of its first line.
                info.Append(PageOpened(i + 1, pStamp));
                // An open session leaves its last page without [Page Closed] and has no [Session
                // Closed].
                if (!pIsOpen || i < pPages.Length - 1)
                    info.Append(PageClosed(pPages[i]));
            }
            if (!pIsOpen)
                info.Append("[Session Closed]\r\n");
            File.WriteAllText(Path.Combine(folder, Consts.SessionInfoFileName), info.ToString());
            return folder;
        }

        public static string PageOpened(int pIndex, string pStamp)
        {
            return "[Page Opened]\r\nIndex=" + pIndex + "\r\nStartDate=" + pStamp + "\r\n";
        }

        public static string PageClosed(string pPage)
        {
            // EndDate is the last line's first field. Counters count field 2, the level, per
            // session level: 4 lines give "Debug:0;Info:2;Warning:1;Error:1;Fatal:0".
            string[][] fields = pPage.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pLine => pLine.Split('|')).ToArray();
            IEnumerable<string> counters = Levels.Split(';')
                .Select(pLevel => pLevel + ":" + fields.Count(pFields => pFields[2] == pLevel));
            return "[Page Closed]\r\nEndDate=" + fields.Last()[0] + "\r\nCounters=" + string.Join(";", counters) + "\r\n";
        }

        /// <summary>
        /// A page of pCount messages, one a second from pStart, at the levels Info, Warning, Error in turn.
        /// </summary>
        public static string Page(DateTime pStart, int pCount, string pThread)
        {
            string[] levels = { "Info", "Warning", "Error" };
            StringBuilder page = new StringBuilder();
            for (int i = 0; i < pCount; i++)
            {
                page.Append(Line(pStart.AddSeconds(i).ToString(Consts.TimeStampFormatString), pThread,
                    levels[i % 3], "App.Module.Part" + i, "Message " + i));
            }
            return page.ToString();
        }
    }
}
