/*
 * Runs the flow for starting OptionTrader Pro. On construction it asks the service for the current
 * model, and the callback stores the model and branches on its flags. An installed tool is
 * launched, and an install or download already under way gets an information box. Otherwise a
 * modal prompt asks whether to download; on yes, a second, bool-typed request runs, and its
 * callback either launches the tool or reports a failure. Every finished branch sets DialogResult,
 * which the hosting progress window watches so it can close itself.
 */
using System;
using System.Windows;
using System.ComponentModel.Composition;
using System.Windows.Interop;
using System.Windows.Threading;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.OptionTraderPro.Services;
using Dratefen.QUATEZO.Modules.OptionTraderPro.Views;
using MvvmFoundation.Wpf;
using OptionsTraderPro.Views;
using Tellevex.Kali.Common.Abstractions;
using OptionsTraderPro.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.OptionTraderPro.ViewModels
{
    /// <summary>
    /// MEF creates a new instance for each import, so each progress window gets its own view model
    /// and its own run of the flow.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OptionTraderProViewModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Caption shared by every message box shown in ProcessModelState.
        /// </summary>
        private const string OTPErrorCaption = "OptionTrader Pro - Error";
        private const string OTPDownloadFailed = "Error:\nFailed to request download of OptionTrader Pro installer.\nPlease call an Electronic Channel Support Representative at 1-800-555-0100.";
        private const string OTPInstallFailed = "Error:\nOptionTrader Pro installation failed.\nPlease call an Electronic Channel Support Representative at 1-800-555-0100.";
        private const string OTPDownloadInProgressText = "Error:\nOptionTrader Pro installer download is in progress.\nPlease wait for download to complete.\nAfter download is complete, OptionTrader Pro installation will begin.";
        private const string OTPDownloadCompleteText = "Error:\nOptionTrader Pro installer download is complete.\nPlease wait for Installation to begin.\n";
        private const string OTPInstallInProgress = "Error:\nOptionTrader Pro installation is in progress.\nPlease wait for installation to complete.\nAfter installation is complete, OptionTrader Pro tool will be launched.";
        private const string OTPAlreadyRunning = "Error:\nOptionTrader Pro tool is already running.";
        /// <summary>
        /// The lazy wrapper resolves the service on first use of Value, here inside Initailize, and
        /// later calls reuse that same instance.
        /// </summary>
        private Lazy<IOptionTraderProService> _optionTraderProService;
        private ILogger logger;

        [ImportingConstructor]
        public OptionTraderProViewModel(Lazy<IOptionTraderProService> optionTraderProService, ILogger logger)
		{
			_optionTraderProService = optionTraderProService;
		    this.logger = logger;
            // The model request starts straight from the constructor, so the flow begins as soon
            // as MEF builds this object.
            Initailize();
		}
        #region DataBinding Properties

        private OptionsTraderProModel _model;
        public OptionsTraderProModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                RaisePropertyChanged("Model");
            }
        }
        /// <summary>
        /// Stays null while the flow is undecided; true follows a launch, and false follows a
        /// message box or a declined prompt.
        /// </summary>
        private bool? _dialogResult;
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
        #endregion

        #region Initialization

        public void Initailize()
        {
            // The input is null because fetching the model needs none. The callback assigns the
            // response's Result to Model before calling ProcessModelState, so the flags are never
            // read from an unset model.
            var request = new Request<object, OptionsTraderProModel>(null, result =>
                                                                                 {
                                                                                 Model = result.Result;
                                                                                 ProcessModelState();
                                                                                 });
            // Invoking the request against the service is what issues it; the callback above
            // handles the reply.
            request.Invoke(_optionTraderProService.Value);
        }

        /// <summary>
        /// Shows the info window modally and returns its ShowDialog result, so this call blocks
        /// until that window closes.
        /// </summary>
        private bool? PromptForDownload()
        {
            var optionTraderProInfoView = new OptionTraderProInfoView();
            return optionTraderProInfoView.ShowDialog();
        }

        #endregion

        #region Business Logic
        /// <summary>
        /// The checks run in a fixed order and the first true flag wins. For example, with
        /// IsInstalled false, IsInstallInProgress true and IsDownloadInProgress true, only the
        /// install-in-progress box appears. IsOptionsTraderProRunning is not consulted.
        /// </summary>
        private void ProcessModelState()
        {
            if (Model.IsInstalled)
            {
                _optionTraderProService.Value.LaunchApplication();
                // Setting true here tells the hosting window to close once the launch call has
                // been made.
                DialogResult = true;
            }
            else if (Model.IsInstallInProgress) 
            {
                MessageBoxEx.Show(OTPInstallInProgress, OTPErrorCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                DialogResult = false;
            }
            else if(Model.IsDownloadInProgress)
            {
                MessageBoxEx.Show(OTPDownloadInProgressText, OTPErrorCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                DialogResult = false;
            }
            else
            {
                // Reached only when none of the three flags is set.
                var proceedWithDownload = PromptForDownload();
                if (proceedWithDownload.Value)
                {
                    // A second request typed for a bool result. DialogResult is assigned only
                    // inside this callback, so the hosting window stays open until the reply
                    // arrives.
                    var request = new Request<object, bool>(null, installResponse =>
                                                                      {
                                                                      // The response and the model must both say
                                                                      // installed; a true Result while Model.IsInstalled
                                                                      // is still false falls to the failure box.
                                                                      if (installResponse.Result && Model.IsInstalled)
                                                                      {
                                                                          _optionTraderProService.Value.LaunchApplication();
                                                                          DialogResult = true;
                                                                      }
                                                                      else
                                                                      {
                                                                          MessageBoxEx.Show(OTPInstallFailed, OTPErrorCaption, MessageBoxButton.OK, MessageBoxImage.Error );
                                                                          DialogResult = false;
                                                                      }
                                                                      });
                    request.Invoke(_optionTraderProService.Value);
                }
                else
                {
                    // Declining the prompt ends the flow with no message shown.
                    DialogResult = false;
                }
            }
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// There is nothing to release; the method only fulfils IDisposable.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion       
    }
}
