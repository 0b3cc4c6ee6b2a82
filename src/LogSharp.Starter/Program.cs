/*
 * Starts the Windows Forms application: it turns on visual styles, hooks global exception handlers
 * and names the main thread. It builds and initializes four services, hands them to AppFacade and
 * initializes the UI. It then runs the main form's message loop and calls AppFacade.Stop once the
 * loop ends. Both exception hooks feed one shared handler. That handler first looks in the stack
 * trace for a method marked with UserProtectedOperationAttribute; if it finds none, it shows an
 * error and exits the process.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Facade;
using ELDALIN.LogSharp.UI;

namespace ELDALIN.LogSharp.Starter
{
    internal sealed class Program
    {
        [STAThread]
        static void Main(string[] pArgs)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created; Windows Forms throws otherwise.
            Application.SetCompatibleTextRenderingDefault(false);
            // ThreadException catches exceptions raised on the UI message loop, and
            // UnhandledException catches those from other threads.
            AppDomain.CurrentDomain.UnhandledException += onUnhandledException;
            Application.ThreadException += onThreadException;

            Thread.CurrentThread.Name = Consts.MainThreadName;

            try
            {
                // Create the Application Services
                IAppService mAppService = new Services.AppService();
                IXSerializationService mXSerializationService = new XSerializationService.XSerializationService();
                IParsingService mParsingService = new Services.ParsingService();
                IConnectivityService mConnectivityService = new Services.ConnectivityService();

                // The app service is initialized before AppFacade receives the service references.
                mAppService.Init();

                // Register some serialization types
                mXSerializationService.AddKnownAssembly(typeof(Services.ConnectivityService).Assembly);

                // Give the service references to the AppFacade
                AppFacade.Init(mAppService, mXSerializationService, mParsingService, mConnectivityService);

                // Initialize the UI
                UiService.Instance.Init();
            }
            catch(Exception mException)
            {
                UiHelper.ShowError("Error occured while starting application.", mException);
                // Returning here skips both Application.Run and AppFacade.Stop.
                return;
            }

            Application.Run(UiService.Instance.MainForm);

            try
            {
                // Reached only after the main form closes and Application.Run returns.
                AppFacade.Stop();
            }
            catch(Exception mException)
            {
                UiHelper.ShowError("Error occured while shutting down application.", mException);
            }
        }

        static void onThreadException(object sender, ThreadExceptionEventArgs e)
        {
            handleUnexpectedError(e.Exception);
        }

        static void onUnhandledException(object pSender, UnhandledExceptionEventArgs pArgs)
        {
            // ExceptionObject is typed as object, so it is cast to Exception for the shared
            // handler.
            Exception mException = (Exception) pArgs.ExceptionObject;
            handleUnexpectedError(mException);
        }

        static void handleUnexpectedError(Exception pException)
        {
            // When a marked operation is found, its own error has already been shown, and the
            // process is not exited here.
            if (searchUserProtectedOperationInStackTrace(pException))
                return;

            try
            {
                string mMessage = "Unpredicted error occurred. Application will be terminated.";
                UiHelper.ShowError(mMessage, pException);
            }
            catch
            {
            }
            finally
            {
                // Because this is in finally, the process exits with code 1 even when showing the
                // error throws.
                Environment.Exit(1);
            }
        }

        static bool searchUserProtectedOperationInStackTrace(Exception pException)
        {
            if (pException == null || pException.StackTrace == null)
                return false;

            // For a stack line such as "   at Ns.Cls.Go()", Class captures "Ns.Cls" and Method
            // captures "Go". The greedy Class group takes everything up to the last dot that is
            // followed by a parenthesized part.
            string mPattern = @"..at.(?<Class>.+)\.(?<Method>.*)\(.*\)";
            Regex mRegex = new Regex(mPattern, RegexOptions.Multiline | RegexOptions.Compiled);

            Assembly mAssembly = typeof(MainForm).Assembly;
            BindingFlags mBindingFlags = (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

            foreach(Match mMatch in mRegex.Matches(pException.StackTrace))
            {
                string mClassName = mMatch.Groups["Class"].Captures[0].Value;
                string mMethodName = mMatch.Groups["Method"].Captures[0].Value;

                // Only types in the assembly holding MainForm are checked. Passing false makes
                // GetType return null instead of throwing for unknown names.
                Type mType = mAssembly.GetType(mClassName, false);
                if (mType == null)
                    continue;

                MethodInfo mMethod = mType.GetMethod(mMethodName, mBindingFlags);
                if (mMethod == null)
                    continue;

                object[] mAttributes = mMethod.GetCustomAttributes(false);
                foreach(Attribute mAttribute in mAttributes)
                {
                    if (mAttribute is UserProtectedOperationAttribute)
                    {
                        UserProtectedOperationAttribute mUserProtectedOperationAttribute = (UserProtectedOperationAttribute) mAttribute;
                        // Frames are scanned top-down, so the innermost marked method supplies the
                        // description.
                        UiHelper.ShowError(mUserProtectedOperationAttribute.Desc + " Failed.", pException);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
