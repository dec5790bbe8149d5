namespace Solsalio.Integration.SystmOne
{
    using Solsalio.Integration;
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Represents a systm one request message
    /// </summary>
    /// <seealso cref="Solsalio.Integration.SystmOne.SystmOneBaseMessage" />
    public sealed class SystmOneRequestMessage : SystmOneBaseMessage
    {
        /// <summary>
        /// Gets or sets the API key.
        /// </summary>
        /// <value>
        /// The API key.
        /// </value>
        public string APIKey { get; set; }

        /// <summary>
        /// Gets or sets the request uid.
        /// </summary>
        /// <value>
        /// The request uid.
        /// </value>
        public string RequestUID { get; set; }

        /// <summary>
        /// Gets the output scheme.
        /// </summary>
        /// <value>
        /// The output scheme.
        /// </value>
        public XElement OutputScheme
        {
            get
            {
                XElement scheme = new XElement("OutputScheme");
                // The response is asked to use these drug and code schemes. A fresh element is
                // built on every read, so adding it to a document never moves a shared instance.
                scheme.Add(new XElement("Drugs", "Dmd"));
                scheme.Add(new XElement("Codes", "CTV3"));
                return scheme;
            }
        }

        /// <summary>
        /// Gets or sets the function parameters.
        /// </summary>
        /// <value>
        /// The function parameters.
        /// </value>
        public XElement FunctionParameters { get; set; }

        /// <summary>
        /// Gets or sets the device version.
        /// </summary>
        /// <value>
        /// The device version.
        /// </value>
        public string DeviceVersion { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystmOneRequestMessage"/> class.
        /// </summary>
        public SystmOneRequestMessage()
            : base()
        {
        }

        /// <summary>
        /// To XML.
        /// </summary>
        /// <returns></returns>
        public override XDocument ToXML()
        {
            try
            {
                XDocument doc = new XDocument();
                XElement clientIntegrationRequest = new XElement("ClientIntegrationRequest");

                // APIKey, DeviceID and DeviceVersion must be set. A null value throws here.
                clientIntegrationRequest.Add(new XElement("APIKey") { Value = this.APIKey.ToString() });
                clientIntegrationRequest.Add(new XElement("DeviceID") { Value = this.DeviceID.ToString() });
                clientIntegrationRequest.Add(new XElement("DeviceVersion") { Value = this.DeviceVersion.ToString() });

                // A new request identifier is generated on each call. This overwrites any earlier
                // value, so two serialisations of one message carry different identifiers.
                this.RequestUID = Guid.NewGuid().ToString();
                clientIntegrationRequest.Add(new XElement("RequestUID") { Value = this.RequestUID });
                clientIntegrationRequest.Add(new XElement("Function") { Value = this.Function });
                clientIntegrationRequest.Add(new XElement("FunctionVersion") { Value = this.FunctionVersion });

                clientIntegrationRequest.Add(this.OutputScheme);
                // A null FunctionParameters is ignored by Add, which leaves the request without
                // parameters.
                clientIntegrationRequest.Add(this.FunctionParameters);

                doc.Add(clientIntegrationRequest);

                return doc;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
