/*
 * Sets up the dosing form for the current dose: which of the four dose slots can be edited, which
 * split-dose banner appears, and what the charge, balance and due-back labels show.
 * SplitDosewithTakeouts reads the dose amounts in this.dose.doseInfo, iMaxDoseNumber and the guest
 * flag, and blanks and disables the slots that are not being dosed now. RefreshDayLabels reads the
 * takeout-day count, the return date and this.dose.paymentInfo, and works out how many days to
 * charge and what to show for each charge option. Both methods end with SecuritySetting. Both
 * report any failure as a TortaraException.
 */
namespace Solsalio.Client {
    using System;

    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm {

        /// <summary>
        /// The slot count N is 4 when dblDose4 &gt; 0, otherwise 3 when dblDose3 &gt; 0, otherwise
        /// 2. iMaxDoseNumber k is treated as the slot before the current one: the banner reads
        /// "Split Dose k+1 of N", and every other slot up to N is blanked and disabled. When
        /// takeout days are set, the same choice is made first, and then slots 2 to 4 are reopened
        /// and refilled.
        /// </summary>
        private void SplitDosewithTakeouts() {
            // This is the name recorded with CLASS_NAME in any exception that leaves this method,
            // so it must match the method's real name.
            const string METHOD_NAME = "SplitDosewithTakeouts()";

            try {
                // When IsPatientEarly reports true, the form is left exactly as it is. Because the
                // return comes before the end of the method, SecuritySetting does not run either.
                if (this.IsPatientEarly()) {
                    return;
                }

                // Any positive takeout-day count takes this branch, whatever iMaxDoseNumber is. A
                // count of zero falls to the in-clinic branches below, where each value of
                // iMaxDoseNumber from 0 to 3 has its own case.
                if (this.nudTODays.Value > 0) {
                    // An iMaxDoseNumber of zero or less skips slot selection here and goes
                    // straight to reopening and refilling slots 2 to 4.
                    if (this.dose.iMaxDoseNumber > 0) {
                        // Example: k = 1, dblDose4 = 0 and dblDose3 = 2.5 give "Split Dose 2 of
                        // 3", blank and disable slots 1 and 3, and enable undo. Slot 3 is reopened
                        // and refilled a few steps later in this branch.
                        if (this.dose.iMaxDoseNumber == 1) {
                            this.lblSpecialMessage.Visible = true;

                            if (this.dose.doseInfo.dblDose4 > 0) {
                                // A guest doser gets the same slot layout. Only the banner text
                                // changes, gaining the "Guest Doser - " prefix.
                                if (this.dose.bGuestDosingHere) {
                                    this.lblSpecialMessage.Text = "Guest Doser - Split Dose 2 of 4";
                                }
                                else {
                                    this.lblSpecialMessage.Text = "Split Dose 2 of 4";
                                }

                                ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose4)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose4)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose4)).Text = "";
                                ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                            }
                            else if (this.dose.doseInfo.dblDose3 > 0) {
                                // With three doses, slot 4 is not touched here, because N stops at
                                // 3.
                                if (this.dose.bGuestDosingHere) {
                                    this.lblSpecialMessage.Text = "Guest Doser - Split Dose 2 of 3";
                                }
                                else {
                                    this.lblSpecialMessage.Text = "Split Dose 2 of 3";
                                }

                                ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                                ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                            }
                            else {
                                // This else also covers a prescription with only dblDose1 and
                                // dblDose2, since dblDose2 itself is never tested. Here only slot
                                // 1 is cleared.
                                if (this.dose.bGuestDosingHere) {
                                    this.lblSpecialMessage.Text = "Guest Doser - Split Dose 2 of 2";
                                }
                                else {
                                    this.lblSpecialMessage.Text = "Split Dose 2 of 2";
                                }

                                ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                                ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                            }
                        }
                        else if (this.dose.iMaxDoseNumber == 2) {
                            // For k = 2 the guest check comes before the
                            // UsePrescriptionBasedDosing preference, so a guest always sees the
                            // split wording. For anyone else, the preference replaces "Split Dose
                            // 3 of N" with "Additional Dose 1".
                            this.lblSpecialMessage.Visible = true;

                            if (this.dose.doseInfo.dblDose4 > 0) {
                                if (this.dose.bGuestDosingHere) {
                                    this.lblSpecialMessage.Text = "Guest Doser - Split Dose 3 of 4";
                                }
                                else if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing")) {
                                    this.lblSpecialMessage.Text = "Additional Dose 1";
                                }
                                else {
                                    this.lblSpecialMessage.Text = "Split Dose 3 of 4";
                                }

                                ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose4)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose4)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose4)).Text = "";
                                ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                            }
                            else if (this.dose.doseInfo.dblDose3 > 0) {
                                // Slot 3 stays open here. If dblDose3 is not above zero either, no
                                // case matches, so no slot is cleared and undo keeps its earlier
                                // state. The banner was already made visible above.
                                if (this.dose.bGuestDosingHere) {
                                    this.lblSpecialMessage.Text = "Guest Doser - Split Dose 3 of 3";
                                }
                                else if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing")) {
                                    this.lblSpecialMessage.Text = "Additional Dose 1";
                                }
                                else {
                                    this.lblSpecialMessage.Text = "Split Dose 3 of 3";
                                }

                                ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                                ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                            }
                        }
                        else if (this.dose.iMaxDoseNumber == 3) {
                            // k = 3 has a case only when a fourth dose exists. Then slot 4 is the
                            // only slot left open, and under the preference the wording is
                            // "Additional Dose 2".
                            this.lblSpecialMessage.Visible = true;

                            if (this.dose.doseInfo.dblDose4 > 0) {
                                if (this.dose.bGuestDosingHere) {
                                    this.lblSpecialMessage.Text = "Guest Doser - Split Dose 4 of 4";
                                }
                                else if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing")) {
                                    this.lblSpecialMessage.Text = "Additional Dose 2";
                                }
                                else {
                                    this.lblSpecialMessage.Text = "Split Dose 4 of 4";
                                }

                                ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                                ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                                ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                                ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                            }
                        }
                    }

                    //enable the other text fields
                    ((System.Windows.Forms.Control)(this.lblDose2)).Enabled = true;
                    ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = true;
                    ((System.Windows.Forms.Control)(this.lblDose3)).Enabled = true;
                    ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = true;
                    ((System.Windows.Forms.Control)(this.lblDose4)).Enabled = true;
                    ((System.Windows.Forms.Control)(this.txtDose4)).Enabled = true;

                    // A zero dose shows as an empty label and box rather than "0". Otherwise both
                    // get the double's ToString text, which follows the current culture's number
                    // format.
                    if (this.dose.doseInfo.dblDose2.ToString().Length > 0 && this.dose.doseInfo.dblDose2 != 0) {
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = this.dose.doseInfo.dblDose2.ToString();
                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = this.dose.doseInfo.dblDose2.ToString();
                    }
                    else {
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                    }

                    if (this.dose.doseInfo.dblDose3.ToString().Length > 0 && this.dose.doseInfo.dblDose3 != 0) {
                        ((System.Windows.Forms.Control)(this.lblDose3)).Text = this.dose.doseInfo.dblDose3.ToString();
                        ((System.Windows.Forms.Control)(this.txtDose3)).Text = this.dose.doseInfo.dblDose3.ToString();
                    }
                    else {
                        ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                    }

                    if (this.dose.doseInfo.dblDose4.ToString().Length > 0 && this.dose.doseInfo.dblDose4 != 0) {
                        ((System.Windows.Forms.Control)(this.lblDose4)).Text = this.dose.doseInfo.dblDose4.ToString();
                        ((System.Windows.Forms.Control)(this.txtDose4)).Text = this.dose.doseInfo.dblDose4.ToString();
                    }
                    else {
                        ((System.Windows.Forms.Control)(this.lblDose4)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose4)).Text = "";
                    }

                    // FillSingleDosesCollection is called only when an inventory dispense object
                    // exists. It runs before the milligram total is recalculated on the next line.
                    if (this.inventoryDispense != null) {
                        this.FillSingleDosesCollection();
                    }

                    ((System.Windows.Forms.Control)(this.lblTotalMgs)).Text = this.CalculateTotalMgs().ToString();
                    // On the takeout path the banner ends hidden, whatever text was set above.
                    // What remains of the slot selection is the cleared slot 1 and the undo button
                    // state.
                    this.lblSpecialMessage.Visible = false;
                }
                else if (this.dose.iMaxDoseNumber == 0) {
                    // First dose in clinic (k = 0): only slot 1 stays open, and slots 2 to N are
                    // blanked and disabled. Unlike the cases for k = 1 to 3, this case does not
                    // touch the undo button.
                    this.lblSpecialMessage.Visible = true;
                    // Example: dblDose4 = 5 gives "Split Dose 1 of 4" and disables slots 2, 3 and
                    // 4, whatever dblDose3 holds.
                    if (this.dose.doseInfo.dblDose4 > 0) {
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 1 of 4";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 1 of 4";
                        }

                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose4)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose4)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose4)).Text = "";
                    }
                    else if (this.dose.doseInfo.dblDose3 > 0) {
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 1 of 3";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 1 of 3";
                        }

                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                    }
                    else {
                        // When neither dblDose4 nor dblDose3 is above zero, "Split Dose 1 of 2" is
                        // shown and only slot 2 is disabled.
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 1 of 2";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 1 of 2";
                        }

                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                    }
                }
                else if (this.dose.iMaxDoseNumber == 1) {
                    // This has the same layout as the takeout case for k = 1. Here, though, the
                    // slots are not reopened afterwards, so slot 2 alone stays editable.
                    this.lblSpecialMessage.Visible = true;
                    if (this.dose.doseInfo.dblDose4 > 0) {
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 2 of 4";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 2 of 4";
                        }

                        ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose4)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose4)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose4)).Text = "";
                        ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                    }
                    else if (this.dose.doseInfo.dblDose3 > 0) {
                        // With three doses, slot 2 stays open and slots 1 and 3 are blanked.
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 2 of 3";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 2 of 3";
                        }
                        ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                        ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                    }
                    else {
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 2 of 2";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 2 of 2";
                        }

                        ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                        ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                    }
                }
                else if (this.dose.iMaxDoseNumber == 2) {
                    // k = 2 in clinic leaves slot 3 open. As on the takeout path, there is no case
                    // when neither dblDose4 nor dblDose3 is above zero.
                    this.lblSpecialMessage.Visible = true;

                    if (this.dose.doseInfo.dblDose4 > 0) {
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 3 of 4";
                        }
                        else if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing")) {
                            this.lblSpecialMessage.Text = "Additional Dose 1";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 3 of 4";
                        }

                        ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose4)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose4)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose4)).Text = "";
                        ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                    }
                    else if (this.dose.doseInfo.dblDose3 > 0) {
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 3 of 3";
                        }
                        else if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing")) {
                            this.lblSpecialMessage.Text = "Additional Dose 1";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 3 of 3";
                        }
                        ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                        ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                    }
                }
                else if (this.dose.iMaxDoseNumber == 3) {
                    // k = 3 in clinic acts only when a fourth dose exists, leaving slot 4 as the
                    // only editable slot. Any other k, such as 4 or a negative value, changes
                    // nothing before SecuritySetting.
                    this.lblSpecialMessage.Visible = true;

                    if (this.dose.doseInfo.dblDose4 > 0) {
                        if (this.dose.bGuestDosingHere) {
                            this.lblSpecialMessage.Text = "Guest Doser - Split Dose 4 of 4";
                        }
                        else if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing")) {
                            this.lblSpecialMessage.Text = "Additional Dose 2";
                        }
                        else {
                            this.lblSpecialMessage.Text = "Split Dose 4 of 4";
                        }

                        ((System.Windows.Forms.Control)(this.txtDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose1)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose1)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose2)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose2)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Text = "";
                        ((System.Windows.Forms.Control)(this.txtDose3)).Enabled = false;
                        ((System.Windows.Forms.Control)(this.lblDose3)).Text = "";
                        ((System.Windows.Forms.ToolStripItem)(this.TSbtnUndoDose)).Enabled = true;
                    }
                }

                // SecuritySetting runs after every enable and disable change above, so this method
                // does not overwrite what it sets. It is skipped after the early return and when
                // an exception is thrown.
                SecuritySetting();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException oNEx) {
                // A TortaraException already carries context, so only this class and method are
                // pushed onto its CallStack before it is rethrown. This catch comes first so the
                // general clauses below do not wrap it a second time.
                oNEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oNEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx) {
                // SQL errors are wrapped in a new TortaraException with an empty message,
                // CLASS_NAME, METHOD_NAME and the original exception as the inner exception.
                Tortara.Framework.ExceptionManagement.TortaraException oNEx =
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, oEx);
                throw oNEx;
            }
            catch (Exception oEx) {
                // Any other failure, such as a conversion or null reference error, is wrapped the
                // same way, so callers get a TortaraException for every failure here.
                Tortara.Framework.ExceptionManagement.TortaraException oNEx =
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, oEx);
                throw oNEx;
            }
        }

        /// <summary>
        /// Recomputes the due-back day count and the charge, third-party, recommended-payment and
        /// balance labels, then enables the dose and print buttons. dosingInClinicToday adds today
        /// to the number of charged days. exception replaces that count with the dosing days
        /// counted from singleDoseCollection.
        /// </summary>
        private void RefreshDayLabels(bool dosingInClinicToday, bool exception) {
            const string METHOD_NAME = "RefreshDayLabels()";

            try {
                // Nothing is refreshed while bIsLoading is set, or when doseInfo is null. In those
                // cases every label and both buttons keep their previous state.
                if (!bIsLoading) {
                    int iDoseCount = 0;

                    if (this.dose.doseInfo != null) {
                        // ValidateDose runs only when a return date is set. It receives the drug
                        // type and the takeout days converted to Int16, so a takeout count beyond
                        // the Int16 range, or a selected value that cannot be converted, throws
                        // and is wrapped below.
                        if (this.dteReturnDate.BindableValue.ToString().Length > 0) {
                            this.ValidateDose(System.Convert.ToInt16(this.cboDrugType.SelectedValue), System.Convert.ToDateTime(this.dteReturnDate.BindableValue), System.Convert.ToInt16(this.nudTODays.Value), MainSDIForm.CurrentDate, this.dose.doseInfo.bDoseInClinic);
                        }

                        if (this.lblDosesDay.Text.Length > 0) {
                            System.Convert.ToInt16(this.lblDosesDay.Text);
                        }

                        if (this.dteReturnDate.BindableValue.ToString().Length > 0) {
                            // lblDueBackIn shows what DateDiff returns for the "d" interval from
                            // the current date to the return date, converted to Int16. With no
                            // return date, the label keeps its old text.
                            this.lblDueBackIn.Text = System.Convert.ToInt16(Tortara.Framework.Common.CommonMethods.DateDiff(MainSDIForm.CurrentDate, System.Convert.ToDateTime(this.dteReturnDate.BindableValue), "d")).ToString();
                        }

                        // Example: nudTODays = 3 gives an iDoseCount of 4 when dosing in clinic
                        // today and 3 otherwise. When exception is true, the count comes from
                        // GetDosingDaysCount, whatever dosingInClinicToday is.
                        if (dosingInClinicToday) {
                            if (exception) {
                                iDoseCount = this.singleDoseCollection.GetDosingDaysCount(singleDoseCollection);
                            }
                            else {
                                iDoseCount = System.Convert.ToInt16(this.nudTODays.Value) + 1;
                            }
                        }
                        else {
                            if (exception) {
                                iDoseCount = this.singleDoseCollection.GetDosingDaysCount(singleDoseCollection);
                            }
                            else {
                                iDoseCount = System.Convert.ToInt16(this.nudTODays.Value);
                            }
                        }

                        // Charge option 1 bills by counted day, multiplying both per-day rates by
                        // iDoseCount. Example: charge_per_day 10, iDoseCount 4 and current_balance
                        // -15 give a patient charge of 40 and a recommended payment of 25, shown
                        // in red.
                        if (this.dose.paymentInfo.charge_option_id == 1) {
                            this.lblPatientCharge.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString((this.dose.paymentInfo.charge_per_day * iDoseCount));
                            this.lbl3rdParty.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString((this.dose.paymentInfo.insurance_charge_per_day * iDoseCount));
                            
                            // When the charge plus the balance is zero or negative (for example, a
                            // balance of -50 against a charge of 40), the recommended payment
                            // shows 0 in RoyalBlue instead of a negative amount.
                            if (((this.dose.paymentInfo.charge_per_day * iDoseCount) + this.dose.paymentInfo.current_balance) > 0) {
                                this.lblRecPmt.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(((this.dose.paymentInfo.charge_per_day * iDoseCount) + this.dose.paymentInfo.current_balance));
                                this.lblRecPmt.ForeColor = System.Drawing.Color.Red;
                            }
                            else {
                                this.lblRecPmt.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(0);
                                this.lblRecPmt.ForeColor = System.Drawing.Color.RoyalBlue;
                            }

                            this.lblChargeOnDisplay.Visible = false;
                            this.lblChargeOn.Visible = false;
                        }
                        else {
                            // Any other option, including 0, shows the per-day rates without
                            // multiplying them. The recommended payment is the current balance
                            // when that balance is positive.
                            this.lblPatientCharge.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(this.dose.paymentInfo.charge_per_day);
                            this.lbl3rdParty.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(this.dose.paymentInfo.insurance_charge_per_day);
                            if (this.dose.paymentInfo.current_balance > 0) {
                                this.lblRecPmt.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(this.dose.paymentInfo.current_balance);
                                this.lblRecPmt.ForeColor = System.Drawing.Color.Red;
                            }
                            else {
                                this.lblRecPmt.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(0);
                                this.lblRecPmt.ForeColor = System.Drawing.Color.RoyalBlue;
                            }

                            // These labels stay visible for options other than 1, 2 and 3, and
                            // lblChargeOn keeps whatever text it had.
                            this.lblChargeOnDisplay.Visible = true;
                            this.lblChargeOn.Visible = true;
                        }

                        // A positive balance is shown in red and zero or a credit in RoyalBlue,
                        // the same colour rule as the recommended payment.
                        this.lblCurrentBalance.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(this.dose.paymentInfo.current_balance);
                        if (this.dose.paymentInfo.current_balance > 0) {
                            this.lblCurrentBalance.ForeColor = System.Drawing.Color.Red;
                        }
                        else {
                            this.lblCurrentBalance.ForeColor = System.Drawing.Color.RoyalBlue;
                        }

                        if (this.dose.paymentInfo.charge_option_id > 0) {
                            // Code table 6 supplies the description of the charge option. For an
                            // option of 0 or below, lblChargeOption keeps its previous text.
                            this.lblChargeOption.Text = MainSDIForm.appObject.CodeTables.GetCodeDescFromID(this.dose.paymentInfo.charge_option_id, 6);
                        }

                        if (this.dose.paymentInfo.charge_option_id == 1) {
                            this.lblChargeOnDisplay.Visible = false;
                            this.lblChargeOn.Visible = false;
                        }

                        // Option 2 names a weekday from code table 9. lblChargeOn turns red when
                        // today's DayOfWeek number, with Sunday as 0 and Saturday as 6, equals
                        // charge_day_id.
                        if (this.dose.paymentInfo.charge_option_id == 2) {
                            this.lblChargeOnDisplay.Visible = true;
                            this.lblChargeOn.Visible = true;
                            if (this.dose.paymentInfo.charge_day_id > 0) {
                                this.lblChargeOn.Text = MainSDIForm.appObject.CodeTables.GetCodeDescFromID(this.dose.paymentInfo.charge_day_id, 9);
                            }
                            else {
                                this.lblChargeOn.Text = "";
                            }

                            if (System.Convert.ToInt16(MainSDIForm.CurrentDate.DayOfWeek) == this.dose.paymentInfo.charge_day_id) {
                                this.lblChargeOn.ForeColor = System.Drawing.Color.Red;
                            }
                            else {
                                this.lblChargeOn.ForeColor = System.Drawing.Color.RoyalBlue;
                            }
                        }
                        else if (this.dose.paymentInfo.charge_option_id == 3) {
                            // Option 3 charges monthly. The label shows monthly_charge_day and
                            // turns red when the current date's day of the month, from 1 to 31,
                            // equals it.
                            this.lblChargeOnDisplay.Visible = true;
                            this.lblChargeOn.Visible = true;
                            this.lblChargeOn.Text = this.dose.paymentInfo.monthly_charge_day.ToString();
                            if (MainSDIForm.CurrentDate.Day == this.dose.paymentInfo.monthly_charge_day) {
                                this.lblChargeOn.ForeColor = System.Drawing.Color.Red;
                            }
                            else {
                                this.lblChargeOn.ForeColor = System.Drawing.Color.RoyalBlue;
                            }
                        }

                        // The dose and print buttons are enabled only after every label is filled.
                        // SecuritySetting then runs last, so this method does not overwrite what
                        // it sets.
                        this.btnDose.Enabled = true;
                        this.btnDosePrint.Enabled = true;
                        SecuritySetting();
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException oNEx) {
                // Context is pushed onto an existing TortaraException as in SplitDosewithTakeouts,
                // so the call stack records this method as well.
                oNEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oNEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx) {
                Tortara.Framework.ExceptionManagement.TortaraException oNEx =
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, oEx);
                throw oNEx;
            }
            catch (Exception oEx) {
                // SQL and other failures, including the Int16 and DateTime conversions above,
                // reach the caller as a new TortaraException that wraps the original.
                Tortara.Framework.ExceptionManagement.TortaraException oNEx =
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, oEx);
                throw oNEx;
            }
        }
    }
}
