/*
 * Lazily builds the dialogs, presenters and profile-chooser wrappers for adding and editing
 * locations and sub-folder rules, creating each piece on first use and reusing it afterwards. The
 * add and edit location presenters share one folder dialog, and the add and edit rule presenters
 * share one rule dialog; each presenter listens only to its own Add or Edit events.
 * Profile-chooser delegates and notification objects come in through the properties at the end. A
 * wrapper takes their values when it is built, so they must be set or read before the first dialog
 * is opened.
 */
using System;
using System.Windows.Forms;
using FileServerFrontEnd.Model;
using FileServerFrontEnd;
using SharedCS;
using SharedCS.Settings;
using SharedCS.FileTypes;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Presenter;

namespace FileServerFrontEnd
{
    public class LocationsMVPDelegate
    {
        LocationsModel _locationsModel;
        FileTypesModel _fileTypesModel;
        SettingsModel _settingsModel;
        AddFolderDlg _addFolderDlg;
        AddLocation _addLocPres;
        Presenter.EditLocation _editLocPres;
        FileTypesProfileChooserView _addFolderFileTypesProfileChooserView;
        SettingsProfileChooserView _addFolderOptionsProfileChooserView;
        AddSubFolderRuleDlg _addSubRuleDlg;
        AddSubFolderRule _addSubFolderRulePres;
        Presenter.EditSubFolderRule _editSubFolderRulePres;
        FileTypesProfileChooserView _editSubfolderFileTypesProfileChooserView;
        SettingsProfileChooserView _editSubfolderOptionsProfileChooserView;
        AddMultipleFoldersDlg _addMultipleLocDlg;
        AddMultipleLocations _addMultLocPres;
        /// <summary>
        /// There is one wrapper, notification object and delegates object for each pairing of
        /// dialog (folder or rule) and profile kind (file types or settings).
        /// </summary>
        LocationsMVPDelegate_ProfileChooser _addFolderFileTypesProfileChooserWrapper;
        ProfileChooserExternalNotificationDelegate _addFolderFileTypesProfileChooserNotificationDelegate;
        ProfileChooserDelegates _addFolderFileTypesProfileChooserDelegates;
        LocationsMVPDelegate_ProfileChooser _addFolderOptionsProfileChooserWrapper;
        ProfileChooserExternalNotificationDelegate _addFolderOptionsProfileChooserNotificationDelegate;
        ProfileChooserDelegates _addFolderOptionsProfileChooserDelegates;
        LocationsMVPDelegate_ProfileChooser _editSubfolderFileTypesProfileChooserWrapper;
        ProfileChooserExternalNotificationDelegate _editSubfolderFileTypesProfileChooserNotificationDelegate;
        ProfileChooserDelegates _editSubfolderFileTypesProfileChooserDelegates;
        LocationsMVPDelegate_ProfileChooser _editSubfolderOptionsProfileChooserWrapper;
        ProfileChooserExternalNotificationDelegate _editSubfolderOptionsProfileChooserNotificationDelegate;
        ProfileChooserDelegates _editSubfolderOptionsProfileChooserDelegates;
        /// <summary>
        /// CheckResourceAccessor creates this on demand, and every setup path calls it before
        /// building a dialog.
        /// </summary>
        ResourceAccessor _resourceAccessor;

        /// <summary>
        /// Creates the shared resource accessor on the first call and keeps the same instance
        /// afterwards; every presenter built here receives it.
        /// </summary>
        void CheckResourceAccessor()
        {
            if(null == _resourceAccessor)
            {
                _resourceAccessor = new ResourceAccessor();
            }
        }
        /// <summary>
        /// Builds the folder dialog, its two chooser views and its two chooser wrappers, but only
        /// when the dialog does not exist yet. Callers must run CheckResourceAccessor first,
        /// because the dialog is constructed with whatever the accessor field holds at that moment.
        /// </summary>
        void SetUpAddFolderDlgIfNecessary()
        {
            if (null == _addFolderDlg)
            {
                _addFolderDlg = new AddFolderDlg(_resourceAccessor);

                if (null == _addFolderFileTypesProfileChooserView)
                {
                    _addFolderFileTypesProfileChooserView = new FileTypesProfileChooserView(_addFolderDlg);
                }

                if (null == _addFolderOptionsProfileChooserView)
                {
                    _addFolderOptionsProfileChooserView = new SettingsProfileChooserView(_addFolderDlg);
                }

                bool disableEditBtnOnDefaultSelection = true;

                if (null == _addFolderFileTypesProfileChooserWrapper)
                {
                    // The false flag selects the folder dialog's file-types events, and the null
                    // rule-dialog argument means nothing is wired to that dialog. The delegates
                    // and notification fields are read at this point, so values set later do not
                    // reach this wrapper. The notification object must already exist, because the
                    // wrapper subscribes to it.
                    _addFolderFileTypesProfileChooserWrapper = new LocationsMVPDelegate_ProfileChooser(
                        false, _addFolderFileTypesProfileChooserView, _addFolderDlg, null, _fileTypesModel, 
                        disableEditBtnOnDefaultSelection, _addFolderFileTypesProfileChooserDelegates,
                        _addFolderFileTypesProfileChooserNotificationDelegate);
                }

                if (null == _addFolderOptionsProfileChooserWrapper)
                {
                    // The true flag wires the settings events and pairs this wrapper with the
                    // settings model.
                    _addFolderOptionsProfileChooserWrapper = new LocationsMVPDelegate_ProfileChooser(
                        true, _addFolderOptionsProfileChooserView, _addFolderDlg, null, _settingsModel, 
                        disableEditBtnOnDefaultSelection, _addFolderOptionsProfileChooserDelegates,
                        _addFolderOptionsProfileChooserNotificationDelegate);
                }
            }
        }

        /// <summary>
        /// Unlike the folder setup, each piece is checked on its own, and this method creates the
        /// resource accessor itself instead of relying on its callers. The same rule dialog and
        /// wrappers serve both adding and editing sub-folder rules.
        /// </summary>
        void SetUpSubfolderRuleDialogIfNecessary()
        {
            CheckResourceAccessor();

            if (null == _addSubRuleDlg)
            {
                _addSubRuleDlg = new AddSubFolderRuleDlg();
            }

            if (null == _editSubfolderFileTypesProfileChooserView)
            {
                _editSubfolderFileTypesProfileChooserView = new FileTypesProfileChooserView(_addSubRuleDlg);
            }

            if (null == _editSubfolderOptionsProfileChooserView)
            {
                _editSubfolderOptionsProfileChooserView = new SettingsProfileChooserView(_addSubRuleDlg);
            }

            bool disableEditBtnOnDefaultSelection = true;

            if (null == _editSubfolderFileTypesProfileChooserWrapper)
            {
                // Here the folder-dialog argument is null and the rule dialog is wired instead. As
                // with the folder dialog, the delegate and notification fields are read at this
                // moment.
                _editSubfolderFileTypesProfileChooserWrapper = new LocationsMVPDelegate_ProfileChooser(
                    false, _editSubfolderFileTypesProfileChooserView, null, _addSubRuleDlg, _fileTypesModel,
                    disableEditBtnOnDefaultSelection, _editSubfolderFileTypesProfileChooserDelegates,
                    _editSubfolderFileTypesProfileChooserNotificationDelegate);
            }

            if (null == _editSubfolderOptionsProfileChooserWrapper)
            {
                _editSubfolderOptionsProfileChooserWrapper = new LocationsMVPDelegate_ProfileChooser(
                    true, _editSubfolderOptionsProfileChooserView, null, _addSubRuleDlg, _settingsModel, 
                    disableEditBtnOnDefaultSelection, _editSubfolderOptionsProfileChooserDelegates,
                    _editSubfolderOptionsProfileChooserNotificationDelegate);
            }
        }

        /// <summary>
        /// Only stores the models; no dialog or presenter exists until one of the On methods runs.
        /// </summary>
        public LocationsMVPDelegate(LocationsModel locationsModel, FileTypesModel fileTypesModel, SettingsModel settingsModel)
        {
            _locationsModel = locationsModel;
            _fileTypesModel = fileTypesModel;
            _settingsModel = settingsModel;
        }

        /// <summary>
        /// Setup runs in the order it depends on: accessor first, then dialog, then presenter.
        /// </summary>
        public void OnAddLocation()
        {
            CheckResourceAccessor();
            SetUpAddFolderDlgIfNecessary();

            // Subscribing only when the presenter is first created binds each dialog event to a
            // single handler, and repeat calls reuse that wiring.
            if (null == _addLocPres)
            {
                _addLocPres = new AddLocation(_addFolderDlg, _locationsModel, _resourceAccessor);
                _addFolderDlg.AddOkClicked += _addLocPres.OnAcceptPath;
                _addFolderDlg.AddPathSelected += _addLocPres.OnPathSelected;
                _addFolderDlg.AddWarningChanged += _addLocPres.OnWarningChanged;
            }
            _addLocPres.OnAddLocation();
        }

        /// <summary>
        /// Prepares the multiple-folders dialog and its presenter, wiring the OK and
        /// entries-changed events once.
        /// </summary>
        void SetupIfNecessary()
        {
            CheckResourceAccessor();
            if (null == _addMultipleLocDlg)
            {
                _addMultipleLocDlg = new AddMultipleFoldersDlg();
            }

            if (null == _addMultLocPres)
            {
                _addMultLocPres = new AddMultipleLocations(_addMultipleLocDlg, _locationsModel, _resourceAccessor);
                _addMultipleLocDlg.OkClicked += _addMultLocPres.OnAcceptPaths;
                _addMultipleLocDlg.MultipleEntriesValueChanged += _addMultLocPres.OnMultipleEntriesValueChanged;
            }
        }

        /// <summary>
        /// Reuses the folder dialog built for adding. Its Edit events go to this presenter while
        /// its Add events stay with the add presenter, so both presenters can live on the same
        /// dialog.
        /// </summary>
        public void OnEditLocation(Location path)
        {
            CheckResourceAccessor();
            SetUpAddFolderDlgIfNecessary();

            if (null == _editLocPres)
            {
                _editLocPres = new Presenter.EditLocation(_addFolderDlg, _locationsModel, _resourceAccessor);
                _addFolderDlg.EditOkClicked += _editLocPres.OnAcceptPath;
                _addFolderDlg.EditPathSelected += _editLocPres.OnPathSelected;
                _addFolderDlg.EditWarningChanged += _editLocPres.OnWarningChanged;
            }
            _editLocPres.OnEditLocation(path);
        }

        public void OnAddMultipleLocations()
        {
            SetupIfNecessary();
            _addMultLocPres.OnShowDialogAndAddMultipleLocations();
        }

        /// <summary>
        /// Dropped paths skip the dialog and go straight to the presenter's accept handler, the
        /// same one the dialog's OK button triggers.
        /// </summary>
        public void OnAddMultipleLocationsDropped(string[] locations)
        {
            SetupIfNecessary();
            _addMultLocPres.OnAcceptPaths(locations);
        }

        /// <summary>
        /// Besides the path and warning events, the rule dialog also reports its include and
        /// exclude radio buttons to the presenter.
        /// </summary>
        public void OnAddSubFolderRule(String rootPath)
        {
            SetUpSubfolderRuleDialogIfNecessary();

            if (null == _addSubFolderRulePres)
            {
                _addSubFolderRulePres = new AddSubFolderRule(_addSubRuleDlg, _locationsModel, _resourceAccessor);
                _addSubRuleDlg.AddOkClicked += _addSubFolderRulePres.OnAcceptPath;
                _addSubRuleDlg.AddPathSelected += _addSubFolderRulePres.OnPathSelected;
                _addSubRuleDlg.AddWarningChanged += _addSubFolderRulePres.OnWarningChanged;
                _addSubRuleDlg.AddExcludeFolderRadioBtnClicked += _addSubFolderRulePres.OnExcludeFolderSelected;
                _addSubRuleDlg.AddIncludeFolderRadioBtnClicked += _addSubFolderRulePres.OnIncludeFolderSelected;
            }

            _addSubFolderRulePres.OnAddSubFolderRule(rootPath);
        }

        /// <summary>
        /// Wires the edit-named events of the same rule dialog that adding uses, including its
        /// include and exclude radio buttons.
        /// </summary>
        public void OnEditSubFolderRule(Location locToEdit)
        {
            SetUpSubfolderRuleDialogIfNecessary();

            if (null == _editSubFolderRulePres)
            {
                _editSubFolderRulePres = new Presenter.EditSubFolderRule(_addSubRuleDlg, _locationsModel, _resourceAccessor);
                _addSubRuleDlg.EditOkClicked += _editSubFolderRulePres.OnAcceptPath;
                _addSubRuleDlg.EditPathSelected += _editSubFolderRulePres.OnPathSelected;
                _addSubRuleDlg.EditWarningChanged += _editSubFolderRulePres.OnWarningChanged;
                _addSubRuleDlg.EditExcludeFolderRadioBtnClicked += _editSubFolderRulePres.OnExcludeFolderSelected;
                _addSubRuleDlg.EditIncludeFolderRadioBtnClicked += _editSubFolderRulePres.OnIncludeFolderSelected;
            }

            _editSubFolderRulePres.OnEditSubFolderRule(locToEdit);
        }

        /// <summary>
        /// These setters only store the value. They must run before the matching dialog is first
        /// set up, because the wrapper takes the field's value when it is built.
        /// </summary>
        public ProfileChooserDelegates AddFolderFileTypesProfileChooserDelegates { set => _addFolderFileTypesProfileChooserDelegates = value; }
        public ProfileChooserDelegates AddFolderOptionsProfileChooserDelegates { set => _addFolderOptionsProfileChooserDelegates = value; }
        /// <summary>
        /// The sub-folder rule setters fill the edit-named fields, and the single wrapper they feed
        /// serves both adding and editing rules.
        /// </summary>
        public ProfileChooserDelegates AddSubfolderRuleFileTypesProfileChooserDelegates { set => _editSubfolderFileTypesProfileChooserDelegates = value; }
        public ProfileChooserDelegates AddSubfolderRuleOptionsProfileChooserDelegates { set => _editSubfolderOptionsProfileChooserDelegates = value; }
        /// <summary>
        /// Creates the notification object on first read and returns the same one afterwards.
        /// Reading it before the folder dialog is set up makes the wrapper subscribe to this
        /// object, so its profiles-changed and view-cancelled notifications reach the chooser
        /// presenter.
        /// </summary>
        public ProfileChooserExternalNotificationDelegate AddFolderFileTypesProfileChooserNotifications 
        { 
            get
            {
                if(null == _addFolderFileTypesProfileChooserNotificationDelegate)
                {
                    _addFolderFileTypesProfileChooserNotificationDelegate = new ProfileChooserExternalNotificationDelegate();
                }
                return _addFolderFileTypesProfileChooserNotificationDelegate;
            }
        }
        public ProfileChooserExternalNotificationDelegate AddFolderOptionsProfileChooserNotifications
        {
            get
            {
                if (null == _addFolderOptionsProfileChooserNotificationDelegate)
                {
                    _addFolderOptionsProfileChooserNotificationDelegate = new ProfileChooserExternalNotificationDelegate();
                }
                return _addFolderOptionsProfileChooserNotificationDelegate;
            }
        }
        /// <summary>
        /// Uses the same lazy creation, here for the rule dialog's file-types chooser; the options
        /// property below works the same way.
        /// </summary>
        public ProfileChooserExternalNotificationDelegate EditSubfolderRuleFileTypesProfileChooserNotifications
        {
            get
            {
                if (null == _editSubfolderFileTypesProfileChooserNotificationDelegate)
                {
                    _editSubfolderFileTypesProfileChooserNotificationDelegate = new ProfileChooserExternalNotificationDelegate();
                }
                return _editSubfolderFileTypesProfileChooserNotificationDelegate;
            }
        }
        public ProfileChooserExternalNotificationDelegate EditSubfolderRuleOptionsProfileChooserNotifications
        {
            get
            {
                if (null == _editSubfolderOptionsProfileChooserNotificationDelegate)
                {
                    _editSubfolderOptionsProfileChooserNotificationDelegate = new ProfileChooserExternalNotificationDelegate();
                }
                return _editSubfolderOptionsProfileChooserNotificationDelegate;
            }
        }
    }
}
