using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Services;
using ELDALIN.LogSharp.XSerializationService;
using Xunit;

namespace LogSharp.Tests
{
    public class ParsingServiceTests
    {
        /// <summary>
        /// Each reader gets its own fresh folder, so pages from different tests never mix. The
        /// levels are the five session levels: Debug, Info, Warning, Error and Fatal.
        /// </summary>
        private static ILogPageReader createReader(string pPageText)
        {
            string path = Path.Combine(TestHost.NewFolder(), "1.log#");
            File.WriteAllText(path, pPageText);
            return TestHost.Host.ParsingService.CreatePageReader(path, new LogMessageFormat(TestHost.Levels.Split(';')));
        }

        [Fact]
        public void ReadsEachMessageOfAPage()
        {
            ILogPageReader reader = createReader(
                TestHost.Line("2010-06-18 10-00-01,000", "Main", "Info", "App.Core.Loader", "Loaded 3 modules") +
                TestHost.Line("2010-06-18 10-00-02,500", "Worker-1", "Error", "App.Net.Client", "Connection lost"));

            // Index counts from 1 within the page, so the first line read has Index 1.
            IList<ILogMessage> messages = reader.Read();

            Assert.False(reader.IsError);
            Assert.Equal(2, messages.Count);
            Assert.Equal(1, messages[0].Index);
            // The stamp uses dashes between hour, minute and second and a comma before the
            // milliseconds, so "10-00-02,500" gives 500 ms.
            Assert.Equal(new DateTime(2010, 6, 18, 10, 0, 1), messages[0].TimeStamp);
            Assert.Equal("Main", messages[0].Thread);
            Assert.Equal("Info", messages[0].Severity);
            Assert.Equal("App.Core.Loader", messages[0].Logger);
            Assert.Equal("Loaded 3 modules", messages[0].Message);
            Assert.Equal(2, messages[1].Index);
            Assert.Equal(new DateTime(2010, 6, 18, 10, 0, 2, 500), messages[1].TimeStamp);
            Assert.Equal("Error", messages[1].Severity);
        }

        /// <summary>
        /// There are two kinds of bad line: a level the session never listed, and a last line
        /// without the closing "|\r\n". In both cases Read keeps the messages before it and sets
        /// IsError.
        /// </summary>
        [Theory]
        [InlineData("2010-06-18 10-00-03,000|Main|Trace|App.Core|A level the session did not register|\r\n")]
        [InlineData("2010-06-18 10-00-03,000|Main|Info|App.Core|A line that breaks off")]
        public void StopsWithAnErrorAtABadLine(string pBadLine)
        {
            ILogPageReader reader = createReader(
                TestHost.Line("2010-06-18 10-00-01,000", "Main", "Info", "App.Core", "Good") + pBadLine);

            IList<ILogMessage> messages = reader.Read();

            Assert.True(reader.IsError);
            Assert.Equal("Good", Assert.Single(messages).Message);
        }
    }

    public class ConnectivityServiceTests
    {
        /// <summary>
        /// The stamp is both the session folder's name and its StartDate, and it equals Start.
        /// </summary>
        private const string Stamp = "2010-06-18 10-00-00,000";
        private static readonly DateTime Start = new DateTime(2010, 6, 18, 10, 0, 0);

        [Fact]
        public void LoadsAClosedSessionWithItsPages()
        {
            // Page 1 has 4 messages from Start+1s. Page 2 has 2 messages from Start+5min.
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, false,
                TestHost.Page(Start.AddSeconds(1), 4, "Main"), TestHost.Page(Start.AddMinutes(5), 2, "Worker"));

            ILogSession session = new ConnectivityService().CreateSession(folder);
            session.Load();

            Assert.False(session.IsOnline);
            Assert.Equal("App.exe", session.ProgramName);
            Assert.Equal(TestHost.Levels.Split(';'), session.Levels);
            Assert.Equal(Start, session.DateStarted);
            IList<ILogPage> pages = session.TakeSnapshot().PageList;
            Assert.Equal(new[] { 1, 2 }, pages.Select(pPage => pPage.Index));
            // Every page's StartDate in SessionInfo is the session stamp, so page 1 starts at
            // Start and not at its first line. EndDate is the last line's time: Start+1s+3s =
            // Start+4s.
            Assert.Equal(Start, pages[0].DateStarted);
            Assert.Equal(Start.AddSeconds(4), pages[0].DateEnded);
            // Levels cycle Info, Warning, Error, so 4 messages give Info 2, Warning 1 and Error 1.
            // Fatal is still counted, as 0.
            Assert.Equal(2, pages[0].LevelCounters["Info"]);
            Assert.Equal(1, pages[0].LevelCounters["Warning"]);
            Assert.Equal(0, pages[1].LevelCounters["Fatal"]);
            Assert.True(pages[1].IsExist);
        }

        [Fact]
        public void GetSessionInfoPathFindsTheSessionOfAPageAndRefusesWhatIsNoSession()
        {
            string source = TestHost.NewFolder();
            string folder = TestHost.WriteSession(source, Stamp, false, TestHost.Page(Start, 1, "Main"));
            string textFile = Path.Combine(folder, "notes.txt");
            File.WriteAllText(textFile, "not a log");
            IConnectivityService service = new ConnectivityService();

            // A page path maps to the SessionInfo beside it. A missing path, a file that is not a
            // page, and a folder without SessionInfo all throw ArgumentException.
            Assert.Equal(Path.Combine(folder, Consts.SessionInfoFileName), service.GetSessionInfoPath(Path.Combine(folder, "1.log#")));
            Assert.Throws<ArgumentException>(() => service.GetSessionInfoPath(Path.Combine(folder, "missing")));
            Assert.Throws<ArgumentException>(() => service.GetSessionInfoPath(textFile));
            Assert.Throws<ArgumentException>(() => service.GetSessionInfoPath(source));
        }

        [Fact]
        public void LogSourceFindsItsFolderFromAnyOfItsPaths()
        {
            string programFolder = TestHost.NewFolder();
            // This is the layout beside the program: log#/(App.exe)/<stamp>. The source's Name is
            // "App", without ".exe" or the parentheses.
            string sourceFolder = Path.Combine(programFolder, "log#", "(App.exe)");
            string session = TestHost.WriteSession(sourceFolder, Stamp, false, TestHost.Page(Start, 1, "Main"));
            string exe = Path.Combine(programFolder, "App.exe");
            File.WriteAllText(exe, string.Empty);
            IConnectivityService service = new ConnectivityService();

            // The session folder, the source folder, a page and the exe all resolve to the same
            // source folder.
            foreach (string path in new[] { session, sourceFolder, Path.Combine(session, "1.log#"), exe })
            {
                ILogSource source = service.CreateSource(path);
                Assert.Equal(sourceFolder, source.LogDirectory);
                Assert.Equal("App", source.Name);
            }
        }

        [Fact]
        public void GetSessionsListsTheSessionFoldersNewestFirst()
        {
            string sourceFolder = TestHost.NewFolder();
            // The sessions are written out of order, and they come back newest first by
            // DateStarted. The stamp-named folder without SessionInfo is left out. So is the
            // session whose folder name is no stamp.
            TestHost.WriteSession(sourceFolder, "2010-06-18 10-00-00,000", false, TestHost.Page(Start, 1, "Main"));
            TestHost.WriteSession(sourceFolder, "2011-01-02 08-30-00,000", false, TestHost.Page(Start, 1, "Main"));
            TestHost.WriteSession(sourceFolder, "2010-12-24 18-00-00,000", false, TestHost.Page(Start, 1, "Main"));
            Directory.CreateDirectory(Path.Combine(sourceFolder, "2012-01-01 00-00-00,000"));
            TestHost.WriteSession(sourceFolder, "Not a session", false, TestHost.Page(Start, 1, "Main"));

            IList<ILogSession> sessions = new ConnectivityService().CreateSource(sourceFolder).GetSessions();

            Assert.Equal(new[] { new DateTime(2011, 1, 2, 8, 30, 0), new DateTime(2010, 12, 24, 18, 0, 0), Start },
                sessions.Select(pSession => pSession.DateStarted));
        }

        [Fact]
        public void ASessionHeldOpenIsOnlineAndRaisesPageAddedForANewPage()
        {
            // With pIsOpen the last page and the session are never closed, so the session loads as
            // online.
            string folder = TestHost.WriteSession(TestHost.NewFolder(), Stamp, true, TestHost.Page(Start, 2, "Main"));
            // The writer stays open for the whole test, as a running program's would. ReadWrite
            // sharing lets the service still open the file.
            using (FileStream sessionInfo = new FileStream(Path.Combine(folder, Consts.SessionInfoFileName),
                FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                IOnlineLogSession session = Assert.IsAssignableFrom<IOnlineLogSession>(new ConnectivityService().CreateSession(folder));
                // A 100 ms refresh lets the new page arrive well inside the 10 s wait below.
                session.RefreshInterval = TimeSpan.FromMilliseconds(100);
                ManualResetEventSlim pageAdded = new ManualResetEventSlim();
                session.PageAdded += delegate { pageAdded.Set(); };
                session.Load();
                Assert.True(session.IsOnline);

                string page2 = TestHost.Page(Start.AddMinutes(5), 3, "Main");
                // The page file is written before the SessionInfo lines that announce it, so it
                // exists when the service reads them.
                File.WriteAllText(Path.Combine(folder, "2.log#"), page2);
                byte[] lines = Encoding.ASCII.GetBytes(TestHost.PageClosed(TestHost.Page(Start, 2, "Main")) + TestHost.PageOpened(2, Stamp));
                sessionInfo.Write(lines, 0, lines.Length);
                sessionInfo.Flush();

                Assert.True(pageAdded.Wait(TimeSpan.FromSeconds(10)));
                IList<ILogPage> pages = session.TakeSnapshot().PageList;
                Assert.Equal(2, pages.Count);
                Assert.False(pages[0].IsOnline);
                Assert.True(pages[1].IsOnline);
                Assert.Equal(3, pages[1].MessageList.Count);
                // The session is unloaded while the writer is still open.
                session.Unload();
            }
        }

        [Fact]
        public void FavoritesAddedAreLoadedBackFromFavoritesXml()
        {
            string sourceFolder = TestHost.NewFolder();
            // The service starts from a deleted favorites file, so no categories are left over
            // from other tests.
            ConnectivityService service = newServiceWithoutFavorites();

            ILogCategory category = service.AddLogCategory("Servers");
            ILogSource source = service.AddSourceToCategory(sourceFolder, category);

            Assert.True(service.IsCategoryExists("Servers"));
            Assert.Same(source, Assert.Single(Assert.Single(service.CategoryList).ProgramList));
            // A second service reading the file proves that adding a category and a source saved
            // the favorites at once.
            ConnectivityService reloaded = new ConnectivityService();
            reloaded.LoadSettings();
            ILogCategory loaded = Assert.Single(reloaded.CategoryList);
            Assert.Equal("Servers", loaded.Name);
            Assert.Equal(sourceFolder, Assert.Single(loaded.ProgramList).LogDirectory);
        }

        [Fact]
        public void FavoritesRemovedStayRemovedAfterAReload()
        {
            ConnectivityService service = newServiceWithoutFavorites();
            ILogCategory kept = service.AddLogCategory("Kept");
            ILogSource source = service.AddSourceToCategory(TestHost.NewFolder(), kept);
            ILogCategory removed = service.AddLogCategory("Removed");

            service.RemoveProgramFromCategory(kept, source);
            service.RemoveCategory(removed);

            // Reloading from the file shows the removals were saved too.
            service.LoadSettings();
            ILogCategory loaded = Assert.Single(service.CategoryList);
            Assert.Equal("Kept", loaded.Name);
            Assert.Empty(loaded.ProgramList);
        }

        [Fact]
        public void DeleteSessionPermanentDeletesAListedSessionThatWasLoaded()
        {
            string sourceFolder = TestHost.NewFolder();
            string folder = TestHost.WriteSession(sourceFolder, Stamp, false, TestHost.Page(Start, 2, "Main"));
            // A second session makes the source list two, so exactly one must remain after the
            // delete.
            TestHost.WriteSession(sourceFolder, "2011-01-01 00-00-00,000", false, TestHost.Page(Start, 2, "Main"));
            ConnectivityService service = newServiceWithoutFavorites();
            ILogCategory category = service.AddLogCategory("Servers");
            ILogSource source = service.AddSourceToCategory(sourceFolder, category);
            ILogSession session = source.GetSessions().Single(pSession => pSession.DateStarted == Start);
            // The session is loaded first, so the delete covers a session in use.
            session.Load();

            service.DeleteSessionPermanent(category, source, session);

            Assert.False(Directory.Exists(folder));
            Assert.Single(source.GetSessions());
        }

        [Fact]
        public void XSerializationKeepsACategoryWithItsSources()
        {
            IConnectivityService service = new ConnectivityService();
            ILogCategory category = service.CreateCategory("Servers");
            ILogSource source = service.CreateSource(TestHost.NewFolder());
            // A RefreshInterval other than the default proves the copies carry it.
            source.RefreshInterval = TimeSpan.FromSeconds(5);
            category.ProgramList.Add(source);
            string file = Path.Combine(TestHost.NewFolder(), "Category.xml");

            // A file round trip and an in-memory clone must each give a separate object with the
            // same values.
            TestHost.Host.XSerializationService.SaveObject(file, (IXSerializable)category);
            ILogCategory loaded = (ILogCategory)TestHost.Host.XSerializationService.LoadObject<IXSerializable>(file);
            ILogCategory clone = (ILogCategory)TestHost.Host.XSerializationService.CloneObject((IXSerializable)category);

            foreach (ILogCategory copy in new[] { loaded, clone })
            {
                Assert.NotSame(category, copy);
                Assert.Equal("Servers", copy.Name);
                ILogSource copiedSource = Assert.Single(copy.ProgramList);
                Assert.Equal(source.LogDirectory, copiedSource.LogDirectory);
                Assert.Equal(source.Name, copiedSource.Name);
                Assert.Equal(TimeSpan.FromSeconds(5), copiedSource.RefreshInterval);
            }

            // A null list item, and a null written with the third argument true, both read back as
            // null.
            XSerializationElement element = new XSerializationElement("Root");
            element.Write("Items", new List<object> { "First", null });
            element.Write("Nothing", null, true);
            Assert.Equal(new object[] { "First", null }, element.ReadList("Items").Cast<object>());
            Assert.Null(element.Read<string>("Nothing"));
        }

        private static ConnectivityService newServiceWithoutFavorites()
        {
            // The storage path lies in the temp folder TestHost set up, so only test data is
            // deleted.
            File.Delete(TestHost.Host.AppService.GetStorageFilePath(Consts.FavoritesSettingsFileName));
            ConnectivityService service = new ConnectivityService();
            service.LoadSettings();
            Assert.Empty(service.CategoryList);
            return service;
        }
    }

    public class AppServiceTests
    {
        [Fact]
        public void InitCreatesTheStorageFolderAndLogAppendsToLogSharpLogThere()
        {
            // XDG_CONFIG_HOME points to a fresh folder for this test and is restored afterwards,
            // since TestHost's setting serves every other test. Test parallelization is off, so no
            // other test sees the change.
            string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string newHome = TestHost.NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", newHome);
            try
            {
                IAppService appService = new AppService();
                appService.Init();
                Assert.True(Directory.Exists(Path.Combine(newHome, "ELDALIN", "LogSharp")));

                // The first line is formatted with its argument ("First 1"). Lines are appended in
                // call order, and an exception adds its type and message.
                appService.Log("First {0}", 1);
                appService.Log("Second", new InvalidOperationException("Broken"));

                string log = File.ReadAllText(Path.Combine(newHome, "ELDALIN", "LogSharp", "LogSharp.log"));
                Assert.True(log.IndexOf("First 1") < log.IndexOf("Second"));
                Assert.Contains("InvalidOperationException: Broken", log);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            }
        }
    }
}
