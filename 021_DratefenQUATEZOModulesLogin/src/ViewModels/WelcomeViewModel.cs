/*
 * View model for a welcome dialog, exported to MEF. On construction it asks the config service for
 * a link value, decodes it, and appends a fixed PDF path to form the learn-more URL. The
 * learn-more command opens that URL through the shell, and logs instead if the URL is empty or the
 * launch throws. The OK command sets DialogResult to true. When the skip box is checked, it first
 * saves a preference and sets the result from the save callback.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;
using MvvmFoundation.Wpf;


namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so the skip flag and URL are not
    /// shared between dialogs.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class WelcomeViewModel : ObservableObject
    {
        private readonly IPreferenceService _preferenceService;

        private readonly IConfigService _configService;

        private readonly ILogger _logger;

        private bool? _dialogResult;
        
        private string _learnMoreUrl;

        private bool _skipWelcomePage;

        [ImportingConstructor]
        public WelcomeViewModel(IPreferenceService preferenceService, IConfigService configService, ILogger logger)
        {
            _preferenceService = preferenceService;

            _configService = configService;

            _logger = logger;

            // Stays empty unless the config callback yields a non-empty decoded URL;
            // ExecuteLearnMore treats empty as nothing to open.
            _learnMoreUrl = string.Empty;

            OkCommand = new RelayCommand(ExecuteOkCommand);

            OnLearnMore = new RelayCommand(ExecuteLearnMore);

            // Called after both commands exist; any exception is logged and caught there, leaving
            // the URL empty.
            LoadUrlPath();
        }

        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        public bool SkipWelcomePage
        {
            get
            {
                return _skipWelcomePage;
            }
            set
            {
                _skipWelcomePage = value;
                RaisePropertyChanged("SkipWelcomePage");
            }
        }

        public ICommand OkCommand { get; set; }

        public ICommand OnLearnMore { get; set; }

        private void ExecuteOkCommand()
        {
            // Only a checked box writes the preference; when unchecked, nothing is saved and the
            // dialog result is set at once.
            if (SkipWelcomePage)
            {
                var saveSkipPageRequest = new PreferenceRequest
                {
                    Key              = "SkipWelcomeAtStartUp",
                    Value            = SkipWelcomePage.ToString(),
                    PreferenceName   = "WelcomePagePref",
                };

                // DialogResult becomes true whatever the save result is, but only once the service
                // invokes this callback.
                var request = new Request<PreferenceRequest, bool>(saveSkipPageRequest, result =>
                {
                    _logger.Debug(MethodInfo.GetCurrentMethod(), "Skip welcome page preference save result - " + result.Result);
                    DialogResult = true;
                });

                request.Invoke((IService<PreferenceRequest, bool>) _preferenceService);                
            }
            else
            {
                DialogResult = true;
            }
        }

        private void ExecuteLearnMore()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(_learnMoreUrl))
                {
                    // With a URL string, Process.Start hands it to the shell's default handler,
                    // such as a browser or PDF viewer.
                    Process.Start(_learnMoreUrl);
                }
                else
                {
                    _logger.Error(MethodInfo.GetCurrentMethod(), "Learn more url empty !");
                }
            }
            catch(Exception e)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), e);
            }
        }

        private void LoadUrlPath()
        {
            try
            {
                // Asks for the link stored under "PERSONAL_URL"; the callback below receives its
                // raw, still-encoded value.
                var configUiLinkRequest = new ConfigUILinkRequest("PERSONAL_URL", null);

                var request = new Request<ConfigUILinkRequest, string>(configUiLinkRequest, value =>
                {
                    if (!String.IsNullOrEmpty(value.Result))
                    {
                        string url = string.Empty;
                        // DecodeUrl fills url through the out parameter; an empty result leaves
                        // _learnMoreUrl unchanged.
                        UrlHelper.DecodeUrl(value.Result, out url);
                        if (!String.IsNullOrEmpty(url))
                        {   
                            // For a decoded base B, the URL becomes B followed by the FAQ PDF
                            // path, so B should have no trailing slash.
                            _learnMoreUrl = url + "/products/quatezo/pdf/QUATEZO_Beta_FAQ.pdf";
                        }
                    }
                });

                request.Invoke((IService<ConfigUILinkRequest, string>) _configService);
            }
            catch (Exception e)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), e);
            }
        }
    }
}
