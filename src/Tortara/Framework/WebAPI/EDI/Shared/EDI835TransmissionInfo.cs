/*
 * Groups transaction info objects under one transmission's sender, receiver, control number, dates
 * and status; IEDI.Process835Data returns this type.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.EDI.Shared
{
    public class EDI835TransmissionInfo
    {
        /// <summary>
        /// Not initialized here, so it stays null until a caller assigns a list.
        /// </summary>
        public List<EDI835TransactionInfo> EDI835TransactionInfoList { get; set; }

        public string TransmissionSenderId { get; set; }
        public string TransmissionReceiverId { get; set; }
        public string TransmissionInterchangeControlNumber { get; set; }
        public DateTime TransmissionDate { get; set; }
        public DateTime TransmissionSaveDate { get; set; }
        public string TransmissionStatus { get; set; }
    }
}
