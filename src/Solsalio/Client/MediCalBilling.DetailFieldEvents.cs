namespace Solsalio.Client
{
	#region usings

	using Solsalio.Common;
	using Solsalio.Integration.Forms;
	using Tortara.Framework.Common;
	using Tortara.Framework.Common.Forms;
	using Tortara.Framework.Controls;
	using Tortara.Framework.ExceptionManagement;
	using Tortara.Framework.WebAPI.Authentication.Shared;
	using Tortara.Framework.WebAPI.Client.ServiceWrappers;
	using Tortara.Framework.WebAPI.Core.Shared;
	using Tortara.Framework.WebAPI.Shared.PatientProfile;
	using System;
	using System.Globalization;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using Xceed.Grid;

	#endregion usings

	#region summary

	/// <summary>
	/// This class is used to allow the manually completion of Medi-Cal forms.
	/// </summary>
	#endregion summary
	public partial class MediCalBilling : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Methods

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void btnDeleteItem_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnDeleteItem_Click";

			try
			{
				// if the master list is not empty
				if (grdMain.DataRows.Count > 0)
				{
					// The same flag means temp mode for both delete procedures.
					var delete = false;

					// if the user confirms deletion
					if (MessageBox.Show(@"Are you sure you want to delete this item?", @"Delete Item?", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// if there are rows in the control
						if (grdMain.SelectedRows.Count > 0)
						{
							// The id is read before the selection is cleared and the grid
							// reloaded, because both steps change which row is current.
							var currentID = Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"id"].Value);

							if (currentMode == mode.tempMode)
							{
								// In temp mode the procedure gets true as its flag, and the list
								// is rebuilt from the temporary records only.
								delete = true;
								// Task.Run runs the call on a pool thread and .Result blocks the
								// UI thread until it ends. The returned result is disposed at once
								// and never read.
								using (var result = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(@"billing_delete_billing_record_p", false, delete, currentID)).Result) { }
								grdMain.SelectedRows.Clear();
								RetrieveTempRecords();
							}
							else
							{
								// Outside temp mode the flag is false and the selection is cleared
								// before the delete. The data, grid and controls are then reloaded
								// in that order, so the controls bind to the refreshed rows.
								delete = false;
								grdMain.SelectedRows.Clear();
								// delete record
								using (var result = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(@"billing_delete_billing_record_p", false, delete, currentID)).Result) { }
								RetrieveData();
								BindGrid();
								BindControls();
							}

							// The count is taken after the reload. If the last row is gone, Save
							// All is disabled and the detail fields are cleared. Otherwise the
							// dollar and unit totals are recomputed from the rows that remain.
							if (grdMain.DataRows.Count == 0)
							{
								btnSaveAll.Enabled = false;
								this.clearDetails();
							}
							else
							{
								this.calcTotalDollarsClaimed();
								this.calcTotalUnitsService();
							}
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				// Errors are shown here and not rethrown, so a failed delete leaves the form open
				// with its last loaded rows.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void btnDeleteAll_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnDeleteAll_Click";

			bool delete;
			try
			{
				// if the grid's data rows are not empty
				if (grdMain.DataRows.Count > 0)
				{
					// if the user confirms deletion
					if (MessageBox.Show(@"Are you sure you want to delete all items?", @"Delete Items?", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// if there are rows in the control
						if (grdMain.DataRows.Count > 0)
						{
							// if there are rows selected in the control
							if (grdMain.SelectedRows.Count > 0)
							{
								if (currentMode == mode.tempMode)
								{
									delete = true;
								}
								else
								{
									delete = false;
								}

								// The delete is keyed by the user, the machine, and the current
								// row's provider, program, service function, year and month. Every
								// record sharing those values goes, not just the selected rows.
								using (var result = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(@"billing_delete_all_billing_records_p", false, ((App) MainSDIForm.appObject).UserID, ((App) MainSDIForm.appObject).MachineName, Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"provider_code_id"].Value), Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"program_code_id"].Value), Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"service_function_code"].Value), Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"service_year"].Value), Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"service_month_id"].Value), delete)).Result) { }

								if (currentMode == mode.tempMode)
								{
									this.RetrieveTempRecords();
								}
								else
								{
									RetrieveData();
									BindGrid();

									BindControls();
								}

								// Fields are cleared after the reload, so the values of the
								// deleted rows are not left behind.
								clearFields();

								// Save All is disabled only when the reload leaves nothing to
								// save.
								if (grdMain.DataRows.Count == 0)
								{
									btnSaveAll.Enabled = false;
									this.clearDetails();
								}
							}
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void txtPatientId_LostFocus(object sender, EventArgs e)
		{
			const string METHOD_NAME = "txtPatientId_LostFocus";

			try
			{
				// In edit mode the patient of an existing line is never looked up again when the
				// id box loses focus.
				if (currentMode != mode.editMode)
				{
					retrievePatientInfoAndFillDataset();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method retrieves the patient information and fills the current row of the dataset. 
		///    </summary>
		private void retrievePatientInfoAndFillDataset()
		{
			const string METHOD_NAME = "retrievePatientInfoAndFillDataset";

			try
			{
				var patient_id = 0;

				// The typed display id is mapped to the internal id. A result of 0 means no
				// patient matched.
				patient_id = (int)Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientId.Text);

				// The patient is fetched before the zero check, so the fetch also runs when no
				// patient matched.
				currentPatientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, patient_id)).Result;
				if (patient_id != 0)
				{
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_id"] = currentPatientInfo.PatientID;
					dsMain.Tables[0].Rows[currentRowNumber][@"display_id"] = currentPatientInfo.DisplayID;
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_last_name"] = currentPatientInfo.LastName;
					// Only the first character of the first name is kept. An empty first name
					// throws here, and the error is wrapped below.
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_first_initial"] = currentPatientInfo.FirstName.ToCharArray()[0];
					// The name is stored as last name, a comma and the initial, with no space:
					// "Lee,A".
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_name"] = currentPatientInfo.LastName + @"," + currentPatientInfo.FirstName.ToCharArray()[0];
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_gender_id"] = currentPatientInfo.GenderID;
					dsMain.Tables[0].Rows[currentRowNumber][@"gender_desc"] = ctCodeTables.GetCodeDescFromID(currentPatientInfo.GenderID, 16);
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_cid"] = currentPatientInfo.CID;
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_ssn"] = currentPatientInfo.SSN;
					// The race column stores the code value as an int, while the race combo below
					// is set to the raw RaceID.
					dsMain.Tables[0].Rows[currentRowNumber][@"patient_race_id"] = Convert.ToInt32(ctCodeTables.GetCodeValueFromID(currentPatientInfo.RaceID, 37));

					this.lblInvalidPatient.Visible = false;
					this.txtCID.Text = currentPatientInfo.CID.ToString();
					this.cboRace.SelectedValue = currentPatientInfo.RaceID;
					this.cboGender.SelectedValue = currentPatientInfo.GenderID;
				}
				else
				{
					// For an unknown id the box is emptied and the invalid label shown. An empty
					// box stays quiet, so leaving it blank raises no message.
					if (this.txtPatientId.Text != @"")
					{
						this.txtPatientId.Text = @"";
						this.lblInvalidPatient.Visible = true;
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
			}
			catch (Exception ex)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void updDaysService1_ValueChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "updDaysService1_ValueChanged";

			try
			{
				// While the form loads, or while a claim is viewed or generated, the controls are
				// filled by code. Writing back then would overwrite the row being shown.
				if ((isLoading == false) && (isViewingOrGenerating == false))
				{
					// Without a row, the index into the table would throw.
					if (dsMain.Tables[0].Rows.Count > 0)
					{
						// The NumericUpDown value is a decimal and is stored as it is.
						dsMain.Tables[0].Rows[currentRowNumber][@"first_day"] = ((NumericUpDown)sender).Value;
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void updDaysService2_ValueChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "updDaysService2_ValueChanged";

			try
			{
				if ((isLoading == false) && (isViewingOrGenerating == false))
				{
					if (dsMain.Tables[0].Rows.Count > 0)
					{
						dsMain.Tables[0].Rows[currentRowNumber][@"last_day"] = ((NumericUpDown)sender).Value;
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void txtCounselorId_Leave(object sender, EventArgs e)
		{
			const string METHOD_NAME = "txtCounselorId_Leave";

			try
			{
				if ((isLoading == false) && (isViewingOrGenerating == false))
				{
					// This handler does not check the row count, so it needs a current row to
					// exist.
					dsMain.Tables[0].Rows[currentRowNumber][@"counselor_indicator"] = txtCounselorId.Text;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void cboDiagnosticCode_SelectedValueChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "cboDiagnosticCode_SelectedValueChanged";

			try
			{
				if ((isLoading == false) && (isViewingOrGenerating == false))
				{
					if (dsMain.Tables[0].Rows.Count > 0)
					{
						// Convert.ToInt32 turns a null selection into 0, so a cleared combo stores
						// 0.
						dsMain.Tables[0].Rows[currentRowNumber][@"dsm_diagnostic_code_id"] = Convert.ToInt32(cboDiagnosticCode.SelectedValue);
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void txtGoodCause_Leave(object sender, EventArgs e)
		{
			const string METHOD_NAME = "txtGoodCause_Leave";

			try
			{
				if ((isLoading == false) && (isViewingOrGenerating == false))
				{
					dsMain.Tables[0].Rows[currentRowNumber][@"good_cause"] = txtGoodCause.Text;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void txtDuplicate_Leave(object sender, EventArgs e)
		{
			const string METHOD_NAME = "txtDuplicate_Leave";

			try
			{
				if ((isLoading == false) && (isViewingOrGenerating == false))
				{
					dsMain.Tables[0].Rows[currentRowNumber][@"duplicate_override"] = txtDuplicate.Text;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		///<summary>
		///			This method is where you attach the functionality to the buttons, events etc. 
		///    </summary>
		///<param name="sender"> 
		///        The object invoking the method.
		///    </param>
		///<param name="e"> 
		///        The event parameters
		///    </param>
		private void cboDischarge_SelectedIndexChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "cboDischarge_SelectedIndexChanged";

			try
			{
				if ((isLoading == false) && (isViewingOrGenerating == false))
				{
					if (dsMain.Tables[0].Rows.Count > 0)
					{
						dsMain.Tables[0].Rows[currentRowNumber][@"discharge_reason_id"] = Convert.ToInt32(cboDischarge.SelectedValue);
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		///   This method is where you are allowed to attach the functionality to the buttons,
		///    event etc. 
		/// </summary>
		/// <param name="sender"> The object invoking the method. </param>
		/// <param name="e">
		///    The event parameters
		/// </param>

		#endregion Methods

		private void cboServiceFunction_SelectedIndexChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "cboServiceFunction_SelectedIndexChanged";
			try
			{
				if((isLoading == false) && (isViewingOrGenerating == false))
				{
					// The grid count is checked here, but the write goes to the table row at
					// currentRowNumber. The grid and the table must stay in step.
					if(grdMain.DataRows.Count > 0)
					{
						dsMain.Tables[0].Rows[currentRowNumber][@"service_function_code"] = Convert.ToInt32(cboServiceFunction.SelectedValue);
					}
					// The dollar amount is recalculated on every user change, even when no row
					// exists.
					CalculateDollarsClaimed();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME,
				  METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME,
				  METHOD_NAME, ex));
			}
		}

		private void cboBillingProvider_SelectedIndexChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "cboBillingProvider_SelectedIndexChanged";
			try
			{
				// A change of provider refills the service combos for the new provider together
				// with the current program. While the form loads, binding the provider list changes
				// its index before its value member is set (the value is then the whole item);
				// InitForm fills the service combos once the lists are bound.
				if (!this.isLoading)
				{
					this.loadCombo();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME,
				  METHOD_NAME, se));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME,
				  METHOD_NAME, ex));
			}
		}


		#region summary

		/// <summary>
		/// This method fills the service code and service function combos for the selected billing program and provider.
		/// </summary>
		/// <pre>
		/// nothing
		///  </pre>
		/// <post> If successful, service function combos filled
		/// nothin returned
		///  </post>
		/// <exception cref="TortaraException"> This Method method returns a TortaraException if an error occurs</exception>
		#endregion summary
		private void loadCombo()
		{
			const string METHOD_NAME = "loadCombo";

			try
			{
				// The program and the provider are the first two parameters, and the last two are
				// fixed at 0. Both combos are filled from the same array and procedure.
				var objParamArray = new object[]
					 {
						  cboBillingProgram.SelectedValue,
						  cboBillingProvider.SelectedValue,
						  0,
						  0
					 };
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboServiceCode, MainSDIForm.Server, @"billing_retrieve_service_function_codes_p", @"service_function_code_desc", @"service_function_code", false, objParamArray);
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboServiceFunction, MainSDIForm.Server, @"billing_retrieve_service_function_codes_p", @"service_function_code_desc", @"service_function_code", false, objParamArray);
				// The function combo starts with nothing selected. If the index changes, this
				// raises its handler, which stores 0 when the form is not loading.
				cboServiceFunction.SelectedIndex = -1;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				var ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
				throw ne;
			}
			catch (Exception ex)
			{
				var ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
				throw ne;
			}
		}

        #region summary

        /// <summary>
        /// This method saves the current temporary billing record from the values in the detail controls.
        /// </summary>
        /// <pre>
        /// nothing
        ///  </pre>
        /// <post> If successful, the temporary billing record is saved
        /// nothin returned
        ///  </post>
        /// <exception cref="TortaraException"> This Method method returns a TortaraException if an error occurs</exception>
        #endregion summary
        private void updateTempRecords()
        {
            int id;
            int gender;
            int race;
            string cid;

            const string METHOD_NAME = "updateTempRecords";

            try
            {
                var dischargeReason = 0;

                // A null selection or -1 leaves the discharge reason at 0.
                if (cboDischarge.SelectedValue != null)
                {
                    if (Convert.ToInt32(cboDischarge.SelectedValue) != -1)
                    {
                        dischargeReason = Convert.ToInt32(cboDischarge.SelectedValue);
                    }
                }
                // Only the first character of the culture's currency symbol is trimmed from the
                // front, and the rest is parsed with the current culture. "$125.50" gives 125.50.
                // The text must not be empty on this path.
                double holdDollars = Convert.ToDouble(txtDollarsClaimed.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                var billingProvider = Convert.ToInt32(cboBillingProvider.SelectedValue);
                var billingProgram = Convert.ToInt32(cboBillingProgram.SelectedValue);
                var serviceFunction = Convert.ToInt32(cboServiceFunction.SelectedValue);
                var yearService = Convert.ToInt32(ntxtYearService.Text);
                var monthService = Convert.ToInt32(cboMonthsService.SelectedValue);
                var claimID = Convert.ToInt32(txtClaimId.Text);
                var daysService = Convert.ToInt32(updDaysService1.Value);
                var daysService2 = Convert.ToInt32(updDaysService2.Value);
                var unitsService = Convert.ToInt32(updUnitsService.Value);
                var goodCause = txtGoodCause.Text;
                var duplicate = txtDuplicate.Text;
                var counselorID = txtCounselorId.Text;
                var diagnosticCode = Convert.ToInt32(cboDiagnosticCode.SelectedValue);
                // resultCode is sent as 0, and any value returned for it is not read.
                var resultCode = 0;

                gender = Convert.ToInt32(cboGender.SelectedValue);
                race = Convert.ToInt32(cboRace.SelectedValue);
                cid = txtCID.Text;

                // The current grid row gives the id of the temporary record being overwritten.
                id = Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"id"].Value);

                // true marks a temporary (draft) record. The output values are discarded, and the
                // call blocks until the save ends. currentPatientInfo must already be set by a
                // patient lookup.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(@"billing_insert_billing_record_p", ((App) MainSDIForm.appObject).UserID, ((App) MainSDIForm.appObject).MachineName, billingProvider, billingProgram, serviceFunction, yearService, monthService, claimID, currentPatientInfo.PatientID, daysService, daysService2, dischargeReason, unitsService, holdDollars, goodCause, duplicate, counselorID, diagnosticCode, resultCode, true, id, 0, "", gender, race, cid)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                var ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
                throw ne;
            }
            catch (Exception ex)
            {
                var ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        #region summary

        /// <summary>
        /// This method inserts a new billing record or updates the current one from the values in the detail controls.
        /// </summary>
        /// <pre>
        /// nothing
        ///  </pre>
        /// <post> If successful, the billing record is saved
        /// nothin returned
        ///  </post>
        /// <exception cref="TortaraException"> This Method method returns a TortaraException if an error occurs</exception>
        #endregion summary
        private void updateMasterRecords(bool insertNew)
        {
            const string METHOD_NAME = "updateMasterRecords";

            int id;
            int gender;
            int race;
            string cid;

            try
            {
                var dischargeReason = 0; 

				if (cboDischarge.SelectedValue != null)
				{
					if (Convert.ToInt32(cboDischarge.SelectedValue) != -1)
					{
						dischargeReason = Convert.ToInt32(cboDischarge.SelectedValue);
					}
				}

				// An id of 0 tells the procedure to insert. Any other id updates that grid row's
				// record.
				if (insertNew)
                {
                    id = 0;
                }
                else
                {
                    id = Convert.ToInt32(((DataRow) grdMain.CurrentRow).Cells[@"id"].Value);
                }

                var holdDollars = 0.00;

                // An empty amount is saved as 0.00 instead of failing to parse.
                if (txtDollarsClaimed.Text != @"")
                {
                    holdDollars = Convert.ToDouble(txtDollarsClaimed.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                }
                var billingProvider = Convert.ToInt32(cboBillingProvider.SelectedValue);
                var billingProgram = Convert.ToInt32(cboBillingProgram.SelectedValue);
                var serviceFunction = Convert.ToInt32(cboServiceFunction.SelectedValue);
                var yearService = Convert.ToInt32(ntxtYearService.Text);
                var monthService = Convert.ToInt32(cboMonthsService.SelectedValue);
                var claimID = Convert.ToInt32(txtClaimId.Text);
                var daysService = Convert.ToInt32(updDaysService1.Value);
                var daysService2 = Convert.ToInt32(updDaysService2.Value);
                var unitsService = Convert.ToInt32(updUnitsService.Value);
                var goodCause = txtGoodCause.Text;
                var duplicate = txtDuplicate.Text;
                var counselorID = txtCounselorId.Text;
                var diagnosticCode = Convert.ToInt32(cboDiagnosticCode.SelectedValue);
                var resultCode = 0;

                gender = Convert.ToInt32(cboGender.SelectedValue);
                race = Convert.ToInt32(cboRace.SelectedValue);
                cid = txtCID.Text;

                // false marks a final record. The argument order must match
                // billing_insert_billing_record_p exactly, because the values are passed by
                // position.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(@"billing_insert_billing_record_p", ((App) MainSDIForm.appObject).UserID, ((App) MainSDIForm.appObject).MachineName, billingProvider, billingProgram, serviceFunction, yearService, monthService, claimID, currentPatientInfo.PatientID, daysService, daysService2, dischargeReason, unitsService, holdDollars, goodCause, duplicate, counselorID, diagnosticCode, resultCode, false, id, 0, "", gender, race, cid)).Result;
            }
            catch (TortaraException ne)
            {
                // Known framework errors get this method added to their call stack. Any other
                // error is wrapped with the class and method names, so callers catch one type.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                var ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
                throw ne;
            }
            catch (Exception ex)
            {
                var ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }
    }
}
