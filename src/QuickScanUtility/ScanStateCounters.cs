/*
 * Scan counters from ScanStateCountersBase plus the list of scanned locations, which
 * PersistedReports reads to write the IncludeFolders section of a report.
 */
using SharedCS.Counters;
using System.Collections.Generic;

namespace QuickScanUtility
{
    public class ScanStateCounters : SharedCS.Counters.ScanStateCountersBase
    {
        private List<SharedCS.Location> _locations;

        public ScanStateCounters(List<SharedCS.Location> Locations) : base()
        {
            // Stores the caller's list reference rather than a copy, so later changes to that list
            // are visible through Locations.
            _locations = Locations;
        }

        // List showing location paths to scan recursively no constraint.
        public List<SharedCS.Location> Locations
        {
            get
            {
                return _locations;
            }
        }
    }
}
