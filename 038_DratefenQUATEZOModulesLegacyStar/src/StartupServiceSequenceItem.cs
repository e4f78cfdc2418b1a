using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.StartupServices.Sequence
{
    /// <summary>
    ///Initialize service start-up sequence objects to intialize all 
    ///the services registered in QUATEZO runtime environmet.
    /// </summary>
    [Export(typeof(IStartupSequenceItem))]
    [ExportMetadata("Order", 1500)]
    public class StartupServiceSequenceItem : IStartupSequenceItem, IDisposable
    {

        bool disposed = false;         
        IAppContainer _appContainer;
        ISessionService _sessionService;

        /// <summary>
        ///Initializes a new instance of the <see cref="StartupServiceSequenceItem"/> class.
        /// </summary>
        /// <param name="appContainer">The application container.</param>
        /// <param name="sessionService">The session service.</param>
        [ImportingConstructor]
        public StartupServiceSequenceItem(IAppContainer appContainer, ISessionService sessionService)
        {
            _appContainer = appContainer;
            _sessionService = sessionService;
            // Subscribes here rather than in Invoke, so session changes can arrive even before
            // Invoke runs; the handler stays attached until Dispose.
            _sessionService.PropertyChanged += _sessionService_PropertyChanged;
        }

        /// <summary>
        ///Invoke Initialize the service sequence .
        /// </summary>
        /// <returns>
        /// Initialize the services in sequence
        /// </returns>
        public bool Invoke()
        {
            bool returnValue = false;

            // Returns false only when no container was supplied or it was already disposed.
            // Exceptions from Initialize propagate to the caller.
            if (_appContainer != null)
            {
                _appContainer.Initialize(null);
                returnValue = true;
            }

            return returnValue;
        }
        /// <summary>
        ///All different service are imported as metadata and dummy
        ///interface  is created to import them
        /// </summary>
        /// <returns>
        /// Services returns all the imported services
        /// </returns>
        [ImportMany(typeof(IInitializeServiceSequence))]
        private IEnumerable<Lazy<IInitializeServiceSequence>> Services { get; set; }

        private void _sessionService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentState changes act; every other property notification is ignored.
            if (e.PropertyName.Equals ("CurrentState"))
            {
                switch (_sessionService.CurrentState)
                {
                    case ApplicationState.Authenticated:
                        // Services is filled by MEF after the constructor returns. The first Value
                        // access creates each service, and Lazy hands back that same instance
                        // afterwards, so logout finalizes the instances login initialized.
                        foreach (var service in Services)
                        {
                            service.Value.Initialize(null);
                        }
                        break;
                    case ApplicationState.UserLoggedOff:
                        // Services are finalized in the same order they were initialized, not
                        // reversed.
                        foreach (var service in Services)
                        {
                            service.Value.FinalizeService();
                        }
                        break;
                    default:
                        break;
                }

            }
        }

        #region Dispose funstionality

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Will do the actual service disposal here. 
        /// </summary>
        /// <param name="disposing">
        /// if true framework is still loaded and meddling with the garbage collector probably not a good idea 
        /// if false you can probably safely remove your self from the garbage collector.. 
        /// </param>
        private void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Detaching stops further login and logout handling and drops the session
                    // service's reference to this object.
                    _sessionService.PropertyChanged -= _sessionService_PropertyChanged;
                    _sessionService = null;
                    _appContainer = null;
                }
            }

            this.disposed = true;
        }

        #endregion
    }

}
