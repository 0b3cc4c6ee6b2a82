namespace ELDALIN.LogSharp.Facade
{
    using ELDALIN.LogSharp.Common;

    /// <summary>
    /// Eases the task of instantiating the client
    /// </summary>
    public sealed class AppFacade : IServiceHost
    {
        #region singleton 
        /// <summary>
        /// The single instance of the service host
        /// </summary>
        public static readonly IServiceHost Host = new AppFacade();
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the app service
        /// </summary>
        /// <value>
        /// The app service.
        /// </value>
        public IAppService AppService { get; set; }

        /// <summary>
        /// Gets or sets the connectivity service
        /// </summary>
        /// <value>
        /// The connectivity service.
        /// </value>
        public IConnectivityService ConnectivityService { get; set; }

        /// <summary>
        /// Gets or sets the parsing service
        /// </summary>
        /// <value>
        /// The parsing service.
        /// </value>
        public IParsingService ParsingService { get; set; }

        /// <summary>
        /// Gets or sets the XML serialization service.
        /// </summary>
        /// <value>
        /// The XML serialization service.
        /// </value>
        public IXSerializationService XSerializationService { get; set; }
        #endregion
        #region ctor
        /// <summary>
        /// Prevents a default instance of the <see cref="AppFacade"/> class from being created.
        /// </summary>
        private AppFacade()
        {
        }
        #endregion

        #region public methods
        /// <summary>
        /// Initializes with the specified parameters
        /// </summary>
        /// <param name="pAppService">The application service.</param>
        /// <param name="pXSerializationService">The xml serialization service.</param>
        /// <param name="pParsingService">The parsing service.</param>
        /// <param name="pConnectivityService">The connectivity service.</param>
        public static void Init(IAppService pAppService,
            IXSerializationService pXSerializationService,
            IParsingService pParsingService,
            IConnectivityService pConnectivityService)
        {
            // The cast always succeeds because Host is only ever set to the AppFacade made by the
            // static initializer. Init writes onto that one shared instance, so each later call
            // replaces all four services for every caller.
            AppFacade lHost = (AppFacade)Host;
            // Arguments are stored as given, with no null check, so a null service stays null
            // until Init runs again. The four assignments are separate steps, so code reading Host
            // between them can see old and new services mixed.
            lHost.ParsingService = pParsingService;
            lHost.ConnectivityService = pConnectivityService;
            lHost.AppService = pAppService;
            lHost.XSerializationService = pXSerializationService;
            }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public static void Stop()
            {

        }
        #endregion
    }
}
