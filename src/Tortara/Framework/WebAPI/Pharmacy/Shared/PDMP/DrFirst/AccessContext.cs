/*
 * Groups the caller details sent as a PDMP request's accessContext, all plain strings; nonce and
 * timeStamp are neither generated nor checked here.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class AccessContext
    {
        public string nonce { get; set; }
        public string callerId { get; set; }
        public string timeStamp { get; set; }
        public string oauth2Token { get; set; }
        public string orgName { get; set; }
        public string callerAppName { get; set; }
        public string callerAppVersion { get; set; }
    }
}
