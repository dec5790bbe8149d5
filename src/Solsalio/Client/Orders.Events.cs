/*
 * Event handlers and helpers for the Orders form: button clicks, the weekday schedule checkboxes,
 * the order-type combo, the preselected-order combo and dirty tracking. The shared bLoading flag
 * gates both dirty tracking and the DaysChange weekday logic, and SwitchOrderType holds it true
 * while it reloads and resets tabs so that the handlers fired by those changes stay quiet. The
 * Clear* helpers each reset one tab's controls, and clearFieldsPostSave picks the helper that
 * matches the current miOrderType. Event handlers end their errors with Error.Show, while helpers
 * push their name onto the call stack and rethrow so the calling handler shows them.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

using Solsalio.Common;
using Solsalio.Common.Forms;

using Tortara.Framework.Biometrics;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Shared;

using PureComponents.NicePanel;

using Telerik.WinControls.UI;

using Xceed.Grid;
using Xceed.Grid.Collections;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
		#region "Events"
		#region Button Events
		/// <summary>
		/// Opens the Comments document as a dialog. The string array carries the current patient id
		/// and the numeric value of the Orders comment type, both converted to text.
		/// </summary>
		private void nbtnComments_Click( object sender, EventArgs e )
		{
			string METHOD_NAME = "nbtnComments_Click";
			
			try
			{
				MainSDIForm.ShowDialogDoc( "Solsalio.Client.Comments", "Order Comments", 57, false, 0, 0, new string[] {mlPatientId.ToString(), ((int)Solsalio.Common.MethEnumerators.CommentTypes.Orders).ToString()});
			}
			catch( TortaraException ex )
			{
				// The handler's name is pushed before showing, so the displayed call stack reaches
				// from the failing helper up to this click.
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				// A raw SqlException is wrapped with an empty message so Error.Show receives the
				// same TortaraException type as the other branches.
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Clears the titrate/detox tab. The titrate combo is set to -1 so that nothing is
		/// selected. Like the other Clear* methods, it adds its own name to a TortaraException's
		/// call stack and rethrows; other exceptions are wrapped, and the caller shows the error.
		/// </summary>
		private void ClearDetoxTab()
		{
			string METHOD_NAME = "ClearDetoxTab";
			
			try
			{
				cboTitrateUpDownType.SelectedIndex = -1;
				dteTDProcessDate.BindableValue = null;
				chkGenerateSchedule.Checked = false;
				txtChangeBy1.Text = "";
				txtChangeBy2.Text = "";
				txtChangeBy3.Text = "";
				txtChangeBy4.Text = "";
				txtStopDoseAt1.Text = "";
				txtStopDoseAt2.Text = "";
				txtStopDoseAt3.Text = "";
				txtStopDoseAt4.Text = "";
				txtFixedInterval.Text = "";
				// txtReason and txtRecommendations are cleared by every Clear* method in this
				// file, so these two boxes are shared across all order tabs rather than owned by
				// one.
				txtReason.Text = "";
				txtRecommendations.Text = "";
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx);
			}
			catch( Exception exc )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Resets the custom (stop) order tab. Unlike the other fields, the interval box is not
		/// blanked but refilled from the "Automatic Renewal Order" integer preference; for example,
		/// a preference of 30 leaves "30" in txtInterval after clearing.
		/// </summary>
		private void ClearCustomTab()
		{
			string METHOD_NAME = "ClearCustomTab";
			
			try
			{

				dteCustomProcessDate.BindableValue = null;
				dteCustomExpiryDate.BindableValue = null;
				chkDisplayDaily.Checked = false;
				txtSummary.Text = "";
				txtReason.Text = "";
				txtRecommendations.Text = "";
				cboPreselectedOrders.SelectedIndex = -1;
				// The appObject cast to App throws if the object is of another type, and that
				// exception is wrapped by the general catch below.
				txtInterval.Text = Convert.ToString(((App)MainSDIForm.appObject).Preferences.GetIntPreference("Automatic Renewal Order"));
				chkAutoRenew.Checked = false;
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx);
			}
			catch( Exception exc )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Resets the dose-change tab, which holds four steps (DC1 to DC4), each with a process
		/// date and four new-dose boxes, so sixteen dose text boxes are blanked here.
		/// </summary>
		private void ClearDoseChangeTab()
		{
			string METHOD_NAME = "ClearDoseChangeTab";
			
			try
			{
				dteDC1ProcessDate.BindableValue = null;
				dteDC2ProcessDate.BindableValue = null;
				dteDC3ProcessDate.BindableValue = null;
				dteDC4ProcessDate.BindableValue = null;
				txtDC1NewDose1.Text = "";
				txtDC1NewDose2.Text = "";
				txtDC1NewDose3.Text = "";
				txtDC1NewDose4.Text = "";
				txtDC2NewDose1.Text = "";
				txtDC2NewDose2.Text = "";
				txtDC2NewDose3.Text = "";
				txtDC2NewDose4.Text = "";
				txtDC3NewDose1.Text = "";
				txtDC3NewDose2.Text = "";
				txtDC3NewDose3.Text = "";
				txtDC3NewDose4.Text = "";
				txtDC4NewDose1.Text = "";
				txtDC4NewDose2.Text = "";
				txtDC4NewDose3.Text = "";
				txtDC4NewDose4.Text = "";
				txtReason.Text = "";
				txtRecommendations.Text = "";
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch( Exception exc )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Resets the drug/dose type tab; both combos are set to -1 so neither shows a selection.
		/// </summary>
		private void ClearDrugTypeTab()
		{
			string METHOD_NAME = "ClearDrugTypeTab";
			
			try
			{
				dteDoseTypeProcessDate.BindableValue = null;
				cboNewDrugType.SelectedIndex = -1;
				cboNewDoseType.SelectedIndex = -1;
				txtReason.Text = "";
				txtRecommendations.Text = "";
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx);
			}
			catch( Exception exc )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Resets the schedule/phase tab. The weekday checkboxes and combos are cleared, but the
		/// phase combo is set back to the patient's current phase instead of being emptied.
		/// </summary>
		private void ClearSchedulePhaseChangeTab()
		{
			string METHOD_NAME = "ClearSchedulePhaseChangeTab";
			
			try
			{
				dtePhaseChangeProcessDate.BindableValue = null;
				cboScheduleType.SelectedIndex = -1;
				txtDoseFrequency.Text = "";
				// Setting Checked to false raises CheckedChanged only for boxes that were checked.
				// When this runs outside SwitchOrderType, bLoading is false, so each such change
				// runs DaysChange for that day and marks the form dirty.
				chkSunday.Checked = false;
				chkMonday.Checked = false;
				chkTuesday.Checked = false;
				chkWednesday.Checked = false;
				chkThursday.Checked = false;
				chkFriday.Checked = false;
				chkSaturday.Checked = false;
				cboSunday.SelectedIndex = -1;
				cboMonday.SelectedIndex = -1;
				cboTuesday.SelectedIndex = -1;
				cboWednesday.SelectedIndex = -1;
				cboThursday.SelectedIndex = -1;
				cboFriday.SelectedIndex = -1;
				cboSaturday.SelectedIndex = -1;
				txtReason.Text = "";
				txtRecommendations.Text = "";

				if(txtCurrentPhase.Text.Length > 0)
				{
					// FindStringExact returns -1 when no item matches, so a current phase missing
					// from the list leaves the combo unselected; for ComboBox the match ignores
					// case.
					cboPhaseType.SelectedIndex = cboPhaseType.FindStringExact(txtCurrentPhase.Text);
				}
				else
				{
					cboPhaseType.SelectedIndex = -1;

				}
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx);
			}
			catch( Exception exc )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Resets the takeouts tab, including the process date that drives RecalcReturnDate through
		/// dteProcessDate_BindableValueChanged.
		/// </summary>
		private void ClearSTOTab()
		{
			string METHOD_NAME = "ClearSTOTab";


			try
			{
				txtTotalTakeouts.Text = "";
				txtSpecialTakeouts.Text = "";
				dteProcessDate.BindableValue = null;
				txtReturnDate.Text = "";
				txtVerification.Text = "";
				txtReason.Text = "";
				txtRecommendations.Text = "";
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx);
			}
			catch( Exception exc )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}


		/// <summary>
		/// Clears only the tab that belongs to the current miOrderType, then the verbal flag. The
		/// four detox-style types share one tab, and schedule, changed-medication and
		/// new-medication share the schedule/phase tab.
		/// </summary>
		private void clearFieldsPostSave()
		{
			string METHOD_NAME = "clearFieldsPostSave()";
			
			try
			{
				switch ( miOrderType )   
				{
					case OrderTypes.TitrateDown	:
					case OrderTypes.TitrateUp	:
					case OrderTypes.DrugFree	:
					case OrderTypes.NonPhysician:
						ClearDetoxTab();
						break;
					case OrderTypes.Custom:
						ClearCustomTab();
						break;
					case OrderTypes.DoseChange:
						ClearDoseChangeTab();
						break;
					case OrderTypes.DoseType:
						ClearDrugTypeTab();
						break;
					case OrderTypes.ScheduleChange:
					case OrderTypes.ChangedMedication:
					case OrderTypes.NewMedication:
						ClearSchedulePhaseChangeTab();
						break;
					case OrderTypes.Stockoutlog:
						ClearSTOTab();
						break;
					// Order types not listed leave every tab as it is; only the verbal checkbox
					// below is reset.
					default:
						break;
				}
				// Runs for every order type, including the default case, so the verbal flag never
				// carries over to the next order.
				chkVerbal.Checked = false;
			} 
			catch ( TortaraException E)
			{
				E.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw E;
			}
			catch ( Microsoft.Data.SqlClient.SqlException SQLE )
			{
				throw new TortaraException( "", CLASS_NAME, METHOD_NAME, SQLE );
			}
			catch ( Exception E )
			{
				throw new TortaraException( "", CLASS_NAME, METHOD_NAME, E );
			}
		}


		#endregion

		#region UI Element Events
		/// <summary>
		/// Delegates to PrintOrders; any failure there is shown to the user instead of escaping the
		/// click.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnPrint_Click";
			try
			{
				PrintOrders();
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Only the label text changes between percent and milligram wording; the entered amount is
		/// not converted or cleared, and isDirty is not touched.
		/// </summary>
		private void optFixedPercentage_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "optFixedPercentage_CheckedChanged";
			
			try
			{
			
				if( optFixedPercentage.Checked)
				{
					this.lblChangeDose.Text = "Change Dose Amount by XX %:";
				}
				else
				{
					this.lblChangeDose.Text = "Change Dose Amount by XX mgs:";
				}
				
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		private void cboSunday_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        private void cboMonday_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void cboTuesday_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void cboWednesday_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void cboThursday_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void cboFriday_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void cboSaturday_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The seven weekday handlers differ only in the checkbox/combo pair passed to DaysChange.
        /// </summary>
        private void chkSunday_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkSunday_CheckedChanged";
			
			try
			{
				// During loading DaysChange is skipped, and setIsDirty checks bLoading too, so a
				// load-time change has no effect at all.
				if(!bLoading)
				    DaysChange(this.chkSunday,this.cboSunday);
				// Runs after DaysChange, so a DaysChange exception skips marking the form dirty
				// and goes to the catch blocks.
				setIsDirty(sender,e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		private void chkMonday_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkMonday_CheckedChanged";
			
			try
			{
				if(!bLoading)
				    DaysChange(this.chkMonday,this.cboMonday);
				setIsDirty(sender,e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		private void chkTuesday_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkTuesday_CheckedChanged";
			
			try
			{
				if(!bLoading)
				    DaysChange(this.chkTuesday,this.cboTuesday);
				setIsDirty(sender,e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		private void chkWednesday_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkWednesday_CheckedChanged";
			
			try
			{
				if(!bLoading)
				    DaysChange(this.chkWednesday,this.cboWednesday);
				setIsDirty(sender,e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		private void chkThursday_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkThursday_CheckedChanged";
			
			try
			{
				if(!bLoading)
				    DaysChange(this.chkThursday,this.cboThursday);
				setIsDirty(sender,e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		private void chkFriday_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkFriday_CheckedChanged";
			
			try
			{
				if(!bLoading)
				    DaysChange(this.chkFriday,this.cboFriday);
				setIsDirty(sender,e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		private void chkSaturday_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkSaturday_CheckedChanged";
			
			try
			{
				if(!bLoading)
				    DaysChange(this.chkSaturday,this.cboSaturday);
				setIsDirty(sender,e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Uses the same routine that runs after a save, so only the current order type's tab and
		/// the verbal flag are cleared, not the other tabs.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnClear_Click";

            try
            {
                // Exceptions rethrown by clearFieldsPostSave and the Clear* helpers end here and
                // are shown, with this handler's name added to the stack.
                clearFieldsPostSave();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);

            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));

            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Same dirty rule as setIsDirty, written inline: typing marks the form dirty only when not
        /// loading.
        /// </summary>
        private void txtTotalTakeouts_TextChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "txtTotalTakeouts_TextChanged";
			
			try
			{
				if(!bLoading)
					isDirty = true;
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Has the EventHandler signature, so it can be wired directly as a control's change
		/// handler as well as called from other handlers with their own sender and args.
		/// </summary>
		private void setIsDirty(object sender, EventArgs e)
		{
			string METHOD_NAME = "setIsDirty";
			
			try
			{
				if(!bLoading)
				isDirty =true;
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Marks the form dirty before recalculating, so a failure in RecalcReturnDate still leaves
		/// isDirty set.
		/// </summary>
		private void dteProcessDate_BindableValueChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "";
			
			try
			{
				setIsDirty(sender,e);
				// The same sender and args are forwarded, so RecalcReturnDate sees the date
				// control that changed.
				RecalcReturnDate(sender, e);
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

        /// <summary>
        /// Maps the order selected in cboOrder to an internal order type and rebuilds the tab for
        /// it. The mapping is not name for name: Stop uses the Custom tab, Change_Qty the DrugFree
        /// (detox) tab and New the DoseType tab.
        /// </summary>
        private void SwitchOrderType()
        {
            string METHOD_NAME = "SwitchOrderType";
            try
            {

                // Runs only when the form is not loading or binding and the selected order value
                // is not -1. The bLoading check appears twice; one of them is enough. bLoading is
                // set to true for the body so that the handlers fired by LoadTabControl and the
                // Clear* methods leave isDirty alone and skip DaysChange. If an exception is
                // thrown, the finally block below still resets bLoading.
                if (!bLoading && Convert.ToInt32(this.cboOrder.SelectedValue) != -1 && !bLoading && !this.bBinding)
                {
                    bLoading = true;
                    try
                    {
                    // A value not listed in the switch leaves miOrderType at its previous type,
                    // and the tab for that type is reloaded below.
                    switch (Convert.ToInt32(this.cboOrder.SelectedValue))
                    {
                        case (int)Solsalio.Common.MethEnumerators.OrderType.Stop:
                            miOrderType = OrderTypes.Custom;
                            this.btnDisplayDaily.Visible = true;
                            // Only a stop order shows the display-daily button and locks the
                            // renewal controls; every other case hides the button.
                            LockRenewalControls();
                            break;
                        case (int)Solsalio.Common.MethEnumerators.OrderType.Change_Qty:
                            miOrderType = OrderTypes.DrugFree;
                            this.btnDisplayDaily.Visible = false;
                            break;
                        case (int)Solsalio.Common.MethEnumerators.OrderType.Change_Dose:
                            miOrderType = OrderTypes.DoseChange;
                            this.btnDisplayDaily.Visible = false;
                            break;
                        case (int)Solsalio.Common.MethEnumerators.OrderType.New:
                            miOrderType = OrderTypes.DoseType;
                            this.btnDisplayDaily.Visible = false;
                            break;
                        case (int)Solsalio.Common.MethEnumerators.OrderType.Change_Schedule:
                            miOrderType = OrderTypes.ScheduleChange;
                            this.btnDisplayDaily.Visible = false;
                            break;
                        case (int)Solsalio.Common.MethEnumerators.OrderType.STO_Takeouts:
                            miOrderType = OrderTypes.Stockoutlog;
                            this.btnDisplayDaily.Visible = false;
                            break;
                    }
                    // When the new type does not support batch orders, patients already picked for
                    // a batch are dropped, so a batch selection cannot carry into a single-patient
                    // type.
                    if (!OrderTypesBatchOrderSupport[miOrderType])
                    {
                        BatchOrderSelectedPatients.Clear();
                    }
                    // Called after miOrderType and the button state are set, since the tab to load
                    // depends on them.
                    LoadTabControl();
                    // In renewal mode all six tabs are cleared, not only the new type's, so no
                    // values from another order type survive the switch; ClearCustomTab also
                    // restores the renewal interval from preferences.
                    if (miOrderMode == MethEnumerators.OrderMode.Renewal)
                    {
                        txtReason.Text = txtRecommendations.Text = "";
                        ClearCustomTab();
                        ClearDetoxTab();
                        ClearDoseChangeTab();
                        ClearDrugTypeTab();
                        ClearSchedulePhaseChangeTab();
                        ClearSTOTab();
                    }
                    }
                    finally
                    {
                        bLoading = false;
                    }
                }

            }
            #region Exception Handling
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            #endregion
        }

        /// <summary>
        /// LoadTextBoxArray runs even when SwitchOrderType skips its body (while loading or
        /// binding, or with -1 selected), and always after any tab reload it did.
        /// </summary>
        private void cboOrder_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			string METHOD_NAME = "cboOrder_SelectedIndexChanged";
			
			try
			{
                // SwitchOrderType rethrows its errors as TortaraException, so they are shown here
                // with this handler's name pushed onto the stack.
                SwitchOrderType();
				LoadTextBoxArray();
			}
			catch( TortaraException ex )
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);

			}
			catch( Microsoft.Data.SqlClient.SqlException sqlEx )
			{
				Error.Show(new TortaraException("", CLASS_NAME,METHOD_NAME, sqlEx));

			}
			catch( Exception exc )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Copies the chosen preselected order's display text into the summary box. Index 0 and -1
		/// (nothing selected) leave the summary unchanged; for example index 2 replaces the summary
		/// with that item's text.
		/// </summary>
		private void cboPreselectedOrders_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cboPreselectedOrders_SelectedIndexChanged";
			try
			{
				if (Convert.ToInt32(cboPreselectedOrders.SelectedIndex) > 0)
				{
					txtSummary.Text = cboPreselectedOrders.Text;
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);

			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));

			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}
		#endregion
		#endregion
	}
}
