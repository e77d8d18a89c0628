/*
 * Wraps a Location with the display names of its settings and file-types profiles and a flag
 * saying whether the path exists, for showing locations in a list. ToString, Equals and
 * GetHashCode make the object usable as a list item, keyed mainly on the location's path.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Resources;
using SharedCS;

namespace FileServerFrontEnd
{
    public class LocationDisplayable
    {
        private Location _location;
        private string _settingsProfName;
        private string _filetypesProfName;
        private bool _exists;

        public LocationDisplayable(Location loc,
                                    string settingsProfName,
                                    string filetypesProfName,
                                    bool exists)
        {
            _location = loc;
            _settingsProfName = settingsProfName;
            _filetypesProfName = filetypesProfName;
            _exists = exists;
        }

        public Location Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public string SettingsProfName
        {
            get { return _settingsProfName; }
            set { _settingsProfName = value; }
        }

        public string FileTypesProfName
        {
            get { return _filetypesProfName; }
            set { _filetypesProfName = value; }
        }
        
        public bool Exists
        {
            get { return _exists; }
            set { _exists = value; }
        }

        /// <summary>
        /// Read from the wrapped Location each time, so it follows later changes to that Location
        /// or a swap of the Location property.
        /// </summary>
        public bool IsInclude
        {
            get { return _location.IsIncludedPath; }
        }

        // for the ToString() method
        public override string ToString()
        {
            // List controls that render items through ToString therefore show the raw path.
            return _location.Path;
        }

        public override bool Equals(object o)
        {

            // Just important that null is safe to compare
            if (o == null)
            {
                return false;
            }

            // Equal only when Location.CompareTo returns 0 and the Exists flags match; profile
            // names are ignored.
            LocationDisplayable displayable = o as LocationDisplayable;
            return
            (
                displayable != null &&
                displayable.Location.CompareTo(this.Location) == 0 &&
                displayable.Exists == _exists
            );
        }

        public override int GetHashCode()
        {
            // Uses only the path, so Exists and profile names never change the hash.
            return this.Location.Path.GetHashCode();
        }
    }
}
