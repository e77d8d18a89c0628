/*
 * Plain data holders for a saved schedule: a model with a current profile ID and a list of
 * profiles, each profile with a name, an ID and a list of time slots. Every value, including dates
 * and the all-day flag, is kept as a string, so parsing and formatting are left to the code that
 * fills or reads these objects. Nothing is validated or initialised, so every field is null until
 * assigned.
 */
using System.Collections.Generic;

namespace FileServerFrontEnd
{
    public class PersistScheduleTimeSlot
    {
        private string _start;
        private string _end;
        private string _repeat;
        /// <summary>
        /// Held as text rather than a bool; which text values count as true is decided by the code
        /// that fills the object.
        /// </summary>
        private string _allDay;

        public string StartDate
        {
            get
            {
                return _start;
            }

            set
            {
                _start = value;
            }
        }

        public string EndDate
        {
            get
            {
                return _end;
            }

            set
            {
                _end = value;
            }
        }

        public string RepeatType
        {
            get
            {
                return _repeat;
            }

            set
            {
                _repeat = value;
            }
        }

        public string AllDay
        {
            get
            {
                return _allDay;
            }

            set
            {
                _allDay = value;
            }
        }
    }

    public class PersistScheduleProfile
    {
        private string _name;
        private string _id;
        private List<PersistScheduleTimeSlot> _timeSlots;

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        public string ID
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// The setter keeps the list reference it is given, so later edits to that list are visible
        /// through this property.
        /// </summary>
        public List<PersistScheduleTimeSlot> TimeSlots
        {
            get
            {
                return _timeSlots;
            }

            set
            {
                _timeSlots = value;
            }
        }
    }

    public class PersistScheduleModel
    {
        private string _currentProfile;
        private List<PersistScheduleProfile> _profiles;

        /// <summary>
        /// Stored as text and not checked here against the ID values in Profiles.
        /// </summary>
        public string CurrentProfileID
        {
            get
            {
                return _currentProfile;
            }

            set
            {
                _currentProfile = value;
            }
        }

        public List<PersistScheduleProfile> Profiles
        {
            get
            {
                return _profiles;
            }

            set
            {
                _profiles = value;
            }
        }
    }
}
