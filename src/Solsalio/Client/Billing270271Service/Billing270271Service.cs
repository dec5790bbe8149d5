namespace Solsalio.Client.Billing270271Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Billing270271ServiceSoap", Namespace="http://tempuri.org/")]
    public class Billing270271Service : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public string authToken = "";

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.HttpWebRequest request = ((System.Net.HttpWebRequest)(base.GetWebRequest(uri)));
            if ((this.authToken != null)) {
                if ((this.authToken.Length > 0)) {
                    request.Headers["AuthToken"] = this.authToken;
                }
                else {
                    throw new System.ApplicationException("No Auth Token");
                }
            }
            else {
                throw new System.ApplicationException("No Auth Token");
            }
            return request;
        }
    }
}
