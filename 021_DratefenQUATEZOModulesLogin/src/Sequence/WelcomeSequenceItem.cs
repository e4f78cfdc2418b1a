/*
 * Shows the welcome window modally at startup unless the user's WelcomePagePref preference has
 * SkipWelcomeAtStartUp set to True. Invoke runs the preference request on a thread-pool thread and
 * waits on a static one-count countdown. The callback signals that countdown after storing the
 * answer in SkipWelcomePage.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Util;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    [ExportMetadata("Order", 4510)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IStartupSequenceItem))]
    internal class WelcomeSequenceItem : IStartupSequenceItem
    {
        private IPreferenceService PreferenceService;        
        private IConfigService ConfigService;
        private ILogger logger;
        private static CountdownEvent CountDown = new CountdownEvent(1);

        [ImportingConstructor]
        public WelcomeSequenceItem(IConfigService configService, IPreferenceService preferenceService, ILogger logger)
        {
            this.PreferenceService = preferenceService;
            this.ConfigService = configService;
            this.logger = logger;
        }
        public bool Invoke()
        {
            // Reset puts the count back to one, because a prior run leaves it at zero and Wait
            // would then return at once.
            CountDown.Reset();
            ThreadPool.QueueUserWorkItem(WorkerProc);
            //Wait till the countdown completes
            CountDown.Wait();

            if (!SkipWelcomePage)
            {
                var wnd = ClassFactory.CreateInstance<System.Windows.Window>("Dratefen.QUATEZO.Modules.Login.Views.WelcomeView");
                if (wnd != null)
                {
                    wnd.Owner = wnd.MainWindow();
                    wnd.ShowModalTool(new Context());
                }
            }
            // Always true: whether the window was shown, skipped or not created, this item never
            // stops startup.
            return true;
        }
        private void WorkerProc(object state)
        {
            //Populate Config            
            Request<PreferenceRequest, string> reqPref = new Request<PreferenceRequest, string>(new PreferenceRequest() { Key = "SkipWelcomeAtStartUp", PreferenceName = "WelcomePagePref" }, resPref =>
            {
                // Matches "True" ignoring case, so "true" or "TRUE" skip the page; an empty value,
                // a missing value or any other text shows it.
                if (!string.IsNullOrEmpty(resPref.Result) && resPref.Result.Equals("True", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.SkipWelcomePage = true;
                }
                else
                {
                    this.SkipWelcomePage = false;
                }
                // Signals only after storing the flag, so Invoke reads the value set in this run.
                CountDown.Signal();
            }
            );
            reqPref.Invoke(PreferenceService);
        }       
       
        private bool SkipWelcomePage
        {
            get;
            set;
        }
    }
}
