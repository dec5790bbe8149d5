/*
 * A WinForms edit form that keeps one printer per printer type, either for this machine or for the
 * whole clinic, picked from the printers installed locally. Display finds the main form and builds
 * the Printers helper. It then fills the combos, describes the grid columns and stored procedures
 * in InitForm, loads rows through GetPrinters, and syncs the clinic checkbox in cmPositionChanged.
 * On save, workstation_id is set to the machine name or to the DEFAULT_FOR_CLINIC marker, and a
 * second row of the same type in the same scope is refused. After a successful save both the grid
 * and the app-wide printer list are reloaded.
 */
using System;
using System.Windows.Forms; 
using System.Data;
using System.Data.SqlTypes;
using Microsoft.Data.SqlClient;
using System.Collections;


using Xceed.Grid;
using Janus.Windows.GridEX;

using Tortara.Framework.Controls;

using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;

using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

using System.Drawing.Printing;

namespace Solsalio.Client
{
	public class PrinterSettings : BaseNewEditForm, ISolsalioForm
	{
        #region Private Variables Region

        private MainForm _mainForm = null;

        private Tortara.Framework.Controls.NLabel lblPrinterType;
        private Tortara.Framework.Controls.NStandardCombo cboPrinterType;
        private Tortara.Framework.Controls.NLabel lblPrinterName;
        private Tortara.Framework.Controls.NStandardCombo cboDefaultPrinter;

        /// <summary>
        /// Helper built in Display from the app object, so Display must run before any button
        /// handler. GetPrinters refreshes it from the retrieved dataset, and btnPrint_Click asks it
        /// for the printer stored for a type.
        /// </summary>
        private Printers printers = null;

        /// <summary>
        /// Paired with each method's FUNCTION_NAME in every catch block to tag the framework call
        /// stack of wrapped exceptions.
        /// </summary>
        public string CLASS_NAME = "PrinterSettings";
        /// <summary>
        /// Reused for every test print; btnPrint_Click points its PrinterName at the stored printer
        /// just before calling Print.
        /// </summary>
        System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

        /// <summary>
        /// Not bound to any grid column. btnSave_Click turns its state into workstation_id, and
        /// cmPositionChanged turns workstation_id back into its state.
        /// </summary>
        Tortara.Framework.Controls.NCheckBox chkDefaultForClinic;
        #endregion

        #region Constructors Region

        /// <summary>
        /// Only builds the controls; all data setup waits for Display because it needs the parent
        /// form and its app object.
        /// </summary>
        public PrinterSettings()
		{		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call; that is the only time the
			// managed components container is released before the base cleanup.
			if( disposing )
			{
                if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The order of steps matters. MainSDIForm must be set before anything reads appObject, and
        /// InitForm must run before GetPrinters so retrieval has its select procedure and column
        /// metadata. The finally block shows the panel again even when a step throws.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string FUNCTION_NAME = "Display";

            try
            {
                // Hidden while combos and grid are filled, and made visible again in finally.
                this.pnlMain.Visible = false;

                // Exact type match, not an is-check. When hosted in a PopupDialog the parent form
                // itself is cast, otherwise the SDI parent is. A cast that fails throws
                // InvalidCastException, which the generic catch wraps.
                if(this.ParentForm.GetType() == typeof(PopupDialog))
                {
                    this.MainSDIForm = (MainForm)this.ParentForm;
                }
                else
                {
                    this.MainSDIForm = (MainForm)this.SdiParent;
                }

                printers = new Printers((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject);

                LoadListsAndCombos();

                InitForm();

                GetPrinters();

                cmPositionChanged();
                this.Show();
            }
            catch (TortaraException ex)
            {
                // Records this frame in the framework call stack and rethrows, so the caller's
                // handler can show the whole path.
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SqlException and any other exception are wrapped the same way, with an empty
                // message and this class and function as origin.
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
 
        private void LoadListsAndCombos()
        {
            string FUNCTION_NAME = "LoadListsAndCombos";

            try
            {
                // Code tables come from the app object; they are used below to fill the printer
                // type combo.
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).CodeTables;

                // Keys are the installed printer names, so the list comes out sorted. Adding the
                // same key twice would throw ArgumentException, which is wrapped by the catch.
                SortedList prtList = new SortedList();

                foreach (string staPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    prtList.Add(staPrinter, staPrinter);
                }

                // Copies keys in sorted order, so names installed as "Zebra", "HP" appear as "HP",
                // "Zebra". The combo text later becomes default_printer_name.
                for (int intLoop = 0; intLoop < prtList.Count; intLoop++)
                {
                    cboDefaultPrinter.Items.Add(prtList.GetKey(intLoop).ToString());
                }

                // Fills cboPrinterType from code table 31; its SelectedValue is what InitForm
                // binds to printer_type_id.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboPrinterType, 31);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Describes each of the six grid columns: the database field, visibility, the bound
        /// control and property, the procedure parameter, and the save and delete parameter order.
        /// base.InitForm runs last so it sees the finished columnInfo.
        /// </summary>
        protected override void InitForm()
		{
            string FUNCTION_NAME = "InitForm";

            try
            {
			    // hide the grouping control
			    groupByRow1.Visible = false;

                // Add Audit Info
                this.HasSoftDeletes = false;
                this.IsDeleteAuditAware = true;

                // setup DBInfo
                this.commandObjects.cmdSelectProc = "printers_retrieve_p";
                this.commandObjects.cmdInsertProc = "printers_save_p";
                this.commandObjects.cmdUpdateProc = "printers_update_p";
                this.commandObjects.cmdDeleteProc = "printers_delete_p";

                // Must equal the number of gridColumns members, since columnInfo is indexed by
                // those enum values from 0 to 5; adding a column means changing both.
                this.gridColumnCount = 6;
                this.columnInfo = new ColumnInfo[gridColumnCount];

                // site Id
                columnInfo[(int)gridColumns.colSiteId].columnDBName = "site_id";
                // Hidden and bound to no control. The value reaches @site_id through special type
                // 1 and the default taken from the app's SiteID.
                columnInfo[(int)gridColumns.colSiteId].columnVisible = false;
                // bind to db vars
                columnInfo[(int)gridColumns.colSiteId].bindableDBParameter = "@site_id";
                columnInfo[(int)gridColumns.colSiteId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSiteId].parameterSize = 4;
                columnInfo[(int)gridColumns.colSiteId].parameterType = SqlDbType.Int;
                // setup order
                columnInfo[(int)gridColumns.colSiteId].columnSaveIndex = 1;
                // set as a specal business column
                columnInfo[(int)gridColumns.colSiteId].columnSpecialType = 1;
                // SiteID is read once here, so the value used on save is the one current when the
                // form was opened.
                columnInfo[(int)gridColumns.colSiteId].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteID.ToString();
                // setup order
                columnInfo[(int)gridColumns.colSiteId].columnDeleteIndex = 1;

                // Workstation
                columnInfo[(int)gridColumns.colWorkstation].columnDBName = "workstation_id";
                // Visible but bound to no control, because btnSave_Click writes workstation_id
                // straight into the current row.
                columnInfo[(int)gridColumns.colWorkstation].columnVisible = true;
                columnInfo[(int)gridColumns.colWorkstation].columnLabel = "Workstation";
                columnInfo[(int)gridColumns.colWorkstation].bindableDBParameter = "@workstation_id";
                columnInfo[(int)gridColumns.colWorkstation].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colWorkstation].parameterSize = 100;
                columnInfo[(int)gridColumns.colWorkstation].parameterType = SqlDbType.VarChar;
                // setup order
                columnInfo[(int)gridColumns.colWorkstation].columnSaveIndex = 2;
                // set as a specal business column
                columnInfo[(int)gridColumns.colWorkstation].columnSpecialType = 1;
                // setup order
                columnInfo[(int)gridColumns.colWorkstation].columnDeleteIndex = 2;
                columnInfo[(int)gridColumns.colWorkstation].columnDisplayWidth = 140;

                // PrinterTypeId
                columnInfo[(int)gridColumns.colPrinterTypeId].columnDBName = "printer_type_id";
                // Type id and description both bind to cboPrinterType. The id uses SelectedValue
                // and is sent as @printer_type_id, while the description uses Text for display
                // only.
                columnInfo[(int)gridColumns.colPrinterTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colPrinterTypeId].bindableControl = this.cboPrinterType;
                columnInfo[(int)gridColumns.colPrinterTypeId].bindableProperty = "SelectedValue";
                // bind to db vars
                columnInfo[(int)gridColumns.colPrinterTypeId].bindableDBParameter = "@printer_type_id";
                columnInfo[(int)gridColumns.colPrinterTypeId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPrinterTypeId].parameterSize = 4;
                columnInfo[(int)gridColumns.colPrinterTypeId].parameterType = SqlDbType.Int;
                // setup order
                columnInfo[(int)gridColumns.colPrinterTypeId].columnSaveIndex = 3;
                // setup order
                columnInfo[(int)gridColumns.colPrinterTypeId].columnDeleteIndex = 3;

                // PrinterTypeDescription
                columnInfo[(int)gridColumns.colPrinterTypeDesc].columnDBName = "description";
                columnInfo[(int)gridColumns.colPrinterTypeDesc].columnLabel = "Printer Type";
                columnInfo[(int)gridColumns.colPrinterTypeDesc].columnVisible = true;
                columnInfo[(int)gridColumns.colPrinterTypeDesc].bindableControl = this.cboPrinterType;
                columnInfo[(int)gridColumns.colPrinterTypeDesc].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPrinterTypeDesc].columnDisplayWidth = 120;

                // Printer Name
                columnInfo[(int)gridColumns.colPrinterName].columnDBName = "default_printer_name";
                columnInfo[(int)gridColumns.colPrinterName].columnLabel = "Default Printer";
                columnInfo[(int)gridColumns.colPrinterName].columnVisible = true;
                columnInfo[(int)gridColumns.colPrinterName].bindableControl = this.cboDefaultPrinter;
                columnInfo[(int)gridColumns.colPrinterName].bindableProperty = "Text";
                // bind to db vars
                columnInfo[(int)gridColumns.colPrinterName].bindableDBParameter = "@default_printer_name";
                columnInfo[(int)gridColumns.colPrinterName].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPrinterName].parameterSize = 300;
                columnInfo[(int)gridColumns.colPrinterName].parameterType = SqlDbType.VarChar;
                // setup order
                columnInfo[(int)gridColumns.colPrinterName].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colPrinterName].columnDisplayWidthPercent = 100;


                // ModiefiedBy
                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                // Bound to the hidden base user id text box, with the app's UserID as default. Its
                // save index is 5 and its delete index is 4, so it comes last in both parameter
                // lists.
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = this.txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 10;
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).UserID.ToString();
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 5;
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 4;
                this.reportID = 1;

                base.InitForm();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        #endregion

        //*************************************************************************
        #region Windows Form Designer generated code
        //*************************************************************************

		private System.ComponentModel.IContainer components;

		
		/// <summary>
		/// Lays the detail controls into the base form's pnlDetails and relabels the base btnPrint
		/// as "Print Test", wired to btnPrint_Click. Both combos are marked Required and use
		/// DropDownList, so only listed values can be chosen.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblPrinterType = new Tortara.Framework.Controls.NLabel();
            this.cboPrinterType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPrinterName = new Tortara.Framework.Controls.NLabel();
            this.cboDefaultPrinter = new Tortara.Framework.Controls.NStandardCombo();
            this.chkDefaultForClinic = new Tortara.Framework.Controls.NCheckBox();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 341);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 333);
            // 
            // lblRequired
            // 
            this.lblRequired.Location = new System.Drawing.Point(1, 13);
            // 
            // grdDetails
            // 
            this.grdDetails.BestFitMinWidth = 0;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 309);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(685, 8);
            this.btnPrint.Size = new System.Drawing.Size(84, 23);
            this.btnPrint.Text = "&Print Test";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.cboDefaultPrinter);
            this.pnlDetails.Controls.Add(this.lblPrinterName);
            this.pnlDetails.Controls.Add(this.cboPrinterType);
            this.pnlDetails.Controls.Add(this.chkDefaultForClinic);
            this.pnlDetails.Controls.Add(this.lblPrinterType);
            this.pnlDetails.Location = new System.Drawing.Point(8, 381);
            this.pnlDetails.Size = new System.Drawing.Size(768, 69);
            // 
            // lblPrinterType
            // 
            this.lblPrinterType.AssociatedLabel = null;
            this.lblPrinterType.Location = new System.Drawing.Point(16, 20);
            this.lblPrinterType.Name = "lblPrinterType";
            this.lblPrinterType.Required = false;
            this.lblPrinterType.Size = new System.Drawing.Size(72, 13);
            this.lblPrinterType.TabIndex = 0;
            this.lblPrinterType.Text = "Printer Type:";
            // 
            // cboPrinterType
            // 
            this.cboPrinterType.AssociatedLabel = this.lblPrinterType;
            this.cboPrinterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrinterType.FormattingEnabled = true;
            this.cboPrinterType.IsDirty = false;
            this.cboPrinterType.Location = new System.Drawing.Point(96, 16);
            this.cboPrinterType.Name = "cboPrinterType";
            this.cboPrinterType.Required = true;
            this.cboPrinterType.Size = new System.Drawing.Size(168, 21);
            this.cboPrinterType.TabIndex = 1;
            // 
            // lblPrinterName
            // 
            this.lblPrinterName.AssociatedLabel = null;
            this.lblPrinterName.Location = new System.Drawing.Point(336, 20);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Required = false;
            this.lblPrinterName.Size = new System.Drawing.Size(80, 13);
            this.lblPrinterName.TabIndex = 2;
            this.lblPrinterName.Text = "Default Printer:";
            // 
            // cboDefaultPrinter
            // 
            this.cboDefaultPrinter.AssociatedLabel = this.lblPrinterName;
            this.cboDefaultPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDefaultPrinter.FormattingEnabled = true;
            this.cboDefaultPrinter.IsDirty = false;
            this.cboDefaultPrinter.Location = new System.Drawing.Point(424, 16);
            this.cboDefaultPrinter.Name = "cboDefaultPrinter";
            this.cboDefaultPrinter.Required = true;
            this.cboDefaultPrinter.Size = new System.Drawing.Size(328, 21);
            this.cboDefaultPrinter.TabIndex = 3;
            // 
            // chkDefaultForClinic
            // 
            this.chkDefaultForClinic.AssociatedLabel = null;
            this.chkDefaultForClinic.AutoSize = true;
            this.chkDefaultForClinic.IsDirty = false;
            this.chkDefaultForClinic.Location = new System.Drawing.Point(424, 43);
            this.chkDefaultForClinic.Name = "chkDefaultForClinic";
            this.chkDefaultForClinic.Required = false;
            this.chkDefaultForClinic.Size = new System.Drawing.Size(246, 17);
            this.chkDefaultForClinic.TabIndex = 52;
            this.chkDefaultForClinic.Text = "Make this printer the default for the entire clinic";
            // 
            // PrinterSettings
            // 
			this.Name = "PrinterSettings";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Values are positions in columnInfo; their order has to match the indexes used throughout
        /// InitForm.
        /// </summary>
        private enum gridColumns
        {
            colSiteId,
            colWorkstation,
            colPrinterTypeId,
            colPrinterTypeDesc,
            colPrinterName,
            colModifiedBy
        }

        /// <summary>
        /// Prints to the printer the helper holds for the selected type, not to the combo text, so
        /// unsaved edits are not what gets tested. Errors are shown to the user rather than
        /// rethrown, since this is an event handler.
        /// </summary>
        protected override void btnPrint_Click(object sender, EventArgs e)
        {
            String FUNCTION_NAME = "btnPrint_Click";

            try
            {
                // A null SelectedValue converts to 0, so with no type selected nothing is printed.
                int intPrinterTypeId = Convert.ToInt32(this.cboPrinterType.SelectedValue);

                if (intPrinterTypeId > 0)
                {
                    string strPrinter = printers.GetDefaultPrinter(intPrinterTypeId);

                    // An empty name means the helper has no printer for this type, so nothing is
                    // sent to print.
                    if (strPrinter.Length > 0)
                    {
                        this.pd.PrinterSettings.PrinterName = strPrinter;
                        this.pd.Print();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Resolves the row's scope from the checkbox, checks for a duplicate type in that scope,
        /// and only then lets the base form save.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            String FUNCTION_NAME = "btnSave_Click";

            try
            {
                // Stays false when no type is selected, so the duplicate check is skipped and the
                // base SaveRow decides.
                bool boolFound = false;

                if (this.cboPrinterType.SelectedIndex > -1)
                {
                    if (this.chkDefaultForClinic.Checked)
                    {
                        // The same marker string is matched by the row filter in GetPrinters and
                        // by cmPositionChanged; all three must stay identical.
                        this.currentRowView["workstation_id"] = "DEFAULT_FOR_CLINIC";
                    }
                    else
                    {
                        this.currentRowView["workstation_id"] = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).MachineName;
                    }

                    // check for duplicates
                    if (this.currentRowView["workstation_id"].ToString() != "DEFAULT_FOR_CLINIC")
                    {
                        foreach (Xceed.Grid.DataRow row in this.grdDetails.DataRows)
                        {
                            if (Convert.ToInt32(row.Cells["printer_type_id"].Value.ToString()) == Convert.ToInt32(this.currentRowView["printer_type_id"].ToString()) && row.Index != this.currentRowPosition && row.Cells["workstation_id"].Value.ToString() != "DEFAULT_FOR_CLINIC")
                            {
                                boolFound = true;
                            }
                        }
                    }
                    else
                    {
                        foreach (Xceed.Grid.DataRow row in this.grdDetails.DataRows)
                        {
                            if (Convert.ToInt32(row.Cells["printer_type_id"].Value.ToString()) == Convert.ToInt32(this.currentRowView["printer_type_id"].ToString()) && row.Index != this.currentRowPosition && row.Cells["workstation_id"].Value.ToString() == "DEFAULT_FOR_CLINIC")
                            {
                                boolFound = true;
                            }
                        }
                    }
                }

                // On a duplicate nothing is saved and the row stays in its current edit state.
                if (boolFound)
                {
                    MessageBox.Show("You already have an existing printer of the type selected. Please edit or delete this printer before saving a new one.", "Printer type already exists");
                }
                else
                {
                    // base controls save operation
                    if (base.SaveRow() == true)
                    {
                        // After a successful save the order is: reload and re-filter rows,
                        // reposition, resize columns, and finally reload the app-wide printer list
                        // so other forms use the new assignment.
                        this.GetPrinters();

                        // notify the item row set it's position.
                        this.cmPositionChanged();

                        // resize the cellrow columns if needed.
                        Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, this.grdDetails);

                        // reload the printers into memory
                        ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Printers.LoadPrinters();
                    }

                    // Runs whether or not SaveRow succeeded. The document key is the active
                    // document's text before the first '-', so "Printer Settings-1" gives "Printer
                    // Settings".
                    if (this.IsLocked == true)
                    {
                        UnlockDocEventArgs e1 = new UnlockDocEventArgs(this.MainSDIForm.dwManager.ActiveDocument.Text.Split(new char[] { '-' })[0]);

                        this.MainSDIForm.OnUnlockDoc(this, e1);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Re-enables the scope checkbox, which btnEdit_Click disables, and clears it so a new row
        /// defaults to this machine.
        /// </summary>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            String FUNCTION_NAME = "btnNew_Click";

            try
            {
                base.btnNew_Click(sender, e);
                this.chkDefaultForClinic.Enabled = true;
                this.chkDefaultForClinic.Checked = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }            
        }

        /// <summary>
        /// Locks the type and the scope, the values the duplicate check compares. The checkbox
        /// keeps the row's scope set by cmPositionChanged, so saving rewrites the same
        /// workstation_id; it stays disabled until New is pressed.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            String FUNCTION_NAME = "btnEdit_Click";

            try
            {
                base.btnEdit_Click(sender, e);
                this.chkDefaultForClinic.Enabled = false;
                this.cboPrinterType.Enabled = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// After the base delete, rows are reloaded and re-filtered and the checkbox is re-synced
        /// to the new current row.
        /// </summary>
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            String FUNCTION_NAME = "btnDelete_Click";

            try
            {
                base.btnDelete_Click(sender, e);

                this.GetPrinters();

                this.cmPositionChanged();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Clears the checkbox and retrieves rows through the base form. The helper is refreshed
        /// with the dataset before the row filter is set; InitGrid runs after the filter.
        /// </summary>
        private void GetPrinters() 
        {
            String FUNCTION_NAME = "GetPrinters";

            try
            {
                this.chkDefaultForClinic.Checked = false;

                base.RetrieveData();

                printers.RefreshPrinters(this.dataSet);

				DataView dataView = this.dataSet.Tables[0].DefaultView;
				// For machine "WS01" this gives "workstation_id = 'WS01' or workstation_id =
				// 'DEFAULT_FOR_CLINIC'", leaving this machine's rows and the clinic-wide rows.
				string strFilter = string.Format("workstation_id = '{0}' or workstation_id = 'DEFAULT_FOR_CLINIC'", ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).MachineName);
				dataView.RowFilter = strFilter;

				this.InitGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        // always set this on the position change event.
        public override void cmPositionChanged()
        {
            String FUNCTION_NAME = "cmPositionChanged";

            try
            {
                base.cmPositionChanged();

                // if no rows nothing more to do
                if (this.grdDetails.DataRows.Count > 0)
                {
                    if (this.currentRowView != null)
                    {
                        // Deleted or detached rows are skipped because their current values can't
                        // be read through the row view.
                        if (this.currentRowView.Row.RowState != DataRowState.Deleted && this.currentRowView.Row.RowState != DataRowState.Detached)
                        {
                            if (this.currentRowView["workstation_id"].ToString() == "DEFAULT_FOR_CLINIC")
                            {                                
                                this.chkDefaultForClinic.Checked = true;
                            }
                            else
                            {                   
                                this.chkDefaultForClinic.Checked = false;
                            }
                        }
                    }

                }
                else
                {
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;
                    btnPrint.Enabled = false;
                }

                // clear out the modified flag, as this event will cause the flag to be set.
                this.dataSet.RejectChanges();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

    }
}
