/*
 * Abstract base holding what every queue entry shares: identity, site, patient, workstation,
 * status and the times an entry entered the queue, reached the window and completed, plus
 * modification data. DosingQueueEntry derives from it and fills most of these fields from a data
 * row.
 */
using System;

using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.Queuing
{
    public abstract class QueueEntry
    {
        public int ID { get; set; }
        public int SiteID { get; set; }
        public int PatientID { get; set; }
        public String PatientName { get; set; }
        public DateTime QueueDate { get; set; }
        public string WorkstationID { get; set; }
        public DateTime StartInQueueTIme { get; set; }
        public DateTime StartAtWindowTime { get; set; }
        public DateTime CompletedTime { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public int ChangeCounter { get; set; }
        public string DisplayID { get; set; }

        public int QueueStatusID { get; set; }
        public string QueueStatusDescription { get; set; }
    }
}
