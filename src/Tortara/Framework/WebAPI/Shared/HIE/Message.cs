/*
 * Holds an HL7 message record: key, description, creation time, HL7 version and message type,
 * return type and the raw message text.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.HIE
{
	
	public class Message
	{
		public int KeyId { get; set; }

		public string Description { get; set; }

		public DateTime CreateDate { get; set; }

		public string HL7Version { get; set; }

		public string HL7MessageType { get; set; }

		public string ReturnType { get; set; }

		public string Raw { get; set; }
	}
}
