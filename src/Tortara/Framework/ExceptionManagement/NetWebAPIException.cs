/*
 * Carries error details returned by a web API, such as SQL error fields and a server-side stack
 * trace, and round-trips them through .NET serialization. The serialization constructor reads the
 * keys that GetObjectData writes. When a field is added or renamed, both methods must change
 * together.
 */
using System;
using System.Runtime.Serialization;





namespace Tortara.Framework.ExceptionManagement
{
    /// <summary>
    /// Holds error details sent back by a web API. TortaraException copies its SQL fields and
    /// server stack trace when this is the direct inner exception.
    /// </summary>
    public class NetWebAPIException : System.Exception
    {

        public string ExceptionMessage { get; set; }
        /// <summary>
        /// Serialized under the key ServerStackTrace, not under this property's own spelling.
        /// </summary>
        public string SeverStackTrace { get; set; }

        public virtual string Type { get; set; }

        public string StoredProcedure { get; set; }

        public int SqlErrorNumber { get; set; }

        public int SqlErrorSeverity { get; set; }

        public int SqlErrorState { get; set; }

        public int SqlErrorLineNumber { get; set; }



        public NetWebAPIException() : base() { }

        public NetWebAPIException(String message) : base(message) { }

        public NetWebAPIException(SerializationInfo info, StreamingContext context)
        {

            // If info is null, every property keeps its default value.
            if (info != null)
            {
                string sExceptionMessage = "";
                string sType = "";



                // Only ExceptionMessage and Type are read defensively. GetString throws when a key
                // is absent, and the catch keeps the empty-string default instead.
                try
                {
                    sExceptionMessage = info.GetString("ExceptionMessage");
                }
                catch (System.Exception)
                {
                    //nop = moving on
                }

                try
                {
                    sType = info.GetString("Type");
                }
                catch (System.Exception)
                {
                    //nop = moving on
                }

                this.ExceptionMessage = sExceptionMessage;
                this.Type = sType;
                // These keys are read without a guard, so a stream that lacks any one of them
                // makes construction throw.
                this.StoredProcedure = info.GetString("StoredProcedure");
                this.SqlErrorNumber = info.GetInt32("SqlErrorNumber");
                this.SqlErrorSeverity = info.GetInt32("SqlErrorSeverity");
                this.SqlErrorState = info.GetInt32("SqlErrorState");
                this.SqlErrorLineNumber = info.GetInt32("SqlErrorLineNumber");
                this.SeverStackTrace = info.GetString("ServerStackTrace");

            }
        }


    

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first. The custom keys below must match the names the
            // constructor reads, including ServerStackTrace.
            base.GetObjectData(info, context);

            if (info != null)
            {
                info.AddValue("ExceptionMessage", ExceptionMessage);
                info.AddValue("Type", Type);
                info.AddValue("StoredProcedure", StoredProcedure);
                info.AddValue("SqlErrorNumber", SqlErrorNumber);
                info.AddValue("SqlErrorSeverity", SqlErrorSeverity);
                info.AddValue("SqlErrorState", SqlErrorState);
                info.AddValue("SqlErrorLineNumber", SqlErrorLineNumber);
                info.AddValue("ServerStackTrace", SeverStackTrace);

            }
            else
            {
                throw (new System.Exception("No Serialization info"));
            }
        }
    }

}
