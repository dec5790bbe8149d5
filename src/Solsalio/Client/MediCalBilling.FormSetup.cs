/*
 * A Windows Forms screen for monthly billing claims. InitForm loads a rate table from the remote
 * data service into a hashtable keyed by program, provider and service function, fills the combos,
 * locks the detail panel and rebuilds the grid columns. RetrieveData loads the claim rows for the
 * chosen program, provider, service code, year and month into dsMain. When the units-of-service
 * value changes, CalculateDollarsClaimed looks up the rates and writes units, rates and dollars
 * back into the current row. Event handlers show errors to the user, while helper methods wrap
 * them in TortaraException and rethrow them to their caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading.Tasks;

using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
    public partial class MediCalBilling : MethCenteredSDIChildDoc, ISolsalioForm
    {

		/// <summary>
		/// Recomputes the claimed amount whenever the units-of-service control changes. As an event
		/// handler it sits at the top of the call chain, so it shows errors instead of rethrowing
		/// them.
		/// </summary>
		private void updUnitsService_ValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "updUnitsService_ValueChanged";
            
            try
            {
                // DataRows is cast to Xceed's ListBase to read Count; with an empty grid there is
                // no row to write into, so nothing is calculated.
                if(((Xceed.Utils.Collections.ListBase)grdMain.DataRows).Count > 0)
                {
                    CalculateDollarsClaimed();
                }
                    

            }
            catch (TortaraException ne)
            {
                // A framework exception already carries a call stack, so this handler only adds
                // its own frame before showing it; SQL and other exceptions are wrapped with the
                // class and method name first.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlE));
            }
            catch (Exception e1)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,e1));
            }

        }

        /// <summary>
        /// Narrows button access by the user's permissions from the application's security
        /// collection. Each button is checked only if it is already enabled, so this method can
        /// only turn buttons off, never on.
        /// </summary>
        private void SetSecurity()
        {
            string METHOD_NAME = "SetSecurity()";

            try
            {
                if (this.btnAdd.Enabled)
                    this.btnAdd.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, 120);

                if (this.btnDeleteAll.Enabled)
                    this.btnDeleteAll.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 120);

                if (this.btnDeleteItem.Enabled)
                    this.btnDeleteItem.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 120);
                
                if (this.btnEdit.Enabled)
                    this.btnEdit.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.Client, 120);

                if (this.btnGenerate.Enabled)
                    this.btnGenerate.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, 120);

                if (this.btnSave.Enabled)
                    this.btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short)1, 120);
                
            }

            catch (TortaraException ne)
            {
                // The shared pattern in the helpers below: push this frame onto an existing
                // TortaraException and rethrow it, or wrap SQL and other exceptions so the calling
                // handler gets one exception type with the method recorded.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,e);
            }
        }
		#region CalculateDollarsClaimed
		/// <summary>
		/// Prices the current row as units multiplied by the net rate, where the net rate is the
		/// UOS rate minus the UOS admin rate taken from rateHash. It then stores units, dollars and
		/// both rates into dsMain's first table at currentRowNumber.
		/// </summary>
		private void CalculateDollarsClaimed()
		{
			string METHOD_NAME = "CalculateDollarsClaimed()";
			try
			{
				// While viewing or generating, the row is left unchanged, so units changes made
				// then do not reprice anything.
				if (!isViewingOrGenerating)
				{                    
                    double dDollarsClaimed;
                    double dCurrentUOSRate = 0;
                    double dCurrentUOSAdminRate = 0;

                    if (this.grdMain.CurrentRow != null)
                    {
                        // If no service function is chosen, both rates stay zero, so the claim is
                        // priced at 0 whatever the units are.
                        if (this.cboServiceFunction.SelectedIndex != -1)
                        {
                            String strRateHashKey = "";

                            // This key must be built the same way as in fillRateHash,
                            // "program-provider-servicefunction", for example "5-12-A1". If the
                            // program or provider combo has a null SelectedValue, ToString throws
                            // and the exception is rethrown wrapped.
                            strRateHashKey = this.cboBillingProgram.SelectedValue.ToString() + "-" + this.cboBillingProvider.SelectedValue.ToString() + "-" + this.cboServiceFunction.SelectedValue.ToString();
                            double[,] doubleBillingRates = (double[,])rateHash[strRateHashKey];

                            // The indexer returns null when the key is missing, which means no
                            // rate row for this combination; the amount is then priced at zero and
                            // does not fail.
                            if (doubleBillingRates != null)
                            {
                                // Column 0 of the stored array holds uos_rate and column 1 holds
                                // uos_admin_rate, as filled in fillRateHash.
                                dCurrentUOSRate = doubleBillingRates[0, 0];
                                dCurrentUOSAdminRate = doubleBillingRates[0, 1];
                            }
                            else
                            {
                                dCurrentUOSAdminRate = 0;
                                dCurrentUOSRate = 0;
                            }
                        }
                        else
                        {
                            dCurrentUOSAdminRate = 0;
                            dCurrentUOSRate = 0;
                        }

                        // Worked example: 10 units at a rate of 25.50 with an admin rate of 3.50
                        // gives 10 × (25.50 − 3.50) = 220. An admin rate larger than the rate
                        // gives a negative amount.
                        dDollarsClaimed = Convert.ToDouble(this.updUnitsService.Value) * (dCurrentUOSRate - dCurrentUOSAdminRate);


                        // The "c" format uses the current culture's currency symbol and decimals,
                        // so 220 shows as "$220.00" under en-US.
                        this.txtDollarsClaimed.Text = dDollarsClaimed.ToString("c");

                        // The write goes to the row at currentRowNumber and not to the grid's
                        // selected row, so that field has to point at the same record the units
                        // control is editing. Units are stored as an integer while the rates are
                        // stored as doubles.
                        dsMain.Tables[0].Rows[currentRowNumber]["units_of_service"] = Convert.ToInt32(this.updUnitsService.Value);
                        dsMain.Tables[0].Rows[currentRowNumber]["dollars_claimed"] = dDollarsClaimed;
                        dsMain.Tables[0].Rows[currentRowNumber]["uos_rate"] = dCurrentUOSRate;
                        dsMain.Tables[0].Rows[currentRowNumber]["uos_admin_rate"] = dCurrentUOSAdminRate;
                    }
				}
			}

			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,e);
			}
		}
		#endregion CalculateDollarsClaimed


        #region Display
        /// <summary>
        /// Opens the form. isLoading is set around Show and InitForm, and the main panel stays
        /// hidden until setup ends. The finally block shows the panel again even when InitForm
        /// throws.
        /// </summary>
        public override void Display(params String[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                isLoading = true;
                pnlMain.Visible = false;
                Show();               
                InitForm();
                isLoading = false;
                // SetSecurity runs after InitForm, which has just disabled the buttons it checks.
                // It can therefore only keep them disabled at this point.
                SetSecurity();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,e);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// This overload takes objects and runs the same sequence as the string overload, with the
        /// same hidden-panel and isLoading handling.
        /// </summary>
        public override void Display(params Object[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                isLoading = true;
                pnlMain.Visible = false;
                Show();
                InitForm();
                isLoading = false;
                SetSecurity();

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,e);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }
        #endregion Display

        #region InitForm
        /// <summary>
        /// Prepares the form in a fixed order: region labels, the rate table and rateHash, code
        /// tables and combos, locked details and disabled buttons, then the grid columns. InitGrid
        /// comes last because it reads the _RegionMode value set here.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The detail panel is unlocked and then locked again. It is locked once more after
                // the combos are loaded below.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, false);
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, true);

                // RegionVersion 2 changes the currency wording. The label takes the culture's
                // currency symbol here, and InitGrid later uses the same value to choose the
                // dollars column title.
                _RegionMode = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion");

                if (_RegionMode == 2)
                {
                    this.lbldollars_claimed.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + " Claimed:";
                    this.lblTotalDollars.Text = "Total Claimed";                    
                }

                // The call runs on a thread-pool thread, but reading Result blocks the UI thread
                // until it finishes. A failure then arrives as an AggregateException, which the
                // general catch below wraps.
                var task = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("billing_retrieve_service_function_code_rates_p", false));
                dsServiceFunctionRates = task.Result;
                // rateHash has to be built before anything calls CalculateDollarsClaimed; until
                // then the lookup has no table to read.
                fillRateHash();
                
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
                this.currentMode = mode.noneMode;
                LoadListsAndCombos();
                loadCombo();

                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, true);

                // All editing and action buttons start disabled, and only Close is usable.
                // Whatever code enables them later is not part of this method.
                this.btnSaveAll.Enabled = false;
                this.btnClear.Enabled = false;
                this.btnDeleteAll.Enabled = false;
                this.btnDeleteItem.Enabled = false;
                this.btnAdd.Enabled = false;
                this.btnEdit.Enabled = false;
                this.btnSave.Enabled = false;
                this.btnClose.Text = "&Close";
                this.btnGenerate.Enabled = false;

                this.InitGrid();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                // The cursor is reset in finally, so a failed load does not leave the wait cursor
                // showing.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion InitForm

        #region RetrieveData
        /// <summary>
        /// Replaces dsMain with the billing history for the program, provider, service code, year
        /// and month chosen in the combos and text box. The call blocks until the remote service
        /// returns.
        /// </summary>
        private void RetrieveData()
        {
            string METHOD_NAME = "RetrieveData";

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                CodeTableItem xprovider = ((App)MainSDIForm.appObject).CodeTables.GetCodeTableItem(74, Convert.ToInt32(this.cboBillingProvider.SelectedValue));
                CodeTableItem xprogram = ((App)MainSDIForm.appObject).CodeTables.GetCodeTableItem(73, Convert.ToInt32(this.cboBillingProgram.SelectedValue));
                CodeTableItem xserviceCode = ((App)MainSDIForm.appObject).CodeTables.GetCodeTableItem(75, Convert.ToInt32(this.cboServiceCode.SelectedValue));

                // The old set is emptied before the reference is replaced by the service result.
                // On the first load dsMain is null and this step is skipped.
                if (dsMain != null)
                {
                    dsMain.Clear();
                }

                // The program value is read on the UI thread into a local. The other arguments are
                // read inside the lambda when the task runs. The procedure receives them in this
                // order: program, provider, service code, year text, month.
                object prog = this.cboBillingProgram.SelectedValue;

                var task = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("billing_retrieve_billing_monthly_history_p", false, new object[] { prog, this.cboBillingProvider.SelectedValue, this.cboServiceCode.SelectedValue, this.ntxtYearService.Text,
                    this.cboMonthsService.SelectedValue })); 

                dsMain = task.Result;

                //Autoincrement Id column starting at 1
                dsMain.Tables[0].Columns["id"].AutoIncrement = true;
                // The id column is set to auto-increment with seed 1 and step 1. Rows added to
                // this table after the load get generated id values, so new records can be told
                // apart before they are saved.
                dsMain.Tables[0].Columns["id"].AutoIncrementSeed = 1;
                dsMain.Tables[0].Columns["id"].AutoIncrementStep = 1;

               

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }
        #endregion RetrieveData

        /// <summary>
        /// Builds rateHash from the first table of dsServiceFunctionRates. Each entry maps
        /// "program-provider-servicefunction" to a 1×4 double array of rate, admin rate, program id
        /// and provider id. An empty table gives an empty hashtable, and every later lookup then
        /// prices at zero.
        /// </summary>
        private void fillRateHash()
        {
            string METHOD_NAME = "fillRateHash";
            try
            {
                // A new Hashtable replaces the old one on every call, so rates from an earlier
                // load never mix with the current ones.
                rateHash = new Hashtable();
                
                String rateHashKey = "";

                for (int intRow = 0; intRow < dsServiceFunctionRates.Tables[0].Rows.Count; intRow++)
                {
                    // A new array is made for each row. Reusing one array would make every key
                    // point at the values of the last row.
                    rateArray = new double[1, 4];
                    rateArray[0, 0] = Convert.ToDouble(dsServiceFunctionRates.Tables[0].Rows[intRow]["uos_rate"]);
                    rateArray[0, 1] = Convert.ToDouble(dsServiceFunctionRates.Tables[0].Rows[intRow]["uos_admin_rate"]);
                    // The program and provider ids are stored as doubles in the same array. Only
                    // indexes 0 and 1 are read when pricing.
                    rateArray[0, 2] = Convert.ToInt32(dsServiceFunctionRates.Tables[0].Rows[intRow]["program_code_id"]);
                    rateArray[0, 3] = Convert.ToInt32(dsServiceFunctionRates.Tables[0].Rows[intRow]["provider_code_id"]);

                    rateHashKey = "";

                    rateHashKey = dsServiceFunctionRates.Tables[0].Rows[intRow]["program_code_id"].ToString() + "-" + dsServiceFunctionRates.Tables[0].Rows[intRow]["provider_code_id"].ToString() + "-" + dsServiceFunctionRates.Tables[0].Rows[intRow]["service_function_code"].ToString();
                    
                    // Hashtable.Add throws on a duplicate key, so two rate rows with the same
                    // program, provider and service function make the whole fill fail and surface
                    // as a TortaraException from InitForm.
                    rateHash.Add(rateHashKey, rateArray);

                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }




        #region PositionChanged
        /// <summary>
        /// Keeps the grid selection and currentRowView in step with the currency manager. This is a
        /// handler, so errors are shown rather than rethrown.
        /// </summary>
        private void cm_PositionChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cm_PositionChanged()";
            try
            {
                
                // The selection is cleared first, so the grid highlights at most one row: the one
                // at the manager's position.
                grdMain.SelectedRows.Clear();
                                
                // Position is -1 when there are no rows, and it can exceed the grid's row count
                // while the two are out of step. Both cases leave nothing selected instead of
                // indexing out of range.
                if ((cm.Position >= 0) && (((Xceed.Utils.Collections.ListBase)grdMain.DataRows).Count > 0) && (cm.Position < ((Xceed.Utils.Collections.ListBase)grdMain.DataRows).Count))
                {
                    grdMain.SelectedRows.Add(grdMain.DataRows[cm.Position]);
                }

                // With no current position, currentRowView keeps whatever record it held before.
                if (cm != null && cm.Position >= 0)
                {
                    currentRowView = (DataRowView)(cm.Current);
                }


            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlE));
            }
            catch (Exception e1)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,e1));
            }
        }
        #endregion PositionChanged

        #region InitGrid()
        /// <summary>
        /// Rebuilds the grid layout from scratch. It removes bindings, rows, columns and header
        /// rows, then adds one bound column for each dataset field by name, so each name must match
        /// a column returned by the billing procedure.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";

            try
            {
                grdMain.DataBindings.Clear();
                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();
                grdMain.FixedHeaderRows.Clear();
                // The header row is added back after the clear, so it persists across rebuilds
                // instead of being duplicated.
                grdMain.FixedHeaderRows.Add(columnManagerRow1);
                grdMain.Columns.Add(new DataBoundColumn("id"));                
                grdMain.Columns.Add(new DataBoundColumn("country_code_id"));
                grdMain.Columns.Add(new DataBoundColumn("service_mode_id"));
                grdMain.Columns.Add(new DataBoundColumn("provider_code_id"));
                grdMain.Columns.Add(new DataBoundColumn("provider_name"));
                grdMain.Columns.Add(new DataBoundColumn("program_code_id"));
                grdMain.Columns.Add(new DataBoundColumn("service_function_code"));
                grdMain.Columns.Add(new DataBoundColumn("claim_id"));
                grdMain.Columns.Add(new DataBoundColumn("patient_id"));
                grdMain.Columns.Add(new DataBoundColumn("patient_name"));
                grdMain.Columns.Add(new DataBoundColumn("patient_last_name"));
                grdMain.Columns.Add(new DataBoundColumn("full_name"));
                grdMain.Columns.Add(new DataBoundColumn("patient_first_initial"));
                grdMain.Columns.Add(new DataBoundColumn("patient_cid"));
                grdMain.Columns.Add(new DataBoundColumn("patient_ssn"));
                grdMain.Columns.Add(new DataBoundColumn("patient_birthdate"));
                grdMain.Columns.Add(new DataBoundColumn("patient_gender_id"));
                grdMain.Columns.Add(new DataBoundColumn("patient_race_id"));
                grdMain.Columns.Add(new DataBoundColumn("service_year"));
                grdMain.Columns.Add(new DataBoundColumn("service_month_id"));
                grdMain.Columns.Add(new DataBoundColumn("first_day"));
                grdMain.Columns.Add(new DataBoundColumn("last_day"));
                grdMain.Columns.Add(new DataBoundColumn("discharge_reason_id"));
                grdMain.Columns.Add(new DataBoundColumn("units_of_service"));
                grdMain.Columns.Add(new DataBoundColumn("dollars_claimed"));
                grdMain.Columns.Add(new DataBoundColumn("GoodCause"));
                grdMain.Columns.Add(new DataBoundColumn("duplicate_override"));
                grdMain.Columns.Add(new DataBoundColumn("counselor_indicator"));
                grdMain.Columns.Add(new DataBoundColumn("dsm_diagnostic_code_id"));
                grdMain.Columns.Add(new DataBoundColumn("change_ctr"));
                grdMain.Columns.Add(new DataBoundColumn("display_id"));
                grdMain.Columns.Add(new DataBoundColumn("gender_desc"));                

                // Hidden columns all get VisibleIndex 0 and Visible false. The shown columns are
                // placed in order: claim id 1, display id 2, name 3, CID 4, gender 5, race 6,
                // first 7, last 8, units 9, dollars 10, cause 11, dupe override 12.
                grdMain.Columns["id"].VisibleIndex = 0;
                grdMain.Columns["id"].Visible = false;
                grdMain.Columns["country_code_id"].VisibleIndex = 0;
                grdMain.Columns["country_code_id"].Visible = false;
                grdMain.Columns["service_mode_id"].VisibleIndex = 0;
                grdMain.Columns["service_mode_id"].Visible = false;
                grdMain.Columns["provider_code_id"].VisibleIndex = 0;
                grdMain.Columns["provider_code_id"].Visible = false;
                grdMain.Columns["provider_name"].VisibleIndex = 0;
                grdMain.Columns["provider_name"].Visible = false;
                grdMain.Columns["program_code_id"].VisibleIndex = 0;
                grdMain.Columns["program_code_id"].Visible = false;
                grdMain.Columns["service_function_code"].VisibleIndex = 0;
                grdMain.Columns["service_function_code"].Visible = false;
                grdMain.Columns["claim_id"].VisibleIndex = 1;
                grdMain.Columns["claim_id"].Visible = true;
                grdMain.Columns["claim_id"].Title = "Claim id";
                grdMain.Columns["patient_id"].VisibleIndex = 0;
                grdMain.Columns["patient_id"].Visible = false;
                grdMain.Columns["patient_id"].Title = "Patient id";
                grdMain.Columns["display_id"].VisibleIndex = 2;
                grdMain.Columns["display_id"].Visible = true;
                grdMain.Columns["display_id"].Width = 50;
                grdMain.Columns["patient_name"].VisibleIndex = 0;
                grdMain.Columns["patient_name"].Visible = false;
                grdMain.Columns["patient_last_name"].VisibleIndex = 0;
                grdMain.Columns["patient_last_name"].Visible = false;                               
                grdMain.Columns["full_name"].VisibleIndex = 3;
                grdMain.Columns["full_name"].Visible = true;
                grdMain.Columns["full_name"].Title = "Patient Name";
                grdMain.Columns["patient_first_initial"].VisibleIndex = 0;
                grdMain.Columns["patient_first_initial"].Visible = false;
                grdMain.Columns["patient_cid"].VisibleIndex = 4;
                grdMain.Columns["patient_cid"].Visible = true;
                grdMain.Columns["patient_cid"].Title = "CID";
                grdMain.Columns["patient_ssn"].VisibleIndex = 0;
                grdMain.Columns["patient_ssn"].Visible = false;
                grdMain.Columns["patient_birthdate"].VisibleIndex = 0;
                grdMain.Columns["patient_birthdate"].Visible = false;
                grdMain.Columns["patient_gender_id"].VisibleIndex = 0;
                grdMain.Columns["patient_gender_id"].Visible = false;
                grdMain.Columns["patient_gender_id"].Title = "Gender ID";
                grdMain.Columns["gender_desc"].VisibleIndex = 5;
                grdMain.Columns["gender_desc"].Visible = true;
                grdMain.Columns["gender_desc"].Title = "Gender";
                grdMain.Columns["patient_race_id"].VisibleIndex = 6;
                grdMain.Columns["patient_race_id"].Visible = true;
                grdMain.Columns["patient_race_id"].Title = "Race";
                grdMain.Columns["service_year"].VisibleIndex = 0;
                grdMain.Columns["service_year"].Visible = false;
                grdMain.Columns["service_month_id"].VisibleIndex = 0;
                grdMain.Columns["service_month_id"].Visible = false;
                grdMain.Columns["first_day"].VisibleIndex = 7;
                grdMain.Columns["first_day"].Visible = true;
                grdMain.Columns["first_day"].Title = "First";
                grdMain.Columns["last_day"].VisibleIndex = 8;
                grdMain.Columns["last_day"].Visible = true;
                grdMain.Columns["last_day"].Title = "Last";
                grdMain.Columns["discharge_reason_id"].VisibleIndex = 0;
                grdMain.Columns["discharge_reason_id"].Visible = false;
                grdMain.Columns["units_of_service"].VisibleIndex = 9;
                grdMain.Columns["units_of_service"].Visible = true;
                grdMain.Columns["units_of_service"].Title = "Units";
                grdMain.Columns["dollars_claimed"].VisibleIndex = 10;
                grdMain.Columns["dollars_claimed"].Visible = true;
                // The title follows the same RegionVersion value that InitForm used for the
                // currency label.
                if (_RegionMode == 2)
                {
                    grdMain.Columns["dollars_claimed"].Title = "Pounds";                    
                }
                else
                {
                    grdMain.Columns["dollars_claimed"].Title = "Dollars";
                }

                grdMain.Columns["GoodCause"].VisibleIndex = 11;
                grdMain.Columns["GoodCause"].Visible = true;
                grdMain.Columns["GoodCause"].Title = "Cause";
                grdMain.Columns["duplicate_override"].VisibleIndex = 12;
                grdMain.Columns["duplicate_override"].Visible = true;
                grdMain.Columns["duplicate_override"].Title = "Dupe O/R";
                grdMain.Columns["counselor_indicator"].VisibleIndex = 0;
                grdMain.Columns["counselor_indicator"].Visible = false;
                grdMain.Columns["dsm_diagnostic_code_id"].VisibleIndex = 0;
                grdMain.Columns["dsm_diagnostic_code_id"].Visible = false;
                grdMain.Columns["change_ctr"].VisibleIndex = 0;
                grdMain.Columns["change_ctr"].Visible = false;
                
                
                // Counting the columns added above from zero, position 24 is dollars_claimed.
                // Adding or removing a column earlier in that list changes which field sits at 24.
                Grid.SetGridColumnNumberFormat(grdMain, 24, Tortara.Framework.Remote.Shared.Enumerators.NumberFormats.Standard);

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion InitGrid
    }
}
