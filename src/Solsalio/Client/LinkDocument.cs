/*
 * Shows a modal dialog where the user picks a file and classifies it by association, document type
 * and subtype, with an optional expiration date, before the caller links it. Display sets
 * MainSDIForm, fills the three combos from the server in dependency order, looks up the default
 * expiration and then shows the form. Choosing a file fills the name, extension, fileName and
 * filePath through the open-file dialog's FileOk handler, and a non-empty name enables the attach
 * button. The isLoading flag keeps the type and checkbox handlers quiet until Display has finished
 * loading. After ShowDialog returns OK, the caller reads the results through the public properties
 * and fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Solsalio.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Every handler here catches its own errors and reports them with Error.Show. Display,
    /// LoadListAndCombos and UpdateExpirationDate wrap errors in a TortaraException and rethrow
    /// them to their caller.
    /// </summary>
    public class LinkDocument : Form
    {
        #region "Class Attributes"
        /// <summary>
        /// This is null until Display sets it. LoadListAndCombos and both combo handlers that
        /// refill lists read MainSDIForm.Server from it.
        /// </summary>
        public MainForm MainSDIForm;
        /// <summary>
        /// This is paired with each method's name when a TortaraException is built or when a
        /// call-stack entry is pushed.
        /// </summary>
        public string CLASS_NAME = "LinkDocument";
        /// <summary>
        /// This stays empty until fldOpen_FileOk runs. It then holds the full chosen path, for
        /// example "C:\scans\lab.pdf".
        /// </summary>
        public string filePath = "";
        /// <summary>
        /// This is set by fldOpen_FileOk to the last path segment with its extension, for example
        /// "lab.pdf". It is separate from the docName property, which drops the extension.
        /// </summary>
        public string fileName = "";
        /// <summary>
        /// UpdateExpirationDate fills this with the first value from the server lookup, or null
        /// when the lookup returns no rows. chkExpirableDocument_CheckedChanged copies it back into
        /// the date control when the box is re-checked.
        /// </summary>
        private object defaultExpirationDate = null;
        #endregion

        #region "Controls"
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NGroupBox grpDocInfo;
        private NLabel lblDocAssociationType;
        private NLabel lblDocName;
        private NLabel lblDocDesc;
        private NLabel lblMIMEType;
        private NStandardCombo cboDocAssociationType;
        private NSimpleTextBox txtDocName;
        private NButton btnAttach;
        private NButton btnBrowse;
        private NSimpleTextBox txtDocDesc;
        private NCheckBox chkDocSecure;
        private NSimpleTextBox txtMIMEType;
        private System.Windows.Forms.OpenFileDialog fldOpen;
        private NButton btnCancel;
        private NStandardCombo cboDocType;
        private NLabel lblDocType;
        private NLabel lblCboDocSubtype;
        private NStandardCombo cboDocSubtype;
        private System.Windows.Forms.Label lblExpirationDate;
        private NJanusCalendar dteExpirationDate;
        private NCheckBox chkExpirableDocument;
        #endregion
                
        #region Property Access             
        /// <summary>
        /// This wraps txtDocName.Text directly. Setting it fires txtDocName_TextChanged, so an
        /// empty value disables btnAttach.
        /// </summary>
        public virtual string docName 
		{
			get 
			{
				return txtDocName.Text;
			}
			set
			{
				txtDocName.Text = value;
			}
		}
		
		/// <summary>
		/// txtDocDesc is multiline and accepts Return, so this value can hold line breaks.
		/// </summary>
		public virtual string docDesc 
		{
			get 
			{
				return txtDocDesc.Text;
			}
			set
			{
				txtDocDesc.Text = value;
			}
		}
		
		/// <summary>
		/// This holds whatever fldOpen_FileOk writes, which is the result of Path.GetExtension, dot
		/// included, such as ".pdf". It is empty for a file with no extension.
		/// </summary>
		public virtual string docMIMEType 
		{
			get 
			{
				return txtMIMEType.Text;
			}
			set
			{
				txtMIMEType.Text = value;
			}
		}
		
		/// <summary>
		/// This reads and writes chkDocSecure.Checked. No other code in this class reacts to that
		/// checkbox.
		/// </summary>
		public virtual bool secureChecked 
		{
			get 
			{
				return chkDocSecure.Checked;
			}
			set
			{
				chkDocSecure.Checked = value;
			}
		}
		
		/// <summary>
		/// The getter unboxes directly, so it throws when nothing is selected. Setting a different
		/// value fires cboDocAssociationType_SelectedIndexChanged, which refills cboDocType.
		/// </summary>
		public virtual int docAssociationType 
		{
			get 
			{
				return (int)cboDocAssociationType.SelectedValue;
			}
			set
			{
				cboDocAssociationType.SelectedValue = value;
			}
		}
		
		public virtual int docType 
		{
			get 
			{
				// This is a direct unbox, so it throws when nothing is selected or when the bound
				// id column is not Int32.
				return (int)cboDocType.SelectedValue;
			}
			// After loading, a change made through this setter fires
			// cboDocType_SelectedIndexChanged. That refills the subtypes and repeats the
			// expiration lookup.
			set
			{
				cboDocType.SelectedValue = value;
			}
        }

        public virtual int docSubtype
        {
            get
            {
                // 0 stands for "no subtype", whether nothing is selected or the bound row holds
                // DBNull, so callers never get an unbox failure from this getter.
                if (cboDocSubtype.SelectedValue == null || cboDocSubtype.SelectedValue == DBNull.Value)
                {
                    return 0;
                }
                return (int)cboDocSubtype.SelectedValue;
            }
            // A change through this setter fires cboDocSubtype_SelectedIndexChanged, which repeats
            // the expiration lookup even during loading.
            set
            {
                cboDocSubtype.SelectedValue = value;
            }
        }

        /// <summary>
        /// This is null whenever the document is not expirable, because UpdateExpirationDate and
        /// the checkbox handler both clear it in that case.
        /// </summary>
        public virtual object expirationDate
        {
            get
            {
                return dteExpirationDate.BindableValue;
            }
            // This writes only the date control. chkExpirableDocument and its Enabled state are
            // left as they are, so the checkbox and the date can disagree after a direct set.
            set
            {
                dteExpirationDate.BindableValue = value;
            }
        }

        #endregion

        /// <summary>
        /// Only the layout is built here. The combos stay empty until Display calls
        /// LoadListAndCombos.
        /// </summary>
        public LinkDocument()
        {
            InitializeComponent();
        }

        #region Methods

		/// <summary>
		/// MainSDIForm must be set before loading the lists, because every fill reads
		/// MainSDIForm.Server. isLoading is cleared only after the lists and the expiration date
		/// are set, so the guarded handlers stay quiet while the combos are bound.
		/// </summary>
		public DialogResult Display(MainForm mainForm, int associationType, int docType, int docSubtype)
		{
            string methodName = "Display";
            try
            {
                // The designer gives the date control an initial value of 1 Jan 1800. That value
                // is cleared here before any lookup.
                dteExpirationDate.BindableValue = null;
                this.MainSDIForm = mainForm;
                // This stays disabled until txtDocName gets text, which only happens when a file
                // is picked.
                btnAttach.Enabled = false;
				//Populate lists:
                LoadListAndCombos(associationType, docType, docSubtype);
                // This runs once with the final type and subtype. During loading, the type handler
                // skipped its own call to UpdateExpirationDate.
                UpdateExpirationDate();
                isLoading = false;
                // This blocks until btnAttach (OK) or btnCancel (Cancel, also reached with Esc as
                // the form's CancelButton) ends the dialog.
                return this.ShowDialog();
			}
            catch (TortaraException de)
            {
                // The TortaraException keeps its existing chain. This method's entry is added
                // before it is rethrown.
                de.CallStack.Push(CLASS_NAME, methodName);
                throw de;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors are wrapped the same way as the general case, with an empty message
                // and this class and method as the origin.
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This is true from construction until Display finishes loading, and no code sets it back.
        /// Only the doc type and the expirable checkbox handlers check it.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// The combos are filled in dependency order: association, then the types for that
        /// association, then the subtypes for that type. Each fill reads the selection made just
        /// before it.
        /// </summary>
        public void LoadListAndCombos(int associationType, int docType, int docSubType)
		{
            // The call stack records this label rather than the method's real name.
            string methodName = "LoadCombo()";
            try
            {
                // This is shaped for document_types_retrieve_p: the association id first, then a
                // second value that is always 0 here.
                object[] subTypeParam = new object[2];

                //Populate document association combo list:
                CommonMethods.FillBoundCombo(
                    MainSDIForm.Server,
                    "id",
                    "description",
                    "document_association_types_t",
                    this.cboDocAssociationType,
                    "id <> 5",
                    false,
                    false,
                    "id");

                //Ensure the specified association has been selected:
                if (associationType > 0)
                {
                    // The association handler has no isLoading guard, so this assignment already
                    // refills cboDocType once before the explicit fill below.
                    this.cboDocAssociationType.SelectedValue = associationType;
                    subTypeParam[0] = associationType;
                    subTypeParam[1] = 0;
                }
                else
                {
                    // This throws when the association list is empty, and the error reaches the
                    // caller wrapped in a TortaraException.
                    this.cboDocAssociationType.SelectedIndex = 0;
                    // The value is taken from the first row, so the type list matches whatever
                    // association appears first.
                    subTypeParam[0] = this.cboDocAssociationType.SelectedValue;
                    subTypeParam[1] = 0;
                }

                //Pouplate document type drop-down based on specified association type:
                CommonMethods.FillBoundCombo(
                    this.cboDocType,
                    MainSDIForm.Server,
                    "document_types_retrieve_p",
                    "description",
                    "id",
                    false,
                    subTypeParam);

                //Populate document subtype drop-down based on specified document type:
                object[] docTypeParam = new object[1];
                // A docType of 0 or less means no preset, so the first type is used. Selecting a
                // type here fires cboDocType_SelectedIndexChanged, but isLoading is still true, so
                // the subtypes are filled explicitly below instead.
                if (docType > 0)
                {
                    this.cboDocType.SelectedValue = docType;
                    docTypeParam[0] = docType;
                }
                else
                {
                    // This throws when the chosen association has no document types.
                    // LoadListAndCombos then rethrows it wrapped, and Display fails.
                    this.cboDocType.SelectedIndex = 0;
                    // The first row's id becomes the single argument for
                    // document_subtypes_retrieve_p.
                    docTypeParam[0] = this.cboDocType.SelectedValue;
                }

                //Populate sub type combo box:
                CommonMethods.FillBoundCombo(
                    this.cboDocSubtype,
                    MainSDIForm.Server,
                    "document_subtypes_retrieve_p",
                    "description",
                    "id",
                    false,
                    true,
                    docTypeParam);

                //Ensure the specified subtype has been selected:
                if (docSubType > 0)
                {
                    // With docSubType 0 or less, the selection the subtype fill left in place
                    // stays. Setting a subtype here fires cboDocSubtype_SelectedIndexChanged,
                    // which has no guard, so the server lookup runs during loading.
                    this.cboDocSubtype.SelectedValue = docSubType;
                }

                //Make sure we select the specified combo box entry again because
                //a correponding subtype being selected might overwrite it.
                if (associationType > 0)
                {
                    // The association handler has no isLoading guard. If this changes the
                    // selection, cboDocType is refilled.
                    cboDocAssociationType.SelectedValue = associationType;
                }

            }
            catch (TortaraException de)
            {
                // Errors from any of the three fills or selections end up here or in the catches
                // below. This happens before Display reaches ShowDialog.
                de.CallStack.Push(CLASS_NAME, methodName);
                throw de;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This asks the server for a default expiration for the current type and subtype. Any
        /// returned row marks the document as expirable, and only the first column of the first row
        /// is used. Nulls are sent as 0. Blocking on .Result makes the call synchronous on the UI
        /// thread. Errors come out as an AggregateException and reach the general catch.
        /// </summary>
        private void UpdateExpirationDate()
        {
            string methodName = "UpdateExpirationDate";
            try
            {
                // These values are captured before Task.Run, so the worker thread never touches
                // the combos.
                object docType = this.cboDocType.SelectedValue;
                object docSubType = this.cboDocSubtype.SelectedValue;
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_auto_expiration_date_retrieve_p", false, (docType == null ? 0 : docType), (docSubType == null ? 0 : docSubType))).Result;
                // Only the row count decides expirability. A first row whose first column is
                // DBNull still checks the box, and that DBNull is what the date control receives.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The default must be stored before the checkbox changes. After loading, the
                    // checkbox handler copies defaultExpirationDate into the date control.
                    this.defaultExpirationDate = ds.Tables[0].Rows[0][0];
                    // After loading, this assignment fires the checkbox handler, which sets
                    // Enabled and the value from defaultExpirationDate. The next two lines then
                    // write the same state again.
                    this.chkExpirableDocument.Checked = true;
                    this.dteExpirationDate.Enabled = true;
                    this.dteExpirationDate.BindableValue = this.defaultExpirationDate;
                }
                else
                {
                    // This is cleared before unchecking, so the checkbox handler also writes null.
                    this.defaultExpirationDate = null;
                    // When the box was already unchecked, no CheckedChanged fires. The explicit
                    // clear and disable below cover that case.
                    this.chkExpirableDocument.Checked = false;
                    this.dteExpirationDate.BindableValue = null;
                    this.dteExpirationDate.Enabled = false;
                }
            }
            catch (TortaraException de)
            {
                de.CallStack.Push(CLASS_NAME, methodName);
                throw de;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                // This puts the default cursor back on every exit, including errors.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This hides Form.Close with an empty body, so the this.Close() calls in this class do
        /// nothing. The modal dialog ends through the DialogResult set on btnAttach (OK) and
        /// btnCancel (Cancel). A call made through a Form reference still reaches Form.Close.
        /// </summary>
        public new void Close()
        {
        }

        #endregion

        #region "Event Handlers"
        /// <summary>
        /// fldOpen_FileOk has already run and filled the name and extension fields by the time
        /// ShowDialog returns OK.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            // The method name goes into any TortaraException built here, so the error shown
            // identifies this handler.
            string methodName = "btnBrowse_Click";

            try
            {
                if (fldOpen.ShowDialog() == DialogResult.OK)
                {
                    // This local shadows the fileName field. The field was already set by
                    // fldOpen_FileOk while the dialog was open.
                    string fileName = fldOpen.FileName;

                    // A true result means the last segment is non-empty and holds no invalid
                    // file-name character. In that case the fields filled by fldOpen_FileOk are
                    // kept as they are.
                    if (ValidateFileName(fileName))
                    {
                        return;
                    }

                    // Reset puts the dialog back to its defaults, including FileName.
                    fldOpen.Reset();
                    MessageBox.Show("The filename you entered is not valid.  Filename is required and the following character are not allowed:  < > : \" / \\ | ? *");
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                // Handler errors are shown to the user and not rethrown, so the form stays open.
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// Only the last path segment is checked. For "C:\scans\lab.pdf" it checks "lab.pdf", which
        /// passes. A path ending in a separator gives an empty name and is rejected. On .NET
        /// Framework, GetFileName throws ArgumentException for invalid path characters, and
        /// btnBrowse_Click shows that as an error.
        /// </summary>
        private bool ValidateFileName(string fullPath)
        {
            // GetFileName returns the text after the last directory separator. For "C:\scans\"
            // that is an empty string.
            string fileName = System.IO.Path.GetFileName(fullPath);
            if (string.IsNullOrWhiteSpace(fileName)) return false;
            // On Windows this set includes the control characters and < > : " / \ | ? *.
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            return fileName.IndexOfAny(invalidChars) < 0;
        }

        /// <summary>
        /// This splits the chosen path. For "C:\scans\lab report.v2.pdf" the extension is ".pdf"
        /// (from the last dot, dot included), the name is "lab report.v2" and fileName is "lab
        /// report.v2.pdf". With no extension, the extension is empty and the name is the whole file
        /// name. e.Cancel is
        /// never set, so the file dialog still closes with OK.
        /// </summary>
        private void fldOpen_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string methodName = "fldOpen_FileOk";
            try
            {

                string myFullFileName = "";
                int myStringPosition = 0;
                // LastIndexOf returns -1 when there is no backslash. Adding 1 then gives 0, so the
                // whole FileName is kept. For "C:\scans\lab.pdf" the position is 9, the index just
                // after "C:\scans\".
                myStringPosition = fldOpen.FileName.LastIndexOf('\\') + 1;
                // This must run before docName is set, because docName's length is computed by
                // subtracting this extension's length.
                this.docMIMEType = System.IO.Path.GetExtension(fldOpen.FileName);
                // For "C:\scans\lab.pdf" this is "lab.pdf". Removing the 4-character ".pdf" then
                // leaves "lab" for docName.
                myFullFileName = fldOpen.FileName.Substring(myStringPosition);						
                // Setting docName fires txtDocName_TextChanged, which is what enables btnAttach.
                this.docName = myFullFileName.Substring(0,myFullFileName.Length - this.docMIMEType.Length);
                //Setup finle name and file path for upload
                fileName = fldOpen.FileName.Substring(fldOpen.FileName.LastIndexOf('\\')+1);
                // fileName and filePath are public so the caller can upload the file after the
                // dialog closes.
                filePath = fldOpen.FileName.ToString();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// btnAttach has DialogResult OK, so the dialog returns OK after this handler. The type,
        /// subtype and expiration date are not copied here, so callers read them through the
        /// properties.
        /// </summary>
        private void btnAttach_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnAttach_Click";
            try
            {
                // Each of these reads a control and writes it back through the property that wraps
                // the same control. The visible values do not change.
                this.docName = txtDocName.Text.ToString();
                // Convert.ToInt32 turns a null selection into 0, where the docAssociationType
                // getter would throw instead.
                this.docAssociationType = Convert.ToInt32(cboDocAssociationType.SelectedValue);
                this.docMIMEType = txtMIMEType.Text.ToString();
                this.docDesc = txtDocDesc.Text.ToString();
                this.secureChecked = chkDocSecure.Checked;
                this.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// The dialog ends through btnCancel's DialogResult of Cancel. The caller should then
        /// ignore the name, path and combo values.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnCancel_Click";
            try
            {
                this.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// Any text, even a single character, enables attaching. Clearing the name disables it
        /// again.
        /// </summary>
        private void txtDocName_TextChanged(object sender, System.EventArgs e)
        {
            string methodName = "txtDocName_TextChanged";
            try
            {
                // txtDocName is read-only, so only fldOpen_FileOk or the docName setter can change
                // it here.
                if (txtDocName.Text.Length > 0)
                {
                    btnAttach.Enabled = true;
                }
                else
                {
                    btnAttach.Enabled = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// This has no isLoading guard, so it also runs while LoadListAndCombos binds the
        /// association list. A null or DBNull selection is sent as 0. The second argument to
        /// document_types_retrieve_p is always 0 in this class.
        /// </summary>
        private void cboDocAssociationType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string methodName = "cboDocAssociationType_SelectedIndexChanged";
            try
            {
                // This matches the two-value argument layout that LoadListAndCombos builds for
                // document_types_retrieve_p.
                object[] param = new object[2];
                if (cboDocAssociationType.SelectedValue == null || cboDocAssociationType.SelectedValue == DBNull.Value)
                {
                    param[0] = 0;
                    param[1] = 0;
                }
                else
                {
                    // The selected id is passed as the bound object, without converting it to int.
                    param[0] = cboDocAssociationType.SelectedValue;
                    param[1] = 0;
                }
                //populates the drop down based on the association type:
                CommonMethods.FillBoundCombo(
                    cboDocType,
                    MainSDIForm.Server,
                    "document_types_retrieve_p",
                    "description",
                    "id",
                    false,
                    true,
                    param);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// The subtype list depends on the document type, and the expiration default depends on
        /// both. Changing the type after loading therefore updates both of them.
        /// </summary>
        private void cboDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboDocType_SelectedIndexChanged";
            try
            {
                // This is skipped during loading, because LoadListAndCombos fills the subtypes
                // itself once the type is chosen.
                if (!this.isLoading)
                {
                    //populates the sub type drop down based on the document type:
                    CommonMethods.FillBoundCombo(this.cboDocSubtype,
                        MainSDIForm.Server,
                        "document_subtypes_retrieve_p",
                        "description",
                        "id",
                        false,
                        true,
                        new object[] { this.cboDocType.SelectedValue });
                    // This runs after the subtype refill, so the lookup uses the new subtype
                    // selection.
                    this.UpdateExpirationDate();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// Checking the box enables the date and loads the server default. Unchecking disables the
        /// date and clears it.
        /// </summary>
        private void chkExpirableDocument_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "chkExpirableDocument_CheckedChanged";
            try
            {
                // This is skipped during loading, which is why UpdateExpirationDate sets the date
                // control's Enabled and value itself.
                if (!this.isLoading)
                {
                    // The date control is enabled exactly when the box is checked. The next line
                    // then picks the value from that same state.
                    this.dteExpirationDate.Enabled = this.chkExpirableDocument.Checked;
                    // Re-checking the box always restores the server default rather than a date
                    // the user typed. Unchecking clears the date.
                    this.dteExpirationDate.BindableValue = (this.dteExpirationDate.Enabled ? this.defaultExpirationDate : null);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }

        /// <summary>
        /// Every subtype change repeats the server lookup. That can reset the checkbox and
        /// overwrite a date the user has already entered.
        /// </summary>
        private void cboDocSubtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboDocSubtype_SelectedIndexChanged";
            try
            {
                // This has no isLoading guard, so every subtype change asks the server again,
                // including changes made during loading.
                this.UpdateExpirationDate();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, methodName, ex);
                Error.Show(nex);
            }
        }
        #endregion

        #region "Dispose"
        /// <summary>
        /// Disposing releases the components container when there is one and then defers to
        /// Form.Dispose. This happens for both the explicit and the finalizer path.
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
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls, places them in grpDocInfo and wires every event handler in this
        /// class. The date control starts disabled, nullable and set to 1 Jan 1800. txtDocName and
        /// txtMIMEType are read-only, so a file can only be named through the Browse dialog.
        /// btnAttach and btnCancel carry the DialogResult values that end the modal dialog, and
        /// they are also the form's AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkDocument));
            this.grpDocInfo = new Tortara.Framework.Controls.NGroupBox();
            this.chkExpirableDocument = new Tortara.Framework.Controls.NCheckBox();
            this.dteExpirationDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblExpirationDate = new System.Windows.Forms.Label();
            this.lblCboDocSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDocSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.cboDocType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDocType = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnAttach = new Tortara.Framework.Controls.NButton();
            this.btnBrowse = new Tortara.Framework.Controls.NButton();
            this.txtDocDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDocDesc = new Tortara.Framework.Controls.NLabel();
            this.chkDocSecure = new Tortara.Framework.Controls.NCheckBox();
            this.txtMIMEType = new Tortara.Framework.Controls.NSimpleTextBox();
            this.cboDocAssociationType = new Tortara.Framework.Controls.NStandardCombo();
            this.txtDocName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblMIMEType = new Tortara.Framework.Controls.NLabel();
            this.lblDocAssociationType = new Tortara.Framework.Controls.NLabel();
            this.lblDocName = new Tortara.Framework.Controls.NLabel();
            this.fldOpen = new System.Windows.Forms.OpenFileDialog();
            this.grpDocInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDocInfo
            // 
            this.grpDocInfo.AssociatedLabel = null;
            this.grpDocInfo.CanGrowHorizontally = false;
            this.grpDocInfo.CanGrowVertically = false;
            this.grpDocInfo.Controls.Add(this.chkExpirableDocument);
            this.grpDocInfo.Controls.Add(this.dteExpirationDate);
            this.grpDocInfo.Controls.Add(this.lblExpirationDate);
            this.grpDocInfo.Controls.Add(this.lblCboDocSubtype);
            this.grpDocInfo.Controls.Add(this.cboDocSubtype);
            this.grpDocInfo.Controls.Add(this.cboDocType);
            this.grpDocInfo.Controls.Add(this.lblDocType);
            this.grpDocInfo.Controls.Add(this.btnCancel);
            this.grpDocInfo.Controls.Add(this.btnAttach);
            this.grpDocInfo.Controls.Add(this.btnBrowse);
            this.grpDocInfo.Controls.Add(this.txtDocDesc);
            this.grpDocInfo.Controls.Add(this.chkDocSecure);
            this.grpDocInfo.Controls.Add(this.txtMIMEType);
            this.grpDocInfo.Controls.Add(this.cboDocAssociationType);
            this.grpDocInfo.Controls.Add(this.txtDocName);
            this.grpDocInfo.Controls.Add(this.lblDocDesc);
            this.grpDocInfo.Controls.Add(this.lblMIMEType);
            this.grpDocInfo.Controls.Add(this.lblDocAssociationType);
            this.grpDocInfo.Controls.Add(this.lblDocName);
            this.grpDocInfo.FixedHeight = 0D;
            this.grpDocInfo.FixedWidth = 0D;
            this.grpDocInfo.HeightFactor = 1D;
            this.grpDocInfo.Location = new System.Drawing.Point(12, 7);
            this.grpDocInfo.Name = "grpDocInfo";
            this.grpDocInfo.Required = false;
            this.grpDocInfo.Size = new System.Drawing.Size(443, 346);
            this.grpDocInfo.TabIndex = 0;
            this.grpDocInfo.TabStop = false;
            this.grpDocInfo.Text = "Document Information:";
            this.grpDocInfo.WidthFactor = 1D;
            // 
            // chkExpirableDocument
            // 
            this.chkExpirableDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkExpirableDocument.AssociatedLabel = null;
            this.chkExpirableDocument.IsDirty = false;
            this.chkExpirableDocument.Location = new System.Drawing.Point(314, 13);
            this.chkExpirableDocument.Name = "chkExpirableDocument";
            this.chkExpirableDocument.Required = false;
            this.chkExpirableDocument.Size = new System.Drawing.Size(126, 24);
            this.chkExpirableDocument.TabIndex = 1;
            this.chkExpirableDocument.Text = "Expirable Document";
            this.chkExpirableDocument.UseVisualStyleBackColor = true;
            this.chkExpirableDocument.CheckedChanged += new System.EventHandler(this.chkExpirableDocument_CheckedChanged);
            // 
            // dteExpirationDate
            // 
            this.dteExpirationDate.AssociatedLabel = null;
            this.dteExpirationDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteExpirationDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteExpirationDate.DropDownCalendar.Name = "";
            this.dteExpirationDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteExpirationDate.DropDownCalendar.TabIndex = 0;
            this.dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            this.dteExpirationDate.Enabled = false;
            this.dteExpirationDate.IsDirty = false;
            this.dteExpirationDate.Location = new System.Drawing.Point(125, 172);
            this.dteExpirationDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteExpirationDate.Name = "dteExpirationDate";
            this.dteExpirationDate.Nullable = true;
            this.dteExpirationDate.Required = false;
            this.dteExpirationDate.Size = new System.Drawing.Size(84, 20);
            this.dteExpirationDate.TabIndex = 8;
            this.dteExpirationDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.AutoSize = true;
            this.lblExpirationDate.Location = new System.Drawing.Point(6, 175);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(61, 13);
            this.lblExpirationDate.TabIndex = 0;
            this.lblExpirationDate.Text = "Expires On:";
            // 
            // lblCboDocSubtype
            // 
            this.lblCboDocSubtype.AssociatedLabel = null;
            this.lblCboDocSubtype.AutoSize = true;
            this.lblCboDocSubtype.IsDataLabel = false;
            this.lblCboDocSubtype.Location = new System.Drawing.Point(6, 148);
            this.lblCboDocSubtype.Name = "lblCboDocSubtype";
            this.lblCboDocSubtype.Required = false;
            this.lblCboDocSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblCboDocSubtype.TabIndex = 0;
            this.lblCboDocSubtype.Text = "Document Subtype:";
            // 
            // cboDocSubtype
            // 
            this.cboDocSubtype.AssociatedLabel = this.lblCboDocSubtype;
            this.cboDocSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocSubtype.FormattingEnabled = true;
            this.cboDocSubtype.IsDirty = false;
            this.cboDocSubtype.Location = new System.Drawing.Point(125, 145);
            this.cboDocSubtype.Name = "cboDocSubtype";
            this.cboDocSubtype.Required = false;
            this.cboDocSubtype.Size = new System.Drawing.Size(306, 21);
            this.cboDocSubtype.TabIndex = 7;
            this.cboDocSubtype.SelectedIndexChanged += new System.EventHandler(this.cboDocSubtype_SelectedIndexChanged);
            // 
            // cboDocType
            // 
            this.cboDocType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDocType.AssociatedLabel = this.lblDocType;
            this.cboDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocType.FormattingEnabled = true;
            this.cboDocType.IsDirty = false;
            this.cboDocType.Location = new System.Drawing.Point(125, 117);
            this.cboDocType.Name = "cboDocType";
            this.cboDocType.Required = false;
            this.cboDocType.Size = new System.Drawing.Size(306, 21);
            this.cboDocType.TabIndex = 6;
            this.cboDocType.SelectedIndexChanged += new System.EventHandler(this.cboDocType_SelectedIndexChanged);
            // 
            // lblDocType
            // 
            this.lblDocType.AssociatedLabel = null;
            this.lblDocType.AutoSize = true;
            this.lblDocType.IsDataLabel = false;
            this.lblDocType.Location = new System.Drawing.Point(6, 120);
            this.lblDocType.Name = "lblDocType";
            this.lblDocType.Required = false;
            this.lblDocType.Size = new System.Drawing.Size(86, 13);
            this.lblDocType.TabIndex = 0;
            this.lblDocType.Text = "Document Type:";
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(337, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(94, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAttach
            // 
            this.btnAttach.AssociatedLabel = null;
            this.btnAttach.AssociatedMenuName = null;
            this.btnAttach.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnAttach.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAttach.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAttach.Location = new System.Drawing.Point(237, 315);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Required = false;
            this.btnAttach.Size = new System.Drawing.Size(94, 23);
            this.btnAttach.TabIndex = 10;
            this.btnAttach.Text = "Link Document";
            this.btnAttach.UseVisualStyleBackColor = true;
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.AssociatedLabel = null;
            this.btnBrowse.AssociatedMenuName = null;
            this.btnBrowse.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Location = new System.Drawing.Point(355, 38);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Required = false;
            this.btnBrowse.Size = new System.Drawing.Size(76, 24);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtDocDesc
            // 
            this.txtDocDesc.AcceptsReturn = true;
            this.txtDocDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocDesc.AssociatedLabel = this.lblDocDesc;
            this.txtDocDesc.HiddenText = "";
            this.txtDocDesc.IsDirty = false;
            this.txtDocDesc.Location = new System.Drawing.Point(9, 223);
            this.txtDocDesc.Multiline = true;
            this.txtDocDesc.Name = "txtDocDesc";
            this.txtDocDesc.Required = false;
            this.txtDocDesc.ShowCutCopyPasteContextMenu = false;
            this.txtDocDesc.Size = new System.Drawing.Size(422, 86);
            this.txtDocDesc.TabIndex = 9;
            this.txtDocDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtDocDesc.UnderlineYOffset = 0;
            // 
            // lblDocDesc
            // 
            this.lblDocDesc.AssociatedLabel = null;
            this.lblDocDesc.AutoSize = true;
            this.lblDocDesc.IsDataLabel = false;
            this.lblDocDesc.Location = new System.Drawing.Point(6, 200);
            this.lblDocDesc.Name = "lblDocDesc";
            this.lblDocDesc.Required = false;
            this.lblDocDesc.Size = new System.Drawing.Size(115, 13);
            this.lblDocDesc.TabIndex = 0;
            this.lblDocDesc.Text = "Document Description:";
            // 
            // chkDocSecure
            // 
            this.chkDocSecure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDocSecure.AssociatedLabel = null;
            this.chkDocSecure.IsDirty = false;
            this.chkDocSecure.Location = new System.Drawing.Point(125, 17);
            this.chkDocSecure.Name = "chkDocSecure";
            this.chkDocSecure.Required = false;
            this.chkDocSecure.Size = new System.Drawing.Size(162, 17);
            this.chkDocSecure.TabIndex = 0;
            this.chkDocSecure.Text = "Mark this document secure";
            this.chkDocSecure.UseVisualStyleBackColor = true;
            // 
            // txtMIMEType
            // 
            this.txtMIMEType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMIMEType.AssociatedLabel = null;
            this.txtMIMEType.HiddenText = "";
            this.txtMIMEType.IsDirty = false;
            this.txtMIMEType.Location = new System.Drawing.Point(125, 92);
            this.txtMIMEType.Name = "txtMIMEType";
            this.txtMIMEType.ReadOnly = true;
            this.txtMIMEType.Required = false;
            this.txtMIMEType.ShowCutCopyPasteContextMenu = false;
            this.txtMIMEType.Size = new System.Drawing.Size(306, 20);
            this.txtMIMEType.TabIndex = 5;
            this.txtMIMEType.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtMIMEType.UnderlineYOffset = 0;
            // 
            // cboDocAssociationType
            // 
            this.cboDocAssociationType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDocAssociationType.AssociatedLabel = null;
            this.cboDocAssociationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocAssociationType.FormattingEnabled = true;
            this.cboDocAssociationType.IsDirty = false;
            this.cboDocAssociationType.Location = new System.Drawing.Point(125, 65);
            this.cboDocAssociationType.Name = "cboDocAssociationType";
            this.cboDocAssociationType.Required = false;
            this.cboDocAssociationType.Size = new System.Drawing.Size(306, 21);
            this.cboDocAssociationType.TabIndex = 4;
            this.cboDocAssociationType.SelectedIndexChanged += new System.EventHandler(this.cboDocAssociationType_SelectedIndexChanged);
            // 
            // txtDocName
            // 
            this.txtDocName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocName.AssociatedLabel = null;
            this.txtDocName.HiddenText = "";
            this.txtDocName.IsDirty = false;
            this.txtDocName.Location = new System.Drawing.Point(125, 40);
            this.txtDocName.Name = "txtDocName";
            this.txtDocName.ReadOnly = true;
            this.txtDocName.Required = false;
            this.txtDocName.ShowCutCopyPasteContextMenu = false;
            this.txtDocName.Size = new System.Drawing.Size(229, 20);
            this.txtDocName.TabIndex = 2;
            this.txtDocName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtDocName.UnderlineYOffset = 0;
            this.txtDocName.TextChanged += new System.EventHandler(this.txtDocName_TextChanged);
            // 
            // lblMIMEType
            // 
            this.lblMIMEType.AssociatedLabel = null;
            this.lblMIMEType.AutoSize = true;
            this.lblMIMEType.IsDataLabel = false;
            this.lblMIMEType.Location = new System.Drawing.Point(6, 95);
            this.lblMIMEType.Name = "lblMIMEType";
            this.lblMIMEType.Required = false;
            this.lblMIMEType.Size = new System.Drawing.Size(75, 13);
            this.lblMIMEType.TabIndex = 0;
            this.lblMIMEType.Text = "File Extension:";
            // 
            // lblDocAssociationType
            // 
            this.lblDocAssociationType.AssociatedLabel = null;
            this.lblDocAssociationType.AutoSize = true;
            this.lblDocAssociationType.IsDataLabel = false;
            this.lblDocAssociationType.Location = new System.Drawing.Point(6, 68);
            this.lblDocAssociationType.Name = "lblDocAssociationType";
            this.lblDocAssociationType.Required = false;
            this.lblDocAssociationType.Size = new System.Drawing.Size(116, 13);
            this.lblDocAssociationType.TabIndex = 0;
            this.lblDocAssociationType.Text = "Document Association:";
            // 
            // lblDocName
            // 
            this.lblDocName.AssociatedLabel = null;
            this.lblDocName.AutoSize = true;
            this.lblDocName.IsDataLabel = false;
            this.lblDocName.Location = new System.Drawing.Point(6, 43);
            this.lblDocName.Name = "lblDocName";
            this.lblDocName.Required = false;
            this.lblDocName.Size = new System.Drawing.Size(90, 13);
            this.lblDocName.TabIndex = 0;
            this.lblDocName.Text = "Document Name:";
            // 
            // fldOpen
            // 
            this.fldOpen.FileName = "Desktop";
            this.fldOpen.FileOk += new System.ComponentModel.CancelEventHandler(this.fldOpen_FileOk);
            // 
            // LinkDocument
            // 
            this.AcceptButton = this.btnAttach;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(467, 364);
            this.Controls.Add(this.grpDocInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinkDocument";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Link Document";
            this.grpDocInfo.ResumeLayout(false);
            this.grpDocInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
