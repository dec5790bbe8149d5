/*
 * Carries a property tree with user, patient and root identifiers and an untyped parameter list;
 * nothing is initialized, so ProcParameters and PropertyTree stay null until set.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.GenericScreens.DTOs
{
    #region Class
    public class GenericPropertyDTO
    {
        #region Properties
        public GenericPropertyTree PropertyTree { get; set; }
        public int UserID { get; set; }
        public int PatientID { get; set; }
        public int RootTypeID { get; set; }
        public int RootID { get; set; }
        public List<Object> ProcParameters { get; set; }
        #endregion

    }
    #endregion
}
