/*
 * Lists the signature tasks that match the search criteria and lets the user sign them, void them
 * and comment on them. The file also defines a small dialog that steps through objects to sign.
 * Display runs InitForm, which sets default criteria, builds the grid columns and calls
 * RetrieveData. RetrieveData sends the criteria to common_signatures_retrieve_p, and BindGrid
 * binds only the rows marked sequence_show = 1. FillProperties copies the row under the cursor
 * into private fields that SetButtonsState, SignObject, UnSignObject, FinalizeDocument and the
 * comment handlers read, so those fields describe whichever row it last read. The Sign button and
 * the view-first double-click instead build DigitalSigningBatchItem objects from grid rows through
 * GetObjectsToSign and GetDigitalSigningBatchItemFromRow, and DigitalSigningBatch signs them one
 * at a time or all at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Threading;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Microsoft.Data.SqlClient;
using Solsalio.Common.Forms;
using System.Windows.Forms;
using Xceed.Grid;
using Solsalio.Common;
using static Solsalio.Common.MethEnumerators;
using System.Threading.Tasks;
using DigitalSigningBatchItem = Solsalio.Common.Forms.DigitalSigningBatchItem;
using DataRow = Xceed.Grid.DataRow;
using Tortara.Framework.Forms;
using Tortara.Framework.Forms.Extensions;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
    public partial class DigitalSigning : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Constants

        /// <summary>
        /// Row count at or above which GetObjectsToSign scans the grid with Parallel.For.
        /// </summary>
        private const int PARALLEL_THRESHOLD = 50;
        /// <summary>
        /// The catch blocks of this form push this name, together with the method name, onto a
        /// TortaraException call stack. An error shown to the user can then be traced through each
        /// method it passed on its way up.
        /// </summary>
        private const string CLASS_NAME = "Digital Signing";
        #endregion

        #region Members

        private Tortara.Framework.Controls.NButton btnAddComment;
        private Tortara.Framework.Controls.NButton btnViewComments;
        private Tortara.Framework.Controls.NLabel lblCaseload;
        private Tortara.Framework.Controls.NStandardCombo cboCaseload;
        private O2S.Components.PDFView4NET.PDFDocument pdfDocument;
        private Tortara.Framework.Controls.NCheckBox chkIncludeCancelled;
        /// <summary>
        /// Its caption is Sign, but a click runs SignMultipleObjects. That gathers every signable
        /// row in sorted order and opens the batch dialog at the selected row, so it does not sign
        /// only the row under the cursor.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnBatchSign;

        #region Form Elements
        private readonly object __syncRoot = new object();
        /// <summary>
        /// Starts true and is set true again by Display. LoadListsandCombos, InitForm and Display
        /// each clear it. RefreshScreen does nothing while it is true, so any refresh requested
        /// during setup is ignored.
        /// </summary>
        bool bIsLoading = true;
        /// <summary>
        /// Shows the comment flag as an image in the Cmt column. InitForm creates it before
        /// InitGrid assigns it to that column, and InitCellImageViewer replaces the first instance
        /// with the shared comment viewer.
        /// </summary>
        private Grid.ImageViewer cellImageViewer;
        private NPanel pnlBottom;
        private NButton btnClose;
        private NButton btnUnsign;
        private NPanel pnlTop;
        private NGroupBox grpSearchCriteria;
        private NButton btnResetCriteria;
        private NButton btnRefresh;
        private NStandardCombo cboObjectType;
        private NJanusCalendar dteToDate;
        private NJanusCalendar dteFromDate;
        private NLabel lblObjectType;
        private NLabel lblToDate;
        private NLabel lblFromDate;
        private NPanel pnlFill;
        private NGroupBox grpSigningObjects;
        /// <summary>
        /// Read-only and limited to one selected row. InitGrid rebuilds its columns and BindGrid
        /// replaces its data source on every load, so anything set on its cells is set again after
        /// each query.
        /// </summary>
        private NGrid grdSigningObjects;
        private DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        private CodeTable ctCodeTables;
        private NStandardCombo cboSigneeTypes;
        private NLabel lblRequiredSignature;
        private NLabel lblSpecificUser;
        private NLabel lblPatientID;
        private NButton btnFindPatient;
        private NSimpleTextBox txtPatientId;
        private NCheckBox chkIncludeSignedObjects;
        private NStandardCombo cboSpecificUser;
        private BindingSource bs;
        #endregion

        #region Private Members

        /// <summary>
        /// Internal patient id returned by the patient search. Only the display id is written to
        /// the text box, and RetrieveData converts that display id back into an internal id.
        /// </summary>
        private int pipatientid;
        /// <summary>
        /// Holds the latest result of common_signatures_retrieve_p. BindGrid copies the shown rows
        /// of its first table into a new table, so the grid is never bound to this set directly.
        /// </summary>
        private DataSet dsSigningObjects;
        /// <summary>
        /// Row values that FillProperties copies from the current grid row. In _areComments, 1
        /// means the row has comments, which enables View Cmt and lets a Cmt double-click show
        /// them. The object, type and signature object ids are what the comment calls and the void
        /// call are keyed by.
        /// </summary>
        private int _areComments,
            _objectID,
            _objectTypeID,
            _signatureObjectID,
            _signatureTypeID,
            _signatureObjectDetailID,
            _signeeTypeID,
            _signatureSequenceTypeId;
        private DateTime _dueDate;
        /// <summary>
        /// Looked up for each row by GetSigPadIDForSigningRule from the signature object id and
        /// object detail id, then passed to SignObject.
        /// </summary>
        private int _sigPadTypeID;
        /// <summary>
        /// The row's signer kind as this screen tests it. UnSignObject treats 1 as a patient
        /// signature and 2 as a user signature, and only 2 is gathered into a multi-item batch.
        /// </summary>
        private int _signedByUserPatient;
        private string _patientDisplayID;
        private string _patientDisplayName;
        /// <summary>
        /// Set only when the row has a signed date. For unsigned rows it keeps the value from
        /// whichever signed row was read last.
        /// </summary>
        private DateTime _signedDateTime;
        /// <summary>
        /// FillProperties resets both to false for each row before reading it. They decide which
        /// buttons SetButtonsState enables and whether a double-click signs, un-signs or does
        /// nothing.
        /// </summary>
        private bool _isSigned, _isCancelled;
        private int _signatureSignedObjectID;
        /// <summary>
        /// Compared with the logged-in user in UnSignObject, so a user can void their own user
        /// signature without the permission to un-sign other people's signatures.
        /// </summary>
        private int _signedByID;
        private int _patientID;
        private int _toBeSignedBy;
        /// <summary>
        /// A row with signable false is never signed through a double-click or through
        /// SignSingleObject.
        /// </summary>
        private bool _signable;
        private int _selectedPatientID;
        /// <summary>
        /// Reset to 0 for each row and filled only when menu_id has a value.
        /// </summary>
        private int _menuID;

        /// <summary>
        /// The _signature id is the id of the common_signatures_t table
        /// </summary>
        private int _signatureId;


        /// <summary>
        /// Set from the RequireViewBeforeSigning preference only when that preference exists,
        /// otherwise false.
        /// </summary>
        private bool ForceShowObjectDetailsBeforeSigning { get; set; }

        /// <summary>
        /// Position of the selected row among the sorted grid rows. SignSingleObject sets it and
        /// then uses it to index those same sorted rows.
        /// </summary>
        protected virtual int StartingIndex { get; set; }

        /// <summary>
        /// The message the exceptions this screen wraps carry.
        /// </summary>
        protected virtual string ExceptionMessage
        {
            // Used as the message when SignMultipleObjects, SignSingleObject, GetObjectsToSign and
            // the item builder wrap an exception that is not already a TortaraException. Being
            // virtual, it can be given other text without touching those catch blocks.
            get { return "An error occurred in Digital Signing."; }
        }

        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Only creates the controls. Combos, columns and data are loaded later, when the host
        /// calls Display.
        /// </summary>
        public DigitalSigning()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Disposing the component container also disposes the PDF document component, which was
        /// created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Methods

        /// <summary>
        /// The arguments are not read. The main panel is hidden while InitForm fills the combos,
        /// rebuilds the grid and runs the first query, so the user does not see the controls change
        /// one by one.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                bIsLoading = true;
                    pnlMain.Visible = false;
                    InitForm();
                    bIsLoading = false;
                }
            catch (TortaraException ne)
            {
                // Adds this frame to the call stack of an error that is already wrapped, then
                // rethrows it. The SqlException and general catches below wrap raw errors as
                // DatabaseError or ProgramError instead. Most methods in this form follow the same
                // three-catch pattern.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Runs whether loading worked or threw, so the panel is never left hidden behind
                // an error.
                pnlMain.Visible = true;
            }
        }


        /// <summary>
        /// Copies the current grid row into the fields that the sign, unsign and comment actions
        /// read. Every handler calls it first, so the actions work on the row under the cursor, not
        /// a stored selection. With no rows, the fields keep their old values.
        /// </summary>
        private void FillProperties()
        {
            string METHOD_NAME = "FillProperties";

            try
            {
                // The wait cursor covers reading the whole row, including the pad type lookup. The
                // finally block restores the default cursor even when a conversion throws.
                Cursor = Cursors.WaitCursor;
                // With no data rows, CurrentRow has nothing to read, so the whole copy is skipped.
                if (grdSigningObjects.DataRows.Count > 0)
                {
                    // Flags and the menu id are reset first because they are set only when their
                    // cells hold a value, so they cannot carry over from the previous row.
                    _menuID = 0;
                    _isSigned = false;
                    _isCancelled = false;
                    // Convert.ToInt32 and Convert.ToDateTime throw on DBNull. A null in any of
                    // these cells is therefore caught and wrapped as a ProgramError, so the
                    // procedure must fill them for every row.
                    _areComments = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["comment"].Value);
                    _objectID = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["object_key_id"].Value);
                    _objectTypeID =
                        Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["object_type_id"].Value);
                    _signatureObjectID =
                        Convert.ToInt32(
                            ((DataRow)grdSigningObjects.CurrentRow).Cells["signature_object_id"].Value);
                    _signatureTypeID =
                        Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["signature_type_id"].Value);
                    _signatureObjectDetailID =
                        Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["object_detail_id"].Value);
                    _signeeTypeID = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["signee_type_id"].Value);
                    _dueDate = Convert.ToDateTime(((DataRow)grdSigningObjects.CurrentRow).Cells["due_date"].Value);
                    // The signature pad type is looked up, not read from the grid's
                    // Signature_pad_type_id column.
                    _sigPadTypeID = Common.Common.GetSigPadIDForSigningRule(_signatureObjectID, _signatureObjectDetailID);
                    _signedByUserPatient =
                        Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["signed_by_user_patient"].Value);
                    // Names the signature itself. SignObject and VoidSignatures both take it as
                    // the signature to act on.
                    _signatureId = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["id"].Value);
                    // An empty signed_date, whether DBNull or blank, means unsigned. Only then are
                    // _signedDateTime and _signedByID left as they were.
                    if (((DataRow)grdSigningObjects.CurrentRow).Cells["signed_date"].Value.ToString() != "")
                        {
                        _signedDateTime =
                            Convert.ToDateTime(((DataRow)grdSigningObjects.CurrentRow).Cells["signed_date"].Value);
                        _isSigned = true;
                        _signedByID =
                            Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["signed_by_id"].Value);
                    }

                    // Cancelled is read only when the cell is not null, so a null cell leaves
                    // _isCancelled at the false set above.
                    if (((DataRow)grdSigningObjects.CurrentRow).Cells["cancelled"].Value != DBNull.Value)
                    {
                        _isCancelled =
                            Convert.ToBoolean(((DataRow)grdSigningObjects.CurrentRow).Cells["cancelled"].Value);
                    }

                    _signatureSignedObjectID =
                        Convert.ToInt32(
                            ((DataRow)grdSigningObjects.CurrentRow).Cells["signature_signed_object_id"].Value);
                    // UnSignObject reads this to pick the wording of its confirmation prompt.
                    _signatureSequenceTypeId = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["signature_sequence_type_id"].Value);
                    // Convert.ToString turns a DBNull display id or name into an empty string, so
                    // these two reads never throw on null.
                    _patientDisplayID = Convert.ToString(((DataRow) grdSigningObjects.CurrentRow).Cells["display_id"].Value);
                    _patientDisplayName = Convert.ToString(((DataRow)grdSigningObjects.CurrentRow).Cells["patient_name"].Value);
                    _patientID =
                        Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["patient_id"].Value);
                    _toBeSignedBy = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["to_be_signed_by_id"].Value);
                    // Unlike cancelled and menu_id, signable has no null guard, so the procedure
                    // must return a value in it.
                    _signable = Convert.ToBoolean(((DataRow)grdSigningObjects.CurrentRow).Cells["signable"].Value);
                    // A DBNull menu_id gives an empty string here, so _menuID stays 0 from the
                    // reset above.
                    if (((DataRow)grdSigningObjects.CurrentRow).Cells["menu_id"].Value.ToString() != "")
                    {
                        _menuID = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["menu_id"].Value);
                    }



                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Re-queries the server with the current criteria, then rebinds and refreshes the row
        /// state. The call blocks the UI thread while it waits on Task.Result.
        /// </summary>
        public void RetrieveData()
        {
            string METHOD_NAME = "RetrieveData";
            // Stays 0 when the patient box is empty, and 0 is then sent as @patient_id.
            int iPID = 0;

            try
            {
                Cursor = Cursors.WaitCursor;
                // The previous results are dropped before the query. The call below then replaces
                // this empty set with the server's result.
                this.dsSigningObjects = new DataSet();
                if (txtPatientId.Text.Length > 0)
                {
                    // A typed patient display id is turned into the internal id. An empty box
                    // sends 0 for @patient_id.
                    iPID = (int)Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientId.Text);
                }

                var sigPadSigningBypass = AppSettings.SigPadType;

                // The ArrayList collects the parameters in order. Each filter control contributes
                // exactly one parameter, and a date box with no value contributes a null.
                ArrayList arrayParameters = new ArrayList();
                if (dteFromDate.BindableValue != null)
                    arrayParameters.Add(CommonMethods.CreateParamObject("@from_date", SqlDbType.DateTime, 4, ParameterDirection.Input, dteFromDate.BindableValue));
                else
                    arrayParameters.Add(CommonMethods.CreateParamObject("@from_date", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
                if (dteToDate.BindableValue != null)
                    arrayParameters.Add(CommonMethods.CreateParamObject("@to_date", SqlDbType.DateTime, 4, ParameterDirection.Input, dteToDate.BindableValue));
                else
                    arrayParameters.Add(CommonMethods.CreateParamObject("@to_date", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
                // Include Signed and Include Cancelled are sent as 1 or 0 bits. InitGrid reads the
                // same boxes to show or hide the signed and cancelled columns.
                if (chkIncludeSignedObjects.Checked)
                    arrayParameters.Add(CommonMethods.CreateParamObject("@include_signed", SqlDbType.Bit, 1, ParameterDirection.Input, 1));
                else
                    arrayParameters.Add(CommonMethods.CreateParamObject("@include_signed", SqlDbType.Bit, 1, ParameterDirection.Input, 0));
                if (chkIncludeCancelled.Checked)
                    arrayParameters.Add(CommonMethods.CreateParamObject("@include_cancelled", SqlDbType.Bit, 1, ParameterDirection.Input, 1));
                else
                    arrayParameters.Add(CommonMethods.CreateParamObject("@include_cancelled", SqlDbType.Bit, 1, ParameterDirection.Input, 0));

                // The combos' SelectedValue objects are passed as they are. No conversion or
                // validation is done on them here.
                arrayParameters.Add(CommonMethods.CreateParamObject("@signee_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboSigneeTypes.SelectedValue));
                arrayParameters.Add(CommonMethods.CreateParamObject("@object_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboObjectType.SelectedValue));
                // This screen always sends 0 as the subtype filter.
                arrayParameters.Add(CommonMethods.CreateParamObject("@object_subtype_id", SqlDbType.Int, 4, ParameterDirection.Input, 0));
                arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, iPID));
                // @user_id is the chosen user filter, while @requesting_user_id is always the
                // logged-in user. A permitted user can list another user's tasks while the request
                // still carries the logged-in user.
                arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, cboSpecificUser.SelectedValue));
                arrayParameters.Add(CommonMethods.CreateParamObject("@requesting_user_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));
                arrayParameters.Add(CommonMethods.CreateParamObject("@caseload", SqlDbType.Int, 4, ParameterDirection.Input, cboCaseload.SelectedValue));

                // The remote call runs on a pool thread, and .Result blocks until it ends. Any
                // failure reaches the catch blocks as an AggregateException and is wrapped as a
                // ProgramError.
                dsSigningObjects = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signatures_retrieve_p", false, arrayParameters)).Result;

                // The order matters here. The grid must be rebound before FillProperties reads
                // CurrentRow, and SetButtonsState depends on the fields filled from it.
                BindControls();
                FillProperties();
                SetButtonsState();
                btnUnsign.Focus();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs once from InitForm, before the first query, and sets the criteria that query uses.
        /// Reset Criteria later applies a different set of defaults.
        /// </summary>
        private void LoadListsandCombos()
        {
            string METHOD_NAME = "LoadListsandCombos";

            try
            {
                // The code tables are taken from the application object, not queried here. Each
                // combo is given a new empty item collection to fill.
                ctCodeTables = MainSDIForm.appObject.CodeTables;
                // Fills the user combo from common_retrieve_user_full_names_for_combos_p, showing
                // full_name and keyed by id.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboSpecificUser, MainSDIForm.Server, "common_retrieve_user_full_names_for_combos_p", "full_name", "id", true, false, true);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboSigneeTypes, (int)CodeTableTypes.ctSigneeTypes, false, true);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboObjectType, (int)CodeTableTypes.ctSignatureObjectTypes, false, true);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboCaseload, (int)CodeTableTypes.ctCaseLoadCounselors, false, true);

                // Set after filling, so the default filter is the logged-in user. InitForm may
                // then lock the combo on that value.
                cboSpecificUser.SelectedValue = MainSDIForm.appObject.UserID;
                txtPatientId.Text = "";
                chkIncludeSignedObjects.Checked = false;
                // From date defaults to DaysToSign days before now. For example, DaysToSign = 30
                // on the 31st gives the 1st. The To date is cleared to mean no upper bound.
                dteFromDate.Value = DateTime.Now.AddDays(MainSDIForm.appObject.Preferences.GetIntPreference("DaysToSign") * -1);
                dteToDate.BindableValue = System.DBNull.Value;
                bIsLoading = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Adds its own frame to the error call stack around BindGrid, the only binding this screen
        /// performs.
        /// </summary>
        private void BindControls()
        {
            string METHOD_NAME = "BindControls";

            try
            {
                BindGrid();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void BindGrid()
        {
            string METHOD_NAME = "BindGrid";

            try
            {
                // Only rows with sequence_show = 1 are bound. Other steps of a signing sequence
                // come back from the server but are never listed. Clone keeps the schema so
                // ImportRow keeps every column.
                DataTable dttmp = dsSigningObjects.Tables[0];
                DataTable dtv = new DataTable();
                dtv = dttmp.Clone();
                string strFilterCriteria;
                strFilterCriteria = "sequence_show = 1";
                // Select returns the matching rows of the retrieved table. ImportRow copies each
                // one into dtv, so the grid is bound to dtv, which holds only the shown rows.
                System.Data.DataRow[] foundRows = dttmp.Select(strFilterCriteria);
                for (int i = 0; i < foundRows.Length; i++)
                {
                    dtv.ImportRow(foundRows[i]);
                }
                // Clears any earlier bindings before the data source is replaced, so the grid does
                // not keep bindings from the previous result.
                grdSigningObjects.DataBindings.Clear();
                grdSigningObjects.DataSource = dtv; 
                grdSigningObjects.Refresh();
                
                // Columns are fitted to the grid width around the "What Needs Signing" column.
                Grid.ResizeGridColumns(grdSigningObjects, "What Needs Signing");
                // The colours are applied to the cells of the new rows, so this must follow the
                // rebind.
                SetDueDateCellColors();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Rebuilds every column so that the signed and cancelled columns follow the checkboxes.
        /// Hidden columns are still added because FillProperties and the item builder read their
        /// cells by name.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            int iWidthChange = 0;

            // When the two signed columns are hidden, 53 px is added to each of three columns.
            // That gives 159 px, close to the 195 px of the Signed Date/Time (118) and Signed By
            // (77) columns.
            if (!chkIncludeSignedObjects.Checked)
            {
                iWidthChange = 53;
            }


            try
            {
                // Starts from an empty column set on each call. Without this, every refresh would
                // add the same fields again.
                grdSigningObjects.Columns.Clear();

                // The field names here must match the names FillProperties, UnSignObject,
                // FinalizeDocument and GetDigitalSigningBatchItemFromRow read through Cells.
                DataBoundColumn col1 = new DataBoundColumn("comment");
                DataBoundColumn col2 = new DataBoundColumn("signature_object_id");
                DataBoundColumn col3 = new DataBoundColumn("patient_id");
                DataBoundColumn col4 = new DataBoundColumn("display_id");
                DataBoundColumn col5 = new DataBoundColumn("patient_name");
                DataBoundColumn col6 = new DataBoundColumn("object_key_id");
                DataBoundColumn col7 = new DataBoundColumn("object_type_id");
                DataBoundColumn col8 = new DataBoundColumn("signature_sequence_id");
                DataBoundColumn col9 = new DataBoundColumn("object_type_description");
                DataBoundColumn col10 = new DataBoundColumn("object_subtype_id");
                DataBoundColumn col11 = new DataBoundColumn("object_subtype_description");
                DataBoundColumn col12 = new DataBoundColumn("object_combined_description");
                DataBoundColumn col13 = new DataBoundColumn("object_created_date");
                DataBoundColumn col14 = new DataBoundColumn("signee_type_id");
                DataBoundColumn col15 = new DataBoundColumn("signee_type_description");
                DataBoundColumn col16 = new DataBoundColumn("signature_type_id");
                DataBoundColumn col17 = new DataBoundColumn("signature_type_description");
                DataBoundColumn col18 = new DataBoundColumn("due_date");
                DataBoundColumn col19 = new DataBoundColumn("signed_date");
                DataBoundColumn col20 = new DataBoundColumn("signed_by_display_id");
                DataBoundColumn col21 = new DataBoundColumn("signed_by_id");
                DataBoundColumn col22 = new DataBoundColumn("signed_by_user_patient");
                DataBoundColumn col23 = new DataBoundColumn("signable");
                DataBoundColumn col24 = new DataBoundColumn("Signature_pad_type_id");
                DataBoundColumn col25 = new DataBoundColumn("object_detail_id");
                DataBoundColumn col26 = new DataBoundColumn("signature_signed_object_id");
                DataBoundColumn col27 = new DataBoundColumn("to_be_signed_by_id");
                DataBoundColumn col28 = new DataBoundColumn("security_job_role_id");
                DataBoundColumn col30 = new DataBoundColumn("menu_id");
                DataBoundColumn col31 = new DataBoundColumn("sequence_show");
                DataBoundColumn col32 = new DataBoundColumn("signature_sequence_type_id");
                DataBoundColumn col33 = new DataBoundColumn("id");
                DataBoundColumn col34 = new DataBoundColumn("required");
                DataBoundColumn col35 = new DataBoundColumn("finalized_document_id");
                DataBoundColumn col36 = new DataBoundColumn("cancelled");
                DataBoundColumn col42 = new DataBoundColumn("cancelled_date");
                DataBoundColumn col43 = new DataBoundColumn("cancelled_by");
                DataBoundColumn col44 = new DataBoundColumn("cancelled_reason");
                DataBoundColumn col45 = new DataBoundColumn("witness_name");
                

                // The order in which columns are added is their left-to-right order on screen.
                grdSigningObjects.Columns.Add(col1);
                grdSigningObjects.Columns.Add(col2);
                grdSigningObjects.Columns.Add(col3);
                grdSigningObjects.Columns.Add(col4);
                grdSigningObjects.Columns.Add(col5);
                grdSigningObjects.Columns.Add(col6);
                grdSigningObjects.Columns.Add(col7);
                grdSigningObjects.Columns.Add(col8);
                grdSigningObjects.Columns.Add(col9);
                grdSigningObjects.Columns.Add(col10);
                grdSigningObjects.Columns.Add(col11);
                grdSigningObjects.Columns.Add(col12);
                grdSigningObjects.Columns.Add(col13);
                grdSigningObjects.Columns.Add(col14);
                grdSigningObjects.Columns.Add(col15);
                grdSigningObjects.Columns.Add(col16);
                grdSigningObjects.Columns.Add(col17);
                grdSigningObjects.Columns.Add(col18);
                grdSigningObjects.Columns.Add(col19);
                grdSigningObjects.Columns.Add(col20);
                grdSigningObjects.Columns.Add(col21);
                grdSigningObjects.Columns.Add(col22);
                grdSigningObjects.Columns.Add(col23);
                grdSigningObjects.Columns.Add(col24);
                grdSigningObjects.Columns.Add(col25);
                grdSigningObjects.Columns.Add(col26);
                grdSigningObjects.Columns.Add(col27);
                grdSigningObjects.Columns.Add(col28);
                grdSigningObjects.Columns.Add(col30);
                grdSigningObjects.Columns.Add(col31);
                grdSigningObjects.Columns.Add(col32);
                grdSigningObjects.Columns.Add(col33);
                grdSigningObjects.Columns.Add(col34);
                grdSigningObjects.Columns.Add(col35);
                grdSigningObjects.Columns.Add(col36);
                grdSigningObjects.Columns.Add(col42);
                grdSigningObjects.Columns.Add(col43);
                grdSigningObjects.Columns.Add(col44);
                grdSigningObjects.Columns.Add(col45);

                // Every column is hidden first. Only the ones set below get titles, widths and
                // visibility.
                foreach (DataBoundColumn col in grdSigningObjects.Columns)
                {
                    col.Visible = false;
                }

                col31.Visible = false;
                // Visible widths: Cmt 28, Patient ID 75, Patient Name 105, What Needs Signing 150,
                // Who Needs to Sign 105, Object Date 70 and Due Date 70. With the signed columns
                // shown, this totals 603 + 118 + 77 = 798 px. With them hidden, the 53 px adds
                // make it 603 + 159 = 762 px.
                col1.Visible = true;
                col1.Title = "Cmt";
                col1.Width = 28;
                col1.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
                col4.Visible = true;
                col4.Title = "Patient ID";
                col4.Width = 75;
                col5.Visible = true;
                col5.Title = "Patient Name";
                col5.Width = 105 + iWidthChange;
                col12.Visible = true;
                col12.Title = "What Needs Signing";
                col12.Width = 150 + iWidthChange;
                col15.Visible = true;
                col15.Title = "Who Needs to Sign";
                col15.Width = 105 + iWidthChange;
                col13.Visible = true;
                col13.Title = "Object Date";
                col13.Width = 70;
                col18.Visible = true;
                col18.Title = "Due Date";
                col18.Width = 70;
                // The signed columns follow Include Signed. Format "g" shows the signed time as a
                // short date followed by a short time.
                col19.Visible = chkIncludeSignedObjects.Checked;
                col19.Title = "Signed Date/Time";
                col19.Width = 118;
                col19.FormatSpecifier = "g";
                col20.Visible = chkIncludeSignedObjects.Checked;
                col20.Title = "Signed By";
                col20.Width = 77;
                // The cancel columns follow Include Cancelled and keep the grid's default widths.
                col42.Visible = chkIncludeCancelled.Checked;
                col42.Title = "Cancel Date";
                col43.Visible = chkIncludeCancelled.Checked;
                col43.Title = "Cancelled By";
                col44.Visible = chkIncludeCancelled.Checked;
                col44.Title = "Cancel Reason";

                // The comment column shows an image from the comment flag, and its title "Cmt" is
                // what CaptureGridEvents matches on.
                grdSigningObjects.Columns["comment"].CellViewer = cellImageViewer;
                // Must run after the columns are built, because the handlers are attached to the
                // template cells.
                CaptureGridEvents();

                
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Replaces the placeholder viewer with the shared comment viewer returned by
        /// InitCommentCellViewer. InitGrid then puts that viewer on the comment column.
        /// </summary>
        private void InitCellImageViewer()
        {
            string METHOD_NAME = "InitCellImageViewer";

            try
            {
                cellImageViewer = Common.Forms.Common.InitCommentCellViewer();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The order is required: the criteria must be set before RetrieveData reads them, and the
        /// columns must exist before the query binds data to them.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";
            try
            {
                //set up codetables, lists, and combos
                LoadListsandCombos();
                // Replaced right away by InitCellImageViewer. The viewer must exist before
                // InitGrid assigns it to the comment column.
                cellImageViewer = new Grid.ImageViewer(0, 0);

                InitCellImageViewer();
                InitGrid();
                // Runs the first query with the defaults just set. RefreshScreen is not called
                // here, so InitGrid is not run a second time.
                RetrieveData();

                // Only users with this permission may pick another user. Everyone else stays fixed
                // on themselves, as set in LoadListsandCombos.
                cboSpecificUser.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)WorkplaceSections.Home, (short)SecurityAssignments.ViewSigningTaskForOtherUsers);

                // The preference is read after the first load, and without it signing by
                // double-click goes straight through SignObject.
                if (MainSDIForm.appObject.Preferences.HasPreference("RequireViewBeforeSigning"))
                {
                    ForceShowObjectDetailsBeforeSigning = MainSDIForm.appObject.Preferences.GetBoolPreference("RequireViewBeforeSigning");

                }
                bIsLoading = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }


        /// <summary>
        /// InitGrid runs before each query because the signed and cancelled columns follow the
        /// checkboxes. Calling RetrieveData alone would keep the old column set.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";

            try
            {
                // Skipped while loading so that control changes made during setup do not start
                // extra queries.
                if (!bIsLoading)
                {
                    InitGrid();
                    RetrieveData();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }

        }

        #region Events

        /// <summary>
        /// Closes through the host with the form's Tag text. A null Tag makes ToString throw, and
        /// that error is shown by the catch blocks below.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";

            try
            {
                base.Close(base.Tag.ToString());
            }
            catch (TortaraException ne)
            {
                // Handlers sit at the top of the call chain, so they show the error instead of
                // rethrowing it. The other button, grid and comment handlers that have try blocks
                // do the same.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Goes through RefreshScreen, so pressing it while the form is still loading does nothing.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnRefresh_Click";

            try
            {
                RefreshScreen();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// This handler only resets the controls. It does not query, so the list changes only when
        /// Refresh is pressed or something else refreshes the screen.
        /// </summary>
        private void btnClearCriteria_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClearCriteria_Click";

            try
            {
                // Reset sets a 180-day window ending today. This differs from the first load,
                // which uses DaysToSign and no end date. Caseload and signee type are not reset.
                dteToDate.BindableValue = MainSDIForm.CurrentDate;
                // DateTime.Now keeps the time of day, so the From date is exactly 180 days before
                // the current moment, not midnight of that day.
                dteFromDate.BindableValue = System.DateTime.Now.AddDays(-180);
                cboSpecificUser.SelectedValue = MainSDIForm.appObject.UserID;
                // Index 0 is the first entry the code table binding put into the combo.
                cboObjectType.SelectedIndex = 0;
                txtPatientId.Text = "";

                // Include Cancelled is not touched, so cancelled rows stay listed if that box was
                // checked.
                chkIncludeSignedObjects.Checked = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// A positive id from the patient search means a patient was chosen. Its display id is put
        /// in the text box, and RetrieveData turns it back into the internal id.
        /// </summary>
        private void btnFindPatient_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnFindPatient_Click";

            try
            {
                PatientSearch frmPatientSearch = new PatientSearch(MainSDIForm);
                pipatientid = frmPatientSearch.Display();
                if (pipatientid > 0)
                {
                    // The int id is turned into the long that GetClientDisplayId takes.
                    long lPatientId = long.Parse(pipatientid.ToString());
                    string DisplayID = Common.Common.GetClientDisplayId(SdiParent.Server, lPatientId);
                    txtPatientId.Text = DisplayID.ToString();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void txtPatientId_Leave(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Add or Edit permission on signed objects is enough to sign.
        /// </summary>
        private bool UserCanSign()
        {
            return MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short) WorkplaceSections.Patient, (short) SecurityAssignments.ObjectsBeingSigned) ||
                   MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)WorkplaceSections.Patient, (short)SecurityAssignments.ObjectsBeingSigned);
        }
        /// <summary>
        /// Reads only the fields FillProperties filled, so it must run after FillProperties for the
        /// same row. Although the Sign button acts on many rows, its state follows the current row
        /// only.
        /// </summary>
        private void SetButtonsState()
        {
            string METHOD_NAME = "SetButtonsState";
            try
            {
                if (grdSigningObjects.DataRows.Count > 0)
                {
                    // Set again just below. In the end the Sign button follows only whether the
                    // row is signed, not UserCanSign.
                    btnBatchSign.Enabled = UserCanSign()&& !_isSigned;
                    if (_isSigned)
                    {
                        // Here Un-sign needs only the sign permissions. UnSignObject checks the
                        // finer un-sign permissions when the button is pressed.
                        btnUnsign.Text = "&Un-sign";
                        btnUnsign.Enabled = UserCanSign();
                        btnBatchSign.Enabled = false;
                    }
                    else
                    {
                        btnUnsign.Enabled = false;
                        btnBatchSign.Enabled = true;
                    }

                    if (_areComments == 1)
                    {
                        btnViewComments.Enabled = true;
                    }
                    else
                    {
                        btnViewComments.Enabled = false;
                    }

                    // Comments can be added to any listed row, signed or not.
                    btnAddComment.Enabled = true;
                }
                else
                {
                    btnBatchSign.Enabled = false;
                    btnAddComment.Enabled = false;
                    btnViewComments.Enabled = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Handlers are removed before they are added, so calling this again on refresh does not
        /// stack duplicate handlers on the template cells. The comment column opens comments on
        /// double-click, and every other column signs.
        /// </summary>
        protected void CaptureGridEvents()
        {
            string METHOD_NAME = "CaptureGridEvents()";
            try
            {
                foreach (Cell oCell in ((CellRow)grdSigningObjects.DataRowTemplate).Cells)
                {
                    // The comment column is found by its title. Renaming the Cmt title in InitGrid
                    // would send comment double-clicks to the signing handler.
                    if (oCell.ParentColumn.Title == "Cmt")
                    {
                        oCell.DoubleClick -= new EventHandler(grdComment_DoubleClick);
                        oCell.DoubleClick += new System.EventHandler(grdComment_DoubleClick);
                    }
                    else
                    {
                        oCell.DoubleClick -= new EventHandler(grdSigningObjects_DoubleClick);
                        oCell.DoubleClick += new EventHandler(grdSigningObjects_DoubleClick);
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Signs the row whose values FillProperties last read, then reloads the list. The
        /// double-click path uses it when view-before-signing is off and the row is unsigned.
        /// </summary>
        private void SignObject()
        {
            string METHOD_NAME = "SignObject";

            try
            {
                Cursor = Cursors.WaitCursor;
                
                // Forms and document types are signed and then re-saved as a stored document.
                // Other types are only signed.
                if (_objectTypeID == (int)SignatureObjectTypes.CompletedForms || 
                    _objectTypeID == (int) SignatureObjectTypes.SavedReports || 
                    _objectTypeID == (int) SignatureObjectTypes.LinkedDocuments)
                {
                    FinalizeDocument();
                }
                else
                {
                    // Signs as the logged-in user. Every other value passed, including the pad
                    // type and patient display data, comes from the fields FillProperties filled.
                    Common.Forms.Common.SignObject((SdiForm)MainSDIForm, 
                        MainSDIForm.appObject.UserID, 
                        _patientID, 
                        _signatureTypeID, 
                        _signedByUserPatient, 
                        _toBeSignedBy, 
                        _signeeTypeID, 
                        _signable, 
                        _signatureObjectDetailID, 
                        _objectID, _dueDate, 
                        _patientDisplayID, 
                        _patientDisplayName, 
                        _sigPadTypeID, 
                        _signatureId);
                }
                // The list is reloaded so the row shows as signed, or drops out when signed rows
                // are hidden.
                RetrieveData();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnUnsign.Focus();
            }
        }

        /// <summary>
        /// Checks permissions, then asks for confirmation, then voids the current row's signature.
        /// A refusal or a No answer returns without calling the server or reloading.
        /// </summary>
        private void UnSignObject()
        {
            string METHOD_NAME = "UnSignObject";
            try
            {
                // First check: without UnsignSignedObjects, no signature can be voided from this
                // screen.
                if (!MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)WorkplaceSections.Home,
                    (short)SecurityAssignments.UnsignSignedObjects))
                {
                    MessageBox.Show("This object is currently signed.  You do not have permission to 'Un-sign' objects that have already been signed.", "No Permission to Un-sign objects", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Un-signing another person's signature needs an extra permission. A user may
                // un-sign their own user signature (type 2), or a patient signature (type 1) when
                // the user filter is set to themselves.
                if (MainSDIForm.appObject.UserID != _signedByID || _signedByUserPatient != 2)
                {
                    // Example: user 7 voiding a type 2 signature made by user 9 reaches this
                    // check. If the filter is user 7 and the row is type 1, the check passes; in
                    // any other case the user also needs
                    // UnsignObjectsSignedByOtherUsersAndPatients.
                    if (MainSDIForm.appObject.UserID != Convert.ToInt32(cboSpecificUser.SelectedValue) ||
                        _signedByUserPatient != 1)
                    {
                        if (!MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)WorkplaceSections.Home, (short)SecurityAssignments.UnsignObjectsSignedByOtherUsersAndPatients))
                        {
                            MessageBox.Show(
                                "You are trying to un-sign an object that you did not sign.  You can only un-sign objects you signed.",
                                "Cannot Un-sign Object", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;
                        }
                    }
                }

                // Sequence type 1 voids every signature in the sequence, so the prompt warns about
                // that.
                string sMsg = _signatureSequenceTypeId == 1 ? "You are about to void this signature and all other signatures in sequence for this item. Are you sure you want to do this?" : "You are about to void this signature.  Are you sure you want to do this?";
                
                // Only Yes continues. The wait cursor is set after the answer, so it does not show
                // over the prompt.
                if (MessageBox.Show(sMsg, "Void Signature", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Cursor = Cursors.WaitCursor;

                    // object_subtype_id is read straight from the current row. The row must still
                    // be the one FillProperties read.
                    Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, _signatureId, _objectTypeID,
                        Convert.ToInt32(((DataRow) grdSigningObjects.CurrentRow).Cells["object_subtype_id"].Value),
                        _objectID,
                        MainSDIForm.appObject.UserID, true);
                    if (_objectTypeID == (int)SignatureObjectTypes.CompletedForms || 
                        _objectTypeID == (int) SignatureObjectTypes.SavedReports || 
                        _objectTypeID == (int) SignatureObjectTypes.LinkedDocuments)
                    {
                        // Documents are saved again after voiding, with no signing, so the stored
                        // copy matches the voided state.
                        FinalizeDocument(true);
                    }

                    // The list is reloaded only after a confirmed void.
                    RetrieveData();
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region Finalizing Methods

        /// <summary>
        /// Signs first, then saves the stored document, as called from SignObject.
        /// </summary>
        private void FinalizeDocument()
        {
            FinalizeDocument(false);    
        }

        /// <summary>
        /// When suppressSigning is true, only the stored document is saved again. Errors are shown
        /// here and not rethrown, so the caller goes on and reloads even after a failure.
        /// </summary>
        private void FinalizeDocument(bool suppressSigning)
        {
            string METHOD_NAME = "FinalizeDocument";

            try
            {
                Cursor = Cursors.WaitCursor;

                // The document key comes from the current row, not from the _objectID field.
                int iObjectKey = Convert.ToInt32(((DataRow)grdSigningObjects.CurrentRow).Cells["object_key_id"].Value);
                // The document store's SQL instance, database name and size limit are read from
                // preferences and passed to the Document constructor as they are.
                string sSqlInstanceName = MainSDIForm.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                string sDatabaseName = MainSDIForm.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                double dFileSizeLimit = MainSDIForm.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

                if (!suppressSigning)
                {
                    Common.Forms.Common.SignObject((SdiForm) MainSDIForm, MainSDIForm.appObject.UserID, 
                        _patientID, _signatureTypeID, _signedByUserPatient, _toBeSignedBy, 
                        _signeeTypeID, _signable, _signatureObjectDetailID, _objectID, _dueDate, 
                        _patientDisplayID, _patientDisplayName, _sigPadTypeID, _signatureId);
                }

                // The using block disposes the Document even when Save throws. The catch blocks
                // then show that error.
                using (Document document = new Document(MainSDIForm.Server, iObjectKey, sSqlInstanceName, sDatabaseName, dFileSizeLimit, MainSDIForm.appObject.UserID))
                {
                    document.Save();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Reads the current row again before acting, so the void works on that row's values. An
        /// unsigned row does nothing.
        /// </summary>
        private void btnUnsign_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnUnsign_Click";
            try
            {
                FillProperties();
                if (_isSigned)
                {
                    UnSignObject();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Shows a modal text box and saves a non-empty entry through
        /// common_signature_comment_add_p. It returns true only when a comment was sent.
        /// </summary>
        public bool AddSigningCommentToObject(int SignatureObjectID, int ObjectID, int ObjectKeyTypeID,
            DigitalSigningCommentTypes CommentTypeID, int EnteredBy, int EnteredByType, string TextLabel, string DialogLabel)
        {
            string METHOD_NAME = "AddSigningCommentToObject";

            try
            {
                BaseTextInputForm frmTxt = new BaseTextInputForm(DialogLabel, 300, PARALLEL_THRESHOLD, true);
                // Modal, so the comment is read only after the dialog is closed.
                frmTxt.ShowDialog();
                string sComment = frmTxt.InputValue;
                // Only leading spaces are trimmed, so input made only of spaces counts as empty
                // and nothing is saved. Returns false in that case.
                sComment = sComment.TrimStart(" ".ToCharArray());

                if (sComment.Length > 0)
                {
                    var arrayParameters = new ArrayList();
                    arrayParameters.Add(CommonMethods.CreateParamObject("@signature_object_id", SqlDbType.Int, 5,
                        ParameterDirection.Input, SignatureObjectID));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@object_key_id", SqlDbType.Int, 5, ParameterDirection.Input,
                        ObjectID));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@object_type_id", SqlDbType.Int, 5,
                        ParameterDirection.Input, ObjectKeyTypeID));

                    arrayParameters.Add(CommonMethods.CreateParamObject("@comment", SqlDbType.VarChar, 6000,
                        ParameterDirection.Input, sComment));

                    arrayParameters.Add(CommonMethods.CreateParamObject("@comment_type_id", SqlDbType.Int, 5,
                        ParameterDirection.Input, (int) CommentTypeID));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@entered_by", SqlDbType.Int, 5,
                        ParameterDirection.Input, EnteredBy));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@entered_by_type", SqlDbType.Int, 4,
                        ParameterDirection.Input, EnteredByType));

                    // The result set is disposed straight away. Only the call's side effect,
                    // saving the comment, matters.
                    using (var dsTmp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signature_comment_add_p", false, arrayParameters)).Result)
                    {
                        
                    }

                    // The grid is not reloaded, so the Cmt flag and the View Cmt button change
                    // only after the next query.
                    return true;
                }
                return false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #region Nested Types

        /// <summary>
        /// Ordinals here do not match the column order built in InitGrid.
        /// </summary>
        enum gridColumns
        {
            colComments = 0,
            colPatientID = 1,
            colPatientName = 2,
            colObjectTypeID = 3,
            colObjectTypeDesc = 4,
            colSigneeTypeID = 5,
            colSigneeTypeDesc = 6,
            colSignatureTypeID = 7,
            colSignatureTypeDesc = 8,
            colDueDate = 9,
            colSignedDate = 10,
            colSignedByDisplayID = 11,
            colSignedByID = 12,
            colSignedByUserPatient = 13,
            colSignable = 14
        }
        #endregion

        /// <summary>
        /// Adds a general comment entered by the logged-in user on the row under the cursor. The
        /// true or false result is not used here.
        /// </summary>
        private void btnAddComment_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCommentClick";
            try
            {
                FillProperties();
                AddSigningCommentToObject(_signatureObjectID, _objectID, _objectTypeID,
                    DigitalSigningCommentTypes.General, MainSDIForm.appObject.UserID, 2 /* signed by a user (1 is a patient), as Common reads it */,
                    "Comment:", "Please Enter Your Signature Comment");
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }


        public void ViewCommentsForObject(int SignatureObjectID, int ObjectKeyID, int ObjectKeyTypeID, string DialogLabel)
        {
            string METHOD_NAME = "ViewCommentsForObject";

            try
            {
                ArrayList arrayParameters = new ArrayList();
                arrayParameters.Add(CommonMethods.CreateParamObject("@signature_object_id", SqlDbType.Int, 5,
                    ParameterDirection.Input, SignatureObjectID));
                arrayParameters.Add(CommonMethods.CreateParamObject("@object_key_id", SqlDbType.Int, 5,
                    ParameterDirection.Input, ObjectKeyID));
                arrayParameters.Add(CommonMethods.CreateParamObject("@object_type_id", SqlDbType.Int, 5,
                    ParameterDirection.Input, ObjectKeyTypeID));

                DataSet dsComment = new DataSet();
                // Result blocks the UI thread until the procedure returns. A failure arrives as an
                // AggregateException and is wrapped as a ProgramError below.
                var comment = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signature_comment_retrieve_p", false, arrayParameters)).Result;
                // Assumes the procedure returns at least one row. It is reached only when the
                // row's comment flag is 1, and only the first comment row is shown.
                string sComment = Convert.ToString(comment.Tables[0].Rows[0]["comment"]);
                // The comment is shown in a TextZoom window under a fixed title.
                TextZoom frmTz = new TextZoom();
                frmTz.Display(sComment, "View Signing Comments");
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Gathers the rows the logged-in user can sign and opens the batch dialog at the selected
        /// row's place in that list. A patient or third-party row instead gives a one-item dialog.
        /// </summary>
        private void SignMultipleObjects()
        {
            int selectedIndex = -1;
            int itemsRequiringExternalSignature = 0;
            int startingIndex = 0;
            List<DigitalSigningBatchItem> objectsToSign = null;
            DigitalSigningBatch digitalSigningBatchForm = null;

            try
            {
                Cursor = Cursors.WaitCursor;

                // Throws when nothing is selected, because GetStartingIndex reads SelectedRows[0].
                // If the selection is not among the sorted rows, the returned index equals the row
                // count, and GetObjectsToSign rejects it.
                selectedIndex = GetStartingIndex();

                // Collecting the items and showing the batch dialog run on the UI thread because
                // the grid rows are read inside. GetObjectsToSign is asked for a sequential scan,
                // so the grid cells are read on this thread only.
                this.Invoke((MethodInvoker)delegate
                {
                    // The returned sequence is copied into a list the dialog can index.
                    // startingIndex is the selected row's position in that list.
                    objectsToSign =
                        new List<DigitalSigningBatchItem>(GetObjectsToSign(grdSigningObjects, selectedIndex, true,
                            out itemsRequiringExternalSignature,
                            out startingIndex));

                    // Example: 3 gives "3 listed items cannot be signed because they either
                    // require", and 1 gives "1 listed item cannot be signed because it either
                    // requires".
                    if (itemsRequiringExternalSignature > 0)
                    {
                        MessageBox.Show($"{itemsRequiringExternalSignature} listed item{(itemsRequiringExternalSignature > 1 ? "s" : string.Empty)} cannot be signed because {(itemsRequiringExternalSignature > 1 ? "they" : "it")} either require{(itemsRequiringExternalSignature > 1 ? string.Empty : "s")} patient signatures or cannot be signed by the current user.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // When no row qualifies, no dialog opens, but the finally block still
                    // refreshes the list.
                    if (objectsToSign.Count > 0)
                    {
                        digitalSigningBatchForm = new DigitalSigningBatch();
                        // The dialog signs through the parent form cast to MainForm and reads the
                        // user id from it.
                        digitalSigningBatchForm.MainSdiForm = (MainForm)this.ParentForm;
                        digitalSigningBatchForm.SignableObjects = objectsToSign;
                        digitalSigningBatchForm.CurrentIndex = startingIndex;
                        // Without BatchSignDigitalObjects, the dialog's Sign All button is
                        // disabled, so items must be signed or skipped one at a time.
                        digitalSigningBatchForm.CanBatchSign = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)WorkplaceSections.Home, (short)SecurityAssignments.BatchSignDigitalObjects);
                        digitalSigningBatchForm.StartPosition = FormStartPosition.CenterParent;
                        digitalSigningBatchForm.Top = 0;
                        digitalSigningBatchForm.ShowDialog();

                        // Child controls are released one at a time through DisposeMe before the
                        // form itself is disposed in finally.
                        while (digitalSigningBatchForm.Controls.Count > 0)
                            digitalSigningBatchForm.DisposeMe(digitalSigningBatchForm.Controls[0]);
                    }
                });
                
            }
            catch (Exception e)
            {
                // Exceptions are tagged with the GetObjectsToSign frame even though they are
                // raised in this method.
                if (e as TortaraException != null)
                    ((TortaraException) e).CallStack.Push(nameof(DigitalSigning), "GetObjectsToSign");
                else
                    e = new TortaraException(this.ExceptionMessage, nameof(DigitalSigning), "GetObjectsToSign", e);
                throw e;
            }
            finally
            {
                if (digitalSigningBatchForm != null) digitalSigningBatchForm.Dispose();
                // The list is reloaded whether signing succeeded, was cancelled or threw, so rows
                // signed in the dialog drop out or update.
                RefreshScreen();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Used by the double-click path when view-before-signing is on. It opens the batch dialog
        /// with only the selected row.
        /// </summary>
        private void SignSingleObject()
        {
            DigitalSigningBatchItem digitalSignedOBject = null;
            DigitalSigningBatch digitalSigningBatchForm = null;

            // Signing a single item needs the fields of the current row, so FillProperties must
            // have run for that row first. Cancelled, unsignable or unpermitted rows do nothing
            // here, without any message.
            if(!_isCancelled && _signable && UserCanSign())
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // Kept in StartingIndex so the same sorted position picks the row on the next
                    // step.
                    StartingIndex = GetStartingIndex();
                    // The starting index is counted in sorted order, so it indexes the sorted rows.
                    digitalSignedOBject = GetObjectToSign(grdSigningObjects.GetSortedDataRows(false)[StartingIndex]);
                    if (digitalSignedOBject != null)
                    {
                        digitalSigningBatchForm = new DigitalSigningBatch();
                        digitalSigningBatchForm.MainSdiForm = (MainForm)this.ParentForm;
                        digitalSigningBatchForm.SignableObjects =
                            new List<DigitalSigningBatchItem>(new DigitalSigningBatchItem[] {digitalSignedOBject});
                        // The dialog gets a one-item list, so CurrentIndex is 0.
                        digitalSigningBatchForm.CurrentIndex = 0;
                        // The Sign All permission applies here too, although with one item Sign
                        // All signs just that item.
                        digitalSigningBatchForm.CanBatchSign = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)WorkplaceSections.Home, (short)SecurityAssignments.BatchSignDigitalObjects);
                        digitalSigningBatchForm.StartPosition = FormStartPosition.CenterParent;
                        digitalSigningBatchForm.Top = 0;
                        digitalSigningBatchForm.ShowDialog();

                        while (digitalSigningBatchForm.Controls.Count > 0)
                            digitalSigningBatchForm.DisposeMe(digitalSigningBatchForm.Controls[0]);
                    }
                }
                catch (Exception e)
                {
                    if (e as TortaraException != null)
                        ((TortaraException) e).CallStack.Push(nameof(DigitalSigning), "GetObjectsToSign");
                    else
                        e = new TortaraException(this.ExceptionMessage, nameof(DigitalSigning), "GetObjectsToSign", e);
                    throw e;
                }
                finally
                {
                    if (digitalSigningBatchForm != null)
                    {
                        digitalSigningBatchForm.Dispose();
                        digitalSigningBatchForm = null;
                    }
                    // Reloads after the dialog closes, whether the item was signed, skipped or the
                    // dialog was closed.
                    RefreshScreen();
                }
            }
        }

        /// <summary>
        /// Loads the whole treatment plan list just to build one item.
        /// </summary>
        private DigitalSigningBatchItem GetObjectToSign(DataRow row)
        {
            return GetDigitalSigningBatchItemFromRow(row, GetTreatmentPlansDataTable("get_tx_plans_p"));
        }

        /// <summary>
        /// The Sign button always goes through the batch path, even when only one row is listed.
        /// </summary>
        private void btnBatchSign_Click(object sender, EventArgs e)
        {
            SignMultipleObjects();
        }

        /// <summary>
        /// Retrieves a list of the objects whose signatures are valid for the current user and require a signature
        /// from the patient from the current selection to the end of the collection.
        /// </summary>
        /// <param name="grid">The grid control containing the user's search results.</param>
        /// <param name="selectedIndex">The currently selected index within the search results.</param>
        /// <param name="sequentialExecution">
        /// A value indicating whether or not sequential or parallel execution should be used to
        /// iterate over the search results.
        /// </param>
        /// <param name="itemsRequiringExternalSignature">
        /// A count of the items in the search results that require external assistance from the
        /// patient to be signed.
        /// </param>
        /// <returns>A List of all valid DigitalSigningBatchItems</returns>
        /// <seealso cref="GetDigitalSigningBatchItemFromRow"/>
        /// <seealso cref="DigitalSigningBatchItem"/>
        protected IEnumerable<DigitalSigningBatchItem> GetObjectsToSign(NGrid grid, int selectedIndex,
            bool sequentialExecution, out int itemsRequiringExternalSignature, out int startingIndex)
        {
            Xceed.Grid.Collections.ReadOnlyDataRowList rows;
            DataTable treatmentPlanTable;
            // Keyed by row index, so parallel iterations can add items without a lock.
            ConcurrentDictionary<int, DigitalSigningBatchItem> objectsToSign;
            List<DigitalSigningBatchItem> objectsToSignList = null;
            DigitalSigningBatchItem patientObjectToSign = null;
            // Holds one item for a third-party signer. Like the patient item, it replaces any
            // gathered batch.
            DigitalSigningBatchItem thirdPartyItem = null;
            DigitalSigningBatchItem selectedItem = null;
            // Used only on the parallel path, where it limits the worker count to the processor
            // count.
            ParallelOptions options = new ParallelOptions();
            // Set when an add to the dictionary fails. A full sequential rescan then replaces the
            // parallel result.
            bool requiresSequentialExecution = false;
            // Raised only when the selected row needs a patient signature. It also stops the count
            // of unsignable rows from being reported to the caller.
            bool getPatientSignature = false;
            // Counts rows that are not cancelled but cannot go into this batch. That includes
            // patient rows other than the selected one.
            int itemsNotSignableCount = 0;

            if (grid == null) {
                throw new ArgumentNullException("grid");
            }

            // selectedIndex must be a valid row index. An empty grid therefore throws here, so
            // callers must not get this far with no rows.
            if (selectedIndex < 0 || selectedIndex >= grid.DataRows.Count) {
                throw new ArgumentOutOfRangeException("selectedIndex");
            }

            // Out parameters must be set before any return, so both start at 0 and are changed
            // only further down.
            itemsRequiringExternalSignature = 0;
            startingIndex = 0;

            try {
                // Enumerates the grid's (row) data source items
                rows = grid.GetSortedDataRows(false);
                // The plan table is fetched once and shared by every row, so treatment plan rows
                // do not each need their own query.
                treatmentPlanTable = GetTreatmentPlansDataTable("get_tx_plans_p");
                objectsToSign = new ConcurrentDictionary<int, DigitalSigningBatchItem>();

                if(rows.Count > 0)
                {
                    // if the collection is not extremely small, use Parallel.For for the iteration
                    if (!sequentialExecution && rows.Count >= PARALLEL_THRESHOLD)
                    {
                        // Example: 120 rows with sequential false take this path, using up to one
                        // worker per processor. 49 rows, or any call from SignMultipleObjects,
                        // take the sequential loop instead.
                        options.MaxDegreeOfParallelism = Environment.ProcessorCount;
                        // Rows are visited out of order here, so the shared flags and single-item
                        // slots below are set by whichever iteration reaches them first. Once the
                        // loop stops, only the dictionary keyed by row index keeps the grid order.
                        Parallel.For(0, rows.Count, options, (currentRowIndex, state) => {
                            DigitalSigningBatchItem ipis = null;

                            // Once the loop is breaking or stopping, the work for a row is
                            // skipped. Rows whose cancelled cell is null or false go on to be
                            // built into items.
                            if (!state.IsStopped && !state.ShouldExitCurrentIteration &&
                                (rows[currentRowIndex].Cells["cancelled"].Value == DBNull.Value ||
                                 !Convert.ToBoolean(rows[currentRowIndex].Cells["cancelled"].Value)))
                            {
                                ipis = GetDigitalSigningBatchItemFromRow(rows[currentRowIndex], treatmentPlanTable);
                                // The patient-signature flag is raised only by the selected row.
                                // Rows visited in parallel before it may already have been added
                                // to the dictionary, but a patient or third-party item found later
                                // replaces the whole list.
                                if (currentRowIndex == selectedIndex && ipis.SignedByUserPatient == 1)
                                {
                                    getPatientSignature = true;
                                }

                                // Any row the current user cannot sign is counted and skipped. A
                                // row needing a patient signature (SignedByUserPatient 1) is also
                                // skipped unless it is the selected row, so a patient signs at
                                // most the one item the user picked.
                                if (!ipis.IsSignableByUser(MainSDIForm.appObject.UserID) ||
                                    (ipis.SignedByUserPatient == 1 && currentRowIndex != selectedIndex))
                                {
                                    // Interlocked keeps the shared count correct when several
                                    // iterations add to it at once.
                                    Interlocked.Increment(ref itemsNotSignableCount);
                                    return;
                                }

                                // When a patient must sign, the batch is that single item at index
                                // 0. Break() stops later iterations from starting, but iterations
                                // already running still finish.
                                if (getPatientSignature)
                                {
                                    // The null check lets only the first qualifying iteration fill
                                    // the patient slot. Any later one just breaks.
                                    if (!state.IsStopped && !state.ShouldExitCurrentIteration &&
                                        patientObjectToSign == null)
                                    {
                                        ipis.Index = 0;
                                        patientObjectToSign = ipis;
                                    }

                                    state.Break();
                                    return;
                                }

                                // SignedByUserPatient 2 marks an item the user signs directly.
                                // These are the only items collected as a batch, each keyed by its
                                // row index.
                                if ((ipis.IsSignableByUser(MainSDIForm.appObject.UserID) &&
                                     ipis.SignedByUserPatient == 2))
                                {
                                    // The row index is kept on the item so the selected row can be
                                    // found in the batch later.
                                    ipis.Index = currentRowIndex;
                                    // Each row index is added only once, so a failed TryAdd points
                                    // to inconsistent state. The whole scan is then repeated
                                    // sequentially, and that pass also recomputes both out values.
                                    if (!objectsToSign.TryAdd(currentRowIndex, ipis)) {
                                        requiresSequentialExecution = true;
                                        state.Break();
                                        return;
                                    }
                                    
                                }
                                else if(ipis.IsSignableByUser(MainSDIForm.appObject.UserID) && ipis.SignedByUserPatient == (int) DigitalSigningSignees.ThirdParty)
                                {

                                    if (!state.IsStopped && !state.ShouldExitCurrentIteration && thirdPartyItem == null)
                                    {
                                        ipis.Index = 0;
                                        thirdPartyItem = ipis;
                                    }

                                    // Break still lets every lower row index finish, so user items
                                    // before this row can still land in the dictionary. The list
                                    // is replaced by the third-party item afterwards.
                                    state.Break();
                                }
                            }
                        });

                        // if the collection could not be added to the concurrent dictionary for whatever reason,
                        // revert to sequential execution.

                        if(requiresSequentialExecution) {
                            // Passing true for sequential makes the rescan take the for loop, so
                            // it cannot come back to this branch.
                            objectsToSignList = new List<DigitalSigningBatchItem>(GetObjectsToSign(grid, selectedIndex, true,
                                out itemsRequiringExternalSignature, out startingIndex));
                        } else {
                            // The dictionary's values become the batch.
                            objectsToSignList = 
                                new List<DigitalSigningBatchItem>(objectsToSign.Values);
                        }
                    }
                    else
                    {

                        // Sequential path. It is used below PARALLEL_THRESHOLD (50) rows or when a
                        // caller forces it. Rows are visited in grid order, so the first patient
                        // or third-party item that qualifies ends the scan.
                        objectsToSignList = new List<DigitalSigningBatchItem>(rows.Count);

                        for (int currentRowIndex = 0; currentRowIndex < rows.Count; currentRowIndex++)
                        {
                            DigitalSigningBatchItem ipis = null;

                            // A cancelled row is skipped, whether signed or not. A row with a
                            // null cancelled value or cancelled = false is considered.
                            if ((rows[currentRowIndex].Cells["cancelled"].Value == DBNull.Value || !Convert.ToBoolean(rows[currentRowIndex].Cells["cancelled"].Value)))
                            {
                                // The item is built before the checks because they read its
                                // SignedByUserPatient and IsSignableByUser.
                                ipis = GetDigitalSigningBatchItemFromRow(rows[currentRowIndex], treatmentPlanTable);
                                // Example with the selected row at 2 needing the patient: rows 0
                                // and 1, signed by the user, are added. Row 2 sets the flag and
                                // ends the scan, and the patient item then replaces the list.
                                if (currentRowIndex == selectedIndex && ipis.SignedByUserPatient == 1)
                                {
                                    getPatientSignature = true;
                                }

                                // Example: a patient row at index 1 while the selection is at
                                // index 3 is counted here and never signed in this batch.
                                if (!ipis.IsSignableByUser(MainSDIForm.appObject.UserID) || (ipis.SignedByUserPatient == 1 && currentRowIndex != selectedIndex))
                                {
                                    itemsNotSignableCount++;
                                    continue;
                                }

                                if (getPatientSignature)
                                {
                                    // patientObjectToSign is set only just before the break below,
                                    // so on this path this check never finds it already set.
                                    if (patientObjectToSign != null)
                                        break;

                                    ipis.Index = 0;
                                    patientObjectToSign = ipis;
                                    break;
                                }
                                 

                                // User-signed items are added in grid order, each with its row
                                // index.
                                if ((ipis.IsSignableByUser(MainSDIForm.appObject.UserID) && ipis.SignedByUserPatient == 2))
                                {
                                    ipis.Index = currentRowIndex;
                                    objectsToSignList.Add(ipis);
                                }
                                else if (ipis.IsSignableByUser(MainSDIForm.appObject.UserID) && ipis.SignedByUserPatient == 3)
                                {
                                    // A third-party row ends the scan like a patient row. Rows
                                    // after it are not visited, so they are neither gathered nor
                                    // counted.
                                    if (thirdPartyItem != null)
                                        break;

                                    ipis.Index = 0;
                                    thirdPartyItem = ipis;
                                    break;
                                }
                            }
                        }
                    }
                }

                // A patient or third-party item wins over any collected batch. For example, if 30
                // user rows were gathered and the selected row needs the patient, the list becomes
                // just that one row.
                if (patientObjectToSign != null || thirdPartyItem != null)
                {
                    objectsToSignList = new List<DigitalSigningBatchItem>(new DigitalSigningBatchItem[] { patientObjectToSign ?? thirdPartyItem });
                }

                // if the patient is not in attendance, report the number of visible items that cannot be signed
                if(!getPatientSignature && itemsNotSignableCount > 0) {
                    // Example: four skipped rows give 4, which SignMultipleObjects reports in its
                    // notice before opening the dialog.
                    itemsRequiringExternalSignature = itemsNotSignableCount;
                }

                // creates an empty collection if nothing in the search results is valid
                if (objectsToSignList == null) {
                    objectsToSignList = new List<DigitalSigningBatchItem>();
                }
                // if the first item in the list is not the item selected by the user,
                // initializes the index variable with the position of the item in the
                // list that matches the selected item's DateTime, Patient ID & Menu ID.
                else if(objectsToSignList.Any() && objectsToSignList[0].Index != selectedIndex)
                {
                    // The selected row is rebuilt as an item only for matching. The match compares
                    // patient id, object key id, object type id, object subtype id and due date.
                    selectedItem = GetDigitalSigningBatchItemFromRow(rows[selectedIndex], treatmentPlanTable);
                    for (int i = 0; i < objectsToSignList.Count; i++)
                    {
                        if (objectsToSignList[i].PatientID == selectedItem.PatientID && 
                            objectsToSignList[i].ObjectKeyID == selectedItem.ObjectKeyID &&
                            objectsToSignList[i].ObjectTypeID == selectedItem.ObjectTypeID  &&
                            objectsToSignList[i].ObjectSubTypeID == selectedItem.ObjectSubTypeID &&
                            objectsToSignList[i].DueDate == selectedItem.DueDate)
                        {
                            // Example: if the selected row is the third user item gathered,
                            // startingIndex becomes 2. If no item matches, for example because the
                            // selected row was skipped, it stays 0 and the dialog starts at the
                            // first item.
                            startingIndex = i;
                            break;
                        }
                    }

                    if (startingIndex < 0)
                    {
                        startingIndex = 0;
                    }
                }
                else {
                    startingIndex = 0;
                }
                return objectsToSignList;
            }
            catch (Exception e)
            {
                if (e as TortaraException != null)
                    ((TortaraException)e).CallStack.Push(nameof(DigitalSigning), "GetObjectsToSign");
                else
                    e = new TortaraException(this.ExceptionMessage, nameof(DigitalSigning), "GetObjectsToSign", e);
                throw e;
            }
        }

        /// <summary>
        /// Turns one grid row into a batch item: it copies the signing values, looks up the pad
        /// type, and chooses by object type which screen displays the object. As a side effect,
        /// _signeeTypeID and _signatureObjectID take this row's values. The handlers call
        /// FillProperties before they use those fields.
        /// </summary>
        private DigitalSigningBatchItem GetDigitalSigningBatchItemFromRow(Xceed.Grid.DataRow row, DataTable treatmentPlanTable)
        {
            if(row == null) {
                throw new ArgumentNullException("row");
            }

            if (treatmentPlanTable == null)
            {
                throw new ArgumentNullException("treatmentPlanTable");
            }

            int objectKeyID = 0;
            int objectTypeID = 0;
            int patientID = 0;
            int menuID = 0;
            System.Data.DataRow tmpTreatmentPlan = null;

            try
            {
                objectKeyID = Convert.ToInt32(row.Cells["object_key_id"].Value);
                objectTypeID = Convert.ToInt32(row.Cells["object_type_id"].Value);
                patientID = Convert.ToInt32(row.Cells["patient_id"].Value);
                // This variable holds object_subtype_id. It becomes the item's ObjectSubTypeID and
                // the assessment id in the URL, while the item's MenuID comes from menu_id.
                menuID = Convert.ToInt32(row.Cells["object_subtype_id"].Value);

                // Action starts as None. The batch dialog later sets it to Signed or Ignored.
                DigitalSigningBatchItem retval = new DigitalSigningBatchItem()
                    {
                        Action = DigitalSigningBatchItem.UserAction.None,
                        ObjectType = ((SignatureObjectTypes) objectTypeID),
                        ObjectTypeID = objectTypeID,
                        MenuID = row.Cells["menu_id"].Value.ToString() != "" ? Convert.ToInt32(row.Cells["menu_id"].Value) : 0,
                        PatientID = patientID,
                        ObjectKeyID = objectKeyID,
                        ObjectSubTypeID = menuID,
                        Comment = String.Empty,
                        CommentTypeID = DigitalSigningCommentTypes.General,
                        SignatureTypeID = Convert.ToInt32(row.Cells["signature_type_id"].Value),
                        SignedByUserPatient = Convert.ToInt32(row.Cells["signed_by_user_patient"].Value),
                        ToBeSignedBy = Convert.ToInt32(row.Cells["to_be_signed_by_id"].Value),
                        SigneeTypeID = _signeeTypeID = Convert.ToInt32(row.Cells["signee_type_id"].Value),
                        Signable = Convert.ToBoolean(row.Cells["signable"].Value),
                        SignatureObjectDetailID = Convert.ToInt32(row.Cells["object_detail_id"].Value),
                        DueDate = Convert.ToDateTime(row.Cells["due_date"].Value),
                        PatientDisplayID = Convert.ToString(row.Cells["display_id"].Value),
                        PatientDisplayName = Convert.ToString(row.Cells["patient_name"].Value),
                        SignaturePadTypeID = Common.Common.GetSigPadIDForSigningRule(Convert.ToInt32(row.Cells["signature_object_id"].Value), Convert.ToInt32(row.Cells["object_detail_id"].Value)),
                        SignatureID = Convert.ToInt32(row.Cells["id"].Value),
                        SignatureSequenceTypeID = Convert.ToInt32(row.Cells["signature_sequence_type_id"].Value),
                        SignatureObjectID = _signatureObjectID = Convert.ToInt32(row.Cells["signature_object_id"].Value)
                    };

                // Object types with no case here keep a null FullTypeName and FormTitle. A
                // treatment plan whose id is not in the plans table also gets no viewer.
                switch ((SignatureObjectTypes)objectTypeID) {
                case SignatureObjectTypes.Assessment:
                    // Assessments open as a web page in view mode. The URL carries the instance,
                    // the assessment (subtype), the patient, the user and a URL-encoded auth
                    // token. A trailing slash on the preference is trimmed first, so the path gets
                    // exactly one slash before "assessment".
                    retval.URL =
                        $"{MainSDIForm.appObject.Preferences.GetPreference("AssessmentsURl").TrimEnd('/')}/assessment?instance={objectKeyID}" +
                        $"&assessment={menuID}" +
                        $"&entityid={patientID}" +
                        "&entitytype=1" +
                        $"&userID={MainSDIForm.appObject.UserID}" +
                        "&actionType=2" +
                        "&disableheader=true" +
                        $"&token={MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken()}" +
                        "&viewMode=true"
                        ;
                    retval.FullTypeName = "Solsalio.Client.AssessmentWebHost";
                    retval.FormTitle = "Assessment";
                    break;
                case SignatureObjectTypes.CaseNote:
                    retval.FullTypeName = "Solsalio.Client.CaseNotesAdvanced";
                    retval.FormTitle = "Case Notes";
                    break;
                case SignatureObjectTypes.DischargeTransfer:
                    retval.FullTypeName = "Solsalio.Client.Discharge";
                    retval.FormTitle = "Discharge/Transfer";
                    retval.PatientID = patientID;
                    break;
                case SignatureObjectTypes.Order:
                    retval.FullTypeName = "Solsalio.Client.Orders";
                    retval.FormTitle = "Orders";
                    break;
                case SignatureObjectTypes.GuestDosingRequest:
                    retval.FullTypeName = "Solsalio.Client.GuestDoseSchedule";
                    retval.FormTitle = "Guest Dose Schedule";
                    break;
                case SignatureObjectTypes.CompletedForms:
                    // Completed forms use the PDF viewer but get no finalized document id from the
                    // row.
                    retval.FullTypeName = "Solsalio.Client.PDFViewer";
                    retval.FormTitle = "Document";
                    break;
                case SignatureObjectTypes.SavedReports:
                    // Saved reports and linked documents also carry the finalized document id. A
                    // null cell there throws in Convert.ToInt32.
                    retval.FinalizedDocumentID = Convert.ToInt32(row.Cells["finalized_document_id"].Value);
                    retval.FullTypeName = "Solsalio.Client.PDFViewer";
                    retval.FormTitle = "Saved Report";
                    break;
                case SignatureObjectTypes.TreatmentPlan:
                    // The plans table is looked up by its "id" key. tx_plan_type_id is read only
                    // when a matching plan exists.
                    if(treatmentPlanTable.Any()) {
                        // Field<int> reads id as a non-null integer, and the first plan with that
                        // id is used. The primary key set in GetTreatmentPlansDataTable makes that
                        // plan the only one.
                        tmpTreatmentPlan = treatmentPlanTable.AsEnumerable().Where(tx => tx.Field<int>("id") == objectKeyID).FirstOrDefault();

                        if(tmpTreatmentPlan != null && tmpTreatmentPlan["tx_plan_type_id"] != null) {
                            retval.TxPlanTypeID = Convert.ToInt32(tmpTreatmentPlan["tx_plan_type_id"]);
                            retval.TxPlanID = objectKeyID;
                            retval.FullTypeName = "Solsalio.Client.TxPlans2";
                            retval.FormTitle = "Treatment Plans";
                        }
                    }
                    break;
                case SignatureObjectTypes.Prescriptions:
                    retval.FullTypeName = "Solsalio.Client.PrescriptionDetail";
                    retval.FormTitle = "Prescription Information";
                    break;
                case SignatureObjectTypes.LinkedDocuments:
                    retval.FinalizedDocumentID = Convert.ToInt32(row.Cells["finalized_document_id"].Value);
                    retval.FullTypeName = "Solsalio.Client.PDFViewer";
                    retval.FormTitle = "PDF Linked Document";
                    break;
                case SignatureObjectTypes.HealthScreen:
                    retval.FullTypeName = "Solsalio.Client.HealthScreen";
                    retval.FormTitle = "Health Screen";
                    break;
                case SignatureObjectTypes.COWS:
                    retval.FullTypeName = "Solsalio.Client.COWS";
                    retval.FormTitle = "COWS";
                    break;
                }
                // Index is always 0 here. GetObjectsToSign sets the real index afterwards for
                // batch items.
                retval.Index = 0;
                return retval;
            }
            catch (Exception e)
            {
                if (e as TortaraException != null)
                    ((TortaraException)e).CallStack.Push(nameof(DigitalSigning), "GetDigitalSigningBatchItemFromRow");
                else
                    e = new TortaraException(this.ExceptionMessage, nameof(DigitalSigning), "GetDigitalSigningBatchItemFromRow", e);
                throw e;
            }
        }

        /// <summary>
        /// Retrieves a table containing all accessible treatment plans
        /// </summary>
        protected virtual DataTable GetTreatmentPlansDataTable(string storedProcedureName = "get_tx_plans_p")
        {
            DataSet results = null;
            DataTable retval = null;

            try
            {
                // Returns null when the procedure yields no tables.
                // GetDigitalSigningBatchItemFromRow then throws ArgumentNullException, so every
                // signing path needs at least one table back.
                results = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(storedProcedureName, false)).Result;
                if (results.Any())
                {
                    // Only the first table of the result is used.
                    retval = results.FirstTable();
                    // The id column is made the primary key so that each plan id is unique. A
                    // duplicate id in the results would throw here.
                    retval.PrimaryKey = new DataColumn[] { retval.Columns["id"] };
                }

                return retval;
            }
            catch (Exception e)
            {
                if (e as TortaraException != null)
                    ((TortaraException)e).CallStack.Push(nameof(DigitalSigning), "GetDigitalSigningBatchItemFromRow");
                else
                    e = new TortaraException(this.ExceptionMessage, nameof(DigitalSigning), "GetDigitalSigningBatchItemFromRow", e);
                throw e;
            }
        }

        /// <summary>
        /// A Cmt double-click only shows comments, and only when the row has them. It never signs.
        /// </summary>
        private void grdComment_DoubleClick(object sender, EventArgs e)
        {
            string METHOD_NAME = "grdComment_DoubleClick";
            try
            {
                FillProperties();
                if (_areComments == 1)
                {
                    ViewCommentsForObject(this._signatureObjectID, this._objectID, this._objectTypeID, "View Comments");
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Colours by due date: today is gold, past is firebrick, future is green. Each ForeColor
        /// is set twice, and only the second value takes effect. Rows with a null due_date throw in
        /// Convert.ToDateTime.
        /// </summary>
        private void SetDueDateCellColors()
        {
            DateTime dueDate;
            Cell oCell;

            // Walks the bound rows, so it must follow BindGrid's rebind. Each rebind repaints
            // every row.
            foreach (DataRow row in grdSigningObjects.DataRows)
            {
                oCell = row.Cells["due_date"];
                dueDate = Convert.ToDateTime(row.Cells["due_date"].Value);

                // The compare for today uses the date part only. Any earlier time on another day
                // counts as past, and a later time today still counts as today.
                if (dueDate.Date == DateTime.Now.Date)
                {
                    oCell.ForeColor =
                        System.Drawing.Color.Orange;
                    oCell.ForeColor =
                        System.Drawing.Color.Black;
                    oCell.BackColor = Color.Gold;
                }
                else if (dueDate < DateTime.Now)
                {
                    oCell.ForeColor =
                        Color.Red;
                    oCell.ForeColor =
                        System.Drawing.Color.White;
                    oCell.BackColor = Color.Firebrick;
                }
                else
                {
                    oCell.ForeColor =
                        Color.Green;
                    oCell.ForeColor =
                        System.Drawing.Color.White;
                    oCell.BackColor = Color.ForestGreen;
                }
            }

        }

        /// <summary>
        /// Returns the position of the selected row in sorted order. SelectedRows[0] throws when
        /// nothing is selected.
        /// </summary>
        private int GetStartingIndex()
        {
            string METHOD_NAME = "GetStartingIndex";

            try
            {
                int di = 0;

                foreach (DataRow dr in grdSigningObjects.GetSortedDataRows(false))
                {
                    // Rows are compared by reference with the first selected row, since the grid
                    // allows only one selection. Example: if the selected row is third in sorted
                    // order, rows 0 and 1 are counted and 2 is returned.
                    if (dr == this.grdSigningObjects.SelectedRows[0])
                    {
                        break;
                    }
                    else
                    {
                        di++;
                    }
                }
                return di;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// A double-click on any non-comment cell comes here. With no rows it does nothing.
        /// </summary>
        private void grdSigningObjects_DoubleClick(object sender, EventArgs e)
        {
            string METHOD_NAME = "grdSigningObjects_DoubleClick";

            try
            {
                if (grdSigningObjects.DataRows.Count > 0)
                {
                    FillProperties();
                    // With view-before-sign on, a double-click opens the single-item viewer and
                    // never un-signs. Without it, a double-click toggles between signing and
                    // un-signing.
                    if(ForceShowObjectDetailsBeforeSigning)
                    {
                        if (!_isCancelled && _signable && UserCanSign())
                        {
                            SignSingleObject();
                        }
                    }
                    else
                    {
                        if (!_isCancelled && _signable && UserCanSign())
                        {
                            // Un-signing by double-click still goes through UnSignObject's own
                            // permission checks and confirmation, even though UserCanSign has
                            // already passed.
                            if (_isSigned)
                            {
                                UnSignObject();
                            }
                            else
                            {
                                SignObject();
                            }
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Does the same as double-clicking the Cmt cell. The button is enabled only when the flag
        /// is 1, and the flag is checked again after the row is read.
        /// </summary>
        private void btnViewComments_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnViewComments";

            try
            {
                FillProperties();

                if (_areComments == 1)
                {
                    ViewCommentsForObject(this._signatureObjectID, this._objectID, this._objectTypeID, "View Comments");
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Keeps the fields and buttons in step with the row under the cursor.
        /// </summary>
        private void grdSigningObjects_CurrentRowChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "grdSigningObjects_CurrentRowChanged";

            try
            {
                FillProperties();
                SetButtonsState();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(General.DatabaseError, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(General.ProgramError, CLASS_NAME, METHOD_NAME, ex));
            }
        }




        #endregion

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates the controls, places the search criteria above the grid and the buttons below
        /// it, and wires the click, current-row-changed and double-click handlers. The calendar
        /// values set here are replaced in LoadListsandCombos before the first query.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnBatchSign = new Tortara.Framework.Controls.NButton();
            this.btnViewComments = new Tortara.Framework.Controls.NButton();
            this.btnAddComment = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnUnsign = new Tortara.Framework.Controls.NButton();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.grpSearchCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.chkIncludeCancelled = new Tortara.Framework.Controls.NCheckBox();
            this.lblCaseload = new Tortara.Framework.Controls.NLabel();
            this.cboCaseload = new Tortara.Framework.Controls.NStandardCombo();
            this.cboSpecificUser = new Tortara.Framework.Controls.NStandardCombo();
            this.chkIncludeSignedObjects = new Tortara.Framework.Controls.NCheckBox();
            this.cboSigneeTypes = new Tortara.Framework.Controls.NStandardCombo();
            this.lblRequiredSignature = new Tortara.Framework.Controls.NLabel();
            this.lblSpecificUser = new Tortara.Framework.Controls.NLabel();
            this.lblPatientID = new Tortara.Framework.Controls.NLabel();
            this.btnFindPatient = new Tortara.Framework.Controls.NButton();
            this.txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnResetCriteria = new Tortara.Framework.Controls.NButton();
            this.btnRefresh = new Tortara.Framework.Controls.NButton();
            this.cboObjectType = new Tortara.Framework.Controls.NStandardCombo();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblObjectType = new Tortara.Framework.Controls.NLabel();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.pnlFill = new Tortara.Framework.Controls.NPanel();
            this.grpSigningObjects = new Tortara.Framework.Controls.NGroupBox();
            this.grdSigningObjects = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pdfDocument = new O2S.Components.PDFView4NET.PDFDocument(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.grpSearchCriteria.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.grpSigningObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSigningObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlFill);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlBottom);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnBatchSign);
            this.pnlBottom.Controls.Add(this.btnViewComments);
            this.pnlBottom.Controls.Add(this.btnAddComment);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnUnsign);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0;
            this.pnlBottom.FixedWidth = 0;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 458);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(784, 32);
            this.pnlBottom.TabIndex = 2;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnBatchSign
            // 
            this.btnBatchSign.AssociatedLabel = null;
            this.btnBatchSign.AssociatedMenuName = null;
            this.btnBatchSign.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnBatchSign.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBatchSign.Location = new System.Drawing.Point(360, 5);
            this.btnBatchSign.Name = "btnBatchSign";
            this.btnBatchSign.Required = false;
            this.btnBatchSign.Size = new System.Drawing.Size(77, 23);
            this.btnBatchSign.TabIndex = 1;
            this.btnBatchSign.Text = "&Sign";
            this.btnBatchSign.Click += new System.EventHandler(this.btnBatchSign_Click);
            // 
            // btnViewComments
            // 
            this.btnViewComments.AssociatedLabel = null;
            this.btnViewComments.AssociatedMenuName = null;
            this.btnViewComments.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnViewComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnViewComments.Location = new System.Drawing.Point(531, 5);
            this.btnViewComments.Name = "btnViewComments";
            this.btnViewComments.Required = false;
            this.btnViewComments.Size = new System.Drawing.Size(77, 23);
            this.btnViewComments.TabIndex = 3;
            this.btnViewComments.Text = "&View Cmt";
            this.btnViewComments.UseVisualStyleBackColor = true;
            this.btnViewComments.Click += new System.EventHandler(this.btnViewComments_Click);
            // 
            // btnAddComment
            // 
            this.btnAddComment.AssociatedLabel = null;
            this.btnAddComment.AssociatedMenuName = null;
            this.btnAddComment.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnAddComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddComment.Location = new System.Drawing.Point(614, 5);
            this.btnAddComment.Name = "btnAddComment";
            this.btnAddComment.Required = false;
            this.btnAddComment.Size = new System.Drawing.Size(77, 23);
            this.btnAddComment.TabIndex = 4;
            this.btnAddComment.Text = "&Add Comment";
            this.btnAddComment.UseVisualStyleBackColor = true;
            this.btnAddComment.Click += new System.EventHandler(this.btnAddComment_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CLOSE;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(702, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(77, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUnsign
            // 
            this.btnUnsign.AssociatedLabel = null;
            this.btnUnsign.AssociatedMenuName = null;
            this.btnUnsign.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CANCEL;
            this.btnUnsign.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnsign.Location = new System.Drawing.Point(443, 5);
            this.btnUnsign.Name = "btnUnsign";
            this.btnUnsign.Required = false;
            this.btnUnsign.Size = new System.Drawing.Size(77, 23);
            this.btnUnsign.TabIndex = 2;
            this.btnUnsign.Text = "&Un-Sign";
            this.btnUnsign.Click += new System.EventHandler(this.btnUnsign_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.grpSearchCriteria);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0;
            this.pnlTop.FixedWidth = 0;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(784, 123);
            this.pnlTop.TabIndex = 3;
            this.pnlTop.WidthFactor = 1D;
            // 
            // grpSearchCriteria
            // 
            this.grpSearchCriteria.AssociatedLabel = null;
            this.grpSearchCriteria.CanGrowHorizontally = false;
            this.grpSearchCriteria.CanGrowVertically = false;
            this.grpSearchCriteria.Controls.Add(this.chkIncludeCancelled);
            this.grpSearchCriteria.Controls.Add(this.lblCaseload);
            this.grpSearchCriteria.Controls.Add(this.cboCaseload);
            this.grpSearchCriteria.Controls.Add(this.cboSpecificUser);
            this.grpSearchCriteria.Controls.Add(this.chkIncludeSignedObjects);
            this.grpSearchCriteria.Controls.Add(this.cboSigneeTypes);
            this.grpSearchCriteria.Controls.Add(this.lblRequiredSignature);
            this.grpSearchCriteria.Controls.Add(this.lblSpecificUser);
            this.grpSearchCriteria.Controls.Add(this.lblPatientID);
            this.grpSearchCriteria.Controls.Add(this.btnFindPatient);
            this.grpSearchCriteria.Controls.Add(this.txtPatientId);
            this.grpSearchCriteria.Controls.Add(this.btnResetCriteria);
            this.grpSearchCriteria.Controls.Add(this.btnRefresh);
            this.grpSearchCriteria.Controls.Add(this.cboObjectType);
            this.grpSearchCriteria.Controls.Add(this.dteToDate);
            this.grpSearchCriteria.Controls.Add(this.dteFromDate);
            this.grpSearchCriteria.Controls.Add(this.lblObjectType);
            this.grpSearchCriteria.Controls.Add(this.lblToDate);
            this.grpSearchCriteria.Controls.Add(this.lblFromDate);
            this.grpSearchCriteria.FixedHeight = 0;
            this.grpSearchCriteria.FixedWidth = 0;
            this.grpSearchCriteria.HeightFactor = 1D;
            this.grpSearchCriteria.Location = new System.Drawing.Point(9, 3);
            this.grpSearchCriteria.Name = "grpSearchCriteria";
            this.grpSearchCriteria.Required = false;
            this.grpSearchCriteria.Size = new System.Drawing.Size(770, 112);
            this.grpSearchCriteria.TabIndex = 1;
            this.grpSearchCriteria.TabStop = false;
            this.grpSearchCriteria.Text = "Search Criteria:";
            this.grpSearchCriteria.WidthFactor = 1D;
            // 
            // chkIncludeCancelled
            // 
            this.chkIncludeCancelled.AssociatedLabel = null;
            this.chkIncludeCancelled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkIncludeCancelled.IsDirty = false;
            this.chkIncludeCancelled.Location = new System.Drawing.Point(616, 80);
            this.chkIncludeCancelled.Name = "chkIncludeCancelled";
            this.chkIncludeCancelled.Required = false;
            this.chkIncludeCancelled.Size = new System.Drawing.Size(141, 23);
            this.chkIncludeCancelled.TabIndex = 10;
            this.chkIncludeCancelled.Text = "Include Cancelled";
            this.chkIncludeCancelled.UseVisualStyleBackColor = true;
            // 
            // lblCaseload
            // 
            this.lblCaseload.AssociatedLabel = null;
            this.lblCaseload.AutoSize = true;
            this.lblCaseload.IsDataLabel = false;
            this.lblCaseload.Location = new System.Drawing.Point(422, 52);
            this.lblCaseload.Name = "lblCaseload";
            this.lblCaseload.Required = false;
            this.lblCaseload.Size = new System.Drawing.Size(54, 13);
            this.lblCaseload.TabIndex = 26;
            this.lblCaseload.Text = "Caseload:";
            // 
            // cboCaseload
            // 
            this.cboCaseload.AssociatedLabel = null;
            this.cboCaseload.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCaseload.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCaseload.FormattingEnabled = true;
            this.cboCaseload.IsDirty = false;
            this.cboCaseload.Location = new System.Drawing.Point(507, 49);
            this.cboCaseload.Name = "cboCaseload";
            this.cboCaseload.Required = false;
            this.cboCaseload.Size = new System.Drawing.Size(166, 21);
            this.cboCaseload.TabIndex = 8;
            // 
            // cboSpecificUser
            // 
            this.cboSpecificUser.AssociatedLabel = null;
            this.cboSpecificUser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSpecificUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecificUser.FormattingEnabled = true;
            this.cboSpecificUser.IsDirty = false;
            this.cboSpecificUser.Location = new System.Drawing.Point(256, 19);
            this.cboSpecificUser.Name = "cboSpecificUser";
            this.cboSpecificUser.Required = false;
            this.cboSpecificUser.Size = new System.Drawing.Size(156, 21);
            this.cboSpecificUser.TabIndex = 3;
            this.cboSpecificUser.Tag = "";
            // 
            // chkIncludeSignedObjects
            // 
            this.chkIncludeSignedObjects.AssociatedLabel = null;
            this.chkIncludeSignedObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkIncludeSignedObjects.IsDirty = false;
            this.chkIncludeSignedObjects.Location = new System.Drawing.Point(507, 80);
            this.chkIncludeSignedObjects.Name = "chkIncludeSignedObjects";
            this.chkIncludeSignedObjects.Required = false;
            this.chkIncludeSignedObjects.Size = new System.Drawing.Size(103, 23);
            this.chkIncludeSignedObjects.TabIndex = 9;
            this.chkIncludeSignedObjects.Text = "Include Signed";
            this.chkIncludeSignedObjects.UseVisualStyleBackColor = true;
            // 
            // cboSigneeTypes
            // 
            this.cboSigneeTypes.AssociatedLabel = null;
            this.cboSigneeTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSigneeTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSigneeTypes.FormattingEnabled = true;
            this.cboSigneeTypes.IsDirty = false;
            this.cboSigneeTypes.Location = new System.Drawing.Point(256, 49);
            this.cboSigneeTypes.Name = "cboSigneeTypes";
            this.cboSigneeTypes.Required = false;
            this.cboSigneeTypes.Size = new System.Drawing.Size(156, 21);
            this.cboSigneeTypes.TabIndex = 4;
            // 
            // lblRequiredSignature
            // 
            this.lblRequiredSignature.AssociatedLabel = null;
            this.lblRequiredSignature.IsDataLabel = false;
            this.lblRequiredSignature.Location = new System.Drawing.Point(177, 52);
            this.lblRequiredSignature.Name = "lblRequiredSignature";
            this.lblRequiredSignature.Required = false;
            this.lblRequiredSignature.Size = new System.Drawing.Size(105, 13);
            this.lblRequiredSignature.TabIndex = 18;
            this.lblRequiredSignature.Text = "Signee Type:";
            // 
            // lblSpecificUser
            // 
            this.lblSpecificUser.AssociatedLabel = null;
            this.lblSpecificUser.IsDataLabel = false;
            this.lblSpecificUser.Location = new System.Drawing.Point(177, 22);
            this.lblSpecificUser.Name = "lblSpecificUser";
            this.lblSpecificUser.Required = false;
            this.lblSpecificUser.Size = new System.Drawing.Size(77, 13);
            this.lblSpecificUser.TabIndex = 17;
            this.lblSpecificUser.Text = "Specific User:";
            // 
            // lblPatientID
            // 
            this.lblPatientID.AssociatedLabel = null;
            this.lblPatientID.IsDataLabel = false;
            this.lblPatientID.Location = new System.Drawing.Point(177, 84);
            this.lblPatientID.Name = "lblPatientID";
            this.lblPatientID.Required = false;
            this.lblPatientID.Size = new System.Drawing.Size(65, 13);
            this.lblPatientID.TabIndex = 16;
            this.lblPatientID.Text = "Patient ID:";
            // 
            // btnFindPatient
            // 
            this.btnFindPatient.AssociatedLabel = null;
            this.btnFindPatient.AssociatedMenuName = null;
            this.btnFindPatient.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnFindPatient.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFindPatient.Location = new System.Drawing.Point(389, 80);
            this.btnFindPatient.Name = "btnFindPatient";
            this.btnFindPatient.Required = false;
            this.btnFindPatient.Size = new System.Drawing.Size(25, 20);
            this.btnFindPatient.TabIndex = 6;
            this.btnFindPatient.Text = "...";
            this.btnFindPatient.Click += new System.EventHandler(this.btnFindPatient_Click);
            // 
            // txtPatientId
            // 
            this.txtPatientId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatientId.AssociatedLabel = null;
            this.txtPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientId.HiddenText = "";
            this.txtPatientId.HideSelection = false;
            this.txtPatientId.IsDirty = false;
            this.txtPatientId.Location = new System.Drawing.Point(256, 81);
            this.txtPatientId.MaxLength = 12;
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.Required = false;
            this.txtPatientId.ShowCutCopyPasteContextMenu = false;
            this.txtPatientId.Size = new System.Drawing.Size(132, 19);
            this.txtPatientId.TabIndex = 5;
            this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Patient;
            this.txtPatientId.UnderlineYOffset = 0;
            // 
            // btnResetCriteria
            // 
            this.btnResetCriteria.AssociatedLabel = null;
            this.btnResetCriteria.AssociatedMenuName = null;
            this.btnResetCriteria.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnResetCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnResetCriteria.Location = new System.Drawing.Point(684, 48);
            this.btnResetCriteria.Name = "btnResetCriteria";
            this.btnResetCriteria.Required = false;
            this.btnResetCriteria.Size = new System.Drawing.Size(79, 23);
            this.btnResetCriteria.TabIndex = 12;
            this.btnResetCriteria.Text = "R&eset Criteria";
            this.btnResetCriteria.Click += new System.EventHandler(this.btnClearCriteria_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AssociatedLabel = null;
            this.btnRefresh.AssociatedMenuName = null;
            this.btnRefresh.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefresh.Location = new System.Drawing.Point(684, 19);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Required = false;
            this.btnRefresh.Size = new System.Drawing.Size(79, 23);
            this.btnRefresh.TabIndex = 11;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cboObjectType
            // 
            this.cboObjectType.AssociatedLabel = null;
            this.cboObjectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboObjectType.FormattingEnabled = true;
            this.cboObjectType.IsDirty = false;
            this.cboObjectType.Location = new System.Drawing.Point(507, 19);
            this.cboObjectType.Name = "cboObjectType";
            this.cboObjectType.Required = false;
            this.cboObjectType.Size = new System.Drawing.Size(166, 21);
            this.cboObjectType.TabIndex = 7;
            // 
            // dteToDate
            // 
            this.dteToDate.AssociatedLabel = null;
            this.dteToDate.BindableValue = new System.DateTime(2005, 3, 24, 0, 0, 0, 0);
            // 
            // dteToDate.DropDownCalendar
            // 
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteToDate.IsDirty = false;
            this.dteToDate.Location = new System.Drawing.Point(71, 48);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.NullButtonText = "Clear";
            this.dteToDate.Required = false;
            this.dteToDate.ShowNullButton = true;
            this.dteToDate.Size = new System.Drawing.Size(90, 20);
            this.dteToDate.TabIndex = 2;
            this.dteToDate.Value = new System.DateTime(2005, 3, 24, 0, 0, 0, 0);
            // 
            // dteFromDate
            // 
            this.dteFromDate.AssociatedLabel = null;
            this.dteFromDate.BindableValue = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
            // 
            // dteFromDate.DropDownCalendar
            // 
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.Location = new System.Drawing.Point(71, 18);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.NullButtonText = "Clear";
            this.dteFromDate.Required = false;
            this.dteFromDate.ShowNullButton = true;
            this.dteFromDate.Size = new System.Drawing.Size(90, 20);
            this.dteFromDate.TabIndex = 1;
            this.dteFromDate.Value = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
            // 
            // lblObjectType
            // 
            this.lblObjectType.AssociatedLabel = null;
            this.lblObjectType.IsDataLabel = false;
            this.lblObjectType.Location = new System.Drawing.Point(422, 22);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Required = false;
            this.lblObjectType.Size = new System.Drawing.Size(73, 13);
            this.lblObjectType.TabIndex = 2;
            this.lblObjectType.Text = "Object Type:";
            // 
            // lblToDate
            // 
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(11, 52);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(59, 13);
            this.lblToDate.TabIndex = 1;
            this.lblToDate.Text = "Due To:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(11, 22);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(63, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "Due From:";
            // 
            // pnlFill
            // 
            this.pnlFill.AssociatedLabel = null;
            this.pnlFill.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlFill.CanGrowHorizontally = false;
            this.pnlFill.CanGrowVertically = false;
            this.pnlFill.Controls.Add(this.grpSigningObjects);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.FixedHeight = 0;
            this.pnlFill.FixedWidth = 0;
            this.pnlFill.HeightFactor = 1D;
            this.pnlFill.Location = new System.Drawing.Point(0, 123);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Required = false;
            this.pnlFill.Size = new System.Drawing.Size(784, 335);
            this.pnlFill.TabIndex = 4;
            this.pnlFill.WidthFactor = 1D;
            // 
            // grpSigningObjects
            // 
            this.grpSigningObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSigningObjects.AssociatedLabel = null;
            this.grpSigningObjects.CanGrowHorizontally = false;
            this.grpSigningObjects.CanGrowVertically = false;
            this.grpSigningObjects.Controls.Add(this.grdSigningObjects);
            this.grpSigningObjects.FixedHeight = 0;
            this.grpSigningObjects.FixedWidth = 0;
            this.grpSigningObjects.HeightFactor = 1D;
            this.grpSigningObjects.Location = new System.Drawing.Point(7, 3);
            this.grpSigningObjects.Name = "grpSigningObjects";
            this.grpSigningObjects.Required = false;
            this.grpSigningObjects.Size = new System.Drawing.Size(770, 327);
            this.grpSigningObjects.TabIndex = 0;
            this.grpSigningObjects.TabStop = false;
            this.grpSigningObjects.Text = "Objects Needing Signing:";
            this.grpSigningObjects.WidthFactor = 1D;
            // 
            // grdSigningObjects
            // 
            this.grdSigningObjects.AllowCellNavigation = false;
            this.grdSigningObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSigningObjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdSigningObjects.DataRowTemplate = this.dataRowTemplate1;
            this.grdSigningObjects.FixedColumnSplitter.Visible = false;
            this.grdSigningObjects.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdSigningObjects.Location = new System.Drawing.Point(8, 19);
            this.grdSigningObjects.Name = "grdSigningObjects";
            this.grdSigningObjects.ReadOnly = true;
            this.grdSigningObjects.RowSelectorPane.Visible = false;
            this.grdSigningObjects.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdSigningObjects.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdSigningObjects.Size = new System.Drawing.Size(751, 300);
            this.grdSigningObjects.TabIndex = 0;
            this.grdSigningObjects.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdSigningObjects.CurrentRowChanged += new System.EventHandler(this.grdSigningObjects_CurrentRowChanged);
            this.grdSigningObjects.DoubleClick += new System.EventHandler(this.grdSigningObjects_DoubleClick);
            // 
            // pdfDocument
            // 
            this.pdfDocument.Metadata = null;
            this.pdfDocument.PageLayout = O2S.Components.PDFView4NET.PDFPageLayout.Default;
            this.pdfDocument.PageMode = O2S.Components.PDFView4NET.PDFPageMode.Default;
            // 
            // DigitalSigning
            // 
            this.Name = "DigitalSigning";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.grpSearchCriteria.ResumeLayout(false);
            this.grpSearchCriteria.PerformLayout();
            this.pnlFill.ResumeLayout(false);
            this.grpSigningObjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSigningObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Modal dialog that walks the objects handed to it (SignableObjects, from CurrentIndex) and
    /// signs them one at a time through Common.SignObject, with the object's own signing rule.
    /// Each object's Action records what the user did with it; Sign All signs the rest without
    /// stopping and is offered only when CanBatchSign is set.
    /// </summary>
    public class DigitalSigningBatch : Form
    {
        /// <summary>
        /// Used for this dialog's call stack entries. The exceptions it wraps carry an empty
        /// message.
        /// </summary>
        private const string CLASS_NAME = "DigitalSigningBatch";

        private NLabel lblObject;
        private NButton btnSign;
        private NButton btnSkip;
        private NButton btnSignAll;
        private NButton btnClose;

        public DigitalSigningBatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before any sign, because SignCurrent signs through it and reads the user id
        /// from it.
        /// </summary>
        public MainForm MainSdiForm { get; set; }
        /// <summary>
        /// Must be set before the dialog loads, because OnLoad and ShowCurrent read its Count. Each
        /// item's Action is changed in place, so the list the caller passed shows what happened to
        /// each item.
        /// </summary>
        public List<DigitalSigningBatchItem> SignableObjects { get; set; }
        /// <summary>
        /// Index of the item on screen. Sign and Skip move it forward, and reaching Count closes
        /// the dialog with OK.
        /// </summary>
        public int CurrentIndex { get; set; }
        /// <summary>
        /// Read once in OnLoad to enable or disable Sign All.
        /// </summary>
        public bool CanBatchSign { get; set; }

        /// <summary>
        /// Takes the control off the dialog and disposes it.
        /// </summary>
        public void DisposeMe(Control control)
        {
            // Removing the control first shrinks Controls, which is what lets the caller's loop
            // over Controls[0] end.
            this.Controls.Remove(control);
            control.Dispose();
        }

        /// <summary>
        /// base.OnLoad raises Load before the first item is shown. An empty list closes the dialog
        /// at once with OK, because ShowCurrent finds index 0 is not below a Count of 0.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A position outside the list starts at its first object.
            if (CurrentIndex < 0 || CurrentIndex >= SignableObjects.Count)
                CurrentIndex = 0;
            btnSignAll.Enabled = CanBatchSign;
            ShowCurrent();
        }

        /// <summary>
        /// Closes with OK once every item has been passed. Otherwise it shows "n of m: title" over
        /// the patient's display id and name. Example: index 1 of 3 items shows "2 of 3".
        /// </summary>
        private void ShowCurrent()
        {
            if (CurrentIndex >= SignableObjects.Count)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            DigitalSigningBatchItem item = SignableObjects[CurrentIndex];
            lblObject.Text = $"{CurrentIndex + 1} of {SignableObjects.Count}: {item.FormTitle}" + Environment.NewLine +
                             $"{item.PatientDisplayID} {item.PatientDisplayName}";
        }

        /// <summary>
        /// Signs the item at CurrentIndex with that item's own values. It advances only if the sign
        /// succeeds, so a failed sign leaves the same item current.
        /// </summary>
        private void SignCurrent()
        {
            string METHOD_NAME = "SignCurrent";
            try
            {
                DigitalSigningBatchItem item = SignableObjects[CurrentIndex];
                // Signs as the logged-in user of the main form, not as the user chosen in the list
                // screen's filter.
                Solsalio.Common.Forms.Common.SignObject(MainSdiForm, MainSdiForm.appObject.UserID, item.PatientID,
                    item.SignatureTypeID, item.SignedByUserPatient, item.ToBeSignedBy, item.SigneeTypeID, item.Signable,
                    item.SignatureObjectDetailID, item.ObjectKeyID, item.DueDate, item.PatientDisplayID,
                    item.PatientDisplayName, item.SignaturePadTypeID, item.SignatureID);
                item.Action = DigitalSigningBatchItem.UserAction.Signed;
                CurrentIndex++;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// After signing, ShowCurrent either shows the next item or closes the dialog with OK.
        /// </summary>
        private void btnSign_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSign_Click";
            try
            {
                SignCurrent();
                ShowCurrent();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Marks the item Ignored and moves on without calling the server.
        /// </summary>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSkip_Click";
            try
            {
                SignableObjects[CurrentIndex].Action = DigitalSigningBatchItem.UserAction.Ignored;
                CurrentIndex++;
                ShowCurrent();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Signs from the current item to the end. The first failure stops the loop: items signed
        /// before it stay Signed, and CurrentIndex stays on the failed item.
        /// </summary>
        private void btnSignAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSignAll_Click";
            try
            {
                // The label is not updated inside the loop. ShowCurrent after the loop closes the
                // dialog once every item is signed.
                while (CurrentIndex < SignableObjects.Count)
                    SignCurrent();
                ShowCurrent();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Closes with Cancel. Items not reached keep the Action they had, which is None for items
        /// built by GetDigitalSigningBatchItemFromRow.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Builds the label and the four buttons in one row. Enter triggers Sign and Esc triggers
        /// Close through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblObject = new NLabel();
            this.btnSign = new NButton();
            this.btnSkip = new NButton();
            this.btnSignAll = new NButton();
            this.btnClose = new NButton();
            this.SuspendLayout();
            this.lblObject.Location = new Point(12, 12);
            this.lblObject.Size = new Size(400, 40);
            this.btnSign.Location = new Point(94, 62);
            this.btnSign.Size = new Size(75, 25);
            this.btnSign.Text = "Sign";
            this.btnSign.Click += new EventHandler(this.btnSign_Click);
            this.btnSkip.Location = new Point(175, 62);
            this.btnSkip.Size = new Size(75, 25);
            this.btnSkip.Text = "Skip";
            this.btnSkip.Click += new EventHandler(this.btnSkip_Click);
            this.btnSignAll.Location = new Point(256, 62);
            this.btnSignAll.Size = new Size(75, 25);
            this.btnSignAll.Text = "Sign All";
            this.btnSignAll.Click += new EventHandler(this.btnSignAll_Click);
            this.btnClose.Location = new Point(337, 62);
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnSign;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(424, 99);
            this.Controls.Add(this.lblObject);
            this.Controls.Add(this.btnSign);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnSignAll);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DigitalSigningBatch";
            this.ShowInTaskbar = false;
            this.Text = "Sign Objects";
            this.ResumeLayout(false);
        }
    }
}
