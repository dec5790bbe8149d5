/*
 * Holds one patient-chart entry: its patient, key and description, the section and tab it sits
 * under, rendering templates and URL, signing state, security and export keys, and its signature
 * lines. It is a plain data holder with one backing field per property and no validation.
 * Instances come from the 22-argument constructor or from the parameterless one with an
 * initializer, and ChartItemCollection.FilterBySectionID groups them by ParentSectionID. Cloning
 * goes through the explicit ICloneable.Clone, so callers must cast to ICloneable, and the copy is
 * shallow.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart
{
    public class ChartItem : ICloneable
    {
        private int _patientID;
        private int _chartItemKeyID;
        private string _chartItemDescription;
        private int _parentSectionID;
        private int _parentTabID;
        private int _documentViewerRenderTypeID;
        private string _documentViewerRenderTypeDescription;
        private string _documentViewerRenderTypeShortDescription;
        private string _sectionItemRetrieveProcedure;
        private int _documentRenderingSmallTemplateID;
        private int _documentRenderingMediumTemplateID;
        private int _documentRenderingLargeTemplateID;
        private string _documentRenderingURL;
        private int _signedStatus;
        private int _signatureObjectTypeID;
        private int _signatureObjectSubtypeID;
        private int _sectionTypeKeyID;
        private int _chartSectionTypeID;
        private int _securityTypeID;
        private int _securityKeyID;
        private int _exportTypeID;
        private int _exportTypeKeyID;

        /// <summary>
        /// Neither constructor sets this, so it is null until assigned; Clone hands the copy the
        /// same collection object, so a signature added through one item shows in the other.
        /// </summary>
        private ChartSignatureItemCollection _chartItemSignatures;

        /// <summary>
        /// Leaves integers at 0 and strings null; Clone builds its copy through this constructor.
        /// </summary>
        public ChartItem() { }

        /// <summary>
        /// Assigns each of the 22 arguments to its matching property and leaves ChartItemSignatures
        /// null. Argument order differs from property order: the two render-type description
        /// strings come after documentRenderingURL, not beside documentViewerRenderTypeID, and
        /// several same-typed arguments sit side by side, so a positional call that swaps two of
        /// them still compiles and stores each value under the other property.
        /// </summary>
        public ChartItem(int patientID, int chartItemKeyID, string chartItemDescription, int parentSectionID, int parentTabID, int documentViewerRenderTypeID,
            string sectionItemRetrieveProcedure, int documentRenderingSmallTemplateID, int documentRenderingMediumTemplateID, int documentRenderingLargeTemplateID,
            string documentRenderingURL, string documentViewerRenderTypeDescription, string documentViewerRenderTypeShortDescription, int signedStatus,
            int signatureObjectTypeID, int signatureObjectSubtypeID, int sectionTypeKeyID, int chartSectionTypeID, int securityTypeID, int securityKeyID,
            int exportTypeID, int exportTypeKeyID)
        {
            this.PatientID = patientID;
            this.ChartItemKeyID = chartItemKeyID;
            this.ChartItemDescription = chartItemDescription;
            this.ParentSectionID = parentSectionID;
            this.ParentTabID = parentTabID;
            this.DocumentViewerRenderTypeID = documentViewerRenderTypeID;
            this.DocumentViewerRenderTypeDescription = documentViewerRenderTypeDescription;
            this.DocumentViewerRenderTypeShortDescription = documentViewerRenderTypeShortDescription;
            this.SectionItemRetrieveProcedure = sectionItemRetrieveProcedure;
            this.DocumentRenderingSmallTemplateID = documentRenderingSmallTemplateID;
            this.DocumentRenderingMediumTemplateID = documentRenderingMediumTemplateID;
            this.DocumentRenderingLargeTemplateID = documentRenderingLargeTemplateID;
            this.DocumentRenderingURL = documentRenderingURL;
            this.SignedStatus = signedStatus;
            this.SignatureObjectTypeID = signatureObjectTypeID;
            this.SignatureObjectSubtypeID = signatureObjectSubtypeID;
            this.SectionTypeKeyID = sectionTypeKeyID;
            this.ChartSectionTypeID = chartSectionTypeID;
            this.SecurityTypeID = securityTypeID;
            this.SecurityKeyID = securityKeyID;
            this.ExportTypeID = exportTypeID;
            this.ExportTypeKeyID = exportTypeKeyID;
        }

        public int PatientID
        {
            get { return _patientID; }
            set { _patientID = value; }
        }

        public int ChartItemKeyID
        {
            get { return _chartItemKeyID; }
            set { _chartItemKeyID = value; }
        }

        public string ChartItemDescription
        {
            get { return _chartItemDescription; }
            set { _chartItemDescription = value; }
        }

        /// <summary>
        /// ChartItemCollection.FilterBySectionID selects items by comparing this value for
        /// equality.
        /// </summary>
        public int ParentSectionID
        {
            get { return _parentSectionID; }
            set { _parentSectionID = value; }
        }

        public int ParentTabID
        {
            get { return _parentTabID; }
            set { _parentTabID = value; }
        }

        public int DocumentViewerRenderTypeID
        {
            get { return _documentViewerRenderTypeID; }
            set { _documentViewerRenderTypeID = value; }
        }

        /// <summary>
        /// This and the short description below are set by the 22-argument constructor but not
        /// copied by Clone, so a clone has them as null.
        /// </summary>
        public string DocumentViewerRenderTypeDescription
        {
            get { return _documentViewerRenderTypeDescription; }
            set { _documentViewerRenderTypeDescription = value; }
        }

        public string DocumentViewerRenderTypeShortDescription
        {
            get { return _documentViewerRenderTypeShortDescription; }
            set { _documentViewerRenderTypeShortDescription = value; }
        }

        public string SectionItemRetrieveProcedure
        {
            get { return _sectionItemRetrieveProcedure; }
            set { _sectionItemRetrieveProcedure = value; }
        }

        public int DocumentRenderingSmallTemplateID
        {
            get { return _documentRenderingSmallTemplateID; }
            set { _documentRenderingSmallTemplateID = value; }
        }

        public int DocumentRenderingMediumTemplateID
        {
            get { return _documentRenderingMediumTemplateID; }
            set { _documentRenderingMediumTemplateID = value; }
        }

        public int DocumentRenderingLargeTemplateID
        {
            get { return _documentRenderingLargeTemplateID; }
            set { _documentRenderingLargeTemplateID = value; }
        }

        public string DocumentRenderingURL
        {
            get { return _documentRenderingURL; }
            set { _documentRenderingURL = value; }
        }

        public int SignedStatus
        {
            get { return _signedStatus; }
            set { _signedStatus = value; }
        }

        public int SignatureObjectTypeID
        {
            get { return _signatureObjectTypeID; }
            set { _signatureObjectTypeID = value; }
        }

        public int SignatureObjectSubtypeID
        {
            get { return _signatureObjectSubtypeID; }
            set { _signatureObjectSubtypeID = value; }
        }

        public ChartSignatureItemCollection ChartItemSignatures
        {
            get { return _chartItemSignatures; }
            set { _chartItemSignatures = value; }
        }

        public int SectionTypeKeyID
        {
            get { return _sectionTypeKeyID; }
            set { _sectionTypeKeyID = value; }
        }

        public int ChartSectionTypeID
        {
            get { return _chartSectionTypeID; }
            set { _chartSectionTypeID = value; }
        }

        public int SecurityTypeID
        {
            get { return _securityTypeID; }
            set { _securityTypeID = value; }
        }

        public int SecurityKeyID
        {
            get { return _securityKeyID; }
            set { _securityKeyID = value; }
        }

        public int ExportTypeID
        {
            get { return _exportTypeID; }
            set { _exportTypeID = value; }
        }

        public int ExportTypeKeyID
        {
            get { return _exportTypeKeyID; }
            set { _exportTypeKeyID = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Copies 21 of the 23 properties into a new ChartItem; the two render-type description
        /// strings are not copied and stay null. Integers are copied by value while strings and the
        /// signature collection are shared by reference, so the copy's ChartItemSignatures is the
        /// very list the source holds. Being an explicit interface member, it is reached only as
        /// ((ICloneable)item).Clone(), which returns object and needs a cast back to ChartItem.
        /// </summary>
        object ICloneable.Clone()
        {
            return new ChartItem
            {
                DocumentRenderingSmallTemplateID = this.DocumentRenderingSmallTemplateID,
                DocumentRenderingMediumTemplateID = this.DocumentRenderingMediumTemplateID,
                DocumentRenderingLargeTemplateID = this.DocumentRenderingLargeTemplateID,
                DocumentRenderingURL = this.DocumentRenderingURL,
                DocumentViewerRenderTypeID = this.DocumentViewerRenderTypeID,
                ChartItemKeyID = this.ChartItemKeyID,
                ChartItemDescription = this.ChartItemDescription,
                ParentSectionID = this.ParentSectionID,
                ParentTabID = this.ParentTabID,
                PatientID = this.PatientID,
                SectionItemRetrieveProcedure = this.SectionItemRetrieveProcedure,
                SignedStatus = this.SignedStatus,
                SignatureObjectTypeID = this.SignatureObjectTypeID,
                SignatureObjectSubtypeID = this.SignatureObjectSubtypeID,
                ChartItemSignatures = this.ChartItemSignatures,
                SectionTypeKeyID = this.SectionTypeKeyID,
                ChartSectionTypeID = this.ChartSectionTypeID,
                SecurityTypeID = this.SecurityTypeID,
                SecurityKeyID = this.SecurityKeyID,
                ExportTypeID = this.ExportTypeID,
                ExportTypeKeyID = this.ExportTypeKeyID
            };
        }

        #endregion
    }


}
