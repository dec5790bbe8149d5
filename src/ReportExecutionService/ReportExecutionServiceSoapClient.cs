/*
 * Client side of a SOAP report execution service: a service contract, a client wrapper over it,
 * and the header, data and message types its XmlSerializer formatter reads and writes. Each
 * wrapper method builds a request message from its arguments, runs the channel call through Call
 * so no synchronization context is current, then copies the reply's body members into out
 * parameters and returns the reply's server info header. An ExecutionHeaderReader, attached as an
 * endpoint behavior in the constructor, parses the execution header straight from each raw reply.
 * LoadReport falls back to that copy when the reply object leaves its header empty, and the header
 * it returns is what the credential, parameter and render calls take as their first argument.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace ReportExecutionService
{
    /// <summary>
    /// The report server's execution web service (ReportExecution2005.asmx) as ReportRenderer calls
    /// it: load a report, set its data source credentials and parameters, render it and its image
    /// streams. Each call carries the execution header the load returned.
    /// </summary>
    [ServiceContract(Namespace = ReportServiceNamespace.Value, ConfigurationName = "ReportExecutionService.ReportExecutionServiceSoap")]
    [XmlSerializerFormat(SupportFaults = true)]
    public interface ReportExecutionServiceSoap
    {
        /// <summary>
        /// Every operation has the same shape. Action is the namespace plus the operation name,
        /// which is the SOAPAction the server dispatches on, and ReplyAction "*" accepts a reply
        /// whatever action it carries.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = ReportServiceNamespace.Value + "/ListRenderingExtensions", ReplyAction = "*")]
        ListRenderingExtensionsResponse ListRenderingExtensions(ListRenderingExtensionsRequest request);

        /// <summary>
        /// LoadReport is the only operation whose reply declares an ExecutionHeader; the later
        /// requests send that header back.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = ReportServiceNamespace.Value + "/LoadReport", ReplyAction = "*")]
        LoadReportResponse LoadReport(LoadReportRequest request);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = ReportServiceNamespace.Value + "/SetExecutionCredentials", ReplyAction = "*")]
        SetExecutionCredentialsResponse SetExecutionCredentials(SetExecutionCredentialsRequest request);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = ReportServiceNamespace.Value + "/SetExecutionParameters", ReplyAction = "*")]
        SetExecutionParametersResponse SetExecutionParameters(SetExecutionParametersRequest request);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = ReportServiceNamespace.Value + "/Render", ReplyAction = "*")]
        RenderResponse Render(RenderRequest request);

        /// <summary>
        /// Fetches one extra stream named in a Render reply's StreamIds, within the same execution.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = ReportServiceNamespace.Value + "/RenderStream", ReplyAction = "*")]
        RenderStreamResponse RenderStream(RenderStreamRequest request);
    }

    /// <summary>
    /// The XML namespace shared by the contract, every action, header, message wrapper and data
    /// type in this file. Elements are matched by it on both sides, so any difference from the
    /// server's namespace leaves elements unmatched.
    /// </summary>
    public static class ReportServiceNamespace
    {
        public const string Value = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";
    }

    public class ReportExecutionServiceSoapClient : ClientBase<ReportExecutionServiceSoap>
    {
        /// <summary>
        /// There is one inspector per client, so Last follows only this client's replies, and every
        /// call made through this client shares it.
        /// </summary>
        private readonly ExecutionHeaderReader executionHeaderReader = new ExecutionHeaderReader();

        public ReportExecutionServiceSoapClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
            // Added here because endpoint behaviors must be in place before the first call opens
            // the channel factory, which is when they are applied.
            Endpoint.Behaviors.Add(executionHeaderReader);
        }

        public ServerInfoHeader ListRenderingExtensions(TrustedUserHeader TrustedUserHeader, out Extension[] Extensions)
        {
            // Needs no execution header, so it can be called before any report is loaded.
            ListRenderingExtensionsResponse response = Call(() => Channel.ListRenderingExtensions(new ListRenderingExtensionsRequest { TrustedUserHeader = TrustedUserHeader }));
            Extensions = response.Extensions;
            return response.ServerInfoHeader;
        }

        public ExecutionHeader LoadReport(TrustedUserHeader TrustedUserHeader, string Report, string HistoryID, out ServerInfoHeader ServerInfoHeader, out ExecutionInfo executionInfo)
        {
            LoadReportResponse response = Call(() => Channel.LoadReport(new LoadReportRequest { TrustedUserHeader = TrustedUserHeader, Report = Report, HistoryID = HistoryID }));
            ServerInfoHeader = response.ServerInfoHeader;
            executionInfo = response.executionInfo;
            // The reply's own header is preferred. When the formatter left it null, the copy the
            // inspector parsed is used; if the reply had no ExecutionHeader at all, Last still
            // holds whatever an earlier reply on this client set, or null if none did.
            return response.ExecutionHeader ?? executionHeaderReader.Last;
        }

        /// <summary>
        /// Makes a call with no synchronization context: Mono's HTTP channel at times posts the end of a call to
        /// the caller's context, which a window's thread, waiting on the call, never runs (the call then waits
        /// out its timeout).
        /// </summary>
        private static T Call<T>(System.Func<T> call)
        {
            // Saved first so the finally block can put back exactly what the caller had, including
            // null.
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                // Runs whether the call returns or throws, so a timeout or SOAP fault does not
                // leave the caller's thread without its context.
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>
        /// Reads the execution header of each reply as it comes: Mono's XmlSerializer message
        /// formatter fills no header members of a reply.
        /// </summary>
        private sealed class ExecutionHeaderReader : System.ServiceModel.Dispatcher.IClientMessageInspector, System.ServiceModel.Description.IEndpointBehavior
        {
            /// <summary>
            /// Replaced only when a reply carries an ExecutionHeader; replies without one leave the
            /// previous value in place.
            /// </summary>
            public ExecutionHeader Last { get; private set; }

            /// <summary>
            /// Runs for each reply on this endpoint before the formatter builds the response
            /// object, so Last is already set when the wrapper method reads the response.
            /// </summary>
            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                // FindHeader matches on both the local name and the namespace, and returns -1 when
                // no such header is present.
                int index = reply.Headers.FindHeader("ExecutionHeader", ReportServiceNamespace.Value);
                // The reader is positioned on the header element itself. XmlSerializer reads it as
                // ExecutionHeader because that type's XmlRoot carries the same namespace.
                if (index >= 0)
                    using (System.Xml.XmlDictionaryReader reader = reply.Headers.GetReaderAtHeader(index))
                        Last = (ExecutionHeader)new XmlSerializer(typeof(ExecutionHeader)).Deserialize(reader);
            }

            /// <summary>
            /// Requests pass through unchanged. The null return is the correlation state handed to
            /// AfterReceiveReply, which does not use it.
            /// </summary>
            public object BeforeSendRequest(ref Message request, IClientChannel channel) => null;

            /// <summary>
            /// This is where the inspector is hooked into the client runtime. The other
            /// IEndpointBehavior members have nothing to do for this client.
            /// </summary>
            public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime) => clientRuntime.MessageInspectors.Add(this);

            public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

            /// <summary>
            /// Applies to service endpoints, so it stays empty here.
            /// </summary>
            public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher) { }

            public void Validate(System.ServiceModel.Description.ServiceEndpoint endpoint) { }
        }

        /// <summary>
        /// ExecutionHeader should be the value LoadReport returned on this client. It goes out as a
        /// SOAP header, while the credentials array forms the message body.
        /// </summary>
        public ServerInfoHeader SetExecutionCredentials(ExecutionHeader ExecutionHeader, TrustedUserHeader TrustedUserHeader, DataSourceCredentials[] Credentials, out ExecutionInfo executionInfo)
        {
            SetExecutionCredentialsResponse response = Call(() => Channel.SetExecutionCredentials(new SetExecutionCredentialsRequest { ExecutionHeader = ExecutionHeader, TrustedUserHeader = TrustedUserHeader, Credentials = Credentials }));
            executionInfo = response.executionInfo;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// ParameterLanguage is written after Parameters in the body, following the Order values on
        /// the request message.
        /// </summary>
        public ServerInfoHeader SetExecutionParameters(ExecutionHeader ExecutionHeader, TrustedUserHeader TrustedUserHeader, ParameterValue[] Parameters, string ParameterLanguage, out ExecutionInfo executionInfo)
        {
            SetExecutionParametersResponse response = Call(() => Channel.SetExecutionParameters(new SetExecutionParametersRequest { ExecutionHeader = ExecutionHeader, TrustedUserHeader = TrustedUserHeader, Parameters = Parameters, ParameterLanguage = ParameterLanguage }));
            executionInfo = response.executionInfo;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// Result holds the rendered bytes already decoded from base64 by the serializer. Each
        /// entry of StreamIds can be passed to RenderStream as its StreamID.
        /// </summary>
        public ServerInfoHeader Render(ExecutionHeader ExecutionHeader, TrustedUserHeader TrustedUserHeader, string Format, string DeviceInfo, out byte[] Result, out string Extension, out string MimeType, out string Encoding, out Warning[] Warnings, out string[] StreamIds)
        {
            RenderResponse response = Call(() => Channel.Render(new RenderRequest { ExecutionHeader = ExecutionHeader, TrustedUserHeader = TrustedUserHeader, Format = Format, DeviceInfo = DeviceInfo }));
            Result = response.Result;
            Extension = response.Extension;
            MimeType = response.MimeType;
            Encoding = response.Encoding;
            Warnings = response.Warnings;
            StreamIds = response.StreamIds;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// Returns one named stream's bytes, decoded from base64, together with the encoding and
        /// MIME type the reply gives for it.
        /// </summary>
        public ServerInfoHeader RenderStream(ExecutionHeader ExecutionHeader, TrustedUserHeader TrustedUserHeader, string Format, string StreamID, string DeviceInfo, out byte[] Result, out string Encoding, out string MimeType)
        {
            RenderStreamResponse response = Call(() => Channel.RenderStream(new RenderStreamRequest { ExecutionHeader = ExecutionHeader, TrustedUserHeader = TrustedUserHeader, Format = Format, StreamID = StreamID, DeviceInfo = DeviceInfo }));
            Result = response.Result;
            Encoding = response.Encoding;
            MimeType = response.MimeType;
            return response.ServerInfoHeader;
        }
    }

    // ---- SOAP headers -------------------------------------------------------------------------

    /// <summary>Names the loaded execution; every call after LoadReport sends it back.</summary>
    [XmlType(Namespace = ReportServiceNamespace.Value)]
    [XmlRoot(Namespace = ReportServiceNamespace.Value, IsNullable = false)]
    public class ExecutionHeader
    {
        /// <summary>
        /// ExecutionID is the only mapped member; XmlSerializer skips any other child element of
        /// this header.
        /// </summary>
        public string ExecutionID { get; set; }
    }

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    [XmlRoot(Namespace = ReportServiceNamespace.Value, IsNullable = false)]
    public class TrustedUserHeader
    {
        public string UserName { get; set; }
    }

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    [XmlRoot(Namespace = ReportServiceNamespace.Value, IsNullable = false)]
    public class ServerInfoHeader
    {
        /// <summary>
        /// Read from every reply and returned by each wrapper method; only the version number is
        /// mapped.
        /// </summary>
        public string ReportServerVersionNumber { get; set; }
    }

    // ---- data ---------------------------------------------------------------------------------

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    public enum ExtensionTypeEnum
    {
        /// <summary>
        /// XmlSerializer writes and reads enum members by name and throws on a name it has no
        /// member for. Render is the only name declared here.
        /// </summary>
        Render
    }

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    public enum ParameterTypeEnum
    {
        /// <summary>
        /// Values travel as the member names, so the names, not their order or numeric values, have
        /// to match what the server sends.
        /// </summary>
        Boolean,
        DateTime,
        Integer,
        Float,
        String
    }

    /// <summary>One parameter the loaded report declares.</summary>
    [XmlType(Namespace = ReportServiceNamespace.Value)]
    public class ReportParameter
    {
        public string Name { get; set; }
        /// <summary>
        /// The only type hint the reply gives for a parameter; the value sent back for it in
        /// ParameterValue is still a string.
        /// </summary>
        public ParameterTypeEnum Type { get; set; }
    }

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    public class ParameterValue
    {
        public string Name { get; set; }
        /// <summary>
        /// A string on the wire whatever the parameter's declared Type, so numbers, dates and
        /// booleans are formatted by the caller before sending.
        /// </summary>
        public string Value { get; set; }
    }

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    public class DataSourceCredentials
    {
        public string DataSourceName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    public class ExecutionInfo
    {
        /// <summary>
        /// Only Parameters is mapped; XmlSerializer ignores the other elements of an execution info
        /// reply.
        /// </summary>
        public ReportParameter[] Parameters { get; set; }
    }

    [XmlType(Namespace = ReportServiceNamespace.Value)]
    public class Warning
    {
        /// <summary>
        /// Only the text of each warning is kept from the reply.
        /// </summary>
        public string Message { get; set; }
    }

    // ---- messages -----------------------------------------------------------------------------

    [MessageContract(WrapperName = "ListRenderingExtensions", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class ListRenderingExtensionsRequest
    {
        /// <summary>
        /// Members marked MessageHeader with the service namespace go out as SOAP header elements.
        /// Body members are wrapped in an element named by WrapperName.
        /// </summary>
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public TrustedUserHeader TrustedUserHeader;
    }

    [MessageContract(WrapperName = "ListRenderingExtensionsResponse", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class ListRenderingExtensionsResponse
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ServerInfoHeader ServerInfoHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public Extension[] Extensions;
    }

    [MessageContract(WrapperName = "LoadReport", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class LoadReportRequest
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order sets the sequence of body elements inside the wrapper, so Report is written before
        /// HistoryID.
        /// </summary>
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public string Report;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 1)] public string HistoryID;
    }

    [MessageContract(WrapperName = "LoadReportResponse", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class LoadReportResponse
    {
        /// <summary>
        /// Can come back null (see ExecutionHeaderReader);
        /// ReportExecutionServiceSoapClient.LoadReport covers that case with the inspector's copy.
        /// </summary>
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ExecutionHeader ExecutionHeader;
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ServerInfoHeader ServerInfoHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public ExecutionInfo executionInfo;
    }

    [MessageContract(WrapperName = "SetExecutionCredentials", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class SetExecutionCredentialsRequest
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ExecutionHeader ExecutionHeader;
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public TrustedUserHeader TrustedUserHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public DataSourceCredentials[] Credentials;
    }

    [MessageContract(WrapperName = "SetExecutionCredentialsResponse", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class SetExecutionCredentialsResponse
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ServerInfoHeader ServerInfoHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public ExecutionInfo executionInfo;
    }

    [MessageContract(WrapperName = "SetExecutionParameters", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class SetExecutionParametersRequest
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ExecutionHeader ExecutionHeader;
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public TrustedUserHeader TrustedUserHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public ParameterValue[] Parameters;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 1)] public string ParameterLanguage;
    }

    [MessageContract(WrapperName = "SetExecutionParametersResponse", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class SetExecutionParametersResponse
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ServerInfoHeader ServerInfoHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public ExecutionInfo executionInfo;
    }

    [MessageContract(WrapperName = "Render", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class RenderRequest
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ExecutionHeader ExecutionHeader;
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public TrustedUserHeader TrustedUserHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public string Format;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 1)] public string DeviceInfo;
    }

    [MessageContract(WrapperName = "RenderResponse", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class RenderResponse
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// The base64Binary data type makes XmlSerializer read the element text as base64 and
        /// return the decoded bytes.
        /// </summary>
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] [XmlElement(DataType = "base64Binary")] public byte[] Result;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 1)] public string Extension;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 2)] public string MimeType;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 3)] public string Encoding;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 4)] public Warning[] Warnings;
        /// <summary>
        /// Each id here can be sent back as RenderStreamRequest.StreamID.
        /// </summary>
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 5)] public string[] StreamIds;
    }

    [MessageContract(WrapperName = "RenderStream", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class RenderStreamRequest
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ExecutionHeader ExecutionHeader;
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public TrustedUserHeader TrustedUserHeader;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] public string Format;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 1)] public string StreamID;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 2)] public string DeviceInfo;
    }

    [MessageContract(WrapperName = "RenderStreamResponse", WrapperNamespace = ReportServiceNamespace.Value, IsWrapped = true)]
    public class RenderStreamResponse
    {
        [MessageHeader(Namespace = ReportServiceNamespace.Value)] public ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Decoded from base64 in the same way as RenderResponse.Result.
        /// </summary>
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 0)] [XmlElement(DataType = "base64Binary")] public byte[] Result;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 1)] public string Encoding;
        [MessageBodyMember(Namespace = ReportServiceNamespace.Value, Order = 2)] public string MimeType;
    }
}
