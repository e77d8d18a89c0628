/*
 * Keeps the settings dialog and the settings model in step for one profile. A table of
 * PropertyControlElem rows pairs view property names with model property names and setting types,
 * and reflection walks it: UpdateControlValues copies model values into the view, and
 * UpdateControlEnableStates sets each view enable-state property from the model's IsEnabled. Each
 * change handler copies one view value back into the model. It skips that copy while
 * _ignoreNotifications is raised, so view events fired by those reflected writes are not fed back.
 * Hidden-content removal is a model bool plus an older-than value, which the view shows as three
 * choices: all files, older than, or no files.
 */
using System;
using System.Collections.Generic;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using System.Reflection;

namespace FileServerFrontEnd.Presenter
{
	class DetailedSettings
	{
		/// <summary>
		/// One mapping row. The strings must match public property names on the runtime view and
		/// model types exactly, because they are looked up with GetProperty; a name that is not
		/// found makes the row do nothing rather than throw. An empty _viewEnableStateProp means
		/// UpdateControlEnableStates skips the row.
		/// </summary>
		private sealed class PropertyControlElem
		{
			public readonly String _viewProperty; // e.g. "ImgOptMSOResize"
			public readonly String _viewEnableStateProp; // e.g. "ImgOptMSOSizeEnableState"
			public readonly String _modelProperty; // e.g. "ImgOptMSOResize"
			public readonly ExternalSettingType _type; // e.g. ExternalSettingType.IMG_OPT_MSO_RESIZE

			public PropertyControlElem(String viewProp, String viewEnableStateProp, String modelProp, ExternalSettingType extType)
			{
				_viewProperty = viewProp;
				_viewEnableStateProp = viewEnableStateProp;
				_modelProperty = modelProp;
				_type = extType;
			}
		}

		/// <summary>
		/// Filled once in the constructor and never changed; the list order is the order in which
		/// values and enable states are written to the view.
		/// </summary>
		private readonly List<PropertyControlElem> _propertyControlMapping;

		private readonly ISettingsDlg _iSettingsDlgView;
		private readonly ISettings _iSettingsModel;
		/// <summary>
		/// True only while UpdateControlValues runs; ProcessNotifications reads it.
		/// </summary>
		private bool _ignoreNotifications;

		public DetailedSettings(ISettingsDlg iSettingsDlgView, ISettings iSettingsModel)
		{
			_iSettingsDlgView = iSettingsDlgView;
			_iSettingsModel = iSettingsModel;
			
			_propertyControlMapping = new List<PropertyControlElem>();
			_propertyControlMapping.Add(new PropertyControlElem("ImgOptMSOResize",			"",																	"ImgOptMSOResize",			ExternalSettingType.ImgOptMSOResize));
			_propertyControlMapping.Add(new PropertyControlElem("ImgOptMSOSize",			"ImgOptMSOSizeEnableState",											"ImgOptMSOSize",			ExternalSettingType.ImgOptMSOSize));
			_propertyControlMapping.Add(new PropertyControlElem("ImgOptMSOJPEGQuality",		"",																	"ImgOptMSOJPEGQuality",		ExternalSettingType.ImgOptMSOJPEGQuality));
			_propertyControlMapping.Add(new PropertyControlElem("ImgOptPDFResize",			"",																	"ImgOptPDFResize",			ExternalSettingType.ImgOptMSOResize));
			_propertyControlMapping.Add(new PropertyControlElem("ImgOptPDFSize",			"ImgOptPDFSizeEnableState",											"ImgOptPDFSize",			ExternalSettingType.ImgOptPDFSize));
			_propertyControlMapping.Add(new PropertyControlElem("ImgOptPDFJPEGQuality",		"",																	"ImgOptPDFJPEGQuality",		ExternalSettingType.ImgOptPDFJPEGQuality));
			_propertyControlMapping.Add(new PropertyControlElem("ImgOptJPEGJPEGQuality",	"",																	"ImgOptJPEGJPEGQuality",	ExternalSettingType.ImgOptJPEGJPEGQuality));
			_propertyControlMapping.Add(new PropertyControlElem("HidContRemoveHidCont",		"",																	"HidContRemoveHidCont",		ExternalSettingType.HidContRemoveHidCont));
			_propertyControlMapping.Add(new PropertyControlElem("HidContMSODiscardCropped", "HidContMSODiscardCroppedEnableState",						"HidContMSODiscardCropped",	ExternalSettingType.HidContMSODiscardCropped));
			_propertyControlMapping.Add(new PropertyControlElem("HidContMSOFlattenEmbedded","HidContMSOFlattenEmbeddedEnableState",					"HidContMSOFlattenEmbedded",ExternalSettingType.HidContMSOFlattenEmbedded));
			_propertyControlMapping.Add(new PropertyControlElem("HidContPDFDeletePrivateData","HidContPDFDeletePrivateDataEnableState",				"HidContPDFDeletePrivateData", ExternalSettingType.HidContPDFDeletePrivateData));
			_propertyControlMapping.Add(new PropertyControlElem("HidContJPEGRemoveEXIF",	"HidContJPEGRemoveEXIFEnableState",									"HidContJPEGRemoveEXIF",	ExternalSettingType.HidContJPEGRemoveEXIF));
			_propertyControlMapping.Add(new PropertyControlElem("HidContOlderThan",			"HidContOlderThanEnableState",										"HidContOlderThan",			ExternalSettingType.HidContOlderThan));

			// These should be available through reflection persistent properties one day:
			_iSettingsDlgView.ImgOptMSOSizeStrings = _iSettingsModel.ImgOptMSOSizeStrings;
			_iSettingsDlgView.ImgOptPDFSizeStrings = _iSettingsModel.ImgOptPDFSizeStrings;

			// Ranges are read from the model only here, so a later change of profile does not
			// change the view's limits.
			SetUpConstraints();
			_ignoreNotifications = false;
		}

		public void OnChangeSettings(String profileName, bool defaultProfileSelected)
		{
			// A profile that cannot be restored is shown as if it were the default profile.
			if (!_iSettingsModel.RestoreProfileValues(profileName))
			{
				defaultProfileSelected = true;
			}
			// Values are copied first, with notifications suppressed. The view then applies its
			// initial enable states, and for a non-default profile the model-derived states
			// override them.
			UpdateControlValues();
			_iSettingsDlgView.SetControlsInitialEnableStates(defaultProfileSelected);
			if (!defaultProfileSelected)
			{
				UpdateControlEnableStates();
			}
			// This sets OkEnabled from the name being non-empty and unique.
			OnSettingsViewProfileNameChanged(profileName);
			_iSettingsDlgView.OkEnabled = (profileName != String.Empty);
			_iSettingsDlgView.ProfileName = profileName;
			_iSettingsDlgView.ShowSettingsView(profileName, defaultProfileSelected);
		}

		public void OnOKButtonClicked(String profileName)
		{
			_iSettingsModel.UpdateOrAddProfile(_iSettingsDlgView.ProfileName);
		}

		public void OnSettingsViewProfileNameChanged(String name)
		{
			// For an empty name the && short-circuits, so the model's IsUniqueName is not
			// consulted.
			bool nameOK = ((name.Length > 0) && _iSettingsModel.IsUniqueName(name));
			_iSettingsDlgView.OkEnabled = nameOK;
		}

		public void OnMSOResizeImagesCheckboxClicked()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.ImgOptMSOResize = _iSettingsDlgView.ImgOptMSOResize;
				// Enable states are re-read from the model because they may depend on the resize
				// flag.
				UpdateControlEnableStates();
			}
		}

		public void OnMSOImageSizeChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.ImgOptMSOSize = _iSettingsDlgView.ImgOptMSOSize;
			}
		}

		public void OnMSOJPEGQualityChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.ImgOptMSOJPEGQuality = _iSettingsDlgView.ImgOptMSOJPEGQuality;
			}
		}

		public void OnPDFResizeImagesCheckboxClicked()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.ImgOptPDFResize = _iSettingsDlgView.ImgOptPDFResize;
				UpdateControlEnableStates();
			}
		}

		public void OnPDFImageSizeChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.ImgOptPDFSize = _iSettingsDlgView.ImgOptPDFSize;
			}
		}

		public void OnPDFJPEGQualityChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.ImgOptPDFJPEGQuality = _iSettingsDlgView.ImgOptPDFJPEGQuality;
			}
		}

		public void OnJPEGJPEGQualityChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.ImgOptJPEGJPEGQuality = _iSettingsDlgView.ImgOptJPEGJPEGQuality;
			}
		}

		public void OnHidContMSODiscardCroppedChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.HidContMSODiscardCropped = _iSettingsDlgView.HidContMSODiscardCropped;
				// If this change leaves none of the four view checkboxes that HidContToRemove
				// reads ticked, the view's "no files" choice is selected.
				CheckHidContentNoFilesIfNoSelection();
			}
		}

		public void OnHidContMSOFlattenEmbeddedChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.HidContMSOFlattenEmbedded = _iSettingsDlgView.HidContMSOFlattenEmbedded;
				CheckHidContentNoFilesIfNoSelection();
			}
		}

		public void OnHidContJPEGRemoveEXIFChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.HidContJPEGRemoveEXIF = _iSettingsDlgView.HidContJPEGRemoveEXIF;
				CheckHidContentNoFilesIfNoSelection();
			}
		}

		public void OnHidContRemoveHidContChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.HidContRemoveHidCont = _iSettingsDlgView.HidContRemoveHidCont;
			}
		}

		public void OnHidContPDFDeletePrivateDataChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.HidContPDFDeletePrivateData = _iSettingsDlgView.HidContPDFDeletePrivateData;
				CheckHidContentNoFilesIfNoSelection();
			}
		}

		public void OnHidContOlderThanChanged()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.HidContOlderThan = _iSettingsDlgView.HidContOlderThan;
				// All values are recopied because HidContOlderThan affects which of the three
				// removal choices is shown. For example, if removal is on and the value becomes 0,
				// UpdateControlValues selects "all files".
				UpdateControlValues();
				UpdateControlEnableStates();
			}
		}

		// These methods change behaviour since the hidden content options have evolved, but have a dependency between settings
		public void OnHidContOlderThanChecked()
		{
			if (ProcessNotifications())
			{
				_iSettingsModel.HidContRemoveHidCont = true;
				// With a value of 0, UpdateControlValues would show "all files" instead of "older
				// than", so a zero is replaced by a non-zero value. A value that is already
				// non-zero is kept.
				_iSettingsModel.HidContOlderThan = (0 == _iSettingsModel.HidContOlderThan) ? 9 : _iSettingsModel.HidContOlderThan;
				// If no removal option is ticked when removal is switched on, the view's
				// discard-cropped option is ticked.
				CheckHidContMSODiscardCroppedIfNoSelection();
				UpdateControlValues();
				UpdateControlEnableStates();

			}
		}

		public void OnHidContAllFilesChecked()
		{
			_iSettingsModel.HidContRemoveHidCont = true;
			// A value of 0 is what UpdateControlValues reads back as "all files".
			_iSettingsModel.HidContOlderThan = 0;
			CheckHidContMSODiscardCroppedIfNoSelection();
			UpdateControlValues();
			UpdateControlEnableStates();
		}

		public void OnHidContNoFilesChecked()
		{
			// HidContOlderThan is left as it is, so choosing "older than" later reuses the
			// previous value.
			_iSettingsModel.HidContRemoveHidCont = false;
			UpdateControlValues();
			UpdateControlEnableStates();
		}

		/// <summary>
		/// Triggered by IEnableState[ExternalSettingType].  This call back results in configuring
		/// enable states as required
		/// </summary>
		private void UpdateControlEnableStates()
		{
			foreach (PropertyControlElem pElem in _propertyControlMapping)
			{
				// Rows with an empty enable-state name have no model-driven enable state.
				if (pElem._viewEnableStateProp.Length > 0)
				{
					bool state = _iSettingsModel.IsEnabled(pElem._type);
					Type viewType = _iSettingsDlgView.GetType();
					PropertyInfo pInf = viewType.GetProperty(pElem._viewEnableStateProp);
					if (pInf != null)
					{
						// The older-than enable state is worked out here rather than taken from
						// IsEnabled. It is on only when removal is on and the value is above 0.
						// For example, removal on with a value of 0 ("all files") disables it.
						if (pInf.Name != "HidContOlderThanEnableState")
						{
							pInf.SetValue(_iSettingsDlgView, state, null);
						}
						else //this is a special case, since up until we get the 'removal ' and 'Scanning' specs it was not dependant on anything, but now is:
						{
							_iSettingsDlgView.HidContOlderThanEnableState = _iSettingsModel.HidContRemoveHidCont && (_iSettingsModel.HidContOlderThan > 0);
						}
					}
				}
			}
		}

		private void UpdateControlValues()
		{
			// Raised before any view property is written, so handlers triggered by these writes
			// return early through ProcessNotifications. It is lowered at the end.
			_ignoreNotifications = true;
			foreach (PropertyControlElem pElem in _propertyControlMapping)
			{
				if (pElem._viewProperty.Length > 0 && pElem._modelProperty.Length > 0)
				{
					Type modelType = _iSettingsModel.GetType();
					PropertyInfo modelProperty = modelType.GetProperty(pElem._modelProperty);
					Type viewType = _iSettingsDlgView.GetType();
					PropertyInfo viewProperty = viewType.GetProperty(pElem._viewProperty);
					if(modelProperty != null && viewProperty != null)
					{
						Object val = modelProperty.GetValue(_iSettingsModel, null);
						// HidContRemoveHidCont is not copied as a bool; it selects one of three
						// view choices. Removal on with a value of 0 gives "all files", removal on
						// with a value of 30 gives "older than", and removal off gives "no files"
						// whatever the value.
						if (modelProperty.Name != "HidContRemoveHidCont")
						{
							viewProperty.SetValue(_iSettingsDlgView, val, null);
						}
						else //this is a special case, since it would be quite involved to do an 'enum' way of controlling this:
						{
							if (_iSettingsModel.HidContRemoveHidCont && _iSettingsModel.HidContOlderThan == 0)
							{
								_iSettingsDlgView.HidContAllFiles = true;
							}
							else if (_iSettingsModel.HidContRemoveHidCont && _iSettingsModel.HidContOlderThan > 0)
							{
								_iSettingsDlgView.HidContRemoveHidCont = true;
							}
							else
							{
								_iSettingsDlgView.HidContNoFiles = true;
							}
						}
					}
				}
			}
			_ignoreNotifications = false;
		}

		private void SetUpConstraints()
		{
			int min = 0;
			int max = 0;

			// When the model reports no constraint for a setting, the view keeps its own limits
			// for that control.
			if (_iSettingsModel.HasConstraint(ExternalSettingType.ImgOptMSOJPEGQuality, out min, out max))
			{
				_iSettingsDlgView.ImgOptMSOJPEGQualityMin = min;
				_iSettingsDlgView.ImgOptMSOJPEGQualityMax = max;
			}
			if (_iSettingsModel.HasConstraint(ExternalSettingType.ImgOptPDFJPEGQuality, out min, out max))
			{
				_iSettingsDlgView.ImgOptPDFJPEGQualityMin = min;
				_iSettingsDlgView.ImgOptPDFJPEGQualityMax = max;
			}
			if (_iSettingsModel.HasConstraint(ExternalSettingType.ImgOptJPEGJPEGQuality, out min, out max))
			{
				_iSettingsDlgView.ImgOptJPEGJPEGQualityMin = min;
				_iSettingsDlgView.ImgOptJPEGJPEGQualityMax = max;
			}
			if (_iSettingsModel.HasConstraint(ExternalSettingType.HidContOlderThan, out min, out max))
			{
				_iSettingsDlgView.HidContOlderThanMin = min;
				_iSettingsDlgView.HidContOlderThanMax = max;
			}
		}

		private bool ProcessNotifications()
		{
			return !_ignoreNotifications;
		}

		private void CheckHidContentNoFilesIfNoSelection()
		{
			if (!HidContToRemove())
			{
				_iSettingsDlgView.HidContNoFiles = true;
			}
		}

		private void CheckHidContMSODiscardCroppedIfNoSelection()
		{
			if (!HidContToRemove())
			{
				_iSettingsDlgView.HidContMSODiscardCropped = true;
			}
		}

		/// <summary>
		/// Reads the view's checkboxes, not the model, so it reflects the state just clicked. The
		/// removal choice itself is not part of the test.
		/// </summary>
		private bool HidContToRemove()
		{
			return _iSettingsDlgView.HidContMSOFlattenEmbedded ||
					_iSettingsDlgView.HidContMSODiscardCropped ||
					_iSettingsDlgView.HidContPDFDeletePrivateData ||
					_iSettingsDlgView.HidContJPEGRemoveEXIF;
		}
    }
}
