/*
 * Keeps BatchPaymentRow objects in a bindable list, with Hashtable indexes beside it that map a
 * claim, service line, service line journal, charge or patient id to its row. Type picks the one
 * index that Add, Insert, InsertItem, Remove, RemoveAt and RemoveItem keep up to date. The other
 * four indexes stay empty, so only the Contains and Get methods for that key return results. Set
 * Type before adding rows: changing it later leaves earlier rows out of the new index and stale
 * keys in the old one. Clear empties every index along with the list, and Outstanding and
 * Remaining total the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments

{
    /// <summary>

    /// Encapsulates data categorized by services rendered.

    /// </summary>
    public class BatchPaymentRowCollection : BindingList<BatchPaymentRow>
    {
        /// <summary>
        /// Selects the index in use; the constructor sets Claim.
        /// </summary>
        public enum Types { Claim = 0, ServiceLine = 1, Charge = 2, ThirdPartyBalance=3, EightThirtyFive=4};

        #region Properties

        /// <summary>
        /// Each table maps a boxed Int32 id to the row holding it, and lookups with an Int32 match
        /// by value.
        /// </summary>
        private Hashtable claimIds;
        private Hashtable patientIds;
        private Hashtable serviceLineIds;
        private Hashtable serviceLineJournalIds;
        private Hashtable chargeIds;

        #endregion
        #region Properties

        private Types type;
        public Types Type { get { return type; } set { type = value; } }
         #endregion
        #region Declarations

        private String CLASS_NAME = "BatchPaymentRowCollection";

        #endregion
        #region Constructors

        public BatchPaymentRowCollection()
        {
            claimIds = new Hashtable();
            patientIds = new Hashtable();
            serviceLineIds = new Hashtable();
            serviceLineJournalIds = new Hashtable();
            chargeIds = new Hashtable();
            type = Types.Claim;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The index is written before the list. In the Claim, ServiceLine, Charge and
        /// EightThirtyFive modes, a row whose key is already indexed makes Hashtable.Add throw
        /// ArgumentException, and the row is not added. These methods hide rather than override the
        /// base ones, so calls through a BindingList, Collection or IList reference, such as those
        /// made by bound controls, skip the indexes.
        /// </summary>
        public new void Add(BatchPaymentRow item)
        {
            try
            {
                switch (type)
                {
                    case Types.Claim:
                        claimIds.Add(item.ClaimId, item);
                        break;
                    case Types.ServiceLine:
                        serviceLineIds.Add(item.ServiceLineId, item);
                        break;
                    case Types.Charge:
                        chargeIds.Add(item.ChargeHdrId, item);
                        break;
                    case Types.EightThirtyFive:
                        serviceLineJournalIds.Add(item.ServiceLineJournalId, item);
                        break;
                    case Types.ThirdPartyBalance:
                        // Several rows may share a patient. Only the first row added for each
                        // patient id is indexed; later ones go into the list alone.
                        if (!patientIds.ContainsKey(item.PatientId))
                            patientIds.Add(item.PatientId, item);
                        break;
                }
                base.Add(item);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Hashtable.Remove ignores a missing key, so the index step does not fail for a key that
        /// was never indexed. The row then leaves the list through the base method.
        /// </summary>
        public new void Remove(BatchPaymentRow item)
        {
            try
            {
                switch (type)
                {
                    case Types.Claim:
                        claimIds.Remove(item.ClaimId);
                        break;
                    case Types.ServiceLine:
                        serviceLineIds.Remove(item.ServiceLineId);
                        break;
                    case Types.EightThirtyFive:
                        serviceLineJournalIds.Remove(item.ServiceLineJournalId);
                        break;
                    case Types.Charge:
                        chargeIds.Remove(item.ChargeHdrId);
                        break;
                    case Types.ThirdPartyBalance:
                        RemovePatientRow(item);
                        break;
                }
                base.Remove(item);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The indexer throws ArgumentOutOfRangeException for a bad index before any index is
        /// changed.
        /// </summary>
        public new void RemoveAt(Int32 index)
        {
            try
            {
                BatchPaymentRow row = this[index];
                switch (type)
                {
                    case Types.Claim:
                        claimIds.Remove(row.ClaimId);
                        break;
                    case Types.ServiceLine:
                        serviceLineIds.Remove(row.ServiceLineId);
                        break;
                    case Types.EightThirtyFive:
                        serviceLineJournalIds.Remove(row.ServiceLineJournalId);
                        break;

                    case Types.Charge:
                        chargeIds.Remove(row.ChargeHdrId);
                        break;
                    case Types.ThirdPartyBalance:
                        RemovePatientRow(row);
                        break;
                }
                base.RemoveAt(index);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Drops the patient entry for a row and points it at another row of that patient, if any.
        /// </summary>
        private void RemovePatientRow(BatchPaymentRow row)
        {
            // This runs before the row leaves the list, so the loop skips it by reference and
            // picks the next row in list order with the same patient id. With rows A, B and C all
            // for patient 7, removing A leaves patient 7 mapped to B. With no other row, the
            // patient id drops out of the index.
            patientIds.Remove(row.PatientId);
            foreach (BatchPaymentRow other in this)
            {
                // Object.Equals compares the boxed ints by value.
                if (!Object.ReferenceEquals(other, row) && Object.Equals(other.PatientId, row.PatientId))
                {
                    patientIds.Add(other.PatientId, other);
                    break;
                }
            }
        }

        /// <summary>
        /// Same index upkeep as RemoveAt. base.RemoveItem then removes the row without coming back
        /// through this method.
        /// </summary>
        public new void RemoveItem(Int32 index)
        {
            try
            {
                BatchPaymentRow row = this[index];
                switch (type)
                {
                    case Types.Claim:
                        claimIds.Remove(row.ClaimId);
                        break;
                    case Types.ServiceLine:
                        serviceLineIds.Remove(row.ServiceLineId);
                        break;
                    case Types.EightThirtyFive:
                        serviceLineJournalIds.Remove(row.ServiceLineJournalId);
                        break;
                    case Types.Charge:
                        chargeIds.Remove(row.ChargeHdrId);
                        break;
                    case Types.ThirdPartyBalance:
                        RemovePatientRow(row);
                        break;
                }
                base.RemoveItem(index);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears all five indexes whatever Type is, so rows added under an earlier Type are
        /// dropped from them too.
        /// </summary>
        public new void Clear()
        {
            try
            {
                claimIds.Clear();
                patientIds.Clear();
                serviceLineIds.Clear();
                serviceLineJournalIds.Clear();
                chargeIds.Clear();
                base.Clear();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same index rules as Add: a duplicate key throws before the row is placed at index. For
        /// ThirdPartyBalance only the first row of a patient is indexed, even when a later row is
        /// inserted ahead of it.
        /// </summary>
        public new void Insert(Int32 index, BatchPaymentRow item)
        {
            try
            {
                switch (type)
                {
                    case Types.Claim:
                        claimIds.Add(item.ClaimId, item);
                        break;
                    case Types.ServiceLine:
                        serviceLineIds.Add(item.ServiceLineId, item);
                        break;

                    case Types.EightThirtyFive:
                        serviceLineJournalIds.Add(item.ServiceLineJournalId, item);
                        break;
                    case Types.Charge:
                        chargeIds.Add(item.ChargeHdrId, item);
                        break;
                    case Types.ThirdPartyBalance:
                        if (!patientIds.ContainsKey(item.PatientId))
                            patientIds.Add(item.PatientId, item);
                        break;
                }
                base.Insert(index, item);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Repeats Insert's index logic and ends in base.InsertItem, the protected step that
        /// base.Insert itself uses.
        /// </summary>
        public new void InsertItem(Int32 index, BatchPaymentRow item)
        {
            try
            {
                switch (type)
                {
                    case Types.Claim:
                        claimIds.Add(item.ClaimId, item);
                        break;
                    case Types.ServiceLine:
                        serviceLineIds.Add(item.ServiceLineId, item);
                        break;

                    case Types.EightThirtyFive:
                        serviceLineJournalIds.Add(item.ServiceLineJournalId, item);
                        break;
                    case Types.Charge:
                        chargeIds.Add(item.ChargeHdrId, item);
                        break;
                    case Types.ThirdPartyBalance:
                        if (!patientIds.ContainsKey(item.PatientId))
                            patientIds.Add(item.PatientId, item);
                        break;
                }
                base.InsertItem(index, item);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only the index selected by Type is filled. For example, ContainsClaim returns false for
        /// every id while Type is ServiceLine.
        /// </summary>
        public Boolean ContainsClaim(Int32 ClaimId)
        { return claimIds.ContainsKey(ClaimId); }
        public Boolean ContainsPatient(Int32 PatientId)
        { return patientIds.ContainsKey(PatientId); }
        public Boolean ContainsServiceLine(Int32 ServiceLineId)
        { return serviceLineIds.ContainsKey(ServiceLineId); }
        public Boolean ContainsServiceLineJournal(Int32 ServiceLineJournalId)
        { return serviceLineJournalIds.ContainsKey(ServiceLineJournalId); }
        public Boolean ContainsCharge(Int32 ChargeHdrId)
        { return chargeIds.ContainsKey(ChargeHdrId); }

        /// <summary>
        /// Each Get returns null when the id is not indexed, since the Hashtable indexer yields
        /// null for a missing key.
        /// </summary>
        public BatchPaymentRow GetClaim(Int32 ClaimId) { return (BatchPaymentRow)claimIds[ClaimId]; }
        public BatchPaymentRow GetPatient(Int32 PatientId) { return (BatchPaymentRow)patientIds[PatientId]; }
        public BatchPaymentRow GetServiceLine(Int32 ServiceLineId) { return (BatchPaymentRow)serviceLineIds[ServiceLineId]; }
        public BatchPaymentRow GetServiceLineJournal(Int32 ServiceLineJournalId) { return (BatchPaymentRow)serviceLineJournalIds[ServiceLineJournalId]; }
        /// <summary>
        /// These three look up the same service line journal index as GetServiceLineJournal, so
        /// they return the same row for a given id.
        /// </summary>
        public BatchPaymentRow GetGroupCode(Int32 ServiceLineJournalId) { return (BatchPaymentRow)serviceLineJournalIds[ServiceLineJournalId]; }
        public BatchPaymentRow GetReasonCode(Int32 ServiceLineJournalId) { return (BatchPaymentRow)serviceLineJournalIds[ServiceLineJournalId]; }
        public BatchPaymentRow GetRemarksCode(Int32 ServiceLineJournalId) { return (BatchPaymentRow)serviceLineJournalIds[ServiceLineJournalId]; }
        public BatchPaymentRow GetCharge(Int32 ChargeHdrId) { return (BatchPaymentRow)chargeIds[ChargeHdrId]; }

       /// <summary>
       /// Adds up every row's Outstanding; an empty list gives 0.00.
       /// </summary>
       public Decimal Outstanding()
        {
            try
            {
                Decimal Outsanding = .00M;

                foreach (BatchPaymentRow bpr in this) Outsanding += bpr.Outstanding;

                return Outsanding;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sums each row's stored Remaining, so a row whose Remaining was overwritten through its
        /// setter counts with that value.
        /// </summary>
        public Decimal Remaining()
        {
            try
            {
                Decimal Remaining = .00M;

                foreach (BatchPaymentRow bpr in this) Remaining += bpr.Remaining;

                return Remaining;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
