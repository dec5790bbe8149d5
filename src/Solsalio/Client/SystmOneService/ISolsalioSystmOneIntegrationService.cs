namespace Solsalio.Client.SystmOneService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SystmOneService.ISolsalioSystmOneIntegrationService")]
    public interface ISolsalioSystmOneIntegrationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientInformation", ReplyAction="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientInformationRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Tortara.Framework.WCF.ExceptionManagement.Interfaces.ServerApplicationFault), Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientInformationServerAppl" +
            "icationFaultFault", Name="ServerApplicationFault", Namespace="http://schemas.datacontract.org/2004/07/Tortara.Framework.WCF.ExceptionManagemen" +
            "t.Interfaces")]
        string GetPatientInformation(string workstationName, System.Net.IPAddress callingIP, int port, int userID, string patientIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientInformation", ReplyAction="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientInformationRespo" +
            "nse")]
        System.Threading.Tasks.Task<string> GetPatientInformationAsync(string workstationName, System.Net.IPAddress callingIP, int port, int userID, string patientIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientRXInformation", ReplyAction="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientRXInfor" +
            "mationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Tortara.Framework.WCF.ExceptionManagement.Interfaces.ServerApplicationFault), Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientRXInformationServerA" +
            "pplicationFaultFault", Name="ServerApplicationFault", Namespace="http://schemas.datacontract.org/2004/07/Tortara.Framework.WCF.ExceptionMana" +
            "gement.Interfaces")]
        string GetPatientRXInformation(string workstationName, System.Net.IPAddress callingIP, int port, int userID, string patientIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientRXInformation", ReplyAction="http://tempuri.org/ISolsalioSystmOneIntegrationService/GetPatientRXInfor" +
            "mationResponse")]
        System.Threading.Tasks.Task<string> GetPatientRXInformationAsync(string workstationName, System.Net.IPAddress callingIP, int port, int userID, string patientIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/RegisterSolsalioWithSystmOne", ReplyAction="http://tempuri.org/ISolsalioSystmOneIntegrationService/RegisterSolsalioW" +
            "ithSystmOneResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Tortara.Framework.WCF.ExceptionManagement.Interfaces.ServerApplicationFault), Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/RegisterSolsalioWithSystmOneServer" +
            "ApplicationFaultFault", Name="ServerApplicationFault", Namespace="http://schemas.datacontract.org/2004/07/Tortara.Framework.WCF.ExceptionM" +
            "anagement.Interfaces")]
        string RegisterSolsalioWithSystmOne(string workstationName, System.Net.IPAddress callingIP, int port, int userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolsalioSystmOneIntegrationService/RegisterSolsalioWithSystmOne", ReplyAction="http://tempuri.org/ISolsalioSystmOneIntegrationService/RegisterSolsalioW" +
            "ithSystmOneResponse")]
        System.Threading.Tasks.Task<string> RegisterSolsalioWithSystmOneAsync(string workstationName, System.Net.IPAddress callingIP, int port, int userID);
    }
}
