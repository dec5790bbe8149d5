/*
 * Checks the dose entries and required fields of the order form during a save, showing a message
 * box and returning false at the first problem found, true when all checks pass. The dose entries
 * form four groups, DC1 to DC4, each with four dose text boxes and a process date picker. One
 * check sums each group and compares successive totals, starting from the current total dose,
 * using the "MaxIncreasDecreaseAmount" preference; another checks each single amount against the
 * current dose type, drug type and location. The two custom-order checks share CheckDoctorRequired
 * and the framework's label helpers for required fields. Each method pushes its frame onto a
 * TortaraException or wraps any other exception, so callers only have to catch TortaraException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Schedule;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Telerik.WinControls;
using Tortara.Framework.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Totals the amounts in each of the four groups and checks each total against the one
        /// before it, starting from _currentTotalDose. It returns the combined result without
        /// showing any message and without looking at the process dates, so the caller decides what
        /// the user sees.
        /// </summary>
        private bool ValidateDosePreferenceWarningValue()
        {
            const string METHOD = "ValidateDosePreferenceWarningValue";
            try
            {
                double dDose1 = Convert.ToDouble(txtDC1NewDose1.Text);
                // The other group totals start at 0, so a group whose boxes are all blank keeps a
                // total of 0, and that 0 ends the comparison chain further down.
                double dDose2 = 0;
                double dDose3 = 0;
                double dDose4 = 0;

                // Blank boxes are skipped by the length test. Text made only of spaces has a
                // nonzero length, though, so it is still parsed and throws.
                if (txtDC1NewDose2.Text.Length > 0)
                {
                    dDose1 = dDose1 + Convert.ToDouble(txtDC1NewDose2.Text);
                }
                if (txtDC1NewDose3.Text.Length > 0)
                {
                    dDose1 = dDose1 + Convert.ToDouble(txtDC1NewDose3.Text);
                }
                if (txtDC1NewDose4.Text.Length > 0)
                {
                    dDose1 = dDose1 + Convert.ToDouble(txtDC1NewDose4.Text);
                }

                // Each later group begins with an assignment rather than an addition, so an empty
                // first box leaves the total at 0 and the remaining boxes add onto that. For
                // example, DC2 boxes "", "20", "", "5" give dDose2 = 25.
                if (txtDC2NewDose1.Text.Length > 0)
                {
                    dDose2 = Convert.ToDouble(txtDC2NewDose1.Text);
                }
                if (txtDC2NewDose2.Text.Length > 0)
                {
                    dDose2 = dDose2 + Convert.ToDouble(txtDC2NewDose2.Text);
                }
                if (txtDC2NewDose3.Text.Length > 0)
                {
                    dDose2 = dDose2 + Convert.ToDouble(txtDC2NewDose3.Text);
                }
                if (txtDC2NewDose4.Text.Length > 0)
                {
                    dDose2 = dDose2 + Convert.ToDouble(txtDC2NewDose4.Text);
                }

                if (txtDC3NewDose1.Text.Length > 0)
                {
                    dDose3 = Convert.ToDouble(txtDC3NewDose1.Text);
                }
                if (txtDC3NewDose2.Text.Length > 0)
                {
                    dDose3 = dDose3 + Convert.ToDouble(txtDC3NewDose2.Text);
                }
                if (txtDC3NewDose3.Text.Length > 0)
                {
                    dDose3 = dDose3 + Convert.ToDouble(txtDC3NewDose3.Text);
                }
                if (txtDC3NewDose4.Text.Length > 0)
                {
                    dDose3 = dDose3 + Convert.ToDouble(txtDC3NewDose4.Text);
                }

                if (txtDC4NewDose1.Text.Length > 0)
                {
                    dDose4 = Convert.ToDouble(txtDC4NewDose1.Text);
                }
                if (txtDC4NewDose2.Text.Length > 0)
                {
                    dDose4 = dDose4 + Convert.ToDouble(txtDC4NewDose2.Text);
                }
                if (txtDC4NewDose3.Text.Length > 0)
                {
                    dDose4 = dDose4 + Convert.ToDouble(txtDC4NewDose3.Text);
                }
                if (txtDC4NewDose4.Text.Length > 0)
                {
                    dDose4 = dDose4 + Convert.ToDouble(txtDC4NewDose4.Text);
                }

                // The first comparison uses the stored current total as the old value and the DC1
                // total as the new value. The preference is read again for each comparison instead
                // of once.
                bool status = Solsalio.Common.Forms.Common.CheckDoseIncreaseOrDecrease(Convert.ToDouble(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaxIncreasDecreaseAmount")),
                            _currentTotalDose, dDose1);
                // Each further comparison runs only when the one before it passed and the next
                // total is above 0. For example, with a current total of 60, DC1 = 70, DC2 blank
                // (0) and DC3 = 90, only 60→70 is checked, and DC3 is never compared.
                if (status && dDose2 > 0)
                {
                    status = Solsalio.Common.Forms.Common.CheckDoseIncreaseOrDecrease(Convert.ToDouble(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaxIncreasDecreaseAmount")),
                            dDose1, dDose2);
                    if (status && dDose3 > 0)
                    {
                        status = Solsalio.Common.Forms.Common.CheckDoseIncreaseOrDecrease(Convert.ToDouble(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaxIncreasDecreaseAmount")),
                            dDose2, dDose3);
                        if (status && dDose4 > 0)
                            status = Solsalio.Common.Forms.Common.CheckDoseIncreaseOrDecrease(Convert.ToDouble(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaxIncreasDecreaseAmount")),
                            dDose3, dDose4);
                    }
                }
                // True means every comparison that actually ran passed. When only the first
                // comparison ran, its result alone decides.
                return status;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                // A TortaraException already carries a call stack, so this method's frame is
                // pushed and the same exception is rethrown. Other exceptions below are wrapped in
                // a new one with an empty message.
                nex.CallStack.Push(CLASS_NAME, METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }
        /// <summary>
        /// Validates each single dose amount in every group that has a process date, using the dose
        /// type collection's split-inventory check for the current dose type, drug type and the
        /// user's current location. On the first invalid amount it shows a message, colours that
        /// box Firebrick and returns false. Later boxes are neither reset nor checked.
        /// </summary>
        private bool ValidateDoseAmounts()
        {
            const string METHOD = "ValidateDoseAmounts";
            Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory mySplit;

            try
            {
                mySplit = new Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                // A group is validated only when its process date is set. A group with amounts but
                // no date passes untouched, and any colour left on its boxes from an earlier
                // attempt stays.
                if (dteDC1ProcessDate.BindableValue != System.DBNull.Value)
                {
                    // Each box is reset to Color.Empty just before its own check. A box marked red
                    // on an earlier save therefore goes back to the default colour once validation
                    // reaches it and it passes.
                    txtDC1NewDose1.ForeColor = Color.Empty;
                    // The length test short-circuits, so blank boxes are never parsed or checked.
                    // Only the isValid flag of the CalculateSplitInventory result is used. The
                    // dose and drug type fields go through Convert.ToInt32, which throws for
                    // values that cannot convert, and the catch wraps that.
                    if (txtDC1NewDose1.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC1NewDose1.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        // Primary, Secondary, Third and Fourth name the box position within a
                        // group. All four groups use the same wording, so only the red text shows
                        // which group failed.
                        MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + txtDC1NewDose1.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC1NewDose1.ForeColor = Color.Firebrick;
                        // Returning here leaves every later box in every group with whatever
                        // colour it already had.
                        return false;
                    }
                    txtDC1NewDose2.ForeColor = Color.Empty;
                    if (txtDC1NewDose2.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC1NewDose2.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + txtDC1NewDose2.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC1NewDose2.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC1NewDose3.ForeColor = Color.Empty;
                    if (txtDC1NewDose3.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC1NewDose3.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Third Dose Amount (" + txtDC1NewDose3.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC1NewDose3.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC1NewDose4.ForeColor = Color.Empty;
                    if (txtDC1NewDose4.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC1NewDose4.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Fourth Dose Amount (" + txtDC1NewDose4.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC1NewDose4.ForeColor = Color.Firebrick;
                        return false;
                    }
                }

                // The second group gets the same four checks, in the same order, as the first.
                if (dteDC2ProcessDate.BindableValue != System.DBNull.Value)
                {
                    txtDC2NewDose1.ForeColor = Color.Empty;
                    if (txtDC2NewDose1.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC2NewDose1.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + txtDC2NewDose1.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC2NewDose1.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC2NewDose2.ForeColor = Color.Empty;
                    if (txtDC2NewDose2.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC2NewDose2.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + txtDC2NewDose2.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC2NewDose2.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC2NewDose3.ForeColor = Color.Empty;
                    if (txtDC2NewDose3.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC2NewDose3.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Third Dose Amount (" + txtDC2NewDose3.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC2NewDose3.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC2NewDose4.ForeColor = Color.Empty;
                    if (txtDC2NewDose4.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC2NewDose4.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Fourth Dose Amount (" + txtDC2NewDose4.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC2NewDose4.ForeColor = Color.Firebrick;
                        return false;
                    }
                }

                // The third group gets the same four checks.
                if (dteDC3ProcessDate.BindableValue != System.DBNull.Value)
                {
                    txtDC3NewDose1.ForeColor = Color.Empty;
                    if (txtDC3NewDose1.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC3NewDose1.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + txtDC3NewDose1.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC3NewDose1.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC3NewDose2.ForeColor = Color.Empty;
                    if (txtDC3NewDose2.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC3NewDose2.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + txtDC3NewDose2.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC3NewDose2.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC3NewDose3.ForeColor = Color.Empty;
                    if (txtDC3NewDose3.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC3NewDose3.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Third Dose Amount (" + txtDC3NewDose3.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC3NewDose3.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC3NewDose4.ForeColor = Color.Empty;
                    if (txtDC3NewDose4.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC3NewDose4.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Fourth Dose Amount (" + txtDC3NewDose4.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC3NewDose4.ForeColor = Color.Firebrick;
                        return false;
                    }
                }

                // The fourth group gets the same four checks.
                if (dteDC4ProcessDate.BindableValue != System.DBNull.Value)
                {
                    txtDC4NewDose1.ForeColor = Color.Empty;
                    if (txtDC4NewDose1.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC4NewDose1.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + txtDC4NewDose1.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC4NewDose1.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC4NewDose2.ForeColor = Color.Empty;
                    if (txtDC4NewDose2.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC4NewDose2.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + txtDC4NewDose2.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC4NewDose2.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC4NewDose3.ForeColor = Color.Empty;
                    if (txtDC4NewDose3.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC4NewDose3.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Third Dose Amount (" + txtDC4NewDose3.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC4NewDose3.ForeColor = Color.Firebrick;
                        return false;
                    }
                    txtDC4NewDose4.ForeColor = Color.Empty;
                    if (txtDC4NewDose4.Text.Length > 0 && !(MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDC4NewDose4.Text), Convert.ToInt32(this.iCurrentDoseType), Convert.ToInt32(iCurrentDrugType), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid))
                    {
                        MessageBox.Show("The dose amount you have entered for the Fourth Dose Amount (" + txtDC4NewDose4.Text + ")" +
                                        " is not valid for the current Dose Type/Drug Type combination." +
                                        " Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtDC4NewDose4.ForeColor = Color.Firebrick;
                        return false;
                    }
                }

                // Reached when every dated group has only blank or valid amounts, including when
                // no group has a process date at all.
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD);
                // "throw nex" rethrows the same exception object but restarts its .NET stack trace
                // at this method. The CallStack entry pushed just before is what records the path
                // through each method.
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }
        /// <summary>
        /// Validates the titrate/detox tab: a doctor must be selected when one is required, and no
        /// required field on tabTitrateDetox may be flagged by ResetLabel.
        /// </summary>
        private bool ValidateCustomTitrate()
        {
            const string METHOD = "ValidateCustomTitrate";

            try
            {
                bool bNotValid = false;

                // The required marker is hidden first so that a passing check leaves it hidden.
                // CheckDoctorRequired may show it again.
                this.lblRequired.Visible = false;
                // The doctor check runs before the tab's labels are restored. When it fails,
                // labels on the tab that were coloured in an earlier attempt stay as they are.
                if (!CheckDoctorRequired())
                    return false;

                // All labels on the tab go back to Color.Empty before ResetLabel runs, so only
                // fields that fail this attempt end up marked.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.tabTitrateDetox, Color.Empty);
                // ResetLabel's return value is written both to the required marker's visibility
                // and to bNotValid. True means one or more required fields failed and produces the
                // message below.
                this.lblRequired.Visible = bNotValid = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.tabTitrateDetox, Color.Firebrick);
                if (bNotValid)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                }
                // Unlike ValidateCustomOrder, this method does not return early after the message.
                // It shows the message and then returns false here.
                return !bNotValid;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }
        /// <summary>
        /// Validates the custom order tab. The checks run in this order: doctor, renewal expiry,
        /// expiry after the process date, then required fields. The first failure shows its own
        /// message and returns false.
        /// </summary>
        private bool ValidateCustomOrder()
        {
            const string METHOD = "ValidateCustomOrder";

            try
            {
                bool bNotValid = false;

                this.lblRequired.Visible = false;
                // Here the tab's labels are restored before the doctor check, which is the reverse
                // of the order in ValidateCustomTitrate.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.tabCustom, Color.Empty);

                if (!CheckDoctorRequired())
                    return false;

                // SelectedValue is cast straight to int. With nothing selected the cast throws,
                // and that is wrapped as a TortaraException.
                if ((int)this.cboCustomOrderType.SelectedValue == 2) //renewal
                {
                    // An order type value of 2 requires an expiry date. The expiry check below
                    // then also applies to it.
                    if (this.dteCustomExpiryDate.BindableValue == System.DBNull.Value)
                    {
                        MessageBox.Show("Custom renewal orders require an expiry date.");
                        return false;
                    }
                }
                // An expiry date is optional for other order types. Whenever one is set, it must
                // fall after the process date.
                if (this.dteCustomExpiryDate.BindableValue != System.DBNull.Value)
                {
                    // Both dates are passed as strings made with the current culture's formatting.
                    // The third argument is passed as true.
                    if (!(Tortara.Framework.Common.CommonMethods.IsDateInFuture(this.dteCustomExpiryDate.Value.ToString(), this.dteCustomProcessDate.Value.ToString(), true)))
                    {
                        // Expiry failures return before ResetLabel runs, so the required marker
                        // stays hidden and no required-field labels are coloured on this attempt.
                        MessageBox.Show(ERR_EXPIRATION_DATE);
                        return false;
                    }
                }

                // This runs only after the doctor and expiry checks pass. A true result marks the
                // required fields, shows the marker and produces the message below.
                this.lblRequired.Visible = bNotValid = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.tabCustom, Color.Firebrick);
                if (bNotValid)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    return false;
                }
                return !bNotValid;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }
        /// <summary>
        /// Returns false only when _doctorIsRequired is set and no doctor is chosen. In that case
        /// it colours lblDoctor Firebrick, shows lblRequired and shows a message. Both custom-order
        /// validators call it, and each stops at a false result.
        /// </summary>
        private bool CheckDoctorRequired()
        {
            const string METHOD = "CheckDoctorRequired";

            try
            {
                // When a doctor is not required, the combo box is not looked at and the result is
                // always true.
                if (this._doctorIsRequired)
                {
                    // Index 0 counts as no choice, just like -1 (nothing selected), so a doctor
                    // must sit at index 1 or later to pass.
                    if (this.cboDoctor.SelectedIndex <= 0)
                    {
                        // This method never resets lblDoctor's colour. It only sets it here, on
                        // failure.
                        this.lblDoctor.ForeColor = System.Drawing.Color.Firebrick;
                        this.lblRequired.Visible = true;
                        MessageBox.Show("You must select a doctor for this order.", "Doctor not selected");
                        return false;
                    }

                    return true;
                }

                // Reached only when _doctorIsRequired is false.
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }
    }
}
