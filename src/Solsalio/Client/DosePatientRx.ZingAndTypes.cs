/*
 * Adds helpers to the DosePatientRx form that test single doses and bulk bottle records against
 * the drug type and dose type chosen in its combo boxes, with one variant also matching the
 * workstation name, plus private enums for notification kinds and grid columns. A separate class
 * holds patient filter flags and values and turns them into one blocking call to the patient web
 * service, passing null for any filter switched off.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using Solsalio.Common;
using Tortara.Framework.Controls;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;

namespace Solsalio.Client
{
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region Local Methods
		private bool IsZingTakeout(SingleDose sd)
        {
            // A dose counts only when the lower-case isZingTakeout check passes and the dose is
            // not skipped; the && stops before SkipDose is read if that check fails.
            return isZingTakeout(sd) && sd.SkipDose == false;
        }

        private bool IsZingDrugAndDoseType(BulkBottleInfo bbi)
        {
            // Both combo values go through Convert.ToInt16, so a bottle matches only when its dose
            // type and drug type ids both equal the selected ones; a null SelectedValue converts
            // to 0.
            return bbi.DoseTypeId == Convert.ToInt16(cboDoseType.SelectedValue) && bbi.DrugTypeId == Convert.ToInt16(cboDrugType.SelectedValue);
        }

        private bool IsZingDrugAndDoseTypeWorkStation(BulkBottleInfo bbi)
        {
            // Adds a third condition: the bottle's workstation id must equal the MachineName of
            // the main form's appObject, which must be an App or the cast throws.
            return bbi.DoseTypeId == Convert.ToInt16(cboDoseType.SelectedValue) && bbi.DrugTypeId == Convert.ToInt16(cboDrugType.SelectedValue) && bbi.WorksationID == ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).MachineName;
        }

        private bool IsZingTakeout1(SingleDose sd)
        {
            // Gives the same result as IsZingTakeout.
            return isZingTakeout(sd) && sd.SkipDose == false;
        }
        #endregion

        private enum inventorySpecialDosingNotifications
		{
			enuAllNeededArOnHand,
			enuXXXUnitsNeedToBeCreated,
			enuXXXUnitsAutomaticlyMadeFromBulk,
		}
		/// <summary>
		/// Values follow declaration order from collID = 0, so inserting a member shifts every
		/// later value.
		/// </summary>
		private enum gridColumns
		{
			collID,
			collTransactionHdrId,
			coliPatientID,
			coliDoseNumber,
			coldteDoseDate,
			coldteTakeOnDate,
			coliDosedBy,
			coldblDoseAmount,
			coliInventoryUnitTypeId,
			coliDrugTypeId,
			coliPrimaryDoseTypeId,
			colbVoid,
			colsCurrentPhase,
			colbSpecialTakeout,
			coliDosesReturned,
			coliEmptiesReturned,
			colbSplitDose,
			colbSkipDose,
			coliExceptionTypeID,
			colbisTakeOut,
            colsSplitInventoryDescription,
		}

	}
	class FilteredPatientCollectionClientMgr
	{
		private bool _filter_counselor;
		private int _counselor_allowed_value;
		private bool _filter_clinic_group;
		private int _clinic_group_allowed_value;
		private bool _filter_phase;
        private int _phase_allowed_value;
		private bool _filter_photo_required;
		private bool _filter_active_patients;

        public bool filter_counselor { get => _filter_counselor; set => _filter_counselor = value; }
        public int counselor_allowed_value { get => _counselor_allowed_value; set => _counselor_allowed_value = value; }
        public bool filter_clinic_group { get => _filter_clinic_group; set => _filter_clinic_group = value; }
        public int clinic_group_allowed_value { get => _clinic_group_allowed_value; set => _clinic_group_allowed_value = value; }
        public bool filter_phase { get => _filter_phase; set => _filter_phase = value; }
        public int phase_allowed_value { get => _phase_allowed_value; set => _phase_allowed_value = value; }
        public bool filter_photo_required { get => _filter_photo_required; set => _filter_photo_required = value; }
        public bool filter_active_patients_only { get => _filter_active_patients; set => _filter_active_patients = value; }

        private string CLASS_NAME = "FilteredPatientCollectionClientMgr";

        /// <summary>
        /// The constructor starts with every filter off and every allowed value 0; RemoteServer is
        /// not kept.
        /// </summary>
        public FilteredPatientCollectionClientMgr(string RemoteServer)
        {
			_filter_active_patients = false;
			_filter_clinic_group = false;
			_filter_counselor = false;
			_filter_phase = false;
            _filter_photo_required = false;
			_clinic_group_allowed_value = 0;
			_counselor_allowed_value = 0;
			_phase_allowed_value = 0;
        }
		public Tortara.Framework.WebAPI.Shared.FilteredPatientCollection GetPatients()
		{

			try
			{
				// Result blocks the calling thread until the service answers, and a failure
				// arrives as an AggregateException, which the catch rethrows unchanged.
				return Task.Run(async () =>
				{
					// A disabled filter sends null instead of its value, so filter_phase false
					// with phase_allowed_value 3 sends null for phase; the photo and active flags
					// are always sent as they are.
					return await FilteredPatientCollectionServiceWrapper.GetPatients(_filter_counselor ? (int?)_counselor_allowed_value : null,
						_filter_clinic_group ? (int?)_clinic_group_allowed_value : null, _filter_phase ? (int?)_phase_allowed_value : null,
						_filter_photo_required, _filter_active_patients);
				}).Result;
			}
			catch(Exception)
            {
				throw;
            }
		}

    }
}
