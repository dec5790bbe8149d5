/*
 * Loads one patient's documents once, then lets the user narrow them by date range and document
 * subtype before choosing one to import. Load fetches the rows, sets the default dates, fills the
 * subtype combo, filters, then sizes the columns. Each filter change rebuilds a DataView over the
 * loaded table, copies the matching rows to a new table and rebinds the grid. The chosen document
 * is handed back through the public DocumentID and DocumentName fields. Helper methods add their
 * frame to a TortaraException and rethrow it, while event handlers show the error instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Error = Tortara.Framework.Common.Error;

namespace Solsalio.Client
{
    public partial class DocumentSelectDialog : Form
    {
        /// <summary>
        /// Output of the dialog: set only when OK is clicked with a selected row, and cleared by
        /// Cancel, so a non-null value after closing marks a chosen document.
        /// </summary>
        public int? DocumentID = null;
        public string DocumentName = null;
        public int UserID { get; set; }
        public string Server { get; set; }
        /// <summary>
        /// Recorded as the class name in every error frame pushed or wrapped in this class.
        /// </summary>
        private string CLASS_NAME = "DocumentSelectDialog";

        private int _patientID;
        private int _siteID;
        private int _documentSubtypeID;
        /// <summary>
        /// All rows returned by the stored procedure; filters never change it, so each new filter
        /// starts again from the full set.
        /// </summary>
        private DataTable _gridDataSource;
        private DataView _filteredGridData;
        /// <summary>
        /// Copy of the rows that match the current filter; this table, not the view, is what the
        /// grid is bound to.
        /// </summary>
        private DataTable _boundGridTable;


        /// <summary>
        /// documentSubtypeID defaults to 1 and is only passed to FillBoundCombo when the subtype
        /// combo is filled.
        /// </summary>
        public DocumentSelectDialog(int userID, string server, int patientId, int siteID, int documentSubtypeID = 1)
        {
            UserID = userID;
            Server = server;
            _patientID = patientId;
            _siteID = siteID;
            _documentSubtypeID = documentSubtypeID;
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the form's Load event, which the designer code wires up.
        /// </summary>
        private void DocumentSelectDialog_Load(object sender, EventArgs e)
        {
            const string METHOD_NAME = "DocumentSelectDialog_Load";
            try
            {
                _gridDataSource = new DataTable();
                // The call runs on the thread pool while Load blocks on Result. Any failure
                // arrives wrapped in an AggregateException, so it reaches the general Exception
                // catch, not the TortaraException or SqlException one.
                DataSet dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("select_document_dialog_retrieve_p",
                    false, UserID, _patientID)).Result;

                // Assigned before the date controls change, so any ValueChanged raised by the next
                // two assignments filters the loaded rows rather than the empty placeholder table.
                _gridDataSource  = dataSet.Tables[0];
                // The default window is the last six months up to today; FilterGrid makes the To
                // date inclusive.
                dteFromDate.Value = DateTime.Today.AddMonths(-6);
                dteToDate.Value = DateTime.Today;
                
                BindControls();
                // Must come after BindControls, because the resize looks columns up by the titles
                // that SetGridColumnProperties gives them.
                ResizeDocumentGridColumns();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); ;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Columns are named by display title, so this relies on SetGridColumnProperties having
        /// run; the Document Type and Secure columns are not resized here.
        /// </summary>
        private void ResizeDocumentGridColumns()
        {
            const string METHOD_NAME = "ResizeDocumentGridColumns";
            try
            {
                Grid.ResizeGridColumns(grdDocuments, "Linked Date");
                Grid.ResizeGridColumns(grdDocuments, "Document Subtype");
                Grid.ResizeGridColumns(grdDocuments, "Description");
                Grid.ResizeGridColumns(grdDocuments, "Database Name");
                Grid.ResizeGridColumns(grdDocuments, "Name");
                Grid.ResizeGridColumns(grdDocuments, "Linked By");
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Fills the combo before filtering, so the subtype filter can use the combo's selected
        /// value.
        /// </summary>
        private void BindControls()
        {
            const string METHOD_NAME = "BindControls";
            try
            {
                BindDocumentSubtypesCombo();
                FilterGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Called on load and whenever a filter control changes, through BasicFilterValueChanged.
        /// </summary>
        private void FilterGrid()
        {
            const string METHOD_NAME = "FilterGrid";
            try
            {
                _filteredGridData = new DataView { Table = _gridDataSource };
                // The upper bound is the day after the To date with a strict less-than, so a row
                // created at 23:59 on the To date still matches. The trailing space lets the
                // subtype clause be appended directly.
                _filteredGridData.RowFilter = string.Format(
                    "create_date >= #{0}# AND create_date < #{1}# ", dteFromDate.Value.Date.ToString(),    dteToDate.Value.Date.AddDays(1).ToString());
                // A null or DBNull selection adds no subtype condition, so only the date range
                // applies.
                if (cboDocSubtype.SelectedValue != null && cboDocSubtype.SelectedValue != DBNull.Value)
                {
                    _filteredGridData.RowFilter +=
                        string.Format("AND document_subtype_id = {0} ", cboDocSubtype.SelectedValue.ToString()); ;
                }
                // ToTable copies the matching rows into a new DataTable, so _boundGridTable is
                // replaced on every filter change.
                _boundGridTable = _filteredGridData.ToTable();
                BindGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void BindGrid()
        {
            const string METHOD_NAME = "BindGrid";
            try
            {
                // The grid gets a new table on every filter change, so column order and titles are
                // set again right after each bind.
                grdDocuments.DataSource = _boundGridTable;
                SetGridColumnProperties();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Visible columns get positions 1 to 8 with display titles, and the key, storage and
        /// subtype columns are hidden. Every named column must exist in the result set, or this
        /// step throws.
        /// </summary>
        private void SetGridColumnProperties()
        {
            const string METHOD_NAME = "SetGridColumnProperties";
            try
            {
                // BeginInit and EndInit group the column changes into a single update.
                grdDocuments.BeginInit();
                
                grdDocuments.Columns["create_date"].VisibleIndex = 1;
                grdDocuments.Columns["create_date"].Title = "Linked Date";
                
                grdDocuments.Columns["document_type_description"].VisibleIndex = 2;
                grdDocuments.Columns["document_type_description"].Title = "Document Type";
                
                grdDocuments.Columns["document_subtype_description"].VisibleIndex = 3;
                grdDocuments.Columns["document_subtype_description"].Title = "Document Subtype";
                
                grdDocuments.Columns["doc_description"].VisibleIndex = 4;
                grdDocuments.Columns["doc_description"].Title = "Description";
                
                grdDocuments.Columns["doc_name"].VisibleIndex = 5;
                grdDocuments.Columns["doc_name"].Title = "Name";
                
                grdDocuments.Columns["linked_by_display_id"].VisibleIndex = 6;
                grdDocuments.Columns["linked_by_display_id"].Title = "Linked By";
                
                grdDocuments.Columns["is_secure"].VisibleIndex = 7;
                grdDocuments.Columns["is_secure"].Title = "Secure";
                
                grdDocuments.Columns["document_storage_db_name"].VisibleIndex = 8;
                grdDocuments.Columns["document_storage_db_name"].Title = "Database Name";

                grdDocuments.Columns["id"].VisibleIndex = 0;
                grdDocuments.Columns["id"].Visible = false;

                grdDocuments.Columns["document_storage_type_desc"].VisibleIndex = 0;
                grdDocuments.Columns["document_storage_type_desc"].Visible = false;

                grdDocuments.Columns["doc_mime_type"].VisibleIndex = 0;
                grdDocuments.Columns["doc_mime_type"].Visible = false;

                grdDocuments.Columns["document_storage_document_id"].VisibleIndex = 0;
                grdDocuments.Columns["document_storage_document_id"].Visible = false;

                grdDocuments.Columns["document_storage_type_id"].VisibleIndex = 0;
                grdDocuments.Columns["document_storage_type_id"].Visible = false;

                grdDocuments.Columns["modified_date"].VisibleIndex = 0;
                grdDocuments.Columns["modified_date"].Visible = false;
                        
                grdDocuments.Columns["document_subtype_id"].VisibleIndex = 0;
                grdDocuments.Columns["document_subtype_id"].Visible = false;
                
                grdDocuments.EndInit();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void BindDocumentSubtypesCombo()
        {
            const string METHOD_NAME = "BindDocumentSubtypesCombo";
            try
            {
                // Fills the combo from the document_subtypes_retrieve_p procedure, showing
                // "description" and using "id" as the value, which FilterGrid compares with
                // document_subtype_id.
                CommonMethods.FillBoundCombo(cboDocSubtype, Server, "document_subtypes_retrieve_p", "description", "id", true, true, _documentSubtypeID);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Shared handler for the subtype combo and both date controls. It shows errors rather than
        /// rethrowing, because an exception thrown from a UI event would not reach a caller.
        /// </summary>
        private void BasicFilterValueChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "BasicFilterValueChanged";
            try
            {
                FilterGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnOkay_Click";
            try
            {
                // With no selected row, the dialog stays open and DocumentID keeps its earlier
                // value.
                if (grdDocuments.SelectedRows.Count != 0)
                {
                    // Reads from CurrentRow and casts id straight to int, so the id column must
                    // hold a non-null integer. For doc_name, a DBNull value becomes an empty
                    // string through ToString.
                    DocumentID = (int)((Xceed.Grid.DataRow) grdDocuments.CurrentRow).Cells["id"].Value;
                    DocumentName = ((Xceed.Grid.DataRow)grdDocuments.CurrentRow).Cells["doc_name"].Value.ToString();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Please select a document to import.");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";
            try
            {
                // Cleared so a value from an earlier OK is not read as a selection after
                // cancelling.
                DocumentID = null;
                this.Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}
