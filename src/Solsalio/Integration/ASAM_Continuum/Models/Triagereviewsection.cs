/*
 * Holds a triage review's final disposition, reasons, comments, metadata, version and error info
 * as settable properties. Most of these are typed object, so callers must cast or inspect them
 * before use.
 */
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
   public class Triagereviewsection
   {
        public object  CategoryOfFinalDisposition { get; set; }
        public object  [] AdditionalCategoriesOfFinalDisposition { get; set; }
        public object  ReasonForFinalDisposition { get; set; }
        public string  ReviewComments { get; set; }
        public object  MetadataDto { get; set; }
        public int  Version { get; set; }
        public object  [] DataErrorInfoCollection { get; set; }
        public string  Key { get; set; }
    }

}
