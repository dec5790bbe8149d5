/*
 * Holds one patient photo record as plain get/set properties over private fields, with no
 * validation on any of them. GracePeriod, VisitsRemaining and PhotoRequired are nullable, so an
 * item made with the parameterless constructor reports null for them until they are set. The full
 * constructor always fills all six fields, giving those three non-null values.
 * PatientPhotoCollection creates these items and looks them up by ID.
 */
namespace Tortara.Framework.WebAPI.Shared.PatientPhotos
{
    public class PatientPhotoItem
    {
        private string _id;
        private string _display_id;
        private string _name;
        /// <summary>
        /// Nullable so that a value that was never set can be told apart from 0 or false.
        /// </summary>
        private int? _grace_period;
        private int? _visits_remaining;
        private bool? _photo_required;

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

        public string DisplayID
        {
            get
            {
                return _display_id;
            }
            set
            {
                _display_id = value;
            }
        }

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

        public int? GracePeriod
        {
            get
            {
                return _grace_period;
            }
            set
            {
                _grace_period = value;
            }
        }

        public int? VisitsRemaining
        {
            get
            {
                return _visits_remaining;
            }
            set
            {
                _visits_remaining = value;
            }
        }

        public bool? PhotoRequired
        {
            get
            {
                return _photo_required;
            }
            set
            {
                _photo_required = value;
            }
        }

        public PatientPhotoItem() { }
        /// <summary>
        /// Assigns the backing fields directly instead of going through the properties.
        /// </summary>
        public PatientPhotoItem(string id, string display_id, string name, int grace_period, int visits_remaining, bool photo_required)
        {
            _id = id;
            _display_id = display_id;
            _name = name;
            _grace_period = grace_period;
            _visits_remaining = visits_remaining;
            _photo_required = photo_required;

        }
    }

}
