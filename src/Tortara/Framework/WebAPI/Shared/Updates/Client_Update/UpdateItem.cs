/*
 * Describes one file in a client update: its version, file name and parent directory.
 */
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;

namespace Tortara.Framework.WebAPI.Shared.Updates.Client_Update
{
    public class UpdateItem
    {
        private Version _version;
        private string _fileName;
        private string _parentDir;

        #region "Properties"
        public string ParentDirectory
        {
            get { return _parentDir; }
            set { _parentDir = value; }
        }
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        public Version Version
        {
            get { return _version; }
            set { _version = value; }
        }
        #endregion
        #region "Constructors"
        public UpdateItem()
        {
        }
        public UpdateItem(string version, string fName, string Parent)
        {
            // A null version throws NullReferenceException here, before the Version constructor
            // runs.
            var fullVersion = version.Split('.');
            this.Version = new Version(version);
            this.FileName = fName;
            this.ParentDirectory = Parent;
        }
        #endregion
    }
}
