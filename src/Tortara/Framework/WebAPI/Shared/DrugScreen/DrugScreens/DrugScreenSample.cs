using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.DrugScreen.DrugScreens
{
    /// <summary>
    /// One drug screen sample with its test type, test date and label text.
    /// </summary>
    public class DrugScreenSample
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DrugScreenSample()
        {
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// PatientId
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Test Type
        /// </summary>
        public int TestTypeId { get; set; }

        /// <summary>
        /// Test Date
        /// </summary>
        public DateTime TestDate { get; set; }

        /// <summary>
        /// LabelInstructions
        /// </summary>
        public string LabelInstructions { get; set; }

        /// <summary>
        /// UserId
        /// </summary>
        public int UserId { get; set; }
        #endregion Properties


        #region Private Fields
        private DataSet solsalioPreferences;
        #endregion Private Fields

    }       
}
