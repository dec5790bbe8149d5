/*
 * Sends SMS messages through Twilio from one configured number. The constructor initializes
 * TwilioClient, and SendSMSMessage creates one message per call.
 */
using System;

using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;
using Twilio.Rest.Api.V2010.Account.Sip.Domain;

using Tortara.Framework.Cryptography;

namespace Tortara.Framework.WebAPI.Shared.Classes
{
    public class TwilioSMSSender
    {
        public string AccountSID { get; set; }
        public string AuthToken { get; set; }
        public string TwilioNumber { get; set; }


        public TwilioSMSSender(string authToken, string accountSID, string twilioNumber)
        {
            this.TwilioNumber = twilioNumber;
            this.AccountSID = accountSID;
            this.AuthToken = authToken;

            // Init is a static call, so the credentials of the most recently built sender apply to
            // every Twilio request in the process.
            Twilio.TwilioClient.Init(this.AccountSID, this.AuthToken);

        }

        public void SendSMSMessage(string msg, string toNumber)
        {
            try
            {
                // The message is sent from TwilioNumber. The returned resource is not used, so any
                // failure surfaces only as an exception.
                var message = MessageResource.Create(
                    to: new Twilio.Types.PhoneNumber(toNumber),
                    from: new Twilio.Types.PhoneNumber(this.TwilioNumber),
                    body: msg);
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
