// Stand-in for SharpBits.Base's BitsManager (the package, a wrapper of the Windows BITS service, is
// not served here): it holds its jobs in memory and reports their outcome through its events.
using System;
using System.Diagnostics;

namespace SharpBits.Base
{
    public class BitsManager
    {
        private readonly BitsJobs jobs = new BitsJobs();

        /// <summary>Raised on the transfer thread when every file of a job has arrived.</summary>
        public event EventHandler<NotificationEventArgs> OnJobTransferred;

        /// <summary>Raised on the transfer thread when a job stops on a network, server or file error.</summary>
        public event EventHandler<ErrorNotificationEventArgs> OnJobError;

        /// <summary>Raised on the transfer thread when the transfer itself fails for any other reason.</summary>
        public event EventHandler<BitsInterfaceNotificationEventArgs> OnInterfaceError;

        /// <summary>A copy of the jobs this manager holds, keyed by JobId.</summary>
        public BitsJobs Jobs
        {
            get
            {
                lock (jobs)
                {
                    return new BitsJobs(jobs);
                }
            }
        }

        /// <summary>
        /// A copy of the jobs of the given owner. Every job of this manager was created by the
        /// current user's process, so all of them are listed.
        /// </summary>
        public BitsJobs EnumJobs(JobOwner owner)
        {
            return Jobs;
        }

        /// <summary>Creates a suspended job that transfers nothing until its files are added and it is resumed.</summary>
        public BitsJob CreateJob(string displayName, JobType jobType)
        {
            BitsJob job = new BitsJob(this, displayName);
            lock (jobs)
            {
                jobs.Add(job.JobId, job);
            }
            return job;
        }

        internal void RemoveJob(BitsJob job)
        {
            lock (jobs)
            {
                jobs.Remove(job.JobId);
            }
        }

        internal void RaiseJobTransferred(BitsJob job)
        {
            Raise(OnJobTransferred, new NotificationEventArgs(job));
        }

        internal void RaiseJobError(BitsJob job)
        {
            Raise(OnJobError, new ErrorNotificationEventArgs(job));
        }

        internal void RaiseInterfaceError(BitsJob job)
        {
            Raise(OnInterfaceError, new BitsInterfaceNotificationEventArgs(job));
        }

        /// <summary>
        /// A handler's exception is traced and goes no further, as a service's notification never
        /// fails the transfer that raised it.
        /// </summary>
        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler == null)
                return;
            try
            {
                handler(this, args);
            }
            catch (Exception e)
            {
                Trace.TraceError("BitsManager: a job notification handler failed: {0}", e);
            }
        }
    }
}
