/*
 * Defines the header fields common to SystmOne messages and leaves each subclass to build its own
 * XML document through ToXML.
 */
using Solsalio.Integration.SystmOne.Enumerators;
using System.Xml.Linq;

namespace Solsalio.Integration.SystmOne
{
    public abstract class SystmOneBaseMessage
    {
        public string DeviceID { get; set; }
        public string Function { get; set; }
        public string FunctionVersion { get; set; }
        public SystmOneRecordState RecordState { get; set; }

        public abstract XDocument ToXML();
    }
}
