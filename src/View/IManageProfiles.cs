using FileServerFrontEnd.Presenter;
using System.Collections.Generic;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Interface between the controller in the begin/end scan dialog and the controls in the begin/end scan dialog.
    /// </summary>
    public interface IManageProfiles
    {
        /// <summary>
        /// Build the UI
        /// </summary>
        /// <param name="titleText">title of the modal dialog</param>
        /// <param name="type">the type of profile that we are being asked to manage</param>
        void ShowManageProfilesView(string titleText, System.Enum type);

        /// <summary>
        /// load the data onto the list view control where the profiles are shown
        /// </summary>
        /// <param name="profileNames"></param>
        void LoadProfilesData(List<ProfileDisplayable> profileNames);

        /// <summary>
        /// enable or disable the rename and delete button
        /// </summary>
        /// <param name="selectionExists"></param>
        void SetControlsState(bool selectionExists);

        /// <summary>
        /// unhide the no profiles found label
        /// </summary>
        /// <param name="labelText"></param>
        void SetEmptyProfilesLabelToVisible(string labelText);
    }
}
