/*
 * Holds the string fields of one notification record; the class-name field is private and nothing
 * in the class reads it.
 */
using Tortara.Framework.ExceptionManagement;
using System;

namespace Solsalio.Integration
{
    public class DrFirstNotification
    {
        public string Type { get; set; }
        public string Number { get; set; }
        public string Prescription_id { get; set; }
        public string Username { get; set; }
        public string External_id { get; set; }

        private string CLASS_NAME = "DrFirstNotification";

    }
}
