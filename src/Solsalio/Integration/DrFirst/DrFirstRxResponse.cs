namespace Solsalio.Integration.DrFirst {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1038.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Response", Namespace="", IsNullable=false)]
    public partial class DrFirstRxResponse {

        private string serverIPAddressField;
        
        private string lastUpdateDateField;
        
        private ResponsePrescriptionList prescriptionListField;
        
        private string statusField;

        /// <remarks/>
        public string ServerIPAddress {
            get {
                return this.serverIPAddressField;
            }
            set {
                this.serverIPAddressField = value;
            }
        }
        
        /// <remarks/>
        public string LastUpdateDate {
            get {
                return this.lastUpdateDateField;
            }
            set {
                this.lastUpdateDateField = value;
            }
        }
        
        /// <remarks/>
        public ResponsePrescriptionList PrescriptionList {
            get {
                return this.prescriptionListField;
            }
            set {
                this.prescriptionListField = value;
            }
        }
        
        /// <remarks/>
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    
    private const string CLASS_NAME = "DrFirstRxResponse";
        
    #region NoStaticProperties
    #endregion NoStaticProperties
    
        public static DrFirstRxResponse FromXML(System.Xml.XmlDocument xmlDocument)
    {
        string methodName = "FromXML";
        try {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(DrFirstRxResponse));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.IO.StringWriter sw = new System.IO.StringWriter(sb);
            System.Xml.XmlTextWriter xtw = null;
            xtw = new System.Xml.XmlTextWriter(sw);
            xtw.Formatting = System.Xml.Formatting.Indented;
            xmlDocument.WriteTo(xtw);
            using (System.IO.TextReader reader = new System.IO.StringReader(sb.ToString()))
            {
                return (DrFirstRxResponse)serializer.Deserialize(reader);
            }
        } catch (Tortara.Framework.ExceptionManagement.TortaraException be) {
            be.CallStack.Push(CLASS_NAME, methodName);
            throw be;
        } catch (Microsoft.Data.SqlClient.SqlException dae) {
            throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, dae);
        } catch (System.Exception e) {
            throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
        }
    }
    #region NoStaticMethods
    #endregion NoStaticMethods
    
    #region NoInstanceProperties
    #endregion NoInstanceProperties
    
    #region NoEvents
    #endregion NoEvents
    #region NoInstanceMethods
    #endregion NoInstanceMethods
    #region NoFactoryMethods
    #endregion NoFactoryMethods
    #region NoCollectionMethods
    #endregion NoCollectionMethods
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1038.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ResponsePrescriptionList {
        
        private ResponsePrescriptionListPrescription[] prescriptionField;
        
        private byte numberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Prescription")]
        public ResponsePrescriptionListPrescription[] Prescription {
            get {
                return this.prescriptionField;
            }
            set {
                this.prescriptionField = value;
            }
        }
        
        /// <remarks/>
        public byte Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1038.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ResponsePrescriptionListPrescription {
        
        private string deletedField;
        
        private string voidedField;
        
        private string deniedField;
        
        private string rcopiaIDField;
        
        private object externalIDField;
        
        private string needsReviewField;
        
        private ResponsePrescriptionListPrescriptionPatient patientField;
        
        private ResponsePrescriptionListPrescriptionProvider providerField;
        
        private ResponsePrescriptionListPrescriptionPreparer preparerField;
        
        private ResponsePrescriptionListPrescriptionSig sigField;
        
        private string createdDateField;
        
        private object completedDateField;
        
        private object signedDateField;
        
        private string stopDateField;
        
        private string lastModifiedByField;
        
        private string lastModifiedDateField;
        
        private object heightField;
        
        private object weightField;
        
        private object intendedUseField;

        /// <remarks/>
        public string Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        /// <remarks/>
        public string Voided {
            get {
                return this.voidedField;
            }
            set {
                this.voidedField = value;
            }
        }
        
        /// <remarks/>
        public string Denied {
            get {
                return this.deniedField;
            }
            set {
                this.deniedField = value;
            }
        }
        
        /// <remarks/>
        public string RcopiaID {
            get {
                return this.rcopiaIDField;
            }
            set {
                this.rcopiaIDField = value;
            }
        }
        
        /// <remarks/>
        public object ExternalID {
            get {
                return this.externalIDField;
            }
            set {
                this.externalIDField = value;
            }
        }
        
        /// <remarks/>
        public string NeedsReview {
            get {
                return this.needsReviewField;
            }
            set {
                this.needsReviewField = value;
            }
        }
        
        /// <remarks/>
        public ResponsePrescriptionListPrescriptionPatient Patient {
            get {
                return this.patientField;
            }
            set {
                this.patientField = value;
            }
        }
        
        /// <remarks/>
        public ResponsePrescriptionListPrescriptionProvider Provider {
            get {
                return this.providerField;
            }
            set {
                this.providerField = value;
            }
        }
        
        /// <remarks/>
        public ResponsePrescriptionListPrescriptionPreparer Preparer {
            get {
                return this.preparerField;
            }
            set {
                this.preparerField = value;
            }
        }
        
        /// <remarks/>
        public ResponsePrescriptionListPrescriptionSig Sig {
            get {
                return this.sigField;
            }
            set {
                this.sigField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        public object CompletedDate {
            get {
                return this.completedDateField;
            }
            set {
                this.completedDateField = value;
            }
        }
        
        /// <remarks/>
        public object SignedDate {
            get {
                return this.signedDateField;
            }
            set {
                this.signedDateField = value;
            }
        }
        
        /// <remarks/>
        public string StopDate {
            get {
                return this.stopDateField;
            }
            set {
                this.stopDateField = value;
            }
        }
        
        /// <remarks/>
        public string LastModifiedBy {
            get {
                return this.lastModifiedByField;
            }
            set {
                this.lastModifiedByField = value;
            }
        }
        
        /// <remarks/>
        public string LastModifiedDate {
            get {
                return this.lastModifiedDateField;
            }
            set {
                this.lastModifiedDateField = value;
            }
        }
        
        /// <remarks/>
        public object Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        public object Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        /// <remarks/>
        public object IntendedUse {
            get {
                return this.intendedUseField;
            }
            set {
                this.intendedUseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1038.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ResponsePrescriptionListPrescriptionSig {
        
        private ResponsePrescriptionListPrescriptionSigDrug drugField;
        
        private string actionField;
        
        private double doseField;
        
        private string doseUnitField;
        
        private string routeField;
        
        private string doseTimingField;
        
        private object doseOtherField;
        
        private int durationField;
        
        private ushort quantityField;
        
        private string quantityUnitField;
        
        private int refillsField;
        
        private string substitutionPermittedField;
        
        private object otherNotesField;
        
        private object patientNotesField;
        
        private object maximumDailyDoseField;

        private object maximumDailyDoseUnitField;
        
        private System.Xml.XmlNode commentsField;

        /// <remarks/>
        public ResponsePrescriptionListPrescriptionSigDrug Drug {
            get {
                return this.drugField;
            }
            set {
                this.drugField = value;
            }
        }
        
        /// <remarks/>
        public string Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        public double Dose {
            get {
                return this.doseField;
            }
            set {
                this.doseField = value;
            }
        }
        
        /// <remarks/>
        public string DoseUnit {
            get {
                return this.doseUnitField;
            }
            set {
                this.doseUnitField = value;
            }
        }
        
        /// <remarks/>
        public string Route {
            get {
                return this.routeField;
            }
            set {
                this.routeField = value;
            }
        }
        
        /// <remarks/>
        public string DoseTiming {
            get {
                return this.doseTimingField;
            }
            set {
                this.doseTimingField = value;
            }
        }
        
        /// <remarks/>
        public object DoseOther {
            get {
                return this.doseOtherField;
            }
            set {
                this.doseOtherField = value;
            }
        }
        
        /// <remarks/>
        public int Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        /// <remarks/>
        public ushort Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public string QuantityUnit {
            get {
                return this.quantityUnitField;
            }
            set {
                this.quantityUnitField = value;
            }
        }
        
        /// <remarks/>
        public int Refills {
            get {
                return this.refillsField;
            }
            set {
                this.refillsField = value;
            }
        }
        
        /// <remarks/>
        public string SubstitutionPermitted {
            get {
                return this.substitutionPermittedField;
            }
            set {
                this.substitutionPermittedField = value;
            }
        }
        
        /// <remarks/>
        public object OtherNotes {
            get {
                return this.otherNotesField;
            }
            set {
                this.otherNotesField = value;
            }
        }
        
        /// <remarks/>
        public object PatientNotes {
            get {
                return this.patientNotesField;
            }
            set {
                this.patientNotesField = value;
            }
        }
        
        /// <remarks/>
        public object MaximumDailyDose {
            get {
                return this.maximumDailyDoseField;
            }
            set {
                this.maximumDailyDoseField = value;
            }
        }
        
        /// <remarks/>
        public object MaximumDailyDoseUnit {
            get {
                return this.maximumDailyDoseUnitField;
            }
            set {
                this.maximumDailyDoseUnitField = value;
            }
        }
        
        /// <remarks/>
        public System.Xml.XmlNode Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1038.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ResponsePrescriptionListPrescriptionSigDrug {
        
        private string nDCIDField;
        
        private uint firstDataBankMedIDField;
        
        private ushort rcopiaIDField;
        
        private uint rxnormIDField;
        
        private string rxnormIDTypeField;
        
        private string drugDescriptionField;
        
        private string brandNameField;
        
        private string genericNameField;
        
        private string scheduleField;
        
        private string brandTypeField;
        
        private string legendStatusField;
        
        private string routeField;
        
        private string formField;
        
        private string strengthField;

        /// <remarks/>
        public string NDCID {
            get {
                return this.nDCIDField;
            }
            set {
                this.nDCIDField = value;
            }
        }
        
        /// <remarks/>
        public uint FirstDataBankMedID {
            get {
                return this.firstDataBankMedIDField;
            }
            set {
                this.firstDataBankMedIDField = value;
            }
        }
        
        /// <remarks/>
        public ushort RcopiaID {
            get {
                return this.rcopiaIDField;
            }
            set {
                this.rcopiaIDField = value;
            }
        }
        
        /// <remarks/>
        public uint RxnormID {
            get {
                return this.rxnormIDField;
            }
            set {
                this.rxnormIDField = value;
            }
        }
        
        /// <remarks/>
        public string RxnormIDType {
            get {
                return this.rxnormIDTypeField;
            }
            set {
                this.rxnormIDTypeField = value;
            }
        }
        
        /// <remarks/>
        public string DrugDescription {
            get {
                return this.drugDescriptionField;
            }
            set {
                this.drugDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string BrandName {
            get {
                return this.brandNameField;
            }
            set {
                this.brandNameField = value;
            }
        }
        
        /// <remarks/>
        public string GenericName {
            get {
                return this.genericNameField;
            }
            set {
                this.genericNameField = value;
            }
        }
        
        /// <remarks/>
        public string Schedule {
            get {
                return this.scheduleField;
            }
            set {
                this.scheduleField = value;
            }
        }
        
        /// <remarks/>
        public string BrandType {
            get {
                return this.brandTypeField;
            }
            set {
                this.brandTypeField = value;
            }
        }
        
        /// <remarks/>
        public string LegendStatus {
            get {
                return this.legendStatusField;
            }
            set {
                this.legendStatusField = value;
            }
        }
        
        /// <remarks/>
        public string Route {
            get {
                return this.routeField;
            }
            set {
                this.routeField = value;
            }
        }
        
        /// <remarks/>
        public string Form {
            get {
                return this.formField;
            }
            set {
                this.formField = value;
            }
        }
        
        /// <remarks/>
        public string Strength {
            get {
                return this.strengthField;
            }
            set {
                this.strengthField = value;
            }
        }
    }
}
