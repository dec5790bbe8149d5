using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// A list of prescribers. Lookups scan linearly.
    /// </summary>
    public class ClinicDrInfoCollection : List<ClinicDrInfo>
    {
        private const String CLASS_NAME = "ClinicDrInfoCollection";
        public ClinicDrInfoCollection()
        {
        }

        /// <summary>
        /// Method will return the clinic dr by going through the collection item for a doctor id
        /// </summary>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public ClinicDrInfo getClinicDrInfoById(Int32 doctorID)
        {
            try
            {
                // Returns the first match, so if ids are duplicated, later entries with the same
                // iDrId are never returned. Returns null when there is no match or the list is
                // empty.
                foreach (ClinicDrInfo i in this)
                {
                    if (i.iDrId == doctorID)
                    {                        
                        return i;                            
                    }
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
