using System;
using System.Collections.Generic;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using SharedCS;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// A helper utility class providing the 'Add Multiple Locations' view with it's functionality.
    /// Having a separate Presenter from the Locations Presenter is primarily to reduce the size of
    /// the Locations Presenter and helps with the 'separation of concerns' design principle.
    /// </summary>
    class AddMultipleLocations
    {
        private readonly IAddMultipleLocations _iAddMultLocView;
        private readonly Model.ILocations _iLocModel;
        private readonly IResourceAccessor _iResourcesAccessor;
        
        public AddMultipleLocations(IAddMultipleLocations iAddMultLocView, Model.ILocations iLocModel,
                                    IResourceAccessor iResourcesAccessor
                                   )
        {
            _iAddMultLocView = iAddMultLocView;
            _iLocModel = iLocModel;
            _iResourcesAccessor = iResourcesAccessor;
        }

        /// <summary>
        /// Mediates access to the view to invoke the 'Add Multiple Locations' dialog.
        /// Called by the Locations Presenter, whereas the dialog is owned by the Locations View
        /// </summary>
        public void OnShowDialogAndAddMultipleLocations()
        {
            _iAddMultLocView.OKEnabled = false;
            _iAddMultLocView.ShowView();
        }

        /// <summary>
        /// Given a string array of paths, adds them to the the scan list unless they are deemed invalid.
        /// Paths are checked in accordance with Model Locations checking rules.
        /// </summary>
        /// <param name="paths">A string array containing the folder paths from the Add Multiple Locations dialog
        /// Note that normally only a single line is provided, the multiple locations received are used for 
        /// testability</param>
        public void OnAcceptPaths(String[] paths)
        {
            // An empty array adds nothing, and the model is not called at all.
            if (paths.Length>0)
            {
                List<String> validatedPaths = new List<String>();
                // Only trailing line breaks are trimmed. Spaces and other characters are kept.
                char[] cTrimArray = { '\n', '\r' };
                foreach (String path in paths)
                {
                    String item = path.TrimEnd(cTrimArray);
                    String underlyingTarget = String.Empty;
                    // CheckPath may rewrite the path. The rewritten value is what gets validated
                    // and added.
                    item = _iLocModel.CheckPath(item, out underlyingTarget, _iResourcesAccessor);
                    // A path that resolves to a reparse point sets underlyingTarget to the warning
                    // text, and that text is used here to exclude it.
                    if (_iResourcesAccessor.ReparsePointSelectedWarning != underlyingTarget) //exclude links
                    {
                        if (Utils.IsValidUNCPath(item)) //exclude 'not found' and invalid entries
                        {
                            validatedPaths.Add(item);
                        }
                    }
                }
                // All valid paths go to the model in a single call, even if the list is empty.
                _iLocModel.AddMultipleIncludePaths(validatedPaths);
            }
        }

        /// <summary>
        /// Triggered when the value in the text box is changed by the user..
        /// </summary>
        public void OnMultipleEntriesValueChanged()
        {
            //only disable the OK button if the text is empty
            String[] folderArray = _iAddMultLocView.GetFolders();
            // A single empty entry counts as no input, so OK stays disabled until something is
            // typed.
            if ((folderArray.Length == 0) || ((folderArray.Length == 1) && String.IsNullOrEmpty(folderArray[0])))
            {
                _iAddMultLocView.OKEnabled = false;
            }
            else
            {
                _iAddMultLocView.OKEnabled = true;
            }
        }
    }
}
