/*
 * Holds one prescriber's contact and identity details as private fields behind plain get/set
 * properties. Nothing is validated, so every value is stored and returned exactly as assigned, and
 * strings may be null. Descriptive pairs such as sState and sStateDesc are independent fields, so
 * setting one never updates the other. ClinicDrInfoCollection finds an entry by comparing its
 * iDrId.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public class ClinicDrInfo
    {
        private String CLASS_NAME = "ClinicDrInfo";

        private Int32 _iDrId;
        private String _sDrName;
        private String _sStreetAddress1;
        private String _sCity;
        private String _sState;
        private String _sZip;
        private String _sPhone;
        private String _sFax;
        private String _sAdditionalInfo;
        private String _sPerscriberNo;
        private Int32 _iCountyCodeId;
        private Int32 _iChangeCounter;
        private String _sCountyCodeDesc;
        private String _sStateDesc;
        private Boolean _bIsClinicDoctor;
        private Boolean _bDefault;
        private Int32 _iModifiedBy;
        private string _sPrescriberNo;
        /// <summary>
        /// Parsed once when the class is first used and shared by every instance. No instance
        /// property reads or sets it, so it is not tied to iDrId or bIsClinicDoctor.
        /// </summary>
        public static readonly Guid ClinicDoctorID = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");        
        /// <summary>
        /// This is the key that ClinicDrInfoCollection.getClinicDrInfoById matches on; if two
        /// entries share a value, that lookup returns whichever comes first in list order.
        /// </summary>
        public Int32 iDrId
        {
            get
            {
                return _iDrId;
            }
            set
            {
                _iDrId = value;
            }
        }

        public String sDrName
        {
            get
            {
                return _sDrName;
            }
            set
            {
                _sDrName = value;
            }
        }

        public String sStreetAddress1
        {
            get
            {
                return _sStreetAddress1;
            }
            set
            {
                _sStreetAddress1 = value;
            }
        }

        public String sCity
        {
            get
            {
                return _sCity;
            }
            set
            {
                _sCity = value;
            }
        }

        public String sState
        {
            get
            {
                return _sState;
            }
            set
            {
                _sState = value;
            }
        }

        public String sZip
        {
            get
            {
                return _sZip;
            }
            set
            {
                _sZip = value;
            }
        }

        public String sPhone
        {
            get
            {
                return _sPhone;
            }
            set
            {
                _sPhone = value;
            }
        }

        public String sFax
        {
            get
            {
                return _sFax;
            }
            set
            {
                _sFax = value;
            }
        }

        public String sAdditionalInfo
        {
            get
            {
                return _sAdditionalInfo;
            }
            set
            {
                _sAdditionalInfo = value;
            }
        }

        /// <summary>
        /// Reads and writes _sPrescriberNo, not _sPerscriberNo, so any change to this property must
        /// keep its getter and setter on the same field.
        /// </summary>
        public String sPrescriberNo
        {
            get
            {

                return _sPrescriberNo;
            }
            set
            {
                _sPrescriberNo = value;
            }
        }

        /// <summary>
        /// Holds only the numeric code; sCountyCodeDesc must be set separately if a matching
        /// description is needed.
        /// </summary>
        public Int32 iCountyCodeId
        {
            get
            {
                return _iCountyCodeId;
            }
            set
            {
                _iCountyCodeId = value;
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class increments or checks it, so any change counting
        /// is left to the code that sets it.
        /// </summary>
        public Int32 iChangeCounter
        {
            get
            {
                return _iChangeCounter;
            }
            set
            {
                _iChangeCounter = value;
            }
        }

        public String sCountyCodeDesc
        {
            get
            {
                return _sCountyCodeDesc;
            }
            set
            {
                _sCountyCodeDesc = value;
            }
        }

        public String sStateDesc
        {
            get
            {
                return _sStateDesc;
            }
            set
            {
                _sStateDesc = value;
            }
        }

        /// <summary>
        /// A plain flag; its value is not derived from ClinicDoctorID or from any other field here.
        /// </summary>
        public Boolean bIsClinicDoctor
        {
            get
            {
                return _bIsClinicDoctor;
            }
            set
            {
                _bIsClinicDoctor = value;
            }
        }

        public Boolean bDefault
        {
            get
            {
                return _bDefault;
            }
            set
            {
                _bDefault = value;
            }
        }

        public Int32 iModifiedBy
        {
            get
            {
                return _iModifiedBy;
            }
            set
            {
                _iModifiedBy = value;
            }
        }

        public Guid SaasGuid { get; set; }
        /// <summary>
        /// Leaves every instance property at its type default: strings null, integers 0 and flags
        /// false.
        /// </summary>
        public ClinicDrInfo()
        {
        }
    }
}
