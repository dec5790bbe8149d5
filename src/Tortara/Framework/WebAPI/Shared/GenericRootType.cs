/*
 * Holds the settings of one root type: two ids, a name and a description, four *Proc strings, a
 * flag and a size. The default constructor gives empty strings and zeros, while the full
 * constructor stores its arguments unchecked, nulls included.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared
{
    public class GenericRootType
    {
        private int rootTypeId;
        private int rootPropertyId;
        private String name;
        private String description;
        /// <summary>
        /// The four *Proc values are stored only as text; this class never uses them.
        /// </summary>
        private String retrieveProc;
        private String saveProc;
        private String deleteProc;
        private String displayProc;
        private bool isPatientAware;
        /// <summary>
        /// Any int is accepted; no range is enforced.
        /// </summary>
        private int detailsSize;

        public int RootTypeId
        {
            get
            {
                return rootTypeId;
            }

            set
            {
                rootTypeId = value;
            }
        }

        public int RootPropertyId
        {
            get
            {
                return rootPropertyId;
            }

            set
            {
                rootPropertyId = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public string RetrieveProc
        {
            get
            {
                return retrieveProc;
            }

            set
            {
                retrieveProc = value;
            }
        }

        public string SaveProc
        {
            get
            {
                return saveProc;
            }

            set
            {
                saveProc = value;
            }
        }

        public string DeleteProc
        {
            get
            {
                return deleteProc;
            }

            set
            {
                deleteProc = value;
            }
        }
        public string DisplayProc
        {
            get
            {
                return displayProc;
            }

            set
            {
                displayProc = value;
            }
        }

        public bool IsPatientAware
        {
            get { return isPatientAware; }
            set { isPatientAware = value; }
        }

        public Int32 DetailsSize
        {
            get { return detailsSize; }
            set { detailsSize = value; }
        }

        /// <summary>
        /// Starts every string at "" and every number at 0, so a default instance has no null
        /// strings and IsPatientAware is false.
        /// </summary>
        public GenericRootType()
        {
            RootTypeId = 0;
            RootPropertyId = 0;
            Name = "";
            Description = "";
            RetrieveProc = "";
            SaveProc = "";
            DeleteProc = "";
            DisplayProc = "";
            IsPatientAware = false;
            DetailsSize = 0;
        }

        /// <summary>
        /// The parameters share the property names, so this. is needed on the left; without it each
        /// parameter would be assigned to itself and the object would keep its field defaults of 0,
        /// null and false.
        /// </summary>
        public GenericRootType(int RootTypeId, int RootPropertyId, string Name, string Description, string RetrieveProc, string SaveProc, string DeleteProc, string DisplayProc, bool IsPatientAware, int DetailsSize)
        {
            this.RootTypeId = RootTypeId;
            this.RootPropertyId = RootPropertyId;
            this.Name = Name;
            this.Description = Description;
            this.RetrieveProc = RetrieveProc;
            this.SaveProc = SaveProc;
            this.DeleteProc = DeleteProc;
            this.DisplayProc = DisplayProc;
            this.IsPatientAware = IsPatientAware;
            this.DetailsSize = DetailsSize;
        }
    }
}
