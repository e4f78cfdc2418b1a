/*
 * Wraps a SharpBits BITS manager to start or resume a download job and report its progress through
 * its own events. The constructor creates the manager and forwards its interface-error, job-error
 * and transferred notifications to the matching events, passing only the event arguments.
 * CreateJob returns only after the job leaves the polling loop in BytesTransferred, so callers
 * stay blocked for the whole download.
 */
using System;
using System.ComponentModel.Composition;
using SharpBits.Base;

namespace Dratefen.QUATEZO.Modules.Upgrade.Services
{
    /// <summary>
    /// A shared MEF part gives one instance per container, so handlers subscribed to its events
    /// stay attached for every later job.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public class BITSHelper
    {
        public delegate void StateHandler_Status(NotificationEventArgs jobeventarg);
        public event StateHandler_Status JobStatus;

        public delegate void StateHandler_JobError(ErrorNotificationEventArgs jobeventarg);
        public event StateHandler_JobError JobStatusError;

        public delegate void StateHandler_InterfaceError(BitsInterfaceNotificationEventArgs jobeventarg);
        public event StateHandler_InterfaceError JobStatusInterfaceError;

        public delegate void ProgressHandler(BitsJob job);
        public event ProgressHandler JobProgressStatus;

        public BITSHelper()
        {
            manager = new BitsManager();
            manager.OnInterfaceError += new EventHandler<BitsInterfaceNotificationEventArgs>(manager_OnInterfaceError);
            manager.OnJobError += new EventHandler<ErrorNotificationEventArgs>(manager_OnJobError);
            manager.OnJobTransferred += new EventHandler<NotificationEventArgs>(manager_OnJobTransferred);
        }

        void manager_OnInterfaceError(object sender, BitsInterfaceNotificationEventArgs e)
        {
            // Each handler raises its event only when a subscriber exists; a notification with no
            // listener is dropped.
            if (JobStatusInterfaceError != null)
            {
                JobStatusInterfaceError(e);
            }
        }

        void manager_OnJobError(object sender, ErrorNotificationEventArgs e)
        {
            if (JobStatusError != null)
            {
                JobStatusError(e);
            }
        }

        void manager_OnJobTransferred(object sender, NotificationEventArgs e)
        {
            if (JobStatus != null)
            {
                JobStatus(e);
            }
        }

        public void CreateJob(string jobname, string sourcefilename, string destinationfilename)
        {

            BitsJob job = null;
            //Check to see if the job we want to start already exists
            BitsJobs bitsjobs = manager.EnumJobs(JobOwner.CurrentUser);
            // Reuses only a same-named job that is Transferring, and if several match, the last
            // one wins. A same-named job in any other state is left alone and a new job is
            // created.
            foreach (BitsJob existingJob in bitsjobs.Values)
            {
                if (existingJob.DisplayName == jobname && existingJob.State == JobState.Transferring)
                {
                    job = existingJob;
                    //A job with the given name was found in the transfer queue
                }
            }
            //No job with the current name was already in the queue, so it must be created
            if (job == null)
            {
                // A new BITS job starts suspended, so it gets one file and is then resumed.
                job = manager.CreateJob(jobname, JobType.Download);
                job.AddFile(sourcefilename, destinationfilename);
                job.Resume();
            }
            // Polls both reused and new jobs, on the caller's thread.
            BytesTransferred(job);
        }

        /// <summary>
        /// Polls the job continuously and raises JobProgressStatus only when the transferred byte
        /// count changes. It returns once the state is Transferred, or once the job's handlers have
        /// already completed or cancelled it.
        /// </summary>
        private void BytesTransferred(BitsJob job)
        {
            decimal bytesdone = 0;
            while (job.State != JobState.Transferred && job.State != JobState.Acknowledged && job.State != JobState.Cancelled)
            {
                JobProgress progress = job.Progress;
                // Raises progress only on change: reads of 0, 4096, 4096 and 8192 bytes give two
                // events.
                if (bytesdone != progress.BytesTransferred)
                {
                    bytesdone = progress.BytesTransferred;
                    if (JobProgressStatus != null)
                    {
                        JobProgressStatus(job);
                    }
                }
            }
        }

        /// <summary>
        /// Searches the manager's Jobs collection rather than a fresh enumeration. Returns the
        /// first job with the given name in any state, or null when none matches.
        /// </summary>
        public BitsJob GetJob(string jobname)
        {
            if (manager != null)
            {
                foreach (BitsJob job in manager.Jobs.Values)
                {
                    if (job != null && job.DisplayName == jobname)
                    {
                        return job;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Created in the constructor and used for every job this shared instance starts or looks
        /// up.
        /// </summary>
        BitsManager manager;
    }
}
