/*
 * Models one pharmacy prescription with its date range, dose settings, sign-off and suspension
 * state, plus three order details: a dose change list, a schedule phase change and a drug type
 * change. The dose change list moves between two shapes. EnlargeDoseChanges fills every day from
 * the start date to the end date by carrying the latest dated entry forward. ReduceDoseChanges
 * drops any entry whose four dose amounts repeat those of the entry dated one day earlier. The
 * private doseChangesAreShrunk flag records the current shape, and Enlarge acts only on a sparse
 * list. BeginEdit snapshots the object through Clone, and CancelEdit copies that snapshot back by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions
{
    using Orders = Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

    /// <summary>
    /// Implements IEditableObject with a single-level snapshot: only the first BeginEdit of a
    /// session takes a copy, and CancelEdit or EndEdit closes the session.
    /// </summary>
    public class PharmacyPrescription : IEditableObject
    {
        /// <summary>
        /// Snapshot taken by BeginEdit through Clone. CancelEdit reads it back and EndEdit replaces
        /// it with a blank instance; it stays null until the first BeginEdit.
        /// </summary>
        private PharmacyPrescription _backupData;
        /// <summary>
        /// True from BeginEdit until the next CancelEdit or EndEdit, so repeated BeginEdit calls
        /// keep the first snapshot.
        /// </summary>
        private bool inTxn = false;

        private int id;
        private int patient_id;
        private int prescription_type_id;
        private string pharmacy_prescription_number;

        /// <summary>
        /// Both dates feed Current and set the bounds of the day loop in EnlargeDoseChanges.
        /// </summary>
        private DateTime start_date;
        private DateTime end_date;

        private decimal current_primary_dose_amount;

        private int dose_change_order_hdr_id;
        private int schedule_phase_change_order_hdr_id;
        private int drug_type_change_order_hdr_id;

        private bool supervised;
        private bool multiple_dose_bottle;
        private bool split_dose;
        private bool split_clinic_only;
        private bool dose_in_clinic;
        private string rx_instructions;
        private int rx_doctor_id;
        private string comment;

        private DateTime date_cancelled;
        private bool cancelled;

        private DateTime entry_date;
        private int entered_by;
        private DateTime last_modified;
        private int last_modified_by;

        private int number_of_dose_changes;
        private bool valid;

        /// <summary>
        /// The parameterless constructor sets all three to empty instances, while the copy
        /// constructor takes the source's references instead.
        /// </summary>
        private Orders.OrderDoseChangeDtlCollection prescriptionDoseChangesDtl;
        private Orders.OrderSchedulePhaseChangeDtl prescriptionSchedulePhaseChangeDtl;
        private Orders.OrderDrugTypeChangeDtl prescriptionDrugTypeChangeDtl;

        private string drug_type;
        private string dose_type;
        private bool isSuspended;

        public int CurrentUser { get; set; }
        public DateTime? Signed_Off { get; set; }
        public int? Signed_Off_User_ID{ get; set; }
        public string Signed_Off_User_Display_ID { get; set; }
        public DateTime? Suspended { get; set; }
        public int? Suspended_By_User_ID { get; set; }

        /// <summary>
        /// True whenever any suspension time is set; setting Suspended back to null is the only way
        /// to make it false.
        /// </summary>
        public bool IsSuspended { get 
            {
                return (Suspended == null) ? false : true;
            } }
        /// <summary>
        /// True as soon as Signed_Off holds any value.
        /// </summary>
        public bool Checked { get { return (Signed_Off == null) ? false : true; } }
        private readonly string CLASS_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();

        /// <summary>
        /// Starts true on new and copied instances, so the first EnlargeDoseChanges call acts on
        /// the list. After that call the flag is false and further Enlarge calls do nothing until
        /// ReduceDoseChanges sets it back to true.
        /// </summary>
        private bool doseChangesAreShrunk = true;  // When dose changes are held in their original sparse collection this is true.  

        /// <summary>
        /// Gives the three order details empty instances so the dose change methods and Clone can
        /// enumerate and read them without null checks.
        /// </summary>
        public PharmacyPrescription()
        {
            PrescriptionSchedulePhaseChangeDtl = new Orders.OrderSchedulePhaseChangeDtl();
            PrescriptionDoseChangeDtl = new Orders.OrderDoseChangeDtlCollection();
            PrescriptionDrugTypeChangeDtl = new Orders.OrderDrugTypeChangeDtl();
        }

        /// <summary>
        /// Copies every public writable property of the source by reflection. Reference values such
        /// as the dose change collection are shared with the source, not duplicated. Private fields
        /// such as the edit snapshot keep their defaults, and a null source makes GetValue throw.
        /// </summary>
        public PharmacyPrescription(PharmacyPrescription pharmacyPrescription)
        {
            foreach (System.Reflection.PropertyInfo prop in GetType().GetProperties())
            {
                if (prop.CanWrite)
                {
                    prop.SetValue(this, prop.GetValue(pharmacyPrescription, null), null);
                }
            }
        }

        /// <summary>
        /// Joins the two type IDs with a hyphen; for example, DrugTypeID 3 and DoseTypeID 7 give
        /// "3-7".
        /// </summary>
        public string DrugDoseGrouping
        {
            get
            {
                return DrugTypeID.ToString() + "-" + DoseTypeID.ToString();
            }
        }

        public decimal Current_secondary_dose_amount { get; set; }

        public int Id { get { return id; } set { id = value; } }
        public int Patient_id { get { return patient_id; } set { patient_id = value; } }
        public string Pharmacy_prescription_number { get { return pharmacy_prescription_number; } set { pharmacy_prescription_number = value; } }
        public int Prescription_type_id { get { return prescription_type_id; } set { prescription_type_id = value; } }
        /// <summary>
        /// Both bounds are inclusive and are compared with DateTime.Today, which is midnight. A
        /// start_date with a time after midnight therefore makes the prescription current only from
        /// the next day, while an end_date at any time today still counts. A cancelled prescription
        /// is never current.
        /// </summary>
        public bool Current
        {
            get
            {
                return ((DateTime.Today >= start_date) && (DateTime.Today <= end_date) && (!cancelled)) ? true : false;
            }
        }
        public DateTime Start_date { get { return start_date; } set { start_date = value; } }
        public DateTime End_date { get { return end_date; } set { end_date = value; } }

        public decimal Current_primary_dose_amount { get { return current_primary_dose_amount; } set { current_primary_dose_amount = value; } }

        public int Dose_change_order_hdr_id { get { return dose_change_order_hdr_id; } set { dose_change_order_hdr_id = value; } }
        public int Schedule_phase_change_order_hdr_id { get { return schedule_phase_change_order_hdr_id; } set { schedule_phase_change_order_hdr_id = value; } }
        public int Drug_type_change_order_hdr_id { get { return drug_type_change_order_hdr_id; } set { drug_type_change_order_hdr_id = value; } }
        public bool Supervised { get { return supervised; } set { supervised = value; } }
        public bool Multiple_dose_bottle { get { return multiple_dose_bottle; } set { multiple_dose_bottle = value; } }
        public bool Split_dose { get { return split_dose; } set { split_dose = value; } }
        public bool Split_clinic_only { get { return split_clinic_only; } set { split_clinic_only = value; } }
        public bool Dose_in_clinic { get { return dose_in_clinic; } set { dose_in_clinic = value; } }
        public string Rx_instructions { get { return rx_instructions; } set { rx_instructions = value; } }
        public string Comment { get { return comment; } set { comment = value; } }
        public bool Cancelled { get { return cancelled; } set { cancelled = value; } }
        public DateTime Date_cancelled { get { return date_cancelled; } set { date_cancelled = value; } }
        public DateTime Entry_date { get { return entry_date; } set { entry_date = value; } }
        public int Entered_by { get { return entered_by; } set { entered_by = value; } }
        public DateTime Last_modified { get { return last_modified; } set { last_modified = value; } }
        public int Last_modified_by { get { return last_modified_by; } set { last_modified_by = value; } }
        public int Number_of_dose_changes { get { return number_of_dose_changes; } set { number_of_dose_changes = value; } }
        public bool Valid { get { return valid; } set { valid = value; } }
        public Orders.OrderDoseChangeDtlCollection PrescriptionDoseChangeDtl { get { return prescriptionDoseChangesDtl; } set { prescriptionDoseChangesDtl = value; } }
        public Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDrugTypeChangeDtl PrescriptionDrugTypeChangeDtl { get { return prescriptionDrugTypeChangeDtl; } set { prescriptionDrugTypeChangeDtl = value; } }
        public Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderSchedulePhaseChangeDtl PrescriptionSchedulePhaseChangeDtl { get { return prescriptionSchedulePhaseChangeDtl; } set { prescriptionSchedulePhaseChangeDtl = value; } }
        public int Rx_doctor_id { get { return rx_doctor_id; } set { rx_doctor_id = value; } }

        public string Dose_type_desc { get { return dose_type; } set { dose_type = value; } }
        public string Drug_type_desc { get { return drug_type; } set { drug_type = value; } }

        public int DrugTypeID { get; set; }
        public int DoseTypeID { get; set; }

        /// <summary>
        /// Collapses each run of consecutive days that have identical dosing into the first day of
        /// the run, then marks the list as sparse.
        /// </summary>
        public void ReduceDoseChanges()
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            List<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl> doseChangesToRemove = new List<Orders.OrderDoseChangeDtl>();
            try
            {
                // Every entry is compared with every other entry, so the cost grows with the
                // square of the list size.
                foreach (Orders.OrderDoseChangeDtl doseChange in prescriptionDoseChangesDtl)
                {
                    foreach (Orders.OrderDoseChangeDtl doseChange2 in prescriptionDoseChangesDtl)
                    {
                        // An entry is dropped when another entry is dated exactly one day earlier
                        // with the same four dose amounts. Example: days 1, 2 and 3 at 10 and day
                        // 4 at 20. Day 1 matches day 2 and day 2 matches day 3, so days 2 and 3
                        // are removed and days 1 and 4 remain.
                        if (Convert.ToDateTime(doseChange.sProcessingDate).AddDays(1) == Convert.ToDateTime(doseChange2.sProcessingDate)
                            && doseChange.dblDose1Amount == doseChange2.dblDose1Amount
                            && doseChange.dblDose2Amount == doseChange2.dblDose2Amount
                            && doseChange.dblDose3Amount == doseChange2.dblDose3Amount
                            && doseChange.dblDose4Amount == doseChange2.dblDose4Amount
                            )
                        {
                            doseChangesToRemove.Add(doseChange2);
                            // Stops at the first next-day match for this outer entry.
                            break;
                        }
                    }
                }
                // Removal waits until both loops have finished, because removing items while the
                // same collection is being enumerated would disturb the enumeration.
                foreach (Orders.OrderDoseChangeDtl doseChange in doseChangesToRemove)
                {
                    prescriptionDoseChangesDtl.Remove(doseChange);
                }
                doseChangesAreShrunk = true;
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Expands a sparse dose change list to one entry per day by carrying each entry forward
        /// until the next stored date, then sorts the list by date and marks it as full.
        /// </summary>
        public void EnlargeDoseChanges()
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {

                // An empty list, or one already expanded, is left as it is. If start_date is not
                // before end_date the day loop never runs, yet the list is still sorted and marked
                // as expanded.
                if (prescriptionDoseChangesDtl.Count > 0 && doseChangesAreShrunk)
                {
                    Orders.OrderDoseChangeDtl orderDoseChangeToClone = null;
                    // Days in the range before the first dated entry are skipped until an entry
                    // is found to carry forward.
                    for (DateTime? startDate = start_date; startDate < end_date; startDate = startDate.Value.AddDays(1))
                    {
                        // The template is searched for only when it is missing or isn't dated on
                        // the loop day; after the first match it already holds that day's entry,
                        // set at the end of the previous pass. Only an exact date match counts, so
                        // an entry dated before start_date never becomes the template.
                        if (orderDoseChangeToClone == null || Convert.ToDateTime(orderDoseChangeToClone.sProcessingDate) != startDate)
                        {
                            foreach (Orders.OrderDoseChangeDtl doseChange in prescriptionDoseChangesDtl)
                            {
                                if (Convert.ToDateTime(doseChange.sProcessingDate) == startDate)
                                {
                                    orderDoseChangeToClone = doseChange;
                                    break;
                                }
                            }
                        }
                        if (orderDoseChangeToClone == null)
                        {
                            continue;
                        }

                        // Bring any duplicate dose changes forward to the next date as appropriate
                        bool dcFound = false;
                        // Target used when no next-day entry exists; the clone branch below fills
                        // it in.
                        Orders.OrderDoseChangeDtl doseChangeToKeep = new Orders.OrderDoseChangeDtl();
                        foreach (Orders.OrderDoseChangeDtl doseChange in prescriptionDoseChangesDtl)
                        {
                            // A stored entry dated one day after the template takes precedence
                            // over a carried-forward copy, which is how a dose change on that day
                            // takes effect.
                            if (Convert.ToDateTime(orderDoseChangeToClone.sProcessingDate).AddDays(1) == Convert.ToDateTime(doseChange.sProcessingDate))
                            {
                                dcFound = true;
                                doseChangeToKeep = doseChange;
                                break;
                            }
                        }
                        // No entry exists for the next day, so the template's writable properties
                        // are copied onto the new object and it is dated one day later.
                        if (!dcFound)
                        {
                            // This is ugly, but we have to clone.  
                            foreach (PropertyInfo prop in doseChangeToKeep.GetType().GetProperties())
                            {
                                if (prop.CanWrite)
                                {
                                    // Values are copied by reference, so any reference-typed
                                    // property of the copy points at the same object as the
                                    // template's property.
                                    prop.SetValue(doseChangeToKeep, prop.GetValue(orderDoseChangeToClone, null), null);
                                }
                            }

                            // The "d" format is the short date pattern of the current culture, so
                            // the stored text depends on the thread culture; Convert.ToDateTime
                            // reads it back with that same culture.
                            doseChangeToKeep.sProcessingDate = Convert.ToDateTime(orderDoseChangeToClone.sProcessingDate).AddDays(1).ToString("d");
                            // The copy gets detail ID 0 rather than the template's ID; stored
                            // entries keep their own IDs.
                            doseChangeToKeep.lOrderDetailID = 0;

                            // New entries are added at the end of the collection, which is why the
                            // list is sorted after the loop.
                            prescriptionDoseChangesDtl.AddNew(doseChangeToKeep);
                        }
                        // Example: start day 1, end day 5, and stored entries on day 1 at 10 and
                        // day 3 at 20. Day 1 clones a day 2 entry at 10, day 2 finds the stored
                        // day 3 entry and switches to 20, and days 4 and 5 are cloned at 20. The
                        // end date gets an entry because the last pass adds the day after day 4.
                        orderDoseChangeToClone = doseChangeToKeep;

                        // Rewrites the new template's date in short-date form. This also reformats
                        // stored entries picked up at the next-day search, so each entry reached
                        // after the first template ends up in the "d" format.
                        orderDoseChangeToClone.sProcessingDate = Convert.ToDateTime(orderDoseChangeToClone.sProcessingDate).ToString("d");
                    }
                    SortDoseChanges();
                    doseChangesAreShrunk = false;
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Reorders the dose change list by processing date, earliest first, and keeps the same
        /// entry objects.
        /// </summary>
        public void SortDoseChanges()
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                SortedDictionary<DateTime, Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl> sortedDoseChange = new SortedDictionary<DateTime, Orders.OrderDoseChangeDtl>();

                foreach (Orders.OrderDoseChangeDtl doseChange in PrescriptionDoseChangeDtl)
                {
                    // SortedDictionary.Add throws ArgumentException when two entries parse to the
                    // same date. The catch rethrows it before the collection is cleared, so in
                    // that case the list stays unchanged.
                    sortedDoseChange.Add(Convert.ToDateTime(doseChange.sProcessingDate), doseChange);
                }
                // Clears the list and re-adds the same instances, so references held elsewhere to
                // these entries stay valid.
                PrescriptionDoseChangeDtl.Clear();
                foreach (KeyValuePair<DateTime, Orders.OrderDoseChangeDtl> element in sortedDoseChange)
                {
                    PrescriptionDoseChangeDtl.AddNew(element.Value);
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a deep copy: new order detail objects with their fields copied one by one, and a
        /// new dose change collection holding new entries. doseChangesAreShrunk and the edit state
        /// are not copied, so the copy starts with the shrink flag true and no snapshot.
        /// </summary>
        public PharmacyPrescription Clone()
        {
            Orders.OrderDoseChangeDtlCollection clonedDoseChangeCollection = new Orders.OrderDoseChangeDtlCollection();
            Orders.OrderDrugTypeChangeDtl clonedDrugTypeChangeDtl = new Orders.OrderDrugTypeChangeDtl();
            Orders.OrderSchedulePhaseChangeDtl clonedSchedulePhaseChangeDtl = new Orders.OrderSchedulePhaseChangeDtl();

            #region Clone OrderDrugTypeChangeDtl
            // A null source detail becomes a fresh empty instance in the copy rather than null;
            // the schedule phase detail below is handled the same way.
            if (PrescriptionDrugTypeChangeDtl != null)
            {
                clonedDrugTypeChangeDtl = new Orders.OrderDrugTypeChangeDtl()
                {
                    lOrderHdrID = this.PrescriptionDrugTypeChangeDtl.lOrderHdrID,
                    iEntryDoseTypeID = this.PrescriptionDrugTypeChangeDtl.iEntryDoseTypeID,
                    iEntryDrugTypeID = this.PrescriptionDrugTypeChangeDtl.iEntryDrugTypeID,
                    iNewDoseTypeID = this.PrescriptionDrugTypeChangeDtl.iNewDoseTypeID,
                    iNewDrugTypeID = this.PrescriptionDrugTypeChangeDtl.iNewDrugTypeID,
                    iProcessDoseTypeID = this.PrescriptionDrugTypeChangeDtl.iProcessDoseTypeID,
                    iProcessDrugTypeID = this.PrescriptionDrugTypeChangeDtl.iProcessDrugTypeID,
                    lOrderDetailID = this.PrescriptionDrugTypeChangeDtl.lOrderDetailID
                };
            }
            #endregion

            #region Clone OrderSchedulePhaseChangeDtl
            if (PrescriptionSchedulePhaseChangeDtl != null)
            {
                clonedSchedulePhaseChangeDtl = new Orders.OrderSchedulePhaseChangeDtl()
                {
                    lOrderDetailID = this.PrescriptionSchedulePhaseChangeDtl.lOrderDetailID,
                    bDDFriday = this.PrescriptionSchedulePhaseChangeDtl.bDDFriday,
                    bDDMonday = this.PrescriptionSchedulePhaseChangeDtl.bDDMonday,
                    bDDSaturday = this.PrescriptionSchedulePhaseChangeDtl.bDDSaturday,
                    bDDSunday = this.PrescriptionSchedulePhaseChangeDtl.bDDSunday,
                    bDDThursday = this.PrescriptionSchedulePhaseChangeDtl.bDDThursday,
                    bDDTuesday = this.PrescriptionSchedulePhaseChangeDtl.bDDTuesday,
                    bDDWednesday = this.PrescriptionSchedulePhaseChangeDtl.bDDWednesday,
                    iEntryPhaseTypeID = this.PrescriptionSchedulePhaseChangeDtl.iEntryPhaseTypeID,
                    iFridayDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iFridayDrugTypeID,
                    iMondayDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iMondayDrugTypeID,
                    iNewPhaseTypeID = this.PrescriptionSchedulePhaseChangeDtl.iNewPhaseTypeID,
                    iNonWeeklyDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iNonWeeklyDrugTypeID,
                    iProcessPhaseTypeID = this.PrescriptionSchedulePhaseChangeDtl.iProcessPhaseTypeID,
                    iSaturdayDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iSaturdayDrugTypeID,
                    iScheduleTypeID = this.PrescriptionSchedulePhaseChangeDtl.iScheduleTypeID,
                    iSundayDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iSundayDrugTypeID,
                    iThursdayDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iThursdayDrugTypeID,
                    iTuesdayDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iTuesdayDrugTypeID,
                    iWednesdayDrugTypeID = this.PrescriptionSchedulePhaseChangeDtl.iWednesdayDrugTypeID,
                    iXXDays = this.PrescriptionSchedulePhaseChangeDtl.iXXDays,
                    lOrderHdrID = this.PrescriptionSchedulePhaseChangeDtl.lOrderHdrID
                };
            }
            #endregion

            #region Clone OrderDoseChangeDtl
            // Entries are copied in their current order; a null collection leaves the copy with an
            // empty one.
            if (this.PrescriptionDoseChangeDtl != null)
            {
                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl doseChange in PrescriptionDoseChangeDtl)
                {
                    clonedDoseChangeCollection.Add(new Orders.OrderDoseChangeDtl()
                    {
                        dblDose1Amount = doseChange.dblDose1Amount,
                        dblDose2Amount = doseChange.dblDose2Amount,
                        dblDose3Amount = doseChange.dblDose3Amount,
                        dblDose4Amount = doseChange.dblDose4Amount,
                        dblEntryDose1Amount = doseChange.dblEntryDose1Amount,
                        dblEntryDose2Amount = doseChange.dblEntryDose2Amount,
                        dblEntryDose3Amount = doseChange.dblEntryDose3Amount,
                        dblEntryDose4Amount = doseChange.dblEntryDose4Amount,
                        dblProcessDose1Amount = doseChange.dblProcessDose1Amount,
                        dblProcessDose2Amount = doseChange.dblProcessDose2Amount,
                        dblProcessDose3Amount = doseChange.dblProcessDose3Amount,
                        dblProcessDose4Amount = doseChange.dblProcessDose4Amount,
                        eOrderStatusID = doseChange.eOrderStatusID,
                        lOrderDetailID = doseChange.lOrderDetailID,
                        lOrderHdrID = doseChange.lOrderHdrID,
                        sDetailStatusDesc = doseChange.sDetailStatusDesc,
                        sProcessingDate = doseChange.sProcessingDate
                    });
                }
            }
            #endregion

            // Properties left out of this initializer keep their default values in the copy.
            // CancelEdit writes those defaults back.
            return new PharmacyPrescription()
            {
                DrugTypeID = this.DrugTypeID,
                DoseTypeID = this.DoseTypeID,
                Current_secondary_dose_amount = this.Current_secondary_dose_amount,
                Cancelled = this.Cancelled,
                Comment = this.Comment,
                CurrentUser = this.CurrentUser,
                Current_primary_dose_amount = this.Current_primary_dose_amount,
                Date_cancelled = this.Date_cancelled,
                Dose_change_order_hdr_id = this.Dose_change_order_hdr_id,
                Dose_in_clinic = this.Dose_in_clinic,
                Drug_type_desc = this.Drug_type_desc,
                Dose_type_desc = this.Dose_type_desc,
                Drug_type_change_order_hdr_id = this.Drug_type_change_order_hdr_id,
                End_date = this.End_date,
                Entered_by = this.Entered_by,
                Entry_date = this.Entry_date,
                Id = this.Id,
                Last_modified = this.Last_modified,
                Last_modified_by = this.Last_modified_by,
                Multiple_dose_bottle = this.Multiple_dose_bottle,
                Number_of_dose_changes = this.Number_of_dose_changes,
                Patient_id = this.Patient_id,
                Pharmacy_prescription_number = this.Pharmacy_prescription_number,
                PrescriptionDoseChangeDtl = clonedDoseChangeCollection,
                PrescriptionDrugTypeChangeDtl = clonedDrugTypeChangeDtl,
                PrescriptionSchedulePhaseChangeDtl = clonedSchedulePhaseChangeDtl,
                Prescription_type_id = this.Prescription_type_id,
                Rx_doctor_id = this.Rx_doctor_id,
                Rx_instructions = this.Rx_instructions,
                Schedule_phase_change_order_hdr_id = this.Schedule_phase_change_order_hdr_id,
                Split_clinic_only = this.Split_clinic_only,
                Split_dose = this.Split_dose,
                Start_date = this.Start_date,
                Supervised = this.Supervised,
                Valid = this.Valid,
                Signed_Off = this.Signed_Off,
                Signed_Off_User_ID = this.Signed_Off_User_ID,
                Signed_Off_User_Display_ID = this.Signed_Off_User_Display_ID,
                Suspended = this.Suspended,
                Suspended_By_User_ID = this.Suspended_By_User_ID
            };
        }

        #region IEditableObject implementation
        /// <summary>
        /// Snapshots the object the first time it is called in a session. Later calls before
        /// CancelEdit or EndEdit keep that first snapshot, so a cancel returns to the state at the
        /// first call.
        /// </summary>
        public void BeginEdit()
        {
            if (!inTxn)
            {
                if (this != null)
                {
                    _backupData = Clone();
                }
                inTxn = true;
            }
        }
        /// <summary>
        /// Does nothing when no session is open.
        /// </summary>
        public void CancelEdit()
        {
            if (inTxn)
            {
                foreach (PropertyInfo prop in GetType().GetProperties())
                {
                    if (prop.CanWrite)
                    {
                        // Writes each writable property back from the snapshot. The restored order
                        // details and dose change collection are the snapshot's own instances, so
                        // this object and _backupData share them until the next BeginEdit takes a
                        // fresh copy.
                        prop.SetValue(this, prop.GetValue(_backupData, null), null);
                    }
                }
                // The shrink flag is a private field, so the property loop doesn't reach it and it
                // is copied separately.
                this.doseChangesAreShrunk = _backupData.doseChangesAreShrunk;
                inTxn = false;
            }
        }
        /// <summary>
        /// Keeps the current values and closes the session.
        /// </summary>
        public void EndEdit()
        {
            if (inTxn)
            {
                // Drops the snapshot. Because inTxn is now false, a later CancelEdit has no effect
                // until BeginEdit opens a new session.
                _backupData = new PharmacyPrescription();
                inTxn = false;
            }
        }
        #endregion
    }
}
