using System;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Stores the new date of a control event. 
    /// </summary>
    public class GenericControlEventArgs
    {
        #region Constructors & Destructors

        /// <summary>
        /// Constructor - Version 1
        /// </summary>
        public GenericControlEventArgs(DateTime Date)
        {
            newDate = Date;
        }
        #endregion Constructors & Destructors

        #region Properties

        public DateTime newDate { get; set; }
        #endregion Properties
    }
}
