/*
 * Holds one immutable snapshot of which location, schedule, preference and report controls the UI
 * may enable, plus the start/stop button text. Value equality lets callers compare a new snapshot
 * with the current one field by field. The hash is built from the same fields, so equal snapshots
 * hash alike.
 */
namespace FileServerFrontEnd.View
{
    public class UIEnableState
    {
        public readonly bool allowRemoveFolder;
        public readonly AddLocationsRule ruleAddLocations;
        public readonly EditLocationsRule ruleEditLocations;
        public readonly EditSubfolderRule ruleEditSubfolder;
        public readonly bool allowScheduleEdit;
        public readonly bool allowStartStopButton;
        public readonly string startStopButtonText;
        public readonly bool allowPreferences;
        public readonly bool allowSetActive;
        public readonly bool allowSetInactive;
        public readonly bool allowOptimizeReports;

        /// <summary>
        /// The last four flags are optional: preferences and optimize reports default to allowed,
        /// and set-active and set-inactive default to not allowed.
        /// </summary>
        public UIEnableState(
              bool fRemoveFolder
            , AddLocationsRule addLocationsRule
            , EditLocationsRule editLocationsRule
            , EditSubfolderRule editSubfolderRule
            , bool fScheduleEdit
            , bool fStartStopButton
            , string startStopText
            , bool fAllowPreferences = true
            , bool fAllowOptimizeReports = true
            , bool fAllowSetActive = false
            , bool fAllowSetInactive = false
            )
        {
            allowRemoveFolder = fRemoveFolder;
            ruleAddLocations = addLocationsRule;
            ruleEditLocations = editLocationsRule;
            ruleEditSubfolder = editSubfolderRule;
            allowScheduleEdit = fScheduleEdit;
            allowStartStopButton = fStartStopButton;
            startStopButtonText = startStopText;
            allowPreferences = fAllowPreferences;
            allowSetActive = fAllowSetActive;
            allowSetInactive = fAllowSetInactive;
            allowOptimizeReports = fAllowOptimizeReports;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a derived instance never equals a base one
            // even when the fields match.
            if ((null == obj) || (GetType() != obj.GetType()))
            {
                return false;
            }

            UIEnableState other = (UIEnableState)obj;

            // Compares all eleven fields with ==; the button text uses string value equality, so
            // two null texts also match.
            return (
               allowRemoveFolder == other.allowRemoveFolder &&
               ruleAddLocations == other.ruleAddLocations &&
               ruleEditLocations == other.ruleEditLocations &&
               ruleEditSubfolder == other.ruleEditSubfolder &&
               allowScheduleEdit == other.allowScheduleEdit &&
               allowStartStopButton == other.allowStartStopButton &&
               startStopButtonText == other.startStopButtonText &&
               allowPreferences == other.allowPreferences &&
               allowSetActive == other.allowSetActive &&
               allowSetInactive == other.allowSetInactive&&
               allowOptimizeReports == other.allowOptimizeReports
               );
        }

        public override int GetHashCode()
        {
            // Concatenates the text form of the same fields and hashes the result, so instances
            // that Equals treats as equal give the same hash; a null button text adds nothing to
            // the string.
            return (allowRemoveFolder.ToString()
                + ruleAddLocations.ToString()
                + ruleEditLocations.ToString()
                + ruleEditSubfolder.ToString()
                + allowScheduleEdit.ToString()
                + allowStartStopButton.ToString()
                + startStopButtonText
                + allowPreferences.ToString()
                + allowSetActive.ToString()
                + allowSetInactive.ToString()
                + allowOptimizeReports.ToString()
                ).GetHashCode();
        }
    }
}
