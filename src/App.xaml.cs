/*
 * Creates the main page as the root visual at startup and, when no debugger is attached, turns
 * unhandled exceptions into a script error raised in the hosting browser page instead of letting
 * them stop the application.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;

namespace UndesiredZoomAndScroll
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {

            // See http://www.silverlight.net/learn/messages/exception-handling for 
            // some examples and discussion on exception handling.
            if (!Debugger.IsAttached) 
            {
                // Marking the exception handled keeps the application running; with a debugger
                // attached it is left unhandled so the debugger can break on it.
                e.Handled = true;

                //For prodution applications this error handling should be replaced 
                //with logging to a troubleshooting database or similar.  For 
                //simplicity in this example we will use the DOM. 

                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while building or running the script is swallowed, so reporting one
            // error cannot raise another.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled first so the escapes added later are not doubled again;
                // double quotes become single quotes so the script string literal is not closed
                // early; CRLF is replaced before lone LF and CR so one line break yields one \n,
                // not two.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n").Replace("\r", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }

    }
}
