/*
 * Keeps named layouts in a lazily loaded in-memory list and writes changes back to an
 * ILayoutStorage in the background. Each Execute overload takes m_cacheLock, loads the list on
 * first use through CacheInit, and completes the request with its result; the editing overloads
 * call WakeUpThread, which marks the cache dirty and signals the worker. The worker waits until
 * edits have stopped for three seconds, then SynchronousWriteback copies the list under the lock
 * and saves it outside the lock. Flush saves immediately and drops the list, so the next request
 * reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Tellevex.Kali.Common.Services;
using System.Threading;
using Tellevex.Kali.Common.Util;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;

namespace ShellModule.Service
{
    [Export(typeof(ILayoutStorageService))]   
    class LayoutStorageService:BaseWritebackCacheService, ILayoutStorageService
    {
        private List<LayoutProperties> m_layouts;
        private string m_layoutStorageName;
        private ILayoutStorage m_layoutStorage;
        /// <summary>
        /// Set by WakeUpThread and cleared by SynchronousWriteback and Flush; the worker keeps
        /// polling while it is true.
        /// </summary>
        private bool m_dirty = false;

        private object m_cacheLock = new object();

        [ImportingConstructor]
        private LayoutStorageService([Import] IConfiguration configuration,[Import] ILayoutStorage layoutStorage)
            :base(configuration)
        {
            ConfigurationDictionary config = configuration.GetDictionary(this.GetType().Name);
            config.TryGetValue("layoutStorageName", out m_layoutStorageName);
            // A missing name is only logged; the service still starts and passes a null name to
            // the storage calls.
            if (m_layoutStorageName == null)
            {
                Logger.Write(LogEntryFactory.ErrorEntry("Missing layoutStorageName ", this.GetType().FullName));
            }
            m_layoutStorage = layoutStorage;
            // The base class creates the worker thread but leaves starting it to this constructor.
            m_workerThread.Start();
        }
        #region Init Functions
        private void CacheInit()
        {
            if (m_layouts != null)
            {
                return;
            }

            // The empty list is assigned before loading, so a failed load leaves an empty cache
            // instead of retrying on every request, and m_layouts is never null after this call.
            m_layouts = new List<LayoutProperties>();
            List<LayoutProperties> layouts;

            if (m_layoutStorage.LoadLayouts(m_layoutStorageName, out layouts))
            {
                foreach (LayoutProperties props in layouts)
                {
                    m_layouts.Add(props);
                }
            }
        }
        #endregion

        public override void Flush()
        {
            SynchronousWriteback();

            lock ( m_cacheLock )
            {
                // Dropping the list forces CacheInit to reload it from storage on the next
                // request.
                m_layouts = null;
                m_dirty = false;
            }
        }

        #region API Implementations

        public void Execute(Request<IList<String>, bool> request)
        {
            bool result = false;
            lock (m_cacheLock)
            {
                CacheInit();
                if (m_layouts != null)
                {
                    // The caller's list is filled in place: it is cleared, then given one name per
                    // cached layout, in list order.
                    request.RequestParams.Clear();
                    foreach (LayoutProperties props in m_layouts)
                    {
                        request.RequestParams.Add(props.Name);
                    }
                    result = true;
                }
            }
            request.InvokeComplete(result);            
        }

        public void Execute(Request<string, bool> request)
        {
            bool result = false;
            lock ( m_cacheLock )
            {
                CacheInit();
                if ( m_layouts != null )
                {
                    // Names match by exact, case-sensitive string equality.
                    LayoutProperties props = m_layouts.FirstOrDefault((props1) => props1.Name.Equals(request.RequestParams));
                    if ( props != null )
                    {
                        result = m_layouts.Remove(props);
                    }
                }
            }
            WakeUpThread();
            request.InvokeComplete(result);
        }

        public void Execute(Request<KeyValuePair<string, string>, bool> request)
        {
            bool result = false;
            lock ( m_cacheLock )
            {
                CacheInit();
                if (m_layouts != null)
                {
                    LayoutProperties oldLayout = m_layouts.FirstOrDefault((props) => props.Name.Equals(request.RequestParams.Key));
                    LayoutProperties newLayout = m_layouts.FirstOrDefault((props) => props.Name.Equals(request.RequestParams.Value)); 
                    // A rename succeeds only if the old name exists and the new one is unused.
                    // With layouts A and C, A to B renames A, while A to C returns false and
                    // changes nothing.
                    if ( oldLayout != null && newLayout == null)
                    {
                        oldLayout.Name = request.RequestParams.Value;
                        result = true;
                    }
                }
            }
            WakeUpThread();
            request.InvokeComplete(result);
        }

        public void Execute(Request<string, LayoutProperties> request)
        {
            LayoutProperties retProps = null;
            lock ( m_cacheLock )
            {
                CacheInit();
                if ( m_layouts != null )
                {
                    LayoutProperties props = m_layouts.FirstOrDefault( (props1) => props1.Name.Equals(request.RequestParams));
                    if ( props != null )
                    {
                        // A copy is returned so the caller cannot change the cached object without
                        // going through a save request.
                        retProps = new LayoutProperties();
                        props.CopyTo(retProps);
                    }
                }
            }
            request.InvokeComplete(retProps);
        }

        public void Execute(Request<LayoutProperties, bool> request)
        {
            // Null or empty names are rejected before taking the lock or touching the cache.
            if ( request.RequestParams == null || request.RequestParams.Name == null || request.RequestParams.Name.Length == 0)
            {
                request.InvokeComplete(false);
                return;
            }
            lock ( m_cacheLock )
            {
                CacheInit();
                if ( m_layouts != null )
                {
                    LayoutProperties props = m_layouts.FirstOrDefault( (props1) => props1.Name.Equals(request.RequestParams.Name));
                    // An unknown name adds a new entry; a known one is overwritten in place by
                    // CopyTo below.
                    if ( props == null )
                    {
                        props = new LayoutProperties();
                        props.Name = request.RequestParams.Name;
                        m_layouts.Add(props);
                    }
                    request.RequestParams.CopyTo(props);
                }
            }
            WakeUpThread();

            // Once validation has passed, the result is always true, because CacheInit leaves
            // m_layouts non-null.
            request.InvokeComplete(true);
        }

        #endregion

        private void WakeUpThread()
        {
            m_dirty = true;
            // Each edit moves back the deadline that the worker checks, so a burst of edits is
            // written once.
            m_lastEditTime = DateTime.Now;
            m_writeWaitHandle.Set();
        }

        #region BaseWritebackCacheService Implementations
        
        protected override void BackgroundWritebackDelegate()
        {
            while (!m_shutdown)
            {
                // Blocks until WakeUpThread or Shutdown signals. A Set made while the inner loop
                // is running stays pending, so the next wait returns at once.
                m_writeWaitHandle.WaitOne();
                while ( !m_shutdown && m_dirty)
                {
                    Thread.Sleep(500);
                    // Writes wait for three quiet seconds. An edit at 0 s and another at 2 s move
                    // the deadline to 5 s, so the save happens at the first poll after that.
                    // SynchronousWriteback clears m_dirty, which ends this loop.
                    if (DateTime.Now > m_lastEditTime.AddSeconds(3))
                    {
                        SynchronousWriteback();
                    }
                }
            }
            // On shutdown, pending edits get one last save before the thread exits.
            if ( m_dirty )
            {
                    SynchronousWriteback();
            }
        }

        protected override void SynchronousWriteback()
        {
            List<LayoutProperties> layoutCopy = null;

            lock ( m_cacheLock )
            {
                if ( m_layouts != null )
                {
                    // Only the list is copied; it holds the same LayoutProperties objects as the
                    // cache.
                    layoutCopy = new List<LayoutProperties>();
                    foreach(LayoutProperties props in m_layouts)
                    {
                        layoutCopy.Add(props);
                    }
                }
                m_dirty = false;
            }
            
            if ( layoutCopy != null )
            {
                // Saving happens outside the lock, so requests are not blocked during storage I/O.
                m_layoutStorage.SaveLayouts(m_layoutStorageName, layoutCopy);
            }                
        }
        #endregion
    }
}
