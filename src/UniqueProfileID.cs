/*
 * Wraps a Guid as a profile identifier with value equality. Two instances are equal when their
 * Guids match, and the hash code comes from the Guid, so equal IDs hash alike. ToString gives the
 * Guid's standard text form, which the string constructor parses back.
 */
using System;

namespace FileServerFrontEnd
{
    public class UniqueProfileID
    {
        System.Guid _unique;

        public UniqueProfileID()
        {
            _unique = System.Guid.NewGuid();
        }

        public UniqueProfileID(string s)
        {
            // Throws if s is not valid Guid text, as the Guid constructor does.
            _unique = new System.Guid(s);
        }

        public UniqueProfileID(UniqueProfileID other)
        {
            _unique = other._unique;
        }

        public override bool Equals(object obj)
        {
            // The exact-type test makes an instance of a derived type unequal to a base instance,
            // even when both hold the same Guid.
            if (obj == null || GetType() != obj.GetType())
                return false;

            try
            {
                UniqueProfileID otherId = (UniqueProfileID)obj;
                if (otherId != null)
                {
                    return otherId._unique.Equals(this._unique);
                }
            }
            catch (Exception)
            {
                return false;
            }
            
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return _unique.GetHashCode();
        }

        public override string ToString()
        {
            return _unique.ToString();
        }
    }
}
