/*
 * Holds signature status for one object: type, subtype and sequence descriptions, episode dates
 * and an active flag. SignatureObjectCollection keeps these in a BindingList, which raises
 * ListChanged when items are added, removed or reset, so bound controls can refresh. The episode
 * dates are stored as nullable DateTime but exposed as object, so a caller can assign either a
 * date or any non-date value, which clears them.
 */
using System;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared
{
    public class SignatureObject
    {
        #region Stucture of member variables

        int _object_id;		
        int _object_type_id;	
        string _object_type_description;	
        int _object_subtype_id;	
        string _object_subtype_description;	
        int _sequence_type_id;
        string _sequence_description;	
        /// <summary>
        /// Null means no date; the object-typed properties below translate between this and a boxed
        /// DateTime.
        /// </summary>
        DateTime? _episode_start_date;
        DateTime? _episode_end_date;
        bool _active;

        bool _has_been_signed;

        int _signature_count;

        public int object_id{
            get { return _object_id; }
            set { _object_id = value; }
        }
        public int object_type_id{
            get { return _object_type_id; }
            set { _object_type_id = value; }
        }
        public string object_type_description{
            get { return _object_type_description; }
            set { _object_type_description = value; }
        }
        public int object_subtype_id{
            get { return _object_subtype_id; }
            set { _object_subtype_id = value; }
        }
        public string object_subtype_description{
            get { return _object_subtype_description; }
            set { _object_subtype_description = value; }
        }
        public int sequence_type_id{
            get { return _sequence_type_id; }
            set { _sequence_type_id = value; }
        }
        public string sequence_description{
            get { return _sequence_description; }
            set { _sequence_description = value; }
        }

        public bool has_been_signed{
            get { return _has_been_signed; }
            set { _has_been_signed = value; }
        }

        public int signature_count
        {
            get { return _signature_count; }
            set { _signature_count = value; }
        }
        /// <summary>
        /// The getter returns a boxed DateTime or null, so callers must cast. The setter keeps a
        /// value only when it is a DateTime; null, DBNull or a date written as a string all clear
        /// the field.
        /// </summary>
        public object episode_start_date{
            get
            {
                if (_episode_start_date.HasValue == true)
                    return _episode_start_date.Value;
                else
                    return null;
            }
            set
            {
                if (value is DateTime)
                    _episode_start_date = (DateTime)value;
                else
                    _episode_start_date = null;
            }
        }
        /// <summary>
        /// Same rules as episode_start_date, but this one starts null because the constructor never
        /// sets it.
        /// </summary>
        public object episode_end_date{
            get
            {
                if (_episode_end_date.HasValue == true)
                    return _episode_end_date.Value;
                else
                    return null;
            }
            set
            {
                if (value is DateTime)
                    _episode_end_date = (DateTime)value;
                else
                    _episode_end_date = null;
            }
        }
        public bool active{
            get { return _active; }
            set { _active = value; }
        }

        #endregion
        private string CLASS_NAME = "SignatureObject";
        public SignatureObject(){
            _object_id = 0;		
            _object_type_id = 0;	
            _object_type_description = "";	
            _object_subtype_id = 0;	
            _object_subtype_description = "";	
            _sequence_type_id = 0;
            _sequence_description = "";	
            // The start date defaults to today's date at midnight, unlike the end date.
            // has_been_signed and signature_count are not set here and keep false and 0.
            _episode_start_date = DateTime.Today;
            _active = false;
        }
    }

    public class SignatureObjectCollection : BindingList<SignatureObject>
    {
        #region Constants

        private const string CLASS_NAME = "SignatureObjectCollection";

        #endregion Constants

        #region Constructors and Destructors
        public SignatureObjectCollection()
        { }
        #endregion Constructors and Destructors
    }
}
