/*
 * Carries the application, message type, object and partner IDs as one request; each defaults to
 * 0.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Models
{
    public class PublicationRequest
    {
        public Int32 ApplicationId { get; set; }

        public Int32 MessageTypeId { get; set; }

        public Int32 ObjectId { get; set; }

        public Int32 PartnerId { get; set; }

    }
}
