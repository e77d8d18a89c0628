/*
 * Holds the working values of a fixed set of document-optimization settings (image resizing and
 * JPEG quality for Office and PDF files, JPEG quality for JPEG files, hidden-content removal
 * options) and a list of named profiles that each keep their own copy of those values. Every
 * setting is an object implementing IAbstractSettingsModelProperty, kept in one list and found by
 * its ExternalSettingType, and the typed public properties read and write through that lookup.
 * Restoring a profile replaces the working list with clones of the profile's list, and saving
 * copies the working list back into a profile and raises SettingsProfilesChanged.
 * SettingsPersistencyHelper flattens each profile's list to key/value strings and rebuilds it from
 * freshly generated defaults, matching on the key strings set in GeneratePropertiesList.
 */
namespace FileServerFrontEnd 
{    
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;

    using FileServerFrontEnd.Properties;
    
    using FileServerFrontEnd.Presenter;
    using SharedCS.Settings;

    using FileServerFrontEnd.Model;

    public class SettingsModel : ISettings, IProfileChooser, IProfilesAccessor 
    {
        /// <summary>
        /// Only read by EnableAdvancedSettings; it is set to false in the constructor and not
        /// changed anywhere else in this class.
        /// </summary>
        private bool _enableAdvancedSettings;
        /// <summary>
        /// Working list that the typed properties read and write; RestoreProfileValues swaps in a
        /// clone of a profile's list, so references taken from the old list no longer reflect the
        /// model.
        /// </summary>
        private List<IAbstractSettingsModelProperty> _settingsModelProperties;
        /// <summary>
        /// Name and ID of the profile the working values belong to; the ID is null for the default
        /// profile, for a name that matched no saved profile, and before any profile is chosen.
        /// </summary>
        private ProfileNameIdPair _currentProfileNameIdPair;
        /// <summary>
        /// Held only for callers through PreviousSelProfileNameIdPair; nothing in this class reads
        /// it.
        /// </summary>
        private ProfileNameIdPair _previousSelSettings;
        /// <summary>
        /// Saved profiles, searched by name in GetProfile and by ID in UpdateOrAddProfile and
        /// RemoveProfile.
        /// </summary>
        private List<SettingsProfile> _settingsProfiles = new List<SettingsProfile>();

        /// <summary>
        /// Backing delegate for the event; it is invoked after a profile is added, updated or
        /// removed, but not when RestoreFromPersistency rebuilds the list.
        /// </summary>
        private  SettingsProfilesChangedHandler _settingsProfilesChanged;
        /// <summary>
        /// The explicit add and remove accessors store handlers in the private field so the class
        /// can null-check and invoke it directly.
        /// </summary>
        public event SettingsProfilesChangedHandler SettingsProfilesChanged
        {
            add
            {
                _settingsProfilesChanged += value;
            }
            remove
            {
                _settingsProfilesChanged -= value;
            }
        }

        /// <summary>
        /// Handlers take no arguments, so subscribers must re-read ProfileNames or GetProfiles to
        /// see what changed.
        /// </summary>
        public delegate void SettingsProfilesChangedHandler();

        /// <summary>
        /// Common surface of each setting object, letting the model reset, compare, read bounds
        /// from and copy settings without knowing their value type.
        /// </summary>
        public interface IAbstractSettingsModelProperty
        {
            ExternalSettingType GetExternalSettingType();
            void SetToDefaultValue();
            bool HasConstraint(out int min, out int max);
            bool IsDefaultValue();
            /// <summary>
            /// Each implementation builds a new object from the source's fields, and the dimensions
            /// settings also rebuild their pairs and inner width and height settings.
            /// </summary>
            IAbstractSettingsModelProperty Clone();
        }

        public enum OptimizationPreset 
        { 
            Default=0, 
            Conservative=1, 
            Custom=2
        };

        /// <summary>
        /// Numbering starts at 2; MaxInternalSettingType is an alias of the last member, so it
        /// equals 16 and must be moved if members are appended.
        /// </summary>
        public enum InternalSettingType
        {
            ImgOptMSOResize             = 2,
            ImgOptMSOWidth              = 3,
            ImgOptMSOHeight             = 4,
            ImgOptMSOJPEGQuality        = 5,
            ImgOptPDFResize             = 6,
            ImgOptPDFWidth              = 7,
            ImgOptPDFHeight             = 8,
            ImgOptPDFJPEGQuality        = 9,
            ImgOptJPEGJPEGQuality       = 10,
            HidContRemoveHidCont        = 11,
            HidContMSODiscardCropped    = 12,
            HidContMSOFlattenEmbedded   = 13,
            HidContPDFDeletePrivateData = 14,
            HidContJPEGRemoveEXIF       = 15,
            HidContOlderThan            = 16,

            //
            // This indicates the end of the list of setting types
            //
            MaxInternalSettingType = HidContOlderThan
        }

        /// <summary>
        /// Linear search returning the first property whose external type matches, cast to T.
        /// Returns null for the class types used here when nothing matches; if the match is of a
        /// different class the cast throws InvalidCastException, so T must be the class
        /// GeneratePropertiesList used for that type.
        /// </summary>
        private T GetSettingsModelProperty<T>(ExternalSettingType type)
        {
            foreach (IAbstractSettingsModelProperty prop in _settingsModelProperties)
            {
                if (prop.GetExternalSettingType().Equals(type))
                {
                    return (T)prop;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Returns the display labels of a dimensions setting, or an empty list when the type is
        /// missing, so a bound list never receives null.
        /// </summary>
        private List<string> GetStringsForSizes(ExternalSettingType type)
        {
            DimensionsSettingsModelProperty tmp = GetSettingsModelProperty<DimensionsSettingsModelProperty>(type);
            if (tmp != null)
            {
                return tmp.GetStrings();
            }
            return new List<string>();
        }

        /// <summary>
        /// Base for settings stored under one key with one value of type T. The current value
        /// starts at the default and can be reset to it, and the key string is what persistence
        /// writes and matches.
        /// </summary>
        private abstract class AbstractSettingsSingleKeyModelProperty<T> : IAbstractSettingsModelProperty
        {
            private readonly T _defaultValue;
            internal T _currentValue;
            private readonly InternalSettingType _settingType;
            private readonly ExternalSettingType _externalSettingType;
            internal readonly string _regKey;

            public abstract bool IsValid(T theValue);
            public abstract bool HasConstraint(out int min, out int max);
            public abstract string GetRegKey();
            public abstract IAbstractSettingsModelProperty Clone();

            public AbstractSettingsSingleKeyModelProperty(InternalSettingType type, ExternalSettingType externalType, string regKey, T defaultValue)
            {
                _defaultValue = defaultValue;
                _settingType = type;
                _regKey = regKey;
                _externalSettingType = externalType;
                _currentValue = _defaultValue;
            }
            
            /// <summary>
            /// Copy constructor used by Clone; T is int or bool in the subclasses here, so the copy
            /// holds its own values.
            /// </summary>
            public AbstractSettingsSingleKeyModelProperty(AbstractSettingsSingleKeyModelProperty<T> rhs)
            {
                _defaultValue = rhs._defaultValue;
                _currentValue = rhs._currentValue;
                _settingType = rhs._settingType;
                _externalSettingType = rhs._externalSettingType;
                _regKey = rhs._regKey;
            }

            /// <summary>
            /// The setter stores the value without calling IsValid, so range checks are left to the
            /// caller, for example through HasConstraint.
            /// </summary>
            public T CurrentSetting 
            { 
                get { return _currentValue; }
                set { _currentValue = value; }
            }

            public ExternalSettingType GetExternalSettingType()
            {
                return _externalSettingType;
            }

            public void SetToDefaultValue() 
            { 
                _currentValue = _defaultValue; 
            }

            /// <summary>
            /// Compares with Equals, which for int and bool is value equality, so a reloaded 7
            /// counts as the default 7.
            /// </summary>
            public bool IsDefaultValue()
            {
                return (_currentValue.Equals(_defaultValue));                
            }
        }

        /// <summary>
        /// Integer setting with an optional inclusive range, where -1 in either bound means
        /// unconstrained.
        /// </summary>
        private class IntegerSettingsModelProperty : AbstractSettingsSingleKeyModelProperty<int>
        {
            private readonly int _min;
            private readonly int _max;

            public IntegerSettingsModelProperty(InternalSettingType type, ExternalSettingType externalType, string regKey, int min, int max, int defaultValue)
                :base (type, externalType, regKey, defaultValue)
            {
                _min = min;
                _max = max;
            }

            public IntegerSettingsModelProperty(IntegerSettingsModelProperty ismp)
                :base (ismp)
            {                
                _max = ismp._max;
                _min = ismp._min;
            }

            public override IAbstractSettingsModelProperty Clone()
            {
                return new IntegerSettingsModelProperty(this);
            }

            public override string GetRegKey()
            {
                return _regKey;
            }

            /// <summary>
            /// Example: with bounds 1 and 9, the values 0 and 10 fail and 1 through 9 pass; with
            /// either bound -1, every value passes.
            /// </summary>
            public override bool IsValid(int i)
            {
                return _min == -1 || _max == -1 || (i >= _min && i <= _max);
            }
            /// <summary>
            /// Reports the bounds and whether both are set; HidContOlderThan gives 1, 50 and true,
            /// while a dimension's width gives -1, -1 and false.
            /// </summary>
            public override bool HasConstraint(out int min, out int max)
            {
                min = _min;
                max = _max;
                return _min != -1 && _max != -1;
            }   
        }

        /// <summary>
        /// Boolean setting that accepts every value and never reports a range.
        /// </summary>
        private class BooleanSettingsModelProperty : AbstractSettingsSingleKeyModelProperty<Boolean>
        {
            public BooleanSettingsModelProperty(InternalSettingType type, ExternalSettingType externalType, string regKey, bool defaultValue) 
                : base(type, externalType, regKey, defaultValue)
            {
            }

            public BooleanSettingsModelProperty(BooleanSettingsModelProperty rhs)
                : base(rhs)
            {
            }

            public override IAbstractSettingsModelProperty Clone()
            {
                return new BooleanSettingsModelProperty(this);
            }

            public override string GetRegKey()
            {
                return _regKey;
            }

            public override bool IsValid(bool b)
            {
                return true;
            }

            public override bool HasConstraint(out int min, out int max)
            {
                min = -1;
                max = -1;
                return false;
            }
        }

        /// <summary>
        /// Integer setting holding a choice index into a list of labels.
        /// </summary>
        private class StringSettingsModelProperty : AbstractSettingsSingleKeyModelProperty<int>
        {
            private readonly List<string> _strings;

            public StringSettingsModelProperty(InternalSettingType type, ExternalSettingType externalType, string regKey, List<string> strings, int defaultValue) 
                : base(type, externalType, regKey, defaultValue)
            {
                _strings = strings;
            }

            /// <summary>
            /// Copies each label into a new string so the clone's list is separate from the
            /// source's list.
            /// </summary>
            public StringSettingsModelProperty(StringSettingsModelProperty rhs)
                : base(rhs)
            {
                _strings = new List<string>();

                foreach (string s in rhs._strings)
                {
                    _strings.Add(new string(s.ToCharArray()));
                }
            }

            public override IAbstractSettingsModelProperty Clone()
            {
                return new StringSettingsModelProperty(this);
            }

            public override string GetRegKey()
            {
                return _regKey;
            }

            public override bool IsValid(int entryNum)
            {
                return (_strings.Count < entryNum);
            }
            
            public List<string> GetStrings()
            {
                return _strings;
            }

            public override bool HasConstraint(out int min, out int max)
            {
                min = -1;
                max = -1;
                return false;
            }
        }

        /// <summary>
        /// Immutable width and height pair used as one entry of a dimensions list.
        /// </summary>
        private class WidthHeight
        {
            public readonly int width;
            public readonly int height;
            public WidthHeight(int w, int h)
            {
                width = w;
                height = h;
            }

            public WidthHeight(WidthHeight rhs)
            {
                width = rhs.width;
                height = rhs.height;
            }

            /// <summary>
            /// Label shown for the pair, for example 1600 and 1200 give "1600 × 1200".
            /// </summary>
            public string AsString()
            {
                return width + " × " + height;
            }
        }

        /// <summary>
        /// Combines a width and a height integer setting with a list of allowed pairs. The UI works
        /// with an index into that list while persistence works with the two raw integers, and
        /// ResetCurrentIndex brings the index back in line after the integers change.
        /// </summary>
        private class DimensionsSettingsModelProperty : IAbstractSettingsModelProperty
        {
            private ExternalSettingType _externalType;
            private readonly WidthHeight[] _dimensions;
            /// <summary>
            /// Public because SettingsPersistencyHelper reads and writes the raw values and keys;
            /// both inner settings share this setting's external type but are not in the model's
            /// list, so GetSettingsModelProperty never returns them.
            /// </summary>
            public IntegerSettingsModelProperty _widthProp;
            public IntegerSettingsModelProperty _heightProp;
            /// <summary>
            /// Index into _dimensions of the pair equal to the current width and height, or the
            /// last matched index when the current pair is not listed.
            /// </summary>
            private int _currentIndex;

            public DimensionsSettingsModelProperty()
            {
            }

            /// <summary>
            /// Deep copy with new pairs and new width and height settings, so editing a clone
            /// leaves the source unchanged.
            /// </summary>
            public DimensionsSettingsModelProperty(DimensionsSettingsModelProperty rhs)
            {
                _externalType = rhs._externalType;
                _dimensions = new WidthHeight[rhs._dimensions.Length];

                for (int x = 0; x < rhs._dimensions.Length; x++)
                {
                    _dimensions[x] = new WidthHeight(rhs._dimensions[x]);
                }

                _widthProp = new IntegerSettingsModelProperty(rhs._widthProp);
                _heightProp = new IntegerSettingsModelProperty(rhs._heightProp);
                _currentIndex = rhs._currentIndex;
            }

            public IAbstractSettingsModelProperty Clone()
            {
                return new DimensionsSettingsModelProperty(this);
            }

            /// <summary>
            /// Takes the first pair equal to the current width and height. With defaults 1600 and
            /// 1200 the index becomes 2; if no pair matches, the index keeps its previous value.
            /// </summary>
            public void ResetCurrentIndex()
            {
                for (int i = 0; i < _dimensions.Length; i++)
                {
                    if (_dimensions[i].width == _widthProp.CurrentSetting &&
                        _dimensions[i].height == _heightProp.CurrentSetting)
                    {
                        _currentIndex = i;
                        return;
                    }
                }
            }
            /// <summary>
            /// Width and height start unconstrained (-1, -1) at the given defaults and the index is
            /// derived from them, so the defaults should be one of the listed pairs.
            /// </summary>
            public DimensionsSettingsModelProperty(ExternalSettingType externalType,
                InternalSettingType widthType, InternalSettingType heightType,
                String widthKey, String heightKey,
                WidthHeight[] dims, int defaultWidth, int defaultHeight)
            {
                _dimensions = dims;
                _externalType = externalType;
                _widthProp = new IntegerSettingsModelProperty(widthType, _externalType, widthKey, -1, -1, defaultWidth);
                _heightProp = new IntegerSettingsModelProperty(heightType, _externalType, heightKey, -1, -1, defaultHeight);
                ResetCurrentIndex();
            }

            public ExternalSettingType GetExternalSettingType()
            {
                return _externalType;
            }

            public bool IsDefaultValue()
            {
                return _heightProp.IsDefaultValue() && _widthProp.IsDefaultValue();
            }

            /// <summary>
            /// Setting an index copies that pair into width and height, for example 7 gives 1024
            /// and 768; an index outside 0 to Length - 1 throws IndexOutOfRangeException.
            /// </summary>
            public int CurrentSetting
            {
                get
                {
                    return _currentIndex;
                }
                set
                {
                    _currentIndex = value;
                    _widthProp.CurrentSetting = _dimensions[_currentIndex].width;
                    _heightProp.CurrentSetting = _dimensions[_currentIndex].height;
                }
            }
            /// <summary>
            /// Labels come out in array order, so a label's position equals the index
            /// CurrentSetting uses.
            /// </summary>
            public List<String> GetStrings()
            {
                List<String> retVal = new List<String>();

                foreach (WidthHeight wh in _dimensions)
                {
                    retVal.Add(wh.AsString());
                }

                return retVal;
            }
            /// <summary>
            /// Both integers are reset first and the index is then derived from them; the other
            /// order would leave the index on the old pair.
            /// </summary>
            public void SetToDefaultValue()
            {
                _widthProp.SetToDefaultValue();
                _heightProp.SetToDefaultValue();
                ResetCurrentIndex();
            }
            public bool HasConstraint(out int min, out int max)
            {
                min = -1;
                max = -1;
                return false;
            }
        }

        /// <summary>
        /// Integer setting that stores the pixel area of a chosen pair instead of an index.
        /// </summary>
        private class JPEGDimensionsSettingsModelProperty : IntegerSettingsModelProperty
        {                        
            private WidthHeight[] _dims;
                        
            public JPEGDimensionsSettingsModelProperty(InternalSettingType type, ExternalSettingType externalType, string regKey, WidthHeight[] dims, int defaultValue)
                : base(type, externalType, regKey, -1, -1, defaultValue)
            {
                _dims = dims;
            }

            public JPEGDimensionsSettingsModelProperty(JPEGDimensionsSettingsModelProperty rhs)
                : base(rhs)
            {
                _dims = new WidthHeight[rhs._dims.Length];

                for (int x = 0; x < rhs._dims.Length; x++)
                {
                    _dims[x] = new WidthHeight(rhs._dims[x]);
                }
            }

            public override IAbstractSettingsModelProperty Clone()
            {
                return new JPEGDimensionsSettingsModelProperty(this);
            }

            /// <summary>
            /// Hides the base CurrentSetting, which is not virtual, so code holding the object as
            /// the base type sees the raw area while code holding this type sees an index.
            /// </summary>
            public int CurrentSetting
            {
                get
                {
                    // Returns the first pair whose width times height equals the stored area, for
                    // example 786432 maps to the 1024 × 768 entry; returns -1 when no pair has
                    // that area.
                    for (int i=0; i< _dims.Length; i++)
                    {
                        if (_dims[i].width * _dims[i].height == _currentValue)
                        {
                            return i;
                        }
                    }
                    return -1;
                }
                set
                {
                    // Stores width times height of the chosen pair; an index outside the array
                    // throws IndexOutOfRangeException.
                    _currentValue = _dims[value].width * _dims[value].height;
                }
            }

            public List<String> GetStrings()
            {
                 List<String> retVal = new List<String>();

                foreach (WidthHeight wh in _dims)
                {
                    retVal.Add(wh.AsString());
                }

                return retVal;
            }
        }

        /// <summary>
        /// Starts with advanced settings off, every setting at its default, and an empty-named
        /// profile pair with a null ID, which replaces the pair GeneratePropertiesList sets.
        /// </summary>
        public SettingsModel()
        {
            _enableAdvancedSettings = false;
            GeneratePropertiesList(out _settingsModelProperties);
            _currentProfileNameIdPair = new ProfileNameIdPair("", null);
        }

        /// <summary>
        /// Builds a fresh list of every setting at its default value. The key strings given here
        /// are what GetPersistencySettings writes and GetSettings matches, and the dimensions keys
        /// are also written out literally in GetSettings, so a renamed key must change in both
        /// places.
        /// </summary>
        public void GeneratePropertiesList(out List<IAbstractSettingsModelProperty> props)
        {
            props = new List<IAbstractSettingsModelProperty>();

            props.Add(new BooleanSettingsModelProperty(
                InternalSettingType.ImgOptMSOResize,
                ExternalSettingType.ImgOptMSOResize,
                "Enable resizing", true));                 // Enable resizing

            // Allowed sizes for Office images; the default 1600 × 1200 is entry 2, so the initial
            // index is 2.
            WidthHeight[] dims = new WidthHeight[]{new WidthHeight( 1920, 1200 ),
                        new WidthHeight( 1920, 1080 ),
                        new WidthHeight( 1600, 1200 ),
                        new WidthHeight( 1680, 1050 ),
                        new WidthHeight( 1280, 1024 ),
                        new WidthHeight( 1440, 900 ),
                        new WidthHeight( 1280, 800 ),
                        new WidthHeight( 1024, 768 ),
                        new WidthHeight( 800, 600 ),
                        new WidthHeight( 640, 480 ),
                        new WidthHeight( 480, 480 ),
                        new WidthHeight( 320, 240 )};

            props.Add(new DimensionsSettingsModelProperty(
                ExternalSettingType.ImgOptMSOSize,                    // external type
                InternalSettingType.ImgOptMSOWidth, InternalSettingType.ImgOptMSOHeight,
                "Screen width", "Screen height",
                dims,
                1600, 1200));                            // Dimensions list

            // Quality range 1 to 9 inclusive with default 7, which HasConstraint reports to
            // callers.
            props.Add(new IntegerSettingsModelProperty(
                InternalSettingType.ImgOptMSOJPEGQuality,
                ExternalSettingType.ImgOptMSOJPEGQuality,
                "JPEG quality", 1, 9, 7));            // JPEG quality
           

            props.Add(new BooleanSettingsModelProperty(
                InternalSettingType.ImgOptPDFResize,
                ExternalSettingType.ImgOptPDFResize,
                "Enable resizing PDF", true));                 // Enable resizing
            
            // Separate array for PDF with the same pairs, so the two dimensions settings never
            // share entries.
            WidthHeight[] dims2 = new WidthHeight[]{new WidthHeight( 1920, 1200 ),
                        new WidthHeight( 1920, 1080 ),
                        new WidthHeight( 1600, 1200 ),
                        new WidthHeight( 1680, 1050 ),
                        new WidthHeight( 1280, 1024 ),
                        new WidthHeight( 1440, 900 ),
                        new WidthHeight( 1280, 800 ),
                        new WidthHeight( 1024, 768 ),
                        new WidthHeight( 800, 600 ),
                        new WidthHeight( 640, 480 ),
                        new WidthHeight( 480, 480 ),
                        new WidthHeight( 320, 240 )};

            props.Add(new DimensionsSettingsModelProperty(
                ExternalSettingType.ImgOptPDFSize,                // external type
                InternalSettingType.ImgOptPDFWidth, InternalSettingType.ImgOptPDFHeight,
                "Screen width PDF", "Screen height PDF",
                dims2,
                1600, 1200));                            // Dimensions list     
            
            props.Add(new IntegerSettingsModelProperty(
                InternalSettingType.ImgOptPDFJPEGQuality,
                ExternalSettingType.ImgOptPDFJPEGQuality,
                "JPEG quality PDF", 1, 9, 7));            // JPEG quality PDF


            // Same 1 to 9 range as the other quality settings, but with default 8.
            props.Add(new IntegerSettingsModelProperty(                
                InternalSettingType.ImgOptJPEGJPEGQuality,
                ExternalSettingType.ImgOptJPEGJPEGQuality,
                "JPEG Quality JPEG", 1, 9, 8));                // 'JPEG Quality'

            props.Add(new BooleanSettingsModelProperty(                
                InternalSettingType.HidContRemoveHidCont,
                ExternalSettingType.HidContRemoveHidCont,
                "Remove hidden content", true));                    // 'Remove hidden content'

            props.Add(new BooleanSettingsModelProperty(                
                InternalSettingType.HidContMSODiscardCropped,
                ExternalSettingType.HidContMSODiscardCropped,
                "Enable cropping", true));               // 'Enable cropping'

            props.Add(new BooleanSettingsModelProperty(                
                InternalSettingType.HidContMSOFlattenEmbedded,
                ExternalSettingType.HidContMSOFlattenEmbedded,
                "Flatten mode", true));              // 'Flatten mode'

            props.Add(new BooleanSettingsModelProperty(                
                InternalSettingType.HidContPDFDeletePrivateData,
                ExternalSettingType.HidContPDFDeletePrivateData,
                "Delete private data", true));            // 'Delete private data'

            props.Add(new BooleanSettingsModelProperty(                
                InternalSettingType.HidContJPEGRemoveEXIF,
                ExternalSettingType.HidContJPEGRemoveEXIF,
                "JPEG remove EXIF data", false));                   // 'JPEG remove EXIF data'

            // Range 1 to 50 with default 9; HidContOlderThanReset returns it to 9.
            props.Add(new IntegerSettingsModelProperty(                
                InternalSettingType.HidContOlderThan,
                ExternalSettingType.HidContOlderThan,
                "Advanced optimization older than", 1, 50, 9));    // 'advanced optimization older than ' XX ' versions'

            // Overwrites the model's current pair every time a list is generated, including when
            // SettingsPersistencyHelper.GetSettings calls this method, not only at construction.
            _currentProfileNameIdPair = ProfileNameIdPair.NullProfileNameIdPair();
        }
        
        #region Public Methods
        /// <summary>
        /// Reserved name; IsUniqueName rejects it, and RestoreProfileValues treats it as a request
        /// for default values.
        /// </summary>
        public string DefaultProfileString
        {
            get { return Resources.SettingsDefaultProfileString; }
        }

        /// <summary>
        /// Reserved name that IsUniqueName rejects.
        /// </summary>
        public string NewProfileString
        {
            get { return Resources.SettingsNewProfileString; }
        }

        public ProfilesType ProfileType
        {
            get { return ProfilesType.Settings; }
        }

        #region Image Optimization

        #region MSO
        /// <summary>
        /// Each typed property below finds its setting by external type on every access; when it is
        /// missing, getters fall back to false for booleans, 0 for sizes and 1 for integers, and
        /// setters do nothing.
        /// </summary>
        public bool ImgOptMSOResize
        {
            get
            {
                bool retVal = false;
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.ImgOptMSOResize);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.ImgOptMSOResize);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        
        /// <summary>
        /// Works as an index into ImgOptMSOSizeStrings, not as pixels; setting it also updates the
        /// underlying width and height.
        /// </summary>
        public int ImgOptMSOSize
        {
            get
            {
                int retVal = 0;
                DimensionsSettingsModelProperty tmp = GetSettingsModelProperty<DimensionsSettingsModelProperty>(ExternalSettingType.ImgOptMSOSize);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                DimensionsSettingsModelProperty tmp = GetSettingsModelProperty<DimensionsSettingsModelProperty>(ExternalSettingType.ImgOptMSOSize);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }

        public List<string> ImgOptMSOSizeStrings
        {
            get
            {
                return GetStringsForSizes(ExternalSettingType.ImgOptMSOSize);
            }
        }

        /// <summary>
        /// The setter stores the value unchecked; callers can read the 1 to 9 bounds through
        /// HasConstraint.
        /// </summary>
        public int ImgOptMSOJPEGQuality
        {
            get
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.ImgOptMSOJPEGQuality);
                if (tmp != null)
                {
                    return tmp.CurrentSetting;
                }

                return 1;
            }
            set
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.ImgOptMSOJPEGQuality);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        #endregion

        #region PDF
        public bool ImgOptPDFResize
        {
            get
            {
                bool retVal = false;
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.ImgOptPDFResize);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.ImgOptPDFResize);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }

        public List<string> ImgOptPDFSizeStrings
        {
            get
            {
                return GetStringsForSizes(ExternalSettingType.ImgOptPDFSize);
            }
        }

        /// <summary>
        /// Index into ImgOptPDFSizeStrings, behaving like ImgOptMSOSize for the PDF pairs.
        /// </summary>
        public int ImgOptPDFSize
        {
            get
            {
                int retVal = 0;
                DimensionsSettingsModelProperty tmp = GetSettingsModelProperty<DimensionsSettingsModelProperty>(ExternalSettingType.ImgOptPDFSize);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                DimensionsSettingsModelProperty tmp = GetSettingsModelProperty<DimensionsSettingsModelProperty>(ExternalSettingType.ImgOptPDFSize);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }


        public int ImgOptPDFJPEGQuality
        {
            get
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.ImgOptPDFJPEGQuality);
                if (tmp != null)
                {
                    return tmp.CurrentSetting;
                }

                return 1;
            }
            set
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.ImgOptPDFJPEGQuality);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        #endregion

        public int ImgOptJPEGJPEGQuality
        {
            get
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.ImgOptJPEGJPEGQuality);
                if (tmp != null)
                {
                    return tmp.CurrentSetting;
                }

                return 1;
            }
            set
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.ImgOptJPEGJPEGQuality);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }

        #endregion

        #region Hidden Content
        public bool HidContMSODiscardCropped
        {
            get
            {
                bool retVal = false;
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContMSODiscardCropped);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContMSODiscardCropped);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        public bool HidContMSOFlattenEmbedded
        {
            get
            {
                bool retVal = false;
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContMSOFlattenEmbedded);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContMSOFlattenEmbedded);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        public bool HidContPDFDeletePrivateData
        {
            get
            {
                bool retVal = false;
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContPDFDeletePrivateData);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContPDFDeletePrivateData);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        public bool HidContJPEGRemoveEXIF
        {
            get
            {
                bool retVal = false;
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContJPEGRemoveEXIF);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContJPEGRemoveEXIF);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        public bool HidContRemoveHidCont
        {
            get
            {
                bool retVal = false;
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContRemoveHidCont);
                if (tmp != null)
                {
                    retVal = tmp.CurrentSetting;
                }

                return retVal;
            }
            set
            {
                BooleanSettingsModelProperty tmp = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContRemoveHidCont);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }
        /// <summary>
        /// Falls back to 1, the lower bound of its range, when the setting is missing.
        /// </summary>
        public int HidContOlderThan
        {
            get
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.HidContOlderThan);
                if (tmp != null)
                {
                    return tmp.CurrentSetting;
                }

                return 1;
            }
            set
            {
                IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.HidContOlderThan);
                if (tmp != null)
                {
                    tmp.CurrentSetting = value;
                }
            }
        }

        /// <summary>
        /// Resets only this one setting, leaving the rest of the working list unchanged.
        /// </summary>
        public void HidContOlderThanReset()
        {
            IntegerSettingsModelProperty tmp = GetSettingsModelProperty<IntegerSettingsModelProperty>(ExternalSettingType.HidContOlderThan);
            if (tmp != null)
            {
                tmp.SetToDefaultValue();
            }
        }
        #endregion

        #region Profiles
        /// <summary>
        /// First profile whose name equals profileName exactly, compared case-sensitively, or null.
        /// </summary>
        private SettingsProfile GetProfile(string profileName)
        {
            foreach (SettingsProfile profile in _settingsProfiles)
            {
                if (profileName == profile.NameAndId.Name)
                {
                    return profile;
                }
            }
            return null;    // not found
        }

        public ProfileNameIdPair CurrentProfileNameIdPair
        {
            get
            {
                return _currentProfileNameIdPair;
            }
            set
            {
                _currentProfileNameIdPair = value;
            }
        }

        public ProfileNameIdPair PreviousSelProfileNameIdPair
        {
            get
            {
                return _previousSelSettings;
            }
            set
            {
                _previousSelSettings = value;
            }
        }

        /// <summary>
        /// Clones each setting so the returned list shares no setting objects with the input,
        /// keeping the order.
        /// </summary>
        private List<IAbstractSettingsModelProperty> CloneSettings(List<IAbstractSettingsModelProperty> settings)
        {
            List<IAbstractSettingsModelProperty> retList = new List<IAbstractSettingsModelProperty>();

            foreach (IAbstractSettingsModelProperty setting in settings)
            {
                retList.Add(setting.Clone());
            }

            return retList;
        }
        /// <summary>
        /// Makes profileName current and loads its values. An empty name or the default string
        /// resets the working values in place and returns true with a null ID. A saved profile
        /// supplies its ID and a clone of its settings, so later edits stay out of the profile
        /// until UpdateOrAddProfile. An unknown name resets to defaults and returns false, leaving
        /// that name current with a null ID.
        /// </summary>
        public bool RestoreProfileValues(string profileName) // return true if found
        {
            _currentProfileNameIdPair = new ProfileNameIdPair(profileName, null);
            // A null name throws NullReferenceException at Length, because the name is read before
            // any lookup.
            if ((profileName.Length == 0) || (profileName == Resources.SettingsDefaultProfileString))
            {
                SetAllValuesToDefaults();
                return true;
            }
            SettingsProfile profile = GetProfile(profileName);
            if (profile != null)
            {
                _currentProfileNameIdPair = new ProfileNameIdPair(_currentProfileNameIdPair.Name, profile.NameAndId.ID);
                _settingsModelProperties = CloneSettings(profile.Settings);
                return true;
            }
            SetAllValuesToDefaults();
            return false;
        }

        /// <summary>
        /// Saves the working values under profileName. The existing profile is found by the current
        /// ID rather than by name, so renaming a loaded profile updates it in place instead of
        /// adding a second one.
        /// </summary>
        public void UpdateOrAddProfile(string profileName)
        {
            SettingsProfile profile = null;

            for (int i = 0; i < _settingsProfiles.Count; i++)
            {
                if (_settingsProfiles[i].NameAndId.ID == _currentProfileNameIdPair.ID)
                {
                    profile = _settingsProfiles[i];
                    break;
                }
            }

            // No profile has the current ID, so a new one is created from the working list and
            // appended.
            if (profile == null)
            {
                profile = new SettingsProfile(profileName, _settingsModelProperties);
                _settingsProfiles.Add(profile);
            }
            else
            {
                // The existing profile gets a fresh clone, so further edits to the working list do
                // not reach it.
                profile.Settings = CloneSettings(_settingsModelProperties);
                profile.NameAndId.Name = profileName;
            }

            // The current pair now carries the saved profile's ID, so a later save under a new
            // name renames this profile.
            _currentProfileNameIdPair = new ProfileNameIdPair(profileName, profile.NameAndId.ID);

            // Subscribers are told only after the list and the current pair are both updated.
            if (_settingsProfilesChanged != null)
                _settingsProfilesChanged();
        }
        
        /// <summary>
        /// A name is taken if another profile already has it; the loaded profile is skipped by ID,
        /// so re-saving "A" while "A" is loaded returns true. The default and new-profile strings
        /// return false in every case.
        /// </summary>
        public bool IsUniqueName(string profileName)
        {
            foreach (SettingsProfile profile in _settingsProfiles)
            {
                if ((_currentProfileNameIdPair.ID == null || _currentProfileNameIdPair.ID != profile.NameAndId.ID)
                        && profileName == profile.NameAndId.Name)
                {
                    return false; // is not unique name found
                }
            }
            if (profileName == DefaultProfileString ||  profileName == NewProfileString)
            {
                return false;       // is not unique name as it is ether default or new profile string
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Tells whether a setting's control should be active based on its parent switch: each size
        /// choice follows its resize switch, and the older-than count and the four hidden-content
        /// options follow HidContRemoveHidCont. Any other type, including the switches themselves,
        /// is enabled, and a missing switch also leaves it enabled.
        /// </summary>
        public bool IsEnabled(ExternalSettingType type)
        {
            bool retVal = true;
            switch (type)
            {
                case ExternalSettingType.ImgOptMSOSize:
                    BooleanSettingsModelProperty tmp1 = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.ImgOptMSOResize);
                    if (tmp1 != null)
                    {
                        retVal = tmp1.CurrentSetting;
                    }
                    break;
                case ExternalSettingType.ImgOptPDFSize:
                    BooleanSettingsModelProperty tmp2 = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.ImgOptPDFResize);
                    if (tmp2 != null)
                    {
                        retVal = tmp2.CurrentSetting;
                    }
                    break;


                case ExternalSettingType.HidContOlderThan:
                    BooleanSettingsModelProperty tmp3 = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContRemoveHidCont);
                    if (tmp3 != null)
                    {
                        retVal = tmp3.CurrentSetting;
                    }
                    break;

                case ExternalSettingType.HidContMSODiscardCropped:
                case ExternalSettingType.HidContMSOFlattenEmbedded:
                case ExternalSettingType.HidContPDFDeletePrivateData:
                case ExternalSettingType.HidContJPEGRemoveEXIF:
                    BooleanSettingsModelProperty tmp4 = GetSettingsModelProperty<BooleanSettingsModelProperty>(ExternalSettingType.HidContRemoveHidCont);
                    if (tmp4 != null)
                    {
                        retVal = tmp4.CurrentSetting;
                    }
                    break;

                default:
                    
                    retVal = true;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Resets the current working list in place; profiles hold their own lists and are not
        /// touched.
        /// </summary>
        public void SetAllValuesToDefaults()
        {
            foreach (IAbstractSettingsModelProperty prop in _settingsModelProperties)
            {
                prop.SetToDefaultValue();
            }
        }

        /// <summary>
        /// Bounds come from the first setting with this type; an unknown type returns false with -1
        /// and -1.
        /// </summary>
        public bool HasConstraint(ExternalSettingType type, out int min, out int max)
        {
            min = -1;
            max = -1;
            foreach (IAbstractSettingsModelProperty prop in _settingsModelProperties)
            {
                if (type == prop.GetExternalSettingType())
                {
                    return prop.HasConstraint(out min, out max);
                }
            }
            return false;   //not found!!
        }

        public bool EnableAdvancedSettings
        {
            get
            {
                return _enableAdvancedSettings;
            }
        }
        #endregion

        #region IProfilePersistencyChooser implementation

        #region Legacy Implementation
        /// <summary>
        /// New pairs are built from each profile's name and ID, so callers editing them do not
        /// change stored profiles.
        /// </summary>
        public List<ProfileNameIdPair> ProfileNames
        {
            get
            {
                List<ProfileNameIdPair> retVal = new List<ProfileNameIdPair>();
                foreach (SettingsProfile sp in _settingsProfiles)
                {
                    retVal.Add(new ProfileNameIdPair(sp.NameAndId.Name, sp.NameAndId.ID));
                }

                return retVal;
            }
        }
        #endregion

        /// <summary>
        /// The default profile has no ID; IsUniqueName and RestoreProfileValues recognise it by
        /// name.
        /// </summary>
        public ProfileNameIdPair DefaultProfileNameId
        {
            get
            {
                return new ProfileNameIdPair(DefaultProfileString, null);
            }
        }

        /// <summary>
        /// No built-in profiles besides the default one.
        /// </summary>
        public ReadOnlyCollection<ProfileNameIdPair> ExtraBuiltInProfiles
        {
            get { return new List<ProfileNameIdPair>().AsReadOnly(); }
        }

        /// <summary>
        /// Read-only wrapper over a new list; the profile objects in it are the stored ones.
        /// </summary>
        public ReadOnlyCollection<IBaseProfile> GetProfiles()
        {
            List<IBaseProfile> retVal = new List<IBaseProfile>();
            foreach (SettingsProfile sp in _settingsProfiles)
            {
                retVal.Add(sp);
            }
            return retVal.AsReadOnly();
        }

        public string GetDefaultName()
        {
            return Resources.SettingsDefaultProfileString;
        }

        /// <summary>
        /// Flattens each saved profile's settings to key/value strings, paired with its name and
        /// its ID as text; working values not yet saved to a profile are not included.
        /// </summary>
        public PersistProfiles<SettingsPersistencyProfile> GetSettingsProfilesForPersistency()
        {
            List<SettingsPersistencyProfile> profiles = new List<SettingsPersistencyProfile>();

            foreach (SettingsProfile sp in _settingsProfiles)
            {
                SettingsPersistencyProfile profile = new SettingsPersistencyProfile
                    (sp.NameAndId.Name, sp.NameAndId.ID.ToString(), SettingsPersistencyHelper.GetPersistencySettings(sp.Settings));

                profiles.Add(profile);
            }
            
            return new PersistProfiles<SettingsPersistencyProfile>(profiles);
        }

        /// <summary>
        /// Replaces all profiles with ones rebuilt from persisted data. The list is cleared first,
        /// so when a profile fails to load the exception leaves only the profiles restored before
        /// it. Each rebuild regenerates the default list, which also resets the current profile
        /// pair, and SettingsProfilesChanged is not raised.
        /// </summary>
        public void RestoreFromPersistency(List<SettingsPersistencyProfile> persistProfs)
        {
            _settingsProfiles.Clear();
            
            foreach (SettingsPersistencyProfile persistProf in persistProfs)
            {
                List<IAbstractSettingsModelProperty> newProps;
                if (SettingsPersistencyHelper.GetSettings(persistProf, this, out newProps))
                {
                    _settingsProfiles.Add(new SettingsProfile(persistProf, newProps));
                }
                else
                {
                    throw new Exception("A settings profile could not be restored using data from the back end as an error occurred when loading it.");
                }
            }
        }

        public void RemoveProfile(string uniqueProfileId)
        {
            // The break right after Remove is required, because advancing the foreach after
            // changing the list throws InvalidOperationException. Only the first profile with the
            // ID is removed, and nothing happens when none matches.
            foreach (SettingsProfile sp in _settingsProfiles)
            {
                if (uniqueProfileId == sp.NameAndId.ID.ToString())
                {
                    _settingsProfiles.Remove(sp);
                    if (_settingsProfilesChanged != null)
                    {
                        _settingsProfilesChanged();
                    }
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Converts between a profile's setting objects and the flat key/value strings a
        /// persistency profile carries.
        /// </summary>
        private class SettingsPersistencyHelper
        {
            /// <summary>
            /// Starts from a freshly generated default list and applies each stored pair to
            /// whichever setting owns its key; keys that match nothing are ignored and settings not
            /// mentioned keep their defaults. Returns false on a null key or value or when a value
            /// does not parse, leaving newProps partly filled.
            /// </summary>
            public static bool GetSettings(SettingsPersistencyProfile persistProf, SettingsModel model, out List<IAbstractSettingsModelProperty> newProps)
            {
                model.GeneratePropertiesList(out newProps);

                try
                {
                    List<KeyValuePair<string, string>> settings = persistProf.SettingsProps;
                    foreach (KeyValuePair<string, string> keyValue in settings)
                    {
                        if (keyValue.Key == null || keyValue.Value == null)
                        {
                            return false;
                        }

                        foreach (IAbstractSettingsModelProperty prop in newProps)
                        {
                            // Exact type comparison rather than is, so a
                            // JPEGDimensionsSettingsModelProperty is never handled as the integer
                            // setting it derives from.
                            Type propType = prop.GetType();
                            if (propType == typeof(IntegerSettingsModelProperty))
                            {
                                IntegerSettingsModelProperty ismp = (IntegerSettingsModelProperty)prop;
                                if (keyValue.Key == ismp._regKey)
                                {
                                    // Integer values are stored without range checks;
                                    // Convert.ToInt32 throws FormatException or OverflowException
                                    // on bad text, which the catch below turns into false.
                                    ismp.CurrentSetting = Convert.ToInt32(keyValue.Value);
                                }
                            }
                            else if (propType == typeof(DimensionsSettingsModelProperty))
                            {
                                DimensionsSettingsModelProperty dsmp = (DimensionsSettingsModelProperty)prop;
                                if (ExternalSettingType.ImgOptMSOSize == dsmp.GetExternalSettingType())
                                {
                                    // Dimensions keys are compared with these literals instead of
                                    // _regKey, so they must equal the keys given in
                                    // GeneratePropertiesList.
                                    if (keyValue.Key == "Screen height")
                                    {
                                        dsmp._heightProp._currentValue = Convert.ToInt32(keyValue.Value);
                                        // The index is re-derived after each half. Loading width
                                        // 1024 then height 768 over defaults 1600 × 1200 gives
                                        // 1024 × 1200 first, which matches nothing and keeps index
                                        // 2, then 1024 × 768, which sets index 7.
                                        dsmp.ResetCurrentIndex();
                                    }
                                    else if (keyValue.Key == "Screen width")
                                    {
                                        dsmp._widthProp._currentValue = Convert.ToInt32(keyValue.Value);
                                        dsmp.ResetCurrentIndex();
                                    }
                                }
                                else if (ExternalSettingType.ImgOptPDFSize == dsmp.GetExternalSettingType())
                                {
                                    if (keyValue.Key == "Screen height PDF")
                                    {
                                        dsmp._heightProp._currentValue = Convert.ToInt32(keyValue.Value);
                                        dsmp.ResetCurrentIndex();
                                    }
                                    else if (keyValue.Key == "Screen width PDF")
                                    {
                                        dsmp._widthProp._currentValue = Convert.ToInt32(keyValue.Value);
                                        dsmp.ResetCurrentIndex();
                                    }
                                }
                            }
                            else if (propType == typeof(JPEGDimensionsSettingsModelProperty))
                            {
                                JPEGDimensionsSettingsModelProperty jdmp = (JPEGDimensionsSettingsModelProperty)prop;
                                if (keyValue.Key == jdmp._regKey)
                                {
                                    jdmp._currentValue = Convert.ToInt32(keyValue.Value);
                                }
                            }
                            else if (propType == typeof(BooleanSettingsModelProperty))
                            {
                                BooleanSettingsModelProperty bsmp = (BooleanSettingsModelProperty)prop;
                                if (keyValue.Key == bsmp._regKey)
                                {
                                    // Convert.ToBoolean accepts "True" and "False" in any case,
                                    // the form Convert.ToString writes in GetPersistencySettings.
                                    bsmp.CurrentSetting = Convert.ToBoolean(keyValue.Value);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes one pair per single-key setting and two for each dimensions setting, width
            /// then height, so the generated list of 13 settings gives 15 pairs. Values are written
            /// with Convert.ToString and read back with the matching Convert calls in GetSettings.
            /// </summary>
            public static List<KeyValuePair<string, string>> GetPersistencySettings(List<IAbstractSettingsModelProperty> settings)
            {
                List<KeyValuePair<string, string>> settingsValue = new List<KeyValuePair<string, string>>();
                foreach (IAbstractSettingsModelProperty prop in settings)
                {
                    Type propType = prop.GetType();
                    if (propType == typeof(IntegerSettingsModelProperty))
                    {
                        IntegerSettingsModelProperty ismp = (IntegerSettingsModelProperty)prop;
                        settingsValue.Add(new KeyValuePair<string, string>(ismp._regKey, (Convert.ToString(ismp._currentValue))));
                    }
                    else if (propType == typeof(DimensionsSettingsModelProperty))
                    {
                        DimensionsSettingsModelProperty dsmp = (DimensionsSettingsModelProperty)prop;
                        // The index itself is not stored; GetSettings recomputes it from the width
                        // and height.
                        settingsValue.Add(new KeyValuePair<string, string>(dsmp._widthProp._regKey, (Convert.ToString(dsmp._widthProp._currentValue))));
                        settingsValue.Add(new KeyValuePair<string, string>(dsmp._heightProp._regKey, (Convert.ToString(dsmp._heightProp._currentValue))));
                    }
                    else if (propType == typeof(JPEGDimensionsSettingsModelProperty))
                    {
                        JPEGDimensionsSettingsModelProperty jdmp = (JPEGDimensionsSettingsModelProperty)prop;
                        settingsValue.Add(new KeyValuePair<string, string>(jdmp._regKey, Convert.ToString(jdmp._currentValue)));
                    }
                    else if (propType == typeof(BooleanSettingsModelProperty))
                    {
                        BooleanSettingsModelProperty bsmp = (BooleanSettingsModelProperty)prop;
                        settingsValue.Add(new KeyValuePair<string, string>(bsmp._regKey, (Convert.ToString(bsmp._currentValue))));
                    }
                }

                return settingsValue;
            }
        }
    }
}
