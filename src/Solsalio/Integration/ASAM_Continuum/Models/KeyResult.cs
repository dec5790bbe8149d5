/*
 * Wraps a single string Key, unlike the Guid keys used by several other models here.
 */
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    public class KeyResult
    {
        public String Key { get; set; } 
    }
}
