/*
 * Backs the download prompt window. Two relay commands set a nullable DialogResult to true or
 * false and raise a change notice, and the value stays null until the user picks one. The view
 * builds this model itself. OptionTraderProViewModel reads the window's ShowDialog result to
 * decide whether the install request goes out.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Dratefen.QUATEZO.Modules.OptionTraderPro.Views;
using MvvmFoundation.Wpf;
using Dratefen.QUATEZO.Modules.OptionTraderPro.Services;
using Tellevex.Kali.Common.Abstractions;
using OptionsTraderPro.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.OptionTraderPro.ViewModels
{
    public class OptionTraderProInfoViewModel: ObservableObject
    {
        #region Constructors

        public OptionTraderProInfoViewModel()
        {
            ProceedWithDownloadCommand = new RelayCommand( OnProceedWithDownload );
            ExitCommand = new RelayCommand( OnExit );
        }

        #endregion

        #region Commands

        public ICommand ProceedWithDownloadCommand { get; set; }

        public void OnProceedWithDownload()
        {
            DialogResult = true;
        }

        public ICommand ExitCommand { get; set; }

        public void OnExit()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Null means no choice has been made yet; each command overwrites it, so a repeated click
        /// only raises the notice again.
        /// </summary>
        private bool? dialogResult;
        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }

        }
        #endregion
    }    
}
