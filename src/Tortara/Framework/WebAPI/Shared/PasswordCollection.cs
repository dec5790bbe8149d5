/*
 * Holds a list of Password records tagged with one UserID; it adds no behaviour, and UserID is not
 * compared with the items' own UserID.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
#endregion

namespace Tortara.Framework.WebAPI.Shared
{
    public class PasswordCollection : List<Password>
    {
        #region DATA ELEMENTS

        private const String CLASS_NAME = "Password";
        private int _userId;

        public int UserID
        {
            get { return _userId; }
            set { _userId = value; }
        }

        #endregion

        #region CONSTRUCTORS

        public PasswordCollection()
        {
        }

        #endregion
    }
}
