using System;
using System.Threading;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Detects another running copy through a named mutex shared across processes.
    /// </summary>
    public class SingleInstance : ISingleInstance, IDisposable
    {
        #region Constructors

        /// <summary>
        /// This is a singleton. You cannot instantiate it, use EnsureSingleInstance()
        /// </summary>
        private SingleInstance()
        {
            this.isCreatedNew = false;

            //Create a Mutex for this application.
            this.mutex = new Mutex(false, UniqueAppName, out this.isCreatedNew);
        }

        #endregion Constructors

        #region Public Methods

        //Use this method to ensure that only a singleton instance is in memory.
        public static ISingleInstance EnsureSingleInstance()
        {
            if (instance == null)
            {
                instance = new SingleInstance();
            }

            return instance;
        }

        /// <summary>
        /// This method releases the Mutex()
        /// </summary>
        public void Release()
        {
            // ReleaseMutex throws unless the calling thread owns the mutex. The zero-timeout
            // WaitOne takes ownership without blocking if the mutex is free.
            this.mutex.WaitOne(0);
            this.mutex.ReleaseMutex();
        }

        #endregion

        #region ISingleInstance

        #region Properties

        public ISingleInstance Instance
        {
            get
            {
                return instance;
            }
        }

        public bool InstanceExists
        {
            get
            {
                // True when another process created the mutex first, meaning another copy is
                // already running.
                return !this.isCreatedNew;
            }
        }

        #endregion Properties

        #endregion ISingleInstance

        #region Instance Variables

        /// <summary>
        /// Copies share the mutex only when they use the same name. Changing it lets copies with
        /// different names run side by side.
        /// </summary>
        private const string UniqueAppName = "QUATEZO9.5";

        // singleton instance.
        private static ISingleInstance instance;

        // infrastructure.
        private Mutex mutex;
        private bool isCreatedNew;

        #endregion Instance Variables

        #region IDisposable implementation

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);

            //Take this object off the finalization queue and prevent finalization code for this object
            //from executing a second time.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    this.mutex.Dispose();
                }
            }

            // Set on every call, so a repeat Dispose does nothing.
            disposed = true;
        }

        #endregion IDisposable implementation
    }
}
