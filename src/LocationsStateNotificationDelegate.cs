/*
 * Relays location-selection state to any subscribers through two integer events and five boolean
 * events. Each Notify method raises its one matching event with the value passed in, and does
 * nothing when no handler is attached, so callers need not check for subscribers. No state is
 * kept: values are not stored, compared with earlier ones or range-checked, so repeating a value
 * raises the event again.
 */
namespace FileServerFrontEnd
{
    public class LocationsStateNotificationDelegate
    {
        public delegate void BoolChangeNotification(bool setting);
        public delegate void IntegerChangeNotification(int numSelections);

        /// <summary>
        /// Handlers receive exactly the integer passed to the matching Notify method; nothing here
        /// computes or adjusts it.
        /// </summary>
        public event IntegerChangeNotification LocationSelectionSizeChanged;
        public event IntegerChangeNotification TotalNumberIncludedLocationsChanged;
        public event BoolChangeNotification SinglePathIsSelectedWhichExistsOnTheFileSystem;
        public event BoolChangeNotification SinglePathIsSelectedWhichIsRootPathWithSubfolders;
        public event BoolChangeNotification ActiveRootLocationsSelected;
        public event BoolChangeNotification InactiveRootLocationsSelected;
        public event BoolChangeNotification AllRootLocationsInactive;

        public void NotifySelectionSizeChange(int selSizeChange)
        {
            // The null test skips raising when no handler is attached, since invoking an empty
            // event would throw NullReferenceException; every Notify method below follows this
            // pattern.
            if (LocationSelectionSizeChanged != null)
            {
                LocationSelectionSizeChanged(selSizeChange);
            }
        }

        public void NotifyNumIncludedLocationsChanged(int numIncludedLocations)
        {
            if (TotalNumberIncludedLocationsChanged != null)
            {
                TotalNumberIncludedLocationsChanged(numIncludedLocations);
            }
        }

        public void NotifyThatASinglePathIsSelectedWhichExistsOnTheFileSystem(bool singleSelectionExists)
        {
            if (SinglePathIsSelectedWhichExistsOnTheFileSystem != null)
            {
                SinglePathIsSelectedWhichExistsOnTheFileSystem(singleSelectionExists);
            }
        }

        public void NotifyThatASinglePathIsSelectedWhichIsRootPathWithSubfolders(bool isRootWithSubfolders)
        {
            if (SinglePathIsSelectedWhichIsRootPathWithSubfolders != null)
            {
                SinglePathIsSelectedWhichIsRootPathWithSubfolders(isRootWithSubfolders);
            }
        }

        public void NotifyActiveRootLocationsSelected(bool areActiveRootLocations)
        {
            if (ActiveRootLocationsSelected != null)
            {
                ActiveRootLocationsSelected(areActiveRootLocations);
            }
        }

        public void NotifyInactiveRootLocationsSelected(bool areInactiveRootLocations)
        {
            if (InactiveRootLocationsSelected != null)
            {
                InactiveRootLocationsSelected(areInactiveRootLocations);
            }
        }

        public void NotifyAllRootLocationsInactive(bool allRootLocationsInactive)
        {
            if (AllRootLocationsInactive != null)
            {
                AllRootLocationsInactive(allRootLocationsInactive);
            }
        }
    }
}
