/*
 * Fills the patient form from imported SystmOne fields and starts file imports. PullSystmOneFields
 * reads named items from a SystmOneCodeItem list into out values. SetSystmOneLinkedTextFields,
 * LoadSystmOneLinkedComboFiled and MapSystmOneAddressInfo then write those values into the form
 * controls. Each control and its matching property on patientInfo or patientAddress are set
 * together, so the screen and the objects stay in step. Helpers push their name onto a
 * TortaraException's call stack and rethrow it, and wrap any other error in a new one.
 * btnImport_Click shows errors to the user instead of rethrowing them.
 */
using Solsalio.Integration.SystmOne;
using Microsoft.Data.SqlClient;
using Microsoft.Web.WebView2.Core;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.GenericScreens;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Biometrics;
using Tortara.Framework.WebAPI.Shared.Kiosk;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Solsalio.Common.MethEnumerators;

namespace Solsalio.Client
{
    public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region System.Windows.Forms.Control variables

        private enum mode { photoUpdateMode, photoNewMode };
        #endregion

        #region System.Windows.Forms.Control events

        /// <summary>
        /// Sets the phone from the "HomeTelephone" item and the address from the "Address" item.
        /// When there is no "Address" item, only the phone is changed and the address controls keep
        /// their earlier values.
        /// </summary>
        private void MapSystmOneAddressInfo(List<SystmOneCodeItem> systmOneFields)
        {
            string METHOD_NAME = "MapSystmOneAddressInfo";

            try
            {
                // A missing phone item clears both the text box and patientAddress.Phone. Two
                // items with this name make SingleOrDefault throw, and the catch at the end wraps
                // that as a TortaraException.
                SystmOneCodeItem phoneItem = systmOneFields.Where(f => f.Name == "HomeTelephone").SingleOrDefault();

                if (phoneItem != null)
                {
                    txtContactNumberPatientAddress.Text = phoneItem.CodeValue.ToString();
                    patientAddress.Phone = phoneItem.CodeValue.ToString();
                }
                else
                {
                    txtContactNumberPatientAddress.Text = "";
                    patientAddress.Phone = "";
                }

                // The "?." turns a missing item into null, which skips the whole address block. A
                // CodeValue that is not an Address throws InvalidCastException here.
                Tortara.Framework.WebAPI.Shared.Address systmOne_Address = (Tortara.Framework.WebAPI.Shared.Address)systmOneFields.Where(d => d.Name.ToString() == "Address").SingleOrDefault()?.CodeValue;

                if (systmOne_Address != null)
                {
                    // Loads every state row and blocks on the task's Result. It keeps the single
                    // row whose state_description matches State, ignoring case; for example "kent"
                    // matches "KENT". A null State matches no row, which leads to the else branch.
                    // Two matching rows make SingleOrDefault throw.
                    DataRow researchCode = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_states_p", false)).Result.Tables[0]
                        .AsEnumerable()
                        .Where(r => r.Field<string>("state_description").ToLower() == systmOne_Address.State?.ToLower()).SingleOrDefault();

                    txtFirstLinePatientAddress.Text = systmOne_Address.Address_string1;
                    patientAddress.Street_address1 = systmOne_Address.Address_string1;

                    // A null second line is replaced with "" on the source object itself, so both
                    // the text box and Street_address2 get an empty string instead of null.
                    if (systmOne_Address.Address_string2 == null)
                    {
                        systmOne_Address.Address_string2 = "";
                    }

                    txtSecondLinePatientAddress.Text = systmOne_Address.Address_string2;
                    patientAddress.Street_address2 = systmOne_Address.Address_string2;

                    txtCityPatientAddress.Text = systmOne_Address.City;
                    patientAddress.City = systmOne_Address.City;
                    txtPostCodePatientAddress.Text = systmOne_Address.Zip;
                    patientAddress.Zip = systmOne_Address.Zip;

                    if (researchCode != null)
                    {
                        string stateName = researchCode["state_description"].ToString();
                        string stateCode = "";

                        // Finds the state code by scanning the combo's rows: column 1 holds the
                        // description and column 0 the code. If no row matches, stateCode stays ""
                        // and that empty value is both selected and stored.
                        foreach (DataRowView drv in cboCountyPatientAddress.Items)
                        {
                            if (drv[1].ToString().ToLower() == stateName.ToLower())
                            {
                                stateCode = drv[0].ToString();
                                break;
                            }
                        }

                        cboCountyPatientAddress.SelectedValue = stateCode;
                        patientAddress.State = stateCode;
                    }
                    else
                    {
                        // When the state text has no row in the states table, the combo
                        // selection and patientAddress.State are both cleared.
                        cboCountyPatientAddress.SelectedIndex = -1;
                        patientAddress.State = "";
                    }
                }
            }
            catch (TortaraException exc)
            {
                // Adding this method to the existing call stack keeps one exception object as it
                // passes up through the helpers. SQL and other errors are wrapped with the class
                // and method names instead.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Returns the code-table ID for a SystmOne code and selects it in boundControl. An empty
        /// code gives -1. A code with no mapping gets a new linked code-table item, whose ID is
        /// then selected and returned. A null fieldName throws on Length and is wrapped.
        /// </summary>
        private int LoadSystmOneLinkedComboFiled(string fieldName, string fieldMsgDesc, string fieldDesc, Solsalio.Common.MethEnumerators.CodeTableTypes ctt, NStandardCombo boundControl)
        {
            string METHOD_NAME = "LoadSystmOneLinkedComboFiled";

            int ID;

            try
            {
                if (fieldName.Length > 0)
                {
                    CodeTable ct;
                    Solsalio.Common.MethEnumerators.CodeTableTypes codeTableType = ctt;
                    CodeTableItem codeTableItem;

                    // ct is passed by ref, so the lookup may change which table ct refers to. The
                    // rebind below uses whatever ct holds after the call.
                    ct = MainSDIForm.appObject.CodeTables;
                    codeTableItem = Solsalio.Integration.SystmOne.SolsalioSystmOneIntegrationCore.GetSolsalioCodeTableItem(fieldName, codeTableType, ref ct);
                    if (codeTableItem != null)
                    {
                        boundControl.SelectedValue = codeTableItem.ID;
                        ID = codeTableItem.ID;
                    }
                    else
                    {
                        string MsgToDisplay = "Code Value " + fieldName + " for " + fieldMsgDesc + " is not currently mapped to a solsalio Item.";

                        // The warning is modal, so the new item is saved only after the user
                        // closes it. The new item uses fieldDesc as its description and fieldName
                        // as the SystmOne code.
                        MessageBox.Show(MsgToDisplay, "SystmOne Warning");

                        int newID = Solsalio.Integration.SystmOne.SolsalioSystmOneIntegrationCore.SaveSystmOneLinkedCodeTableItem(MainSDIForm.Server, ctt, fieldDesc, fieldName, null, null);

                        // The table for ctt is reloaded and the combo rebound before newID is
                        // selected, so that the combo's list can hold the new item.
                        MainSDIForm.appObject.CodeTables.ReloadSpecific((int)ctt);

                        Tortara.Framework.Common.Forms.CodeTableExtensions.BindComboBox(ct, new CodeTableItemCollection(), boundControl, (int)ctt);

                        boundControl.SelectedValue = newID;
                        ID = newID;
                    }
                }
                else
                {
                    // An empty code leaves the combo on its unknown entry, when one exists, and
                    // returns -1 so callers can tell that no code was given.
                    SetComboToUnknownIfAvailable(boundControl);
                    ID = -1;
                }

                return ID;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Copies name and birth date into both the controls and patientInfo. BirthDate is stored
        /// as text from ToShortDateString, so its format follows the current culture's short date
        /// pattern.
        /// </summary>
        private void SetSystmOneLinkedTextFields(string first_name, string last_name, string middle_initial, DateTime dob)
        {
            string METHOD_NAME = "SetSystmOneLinkedTextFields";

            try
            {
                txtFirstName.Text = first_name;
                txtLastName.Text = last_name;
                txtMiddleInitial.Text = middle_initial;
                dteBirthDate.BindableValue = dob;

                patientInfo.FirstName = first_name;
                patientInfo.LastName = last_name;
                patientInfo.MiddleInitial = middle_initial;
                patientInfo.BirthDate = dob.ToShortDateString();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Every field except NHSNumber is required: a missing FirstName, LastName, MiddleNames,
        /// DateOfBirth, Sex, MaritalStatus or Ethnicity item, or a null CodeValue or Description on
        /// one, throws and is rethrown as TortaraException. Any duplicated name also throws from
        /// SingleOrDefault.
        /// </summary>
        private void PullSystmOneFields(List<SystmOneCodeItem> systmOneFields, out string first_name, out string last_name, out string middle_initial, out DateTime dob, out string sex, out string sexDesc, out string maritalStatus, out string maritalStatusDesc, out string ethnicity, out string ethnicityDesc, out string NHSNumber)
        {
            string METHOD_NAME = "PullSystmOneFields";

            try
            {
                // NHSNumber is the only optional field; a missing item gives "" instead of
                // throwing.
                SystmOneCodeItem NHSNumberItem = systmOneFields.Where(d => d.Name.ToString() == "NHSNumber").SingleOrDefault();

                if (NHSNumberItem != null)
                {
                    NHSNumber = NHSNumberItem.CodeValue.ToString();
                }
                else
                {
                    NHSNumber = "";
                }

                first_name = systmOneFields.Where(d => d.Name.ToString() == "FirstName").SingleOrDefault().CodeValue.ToString();
                last_name = systmOneFields.Where(d => d.Name.ToString() == "LastName").SingleOrDefault().CodeValue.ToString();
                middle_initial = systmOneFields.Where(d => d.Name.ToString() == "MiddleNames").SingleOrDefault().CodeValue.ToString();
                // Convert.ToDateTime parses a string value using the current culture, so a date
                // written in another day and month order can be misread or rejected.
                dob = Convert.ToDateTime((systmOneFields.Where(d => d.Name.ToString() == "DateOfBirth").SingleOrDefault().CodeValue));
                // Sex, MaritalStatus and Ethnicity are each looked up twice: once for the code
                // value and once for the description of the same item.
                sex = systmOneFields.Where(d => d.Name.ToString() == "Sex").SingleOrDefault().CodeValue.ToString();
                sexDesc = systmOneFields.Where(d => d.Name.ToString() == "Sex").SingleOrDefault().Description.ToString();
                maritalStatus = systmOneFields.Where(d => d.Name.ToString() == "MaritalStatus").SingleOrDefault().CodeValue.ToString();
                maritalStatusDesc = systmOneFields.Where(d => d.Name.ToString() == "MaritalStatus").SingleOrDefault().Description.ToString();
                ethnicity = systmOneFields.Where(d => d.Name.ToString() == "Ethnicity").SingleOrDefault().CodeValue.ToString();
                ethnicityDesc = systmOneFields.Where(d => d.Name.ToString() == "Ethnicity").SingleOrDefault().Description.ToString();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Reads the document-link preferences and passes them to the import dialog along with the
        /// server, user and site. It then loads data according to the option the user chose.
        /// Cancelling the dialog does nothing.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnImport_Click";

            try
            {
                bool linkImportDocPreference = MainSDIForm.appObject.Preferences.GetBoolPreference("LinkImportDoc");
        
                int linkImportDocDefaultType = MainSDIForm.appObject.Preferences.GetIntPreference("LinkImportDocDefaultType");
                int linkImportDocDefaultSubtype = MainSDIForm.appObject.Preferences.GetIntPreference("LinkImportDocDefaultSubtype");

                ImportFileDialog frm = new ImportFileDialog(MainSDIForm.Server,
                                                            MainSDIForm.appObject.UserID,
                                                            MainSDIForm.appObject.SiteID,
                                                            linkImportDocPreference,
                                                            linkImportDocDefaultType,
                                                            linkImportDocDefaultSubtype);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.importOption == FileImportOptions.linkedDocImport)
                    {
                        LoadLinkedDocumentData(frm.DocumentId);
                    }
                    else if (frm.importOption == FileImportOptions.ccdImport)
                    {
                        LoadCcdData(frm.FilePath);
                    }
                    else if (frm.importOption == FileImportOptions.pdfImport)
                    {
                        LoadPdfData(frm.FilePath);

                        // Only a PDF import records link settings. When LinkImported is false, the
                        // saved type, subtype and file name keep their earlier values.
                        _linkPdfDocument = frm.LinkImported;

                        if (_linkPdfDocument)
                        {
                            _linkPdfDocType = frm.DocType;
                            _linkPdfDocSubtype = frm.DocSubtype;
                            _linkPdfFileName = frm.FileName;
                        }
                    }
                }
            }
            catch (TortaraException exc)
            {
                // This handler is where errors stop: they are shown to the user rather than
                // rethrown, because a rethrow here would leave the event handler unhandled.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (SqlException sqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }
        #endregion
    }
}
