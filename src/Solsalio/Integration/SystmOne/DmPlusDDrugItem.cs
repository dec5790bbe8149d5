/*
 * Builds a drug record from one XML element by looking up nine named elements anywhere beneath it
 * and copying their text into string properties. Any element that is absent gives an empty string.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solsalio.Integration.SystmOne
{
    public class DmPlusDDrugItem
    {
        public string VPID { get; set; }
        public string VTMID { get; set; }
        public string NM { get; set; }
        public string BASISCD { get; set; }
        public string PRES_STATCD { get; set; }
        public string DF_INDCD { get; set; }
        public string UDFS { get; set; }
        public string UDFS_UOMCD { get; set; }
        public string UNIT_DOSE_UOMCD { get; set; }
        public DmPlusDDrugItem()
        {

        }
        public static DmPlusDDrugItem FromXML(XElement element)
        {
            try
            {
                // Descendants searches the whole subtree, not just direct children, and the names
                // compare without a namespace, so only unqualified elements match. SingleOrDefault
                // returns null when nothing matches and throws InvalidOperationException when two
                // or more do, which the catch below passes on unchanged.
                var vpid = element.Descendants().Where(e => e.Name == "VPID").SingleOrDefault();
                var vtmid = element.Descendants().Where(e => e.Name == "VTMID").SingleOrDefault();
                var nm = element.Descendants().Where(e => e.Name == "NM").SingleOrDefault();
                var basiscd = element.Descendants().Where(e => e.Name == "BASISCD").SingleOrDefault();
                var presstatcd = element.Descendants().Where(e => e.Name == "PRES_STATCD").SingleOrDefault();
                var dfindcd = element.Descendants().Where(e => e.Name == "DF_INDCD").SingleOrDefault();
                var udfs = element.Descendants().Where(e => e.Name == "UDFS").SingleOrDefault();
                var udfsuomcd = element.Descendants().Where(e => e.Name == "UDFS_UOMCD").SingleOrDefault();
                var unitdoseuomcd = element.Descendants().Where(e => e.Name == "UNIT_DOSE_UOMCD").SingleOrDefault();

                // Value is the element's concatenated text, so a VPID element with text 123 gives
                // VPID "123". Every property ends up non-null, which the selection popup's search
                // relies on when it calls NM.ToLower.
                return new DmPlusDDrugItem
                {
                    VPID = vpid != null ? vpid.Value : "",
                    VTMID = vtmid != null ? vtmid.Value : "",
                    NM = nm != null ? nm.Value : "",
                    BASISCD = basiscd != null ? basiscd.Value : "",
                    PRES_STATCD = presstatcd != null ? presstatcd.Value : "",
                    DF_INDCD = dfindcd != null ? dfindcd.Value : "",
                    UDFS = udfs != null ? udfs.Value : "",
                    UDFS_UOMCD = udfsuomcd != null ? udfsuomcd.Value : "",
                    UNIT_DOSE_UOMCD = unitdoseuomcd != null ? unitdoseuomcd.Value : ""
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
