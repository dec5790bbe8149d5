/*
 * Lets the user pick a drug record from an XML file in a popup. Every VMP element in the chosen
 * file becomes a DmPlusDDrugItem, and the names are listed and narrowed by a prefix search.
 * resultList keeps the full load, while filteredList is a separate list bound to the list box,
 * rebuilt either from resultList or from the search matches. Picking an item stores it with an OK
 * DialogResult and raises the close event, while the close button sets Cancel. Helpers wrap errors
 * in TortaraException, and the two selection handlers show them instead of throwing.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WPF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Forms = System.Windows.Forms;

namespace Solsalio.Integration.SystmOne
{
    /// <summary>
    /// Interaction logic for DmPlusDDrugSelection.xaml
    /// </summary>
    public partial class DmPlusDDrugSelection : BaseWPFPopupcontrol
    {
        private const string CLASS_NAME = "DmPlusDDrugSelection";
        /// <summary>
        /// Never changed by the search; it is the source that every filter and every reset is taken
        /// from.
        /// </summary>
        private List<DmPlusDDrugItem> resultList;
        /// <summary>
        /// Kept as a separate list from resultList so that clearing it during a search leaves the
        /// full load intact; it is the list box's ItemsSource.
        /// </summary>
        private List<DmPlusDDrugItem> filteredList;
        public System.Windows.Forms.DialogResult DialogResult { get; set; }

        /// <summary>
        /// The top grid row is collapsed to zero height, and GetData runs once so that a path
        /// already in the text box at this point is loaded straight away.
        /// </summary>
        public DmPlusDDrugSelection(Int32 height, Int32 width, SdiForm mainForm) : base(height, width, mainForm)
        {
            InitializeComponent();
            grdRowTop.Height = new GridLength(0);
            GetData();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                OnControlClosed(new System.Windows.Forms.FormClosingEventArgs(System.Windows.Forms.CloseReason.UserClosing, false));
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnPickFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new System.Windows.Forms.OpenFileDialog();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtFilePath.Text = dialog.FileName;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GetData();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void GetData()
        {
            // An empty path leaves resultList null; until a file is loaded, typing in the search
            // box does nothing.
            if(txtFilePath.Text.Length > 0)
            {
                var xDocument = XDocument.Load(txtFilePath.Text);
                // Every element named VMP at any depth is taken in document order, and each
                // becomes one item. Errors from loading or parsing the file pass up to the caller.
                var dmPlusRecords = xDocument.Descendants().Where(d => d.Name == "VMP");
                resultList = new List<DmPlusDDrugItem>();
                foreach (var r in dmPlusRecords)
                {
                    resultList.Add(DmPlusDDrugItem.FromXML(r));
                }
                lstDrugItems.DisplayMemberPath = "NM";
                // A load shows all records whatever the search box holds, until its text next
                // changes.
                CloneResultsToFiltered();
                lstDrugItems.ItemsSource = filteredList;
            }
        }
        private void CloneResultsToFiltered()
        {
            string METHOD_NAME = "CloneResultsToFiltered";
            try
            {
                // Copies the item references into a new array and then into a new list. Both lists
                // share the same item objects but can be changed independently, and an empty
                // resultList gives an empty filteredList.
                DmPlusDDrugItem[] dmPlusDDrugItems = new DmPlusDDrugItem[resultList.Count()];
                resultList.CopyTo(dmPlusDDrugItems);
                filteredList = dmPlusDDrugItems.ToList();
            }
            catch (TortaraException ex)
            {
                // A TortaraException gets this frame added to its call stack before it is
                // rethrown. Any other exception is wrapped with an empty message and the class and
                // method names.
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

        private void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                if (resultList == null)
                {
                    return;
                }
                if (txtSearch.Text.Length > 0)
                {
                    // Case-insensitive prefix match on NM, so typing "abc" keeps "ABC tablets" but
                    // not "XABC tablets"; the matches keep resultList's order.
                    var searchResult = resultList.Where(item => item.NM.ToLower().StartsWith(txtSearch.Text.ToLower()));
                    // filteredList is emptied and refilled in place, so the list box sees the
                    // change only once DoBinding rebinds it.
                    filteredList.Clear();
                    foreach(var i in searchResult)
                    {
                        filteredList.Add(i);
                    }
                    DoBinding();
                }
                else
                {
                    // An empty search box restores the full list by taking a fresh copy of
                    // resultList.
                    CloneResultsToFiltered();
                    DoBinding();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void DoBinding()
        {
            string METHOD_NAME = "DoBinding";
            try
            {
                lstDrugItems.DisplayMemberPath = "NM";
                // Setting ItemsSource to null first forces the list box to read the list again.
                // Assigning the same List instance would not refresh it, since a List raises no
                // change notifications.
                lstDrugItems.ItemsSource = null;
                lstDrugItems.ItemsSource = filteredList;
            }
            catch (TortaraException ex)
            {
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

        private void lstDrugItems_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            string METHOD_NAME = "lstDrugItems_MouseDoubleClick";
            try
            {
                SelectItem();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // These handlers are the top of the chain, so they show the error to the user
                // instead of rethrowing it.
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

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            string METHOD_NAME = "btnSelect_Click";
            try
            {
                SelectItem();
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

        private void SelectItem()
        {
            string METHOD_NAME = "SelectItem";
            try
            {
                // With nothing selected a message is shown and the popup stays open; otherwise the
                // chosen item is stored and the popup closes with OK.
                if (lstDrugItems.SelectedItem != null)
                {
                    SelectedItem = (DmPlusDDrugItem)lstDrugItems.SelectedItem;
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    OnControlClosed(new System.Windows.Forms.FormClosingEventArgs(System.Windows.Forms.CloseReason.UserClosing, false));
                }
                else
                {
                    MessageBox.Show("Please select an item.", "No Item Selected");
                }
            }
            catch (TortaraException ex)
            {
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
    }
}
