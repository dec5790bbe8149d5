/*
 * Supports the case-note form's locking, goal association, edit-button state and save validation.
 * LockForm turns off the main window's patient search tools and, unless the form sits in a
 * PopupDialog, raises a system lock for the current patient. AssociateGoals appends goal text from
 * a dialog to the selected tab's note box and records whether the association succeeded, along
 * with the goal indices. SetEditButton and EditWithinValidDays set btnEdit from the form mode,
 * security permissions, note ownership and note age. ValidateDetails runs a chain of checks
 * against the note currently bound through bs, and each later check runs only while blnValid is
 * still true. Every method pushes its name onto the call stack of an incoming TortaraException, or
 * wraps any other exception in a new one.
 */
using System;

namespace Solsalio.Client
{
	#region System Declarations
	using System.Windows.Forms;
	using System.Collections;
	using System.Drawing;
	using System.Data;
	using System.Threading.Tasks;
    using System.Linq;

    #endregion
	#region Framework Declarations
	using Tortara.Framework.Common;
	using Tortara.Framework.Common.Forms;
	using Tortara.Framework.Controls;
	using Tortara.Framework.ExceptionManagement;
	using Tortara.Framework.Forms;
	using Tortara.Framework.Remote.Shared.Enumerators;
	using Xceed.Grid;
	using Xceed.Utils.Exceptions;
    using Solsalio.Integration;
    using System.Web;
    using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
    using Janus.Windows.Common;
    using AuthorizeNet;
    using Janus.Windows.Schedule;
    using Solsalio.Common.Forms;
    using App = Tortara.Framework.Common.Forms.App;
    using CommonEnumerators = Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators;

    #endregion

    public partial class CaseNotesAdvanced : MethCenteredSDIChildDoc, ISolsalioForm
	{
        private void LockForm()
		{
			// CURRENT_ACTION and CLASS_NAME identify this method in the exception call stack that
			// the catch blocks below build.
			string CURRENT_ACTION = "LockForm" ;
			try
			{
				LockDocEventArgs docEvt = null ;

				// Only the text before the first '-' in the display name is passed. For example,
				// "A - B" gives "A " with its trailing space kept, and a name with no '-' is
				// passed whole.
				docEvt = new LockDocEventArgs(this.MainSDIForm.CurrentPatientDisplayName.Split('-')[0],this.MainSDIForm.CurrentPatientID);

				// These tools are turned off even when the PopupDialog check below skips the lock.
				this.MainSDIForm.toolPatientSearch.Enabled = false;
				this.MainSDIForm.toolRefreshList.Enabled = false;
				this.MainSDIForm.toolSearchBy.Enabled = false;
				
				//don't lock the doc if this window is open for the merge 
				if(this.ParentForm.GetType() != typeof(PopupDialog))
					this.MainSDIForm.OnSystemLockDoc(this.btnEdit,docEvt);
			}
			catch(TortaraException nex)
			{
				// An existing framework exception gets this method added to its call stack and is
				// thrown again. SQL errors and all other errors are wrapped in a new
				// TortaraException instead.
				nex.CallStack.Push(CLASS_NAME,CURRENT_ACTION);
				throw nex	;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,SQLex); 
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,ex); 
			}
		}
		/// <summary>
		/// This function will call the dialog to get the associated goals from the server,
		/// and then will append those goals to the current note text.
		/// </summary>
		private void AssociateGoals()
		{
			string CURRENT_ACTION = "AssociateGoals" ;
			try
			{
                // With no tab pages nothing happens, so the success flag and goal indices keep
                // their previous values.
                if(this.tabNoteText.TabPages.Count > 0)
				{
                    int HeaderID;
                    TabPage ctlTabPage = this.tabNoteText.TabPages[this.tabNoteText.SelectedIndex];
                    ctlTabPage.Controls["txtNote1"].Focus();
					AssociatedGoals frmAssocGoals = new AssociatedGoals();
                    // A note in AddMode has no saved header yet, so 0 is sent as the header ID.
                    // Otherwise the header ID of the bound current note is used.
                    if (currentMode == FormModes.AddMode)
                    {
                        HeaderID = 0;
                    }
                    else
                    {
                        HeaderID = ((AdvancedCaseNote)this.bs.Current).NoteHeaderID;
                    }
                    if (frmAssocGoals.Display(this.MainSDIForm, this.PatientID.ToString(), HeaderID.ToString(), "0", "0") == DialogResult.OK)
					{
						this.mbAssocSuccess = true;
						string notetxt = frmAssocGoals.GoalText;
						
						this.msGoalIndicesList = frmAssocGoals.GoalIndicesList ;

						// Goal text is appended after the existing note text and followed by a
						// newline. Empty goal text leaves the note unchanged, but the success flag
						// and indices are still set above.
						if (notetxt.Length > 0)
							((NSimpleTextBox)ctlTabPage.Controls["txtNote1"]).Text = ((NSimpleTextBox)ctlTabPage.Controls["txtNote1"]).Text + notetxt + System.Environment.NewLine;
					}
					else
					{
						// A cancelled dialog clears the flag and indices, so an earlier
						// association is not carried forward.
						this.mbAssocSuccess = false ;
						this.msGoalIndicesList = "" ;
					}
				
					this.grdDetails.Focus();
				}
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME,CURRENT_ACTION);
				throw nex	;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,SQLex); 
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,ex); 
			}
		}
		
		protected void SetEditButton()
		{
			string CURRENT_ACTION = "SetEditButton";
			try
			{
				// AddMode and an empty grid both disable editing. When CanEditInactive is false,
				// btnEdit is left in whatever state it already had.
				if( currentMode != FormModes.AddMode )
				{
					if(grdDetails.DataRows.Count > 0)
					{
                        AdvancedCaseNote ccn = (AdvancedCaseNote)bs.Current;

						if( this.MainSDIForm.CanEditInactive() )
						{
						    // The checks run in order and the first one that matches decides.
						    // Edit_Old_Notes permission enables the button. Lacking edit
						    // permission on this form's security object disables it. An owner of
						    // the note, when AllowUserEdit is set, depends on EditWithinValidDays.
						    // In every other case the button is enabled only for the author on the
						    // note's own date, compared against MainSDIForm.CurrentDate.
						    if(((App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)ClientEnumerators.SecurityObject.CASE_NOTE_EDIT,(short)ClientEnumerators.CaseNoteEditSecurity.Edit_Old_Notes))
							{
								// In every branch that allows editing, the button is still
								// disabled while the form is already in EditMode.
								if (currentMode != FormModes.EditMode)
									this.btnEdit.Enabled = true;
								else
									this.btnEdit.Enabled = false;
							}
							else if(!((App)this.MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)CommonEnumerators.AccessObjectType.FUNCTION ,this.SecurityObjectID))
								this.btnEdit.Enabled = false;
							else if(AllowUserEdit && Convert.ToInt32(ccn.UserID) == ((App)this.MainSDIForm.appObject).UserID)				
							{
								if(EditWithinValidDays())
								{
									if (currentMode != FormModes.EditMode)
										this.btnEdit.Enabled = true;
									else
										this.btnEdit.Enabled = false;
								}
								else
									this.btnEdit.Enabled = false;
							}
							else if(Convert.ToDateTime(ccn.NoteDate).ToShortDateString() != this.MainSDIForm.CurrentDate.ToShortDateString() || (Convert.ToInt32(ccn.UserID) != ((App)this.MainSDIForm.appObject).UserID))
								this.btnEdit.Enabled = false;
							else
								this.btnEdit.Enabled = true;
						}
					}
					else
					{
						this.btnEdit.Enabled = false;
					}
				}
				else
				{
					this.btnEdit.Enabled = false;
				}
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME,CURRENT_ACTION);
				throw nex	;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,SQLex); 
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,ex); 
			}
		}
		private bool EditWithinValidDays()
		{
			string CURRENT_ACTION = "EditWithinValidDays" ;
			try
			{
                // Whole days are measured from the note's entry date to now. For example, an entry
                // made 10 days ago with a limit of 7 returns false unless the user has
                // Edit_Old_Notes.
                double daysSinceEntry = Tortara.Framework.Common.CommonMethods.DateDiff(Convert.ToDateTime(((AdvancedCaseNote)bs.Current).EntryDate), System.DateTime.Now, "d");             
                // The limit is inclusive, so a note exactly MaxDaysToAllowCounselorToEditOwnNote
                // days old can still be edited.
                if ( daysSinceEntry <= MaxDaysToAllowCounselorToEditOwnNote || ((App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)ClientEnumerators.SecurityObject.CASE_NOTE_EDIT,(short)ClientEnumerators.CaseNoteEditSecurity.Edit_Old_Notes) )
					return true;
				else
					return false;
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME,CURRENT_ACTION);
				throw nex	;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,SQLex); 
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,ex); 
			}
		}

		private bool ValidateDetails()
		{
			string CURRENT_ACTION = "ValidateDetails";
			try
			{
				// Looks up this user's user-level access entry for the current template's note
				// type. A null entry blocks the save further down.
				Tortara.Framework.WebAPI.Core.Shared.Security.UserGroupSecurityAccess usa = this.SdiParent.appObject.SecurityAccessCollection[(short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.AccessObjectType.NOTE_TYPE,
                    this._currentTemplate.TemplateTypeID, this.SdiParent.appObject.UserID,
                    Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.GroupLevelType.enuUser];  
				// Clears earlier highlighting before the required-field scan marks labels again.
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
				lblRequired.Visible = false;
				bool blnValid = false;

                checkTimesRequired();
				//check for required fields
				blnValid = !Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.pnlDetails ,Color.Firebrick);
				// blnValid is the negation of ResetLabel's result over pnlDetails. The
				// authorization check runs only if that scan passed.
				if ( blnValid == true )
				{
					if (usa == null || !usa.HasAccessPremission())
					{
						System.Windows.Forms.MessageBox.Show("You are not authorized to SAVE a note of this type.  Please select another type and try again.", "Invalid Authorization", MessageBoxButtons.OK);
						blnValid = false;
					}
				}

                if(blnValid)
                {
                    blnValid = this.checkTimes();
                    if(blnValid)
                    {
                        //validate detail fields
                        string strMsg = "";
                        foreach (CaseNoteDetailItem cnd in ((AdvancedCaseNote)this.bs.Current).NoteDetailCollection)
                        {
                            // Only leading spaces are trimmed. Text made only of spaces counts as
                            // empty, but text made only of tabs or newlines does not. Every
                            // missing detail is collected before one message is shown.
                            if (cnd.Required && cnd.NoteText.TrimStart(" ".ToCharArray()).Length == 0)
                            {
                                blnValid = false;
                                strMsg += cnd.DetailTypeName + "\n" ;
                            }
                        }
                        if(!blnValid)
                        {
                            MessageBox.Show("One or more detail records are required. \n" + strMsg, "Required Items");
                        }
                    }
                }
				else
				{
					// The label is shown both for missing required fields and for a failed
					// note-type authorization, since both leave blnValid false here. Failures in
					// checkTimes or in the detail items do not show it.
					lblRequired.Visible = true;
				}
				if (blnValid)
				{
                    // Adding a note measures the backdate against today, while editing measures it
                    // against the note's entry date. The mode conditions below make sure only one
                    // of the two checks can fire.
                    double daysBeforeToday = Tortara.Framework.Common.CommonMethods.DateDiff(Convert.ToDateTime(dteNoteDate.BindableValue), System.DateTime.Now, "d");
					double daysBeforeEntry = Tortara.Framework.Common.CommonMethods.DateDiff(Convert.ToDateTime(dteNoteDate.BindableValue), Convert.ToDateTime(((AdvancedCaseNote)bs.Current).EntryDate), "d");
                    
                    //Days Back Customized in Note Maintenance
                    if (_currentTemplate.DaysBack > 0)
                    {
                        // This assigns to the field itself, so the template's DaysBack stays in
                        // effect for later validations and for the message text.
                        MaxDaysToAllowBackdateOfCaseNote = this._currentTemplate.DaysBack;
                    }

                    // For example, with a limit of 30, a new note dated 45 days ago is rejected
                    // unless the user has Edit_Old_Notes.
                    if(daysBeforeToday > MaxDaysToAllowBackdateOfCaseNote && !((App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)ClientEnumerators.SecurityObject.CASE_NOTE_EDIT,(short)ClientEnumerators.CaseNoteEditSecurity.Edit_Old_Notes) && currentMode != FormModes.EditMode)
					{
						blnValid = false;
						System.Windows.Forms.MessageBox.Show("The case note date selected is too far back into the past. You may not backdate a note by more than " + this.MaxDaysToAllowBackdateOfCaseNote.ToString() + " days.", "Date too far in past");
					}
					if(daysBeforeEntry > MaxDaysToAllowBackdateOfCaseNote && !((App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)ClientEnumerators.SecurityObject.CASE_NOTE_EDIT,(short)ClientEnumerators.CaseNoteEditSecurity.Edit_Old_Notes) && currentMode == FormModes.EditMode)
					{
						blnValid = false;
						System.Windows.Forms.MessageBox.Show("The case note date selected is too far back into the past. You may not backdate a note by more than " + this.MaxDaysToAllowBackdateOfCaseNote.ToString() + " days.", "Date too far in past");
					}
				}

				if(blnValid)
				{
					// Check for a case note duplicate note in the grid based on the selected note type and date and also if the user 
					// wanted to check for duplicates
					if(((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("PreventDuplicateDayNotes"))
					{
						// The current grid row is skipped so that a note is not reported as a
						// duplicate of itself. Dates are compared by day only, by round-tripping
						// each one through ToShortDateString.
						int currRow = ((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Index ;
						foreach(Xceed.Grid.DataRow dr in this.grdDetails.DataRows)
						{
							int noteType = Convert.ToInt32(dr.Cells["NoteTypeID"].Value);
							DateTime noteDate = Convert.ToDateTime(Convert.ToDateTime(dr.Cells["NoteDate"].Value).ToShortDateString());

                            if(noteType == this._currentTemplate.TemplateTypeID)
							{
								if((noteDate == Convert.ToDateTime(Convert.ToDateTime(this.dteNoteDate.BindableValue).ToShortDateString())) && dr.Index != currRow)
								{
									// The user is asked only once, at the first match. Answering
									// Yes keeps the note valid and stops the search.
									if(MessageBox.Show("Warning the patient already has a note of this type for the day selected. Are you sure you want to enter this?", "Enter Duplicate note?", MessageBoxButtons.YesNo) == DialogResult.No)
									{
										blnValid = false;
									}
									break;
								}
							}
						}
					}
				}

                if (blnValid)
                {
                    Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteTemplate template = null;

                    // The template is fetched from the server, waiting synchronously for the
                    // result, when there is no current template or when the note already has a
                    // positive NoteTypeID. Otherwise the form's CurrentTemplate is used.
                    if (this.CurrentTemplate == null || ((AdvancedCaseNote)this.bs.Current).NoteTypeID > 0)
                    {
                        template = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.CaseNotesServiceWrapper.GetAdvancedCaseNoteTemplate(this.MainSDIForm.Server, ((AdvancedCaseNote)this.bs.Current).NoteTypeID)).Result;
                    }
                    else
                    {
                        template = CurrentTemplate;
                    }
                    // The attendance warning appears only for a billable group note that counts as
                    // a session, is not marked attended and has units text other than "0".
                    // Answering No stops the save.
                    if (blnValid && template.GroupNote && !this.chkAttended.Checked && this.ntxtBillableUnits.Text != "0" && template.Billable && this.chkCountAsSession.Checked)
                    {
                        if (MessageBox.Show("Attended has not been checked. If you continue this will not be a billable note.  Would you like to proceed?", "Attendance", MessageBoxButtons.YesNo) == DialogResult.No)
						{
							blnValid = false;							
						}
                    }
                    if (blnValid)
                    {
                        // Blank units skip this check. For example, with MaxUnits 4, a units entry
                        // of "4.5" is rejected.
                        if(template.MaxUnits.HasValue && (!string.IsNullOrWhiteSpace(ntxtBillableUnits.Text)))
                        {
                            if(Convert.ToDecimal(this.ntxtBillableUnits.Text) > template.MaxUnits.Value)
                            {
                                MessageBox.Show("You are trying to save a note with more Units than allowed by company policy. Please check your Times and Units and try again.");
                                blnValid = false;
                            }
                        }
                    }

                }
				if(blnValid)
				{
					ArrayList arrayParameters = new ArrayList();
					// The selected group's ID is the only parameter. The procedure's first column
					// of the first row is read as a bool, and an empty result leaves the note
					// valid.
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@group_id", SqlDbType.Int, 20, ParameterDirection.Input,this.cboGroupName.SelectedValue) );
					var parameters = arrayParameters;
					DataSet ds2 =  Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("get_group_active_state_p", false,parameters)).Result;
					if(ds2.Tables[0].Rows.Count > 0)
					{
						blnValid = (bool)ds2.Tables[0].Rows[0].ItemArray[0];
						if(!blnValid)
						{
							MessageBox.Show("The group you have selected is no longer active. Please select an active group and try again.", "Inactive Group");
						}
					}
				}

				if(blnValid)
				{
                    AdvancedCaseNote cnh = (AdvancedCaseNote)this.bs.Current;
					// This runs last, after every local check has passed. Blank units are sent
					// as zero.
					blnValid = MainSDIForm.AllowChange(cnh.NoteHeaderID, 0, 0, 0, 0, 0, this.dteNoteDate.Value, string.IsNullOrWhiteSpace(this.ntxtBillableUnits.Text) ? 0m : decimal.Parse(this.ntxtBillableUnits.Text), false, false);
				}
				return blnValid;
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME,CURRENT_ACTION);
				throw nex	;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,SQLex); 
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,CURRENT_ACTION,ex); 
			}
		}
    }
}
