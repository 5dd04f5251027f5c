/*
 * Startup record whose constructor stamps local time (DateTime.Now, not UTC) and leaves IsFirstRun
 * false until a caller sets it.
 */
using System;

namespace Zenmerio.Contracts.AddinStartupInfo
{
    public class AddinStartupInfoDto
    {
        public AddinStartupInfoDto()
        {
            LoadedTimestamp = DateTime.Now;
            IsFirstRun = false;
        }
        public DateTime LoadedTimestamp { get; set; }
        public bool IsFirstRun { get; set; }
    }
}
