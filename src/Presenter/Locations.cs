using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using SharedCS;

namespace FileServerFrontEnd.Presenter
{
   /// <summary>
   ///    Presenter logic for the Locations view. 
   /// </summary>
   class Locations
   {
      #region Private Fields

      /// <summary>
      ///    Reference to the Locations view.
      /// </summary>
      private readonly View.ILocations _iLocView;

      /// <summary>
      ///   Reference to the Locations Model.
      /// </summary>
      private readonly FileServerFrontEnd.Model.ILocations _iLocModel;

      /// <summary>
      ///   Navigation properties of the Locations view to be used by the parent.
      /// </summary>
      private readonly LocationsStateNotificationDelegate _notificationDelegate;

    #endregion

   
    #region Constructor

      public Locations(View.ILocations iLocView, FileServerFrontEnd.Model.ILocations iLocModel)
       {
         
         _iLocView = iLocView;
         _iLocModel = iLocModel;
         _notificationDelegate = new LocationsStateNotificationDelegate();
       }

    #endregion

    #region Public properties

      /// <summary>
      ///   Reference to the current list of all locations stored in the model.
      /// </summary>
      public List<Location> LocationsList
      {
         get
         {
            return _iLocModel.CachedLocations;
         }
      }

    #endregion

    #region Event Handlers

      /// <summary>
      ///   Handles the locations changed events.
      /// </summary>
      public void OnLocationsChanged()
      {
         // Rebuilds the whole displayable list from the model cache on every change, so each call
         // re-checks every path on disk.
         List<Location> cachedLocationsInModel = _iLocModel.CachedLocations;

        List<LocationDisplayable> locDispList = new List<LocationDisplayable>();
        bool exists;
        LocationDisplayable locDisplayable;
          //Fill the locations list
         foreach (Location loc in cachedLocationsInModel)
          {
            // Existence is checked at refresh time only, so the flag can go stale until the next
            // change event.
            exists = Directory.Exists(loc.Path);

            //Package into a displayable object that can be displayed in the view by
            //converting the SettingsProfID & FiletypesProfID to strings.
            locDisplayable = new LocationDisplayable(
                                       loc,
                                       _iLocModel.GetSettingsProfileNameFromId(loc.SettingsProfID),
                                       _iLocModel.GetFileTypesProfileNameFromId(loc.FiletypesProfID),
                                       exists);
            locDispList.Add(locDisplayable);
          }
          // The view is loaded even when the list is empty, so stale rows are cleared before the
          // empty label is shown.
          _iLocView.LoadLocationsIntoView(locDispList);

         //If the locations are empty, there is a special empty
         //list label that needs to be set to visible.
         if (locDispList.Count == 0)
         {
            _iLocView.SetEmptyLocationsLabelToVisible();
         }

         Location locToSelect = _iLocModel.LocationToSelect;
         // A null location or an empty path selects by an empty string, which the view receives as
         // a valid argument.
         string selLoc = ((locToSelect != null) && !String.IsNullOrEmpty(locToSelect.Path)) ?
            locToSelect.Path : "";

         _iLocView.SetSelectedLocation(selLoc);
      }

      /// <summary>
      ///   Handles the locations selected event.
      /// </summary>
      public void OnLocationSelected(string path)
      {
         // The model selection must be updated before notifying, so listeners read the new path.
         _iLocModel.CurrentLocationSelection = path;
         OnLocationsSelectionChanged();
      }

      /// <summary>
      ///   Handles the removal of the selected locations.
      /// </summary>
      public void OnRemoveSelectedLocations()
      {
         List<int> selInds = _iLocView.GetLocationsListSelectedIndices();
         // Clears the pending selection first so the next refresh does not try to reselect a
         // removed location.
         _iLocModel.LocationToSelect = null;
         _iLocModel.RemoveSelectedLocations(selInds);
      }

      /// <summary>
      ///    Property that allows the client (presumably the container) to
      ///    receive state notifications associated with the Locations view,
      ///    to act on them in the root.
      /// </summary>
      public LocationsStateNotificationDelegate StateNotifications
      {
         get 
         {
            return _notificationDelegate;
         }
      }

      /// <summary>
      ///   Event that handles the Locations view containers notification of
      ///   when the location list selection has changed.  
      /// </summary>
      public void OnLocationsSelectionChanged()
      {
         // Indices from the view are used directly into the model cache, so the view list must
         // stay in the same order as CachedLocations.
         _notificationDelegate.NotifySelectionSizeChange(_iLocView.GetLocationsListSelectedIndices().Count);
         _notificationDelegate.NotifyNumIncludedLocationsChanged(_iLocModel.CachedLocations.Count);

         // Both single-path flags are only true for exactly one selection; zero or several
         // selections always reset them to false.
         if (_iLocView.GetLocationsListSelectedIndices().Count == 1)
         {
            if (_iLocModel.PathExists(_iLocModel.CachedLocations[_iLocView.GetLocationsListSelectedIndices()[0]].Path))
            {
               _notificationDelegate.NotifyThatASinglePathIsSelectedWhichExistsOnTheFileSystem(true);
            }
            else
            {
               _notificationDelegate.NotifyThatASinglePathIsSelectedWhichExistsOnTheFileSystem(false);
            }

            Location loc = _iLocModel.CachedLocations[_iLocView.GetLocationsListSelectedIndices()[0]];

            // Subfolders are probed only for root folders, avoiding the file-system query for
            // other folder types.
            if (loc.FolderType == Location.RuleType.RootFolderPath && _iLocModel.PathHasAtLeastOneSubfolder(loc.Path))
            {
               _notificationDelegate.NotifyThatASinglePathIsSelectedWhichIsRootPathWithSubfolders(true);
            }
            else
            {
               _notificationDelegate.NotifyThatASinglePathIsSelectedWhichIsRootPathWithSubfolders(false);
            }
         }
         else
         {
            _notificationDelegate.NotifyThatASinglePathIsSelectedWhichExistsOnTheFileSystem(false);
            _notificationDelegate.NotifyThatASinglePathIsSelectedWhichIsRootPathWithSubfolders(false);
         }

         // Set active is offered when inactive roots are selected, set inactive when active ones
         // are; Start needs at least one active root.
         List<Location> selRoots = _iLocView.GetLocationsListSelectedIndices()
            .Select(i => _iLocModel.CachedLocations[i])
            .Where(l => l.FolderType == Location.RuleType.RootFolderPath).ToList();
         _notificationDelegate.NotifyActiveRootLocationsSelected(selRoots.Exists(l => l.IsActive));
         _notificationDelegate.NotifyInactiveRootLocationsSelected(selRoots.Exists(l => !l.IsActive));
         _notificationDelegate.NotifyAllRootLocationsInactive(
            !_iLocModel.CachedLocations.Exists(l => l.FolderType == Location.RuleType.RootFolderPath && l.IsActive));
      }

      /// <summary>
      ///   Sets the selected root locations (and their rules) active or inactive. As on removal,
      ///   the selection is kept rather than moved to the last added location.
      /// </summary>
      public void OnSetActiveStatusSelectedLocations(bool active)
      {
         _iLocModel.LocationToSelect = null;
         _iLocModel.SetActiveStatusOfSelectedRoots(_iLocView.GetLocationsListSelectedIndices(), active);
         OnLocationsSelectionChanged();
      }
    #endregion
   }
}
