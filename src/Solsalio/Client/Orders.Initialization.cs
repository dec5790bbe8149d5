/*
 * Loads and sets up the Orders form. Display hides the main panel and runs Initialize, which does
 * the following in order: it applies takeout and doctor preferences, parses the positional
 * patient/order/mode/type arguments, sets up split-dose controls, loads the patient's dosing row,
 * builds the grid and configures the controls for the order mode. RetrieveDosingInfo copies the
 * stored-procedure row into display fields and cached dose fields, and enables or disables the
 * editing sections depending on whether a row exists. SetOrderMode runs after it, so its
 * Review-mode disabling overrides that enabling. For every mode other than New, SetOrderMode also
 * selects the order combo value and loads the order. Errors leave each method as a
 * TortaraException recording this class and method.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryDispense;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Microsoft.Data.SqlClient;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for Orders.
    /// </summary>
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Reads the patient's dosing row and fills both the read-only display fields and the
        /// cached values other code reads: _currentTotalDose, iDose1 to iDose4, dMaxDose,
        /// iCurrentDrugType, iCurrentDoseType and iPhaseType. It uses mlPatientId, so
        /// ParseArguments has to run first, as Initialize does.
        /// </summary>
        public void RetrieveDosingInfo()
        {
            string METHOD_NAME = "RetrieveDosingInfo";

            try
            {
                // The wait cursor covers the two blocking service calls below, and the finally
                // block restores it even when one of them fails.
                this.Cursor = Cursors.WaitCursor;

                System.Collections.ArrayList arrayParameters = new System.Collections.ArrayList();
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));

                // Task.Run(...).Result blocks the calling thread until the call finishes. A
                // failure inside it arrives as an AggregateException, which only the general catch
                // below handles and wraps. Only the first table's first row is used, and a result
                // with no rows takes the else branch.
                dsDosingInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dose_information_retrieve_p", false, arrayParameters)).Result;

                if (dsDosingInfo.Tables[0].Rows.Count > 0)
                {
                    // ctCodeTables is refreshed here as well as in Initialize, so the phase
                    // description lookup below still works when this public method is called on
                    // its own.
                    ctCodeTables = ((App)(MainSDIForm.appObject)).CodeTables;
                    System.Data.DataRow drTemp = dsDosingInfo.Tables[0].Rows[0];

                    // The total dose is cached as a double. The text shown for it is built
                    // separately by GenerateDoseAmtText, which may list split amounts instead.
                    _currentTotalDose = Convert.ToDouble(drTemp["current_dosage"]);
                    txtCurrentDose.Text = GenerateDoseAmtText(drTemp);
                    txtIntakeDose.Text = drTemp["intake_dosage"].ToString() + " mgs.";
                    txtIntakeDate.Text = Convert.ToDateTime(drTemp["intake_date"]).ToShortDateString();
                    txtRetDate.Text = Convert.ToDateTime(drTemp["return_date"]).ToShortDateString();
                    // The order date shows today's date, not a value from the row.
                    txtOrderDate.Text = DateTime.Now.Date.ToShortDateString();
                    iCurrentDrugType = Convert.ToInt32(drTemp["drug_type_id"]);
                    // The new drug and dose type combos start on the patient's current types.
                    cboNewDrugType.SelectedValue = drTemp["drug_type_id"];
                    txtCurrentDrugType.Text = ((App)(MainSDIForm.appObject)).CodeTables.GetCodeDescFromID(iCurrentDrugType, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
                    iCurrentDoseType = Convert.ToInt32(drTemp["dose_type_id"]);
                    // fill controls
                    cboNewDoseType.SelectedValue = drTemp["dose_type_id"];
                    iPhaseType = Convert.ToInt32(drTemp["phase_type_id"]);
                    cboPhaseType.SelectedValue = iPhaseType;
                    txtCurrentPhase.Text = ctCodeTables.GetCodeDescFromID(iPhaseType, (int)MethEnumerators.CodeTableTypes.ctPhaseTypes);

                    // A null dose column skips the assignment, so the field keeps whatever value
                    // it already held. The same holds for max_dose below.
                    if (drTemp["dose1"] != System.DBNull.Value)
                        iDose1 = Convert.ToDouble(drTemp["dose1"]);

                    if (drTemp["dose2"] != System.DBNull.Value)
                        iDose2 = Convert.ToDouble(drTemp["dose2"]);

                    if (drTemp["dose3"] != System.DBNull.Value)
                        iDose3 = Convert.ToDouble(drTemp["dose3"]);

                    if (drTemp["dose4"] != System.DBNull.Value)
                        iDose4 = Convert.ToDouble(drTemp["dose4"]);

                    // The text boxes show the cached doses with default double formatting, so 30
                    // shows as "30" and 12.5 as "12.5".
                    txt1.Text = iDose1.ToString();
                    txt2.Text = iDose2.ToString();
                    txt3.Text = iDose3.ToString();
                    txt4.Text = iDose4.ToString();

                    if (drTemp["max_dose"] != System.DBNull.Value)
                        dMaxDose = Convert.ToDouble(drTemp["max_dose"]);

                    this.txtCurrentDoseType.Text = ((App)(MainSDIForm.appObject)).CodeTables.GetCodeDescFromID(this.iCurrentDoseType, (int)MethEnumerators.CodeTableTypes.ctDoseTypes);
                    // The label names the drug and dose type only when the main form has a current
                    // patient id above zero, and falls back to a generic label otherwise.
                    if (MainSDIForm.CurrentPatientID > 0)
                    {
                        this.lblTotalDose.Text = "Patient's Current Dose Amount(s) of " + this.txtCurrentDrugType.Text + " " + this.txtCurrentDoseType.Text + " - Includes Splits:";
                    }
                    else
                    {
                        this.lblTotalDose.Text = "Patient's Current Dose Amount(s) - Includes Splits:";
                    }

                    // With no recorded dose change, the previous dose shown is the current dosage,
                    // because there is no earlier amount to show.
                    if (drTemp["dose_change_date"] == System.DBNull.Value)
                    {
                        txtLastDoseChange.Text = "Never Changed";
                        txtPreviousDose.Text = drTemp["current_dosage"].ToString() + " mgs.";
                    }
                    else
                    {
                        txtLastDoseChange.Text = Convert.ToDateTime(drTemp["dose_change_date"]).ToShortDateString();
                        txtPreviousDose.Text = drTemp["previous_dose_amt"].ToString() + " mgs.";
                    }

                    // Enables the order-entry sections. SetOrderMode runs later in Initialize and
                    // may disable them again for Review mode.
                    this.EnableSections(true);

                    // Fetches inventory dispense data for the patient's current drug and dose
                    // type, blocking in the same way as the data call above.
                    invDispense = Task.Run(() => InventoryDispenseServiceWrapper.GetInventoryDispense(iCurrentDrugType, iCurrentDoseType)).Result;

                    bHasDoseInfo = true;
                }
                else
                {
                    // With no dosing row, every dose and date field is cleared and all editing
                    // sections are disabled, so no order can be entered.
                    txtLastDoseChange.Text = "";
                    lblOrderDate.Text = "Order Entry Date:";
                    txtOrderDate.Text = "";
                    txtEnteredBy.Text = "";
                    txtIntakeDose.Text = "";
                    txtCurrentDose.Text = "";
                    txtPreviousDose.Text = "";
                    txtIntakeDate.Text = "";
                    txtRetDate.Text = "";

                    bHasDoseInfo = false;
                    this.EnableSections(false);

                    // The warning is skipped when the patient id is 0, so loading the form without
                    // a patient shows no message.
                    if (mlPatientId != 0)
                        MessageBox.Show("This patient has no dosing information. Orders are not allowed for this patient untill dosing information is entered", "No Dosing Info");
                }
            }
            catch (TortaraException objTortaraExc)
            {
                // A framework exception gets this method pushed onto its call stack and is
                // rethrown. Any other exception is wrapped in a new TortaraException that carries
                // the method name.
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                // SQL errors have their own catch but are wrapped the same way as any other
                // exception. The general Exception catch must stay last, or it would take these
                // first.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                // Runs on success and on every exception path, so the cursor never stays as a wait
                // cursor.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the current-dose text. A split dose is shown as the amounts joined by slashes,
        /// and a non-split dose as current_dosage. Examples: doses 30,0,20,0 give "30/0/20 mgs";
        /// 40,20,0,0 give "40/20 mgs"; 0,0,0,0 give "0 mgs".
        /// </summary>
        private string GenerateDoseAmtText(System.Data.DataRow dr)
        {
            string METHOD_NAME = "GenerateDoseAmtText";
            try
            {
                // The four dose columns are read only when split_dose is true. A non-split row
                // never touches them.
                if (Convert.ToBoolean(dr["split_dose"]))
                {
                    int dose1 = Convert.ToInt32(dr["dose1"]);
                    int dose2 = Convert.ToInt32(dr["dose2"]);
                    int dose3 = Convert.ToInt32(dr["dose3"]);
                    int dose4 = Convert.ToInt32(dr["dose4"]);

                    string strDose = "";

                    // The string is built from right to left: dose4 is appended first, then each
                    // earlier dose is inserted at position 0.
                    if (dose4 > 0) strDose += string.Format("/{0}", dose4);
                    // A zero dose gets a "/0" placeholder only when a later dose is positive.
                    // Zeros after the last positive dose are dropped, so 40,20,0,0 does not end in
                    // "/0/0".
                    if (dose3 == 0 && dose4 > 0) strDose = strDose.Insert(0, "/0");
                    else if (dose3 > 0) strDose = strDose.Insert(0, string.Format("/{0}", dose3));

                    if (dose2 == 0 && (dose3 > 0 || dose4 > 0)) strDose = strDose.Insert(0, "/0");
                    else if (dose2 > 0) strDose = strDose.Insert(0, string.Format("/{0}", dose2));

                    // dose1 is always written at the front. The first branch only covers dose1 of
                    // 0 with dose2 positive, and the else writes dose1 even when it is 0.
                    if (dose1 == 0 && dose2 > 0) strDose = strDose.Insert(0, "0");
                    else strDose = strDose.Insert(0, string.Format("{0}", dose1));

                    // The split form ends in " mgs" with no period, while the non-split form below
                    // ends in " mgs.".
                    strDose += " mgs";

                    return strDose;
                }
                else
                {
                    return dr["current_dosage"].ToString() + " mgs.";
                }
            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Turns the order-entry controls on or off together: the tab and reasons panels, the
        /// recommendations box, and the print, save, clear and comments buttons. RetrieveDosingInfo
        /// calls it depending on whether dosing info exists.
        /// </summary>
        private void EnableSections(bool enable)
        {
            const string METHOD_NAME = "EnableSections";
            try
            {
                pnlTabs.Enabled = enable;
                pnlReasons.Enabled = enable;
                txtRecommendations.Enabled = enable;
                btnPrint.Enabled = enable;
                btnSave.Enabled = enable;
                btnClear.Enabled = enable;
                nbtnComments.Enabled = enable;
            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Runs the full load in a fixed order. ParseArguments must come before RetrieveDosingInfo,
        /// which needs mlPatientId, and before SetOrderMode, which needs miOrderMode. SetOrderMode
        /// must come after RetrieveDosingInfo so its mode settings win over EnableSections.
        /// </summary>
        private void Initialize(params object[] arguments)
        {
            const string METHOD_NAME = "Initialize";

            try
            {
                // Both takeout boxes are capped by the same MaximumTakeoutsAllowed preference.
                txtSpecialTakeouts.MaxValue = ((App)(MainSDIForm.appObject)).Preferences.GetIntPreference("MaximumTakeoutsAllowed");
                txtTotalTakeouts.MaxValue = ((App)(MainSDIForm.appObject)).Preferences.GetIntPreference("MaximumTakeoutsAllowed");
                _doctorIsRequired = ((App)(MainSDIForm.appObject)).Preferences.GetBoolPreference("RequireDoctorOnOrders");

                // The inactive-state lock is applied before the rest of the setup.
                checkInactive();

                dteProcessDate.BindableValue = null;
                IsPatientAware = true;
                IsDoseInfoAware = true;
                ctCodeTables = ((App)(MainSDIForm.appObject)).CodeTables;
                Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);

                // With fewer than three arguments, miOrderMode keeps whatever value it already
                // held.
                ParseArguments(arguments); // sets order mode

                doseTypeCollection = MainSDIForm.doseTypeCollection;
                checkSplitDosePref();
                // bLoading stays true while combos, dosing info and the grid load. Display clears
                // it after Initialize returns.
                bLoading = true;
                LoadListsAndCombos();
                RetrieveDosingInfo();
                InitGrid();

                SetOrderMode(miOrderMode);

                // New orders show the current user as "Entered By". Existing orders show the last
                // modifier instead.
                if (miOrderMode == MethEnumerators.OrderMode.New)
                {
                    lblEnteredBy.Text = "Entered By:";
                    lblEnteredBy.Width = 64;
                    // The text box moves right as its label widens, from width 64 to 91 in the
                    // else branch, so the two do not overlap.
                    txtEnteredBy.Location = new System.Drawing.Point(573, 16);
                    txtEnteredBy.Text = Solsalio.Common.Common.GetUserFullNameFromActualId(MainSDIForm.Server, ((App)(MainSDIForm.appObject)).UserID);
                }
                else if (objOrder != null)
                {

                    int modified_by = 0;

                    // Falls back to the creator when iModBy is 0 or negative, meaning the order
                    // has no recorded modifier.
                    if (objOrder.iModBy > 0)
                    {
                        modified_by = objOrder.iModBy;
                    }
                    else
                    {
                        modified_by = objOrder.iCreatedBy;
                    }

                    lblEnteredBy.Text = "Last Modified By:";
                    lblEnteredBy.Width = 91;
                    txtEnteredBy.Location = new System.Drawing.Point(598, 16);
                    txtEnteredBy.Text = Solsalio.Common.Common.GetUserFullNameFromActualId(MainSDIForm.Server, (long)modified_by);
                }

                // Security checks run after all mode settings, then the form is shown last.
                CheckSecurity();
                this.Show();
            }
            catch (TortaraException theError)
            {
                theError.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw theError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Enables dose columns 2 to 4 in the four dose-change rows, the change-by boxes and the
        /// stop-at boxes according to the split-dosing preferences. Column 1 is explicitly enabled
        /// only when split dosing is allowed.
        /// </summary>
        private void checkSplitDosePref()
        {
            const string METHOD_NAME = "checkSplitDosePref";

            try
            {
                int iAllowedDoses;

                // With split dosing off, columns 2 to 4 are disabled, their labels are reset to
                // plain numbers, and the current-dose boxes 2 to 4 show " -- ".
                if (!((App)(MainSDIForm.appObject)).Preferences.GetBoolPreference("AllowSplitDosing"))
                {
                    this.lblNote.Visible = false;

                    this.txtDC1NewDose2.Enabled = this.txtDC1NewDose3.Enabled = this.txtDC1NewDose4.Enabled = false;
                    this.txtDC2NewDose2.Enabled = this.txtDC2NewDose3.Enabled = this.txtDC2NewDose4.Enabled = false;
                    this.txtDC3NewDose2.Enabled = this.txtDC3NewDose3.Enabled = this.txtDC3NewDose4.Enabled = false;
                    this.txtDC4NewDose2.Enabled = this.txtDC4NewDose3.Enabled = this.txtDC4NewDose4.Enabled = false;

                    this.lbl2.Text = this.lblDC12.Text = this.lblDC22.Text = this.lblDC32.Text = this.lblDC42.Text = "2";
                    this.lbl3.Text = this.lblDC13.Text = this.lblDC23.Text = this.lblDC33.Text = this.lblDC43.Text = "3";
                    this.lbl4.Text = this.lblDC14.Text = this.lblDC24.Text = this.lblDC34.Text = this.lblDC44.Text = "4";

                    this.txt2.Text = this.txt3.Text = this.txt4.Text = " -- ";
                    this.txtChangeBy2.Enabled = false;
                    this.txtChangeBy3.Enabled = false;
                    this.txtChangeBy4.Enabled = false;

                    this.txtStopDoseAt2.Enabled = false;
                    this.txtStopDoseAt3.Enabled = false;
                    this.txtStopDoseAt4.Enabled = false;
                }
                else
                {
                    // MaxSplitDoses sets how many columns are usable. For example, a value of 3
                    // enables columns 2 and 3 and disables 4, and any value of 1 or less leaves
                    // only column 1 enabled.
                    iAllowedDoses = ((App)(MainSDIForm.appObject)).Preferences.GetIntPreference("MaxSplitDoses");

                    txtDC1NewDose1.Enabled = true;
                    txtDC2NewDose1.Enabled = true;
                    txtDC3NewDose1.Enabled = true;
                    txtDC4NewDose1.Enabled = true;

                    this.txtChangeBy1.Enabled = true;
                    this.txtStopDoseAt1.Enabled = true;

                    txtDC1NewDose2.Enabled = iAllowedDoses >= 2 ? true : false;
                    txtDC1NewDose3.Enabled = iAllowedDoses >= 3 ? true : false;
                    txtDC1NewDose4.Enabled = iAllowedDoses >= 4 ? true : false;

                    txtDC2NewDose2.Enabled = iAllowedDoses >= 2 ? true : false;
                    txtDC2NewDose3.Enabled = iAllowedDoses >= 3 ? true : false;
                    txtDC2NewDose4.Enabled = iAllowedDoses >= 4 ? true : false;

                    txtDC3NewDose2.Enabled = iAllowedDoses >= 2 ? true : false;
                    txtDC3NewDose3.Enabled = iAllowedDoses >= 3 ? true : false;
                    txtDC3NewDose4.Enabled = iAllowedDoses >= 4 ? true : false;

                    txtDC4NewDose2.Enabled = iAllowedDoses >= 2 ? true : false;
                    txtDC4NewDose3.Enabled = iAllowedDoses >= 3 ? true : false;
                    txtDC4NewDose4.Enabled = iAllowedDoses >= 4 ? true : false;

                    txtChangeBy2.Enabled = iAllowedDoses >= 2 ? true : false;
                    txtChangeBy3.Enabled = iAllowedDoses >= 3 ? true : false;
                    txtChangeBy4.Enabled = iAllowedDoses >= 4 ? true : false;


                    txtStopDoseAt2.Enabled = iAllowedDoses >= 2 ? true : false;
                    txtStopDoseAt3.Enabled = iAllowedDoses >= 3 ? true : false;
                    txtStopDoseAt4.Enabled = iAllowedDoses >= 4 ? true : false;
                }


            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// When the main form reports the patient as inactive, every control in pnlMain is locked
        /// except the close button, so the form can still be dismissed.
        /// </summary>
        private void checkInactive()
        {
            const string METHOD_NAME = "checkInactive";

            try
            {
                if (MainSDIForm.isInactive)
                {
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlMain, true);
                    this.btnClose.Enabled = true;
                }
                else
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlMain, false);

            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Reads positional arguments: [0] the patient id, stored in both mlPatientId and
        /// PatientID; [1] the order id; [2] the order mode; [3] the order type. Each extra argument
        /// adds one field.
        /// </summary>
        private void ParseArguments(params object[] arguments)
        {
            const string METHOD_NAME = "ParseArguments";

            try
            {
                // No default case exists, so zero arguments or more than four leave every field
                // unchanged. Arguments may be strings, since Convert.ToInt32 parses them, and a
                // non-numeric one throws and is wrapped below.
                switch (arguments.Length)
                {
                    case 1:
                        mlPatientId = Convert.ToInt32(arguments[0]);
                        PatientID = Convert.ToInt32(arguments[0]);
                        break;

                    case 2:
                        mlPatientId = Convert.ToInt32(arguments[0]);
                        PatientID = Convert.ToInt32(arguments[0]);
                        mlOrderId = Convert.ToInt32(arguments[1]);
                        break;

                    case 3:
                        mlPatientId = Convert.ToInt32(arguments[0]);
                        PatientID = Convert.ToInt32(arguments[0]);
                        mlOrderId = Convert.ToInt32(arguments[1]);
                        // The integer cast to the enum has no range check, so any number is
                        // accepted as a mode.
                        miOrderMode = ((Common.MethEnumerators.OrderMode)(Convert.ToInt32(arguments[2])));
                        break;

                    case 4:
                        mlPatientId = Convert.ToInt32(arguments[0]);
                        PatientID = Convert.ToInt32(arguments[0]);
                        mlOrderId = Convert.ToInt32(arguments[1]);
                        miOrderMode = ((Common.MethEnumerators.OrderMode)(Convert.ToInt32(arguments[2])));
                        miOrderType = ((Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes)(Convert.ToInt32(arguments[3])));
                        break;
                }
            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// The parameter shadows the miOrderMode field, so the mode passed in decides the settings,
        /// while the combo value comes from the miOrderType field. Every mode except New also ends
        /// by calling RetrieveOrder.
        /// </summary>
        private void SetOrderMode(MethEnumerators.OrderMode miOrderMode)
        {
            const string METHOD_NAME = "SetOrderMode";

            try
            {
                // New mode leaves the order combo editable, defaults it to 3 and disables printing
                // until an order exists.
                if (miOrderMode == MethEnumerators.OrderMode.New)
                {
                    this.btnPrint.Enabled = false;
                    this.cboOrder.SelectedValue = 3;
                }
                else
                {
                    // Review mode is read-only except for printing and closing.
                    if (miOrderMode == MethEnumerators.OrderMode.Review)
                    {
                        pnlTabs.Enabled = false;
                        pnlReasons.Enabled = false;
                        btnClose.Enabled = true;
                        txtRecommendations.Enabled = false;
                        btnClose.Enabled = true;
                        pnlBtns.Enabled = true;
                        btnPrint.Enabled = true;
                        btnSave.Enabled = false;
                        btnClear.Enabled = false;
                        nbtnComments.Enabled = false;
                        cboDoctor.Enabled = false;
                        chkVerbal.Enabled = false;
                    }

                    // The order combo is locked for every existing order, whether in Review or
                    // Verify mode.
                    cboOrder.Enabled = false;

                    // Verify mode re-enables only the doctor and verbal fields, leaving the other
                    // sections as EnableSections left them.
                    if (miOrderMode == MethEnumerators.OrderMode.Verify)
                    {
                        cboDoctor.Enabled = true;
                        chkVerbal.Enabled = true;
                    }


                    // Maps the order type to a combo value. Several types share one value; for
                    // example, Prescription, SplitDose, EnterSplitDose, EnterPrescription and
                    // RefusalOfMethadoneNoComment all select 2. A type not listed leaves the
                    // selection unchanged.
                    switch (miOrderType)
                    {
                        case OrderTypes.Permanent:
                            this.cboOrder.SelectedValue = 6;
                            break;
                        case OrderTypes.Takeout:
                            this.cboOrder.SelectedValue = 3;
                            break;
                        case OrderTypes.Prescription:
                            this.cboOrder.SelectedValue = 2;
                            break;
                        case OrderTypes.AddTakeout:
                            this.cboOrder.SelectedValue = 5;
                            break;
                        case OrderTypes.SplitDose:
                            this.cboOrder.SelectedValue = 2;
                            break;
                        case OrderTypes.EnterSplitDose:
                            this.cboOrder.SelectedValue = 2;
                            break;
                        case OrderTypes.Refill:
                            this.cboOrder.SelectedValue = 4;
                            break;
                        case OrderTypes.EnterDose:
                            this.cboOrder.SelectedValue = 5;
                            break;
                        case OrderTypes.EnterTakeout:
                            this.cboOrder.SelectedValue = 5;
                            break;
                        case OrderTypes.EnterPrescription:
                            this.cboOrder.SelectedValue = 2;
                            break;
                        case OrderTypes.RefusalOfMethadone:
                            this.cboOrder.SelectedValue = 1;
                            break;
                        case OrderTypes.RefusalOfMethadoneNoComment:
                            this.cboOrder.SelectedValue = 2;
                            break;
                    }
                    // retrieve the order info for review mode

                    RetrieveOrder();
                }


            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }

        }

        #region base class overrides



        /// <summary>
        /// A refresh re-parses the arguments and reapplies the order mode without calling
        /// Initialize, so dosing info, lists and the grid are not reloaded. A non-refresh call goes
        /// through Display for a full load.
        /// </summary>
        public override void SearchDisplay(bool RefreshDisplay, params object[] arguments)
        {
            const string METHOD_NAME = "SearchDisplay";

            try
            {
                // The main form's current patient is set from the first argument before either
                // path runs.
                if (arguments.Length > 0)
                    MainSDIForm.SetPatient(Convert.ToInt32(arguments[0]));

                if (RefreshDisplay)
                {
                    ParseArguments(arguments);
                    // The refresh path needs at least three arguments. A third argument of 1 or 8
                    // selects Verify, and any other value selects Review, in place of the mode
                    // ParseArguments stored.
                    if (Convert.ToInt16(arguments[2]) == 1 || Convert.ToInt16(arguments[2]) == 8)
                        SetOrderMode(Solsalio.Common.MethEnumerators.OrderMode.Verify);
                    else
                        SetOrderMode(Solsalio.Common.MethEnumerators.OrderMode.Review);
                }
                else
                {
                    Display(arguments);
                }
            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Runs Initialize with the main panel hidden and bLoading set, then clears bLoading. The
        /// panel is shown again in the finally block even if Initialize throws.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            const string METHOD_NAME = "Display";

            try
            {
                bLoading = true;
                this.pnlMain.Visible = false;

                // The string array is passed as the object array by array covariance, so
                // Initialize receives the same arguments.
                Object[] oArgs = arguments;

                this.Initialize(oArgs);
                // bLoading is cleared only after Initialize returns normally. If Initialize
                // throws, bLoading stays true.
                bLoading = false;
                // Only New orders call SwitchOrderType, and only once loading has finished.
                if (miOrderMode == MethEnumerators.OrderMode.New)
                    SwitchOrderType();

            }
            catch (TortaraException objTortaraExc)
            {
                objTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw objTortaraExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        #endregion
    }
}
