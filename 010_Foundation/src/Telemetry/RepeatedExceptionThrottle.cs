/*
 * Keeps one entry per fingerprint, recording its window start, the reports allowed in that window
 * and the occurrences dropped since the last allowed report. ShouldReport creates or resets the
 * entry under a single lock, then either allows a report and returns the dropped count, or counts
 * one more drop. The table never holds more than the fingerprint limit, because the entry with the
 * earliest window start is evicted before a new key is added.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Telemetry
{
    /// <summary>
    ///     Counts how many times each exception fingerprint has been reported inside a time
    ///     window so repeated failures do not flood the telemetry backend.
    /// </summary>
    public sealed class RepeatedExceptionThrottle
    {
        private readonly TimeSpan _window;
        private readonly int _maxPerWindow;
        private readonly int _maxFingerprints;
        private readonly object _lock = new object();
        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();

        /// <summary>
        /// The window length is used as given without a check; with a window of zero or less, any
        /// later timestamp starts a fresh window.
        /// </summary>
        public RepeatedExceptionThrottle(TimeSpan window, int maxPerWindow, int maxFingerprints)
        {
            if (maxPerWindow < 1)
            {
                throw new ArgumentOutOfRangeException("maxPerWindow");
            }

            if (maxFingerprints < 1)
            {
                throw new ArgumentOutOfRangeException("maxFingerprints");
            }

            _window = window;
            _maxPerWindow = maxPerWindow;
            _maxFingerprints = maxFingerprints;
        }

        /// <summary>
        ///     Returns true when the exception should be reported. Once a report is allowed for a key,
        ///     <paramref name="suppressedSinceLastReport" /> carries how many occurrences were
        ///     dropped before it.
        /// </summary>
        public bool ShouldReport(string fingerprint, DateTime utcNow, out int suppressedSinceLastReport)
        {
            suppressedSinceLastReport = 0;
            // A null fingerprint is tracked under the empty string, sharing that entry with any
            // empty fingerprint.
            var key = fingerprint ?? string.Empty;

            lock (_lock)
            {
                Entry entry;
                if (!_entries.TryGetValue(key, out entry))
                {
                    // Eviction happens only when a new key arrives and the table is already full,
                    // which keeps the count at or below _maxFingerprints.
                    if (_entries.Count >= _maxFingerprints)
                    {
                        EvictOldest();
                    }

                    entry = new Entry {WindowStartUtc = utcNow};
                    _entries[key] = entry;
                }

                // The comparison is strictly greater, so a call exactly one window after the start
                // still counts in the old window. A timestamp earlier than the start never resets
                // it.
                if (utcNow - entry.WindowStartUtc > _window)
                {
                    entry.WindowStartUtc = utcNow;
                    entry.AllowedInWindow = 0;
                }

                // Example with a one-minute window and maxPerWindow 2: calls at 0 s and 10 s are
                // allowed, and calls at 20 s and 30 s are dropped, leaving a count of 2. A call at
                // 61 s resets the window, is allowed and reports 2 suppressed.
                if (entry.AllowedInWindow < _maxPerWindow)
                {
                    entry.AllowedInWindow++;
                    suppressedSinceLastReport = entry.SuppressedSinceLastAllowed;
                    entry.SuppressedSinceLastAllowed = 0;
                    return true;
                }

                entry.SuppressedSinceLastAllowed++;
                return false;
            }
        }

        /// <summary>
        /// Picks the entry whose current window began earliest, not the least recently used one. A
        /// key that is still being dropped within an old window can therefore be evicted, losing
        /// its drop count.
        /// </summary>
        private void EvictOldest()
        {
            string oldestKey = null;
            var oldest = DateTime.MaxValue;
            foreach (var pair in _entries)
            {
                if (pair.Value.WindowStartUtc < oldest)
                {
                    oldest = pair.Value.WindowStartUtc;
                    oldestKey = pair.Key;
                }
            }

            if (oldestKey != null)
            {
                _entries.Remove(oldestKey);
            }
        }

        private sealed class Entry
        {
            internal DateTime WindowStartUtc;
            internal int AllowedInWindow;
            internal int SuppressedSinceLastAllowed;
        }
    }
}
