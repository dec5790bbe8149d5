/*
 * Keeps patient photo items in a List and adds lookups by their string ID on top of the inherited
 * positional members. Every ID-based member scans the list and uses SingleOrDefault, so a match is
 * found by ordinal, case-sensitive string equality. If two items ever share an ID, which the
 * inherited List.Add or the int indexer allow, these lookups throw InvalidOperationException.
 * Add(string, ...) builds a new item only when Contains finds no item with that ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared.PatientPhotos
{
    public class PatientPhotoCollection : List<PatientPhotoItem>
    {
        private string CLASS_NAME = "PatientPhotoCollection";

        public PatientPhotoCollection()
        {

        }

        /// <summary>
        /// The getter returns null for an unknown ID; the setter replaces the matching item in
        /// place at its current index and throws rather than adding when no item has that ID.
        /// </summary>
        public PatientPhotoItem this[string id]
        {
            get
            {
                return this.Where(item => item.ID == id).SingleOrDefault();
            }
            set
            {
                PatientPhotoItem ExistingPatientPhotoCollectionItem = this.Where(item => item.ID == id).SingleOrDefault();
                if(ExistingPatientPhotoCollectionItem != null)
                {
                    int iIndexOfExistingPatientPhotoCollectionItem = this.IndexOf(ExistingPatientPhotoCollectionItem);
                    base[iIndexOfExistingPatientPhotoCollectionItem] = value;
                }
                else
                {
                    throw new Exception(string.Format("Item with the id:{0} was not found in collection", id));
                }
            }
        }

        /// <summary>
        /// An ID with no matching item leaves the list unchanged without raising an error.
        /// </summary>
        public void Remove(string id)
        {
            try
            {
                PatientPhotoItem ExistingPatientPhotoCollectionItem = this.Where(item => item.ID == id).SingleOrDefault();
                if(ExistingPatientPhotoCollectionItem != null)
                {
                    base.Remove(ExistingPatientPhotoCollectionItem);
                }
            }
            catch (Exception){throw;}
        }

        public bool Contains(string id)
        {
            try
            {
                if (this.Where(item => item.ID == id).SingleOrDefault() != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception){throw;}
        }

        /// <summary>
        /// A duplicate ID is skipped silently, so the first item wins: calling Add("7", ...) twice
        /// leaves Count at 1 with the first call's values.
        /// </summary>
        public void Add(string id, string display_id, string name, int grace_period, int visits_remaining, bool photo_required)
        {
            try
            {
                if(!Contains(id))
                {
                    PatientPhotoItem item = new PatientPhotoItem();
                    item.ID = id;
                    item.DisplayID = display_id;
                    item.Name = name;
                    item.GracePeriod = grace_period;
                    item.VisitsRemaining = visits_remaining;
                    item.PhotoRequired = photo_required;
                    base.Add(item);
                }
            }
            catch (Exception){throw;}
        }

        /// <summary>
        /// Sets PhotoRequired on every item to the given flag through the inherited int indexer; an
        /// empty collection is left as it is.
        /// </summary>
        public void CollectionRequiresPhoto(bool photosRequired)
        {
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    this[i].PhotoRequired = (photosRequired == true) ? true : false;
                }
            }
            catch (Exception){throw;}
        }

    }
}
