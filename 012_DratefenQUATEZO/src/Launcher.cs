/*
 * Starts the desktop application as a single instance shared by all user sessions, through a named
 * global mutex. The first instance changes its DEP setting, forces software rendering, shows a
 * splash screen and then calls launchApplication, which builds the shell Application from the type
 * named in app settings and runs it. A later instance looks for an existing window to bring to the
 * front, or reports that the application is already running. Every path through Main ends by
 * killing the current process.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Tellevex.Kali.Common.Util;
using Microsoft.Win32;
using Dratefen.QUATEZO.Modules.Commons.Utilities;

namespace Dratefen.QUATEZO
{
    public class Launcher : MefBootstrapper
    {
        private const string DesignModule = "Dratefen.QUATEZO.Modules.Design.ViewModels.DesignStartupViewModel";

        public Launcher() : base() { }

        /// <summary>
        /// ATNG application startup
        /// 1. separate shell launchar and real application logic that is defined by shellContract
        /// 2. create instance of shellcontract
        /// 3. call Run on the shell
        /// </summary>
        public void launchApplication()
        {
            try
            {
                // The setting holds a type name that ClassFactory turns into an instance; if the
                // result is not a System.Windows.Application, nothing runs and the method returns
                // quietly.
                var shellContract = ConfigurationManager.AppSettings["ShellContract"];
                //create instance of shell contract Application
                var shell = ClassFactory.CreateInstance<Object>(shellContract) as System.Windows.Application;
                if (shell != null)
                {
                    //create instance of the Design Module
                    ClassFactory.CreateInstance<Object>(DesignModule);
                    // Run blocks until the shell application shuts down.
                    shell.Run();
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("Error: {0} - {1} - {2}", ex.Message, ex.InnerException, ex.StackTrace);
                var typeLoadException = ex as ReflectionTypeLoadException;
                // A ReflectionTypeLoadException keeps the real causes in LoaderExceptions; only
                // the first one's message is added, and only when it exists and is not empty.
                string loaderErrors = (typeLoadException != null && typeLoadException.LoaderExceptions != null && typeLoadException.LoaderExceptions.Length > 0 && typeLoadException.LoaderExceptions[0] != null)
                    ? typeLoadException.LoaderExceptions[0].Message
                    : null;
                if (!string.IsNullOrEmpty(loaderErrors))
                    message += "\r\n" + loaderErrors;

                Console.WriteLine(message);
                MessageBoxEx.Show(message, "Application Error", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None);
            }
        }

        [STAThread]
        public static void Main()
        {
            try
            {
                bool isNewProcess = true;
                // isNewProcess is true only when this call created the global mutex, which makes
                // this the first instance.
                using (Mutex appMutex = new Mutex(false, @"Global\FIATNGAppMutex", out isNewProcess))
                {
                    if (isNewProcess)
                    {
                        // The creator still has to acquire the mutex, because it was opened with
                        // initiallyOwned set to false.
                        appMutex.WaitOne();
                        try
                        {
                            // The returned bool is written to the console and, when the registry
                            // key already exists, saved as the text "True" or "False".
                            bool result = Kernel32.SetProcessDEPPolicy(0);
                            Console.WriteLine("Set DEP policy as disabled : {0}", result);
                            // OpenSubKey returns null when the key is missing, so no key is
                            // created here.
                            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Dratefen\AT-NG", true);
                            if (regKey != null)
                            {
                                regKey.SetValue("DEP_VALUE", result.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Setting DEP policy failed : {0}", ex.Message);
                        }
                        // This is set before any window is created, so all WPF rendering in the
                        // process uses software only.
                        RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                        var splash = new SplashScreen("SplashScreen.png");
                        splash.Show(true);
                        Launcher launcher = new Launcher();
                        launcher.launchApplication();
                        appMutex.ReleaseMutex();
                    }
                    else
                    {
                        IntPtr hWnd = GetActiveTraderWindow();
                        // A zero handle means no window was found, so the user gets a message
                        // instead.
                        if (hWnd.ToInt32() != 0)
                        {
                            Win32Helper.ForceForegroundWindow(hWnd);
                        }
                        else
                        {
                            MessageBoxEx.Show("Error:\nThe application is already running.\nAnother user may be using the application in a different user session.", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
            }
            finally
            {
                // Because this runs in finally, the process ends even if foreground threads or
                // errors remain.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
        private static IntPtr GetActiveTraderWindow()
        {
            IntPtr hWnd = new IntPtr(0);
            //Look for atng.exe first, then for an QUATEZO.exe process that has a main window.
            var ProcArray = System.Diagnostics.Process.GetProcessesByName("atng");
            if (ProcArray != null && ProcArray.Length > 0)
            {
                // Only the first atng process is checked; if its handle is zero, the QUATEZO
                // search is skipped and zero is returned.
                hWnd = ProcArray[0].MainWindowHandle;
            }
            else
            {
                ProcArray = System.Diagnostics.Process.GetProcessesByName("QUATEZO");
                if (ProcArray != null && ProcArray.Length > 0)
                {
                    foreach (System.Diagnostics.Process process in ProcArray)
                    {
                        // Processes without a main window report a zero handle, so the first
                        // process that has a window is chosen.
                        if (process.MainWindowHandle.ToInt32() != 0)
                        {
                            hWnd = process.MainWindowHandle;
                            break;
                        }
                    }
                }
            }
            return hWnd;
        }

    }
}
