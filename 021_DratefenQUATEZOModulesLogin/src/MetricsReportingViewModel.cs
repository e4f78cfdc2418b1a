using System;
using System.ComponentModel . Composition;
using System.Windows . Input;

using MvvmFoundation . Wpf;

namespace Dratefen . QUATEZO . Modules . Login . ViewModels
{
    /// <summary>
    /// Defines the <see cref="MetricsReportingViewModel" />
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy . NonShared)]
    public class MetricsReportingViewModel : System . ComponentModel . INotifyPropertyChanged, IDisposable
    {
        private bool disposed;

        /// <summary>
        /// Null while the dialog is open. Close sets it to true.
        /// </summary>
        private bool? dialogResult;

		/// <summary>
		/// Gets or sets the CloseCommand
		/// </summary>
		public ICommand CloseCommand
        {
            get;
            set;
        }

        /// <summary>
		/// Gets DialogResult
		/// </summary>
		public bool? DialogResult
        {
            get
            {
                return this . dialogResult;
            }

            set
            {
                this . dialogResult = value;
                this . OnPropertyChanged("DialogResult");
            }
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="MetricsReportingViewModel"/> class.
		/// </summary>
		[ImportingConstructor]
        public MetricsReportingViewModel()
        {
            this . CloseCommand = new RelayCommand(this . ExecuteCloseCommand);
        }

        public event System . ComponentModel . PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this . PropertyChanged != null)
            {
                this . PropertyChanged(this, new System . ComponentModel . PropertyChangedEventArgs(propertyName));
            }
        }

		/// <summary>
        /// The ExecuteCloseCommand
        /// </summary>
        public void ExecuteCloseCommand()
        {
            // Close is the only command and always reports true, the same result an acceptance
            // would give.
            this . DialogResult = true;
        }

		/// <summary>
		/// The Dispose
		/// </summary>
		public void Dispose()
        {
            this . Dispose(true);
            GC . SuppressFinalize(this);
        }

		/// <summary>
		/// The Dispose
		/// </summary>
		/// <param name="disposing">The disposing<see cref="bool"/></param>
		private void Dispose(bool disposing)
        {
            // Nothing is held to release. Disposal is only recorded, so repeat calls are harmless.
            if (!this . disposed)
            {
            }

            this . disposed = true;
        }
    }
}
