/*
 * Keeps one lazily created UI service that owns a MainUIController, built in the private
 * constructor. Init creates the MainForm and then starts the controller; Stop stops the controller
 * and drops it.
 */
namespace ELDALIN.LogSharp.UI
{
    using ELDALIN.LogSharp.UI.Controllers;

    public sealed class UiService
    {
        private UiService()
        {
            // The controller exists from construction on, so MainUIController is non-null until
            // Stop runs.
            m_mainUIController = new MainUIController();
        }

        private bool mIsRunTimeMode;

        // Fields
        private static UiService sInstance;

        #region Properties (3)

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static UiService Instance
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The first access creates the instance, and later accesses return that same
                // object.
                if (sInstance == null)
                {
                    sInstance = new UiService();
                }
                return sInstance;
            }
        }

        private MainUIController m_mainUIController;
        public MainUIController MainUIController
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return m_mainUIController; }
        }

        public MainForm MainForm
        {
            [System.Diagnostics.DebuggerStepThrough]
            get;
            [System.Diagnostics.DebuggerStepThrough]
            private set;
        }

        #endregion Properties

        #region Methods (2)

        // Public Methods (2) 

        public void Init()
        {
            // MainForm is assigned before the controller starts, and its private setter means only
            // Init sets it.
            MainForm = new MainForm();
            m_mainUIController.Start();
        }

        public void Stop()
        {
            m_mainUIController.Stop();
            // Afterward MainUIController returns null, and another Init or Stop would dereference
            // null, so Stop belongs last.
            m_mainUIController = null;
        }

        #endregion Methods
    }
}
