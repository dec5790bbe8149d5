using System;
using System.Runtime.Serialization;

/// <summary>
/// Summary description for TortaraAppException.
/// </summary>
namespace Tortara.Framework.ExceptionManagement
{
    [Serializable]
    public class TortaraAppException : TortaraException
    {
        private string sType = "";

        /// <summary>
        /// Deserialization reads "sType" back, so GetObjectData must keep writing that same key.
        /// </summary>
        protected TortaraAppException(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
            sType = info.GetString("sType");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("sType", sType);
        }


        /// <summary>
        /// Only this constructor sets sType; an instance built any other way keeps the empty
        /// string.
        /// </summary>
        public TortaraAppException(string sMessage) : base(sMessage)
        {
            sType = "TortaraAppException";
        }


        /// <summary>
        /// Overrides the base Type so callers see "TortaraAppException" instead of the base _type
        /// value.
        /// </summary>
        public override string Type
        {
            get
            {
                return sType;
            }
        }


    }

}
