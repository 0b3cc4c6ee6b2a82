/*
 * Declares the contracts the rest of the program works through, with a service host exposing app,
 * connectivity, parsing and serialization services. By their signatures, categories hold sources,
 * a source lists sessions, a session snapshot lists pages, and a page holds messages, which a
 * reader from the parsing service produces for a given message format. Settings objects round-trip
 * through paired input and output serialization elements.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ELDALIN.LogSharp.Common
{
    public interface IAppService
    {
        string AppBinFolder { get; }
        string ProductName { get; }
        string ProductNameVersion { get; }
        string LogFilePath { get; }
        string ProductVersion { get; }

        string GetLocalFilePath(string pFileName);
        string GetStorageFilePath(string pFileName);
        string GetStoragePath();
        void Init();
        void Log(string pMsg, params object[] pArgs);
        /// <summary>
        /// Because pArgs is params object[], a call whose second argument is an Exception binds
        /// here rather than to the plain overload.
        /// </summary>
        void Log(string pMsg, System.Exception pException, params object[] pArgs);
    }

    public interface IConnectivityService
    {
        List<ILogCategory> CategoryList { get; }

        ILogCategory CreateCategory(string pName);
        ILogSource CreateSource(string pPath);
        void LoadSettingsFrom(string fromPath);
        void SaveSettingsTo(string toPath);
        ILogSession CreateSession(string pLogFilePath);
        string GetSessionInfoPath(string pPath);
        void LoadSettings();
        void SaveSettings();
        ILogCategory AddLogCategory(string pName);
        bool IsCategoryExists(string pName);
        ILogSource AddSourceToCategory(string pPath, ILogCategory pCategory);
        void RemoveCategory(ILogCategory pCategory);
        void RemoveProgramFromCategory(ILogCategory pCategory, ILogSource pSource);
        void DeleteSessionPermanent(ILogCategory pCategory, ILogSource pSource, ILogSession pSession);
    }

    /// <summary>
    /// Read side of serialization: values are looked up by key, nested data is reached through
    /// GetChildElement, and IsChildElementExist lets callers test for a child before descending.
    /// </summary>
    public interface IInputXSerializationElement
    {
        IInputXSerializationElement GetChildElement(String pKey);

        T Read<T>(String pKey);
        object Read(string pKey, Type pType);

        void Read<T>(String pKey, out T pValue);
        /// <summary>
        /// Fills an object the caller already holds instead of creating one; the constraint limits
        /// it to reference types that load themselves through IXSerializable.
        /// </summary>
        void ReadInto<T>(String pKey, T pValue) where T : class, IXSerializable;

        void ReadListInto(string pKey, System.Collections.IList pList);
        /// <summary>
        /// These overloads differ only in how the item type is given: not at all, as a runtime
        /// Type, or as TItem.
        /// </summary>
        void ReadListInto(string pKey, System.Collections.IList pList, Type pItemType);
        void ReadListInto<TItem>(string pKey, System.Collections.IList pList);
        void ReadObjectFields(object pObject);
        System.Collections.IList ReadList(string pKey);

        Boolean IsChildElementExist(String pKey);
    }

    public interface ILogCategory
    {
        string Name { get; set; }
        List<ILogSource> ProgramList { get; }
    }

    public interface ILogMessage
    {
        int Index { get; }
        System.DateTime TimeStamp { get; }
        string Severity { get; }
        string Logger { get; }
        string Thread { get; }
        string Message { get; }
    }

    public interface ILogMessageFormat
    {
        IList<string> Levels { get; }
    }

    /// <summary>
    /// IsExist has no setter, so UpdateExistStatus is the way to refresh it; Load and Unload pair
    /// with IsLoaded.
    /// </summary>
    public interface ILogPage
    {
        System.DateTime DateEnded { get;}
        System.DateTime DateStarted { get; }
        bool HadParsingError { get; }
        int Index { get; }
        bool IsLoaded { get; }
        bool IsOnline { get; }
        Dictionary<string, int> LevelCounters { get;}
        IList<ILogMessage> MessageList { get; }
        string PagePath { get; }
        ILogSession Session { get; }
        bool IsExist { get; }

        void Load();
        void Unload();
        void UpdateExistStatus();
    }

    /// <summary>
    /// Read and MessageList both yield ILogMessage lists; Close is the only release member, so
    /// callers invoke it after reading.
    /// </summary>
    public interface ILogPageReader
    {
        IList<ILogMessage> Read();
        bool IsError { get; }
        IList<ILogMessage> MessageList { get; }
        void Close();
    }
    public interface ILogSession
    {
        System.DateTime DateStarted { get; }
        bool IsLoaded { get; }
        bool IsOnline { get; }
        IList<string> Levels { get; }
        ILogMessageFormat LogMessageFormat { get; }
        string SessionPath { get; }
        string ProgramName { get; }

        void Load();
        /// <summary>
        /// The returned snapshot bundles a page list with its owning session.
        /// </summary>
        ILogSessionSnapshot TakeSnapshot();
        void Unload();

        void Delete();
    }

    public interface ILogSessionSnapshot
    {
        IList<ILogPage> PageList { get; }
        ILogSession Session { get; }
    }

    public interface ILogSource
    {
        string LogDirectory { get; }
        string Name { get; set; }
        TimeSpan RefreshInterval { get; set; }

        IList<ILogSession> GetSessions();
    }

    /// <summary>
    /// Adds a settable refresh interval and two change events to ILogSession; both events use plain
    /// EventHandler, so handlers receive no page data in their args.
    /// </summary>
    public interface IOnlineLogSession : ILogSession
    {
        TimeSpan RefreshInterval { get; set; }

        event EventHandler OnlinePageChanged;
        event EventHandler PageAdded;
    }

    /// <summary>
    /// Write-side mirror of the input element: AddChildElement nests, Write and WriteList store
    /// values by key, and Save takes a file path.
    /// </summary>
    public interface IOutputXSerializationElement
    {
        IOutputXSerializationElement AddChildElement(string pKey);

        void Write(String pKey, object pValue);
        void Save(String pFilePath);

        void WriteObjectFields(object pObject);
        void WriteList(string pKey, System.Collections.IEnumerable pList, bool pIncludeItemType);
        void Write(string pKey, object pValue, bool pIncludeItemType);
    }

    public interface IParsingService
    {
        ILogPageReader CreatePageReader(string pPath, ILogMessageFormat pFormat);
    }

    /// <summary>
    /// Only XSerializationService has a setter, so it alone can be replaced after the host exists.
    /// </summary>
    public interface IServiceHost
    {
        IAppService AppService { get; }
        IConnectivityService ConnectivityService { get; }
        IParsingService ParsingService { get; }
        IXSerializationService XSerializationService { get; set; }
    }

    /// <summary>
    /// Implementers write themselves into an output element and read back from an input element, as
    /// the serialization service's generic object methods require of T.
    /// </summary>
    public interface IXSerializable
    {
        void Save(IOutputXSerializationElement pElem);
        void Load(IInputXSerializationElement pElem);
    }

    public interface IXSerializationService
    {
        T LoadObject<T>(String pFilePath) where T : IXSerializable;
        void SaveObject<T>(string pFilePath, T pObject) where T : IXSerializable;
        void AddKnownAssembly(Assembly pAssembly);
        Type ResolveType(string pTypeName);
        IInputXSerializationElement Load(string pFileName);
        IOutputXSerializationElement Create(string pName);
        T CloneObject<T>(T pObj) where T : IXSerializable;
    }
}
