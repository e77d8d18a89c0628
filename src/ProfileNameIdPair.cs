using System;

namespace FileServerFrontEnd
{
    public class ProfileNameIdPair
    {
        private string _name;
        private UniqueProfileID _id;

        // Null profile
        public static ProfileNameIdPair NullProfileNameIdPair()
        {
            return new ProfileNameIdPair();
        }

        protected ProfileNameIdPair()
        {
            _name = String.Empty;
            _id = null;
        }

        public ProfileNameIdPair(string name)
        {
            // Each call creates a fresh ID, so two profiles built from the same name are not
            // equal.
            _name = name;
            _id = new UniqueProfileID();
        }

        public ProfileNameIdPair(string name, UniqueProfileID id)
        {
            _name = name;
            _id = id;
        }

        /// <summary>
        /// This must be public since it is the only way of getting at this data. This doesn't mean to make
        /// public the _name and _id variables. Those are part of the class's interface.
        /// </summary>
        public UniqueProfileID ID
        {
            get { return _id; }
        }

        /// <summary>
        /// This must be public since it is the only way of getting at this data. This doesn't mean to make
        /// public the _name and _id variables. Those are part of the class's interface.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        override public string ToString()
        {
            return _name;
        }

        public bool IsValidProfile()
        {
            return (!object.ReferenceEquals(null, _name)) && (0 < _name.Length);
        }

        public bool IsDefaultOrNoProfile()
        {
            // A profile counts as default only when its name is empty and its ID is null, matching
            // the object NullProfileNameIdPair builds.
            return this.Equals(ProfileNameIdPair.NullProfileNameIdPair());
        }

        override public bool Equals(System.Object obj)
        {
            // Exact type match is required, so a derived profile never equals a base
            // ProfileNameIdPair with the same name and ID.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }

            // We know the type matches since we checked above
            ProfileNameIdPair objToBeCompared = (ProfileNameIdPair)obj;

            // Two null IDs match through reference equality; otherwise a non-null ID decides
            // through its own Equals.
            bool IDCheck = (this._id == objToBeCompared._id) || (this._id != null) && (this._id.Equals(objToBeCompared._id));

            // Name comparison is case-sensitive, and a null name here throws.
            bool nameCheck = this._name.Equals(objToBeCompared._name);

            return IDCheck && nameCheck;
        }

        override public int GetHashCode()
        {
            // If ID isn't empty, use it as the hash since it is generated from the UI information anyway and 
            // is cheaper to get than computing a new hash. 
            // Otherwise, generate hash based on its Name.
            string hashStr = Name;
            // The hash comes from the ID text when present, else from the name, so a null name
            // with a null ID throws here.
            if (ID != null) hashStr = ID.ToString();
            return hashStr.GetHashCode();
        }
    }
}
