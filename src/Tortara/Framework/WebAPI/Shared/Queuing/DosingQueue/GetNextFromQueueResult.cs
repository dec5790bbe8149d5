/*
 * Pairs a patient ID with an integer error code as a plain result holder.
 */
namespace Tortara.Framework.WebAPI.Shared.Queuing.DosingQueue
{
    public class GetNextFromQueueResult
    {
        public int PatientID { get; set; }
        public int ErrorCode { get; set; }
    }
}
