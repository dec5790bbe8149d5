/*
 * Carries server-side error details as a serializable WCF data contract: a message, two
 * identifiers, a line number, a procedure, a stack trace and a class number.
 */
using System;
using System.Runtime.Serialization;

namespace Tortara.Framework.WCF.ExceptionManagement.Interfaces
{
    /// <summary>
    /// With DataContract, only DataMember-marked members are serialized, and every property here is
    /// marked.
    /// </summary>
    [DataContract]
    public class ServerApplicationFault
    {
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public Guid ErrorID { get; set; }
        [DataMember]
        public Guid handlingInstanceID { get; set; }
        [DataMember]
        public int LineNumber { get; set; }
        [DataMember]
        public string Procedure { get; set; }
        [DataMember]
        public string StackTrace { get; set; }
        [DataMember]
        public int Class { get; set; }
    }
}
