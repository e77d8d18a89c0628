/*
 * Locations list view: loads displayable locations, returns selected indices, selects a path, and
 * shows an empty-list label.
 */
using System.Collections.Generic;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.View
{
    public interface ILocations
    {
        void LoadLocationsIntoView(List<LocationDisplayable> paths);

        List<int> GetLocationsListSelectedIndices();

        void SetSelectedLocation(string path);

        void SetEmptyLocationsLabelToVisible();
    }
}
