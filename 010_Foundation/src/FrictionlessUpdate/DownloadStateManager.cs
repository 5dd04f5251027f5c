/*
 * Holds the state of one download behind a single lock, so readers on other threads see state,
 * failure reason, progress and path change together. The downloader drives it through internal
 * setters, while the public surface is the IDownloadStateManager getters. Every transition except
 * progress replaces all four fields at once through UpdateState.
 */
using System;
using Foundation.Contracts.FrictionlessUpdate;

namespace Foundation.FrictionlessUpdate
{
    public sealed class DownloadStateManager: IDownloadStateManager
    {
        private readonly object _stateLock = new object();
        private DownloadState _currentState;
        private DownloadFailureReason _failureReason;
        private int _progressPercentage = 0;
        private string _path = null;

        public DownloadState CurrentState
        {
            get
            {
                lock (_stateLock)
                {
                    return _currentState;
                }
            }
        }

        public DownloadFailureReason FailureReason
        {
            get
            {
                lock (_stateLock)
                {
                    return _failureReason;
                }
            }
        }

        public int ProgressPercentage
        {
            get
            {
                lock (_stateLock)
                {
                    return _progressPercentage;
                }
            }
        }

        public string Path
        {
            get
            {
                lock (_stateLock)
                {
                    return _path;
                }
            }
        }

        internal void SetIdle()
        {
            UpdateState(DownloadState.Idle, DownloadFailureReason.None, 0, null);
        }

        internal void SetDownloading(string path)
        {
            UpdateState(DownloadState.Downloading, DownloadFailureReason.None, 0, path);
        }

        internal void UpdateProgress(int progressPercentage)
        {
            lock (_stateLock)
            {
                // Clamps to 0..100, so 130 stores 100 and -5 stores 0; state, reason and path are
                // left untouched.
                _progressPercentage = Math.Max(0, Math.Min(100, progressPercentage));
            }
        }

        internal void SetCompleted()
        {
            // Completion forces progress to 100 and clears the path.
            UpdateState(DownloadState.Completed, DownloadFailureReason.None, 100, null);
        }

        internal void SetFailed(DownloadFailureReason reason, int progressPercentage, string path)
        {
            // Failure keeps the caller's progress and path, so readers still see how far it got
            // and which file was targeted.
            UpdateState(DownloadState.Failed, reason, progressPercentage, path);
        }

        internal void SetCancelled()
        {
            // Cancellation resets progress to 0 and clears the path, like SetIdle.
            UpdateState(DownloadState.Cancelled, DownloadFailureReason.None, 0, null);
        }

        private void UpdateState(DownloadState state, DownloadFailureReason reason, int progressPercentage, string path)
        {
            // One lock around all four writes keeps a reader from seeing a new state with an old
            // reason or path.
            lock (_stateLock)
            {
                _currentState = state;
                _failureReason = reason;
                _progressPercentage = progressPercentage;
                _path = path;
            }
        }
    }
}
