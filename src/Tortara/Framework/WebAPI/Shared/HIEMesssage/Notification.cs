/*
 * Holds a notification row and renders its fields as labeled text lines.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.HIEMesssage
{
    public class Notification
    {
        public Notification() { }

        public Int32 ID { get; set; }
        public Int32 ApplicationID { get; set; }
        public Int32 MessageTypeID { get; set; }
        public Int32 KeyID { get; set; }
        public String Direction { get; set; }
        public Boolean Processed { get; set; }
        public DateTime Created { get; set; }

        /// <summary>
        /// Each field goes on its own line ending in Environment.NewLine, the last one included;
        /// Created is formatted with the invariant culture so its text does not vary with machine
        /// locale, and a null Direction prints as an empty value.
        /// </summary>
        public override string ToString()
        {
            return "ID: " + this.ID.ToString() + Environment.NewLine +
                "ApplicationID: " + this.ApplicationID.ToString() + Environment.NewLine +
                "MessageTypeID: " + this.MessageTypeID.ToString() + Environment.NewLine +
                "KeyID: " + this.KeyID.ToString() + Environment.NewLine +
                "Direction: " + this.Direction + Environment.NewLine +
                "Processed: " + this.Processed.ToString() + Environment.NewLine +
                "Created: " + this.Created.ToString(System.Globalization.CultureInfo.InvariantCulture) + Environment.NewLine;
        }
    }
}
