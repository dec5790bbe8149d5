/*
 * Sets the common shape of SystmOne messages: device, function name and version, record state, and
 * a ToXML that each message implements.
 */
using Solsalio.Integration.SystmOne.Enumerators;
using System.Xml.Linq;

namespace Solsalio.Integration.SystmOne {
    public abstract class SystmOneBaseMessage {
        public string DeviceID { get; set; }
        public string Function { get; set; }
        public string FunctionVersion { get; set; }
        public abstract XDocument ToXML();
        public SystmOneRecordState RecordState { get; set; }
    }
}
