/*
 * Base class for caches that write changes back on a background thread. The constructor creates
 * the worker but does not start it, and derived classes supply its loop and the direct write.
 * Shutdown signals the worker and waits for it to finish.
 */
using System;
using System.Threading;
using Tellevex.Kali.Common.Abstractions;

namespace Tellevex.Kali.Common.Services
{
    public abstract class BaseWritebackCacheService:BaseHttpService, ICache
    {
        protected Thread m_workerThread;
        protected bool m_shutdown;

        protected EventWaitHandle m_writeWaitHandle = new AutoResetEvent(false);
        protected EventWaitHandle m_waitHandle = new AutoResetEvent(false);

        protected DateTime m_lastEditTime;

        public BaseWritebackCacheService(IConfiguration configuration)
            :base(configuration)
        {
            m_workerThread = new Thread(BackgroundWritebackDelegate);
            m_shutdown = false;
        }

        protected abstract void BackgroundWritebackDelegate();

        protected abstract void SynchronousWriteback();

        #region ICache Members

        public void Dispose()
        {
            Shutdown();
        }

        public virtual void Flush()
        {
            SynchronousWriteback();
        }

        public void Shutdown()
        {
            // The flag must be set before signalling, so a worker woken from its wait sees it and
            // leaves its loop; Join then blocks until that thread has returned.
            m_shutdown = true;
            m_writeWaitHandle.Set();
            m_workerThread.Join();
        }

        #endregion
    }
}
