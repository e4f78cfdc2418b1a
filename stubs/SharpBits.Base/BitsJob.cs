// Stand-in for SharpBits.Base's BitsJob (the package, a wrapper of the Windows BITS service, is not
// served here): a download job that fetches its files over HTTP on a background thread into
// temporary files beside their local names, and moves them to those names when completed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace SharpBits.Base
{
    public class BitsJob
    {
        private const int BufferSize = 64 * 1024;

        private readonly object sync = new object();
        private readonly BitsManager manager;
        private readonly List<TransferFile> files = new List<TransferFile>();
        private JobState state = JobState.Suspended;
        private ulong bytesTotal;
        private ulong bytesTransferred;
        // Raised by Resume, Cancel and Complete; a transfer thread whose run number is no longer
        // current stops and leaves the job alone.
        private int run;
        private WebRequest currentRequest;

        internal BitsJob(BitsManager manager, string displayName)
        {
            this.manager = manager;
            DisplayName = displayName;
            JobId = Guid.NewGuid();
        }

        public Guid JobId { get; private set; }

        public string DisplayName { get; private set; }

        public JobState State
        {
            get
            {
                lock (sync)
                {
                    return state;
                }
            }
        }

        public JobProgress Progress
        {
            get
            {
                lock (sync)
                {
                    return new JobProgress(bytesTotal, bytesTransferred);
                }
            }
        }

        /// <summary>Adds a file to fetch from remoteName (an http, https, ftp or file URL) to localName.</summary>
        public void AddFile(string remoteName, string localName)
        {
            string local = Path.GetFullPath(localName);
            TransferFile file = new TransferFile(new Uri(remoteName), local,
                local + "." + JobId.ToString("N") + ".tmp");
            lock (sync)
            {
                files.Add(file);
            }
        }

        /// <summary>
        /// Starts (or, after an error or a suspension, restarts) the transfer of every file on a
        /// background thread. Does nothing while the job is transferring or transferred.
        /// </summary>
        public void Resume()
        {
            lock (sync)
            {
                if (state == JobState.Transferring || state == JobState.Transferred)
                    return;
                if (state == JobState.Acknowledged || state == JobState.Cancelled)
                    throw new InvalidOperationException("The job '" + DisplayName + "' is already completed or cancelled.");
                if (files.Count == 0)
                    throw new InvalidOperationException("The job '" + DisplayName + "' holds no file.");

                state = JobState.Transferring;
                bytesTotal = 0;
                bytesTransferred = 0;
                int thisRun = ++run;
                TransferFile[] toFetch = files.ToArray();
                Thread worker = new Thread(() => Transfer(thisRun, toFetch));
                worker.IsBackground = true;
                worker.Name = "BITS job " + DisplayName;
                worker.Start();
            }
        }

        /// <summary>
        /// Ends the job. When every file has arrived, each one replaces its local name; otherwise
        /// the transfer stops and its partial files are deleted. The manager then drops the job.
        /// </summary>
        public void Complete()
        {
            bool transferred;
            lock (sync)
            {
                if (state == JobState.Acknowledged || state == JobState.Cancelled)
                    throw new InvalidOperationException("The job '" + DisplayName + "' is already completed or cancelled.");
                transferred = state == JobState.Transferred;
                StopTransfer();
            }

            try
            {
                if (transferred)
                {
                    foreach (TransferFile file in files)
                    {
                        if (File.Exists(file.LocalName))
                            File.Delete(file.LocalName);
                        File.Move(file.TempName, file.LocalName);
                    }
                }
                else
                {
                    DeleteTempFiles(files);
                }
            }
            finally
            {
                lock (sync)
                {
                    state = JobState.Acknowledged;
                }
                manager.RemoveJob(this);
            }
        }

        /// <summary>Stops the transfer, deletes what it fetched, and the manager drops the job.</summary>
        public void Cancel()
        {
            lock (sync)
            {
                if (state == JobState.Acknowledged || state == JobState.Cancelled)
                    throw new InvalidOperationException("The job '" + DisplayName + "' is already completed or cancelled.");
                StopTransfer();
                state = JobState.Cancelled;
            }
            DeleteTempFiles(files);
            manager.RemoveJob(this);
        }

        /// <summary>Called under the lock: makes the running transfer thread, if any, stop.</summary>
        private void StopTransfer()
        {
            run++;
            if (currentRequest != null)
            {
                currentRequest.Abort();
                currentRequest = null;
            }
        }

        private bool IsCurrent(int thisRun)
        {
            return thisRun == run;
        }

        private void Transfer(int thisRun, TransferFile[] toFetch)
        {
            JobState failure;
            bool interfaceError = false;
            try
            {
                foreach (TransferFile file in toFetch)
                {
                    if (!Fetch(thisRun, file))
                    {
                        DeleteTempFiles(toFetch);
                        return;
                    }
                }
                lock (sync)
                {
                    if (!IsCurrent(thisRun))
                        return;
                    currentRequest = null;
                    state = JobState.Transferred;
                }
                manager.RaiseJobTransferred(this);
                return;
            }
            catch (WebException e)
            {
                // A server that answered refused the file; no answer at all may pass.
                failure = e.Response != null ? JobState.Error : JobState.TransientError;
            }
            catch (IOException)
            {
                failure = JobState.Error;
            }
            catch (UnauthorizedAccessException)
            {
                failure = JobState.Error;
            }
            catch (NotSupportedException)
            {
                failure = JobState.Error;
            }
            catch (Exception)
            {
                failure = JobState.Error;
                interfaceError = true;
            }

            lock (sync)
            {
                if (!IsCurrent(thisRun))
                {
                    DeleteTempFiles(toFetch);
                    return;
                }
                currentRequest = null;
                state = failure;
            }
            if (interfaceError)
                manager.RaiseInterfaceError(this);
            else
                manager.RaiseJobError(this);
        }

        /// <summary>
        /// Fetches one file into its temporary name, counting the bytes as they arrive. Returns
        /// false when the job was stopped meanwhile.
        /// </summary>
        private bool Fetch(int thisRun, TransferFile file)
        {
            WebRequest request = WebRequest.Create(file.RemoteName);
            lock (sync)
            {
                if (!IsCurrent(thisRun))
                    return false;
                currentRequest = request;
            }

            using (WebResponse response = request.GetResponse())
            using (Stream source = response.GetResponseStream())
            using (FileStream target = new FileStream(file.TempName, FileMode.Create, FileAccess.Write))
            {
                lock (sync)
                {
                    if (!IsCurrent(thisRun))
                        return false;
                    if (response.ContentLength > 0)
                        bytesTotal += (ulong)response.ContentLength;
                }

                byte[] buffer = new byte[BufferSize];
                int read;
                while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    target.Write(buffer, 0, read);
                    lock (sync)
                    {
                        if (!IsCurrent(thisRun))
                            return false;
                        bytesTransferred += (ulong)read;
                    }
                }
            }
            return true;
        }

        private static void DeleteTempFiles(IEnumerable<TransferFile> toDelete)
        {
            foreach (TransferFile file in toDelete)
            {
                try
                {
                    if (File.Exists(file.TempName))
                        File.Delete(file.TempName);
                }
                catch (IOException)
                {
                    // Still held by a transfer thread that is stopping; that thread deletes it.
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        private class TransferFile
        {
            public TransferFile(Uri remoteName, string localName, string tempName)
            {
                RemoteName = remoteName;
                LocalName = localName;
                TempName = tempName;
            }

            public Uri RemoteName { get; private set; }

            public string LocalName { get; private set; }

            public string TempName { get; private set; }
        }
    }
}
