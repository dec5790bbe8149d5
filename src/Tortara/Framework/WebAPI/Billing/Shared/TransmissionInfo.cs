/*
 * Pairs a receiver format with a running LX counter.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class TransmissionInfo
    {
        //Properties

        //ReceiverFormat, MAINTAIN
        public ReceiverFormat ReceiverFormat { get; set; }

        //CurrentLXNumber
        public int CurrentLXNumber { get; set; }

        //Methods

        //GetNextLXNumberString
        public string GetNextLXNumberString()
        {
            // Post-increment returns the current value and then advances it: from 1 this gives "1"
            // and leaves 2, and an unset counter starts at "0".
            return CurrentLXNumber++.ToString();
        }

    }
}
