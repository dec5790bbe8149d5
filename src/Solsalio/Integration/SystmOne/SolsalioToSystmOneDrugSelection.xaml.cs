/*
 * Shows a popup with two lists: the Solsalio dispensing rules fetched from the remote data
 * service, and the SystmOne medication items passed to the constructor. The mode given at
 * construction decides which lists are enabled on load and which selections the save button
 * requires. On a valid save, the chosen rule and medication go into the public fields and into
 * SelectedItem as a two-element array, DialogResult becomes OK and the close notification is
 * raised. Cancel sets DialogResult to Cancel and closes the same way. Errors in the event handlers
 * are shown to the user rather than rethrown.
 */
#region Using statements

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WPF;
using DialogResult = System.Windows.Forms.DialogResult;

#endregion

namespace Solsalio.Integration.SystmOne
{
    /// <summary>
    /// Interaction logic for SolsalioToSystmOneDrugSelection.xaml
    /// </summary>
    public partial class SolsalioToSystmOneDrugSelection : BaseWPFPopupcontrol
    {
        private const string CLASS_NAME = "SolsalioToSystmOneDrugSelection";
        /// <summary>
        /// Filled by GetDispensingRules with the raw result of the retrieval procedure; only its
        /// first table is read.
        /// </summary>
        private DataSet dsMain;

        /// <summary>
        /// Read by both Loaded and btnSave_Click, so the enable rules on load and the checks on
        /// save always follow the same mode.
        /// </summary>
        public SolsalioToSystmOneDrugMappingSelectionMode _currentMode;

        /// <summary>
        /// Public results for the caller; they stay unset until a save passes its checks.
        /// </summary>
        public InventoryDispenseListView SelectedDispensingRule;
        public SystmOneMedicationItem SelectedSystmOneMedicationItem;

        private List<SystmOneMedicationItem> _currentSystmOneMedItems;
        /// <summary>
        /// The meds list is kept by reference and bound directly as the SystmOne list's ItemsSource
        /// when the control loads.
        /// </summary>
        public SolsalioToSystmOneDrugSelection(int height, int width, SdiForm mainForm, List<SystmOneMedicationItem> meds, SolsalioToSystmOneDrugMappingSelectionMode mode)
            : base(height, width, mainForm)
        {
            InitializeComponent();
            _currentSystmOneMedItems = meds;
            _currentMode = mode;
        }

        private void SolsalioToSystmOneDrugSelection_Loaded(object sender, RoutedEventArgs e)
        {
            const string METHOD_NAME = "SolsalioToSystmOneDrugSelection_Loaded";

            try
            {
                var dispenseRules = GetDispensingRules();
                
                
                // Both lists show each item's DisplayDescription property rather than its ToString
                // text.
                this.lstDispensingRules.DisplayMemberPath = "DisplayDescription";
                this.lstDispensingRules.ItemsSource = dispenseRules;

                this.lstSystmOneDrug.DisplayMemberPath = "DisplayDescription";
                this.lstSystmOneDrug.ItemsSource = _currentSystmOneMedItems;

                // The switch has no default branch, so any other mode leaves both lists with
                // whatever enabled state the markup gives them.
                switch (_currentMode)
                {
                    case SolsalioToSystmOneDrugMappingSelectionMode.enuSelectAndMap:
                        lstDispensingRules.IsEnabled = true;
                        lstSystmOneDrug.IsEnabled = true;
                        break;
                    case SolsalioToSystmOneDrugMappingSelectionMode.enuSelectOnly:
                        lstDispensingRules.IsEnabled = false;
                        lstSystmOneDrug.IsEnabled = true;
                        break;
                    case SolsalioToSystmOneDrugMappingSelectionMode.enuMapOnly:
                        // In map-only mode the SystmOne list is locked with its first item
                        // preselected, so a save in this mode always pairs the chosen rule with
                        // the first medication.
                        lstSystmOneDrug.SelectedIndex = 0;
                        lstDispensingRules.IsEnabled = true;
                        lstSystmOneDrug.IsEnabled = false;
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        
        private List<InventoryDispenseListView> GetDispensingRules()
        {
            const string METHOD_NAME = "GetDispensingRules";

            try
            {
                // Runs the retrieval on a pool thread and blocks until it finishes. Any failure
                // comes out of Result wrapped in an AggregateException, which lands in the general
                // catch below.
                dsMain = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inventory_dispense_retrieve_p", false)).Result;

                List<InventoryDispenseListView> lista = new List<InventoryDispenseListView>();
                // A placeholder entry goes first so that it heads the list and gives the user an
                // explicit no-mapping choice. Its -1 IDs keep it distinct from the database rows
                // that follow.
                lista.Add(new InventoryDispenseListView
                {
                    ID = -1,
                    DrugType = -1,
                    DoseType = -1,
                    DrugTypeDesc = "NO ",
                    DoseTypeDesc = "MAPPING"
                });

                // Each row needs the id, drug_type_id and dose_type_id columns. A DBNull value in
                // any of them makes Convert.ToInt32 throw InvalidCastException, which is wrapped
                // below.
                foreach (DataRow row0 in dsMain.Tables[0].Rows)
                {
                    lista.Add(new InventoryDispenseListView
                    {
                        ID = Convert.ToInt32(row0["id"]),
                        DrugType = Convert.ToInt32(row0["drug_type_id"]),
                        DoseType = Convert.ToInt32(row0["dose_type_id"]),
                        DoseTypeDesc = row0["dose_type_description"].ToString(),
                        DrugTypeDesc = row0["drug_type_description"].ToString()
                    });
                }

                return lista;
            }
            catch (TortaraException ex)
            {
                // Adds this method to the framework call stack before rethrowing, so the Loaded
                // handler can add its own entry and then show the combined trace.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";

            try
            {
                // Set before the close notification is raised, so whatever handles that
                // notification sees the final result.
                DialogResult = DialogResult.Cancel;
                // Cancel reports UserClosing, while a successful save reports CloseReason.None.
                // The false argument leaves the close uncancelled.
                OnControlClosed(new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";

            try
            {
                // A mode outside these three cases makes the click do nothing.
                switch (_currentMode)
                {
                    case SolsalioToSystmOneDrugMappingSelectionMode.enuSelectAndMap:
                        // In this mode both lists must have a selection; otherwise a message is
                        // shown and the popup stays open.
                        if (this.lstSystmOneDrug.SelectedItem != null && this.lstDispensingRules.SelectedItem != null)
                        {
                            SelectedDispensingRule = (InventoryDispenseListView)this.lstDispensingRules.SelectedItem;
                            SelectedSystmOneMedicationItem = (SystmOneMedicationItem)this.lstSystmOneDrug.SelectedItem;

                            // The array order is fixed with the rule first and the medication
                            // second, and the same order is used in every mode, so callers can
                            // read it by position.
                            SelectedItem = new object[] { SelectedDispensingRule, SelectedSystmOneMedicationItem };

                            DialogResult = DialogResult.OK;
                            OnControlClosed(new FormClosingEventArgs(CloseReason.None, false));
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("You must select both a SystmOne drug and a Solsalio Dispensing rule.");
                        }
                        break;
                    case SolsalioToSystmOneDrugMappingSelectionMode.enuSelectOnly:
                        if (this.lstSystmOneDrug.SelectedItem != null)
                        {
                            // SelectedDispensingRule is not assigned in this mode, so the array
                            // carries whatever that field already holds.
                            SelectedSystmOneMedicationItem = (SystmOneMedicationItem)this.lstSystmOneDrug.SelectedItem;

                            SelectedItem = new object[] { SelectedDispensingRule, SelectedSystmOneMedicationItem };

                            DialogResult = DialogResult.OK;
                            OnControlClosed(new FormClosingEventArgs(CloseReason.None, false));
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("You must select an Rx from SystmOne to use.");
                        }
                        break;
                    case SolsalioToSystmOneDrugMappingSelectionMode.enuMapOnly:
                        // Only the rule selection is checked here, because the SystmOne list was
                        // preselected and disabled on load.
                        if (lstDispensingRules.SelectedItem != null)
                        {
                            SelectedDispensingRule = (InventoryDispenseListView)this.lstDispensingRules.SelectedItem;
                            SelectedSystmOneMedicationItem = (SystmOneMedicationItem)this.lstSystmOneDrug.SelectedItem;

                            SelectedItem = new object[] { SelectedDispensingRule, SelectedSystmOneMedicationItem };

                            DialogResult = DialogResult.OK;
                            OnControlClosed(new FormClosingEventArgs(CloseReason.None, false));
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("You must select a dispensing rule to map.");
                        }
                        break;
                }

                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}
