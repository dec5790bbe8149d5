/*
 * A WPF popup control that lets the user pair a DrFirst medication with a Solsalio drug type and
 * hands the pairing back to its host. The constructor stores the medication list and a mode; the
 * Loaded handler binds the list and the drug-type combo and enables or locks them by mode. Save
 * checks the required selections, builds a new DrFirstMedicationMapping with ID 0 and dose type
 * -1, assigns it to SelectedItem, sets DialogResult to OK and raises the close event, while Cancel
 * only sets Cancel and closes. DrFirstHelperMethods opens it in AddMedFromDrFirst mode with a
 * single medication.
 */
using Solsalio.Integration.DrFirst.Classes;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Integration.DrFirst.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WPF;

namespace Solsalio.Integration.DrFirst
{
    /// <summary>
    /// Interaction logic for SolsalioToDrFirstDrugSelection.xaml
    /// </summary>
    public partial class SolsalioToDrFirstDrugSelection : BaseWPFPopupcontrol
    {
        #region Constructors

        /// <summary>
        /// Only stores its arguments; binding waits for the Loaded event. The list kept is the
        /// caller's own list object, not a new one.
        /// </summary>
        public SolsalioToDrFirstDrugSelection(int height, int width, SdiForm mainForm, List<DrFirstMedicationMapping> meds, SolsalioToDrFirstDrugDoseMappingSelectionMode mode) : base(height, width, mainForm)
        {
            InitializeComponent();
            _currentDrFirstMedItems = meds;
            _currentMode = mode;
        }
        #endregion

        #region Methods

        private void SolsalioToDrFirstDrugSelection_Loaded(object sender, RoutedEventArgs e)
        {
            string FUNC_NAME = "SolsalioToSystmOneDrugSelection_Loaded";

            try
            {
                // The drug types are bound before the mode switch below, so the combo already has
                // items when it is enabled.
                LoadSolsalioDrugAndDoseTypes();

                //Might use 'ingredient' here if we wanted to allow for free text entry etc.
                lstDrFirstMedicationItem.DisplayMemberPath = "DrFirstDescription";
                // Each entry shows its DrFirstDescription text, and selecting an entry gives back
                // the DrFirstMedicationMapping object itself.
                lstDrFirstMedicationItem.ItemsSource = _currentDrFirstMedItems;


                // Create leaves both controls free. Edit locks the drug-type combo.
                // AddMedFromDrFirst selects the first entry and locks the list.
                switch (_currentMode)
                {
                    case SolsalioToDrFirstDrugDoseMappingSelectionMode.Create:
                        cboDrugType.IsEnabled = true;
                        lstDrFirstMedicationItem.IsEnabled = true;
                        break;
                    case SolsalioToDrFirstDrugDoseMappingSelectionMode.Edit:
                        cboDrugType.IsEnabled = false;
                        lstDrFirstMedicationItem.IsEnabled = true;
                        break;
                    case SolsalioToDrFirstDrugDoseMappingSelectionMode.AddMedFromDrFirst:
                        //In this mode you have to use the already pre-selected drug and can just choose a type. Useful for when a drug is sent from DrFirst that doesn't exist in Solsalio.
                        lstDrFirstMedicationItem.SelectedIndex = 0;
                        cboDrugType.IsEnabled = true;
                        lstDrFirstMedicationItem.IsEnabled = false;
                        break;
                }

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex));
            }
        }

        /// <summary>
        /// Sets codeType on the shared application CodeTables to 32 and then 60, reading
        /// CurrentCodeTableItemCollection after each change. codeType stays at 60 after this
        /// returns, and any other code reading CodeTables sees that value.
        /// </summary>
        private void LoadSolsalioDrugAndDoseTypes()
        {
            string FUNC_NAME = "LoadSolsalioDrugAndDoseTypes";

            try
            {
                //Get the drug types and dose types that are Solsalio options.

                MainSDIForm.appObject.CodeTables.codeType = 32;

                CodeTableItemCollection drugTypes = (CodeTableItemCollection)MainSDIForm.appObject.CodeTables.CurrentCodeTableItemCollection.Clone();

                MainSDIForm.appObject.CodeTables.codeType = 60;

                CodeTableItemCollection doseTypes = (CodeTableItemCollection)MainSDIForm.appObject.CodeTables.CurrentCodeTableItemCollection.Clone();

                //Bind these to the combos.
                cboDrugType.ItemsSource = drugTypes;
                cboDrugType.DisplayMemberPath = "Description";
                // SelectedValue therefore yields an item's ID, and Text shows its Description.
                // Save reads both.
                cboDrugType.SelectedValuePath = "ID";
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            string FUNC_NAME = "btnCancel_Click";

            try
            {
                //Doesn't matter what you call DialogResult -- just always set the parent's controlclosed event to   true after setting this.
                this.DialogResult = DialogResult.Cancel;
                OnControlClosed(new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex));
            }
        }

        /// <summary>
        /// Every mode builds the same kind of mapping: ID 0, dose type -1 with an empty
        /// description, the Rcopia ID and description of the selected list entry, and the combo's
        /// ID and text. For example, choosing a combo item whose ID is 7 gives SolsalioDrugTypeID
        /// 7. Failed checks show a message and leave the popup open.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string FUNC_NAME = "btnSave_Click";

            try
            {
                switch (_currentMode)
                {
                    case SolsalioToDrFirstDrugDoseMappingSelectionMode.Create:

                        //In this mode we need to select both a DrFirst record and a dose and drug type.
                        if (lstDrFirstMedicationItem.SelectedItem != null )
                        {
                            if(cboDrugType.SelectedItem != null )
                            {
                                selectedSolsalioDoseTypeID = -1;
                                // The combo was checked non-null just above, so SelectedValue
                                // holds a real ID here.
                                selectedSolsalioDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);

                                SelectedDrFirstMedicationMapping = (DrFirstMedicationMapping)lstDrFirstMedicationItem.SelectedItem;

                                //Now save the mapping and return the new mapping to the context form along with the request to save it.

                                DrFirstMedicationMapping retMapping = new DrFirstMedicationMapping()
                                {
                                    ID = 0,
                                    SolsalioDoseTypeID = selectedSolsalioDoseTypeID,
                                    SolsalioDrugTypeID = selectedSolsalioDrugTypeID,
                                    SolsalioDoseTypeDesc = "",
                                    SolsalioDrugTypeDesc = cboDrugType.Text,
                                    RcopiaDrugID = SelectedDrFirstMedicationMapping.RcopiaDrugID,
                                    DrFirstDescription = SelectedDrFirstMedicationMapping.DrFirstDescription
                                };


                                // The base-class SelectedItem holds the result for the host to
                                // collect after the close event.
                                SelectedItem = retMapping;

                                //Doesn't matter what you call DialogResult -- just always set the parent's controlclosed event to   true after setting this.
                                this.DialogResult = DialogResult.OK;
                                OnControlClosed(new FormClosingEventArgs(CloseReason.None, false));
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("You must select both a DrFirst drug and a Solsalio Drug / Dose type.");
                            }
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("You must select both a DrFirst drug and a Solsalio Drug / Dose type.");
                        }
                        break;
                    case SolsalioToDrFirstDrugDoseMappingSelectionMode.Edit:

                        // Edit mode checks only the list. The combo is locked, so with no combo
                        // selection Convert.ToInt32(null) gives drug type 0.
                        if (lstDrFirstMedicationItem.SelectedItem != null )
                        {
                            SelectedDrFirstMedicationMapping = (DrFirstMedicationMapping)lstDrFirstMedicationItem.SelectedItem;
                            selectedSolsalioDoseTypeID = -1;
                            selectedSolsalioDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);

                            DrFirstMedicationMapping retMapping = new DrFirstMedicationMapping()
                            {
                                ID = 0,
                                SolsalioDoseTypeID = selectedSolsalioDoseTypeID,
                                SolsalioDrugTypeID = selectedSolsalioDrugTypeID,
                                SolsalioDoseTypeDesc = "",
                                SolsalioDrugTypeDesc = cboDrugType.Text,
                                RcopiaDrugID = SelectedDrFirstMedicationMapping.RcopiaDrugID,
                                DrFirstDescription = SelectedDrFirstMedicationMapping.DrFirstDescription
                            };

                            SelectedItem = retMapping;

                            //Doesn't matter what you call DialogResult -- just always set the parent's controlclosed event to   true after setting this.
                            this.DialogResult = DialogResult.OK;
                            OnControlClosed(new FormClosingEventArgs(CloseReason.None, false));
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("You must select a Medication from DrFirst to use.");
                        }
                        break;
                    case SolsalioToDrFirstDrugDoseMappingSelectionMode.AddMedFromDrFirst:

                        //In this mode you have to use the already pre-selected drug and can just choose a type. Useful for when a drug is sent from DrFirst that doesn't exist in Solsalio.
                        if (cboDrugType.SelectedItem != null ) 
                        {
                            selectedSolsalioDoseTypeID = -1;
                            selectedSolsalioDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);

                            // The list was preselected on load. If it has no selected entry,
                            // reading RcopiaDrugID below throws, and the catch shows that error
                            // instead of closing.
                            SelectedDrFirstMedicationMapping = (DrFirstMedicationMapping)lstDrFirstMedicationItem.SelectedItem;

                            //Now save the mapping and return the new mapping to the context form along with the request to save it.
                            DrFirstMedicationMapping retMapping = new DrFirstMedicationMapping()
                            {
                                ID = 0,
                                SolsalioDoseTypeID = selectedSolsalioDoseTypeID,
                                SolsalioDrugTypeID = selectedSolsalioDrugTypeID,
                                SolsalioDoseTypeDesc = "",
                                SolsalioDrugTypeDesc = cboDrugType.Text,
                                RcopiaDrugID = SelectedDrFirstMedicationMapping.RcopiaDrugID,
                                DrFirstDescription = SelectedDrFirstMedicationMapping.DrFirstDescription
                            };

                            SelectedItem = retMapping;

                            //Doesn't matter what you call DialogResult -- just always set the parent's controlclosed event to   true after setting this.
                            this.DialogResult = DialogResult.OK;
                            OnControlClosed(new FormClosingEventArgs(CloseReason.None, false));
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("You must select a Solsalio Drug / Dose combination to map.");
                        }

                        break;
                }

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex));
            }
        }

        private void lstDrFirstMedicationItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        #endregion

        #region VariablesAndProperties

        private const string CLASS_NAME = "SolsalioToDrFirstDrugSelection";
        private DataSet dsMain;
        /// <summary>
        /// Read both on Loaded and on Save. Changing it after Loaded would let Save follow rules
        /// that differ from the enabled controls.
        /// </summary>
        public SolsalioToDrFirstDrugDoseMappingSelectionMode _currentMode;
        private List<DrFirstMedicationMapping> _currentDrFirstMedItems;
        /// <summary>
        /// These keep the values from the last successful Save and are copied into the returned
        /// mapping.
        /// </summary>
        private int selectedSolsalioDrugTypeID = 0;
        private int selectedSolsalioDoseTypeID = 0;
        private DrFirstMedicationMapping SelectedDrFirstMedicationMapping;
        #endregion

    }

    /// <summary>
    /// A drug and dose type pairing with display text for list binding.
    /// </summary>
    public class SolsalioDrugDoseRecord
    {
        public int SolsalioDrugTypeID { get; set; }
        public String SolsalioDrugTypeDesc { get; set; }
        public int SolsalioDoseTypeID { get; set; }
        public String SolsalioDoseTypeDesc { get; set; }

        public string DisplayDescription { 
            get
            {
                // Returns only the drug-type description, or an empty string when it is null. The
                // dose fields are not part of the display text.
                return string.Concat(SolsalioDrugTypeDesc ?? "");
            }
        }
    }


}
