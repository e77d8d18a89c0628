using System.Collections.Generic;
using SharedCS;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Where the included and excluded locations are kept (the service).
    /// </summary>
    public interface IPersistLocations
    {
        void GetIncludedLocations(IStructuredMessage locsData);
        void GetExcludedLocations(IStructuredMessage locsData);
        void SetIncludedLocations(List<PersistedLocation> locs);
        void SetExcludedLocations(List<PersistedLocation> locs);
    }

    /// <summary>
    /// The locations payload exchanged with the service.
    /// </summary>
    public class PersistLocations
    {
        public List<PersistedLocation> Locations;

        public PersistLocations(List<PersistedLocation> locations)
        {
            Locations = locations;
        }
    }

    /// <summary>
    /// Control of the service's current run that location and preference changes need.
    /// </summary>
    public interface IRunManager
    {
        bool IsRegistered();
        void ResetCurrentRunWithAbort(bool locationsAddedOnly);
    }
}
