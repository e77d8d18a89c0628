using SharedCS;
using SharedCS.Settings;
using System.Collections.Generic;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Interface between the controller in dialog and the view controls
    /// </summary>
    public interface IChangeProfileInUse
    {
        /// <summary>
        /// Build the UI
        /// </summary>
        /// <param name="titleText">title of the modal dialog</param>
        /// <param name="locations"></param>
        /// <param name="profiles"></param>
        void ShowChangeProfileInUseView(string titleText, ProfileNameIdPair profileNameId, List<Location> locations, List<ProfileNameIdPair> profiles);

        /// <summary>
        /// make the locations listbox visible
        /// </summary>
        void AddLocationsListBox();

        /// <summary>
        /// make the locations listbox non-visible
        /// </summary>
        void RemoveLocationsListBox();

        /// <summary>
        /// clear the text from the listbox
        /// </summary>
        void ClearLocationsListBox();

        /// <summary>
        /// Set the text in the in use label
        /// </summary>
        /// <param name="txt">the text</param>
        void SetInUseLabelText(string txt);

        /// <summary>
        /// Set the text in the profile choice label
        /// </summary>
        /// <param name="txt">the text</param>
        void SetChooseProfileLabelText(string txt);

        /// <summary>
        /// load the locations listbox 
        /// </summary>
        /// <param name="locations"></param>
        void LoadLocationsListBox(List<Location> locations);

        /// <summary>
        /// load the combobox profile item list
        /// </summary>
        /// <param name="profiles"></param>
        void LoadProfilesComboBox(List<ProfileNameIdPair> profiles);

        /// <summary>
        /// proffile combo box
        /// </summary>
        /// <param name="index"></param>
        void SetProfileSelectedIndex(int index);
    }
}
