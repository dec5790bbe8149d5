/*
 * Groups a key and object type with a list of DigitalSignature entries.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared
{
    public class SignableEntity
    {
        public int KeyId { get; set; }
        public SignatureObjectTypes SignatureObjectType { get; set; }
        public int ObjectSubtypeId { get; set; }

        /// <summary>
        /// Not initialised, so this stays null until a list is assigned.
        /// </summary>
        public List<DigitalSignature> Signatures { get; set; }


    }
}
