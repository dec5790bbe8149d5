/*
 * Runs a modal billing-export dialog: the user picks an export format, month and year of service,
 * a billing program and provider, and services, and the chosen values are sent to a remote stored
 * procedure whose rows are written to a text file. Display binds the code-table combos from the
 * main SDI form's application object while _bIsLoading is set, then shows the dialog. After that,
 * the change handlers for program and provider refill the service list, and a change of export
 * format can fill in the current year and month. The Export button validates the required fields,
 * asks for a filename, and hands it to BuildExportFile.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// Event handlers report errors with Error.Show. The methods they call push their name onto a
    /// TortaraException's CallStack, or wrap other exceptions in one, and rethrow, so the shown
    /// error carries the call path.
    /// </summary>
    public class BillingExport : Form
    {
        /// <summary>
        /// Every CallStack push and every wrapping TortaraException in this class uses this name,
        /// paired with each method's METHOD_NAME constant.
        /// </summary>
        private string CLASS_NAME = "BillingExport";
        string remoteServer;
        /// <summary>
        /// Null until InitForm copies it from MainSDIForm, so LoadListsAndCombos can only bind
        /// after that step.
        /// </summary>
        private CodeTable ctCodeTables;
        /// <summary>
        /// The form gets its code tables and preferences from this form's appObject, and the
        /// service list is read from its Server.
        /// </summary>
        private SdiForm MainSDIForm;
        /// <summary>
        /// True only while InitForm runs inside Display; all three SelectedIndexChanged handlers do
        /// nothing while it is set.
        /// </summary>
        private bool _bIsLoading = false;
        /// <summary>
        /// Holds the result of the last ValidateDetails call and also sets the visibility of
        /// lblRequired.
        /// </summary>
        private bool requiredFieldIsNull = false;
        private System.ComponentModel.IContainer components;
        private NStandardCombo cboExportFormat;
        private NStandardCombo cboMonthOfService;
        private NStandardCombo cboYearOfService;
        private NLabel lblExportFormat;
        private NLabel lblMonthofService;
        private NLabel lblYearOfService;
        private NStandardCombo cboBillingProgram;
        private NLabel lblBillingProgram;
        private NStandardCombo cboBillingProvider;
        private NButton btnClose;
        private NButton btnExport;
        private NLabel lblBillingProvider;
        private NLabel nLabel3;
        private NLabel lblRequired;
        private NLabel lblServices;
        /// <summary>
        /// Its SelectedIndicesList text and its count of checked items are both passed to the
        /// export procedure.
        /// </summary>
        private NCheckedListBox clbExportServices;

        public BillingExport(SdiForm mainSDIForm)
        {
            // Creates the controls and wires the Click and SelectedIndexChanged handlers, so those
            // events can fire as soon as Display binds the combos.
            InitializeComponent();
            MainSDIForm = mainSDIForm;
        }

        /// <summary>
        /// ControlBox is off in the designer, so there is no title-bar close box and this button is
        /// the visible way to close the dialog. Close ends the modal ShowDialog call, and Display
        /// then returns.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClose_Click";
            try
            {
                this.Close();
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(error);
            }
            catch (SqlException dbexec)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec));
            }
            catch (Exception generalException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, generalException));
            }
        }

        /// <summary>
        /// Lists are bound before ShowDialog so the modal dialog opens already filled. The
        /// constructor alone loads nothing.
        /// </summary>
        public void Display(string remoteServerName)
        {
            // Unlike the event handlers, this method does not show errors itself. Failures are
            // rethrown, so whoever calls Display must handle them.
            const string METHOD_NAME = "Display";
            try
            {
                remoteServer = remoteServerName;
                // Binding the combos raises SelectedIndexChanged. This flag keeps those handlers
                // from loading services or overwriting the dates during setup.
                _bIsLoading = true;
                InitForm();
                // This line runs only when InitForm succeeds. If InitForm throws, control leaves
                // before ShowDialog and the dialog is never shown.
                _bIsLoading = false;
                ShowDialog();
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw error;
            }
            catch (SqlException dbexec)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec);
            }
            catch (Exception generalException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, generalException);
            }
        }

        private void InitForm()
        {
            const string METHOD_NAME = "InitForm";
            try
            {
                //get code tables local from SDI
                ctCodeTables = MainSDIForm.appObject.CodeTables;

                // Binding has to follow the assignment above, because LoadListsAndCombos reads
                // ctCodeTables.
                LoadListsAndCombos();
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw error;
            }
            catch (SqlException dbexec)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec);
            }
            catch (Exception generalException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, generalException);
            }
        }

        private void LoadListsAndCombos()
        {
            const string METHOD_NAME = "LoadListsAndCombos";
            try
            {
                // Each combo is bound to its code table and then left with no selection, so
                // nothing is preselected for the user.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboMonthOfService, 25);
                // Clearing the selection can itself raise SelectedIndexChanged, and the
                // _bIsLoading flag set in Display makes those handlers return at once.
                cboMonthOfService.SelectedIndex = -1;

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBillingProgram, 73);
                cboBillingProgram.SelectedIndex = -1;

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBillingProvider, 74);
                cboBillingProvider.SelectedIndex = -1;

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboExportFormat, 114);
                cboExportFormat.SelectedIndex = -1;

                // These years are appended after the 2000–2014 entries from the designer, so the
                // list runs unbroken from 2000 to the current year.
                for (int year = 2015; year <= DateTime.Now.Year; year++)
                {
                    // Each value is added as text, so the year is later read through Text and not
                    // through SelectedValue. The number of entries added is the current year minus
                    // 2014.
                    cboYearOfService.Items.Add(year.ToString());
                }
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw error;
            }
            catch (SqlException dbexec)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec);
            }
            catch (Exception generalException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, generalException);
            }
        }

        private void LoadServicesCombo()
        {
            const string METHOD_NAME = "LoadServicesCombo";
            try
            {
                // The service list needs both a program and a provider. Until both have a value,
                // the list keeps its previous contents.
                if (cboBillingProvider.SelectedValue != null && cboBillingProgram.SelectedValue != null)
                {
                    // Both selected code ids go straight into the filter text. With program 3 and
                    // provider 7 it reads "program_code_id = 3 and provider_code_id = 7 and active
                    // = 1".
                    string filter = "program_code_id = " + cboBillingProgram.SelectedValue + " and " +
                        "provider_code_id = " + cboBillingProvider.SelectedValue + " and " +
                        "active = 1";
                    // Refills the checked list from billing_service_function_codes_t on
                    // MainSDIForm.Server, using the service_function_code and
                    // service_function_code_desc columns and limited by the filter built above.
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl(MainSDIForm.Server, "service_function_code", "service_function_code_desc",
                        "billing_service_function_codes_t", clbExportServices, filter);
                }
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw error;
            }
            catch (SqlException dbexec)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec);
            }
            catch (Exception generalException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, generalException);
            }
        }

        /// <summary>
        /// This handler and the provider handler share one loader. Whichever of the two is chosen
        /// second is the one that first fills the service list.
        /// </summary>
        private void cboBillingProgram_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cboBillingProgram_SelectedIndexChanged";
            try
            {
                if (!_bIsLoading)
                {
                    LoadServicesCombo();
                }
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(error);
            }
            catch (SqlException dbexec)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec));
            }
            catch (Exception generalException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, generalException));
            }
        }

        private void cboBillingProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cboBillingProvider_SelectedIndexChanged";
            try
            {
                if (!_bIsLoading)
                {
                    LoadServicesCombo();
                }
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(error);
            }
            catch (SqlException dbexec)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec));
            }
            catch (Exception generalException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, generalException));
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnExport_Click";
            try
            {
                // Clears highlighting from an earlier attempt before validating again.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this, Color.Empty);
                lblRequired.Visible = false;
                if (ValidateDetails())
                {
                    SaveFileDialog dlgSaveFile = new SaveFileDialog();
                    // The dialog opens in the folder stored under the user preference
                    // BillingExportFileLocation.
                    dlgSaveFile.InitialDirectory = MainSDIForm.appObject.Preferences.GetPreference("BillingExportFileLocation");
                    dlgSaveFile.Title = "Please Enter Billing Export Filename";
                    // A01 is the first filter entry, so it is the one shown when the dialog opens.
                    // The "All Files" entry lets any other extension be typed.
                    dlgSaveFile.Filter = "Billing Exports (*.A01)|*.A01|All Files (*.*)|*.*";
                    // The dialog result is not read. Cancelling leaves FileName empty, which the
                    // length check below treats as no filename.
                    dlgSaveFile.ShowDialog();

                    if (dlgSaveFile.FileName.Length > 0)
                    {
                        // Any failure in the build reaches the catches below and is shown with
                        // this method's name added to the CallStack.
                        BuildExportFile(dlgSaveFile.FileName);
                    }
                    else
                    {
                        MessageBox.Show("A valid filename was not entered.  You must enter a valid filename to export your billing records.",
                            "Invalid File Name");
                    }
                }
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(error);
            }
            catch (SqlException dbexec)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec));
            }
            catch (Exception generalException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, generalException));
            }
        }

        /// <summary>
        /// Returns true when no required field is missing. In the designer, Required is true on the
        /// format, month, year, program and provider combos and false on the service list.
        /// </summary>
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails";
            try
            {
                // A true result from ResetLabel counts as a missing required field: the marker is
                // shown, the user is told, and the export stops.
                requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this, Color.Firebrick);
                // The marker is set on every call, so a passing check hides a marker left by an
                // earlier failure.
                lblRequired.Visible = requiredFieldIsNull;
                if (requiredFieldIsNull)
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Export again.",
                        "Validation Failed!");
                return (!requiredFieldIsNull);
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw error;
            }
            catch (SqlException dbexec)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec);
            }
            catch (Exception generalException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, generalException);
            }
        }

        private void BuildExportFile(string fileName)
        {
            const string METHOD_NAME = "BuildExportFile";
            // The StringWriter below only collects text in memory. Nothing touches the disk until
            // File.WriteAllText runs.
            DataSet ds = null;
            TextWriter tw = new StringWriter();
            try
            {
                string serviceFunctionCodes;
                // SelectedIndicesList is joined with the ',' delimiter set on the list. When
                // nothing is selected, an empty string is sent.
                if (this.clbExportServices.SelectedIndicesList.Length > 0)
                {
                    // SelectedIndicesList is already text (the designer sets it to ""), so
                    // ToString passes it on as it is.
                    serviceFunctionCodes = clbExportServices.SelectedIndicesList.ToString();
                }
                else
                {
                    serviceFunctionCodes = "";
                }
                // The procedure takes its arguments by position: format, program, provider,
                // service list, year text, month, checked-service count and two nulls. The call
                // runs on a pool thread, but .Result waits for it, so the dialog does not respond
                // until it returns. A failure arrives as an AggregateException and is wrapped by
                // the general catch.
                ds = Task.Run(() =>
                {
                    // The year goes in as the combo's Text and the month as its bound
                    // SelectedValue. The count is CheckedIndices.Count, which is 0 when no service
                    // is checked.
                    return RemoteDataAccessServiceWrapper.GetData(
                        "export_retrieve_p"
                        , false
                        , new object[] {cboExportFormat.SelectedValue,
                        cboBillingProgram.SelectedValue,cboBillingProvider.SelectedValue,
                        serviceFunctionCodes,cboYearOfService.Text
                        ,cboMonthOfService.SelectedValue
                        ,clbExportServices.CheckedIndices.Count, null, null});
                }).Result;

                // With no rows, no file is touched and no message is shown, so an existing file
                // with the chosen name stays as it was.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The existing file is removed only once rows are known to exist. With an
                    // empty result, the earlier file survives.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    
                    // Each row becomes one line, with its column values joined with no separator,
                    // so any field layout must already be present in the values. DBNull.ToString()
                    // is empty, so a row of "AB", "0012" and DBNull writes "AB0012".
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                      foreach (var item in row.ItemArray) 
                        {
                            // Numbers and dates are turned into text with the current culture, so
                            // a DateTime column comes out in the machine's regional format.
                            tw.Write(item.ToString());
                        }
                        // StringWriter ends each line with Environment.NewLine, which is CRLF on
                        // Windows. The last row is also followed by a line break.
                        tw.WriteLine();
                    }

                    // The text is built fully in memory and written in one call, so the file
                    // appears only after every row is formatted. File.WriteAllText writes UTF-8
                    // without a byte-order mark.
                    File.WriteAllText(fileName, tw.ToString());
                    // This message appears only on the branch that has rows. A query that returns
                    // no rows closes the dialog step silently.
                    MessageBox.Show("Export File Created.  File can be found at: " + fileName,
                        "Export File Created Successfully");
                }

            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw error;
            }
            catch (SqlException dbexec)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec);
            }
            catch (Exception generalException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, generalException);
            }
        }

        private void cboExportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cboExportFormat_SelectedIndexChanged";
            try
            {
                // Changes made while InitForm binds the combos are ignored, so the year and month
                // stay empty on open until the user picks a format.
                if (!_bIsLoading)
                {
                    // Unboxing needs SelectedValue to be a boxed int; a null or another type
                    // throws and is shown through Error.Show. Format value 1 fills in the current
                    // year and month.
                    if ((int)cboExportFormat.SelectedValue == 1)
                    {
                        // The year combo holds strings, so the year is set by its text rather than
                        // by a value.
                        cboYearOfService.Text = System.DateTime.Now.Year.ToString();
                        // Selection is by bound value, so when the current month is March the item
                        // whose value equals 3 is chosen. Any format other than 1 leaves both the
                        // year and the month as the user set them.
                        cboMonthOfService.SelectedValue = System.DateTime.Now.Month;
                    }
                }
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(error);
            }
            catch (SqlException dbexec)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec));
            }
            catch (Exception generalException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, generalException));
            }

        }
        /// <summary>
        /// The components container is disposed only on an explicit Dispose, and it is skipped
        /// while it is null. The base form then disposes the controls added to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out the controls and sets the Required flag that each control carries.
        /// It seeds the year list with 2000 to 2014 and attaches the Export and Close click
        /// handlers and the change handlers for format, program and provider; the year and month
        /// combos get no handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingExport));
            this.lblBillingProvider = new Tortara.Framework.Controls.NLabel();
            this.btnExport = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.cboBillingProvider = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBillingProgram = new Tortara.Framework.Controls.NLabel();
            this.cboBillingProgram = new Tortara.Framework.Controls.NStandardCombo();
            this.lblYearOfService = new Tortara.Framework.Controls.NLabel();
            this.lblMonthofService = new Tortara.Framework.Controls.NLabel();
            this.lblExportFormat = new Tortara.Framework.Controls.NLabel();
            this.cboYearOfService = new Tortara.Framework.Controls.NStandardCombo();
            this.cboMonthOfService = new Tortara.Framework.Controls.NStandardCombo();
            this.cboExportFormat = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.lblServices = new Tortara.Framework.Controls.NLabel();
            this.clbExportServices = new Tortara.Framework.Controls.NCheckedListBox();
            this.SuspendLayout();
            // 
            // lblBillingProvider
            // 
            this.lblBillingProvider.AssociatedLabel = null;
            this.lblBillingProvider.AutoSize = true;
            this.lblBillingProvider.IsDataLabel = false;
            this.lblBillingProvider.Location = new System.Drawing.Point(12, 107);
            this.lblBillingProvider.Name = "lblBillingProvider";
            this.lblBillingProvider.Required = false;
            this.lblBillingProvider.Size = new System.Drawing.Size(79, 13);
            this.lblBillingProvider.TabIndex = 12;
            this.lblBillingProvider.Text = "Billing Provider:";
            // 
            // btnExport
            // 
            this.btnExport.AssociatedLabel = null;
            this.btnExport.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.GenericButton;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExport.Location = new System.Drawing.Point(263, 267);
            this.btnExport.Name = "btnExport";
            this.btnExport.Required = false;
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "&Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.GenericButton;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(344, 267);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cboBillingProvider
            // 
            this.cboBillingProvider.AssociatedLabel = this.lblBillingProvider;
            this.cboBillingProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillingProvider.FormattingEnabled = true;
            this.cboBillingProvider.IsDirty = false;
            this.cboBillingProvider.Location = new System.Drawing.Point(129, 104);
            this.cboBillingProvider.Name = "cboBillingProvider";
            this.cboBillingProvider.Required = true;
            this.cboBillingProvider.Size = new System.Drawing.Size(290, 21);
            this.cboBillingProvider.TabIndex = 4;
            this.cboBillingProvider.SelectedIndexChanged += new System.EventHandler(this.cboBillingProvider_SelectedIndexChanged);
            // 
            // lblBillingProgram
            // 
            this.lblBillingProgram.AssociatedLabel = null;
            this.lblBillingProgram.AutoSize = true;
            this.lblBillingProgram.IsDataLabel = false;
            this.lblBillingProgram.Location = new System.Drawing.Point(12, 80);
            this.lblBillingProgram.Name = "lblBillingProgram";
            this.lblBillingProgram.Required = false;
            this.lblBillingProgram.Size = new System.Drawing.Size(79, 13);
            this.lblBillingProgram.TabIndex = 7;
            this.lblBillingProgram.Text = "Billing Program:";
            // 
            // cboBillingProgram
            // 
            this.cboBillingProgram.AssociatedLabel = this.lblBillingProgram;
            this.cboBillingProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillingProgram.FormattingEnabled = true;
            this.cboBillingProgram.IsDirty = false;
            this.cboBillingProgram.Location = new System.Drawing.Point(129, 77);
            this.cboBillingProgram.Name = "cboBillingProgram";
            this.cboBillingProgram.Required = true;
            this.cboBillingProgram.Size = new System.Drawing.Size(290, 21);
            this.cboBillingProgram.TabIndex = 3;
            this.cboBillingProgram.SelectedIndexChanged += new System.EventHandler(this.cboBillingProgram_SelectedIndexChanged);
            // 
            // lblYearOfService
            // 
            this.lblYearOfService.AssociatedLabel = null;
            this.lblYearOfService.AutoSize = true;
            this.lblYearOfService.IsDataLabel = false;
            this.lblYearOfService.Location = new System.Drawing.Point(256, 53);
            this.lblYearOfService.Name = "lblYearOfService";
            this.lblYearOfService.Required = false;
            this.lblYearOfService.Size = new System.Drawing.Size(83, 13);
            this.lblYearOfService.TabIndex = 5;
            this.lblYearOfService.Text = "Year of Service:";
            // 
            // lblMonthofService
            // 
            this.lblMonthofService.AssociatedLabel = null;
            this.lblMonthofService.AutoSize = true;
            this.lblMonthofService.IsDataLabel = false;
            this.lblMonthofService.Location = new System.Drawing.Point(12, 53);
            this.lblMonthofService.Name = "lblMonthofService";
            this.lblMonthofService.Required = false;
            this.lblMonthofService.Size = new System.Drawing.Size(91, 13);
            this.lblMonthofService.TabIndex = 4;
            this.lblMonthofService.Text = "Month of Service:";
            // 
            // lblExportFormat
            // 
            this.lblExportFormat.AssociatedLabel = null;
            this.lblExportFormat.AutoSize = true;
            this.lblExportFormat.IsDataLabel = false;
            this.lblExportFormat.Location = new System.Drawing.Point(12, 12);
            this.lblExportFormat.Name = "lblExportFormat";
            this.lblExportFormat.Required = false;
            this.lblExportFormat.Size = new System.Drawing.Size(75, 13);
            this.lblExportFormat.TabIndex = 3;
            this.lblExportFormat.Text = "Export Format:";
            // 
            // cboYearOfService
            // 
            this.cboYearOfService.AssociatedLabel = this.lblYearOfService;
            this.cboYearOfService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYearOfService.FormattingEnabled = true;
            this.cboYearOfService.IsDirty = false;
            this.cboYearOfService.Items.AddRange(new object[] {
            "2000",
            "2001",
            "2002",
            "2003",
            "2004",
            "2005",
            "2006",
            "2007",
            "2008",
            "2009",
            "2010",
            "2011",
            "2012",
            "2013",
            "2014"});
            this.cboYearOfService.Location = new System.Drawing.Point(345, 50);
            this.cboYearOfService.Name = "cboYearOfService";
            this.cboYearOfService.Required = true;
            this.cboYearOfService.Size = new System.Drawing.Size(74, 21);
            this.cboYearOfService.TabIndex = 2;
            // 
            // cboMonthOfService
            // 
            this.cboMonthOfService.AssociatedLabel = this.lblMonthofService;
            this.cboMonthOfService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonthOfService.FormattingEnabled = true;
            this.cboMonthOfService.IsDirty = false;
            this.cboMonthOfService.Location = new System.Drawing.Point(129, 50);
            this.cboMonthOfService.Name = "cboMonthOfService";
            this.cboMonthOfService.Required = true;
            this.cboMonthOfService.Size = new System.Drawing.Size(121, 21);
            this.cboMonthOfService.TabIndex = 1;
            // 
            // cboExportFormat
            // 
            this.cboExportFormat.AssociatedLabel = this.lblExportFormat;
            this.cboExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExportFormat.FormattingEnabled = true;
            this.cboExportFormat.IsDirty = false;
            this.cboExportFormat.Location = new System.Drawing.Point(129, 9);
            this.cboExportFormat.Name = "cboExportFormat";
            this.cboExportFormat.Required = true;
            this.cboExportFormat.Size = new System.Drawing.Size(290, 21);
            this.cboExportFormat.TabIndex = 0;
            this.cboExportFormat.SelectedIndexChanged += new System.EventHandler(this.cboExportFormat_SelectedIndexChanged);
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(12, 26);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(409, 13);
            this.nLabel3.TabIndex = 14;
            this.nLabel3.Text = "___________________________________________________________________";
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(12, 272);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(87, 13);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // lblServices
            // 
            this.lblServices.AssociatedLabel = null;
            this.lblServices.AutoSize = true;
            this.lblServices.IsDataLabel = false;
            this.lblServices.Location = new System.Drawing.Point(12, 134);
            this.lblServices.Name = "lblServices";
            this.lblServices.Required = false;
            this.lblServices.Size = new System.Drawing.Size(105, 13);
            this.lblServices.TabIndex = 13;
            this.lblServices.Text = "Export for Service(s):";
            // 
            // clbExportServices
            // 
            this.clbExportServices.AssociatedLabel = null;
            this.clbExportServices.CheckOnClick = true;
            this.clbExportServices.Delimiter = ",";
            this.clbExportServices.FormattingEnabled = true;
            this.clbExportServices.IsDirty = false;
            this.clbExportServices.Location = new System.Drawing.Point(15, 151);
            this.clbExportServices.Name = "clbExportServices";
            this.clbExportServices.Required = false;
            this.clbExportServices.SelectedIndicesList = "";
            this.clbExportServices.Size = new System.Drawing.Size(401, 109);
            this.clbExportServices.TabIndex = 16;
            // 
            // BillingExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(428, 294);
            this.Controls.Add(this.clbExportServices);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.lblServices);
            this.Controls.Add(this.lblBillingProvider);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cboBillingProvider);
            this.Controls.Add(this.lblBillingProgram);
            this.Controls.Add(this.cboBillingProgram);
            this.Controls.Add(this.lblYearOfService);
            this.Controls.Add(this.lblMonthofService);
            this.Controls.Add(this.lblExportFormat);
            this.Controls.Add(this.cboYearOfService);
            this.Controls.Add(this.cboMonthOfService);
            this.Controls.Add(this.cboExportFormat);
            this.Controls.Add(this.nLabel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BillingExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Billing Export";
            this.ControlBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
