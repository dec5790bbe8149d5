using System;
using System.Web.Services;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Microsoft.Data.SqlClient;


namespace Solsalio.Client
{
	public partial class CaseNotesAdvanced : MethCenteredSDIChildDoc, ISolsalioForm, IDisposable
	{
		#region Events

		private void FilterNotes()
		{
			string METHOD_NAME = "FilterNotes";

			try
			{
				if (!isLoading)
				{
					// Remember which filter control started this call so focus can go back to it
					// after the grid is rebound. The billable checkbox is the fallback.
					Control c;

					if (cboNoteTypeFilter.Focused)
					{
						c = cboNoteTypeFilter;
					}
					else if (cboEnteredByFilter.Focused)
					{
						c = cboEnteredByFilter;
					}
					else
					{
						c = chkBillableFilter;
					}


					string strFilter = "";

					// Index 0 is treated as "no filter". Only a later entry adds a clause.
					if (cboNoteTypeFilter.SelectedIndex > 0)
					{
						strFilter += string.Format("NoteTypeID = {0}", Convert.ToInt32(cboNoteTypeFilter.SelectedValue));
					}

					if (cboEnteredByFilter.SelectedIndex > 0)
					{
						// Clauses are joined with "and" only when an earlier clause exists, so the
						// filter never starts with "and".
						if (strFilter.Length > 0)
						{
							strFilter += string.Format(" and UserID = {0} ", Convert.ToInt32(cboEnteredByFilter.SelectedValue));
						}
						else
						{
							strFilter += string.Format(" UserID = {0} ", Convert.ToInt32(cboEnteredByFilter.SelectedValue));
						}
					}

					if (chkBillableFilter.Checked)
					{
						if (strFilter.Length > 0)
						{
							// With {0} bound to true, this gives " Billable = True ".
							strFilter += string.Format(" and Billable = {0} ", true);
						}
						else
						{
							strFilter += string.Format(" Billable = {0} ", true);
						}
					}


					if (bs == null) bs = new BindingSource();
					// Detach the current-item handler before DataSource and Filter change, so
					// rebinding does not run it from here.
					bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);

					this.grdDetails.SelectedRows.Clear();
					this.grdDetails.BeginInit();
					bs.DataSource = _advancedCaseNoteCollection;

					// Clear the previous filter before applying the new one. An empty string
					// leaves every note visible.
					bs.Filter = null;

					bs.Filter = strFilter;
					this.grdDetails.EndInit();
					BindControls();
					this.grdDetails.Invalidate();

					// Put focus back on the filter control the user was working in.
					c.Focus();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void timeStart_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void timeStart_KeyDown(object sender, KeyEventArgs e)
		{
			string METHOD_NAME = "timeStart_KeyDown";

			try
			{
				// Tab goes to the first enabled field in this order: end time, billable units,
				// then the first note-text page.
				if (e.KeyCode == Keys.Tab)
				{
					if (this.timeEnd.Enabled)
						this.timeEnd.Focus();
					else if (this.ntxtBillableUnits.Enabled)
						this.ntxtBillableUnits.Focus();
					else
						this.tabNoteText.TabPages[0].Focus();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void cboServiceProvidedBy_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void nNumericUpDown1_ValueChanged(object sender, EventArgs e)
		{
		}

		private void ManageSignatures(object sender, EventArgs e)
		{
			const string METHOD_NAME = "ManageSignatures";

			try
			{
				// This depends on bs holding an AdvancedCaseNote as its current item.
				AdvancedCaseNote note = (AdvancedCaseNote)bs.Current;

				// A note with Signed equal to -1 never opens the signature manager.
				if (note.Signed == -1)
				{
					return;
				}

				object[] pParams = new object[1];

				// The note type and header identify which note the signatures belong to.
				pParams[0] = new SignableEntity
				{
					SignatureObjectType = SignatureObjectTypes.CaseNote, 
					ObjectSubtypeId = note.NoteTypeID,
					KeyId = note.NoteHeaderID
				};


				SdiParent.ShowDialogDoc(
					"Solsalio.Client.SignatureManager",
					"Signature Manager", 0, false, 0, 0, pParams);
				// Refresh after the dialog closes, so signature changes made there show on this
				// screen.
				NeedsPatientRefresh = true;
				RefreshScreen();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void pnlDetails_Click(object sender, EventArgs e)
		{
		}

		private void pnlMain_Paint(object sender, PaintEventArgs e)
		{
		}

		private void cmdStartTime_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "cmdStartTime_Click";

			try
			{
				timeStart.Time = DateTime.Now.ToString();
				// Billable units are recalculated before the end time is derived from the new
				// start.
				calcBillableUnits();
				calcEndTime();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void cmdEndTime_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "cmdEndTime_Click";

			try
			{
				timeEnd.Time = DateTime.Now.ToString();
				// Only units are recalculated here. The start time is left unchanged.
				calcBillableUnits();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		//Method to return the number of minutes of the note
		//Also turns bool flag xx mintues validator to false if the time is over xx preference minutes
		private int ValidateNoteMinutesUnderPreference(int xxMinutesPreference)
		{
			const string METHOD_NAME = "ValidateNoteMinutesUnderPreference";

			try
			{
				int minutes = 0;
				// The flag is reset on every call. If either time is DBNull, it stays true and 0
				// is returned.
				bValidXXMinutes = true;

				if(timeEnd.BindableValue != DBNull.Value && timeStart.BindableValue != DBNull.Value)
				{
					DateTime dtStartTime = Convert.ToDateTime(timeStart.BindableValue);
					DateTime dtEndTime = Convert.ToDateTime(timeEnd.BindableValue);
					TimeSpan timeDifference;

					// A start time in the PM with an end time in the AM is treated as crossing
					// midnight, so the end moves to the next day. Start 11:00 PM and end 1:00 AM
					// gives start minus next-day end = -120 minutes, and Math.Abs below turns that
					// into 120.
					if(timeStart.BindableValue.ToString().Contains("PM") && timeEnd.BindableValue.ToString().Contains("AM"))
					{
						dtEndTime = dtEndTime.AddDays(1);
						timeDifference = dtStartTime - dtEndTime;
					}
					else
					{
						timeDifference = dtEndTime - dtStartTime;
					}

					// The result is never negative. Convert.ToInt32 rounds fractional minutes to
					// the nearest whole minute.
					minutes = Math.Abs(Convert.ToInt32(timeDifference.TotalMinutes));

					// A length exactly equal to the preference still counts as valid. Only a
					// longer one clears the flag.
					if (minutes > xxMinutesPreference)
					{
						//set flag to reject
						bValidXXMinutes = false;
					}
				}

				return minutes;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#endregion
	}
}
