/*
 * A per-import MEF view model (NonShared) for a logging settings dialog. LogFlags is loaded from
 * ILoggerService on first read and cached. ApplyCommand sends that cached object back through
 * StartLogger. CloseCommand sets DialogResult, and RunGcCommand forces a full garbage collection
 * and logs generation counts and memory before and after. Each settable property raises
 * PropertyChanged so bindings refresh.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Logger.Services;
using MvvmFoundation.Wpf;
using ILogger = Dratefen.QUATEZO.Modules.Commons.Abstractions.ILogger;

namespace Dratefen.QUATEZO.Modules.Logger.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LoggerViewModel : INotifyPropertyChanged, IDisposable
    {
        private bool disposed;

        [Import]
        private Lazy<ILogger> Logger { get; set; }

        #region Constructor
        [ImportingConstructor]
        public LoggerViewModel(ILoggerService loggerService)
        {
            // Each RelayCommand wraps a private Execute method.
            this.ApplyCommand = new RelayCommand(this.ExecuteApplyCommand);
            this.CloseCommand = new RelayCommand(this.ExecuteCloseCommand);
            this.RunGcCommand = new RelayCommand(this.ExecuteRunGcCommand);
            this._loggerService = loggerService;
            // The GC command starts enabled; ExecuteRunGcCommand turns it off and back on around
            // its work.
            IsRunGcEnabled = true;
        }
        #endregion

        #region Private Members

        private bool _hasValueChanged;
        private ILoggerService _loggerService;
        private BusinessObjects.LoggerFlags _logFlags;
        private bool _isRunGcEnabled;

        #endregion

        #region Public Methods & Properties

        /// <summary>
        /// Only the first read calls GetLoggerFlags; later reads return the same instance, which
        /// ExecuteApplyCommand hands to StartLogger.
        /// </summary>
        public BusinessObjects.LoggerFlags LogFlags
        {
            get
            {
                if (_logFlags == null)
                {
                    _logFlags = _loggerService.GetLoggerFlags();
                }
                return _logFlags;
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public bool HasValueChanged
        {
            get { return _hasValueChanged; }
            set
            {
                _hasValueChanged = value;
                OnPropertyChanged("HasValueChanged");
            }
        }

        public bool IsRunGcEnabled
        {
            get { return _isRunGcEnabled; }
            set
            {
                _isRunGcEnabled = value;
                OnPropertyChanged("IsRunGcEnabled");
            }
        }

        public ICommand ApplyCommand { get; set; }

        /// <summary>
        /// Uses the _logFlags field rather than LogFlags, so it sends the object an earlier
        /// LogFlags read cached; the bool returned by StartLogger is discarded.
        /// </summary>
        private void ExecuteApplyCommand()
        {
            HasValueChanged = false;
            _loggerService.StartLogger(_logFlags);
        }

        public ICommand CloseCommand { get; set; }

        private void ExecuteCloseCommand()
        {
            // Only sets DialogResult, which raises PropertyChanged for it.
            DialogResult = true;
        }

        public ICommand RunGcCommand { get; set; }

        private void ExecuteRunGcCommand()
        {
            // IsRunGcEnabled stays false while the collection and logging run on the calling
            // thread, and stays false if logging throws before the last line.
            IsRunGcEnabled = false;
            string strLogBuild = "-- Performing Garbage collection --\r\n";
            // Counts are per generation 0, 1 and 2; GetTotalMemory(false) reads the current figure
            // without forcing a collection.
            strLogBuild += "  Before:  Collection Count: " + GC.CollectionCount(0) + ", " + GC.CollectionCount(1) + ", " +
                           GC.CollectionCount(2) + ";  Total memory " + GC.GetTotalMemory(false) + " ";
            // Collect, then wait for finalizers, then collect again, so objects freed by those
            // finalizers are also counted in the After figures.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect(); //Also collect all objects which was only finalized during the last finalizer run

            strLogBuild += "  After:   Collection Count: " + GC.CollectionCount(0) + ", " + GC.CollectionCount(1) + ", " +
                           GC.CollectionCount(2) + ";  Total memory " + GC.GetTotalMemory(false) + " ";

            // Logged at Info level through the imported ILogger.
            Logger.Value.Info(MethodBase.GetCurrentMethod(), strLogBuild);

            IsRunGcEnabled = true;
        }
        #endregion

        #region Implementation INotifyPropertyChanged

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool? dialogResult;

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                OnPropertyChanged("DialogResult");
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops the service reference; after disposal, a first LogFlags read or an Apply
        /// would throw NullReferenceException.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (this._loggerService != null)
                    {
                        this._loggerService = null;
                    }
                }
            }
            disposed = true;
        }

        #endregion
    }
}
