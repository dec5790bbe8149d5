/*
 * Backs a popup where the user pairs a DrFirst medication with a Solsalio drug type. The
 * constructor stores the medication list and a selection mode. The Loaded handler fills the
 * drug-type combo from code table 32, binds the list, and enables or disables each control
 * according to the mode. Save checks what that mode requires and builds a new
 * DrFirstMedicationMapping with ID 0 and dose type -1. It puts that mapping in SelectedItem, sets
 * DialogResult to OK and raises the close event, while Cancel sets DialogResult to Cancel and
 * closes; errors in these handlers are shown to the user rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Solsalio.Integration.DrFirst.Classes;
using Solsalio.Integration.SystmOne;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WPF;
using System.Data.SqlClient;
using System.Windows.Controls;
using System.Windows.Forms;
using ListBox = System.Windows.Controls.ListBox;
using MessageBox = System.Windows.MessageBox;

namespace Solsalio.Integration.DrFirst
{
	/// <summary>
	/// Interaction logic for SolsalioToDrFirstDrugSelection.xaml
	/// </summary>
	public partial class SolsalioToDrFirstDrugSelection : BaseWPFPopupcontrol
	{
	    /// <summary>
	    /// Pushed onto error call stacks and passed when exceptions are wrapped.
	    /// </summary>
	    private const string CLASS_NAME = "SolsalioToDrFirstDrugSelection";
        private DataSet dsMain ;
        /// <summary>
        /// Set by the constructor and read both at load and at save, so the mode chosen at
        /// construction decides which controls are editable and what Save demands.
        /// </summary>
        public SolsalioToDrFirstDrugDoseMappingSelectionMode _currentMode;
        /// <summary>
        /// Bound to the list box at load. The DrFirst helper passes a single-item list holding the
        /// unmapped drug.
        /// </summary>
        List<DrFirstMedicationMapping> _currentDrFirstMedItems;
        /// <summary>
        /// Set by Save from the combo's SelectedValue, which is the code-table ID.
        /// </summary>
        int selectedSolsalioDrugTypeID;
        /// <summary>
        /// Save always sets this to -1, because the popup offers no dose-type choice.
        /// </summary>
        int selectedSolsalioDoseTypeID;
        DrFirstMedicationMapping SelectedDrFirstMedicationMapping;

        /// <summary>
        /// Only the inputs are stored here; the controls are filled later in the Loaded handler.
        /// </summary>
        public SolsalioToDrFirstDrugSelection(int height, int width, SdiForm mainForm, List<DrFirstMedicationMapping> meds, SolsalioToDrFirstDrugDoseMappingSelectionMode mode) : base(height, width, mainForm)
		{
			InitializeComponent();
            _currentDrFirstMedItems = meds;
            _currentMode = mode;
        }

	    /// <summary>
	    /// As an event handler it shows errors instead of rethrowing them, so a failed load leaves
	    /// the popup open with whatever was bound.
	    /// </summary>
	    private void SolsalioToDrFirstDrugSelection_Loaded(object sender, RoutedEventArgs e)
	    {
	        string method = "SolsalioToSystmOneDrugSelection_Loaded";

	        try
	        {
	            // The combo is filled before the list and the mode switch, so a failure in the
	            // code-table load skips both.
	            LoadSolsalioDrugAndDoseTypes();
	            lstDrFirstMedicationItem.DisplayMemberPath = "DrFirstDescription";
	            lstDrFirstMedicationItem.ItemsSource = _currentDrFirstMedItems;

                switch (_currentMode)
	            {
	                case SolsalioToDrFirstDrugDoseMappingSelectionMode.enuSelectAndMap:
	                    cboDrugType.IsEnabled = true;
	                    lstDrFirstMedicationItem.IsEnabled = true;
	                    break;
	                case SolsalioToDrFirstDrugDoseMappingSelectionMode.enuSelectOnly:
                        // The combo is disabled in select-only mode, so at save SelectedValue is
                        // normally null. Convert.ToInt32 then turns it into drug type 0.
                        cboDrugType.IsEnabled = false;
                        lstDrFirstMedicationItem.IsEnabled = true;
	                    break;
	                case SolsalioToDrFirstDrugDoseMappingSelectionMode.enuMapOnly:
	                    // Preselecting the first item lets Save read the medication even though
	                    // the list is disabled.
	                    lstDrFirstMedicationItem.SelectedIndex = 0;
                        cboDrugType.IsEnabled = true;
	                    lstDrFirstMedicationItem.IsEnabled = false;
	                    break;
	            }
            }
	        catch (TortaraException ex)
	        {
	            ex.CallStack.Push(CLASS_NAME, method);
	            Error.Show(ex);
	        }
	        catch (SqlException ex)
	        {
	            Error.Show(new TortaraException("", CLASS_NAME, method, ex));
	        }
	        catch (Exception ex)
	        {
	            Error.Show(new TortaraException("", CLASS_NAME, method, ex));
	        }
	    }

        /// <summary>
        /// Sets the shared codeType and then reads CurrentCodeTableItemCollection, so each read
        /// depends on the assignment just before it. Afterwards the shared CodeTables object is
        /// left with codeType 60; only the drug types from code type 32 are bound.
        /// </summary>
        private void LoadSolsalioDrugAndDoseTypes()
	    {
	        string method = "LoadSolsalioDrugAndDoseTypes";

	        try
	        {
	            MainSDIForm.appObject.CodeTables.codeType = 32;
	            CodeTableItemCollection drugTypes = (CodeTableItemCollection) MainSDIForm.appObject.CodeTables.CurrentCodeTableItemCollection.Clone();
	            MainSDIForm.appObject.CodeTables.codeType = 60;
                CodeTableItemCollection doseTypes = (CodeTableItemCollection) MainSDIForm.appObject.CodeTables.CurrentCodeTableItemCollection.Clone();

                cboDrugType.ItemsSource = drugTypes;
	            cboDrugType.DisplayMemberPath = "Description";
	            // With ID as the value path, SelectedValue yields the code-table ID that Save
	            // converts to the drug type.
	            cboDrugType.SelectedValuePath = "ID";
            }
	        catch (TortaraException ex)
	        {
	            ex.CallStack.Push(CLASS_NAME, method);
	            throw ex;
	        }
	        catch (SqlException ex)
	        {
	            throw new TortaraException("", CLASS_NAME, method, ex);
	        }
	        catch (Exception ex)
	        {
	            throw new TortaraException("", CLASS_NAME, method, ex);
	        }
	    }

        /// <summary>
        /// Sets DialogResult to Cancel and closes with UserClosing; the DrFirst helper treats
        /// Cancel as no mapping.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
	    {
	        string method = "btnCancel_Click";

	        try
	        {
	            DialogResult = System.Windows.Forms.DialogResult.Cancel;
	            OnControlClosed(new System.Windows.Forms.FormClosingEventArgs(CloseReason.UserClosing, false));
            }
	        catch (TortaraException ex)
	        {
	            ex.CallStack.Push(CLASS_NAME, method);
	            Error.Show(ex);
	        }
	        catch (SqlException ex)
	        {
	            Error.Show(new TortaraException("", CLASS_NAME, method, ex));
	        }
	        catch (Exception ex)
	        {
	            Error.Show(new TortaraException("", CLASS_NAME, method, ex));
	        }
	    }

        /// <summary>
        /// Each mode checks only the controls it enables and then builds the same shape of mapping.
        /// The ID is 0 and the dose type -1, and the drug-type description is taken from the
        /// combo's text.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
			string method = "btnSave_Click";

	        try
	        {
	            switch (_currentMode)
	            {
	                case SolsalioToDrFirstDrugDoseMappingSelectionMode.enuSelectAndMap:
	                    // Both a medication and a drug type must be chosen; otherwise a message is
	                    // shown and the popup stays open.
	                    if (lstDrFirstMedicationItem.SelectedItem != null && cboDrugType.SelectedItem != null)
	                    {
	                        selectedSolsalioDoseTypeID = -1;
	                        selectedSolsalioDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);
	                        SelectedDrFirstMedicationMapping = (DrFirstMedicationMapping) lstDrFirstMedicationItem.SelectedItem;
	                        DrFirstMedicationMapping d = new DrFirstMedicationMapping()
	                        {
	                            ID = 0,
	                            SolsalioDoseTypeID = selectedSolsalioDoseTypeID,
	                            SolsalioDrugTypeID = selectedSolsalioDrugTypeID,
	                            SolsalioDoseTypeDesc = "",
	                            SolsalioDrugTypeDesc = cboDrugType.Text,
	                            RcopiaDrugID = this.SelectedDrFirstMedicationMapping.RcopiaDrugID,
	                            DrFirstDescription = SelectedDrFirstMedicationMapping.DrFirstDescription
	                        };
	                        // The new mapping is placed in SelectedItem before DialogResult and
	                        // the close event are set.
	                        SelectedItem = d;
	                        DialogResult = System.Windows.Forms.DialogResult.OK;
	                        // An accepted choice closes with CloseReason.None, while Cancel uses
	                        // UserClosing.
	                        OnControlClosed(new System.Windows.Forms.FormClosingEventArgs(CloseReason.None, false));
	                    }
	                    else
	                    {
	                        MessageBox.Show("You must select both a DrFirst drug and a Solsalio Drug / Dose type.");
	                    }

	                    break;
	                case SolsalioToDrFirstDrugDoseMappingSelectionMode.enuSelectOnly:
                        // Only a medication is required here; the drug type is whatever the
                        // disabled combo holds, normally none.
                        if (lstDrFirstMedicationItem.SelectedItem != null)
	                    {
	                        SelectedDrFirstMedicationMapping = (DrFirstMedicationMapping)lstDrFirstMedicationItem.SelectedItem;
	                        selectedSolsalioDoseTypeID = -1;
	                        // With no combo selection, SelectedValue is null and Convert.ToInt32
	                        // returns 0.
	                        selectedSolsalioDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);
	                        DrFirstMedicationMapping d = new DrFirstMedicationMapping()
                            {
	                            ID = 0,
	                            SolsalioDoseTypeID = selectedSolsalioDoseTypeID,
	                            SolsalioDrugTypeID = selectedSolsalioDrugTypeID,
	                            SolsalioDoseTypeDesc = "",
	                            SolsalioDrugTypeDesc = cboDrugType.Text,
	                            RcopiaDrugID = this.SelectedDrFirstMedicationMapping.RcopiaDrugID,
	                            DrFirstDescription = SelectedDrFirstMedicationMapping.DrFirstDescription
	                        };
	                        SelectedItem = d;
	                        DialogResult = System.Windows.Forms.DialogResult.OK;
	                        OnControlClosed(new System.Windows.Forms.FormClosingEventArgs(CloseReason.None, false));
	                    }
	                    else
	                    {
                            MessageBox.Show("You must select a Medication from DrFirst to use.");
	                    }
	                    break;

                    case SolsalioToDrFirstDrugDoseMappingSelectionMode.enuMapOnly:
	                    // Only a drug type is checked here; the medication relies on the
	                    // preselection made in the Loaded handler.
	                    if (cboDrugType.SelectedItem != null)
	                    {
	                        selectedSolsalioDoseTypeID = -1;
	                        selectedSolsalioDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);
                            // This reads the item preselected at load, since the user cannot
                            // change the disabled list.
                            SelectedDrFirstMedicationMapping = (DrFirstMedicationMapping)lstDrFirstMedicationItem.SelectedItem;
	                        DrFirstMedicationMapping d = new DrFirstMedicationMapping()
	                        {
	                            ID = 0,
	                            SolsalioDoseTypeID = selectedSolsalioDoseTypeID,
	                            SolsalioDrugTypeID = selectedSolsalioDrugTypeID,
	                            SolsalioDoseTypeDesc = "",
	                            SolsalioDrugTypeDesc = cboDrugType.Text,
	                            RcopiaDrugID = this.SelectedDrFirstMedicationMapping.RcopiaDrugID,
                                DrFirstDescription = SelectedDrFirstMedicationMapping.DrFirstDescription
                            };
	                        SelectedItem = d;
	                        DialogResult = System.Windows.Forms.DialogResult.OK;
	                        OnControlClosed(new System.Windows.Forms.FormClosingEventArgs(CloseReason.None, false));
	                    }
	                    else
	                    {
	                        MessageBox.Show("You must select a Solsalio Drug / Dose combination to map.");
	                    }
	                    break;
	            }
	        }
	        catch (TortaraException ex)
	        {
	            ex.CallStack.Push(CLASS_NAME, method);
	            Error.Show(ex);
	        }
	        catch (SqlException ex)
	        {
	            Error.Show(new TortaraException("", CLASS_NAME, method, ex));
	        }
	        catch (Exception ex)
	        {
	            Error.Show(new TortaraException("", CLASS_NAME, method, ex));
	        }
	    }

        private void lstDrFirstMedicationItem_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }
	}

    /// <summary>
    /// Pairs a Solsalio drug type and dose type, each with an ID and a description.
    /// </summary>
    public class SolsalioDrugDoseRecord
    {
		public int SolsalioDrugTypeID { get; set; }
        public string SolsalioDrugTypeDesc { get; set; }
        public int SolsalioDoseTypeID { get; set; }
        public string SolsalioDoseTypeDesc { get; set; }

        /// <summary>
        /// Shows only the drug-type description, ignores the dose type, and gives an empty string
        /// when that description is null.
        /// </summary>
        public string DisplayDescription
        {
            get { return SolsalioDrugTypeDesc ?? ""; }
        }
	}
}
