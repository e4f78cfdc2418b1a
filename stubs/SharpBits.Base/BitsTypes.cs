// Stand-in for SharpBits.Base's job collection, progress, enums and notification arguments (the
// package, a wrapper of the Windows BITS service, is not served here).
using System;
using System.Collections.Generic;

namespace SharpBits.Base
{
    /// <summary>Jobs keyed by their JobId.</summary>
    public class BitsJobs : Dictionary<Guid, BitsJob>
    {
        public BitsJobs()
        {
        }

        public BitsJobs(IDictionary<Guid, BitsJob> jobs)
            : base(jobs)
        {
        }
    }

    public enum JobOwner
    {
        CurrentUser
    }

    public enum JobType
    {
        Download
    }

    public enum JobState
    {
        /// <summary>Created, or stopped; transfers nothing until resumed.</summary>
        Suspended,
        Transferring,
        Transferred,
        /// <summary>Stopped on an error that a retry will not cure (server refusal, bad name, file error).</summary>
        Error,
        /// <summary>Stopped on a network error that a later Resume may overcome.</summary>
        TransientError,
        /// <summary>Completed: the files stand at their local names and the job is gone.</summary>
        Acknowledged,
        /// <summary>Cancelled: the partial files are deleted and the job is gone.</summary>
        Cancelled
    }

    /// <summary>The byte counts of a job at the moment it was read.</summary>
    public class JobProgress
    {
        internal JobProgress(ulong bytesTotal, ulong bytesTransferred)
        {
            BytesTotal = bytesTotal;
            BytesTransferred = bytesTransferred;
        }

        /// <summary>The sum of the sizes the servers announced so far (0 while none is known).</summary>
        public ulong BytesTotal { get; private set; }

        public ulong BytesTransferred { get; private set; }
    }

    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(BitsJob job)
        {
            Job = job;
        }

        public BitsJob Job { get; private set; }
    }

    public class ErrorNotificationEventArgs : NotificationEventArgs
    {
        public ErrorNotificationEventArgs(BitsJob job)
            : base(job)
        {
        }
    }

    public class BitsInterfaceNotificationEventArgs : NotificationEventArgs
    {
        public BitsInterfaceNotificationEventArgs(BitsJob job)
            : base(job)
        {
        }
    }
}
