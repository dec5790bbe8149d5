/*
 * Lets a user edit stored preferences one category at a time. Choosing a type fills the category
 * combo with the categories the user may access. Choosing a category fetches every preference from
 * the web service, keeps those of that type and category, and builds one row each: a label, a
 * system-only check box and an editor created from the type name the preference carries. Edits
 * mark the editor and the page dirty. Save validates required fields, writes changed rows into the
 * application's preference cache and sends each one to the service. Index i of the four control
 * arrays and of _FilteredPreferences names the same preference, and bIsLoading suppresses dirty
 * marking while rows are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Resource;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// A document page that can sit in the SDI main form or in a PopupDialog. Handlers that react
    /// to the user catch and show errors themselves. The helpers they call push their own name onto
    /// a TortaraException's call stack, or wrap any other exception in one, and rethrow.
    /// </summary>
    public class Preferences : SdiChildDoc
    {
        private NPanel pnlTop;
        private NPanel pnlBottom;
        private NLabel lblType;
        private NLabel lblPreferenceCategory;
        private System.ComponentModel.IContainer components;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private NPanel pnlMain;
        private NLabel lblRequired;
        private  DataSet dsType = new DataSet();
        private DataSet dsCategory = new DataSet();
        /// <summary>
        /// Every preference the service returned on the last fetch. _FilteredPreferences holds the
        /// subset on screen, and its order sets the row index used by the arrays below.
        /// </summary>
        private  List<Preference> _Preferences = new List<Preference>();
        private List<Preference> _FilteredPreferences = new List<Preference>();

        /// <summary>
        /// popupForm is set only when the page is hosted in a PopupDialog; Close uses it to pick
        /// how the page is closed.
        /// </summary>
        private PopupDialog popupForm;
        private SdiForm _mainForm;

        /// <summary>
        /// Set while editors are created, filled or given their stored values, so the change events
        /// those steps raise neither mark anything dirty nor trigger a reload. Every change handler
        /// checks it first.
        /// </summary>
        private bool bIsLoading = false;
        /// <summary>
        /// Page-wide unsaved-change flag. Any editor's change handler sets it; a completed save or
        /// a No answer to the save prompt clears it. setSaveButtonState and the close and reload
        /// prompts read it.
        /// </summary>
        private bool isDirty = false;

        /// <summary>
        /// Parallel arrays sized by RetrieveData to the filtered count. For row i, panelArray[i]
        /// holds labelArray[i], checkBoxArray[i] (the system-only flag) and controlArray[i] (the
        /// value editor).
        /// </summary>
        private System.Windows.Forms.Control[] controlArray;
        private NCheckBox[] checkBoxArray;
        private NPanel[] panelArray;
        private NLabel[] labelArray;

        /// <summary>
        /// Row layout in pixels. The label starts at x=25 and is 350 wide, so it ends at 375, where
        /// the 14-wide system-only check box begins. The box spans 375 to 389, and the editor
        /// starts clear of it at 400.
        /// </summary>
        private const int XLABELLOCATION = 25;
        private const int XCONTROLLOCATION = 400;

        private const int LABELHEIGHT = 16;
        private const int LABELWIDTH = 350;

        private const int CHECKBOXXLOCATION = 375;

        private const int CHECKBOXWIDTH = 14;
        private const int CHECKBOXHEIGHT = 16;
        private NLabel lnSeperatorLine;
        private NLabel lblPreferences;
        private NButton btnSave;
        private NButton btnClose;
        private NLabel lblSelectType;
        private NLabel nLabel1;
        private NStandardCombo cboPreferenceType;
        private NStandardCombo cboPreferenceCategory;
        private NLabel nLabel2;
        private NCheckBox chkIncludeSystemPreferences;

        /// <summary>
        /// Class name stored in, or pushed onto, each TortaraException raised here, so the error
        /// display can show where the exception passed.
        /// </summary>
        private string CLASS_NAME = "Preferences";

        public Preferences()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Designer generated code

        /// <summary>
        /// Builds the fixed layout. The top strip holds the type and category combos; the bottom
        /// strip holds the include-system switch, Save, Close and the hidden required marker;
        /// pnlMain fills the rest and scrolls for the rows built at runtime. pnlMain is added
        /// before the docked strips, so it is laid out last and takes only the space they leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboPreferenceCategory = new Tortara.Framework.Controls.NStandardCombo();
            this.cboPreferenceType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblSelectType = new Tortara.Framework.Controls.NLabel();
            this.lblPreferences = new Tortara.Framework.Controls.NLabel();
            this.lnSeperatorLine = new Tortara.Framework.Controls.NLabel();
            this.lblType = new Tortara.Framework.Controls.NLabel();
            this.lblPreferenceCategory = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.chkIncludeSystemPreferences = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain = new Tortara.Framework.Controls.NPanel();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.cboPreferenceCategory);
            this.pnlTop.Controls.Add(this.cboPreferenceType);
            this.pnlTop.Controls.Add(this.nLabel1);
            this.pnlTop.Controls.Add(this.lblSelectType);
            this.pnlTop.Controls.Add(this.lblPreferences);
            this.pnlTop.Controls.Add(this.lnSeperatorLine);
            this.pnlTop.Controls.Add(this.lblType);
            this.pnlTop.Controls.Add(this.lblPreferenceCategory);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(678, 73);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // cboPreferenceCategory
            // 
            this.cboPreferenceCategory.AssociatedLabel = null;
            this.cboPreferenceCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPreferenceCategory.FormattingEnabled = true;
            this.cboPreferenceCategory.IsDirty = false;
            this.cboPreferenceCategory.Location = new System.Drawing.Point(434, 27);
            this.cboPreferenceCategory.Name = "cboPreferenceCategory";
            this.cboPreferenceCategory.Required = false;
            this.cboPreferenceCategory.Size = new System.Drawing.Size(223, 21);
            this.cboPreferenceCategory.TabIndex = 9;
            this.cboPreferenceCategory.SelectedIndexChanged += cboPreferenceCategory_SelectedIndexChanged;
            // 
            // cboPreferenceType
            // 
            this.cboPreferenceType.AssociatedLabel = null;
            this.cboPreferenceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPreferenceType.FormattingEnabled = true;
            this.cboPreferenceType.IsDirty = false;
            this.cboPreferenceType.Location = new System.Drawing.Point(115, 27);
            this.cboPreferenceType.Name = "cboPreferenceType";
            this.cboPreferenceType.Required = false;
            this.cboPreferenceType.Size = new System.Drawing.Size(201, 21);
            this.cboPreferenceType.TabIndex = 8;
            this.cboPreferenceType.SelectedIndexChanged += cboPreferenceType_SelectedIndexChanged;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.BackColor = System.Drawing.Color.SlateGray;
            this.nLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(186)))), ((int)(((byte)(189)))));
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(144, 13);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(514, 1);
            this.nLabel1.TabIndex = 7;
            // 
            // lblSelectType
            // 
            this.lblSelectType.AssociatedLabel = null;
            this.lblSelectType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(69)))), ((int)(((byte)(214)))));
            this.lblSelectType.IsDataLabel = false;
            this.lblSelectType.Location = new System.Drawing.Point(13, 7);
            this.lblSelectType.Name = "lblSelectType";
            this.lblSelectType.Required = false;
            this.lblSelectType.Size = new System.Drawing.Size(137, 15);
            this.lblSelectType.TabIndex = 6;
            this.lblSelectType.Text = "Select Type and Category";
            // 
            // lblPreferences
            // 
            this.lblPreferences.AssociatedLabel = null;
            this.lblPreferences.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(69)))), ((int)(((byte)(214)))));
            this.lblPreferences.IsDataLabel = false;
            this.lblPreferences.Location = new System.Drawing.Point(13, 55);
            this.lblPreferences.Name = "lblPreferences";
            this.lblPreferences.Required = false;
            this.lblPreferences.Size = new System.Drawing.Size(67, 15);
            this.lblPreferences.TabIndex = 5;
            this.lblPreferences.Text = "Preferences";
            // 
            // lnSeperatorLine
            // 
            this.lnSeperatorLine.AssociatedLabel = null;
            this.lnSeperatorLine.BackColor = System.Drawing.Color.SlateGray;
            this.lnSeperatorLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(186)))), ((int)(((byte)(189)))));
            this.lnSeperatorLine.IsDataLabel = false;
            this.lnSeperatorLine.Location = new System.Drawing.Point(79, 63);
            this.lnSeperatorLine.Name = "lnSeperatorLine";
            this.lnSeperatorLine.Required = false;
            this.lnSeperatorLine.Size = new System.Drawing.Size(578, 1);
            this.lnSeperatorLine.TabIndex = 4;
            // 
            // lblType
            // 
            this.lblType.AssociatedLabel = null;
            this.lblType.IsDataLabel = false;
            this.lblType.Location = new System.Drawing.Point(XLABELLOCATION, 30);
            this.lblType.Name = "lblType";
            this.lblType.Required = false;
            this.lblType.Size = new System.Drawing.Size(91, 18);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "Preference Type:";
            // 
            // lblPreferenceCategory
            // 
            this.lblPreferenceCategory.AssociatedLabel = null;
            this.lblPreferenceCategory.IsDataLabel = false;
            this.lblPreferenceCategory.Location = new System.Drawing.Point(322, 30);
            this.lblPreferenceCategory.Name = "lblPreferenceCategory";
            this.lblPreferenceCategory.Required = false;
            this.lblPreferenceCategory.Size = new System.Drawing.Size(112, 17);
            this.lblPreferenceCategory.TabIndex = 2;
            this.lblPreferenceCategory.Text = "Preference Category:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.chkIncludeSystemPreferences);
            this.pnlBottom.Controls.Add(this.nLabel2);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 457);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(678, 37);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // chkIncludeSystemPreferences
            // 
            this.chkIncludeSystemPreferences.AssociatedLabel = null;
            this.chkIncludeSystemPreferences.AutoSize = true;
            this.chkIncludeSystemPreferences.IsDirty = false;
            this.chkIncludeSystemPreferences.Location = new System.Drawing.Point(66, 11);
            this.chkIncludeSystemPreferences.Name = "chkIncludeSystemPreferences";
            this.chkIncludeSystemPreferences.Required = false;
            this.chkIncludeSystemPreferences.Size = new System.Drawing.Size(158, 17);
            this.chkIncludeSystemPreferences.TabIndex = 6;
            this.chkIncludeSystemPreferences.Text = "Include System Preferences";
            this.chkIncludeSystemPreferences.UseVisualStyleBackColor = true;
            this.chkIncludeSystemPreferences.CheckedChanged += chkIncludeSystemPreferences_CheckedChanged;
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.BackColor = System.Drawing.Color.SlateGray;
            this.nLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(186)))), ((int)(((byte)(189)))));
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(12, 2);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(658, 1);
            this.nLabel2.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(595, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(511, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(5, 12);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(66, 16);
            this.lblRequired.TabIndex = 2;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // pnlMain
            // 
            this.dataRowTemplate1.AllowCellNavigation = true;
            this.pnlMain.AssociatedLabel = null;
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.CanGrowHorizontally = false;
            this.pnlMain.CanGrowVertically = false;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.FixedHeight = 0D;
            this.pnlMain.FixedWidth = 0D;
            this.pnlMain.HeightFactor = 1D;
            this.pnlMain.Location = new System.Drawing.Point(0, 73);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Required = false;
            this.pnlMain.Size = new System.Drawing.Size(678, 384);
            this.pnlMain.TabIndex = 2;
            this.pnlMain.WidthFactor = 1D;
            // 
            // Preferences
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "Preferences";
            this.Size = new System.Drawing.Size(678, 494);
            this.Load += new System.EventHandler(this.Preferences_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Extra pixels a row panel gets over its editor's height: a 21-high editor gives a 28-high
        /// panel.
        /// </summary>
        private const int marginHeight = 7;
        private  enum valPref
        {
            valId = 0,
            valTypeId = 1,
            valCategoryId = 2,
            valName = 3,
            valValue = 4,
            valDescription = 5,
            valDisplayDescription = 6,
            valDataType = 7,
            valSequence = 8,
            valCTLookup = 9,
            valCTTable = 10,
            valLookupTable = 11,
            valFilterName = 12,
            valFilterValue = 13,
            valDisplayType = 14,
            valMinimum = 15,
            valMaximum = 16,
            valRequired = 17,
            valSystemOnly = 18,
            valChangeCtr = 19
        }



        /// <summary>
        /// Finds the host before anything else, because MainSDIForm supplies the server and the
        /// user's rights for every later call. In a PopupDialog the SDI form comes from the dialog,
        /// and the dialog's Closing event is hooked so unsaved changes can be offered for saving.
        /// Otherwise the page's own SdiParent is used. Nothing runs while the page has no parent
        /// form.
        /// </summary>
        private void Preferences_Load(object sender, System.EventArgs e)
        {
            const string methodName = "Preferences_Load";
            try
            {
                if( ParentForm != null)
                {
                    // This is an exact type match, so a form derived from PopupDialog takes the
                    // else branch.
                    if( ParentForm.GetType() == typeof(PopupDialog))
                    {
                        popupForm = ((PopupDialog)ParentForm );
                        MainSDIForm = popupForm.SdiParent;

                        ParentForm.Closing += new System.ComponentModel.CancelEventHandler( ParentClosing );
                    }
                    else //MainForm
                    {
                        MainSDIForm = (SdiForm)this.SdiParent;
                    }

                    // Only system users see the switch that brings system-only preferences and
                    // their check boxes into view.
                    this.chkIncludeSystemPreferences.Visible = MainSDIForm.appObject.IsSystemUser;

                    // Binds the type combo to the preference type table, with id as the value and
                    // description as the display text.
                    CommonMethods.FillBoundCombo( MainSDIForm.Server, "id", "description", "common_preference_types_t", this.cboPreferenceType);
                    // Clearing both selections leaves the page empty until the user picks a type.
                    // If this changes the type index, the type handler takes its no-selection
                    // branch and disables the category combo.
                    this.cboPreferenceType.SelectedIndex = -1;
                    this.cboPreferenceCategory.SelectedIndex = -1;

                    // With nothing selected and nothing dirty, this disables Save.
                    this.setSaveButtonState();
                }
            }
            catch( TortaraException netEx)
            {
                netEx.CallStack.Push( CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show( netEx);
            }
            catch( SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show( new TortaraException( "", CLASS_NAME, methodName, sqlEx));
            }
            catch( Exception ex)
            {
                Tortara.Framework.Common.Error.Show( new TortaraException( "", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Runs when the hosting PopupDialog closes, and only a dirty page can hold the close. A
        /// user with save permission is asked Yes, No or Cancel: Cancel keeps the dialog open and
        /// No discards the changes. Without save permission the changes are dropped without a
        /// prompt. Unlike the event handlers, this method rethrows errors instead of showing them.
        /// </summary>
        private void ParentClosing( object sender, CancelEventArgs e)
        {
            const string methodName = "ParentClosing";

            try
            {
                if( this.isDirty)
                {
                    if (MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)SECURITY_RESOURCE.GREY, SecurityObjectID))
                    {
                        DialogResult result = MessageBox.Show( "Do you want to Save the Changes?", "Save Changes?", MessageBoxButtons.YesNoCancel);

                        if( result == DialogResult.Yes)
                        {
                            // The close goes ahead after a successful save. If validation fails
                            // inside SavePreferences, nothing is saved and the dialog stays open.
                            this.SavePreferences();
                            // SavePreferences clears isDirty only at its end, after every changed
                            // row has been sent, so any earlier stop leaves the close cancelled.
                            e.Cancel = this.isDirty;
                        }
                        else if( result == DialogResult.No)
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Without save permission the edits are dropped, the close goes ahead and
                        // focus moves back to the SDI form that owns the dialog.
                        e.Cancel = false;
                        ((PopupDialog)ParentForm ).SdiParent.Focus() ;
                    }
                }
                else
                {
                    e.Cancel = false;
                    ((PopupDialog)ParentForm ).SdiParent.Focus() ;
                }
            }
            catch( TortaraException netEx)
            {
                netEx.CallStack.Push( CLASS_NAME, methodName);
                throw netEx;
            }
            catch( SqlException sqlEx)
            {
                throw new TortaraException( "", CLASS_NAME, methodName, sqlEx);
            }
            catch( Exception ex)
            {
                throw new TortaraException( "", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// The SDI main form, set in Preferences_Load. Every service call, permission check and
        /// preference-cache update here goes through it, so the other methods need Load to have run
        /// first.
        /// </summary>
        protected SdiForm MainSDIForm
        {
            get{ return _mainForm;}
            set{ _mainForm = value;}
        }

        /// <summary>
        /// Fetches the whole preference list on each reload. It keeps only entries whose type and
        /// category ids match the two combos, and drops system-only entries unless the include
        /// switch is on. It then allocates the four row arrays at that count, so it must run before
        /// CreatePanels and AddControl. Example: of 5 preferences, 3 match type 2 and category 7
        /// and one of those is system-only; with the switch off, 2 rows are kept and each array has
        /// length 2.
        /// </summary>
        private void RetrieveData()
        {
            const string methodName = "RetrieveData()";
            try
            {
                // .Result blocks the UI thread until the call finishes. A failure comes out as an
                // AggregateException and so is wrapped by the last catch below.
                _Preferences = Task.Run(() => PreferenceServiceWrapper.GetPreferences(MainSDIForm.Server, null)).Result;

                this._FilteredPreferences.Clear();
                foreach (Preference pref in this._Preferences)
                {
                    // Both selected values go through Convert.ToInt32 for each preference;
                    // LoadPreferences calls this only while a category is selected.
                    if ((((pref.PreferenceTypeId == Convert.ToInt32(this.cboPreferenceType.SelectedValue))
                        && (pref.PreferenceCategoryID == Convert.ToInt32(this.cboPreferenceCategory.SelectedValue)))))
                    {
                        if( chkIncludeSystemPreferences.Checked || !pref.SystemOnly)
                        {
                            this._FilteredPreferences.Add(pref);
                        }
                    }
                }

                // No match gives zero-length arrays, and the later loops then build no rows.
                int size = this._FilteredPreferences.Count;
                this.controlArray = new System.Windows.Forms.Control[size];
                this.panelArray   = new NPanel[size];
                this.labelArray   = new NLabel[size];
                this.checkBoxArray = new NCheckBox[size];
            }
            catch( TortaraException netEx)
            {
                netEx.CallStack.Push( CLASS_NAME, methodName);
                throw netEx;
            }
            catch( SqlException sqlEx)
            {
                throw new TortaraException( "", CLASS_NAME, methodName, sqlEx);
            }
            catch( Exception ex)
            {
                throw new TortaraException( "", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Goes through the private Close below, which picks the way out by host.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            const string methodName = "btnClose_Click";
            try
            {
                this.Close();
            }
            catch( TortaraException netEx)
            {
                netEx.CallStack.Push( CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show( netEx);
            }
            catch( SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show( new TortaraException( "", CLASS_NAME, methodName, sqlEx));
            }
            catch( Exception ex)
            {
                Tortara.Framework.Common.Error.Show( new TortaraException( "", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Closes through the host. As an SDI page it calls the base Close with the page's Tag,
        /// which must be non-null here. In a popup it closes the dialog, which raises ParentClosing
        /// and its save prompt.
        /// </summary>
        private void Close()
        {
            const string methodName = "Close";
            try
            {
                if (this.popupForm == null)
                    this.Close(this.Tag.ToString());
                else
                    this.popupForm.Close();
            }
            catch( TortaraException netEx)
            {
                netEx.CallStack.Push( CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show( netEx);
            }
            catch( SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show( new TortaraException( "", CLASS_NAME, methodName, sqlEx));
            }
            catch( Exception ex)
            {
                Tortara.Framework.Common.Error.Show( new TortaraException( "", CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Creates one top-docked panel and label per array slot and parents them into pnlMain. The
        /// loop runs from the last index down because, with Dock Top, the control docked last sits
        /// highest, so panel 0 ends up at the top and rows read in list order. The label positions
        /// set here use the panel's default height; AddControl recomputes them once each panel has
        /// its real height.
        /// </summary>
        private void CreatePanels()
        {
           const string methodName = "CreatePanels";

            try
            {
                for (int i = panelArray.Length-1; i >= 0; i--)
                {
                    this.panelArray[i] = new NPanel();
                    this.panelArray[i].Name = "NPanel" + i;
                    this.panelArray[i].TabIndex = i;
                    this.panelArray[i].Dock = DockStyle.Top ;

                    this.labelArray[i] = new NLabel();
                    this.labelArray[i].Location = new System.Drawing.Point(20,(this.panelArray[i].Height-LABELHEIGHT)/2);
                    this.labelArray[i].Size = new System.Drawing.Size(LABELWIDTH,LABELHEIGHT);

                    this.labelArray[i].Parent = this.panelArray[i];
                    // Setting Parent adds the panel to pnlMain.Controls, which is what fixes its
                    // place in the dock order.
                    this.panelArray[i].Parent = this.pnlMain;
                }
            }
            catch ( TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }        
        }

        /// <summary>
        /// Removes every row panel from pnlMain. The arrays keep referring to the removed controls
        /// until RetrieveData replaces them.
        /// </summary>
        private void ClearPanels()
        {

            const string methodName = "ClearPanels";

            try
            {
                this.pnlMain.Controls.Clear();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            } 

        }
        /// <summary>
        /// Fills each row built by CreatePanels. It creates the editor from the preference's
        /// ControlType and adds the system-only check box. By type, it then sets the editor's
        /// required flag, label link, lookup data, limits and change handler. Finally it sizes the
        /// panel around the editor, centres the label and editor, numbers the label and parents the
        /// controls. It relies on LoadPreferences having set bIsLoading, because filling lists and
        /// ticking boxes here raise change events.
        /// </summary>
        private void AddControl()
        {
            const string methodName = "AddControl";
            // Counts only rows that are not system-only, so their labels are numbered 1, 2, 3 in
            // display order.
            int sequenceNumber = 0;

            try
            {
                 // i is the row index shared by the arrays and _FilteredPreferences.
                 int i = 0;
               
                foreach(Preference pref in this._FilteredPreferences)
                {
                    Assembly asse;
                    // The framework controls are built into this assembly. ControlType must be
                    // a full type name that exists in it, or CreateInstance returns null.
                    asse = Assembly.GetExecutingAssembly();

                    this.controlArray[i] = (System.Windows.Forms.Control)asse.CreateInstance(pref.ControlType);
                    this.controlArray[i].Name = "myControl" + i;

                    #region Add Check Boxes
                    
                    // Every row gets its own system-only check box, wired to the same handler as
                    // checkbox editors. Ticking it marks the row dirty, and the flag is saved with
                    // the value.
                    this.checkBoxArray[i] = new NCheckBox();
                    this.checkBoxArray[i].CheckStateChanged += new System.EventHandler(this.NCheckBox_CheckStateChanged);
                    this.checkBoxArray[i].Name = "CheckBox" + i;
                    this.checkBoxArray[i].Text = "";

                    #endregion
                    

                    // Each case repeats the cast for the named type, which throws
                    // InvalidCastException for an instance of another type. A ControlType not
                    // listed here is still sized and placed below, but it gets no change handler,
                    // so its edits never mark the page dirty.
                    switch (pref.ControlType)
                    {
                       #region NStandardCombo

                        case "Tortara.Framework.Controls.NStandardCombo":



                            this.controlArray[i] = (NStandardCombo)this.controlArray[i];
                            ((NStandardCombo)this.controlArray[i]).Required = Convert.ToBoolean(pref.Required);
                            ((NStandardCombo)this.controlArray[i]).AssociatedLabel = this.labelArray[i];
                            ((NStandardCombo)this.controlArray[i]).SelectedValueChanged += new System.EventHandler(this.NStandardCombo_SelectedValueChanged);
                            // A lookup flag that converts to an empty string skips filling;
                            // otherwise the flag picks the code table or the value lookup table.
                            // The filter value column goes in the value slot and the filter name
                            // column in the display slot, matching id and description in
                            // Preferences_Load. "1=1" sits in the slot where the type handler
                            // passes its condition, and it holds for every row.
                            if (pref.CodeTableLookup.ToString() != "" )
                            {
                                if (Convert.ToBoolean(pref.CodeTableLookup))
                                {
                                    CommonMethods.FillBoundCombo(
                                        MainSDIForm.Server,
                                        pref.PreferenceFilterColumnValue.ToString(),
                                        pref.PreferenceFilterColumnName.ToString(),
                                        pref.PreferenceCodeTableLookupTable.ToString(),
                                        (NStandardCombo)this.controlArray[i], "1=1", false, true);
                                }
                                else
                                {
                                    CommonMethods.FillBoundCombo(
                                        MainSDIForm.Server,
                                        pref.PreferenceFilterColumnValue.ToString(),
                                        pref.PreferenceFilterColumnName.ToString(),
                                        pref.PreferenceValueLookupTable.ToString(),
                                        (NStandardCombo)this.controlArray[i], "1=1", false, true);
                                }
                            }
                            break;

                        #endregion

                        #region NStandardColorCombo

                        // Color combos get no lookup fill here; SetControlValues matches their
                        // items by text.
                        case "Tortara.Framework.Controls.NStandardColorCombo":

                            this.controlArray[i] = (NStandardColorCombo)this.controlArray[i];
                            ((NStandardColorCombo)this.controlArray[i]).Required = Convert.ToBoolean(pref.Required);
                            ((NStandardColorCombo)this.controlArray[i]).AssociatedLabel = this.labelArray[i];
                            ((NStandardColorCombo)this.controlArray[i]).SelectedValueChanged += new System.EventHandler(this.NStandardColorCombo_SelectedValueChanged);
                            break;

                        #endregion

                        #region NCheckBox

                        // Checkbox editors get no required flag or label link; only the change
                        // handler is wired.
                        case "Tortara.Framework.Controls.NCheckBox":

                            this.controlArray[i] = (NCheckBox)this.controlArray[i];
                            ((NCheckBox)this.controlArray[i]).CheckStateChanged += new System.EventHandler(this.NCheckBox_CheckStateChanged);
                            break;

                        #endregion
                    
                        #region NSimpleTextBox

                        case "Tortara.Framework.Controls.NSimpleTextBox":



                            this.controlArray[i] = (NSimpleTextBox)this.controlArray[i];
                            ((NSimpleTextBox)this.controlArray[i]).Required = Convert.ToBoolean(pref.Required);
                            ((NSimpleTextBox)this.controlArray[i]).AssociatedLabel = this.labelArray[i];
                            ((NSimpleTextBox)this.controlArray[i]).TextChanged += new System.EventHandler(this.NSimpleTextBox_TextChanged);
                            // The display type is compared as text. Only 10 makes the box
                            // multiline; every other value keeps a single line.
                            switch (pref.PreferenceDisplayTypeID.ToString())
                            {
                                //Large Text
                                case "10":
                                {
                                       
                                    ((NSimpleTextBox)this.controlArray[i]).Multiline = true;

                                    break;
                                }
                                default:
                                    break;
                            }
                            break;


                        #endregion

                        #region NNumericTextBox

                        case "Tortara.Framework.Controls.NNumericTextBox":

                            this.controlArray[i] = (NNumericTextBox)this.controlArray[i];
                            ((NNumericTextBox)this.controlArray[i]).Required = Convert.ToBoolean(pref.Required);
                            ((NNumericTextBox)this.controlArray[i]).AssociatedLabel = this.labelArray[i];
                            ((NNumericTextBox)this.controlArray[i]).TextChanged += new System.EventHandler(this.NNumericTextBox_TextChanged);
                            ((NNumericTextBox)this.controlArray[i]).MinValue = Convert.ToInt32(pref.MinimumValue);
                            // A negative minimum turns on AllowNegative, while a minimum of 0 or
                            // more leaves that setting at the control's default. Example:
                            // MinimumValue -5 sets MinValue to -5 and allows the minus sign.
                            if (((NNumericTextBox)this.controlArray[i]).MinValue < 0)
                            {
                                ((NNumericTextBox)this.controlArray[i]).AllowNegative = true;
                            }
                            // A maximum of 0 or below counts as no limit and leaves MaxValue
                            // unchanged.
                            if (pref.MaximumValue > 0)
                            {
                                ((NNumericTextBox)this.controlArray[i]).MaxValue = Convert.ToInt32(pref.MaximumValue);
                            }
                            // The data type text sets the number format. money becomes decimal
                            // with 2 digits; float and double become decimal with the control's
                            // default digits; int, smallint, tinyint and any other text keep the
                            // default type.
                            switch (pref.PreferenceDataType.ToString())
                            {
                                case "int":
                                case "smallint":
                                case "tinyint":
                                    break;
                                case "money":
                                    ((NNumericTextBox)this.controlArray[i]).NumericTextBoxType = NNumericTextBox.NumType.Decimal;
                                    ((NNumericTextBox)this.controlArray[i]).NumberOfDecimalDigits = 2;
                                    break;
                                case "float":
                                case "double":
                                    ((NNumericTextBox)this.controlArray[i]).NumericTextBoxType = NNumericTextBox.NumType.Decimal;
                                    break;
                                default:
                                    break;
                            }
                            break;

                        #endregion

                        #region NJanusCalendar
                        // Calendar edits count on both ValueChanged and KeyPress.
                        case "Tortara.Framework.Controls.NJanusCalendar":



                            this.controlArray[i] = (NJanusCalendar)this.controlArray[i];
                            ((NJanusCalendar)this.controlArray[i]).Required = Convert.ToBoolean(pref.Required);
                            ((NJanusCalendar)this.controlArray[i]).ValueChanged += new System.EventHandler(this.NJanusCalendar_ValueChanged);
                            ((NJanusCalendar)this.controlArray[i]).KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NJanusCalendar_KeyPress);
                            ((NJanusCalendar)this.controlArray[i]).AssociatedLabel = this.labelArray[i];

                            break;

                        #endregion
                        
                        #region NNumericUpDown
                        case "Tortara.Framework.Controls.NNumericUpDown":

                            this.controlArray[i] = (NNumericUpDown)this.controlArray[i];
                            ((NNumericUpDown)this.controlArray[i]).Required = Convert.ToBoolean(pref.Required);
                            ((NNumericUpDown)this.controlArray[i]).AssociatedLabel = this.labelArray[i];
                            ((NNumericUpDown)this.controlArray[i]).Minimum = Convert.ToInt32(pref.MinimumValue);
                            // As with the numeric text box, only a positive maximum is applied.
                            if (pref.MaximumValue > 0)
                            {
                                ((NNumericUpDown)this.controlArray[i]).Maximum = Convert.ToInt32(pref.MaximumValue);
                            }
                            ((NNumericUpDown)this.controlArray[i]).ValueChanged += new System.EventHandler(this.NNumericUpDown_ValueChanged);
                            ((NNumericUpDown)this.controlArray[i]).KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NNumericUpDown_KeyPress);
                            break;

                        #endregion

                        #region NListBox
                        case "Tortara.Framework.Controls.NListBox":
                            {
                                this.controlArray[i] = (NListBox)this.controlArray[i];
                                ((NListBox)this.controlArray[i]).Required = Convert.ToBoolean(pref.Required);
                                ((NListBox)this.controlArray[i]).SelectedValueChanged += new System.EventHandler(this.NListBox_SelectedValueChanged);
                                ((NListBox)this.controlArray[i]).AssociatedLabel = this.labelArray[i];
                                // Unlike the combo case, the list box uses the code table only
                                // when the lookup flag reads exactly "1". Any other text, empty
                                // included, uses the value lookup table.
                                if (pref.CodeTableLookup.ToString() == "1" )
                                {
                                    CommonMethods.FillBoundListControl(
                                        MainSDIForm.Server,
                                        pref.PreferenceFilterColumnValue.ToString(),
                                        pref.PreferenceFilterColumnName.ToString(),
                                        pref.PreferenceCodeTableLookupTable.ToString(),
                                        (ListControl)this.controlArray[i]);
                                }
                                else
                                {
                                    CommonMethods.FillBoundListControl( 
                                        MainSDIForm.Server, pref.PreferenceFilterColumnValue.ToString(), 
                                        pref.PreferenceFilterColumnName.ToString(), 
                                        pref.PreferenceValueLookupTable.ToString(),
                                        (ListControl)this.controlArray[i]);
                                }
                                
                            }

                            break;
                            #endregion
                    }


                    // Width and height come from the preference, and the panel is 7 pixels taller
                    // than the editor. Example: a 21-high editor gives a 28-high panel, with the
                    // editor at y=(28-21)/2+1=4 and the 16-high label at y=(28-16)/2=6. The check
                    // box shares the label's y.
                    this.controlArray[i].Width  = Convert.ToInt32(pref.Width);
                    this.controlArray[i].Height = Convert.ToInt32(pref.Height);
                    this.panelArray[i].Height   = this.controlArray[i].Height + marginHeight;
                    this.controlArray[i].Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    this.controlArray[i].Location = new System.Drawing.Point(XCONTROLLOCATION, (this.panelArray[i].Height - this.controlArray[i].Height)/2 + 1) ;
                    this.labelArray[i].Location = new System.Drawing.Point(XLABELLOCATION, (this.panelArray[i].Height-this.labelArray[i].Height)/2);
                    this.labelArray[i].Text = pref.PreferenceDisplayDescription.ToString();
                    this.labelArray[i].Anchor = AnchorStyles.Left | AnchorStyles.Top;

                    this.checkBoxArray[i].Width = CHECKBOXWIDTH;
                    this.checkBoxArray[i].Height = CHECKBOXHEIGHT;
                    // The check box shows only while system preferences are included, which is
                    // also the only time system-only rows are present.
                    this.checkBoxArray[i].Location = new System.Drawing.Point(CHECKBOXXLOCATION, this.labelArray[i].Location.Y);
                    this.checkBoxArray[i].Visible = this.chkIncludeSystemPreferences.Checked;
                   
                    // System-only rows get a ticked box and no number; the others are numbered.
                    // Example: A system-only and B and C not gives the labels A, 1. B and 2. C.
                    if (Convert.ToBoolean(pref.SystemOnly))
                    {
                        this.checkBoxArray[i].Checked = true;
                    }
                    else
                    {
                        sequenceNumber = sequenceNumber + 1;
                        this.labelArray[i].Text = Convert.ToString(sequenceNumber) + ". " + this.labelArray[i].Text;
                    }
                     
                   

                    // The editor and check box are parented last, after their size and position
                    // are final.
                    this.controlArray[i].Parent = this.panelArray[i];


                    this.checkBoxArray[i].Parent = this.panelArray[i];


                    i++;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Copies each stored value into its row's editor. It walks _FilteredPreferences in the
        /// order AddControl used, so j names the same row in the arrays. A null value is treated as
        /// empty text; for checkbox, calendar and up-down editors an empty value leaves the control
        /// as created. It runs under bIsLoading, so setting these values marks nothing dirty.
        /// </summary>
        private void SetControlValues()
        {
            const string methodName = "SetControlValues";

            try
            {
                int j = 0;
                foreach (Preference pref in this._FilteredPreferences)
                {
                    string sPreferenceValue = (pref.PreferenceValue == null) ? "" : pref.PreferenceValue.ToString();
                    int k;

                    switch (pref.ControlType.ToString())
                    {
                        case "Tortara.Framework.Controls.NStandardColorCombo":
                            {
                                // A linear search by item text: k stops at the match or runs on to
                                // Items.Count. Example: with items Red and Blue, the value Blue
                                // gives k=1; the value Green gives k=2, equal to Count, so the
                                // selection is cleared to -1.
                                k = 0;
                                foreach (string val in ((NStandardColorCombo)this.controlArray[j]).Items)
                                {
                                    if ((string)val == sPreferenceValue)
                                        break;
                                    else
                                        k++;
                                }

                                ((NStandardColorCombo)this.controlArray[j]).SelectedIndex = (k < ((NStandardColorCombo)this.controlArray[j]).Items.Count) ? k : -1;

                                break;
                            }
                        case "Tortara.Framework.Controls.NCheckBox":
                            // Stored checkbox values are read with Convert.ToBoolean, matching the
                            // True or False text that SaveData writes.
                            if (sPreferenceValue != "")
                                ((NCheckBox)this.controlArray[j]).Checked = Convert.ToBoolean(sPreferenceValue);
                            break;
                        case "Tortara.Framework.Controls.NStandardCombo":
                            ((NStandardCombo)this.controlArray[j]).SelectedValue = sPreferenceValue;
                            break;

                        case "Tortara.Framework.Controls.NListBox":
                            ((NListBox)this.controlArray[j]).SelectedValue = sPreferenceValue;
                            break;

                        case "Tortara.Framework.Controls.NSimpleTextBox":
                            ((NSimpleTextBox)this.controlArray[j]).Text = sPreferenceValue;
                            break;


                        case "Tortara.Framework.Controls.NNumericTextBox":
                            ((NNumericTextBox)this.controlArray[j]).Text = sPreferenceValue;
                            break;

                        // Calendar text is parsed with Convert.ToDateTime, the reverse of the
                        // Value.ToString() that SaveData stores; both use the current culture.
                        case "Tortara.Framework.Controls.NJanusCalendar":
                            if (sPreferenceValue != "")
                                ((NJanusCalendar)this.controlArray[j]).Value = Convert.ToDateTime(sPreferenceValue);
                            break;
                        // Up-down values go through Convert.ToInt32, so the stored text must be a
                        // whole number.
                        case "Tortara.Framework.Controls.NNumericUpDown":
                            if (sPreferenceValue != "")
                                ((NNumericUpDown)this.controlArray[j]).Value = Convert.ToInt32(sPreferenceValue);
                        
                            break;
                        default:
                            break;
                    }
                    j++;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

        }

        /// <summary>
        /// Checks the required fields under pControl. Labels are first restored to their normal
        /// color and the marker is hidden. ResetLabel's result then decides whether the marker
        /// shows, whether the message appears and whether false is returned. SaveData calls this
        /// with pnlMain, so one failed field stops the whole save.
        /// </summary>
        protected bool ValidateDetails(System.Windows.Forms.Control pControl)
        {
            const string methodName = "ValidateDetails()";
            try
            {
                bool bHadToReset = false;

                CommonMethods.RestoreLabels(pControl, System.Drawing.Color.Empty);
                this.lblRequired.Visible = false;

                bHadToReset = CommonMethods.ResetLabel(pControl, System.Drawing.Color.Firebrick);
                lblRequired.Visible = bHadToReset;
                if (bHadToReset)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                }

                return (!bHadToReset);

            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
       
        /// <summary>
        /// After saving, the button state is checked again. A completed save clears isDirty, which
        /// disables Save until the next edit.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            const string methodName = "btnSave_Click";

            try
            {
                this.SavePreferences();
                this.setSaveButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Saves in two steps. SaveData validates and gathers the changed rows; each row is then
        /// stamped with the current user id and sent to the service, one call at a time. isDirty is
        /// cleared only after every row has been sent, so a failed validation or a failing call
        /// leaves it set, which is what the prompts in ParentClosing and the reload paths test.
        /// Rows sent before a failing call stay saved.
        /// </summary>
        private void SavePreferences()
        {
            const string methodName = "SavePreferences";

            try
            {
                bool saveSucess = false;
                List<Preference> lstPref = this.SaveData(out saveSucess);
                if (saveSucess)
                {
                    foreach (Preference pref in lstPref)
                    {
                          pref.ModifiedBy = MainSDIForm.appObject.UserID;
                          // Each call blocks the UI thread through .Result; a failure comes out as
                          // an AggregateException and is wrapped by the last catch.
                          int val = Task.Run(() => PreferenceServiceWrapper.SavePreference(MainSDIForm.Server, pref)).Result;
                    }
                    MessageBox.Show("Preferences Saved Successfully.", "Preferences Saved");
                    isDirty = false;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Validates the required fields first. Then, for each row whose editor or system-only box
        /// is dirty, it writes the editor's value as text and the box state into that row's
        /// Preference and adds the Preference to the returned list. Most branches also update the
        /// application's in-memory preferences by id. success is false only when validation fails,
        /// and the list is then empty.
        /// </summary>
        private List<Preference> SaveData(out bool success)
        {
            const string methodName = "SaveData";
            try
            {
                List<Preference> prefUpdate = new List<Preference>();

                if (this.ValidateDetails(this.pnlMain))
                {
                    for (int i = 0; i < this.controlArray.Length; i++)
                    {
                        int id = Convert.ToInt32(this._FilteredPreferences[i].ID);
                        // Dispatch uses the runtime type's full name, which matches the
                        // ControlType text the editor was created from.
                        switch (this.controlArray[i].GetType().ToString())
                        {
                            case "Tortara.Framework.Controls.NStandardCombo":

                                if (((NStandardCombo)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    // A bound combo with no value gives DBNull, which is stored as
                                    // 0; any other value is converted to an int. Example: a
                                    // selected value of 3 stores "3" and calls
                                    // SetIntPreference(id, 3, flag).
                                    int val = ((NStandardCombo)this.controlArray[i]).SelectedValue == System.DBNull.Value ? 0 : Convert.ToInt32(((NStandardCombo)this.controlArray[i]).SelectedValue);
                                    _FilteredPreferences[i].PreferenceValue = val.ToString();
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetIntPreference(id, 
                                        val, this.checkBoxArray[i].Checked);
                                }

                                break;
                            case "Tortara.Framework.Controls.NSimpleTextBox":

                                if (((NSimpleTextBox)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    _FilteredPreferences[i].PreferenceValue =((NSimpleTextBox)this.controlArray[i]).Text;
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetPreference(id, ((NSimpleTextBox)this.controlArray[i]).Text, this.checkBoxArray[i].Checked);
                                }
                                break;

                            case "Tortara.Framework.Controls.NJanusCalendar":

                                if (((NJanusCalendar)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    _FilteredPreferences[i].PreferenceValue = ((NJanusCalendar)this.controlArray[i]).Value.ToString();
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetPreference(id, ((NJanusCalendar)this.controlArray[i]).Value, this.checkBoxArray[i].Checked);
                                }
                                break;

                            case "Tortara.Framework.Controls.NNumericUpDown":
                                if (((NNumericUpDown)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    _FilteredPreferences[i].PreferenceValue = ((NNumericUpDown)this.controlArray[i]).Text;
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetPreference(id, ((NNumericUpDown)this.controlArray[i]).Text, this.checkBoxArray[i].Checked);
                                }
                                break;
                            case "Tortara.Framework.Controls.NCheckedListBox":
                                 if (((NCheckedListBox)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    _FilteredPreferences[i].PreferenceValue = ((NCheckedListBox)this.controlArray[i]).SelectedIndicesList;
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    _FilteredPreferences[i].PreferenceValue = ((NCheckedListBox)this.controlArray[i]).SelectedIndicesList;
                                }
                               break;


                            case "Tortara.Framework.Controls.NNumericTextBox":

                                if (((NNumericTextBox)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    _FilteredPreferences[i].PreferenceValue = ((NNumericTextBox)this.controlArray[i]).Text;
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetPreference(id, ((NNumericTextBox)this.controlArray[i]).Text, this.checkBoxArray[i].Checked);
                                }

                                break;

                            case "Tortara.Framework.Controls.NCheckBox":

                                if (((NCheckBox)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    // Stored as bool.ToString(), so True or False, which
                                    // SetControlValues reads back with Convert.ToBoolean.
                                    _FilteredPreferences[i].PreferenceValue = ((NCheckBox)this.controlArray[i]).Checked.ToString();
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetBoolPreference(id, ((NCheckBox)this.controlArray[i]).Checked, this.checkBoxArray[i].Checked);
                                }
                                break;


                            case "Tortara.Framework.Controls.NStandardColorCombo":

                                if (((NStandardColorCombo)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    // The color is kept as its displayed text, the same text
                                    // SetControlValues searches for among the items.
                                    string selectedColor = this.controlArray[i].Text;
                                    _FilteredPreferences[i].PreferenceValue = selectedColor;
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetPreference(id, selectedColor, this.checkBoxArray[i].Checked);
                                }
                                break;

                            case "Tortara.Framework.Controls.NListBox":
                                if (((NListBox)this.controlArray[i]).IsDirty || this.checkBoxArray[i].IsDirty)
                                {
                                    int val = Convert.ToInt32(((NListBox)this.controlArray[i]).SelectedValue);
                                    _FilteredPreferences[i].PreferenceValue = val.ToString();
                                    _FilteredPreferences[i].SystemOnly = this.checkBoxArray[i].Checked;
                                    prefUpdate.Add(_FilteredPreferences[i]);
                                    MainSDIForm.appObject.Preferences.SetIntPreference(id, Convert.ToInt32(((NListBox)this.controlArray[i]).SelectedValue), this.checkBoxArray[i].Checked);
                                }
                                break;
                        }
                    }

                    // Reaching this line means validation passed, even when no row was dirty and
                    // the list is empty.
                    success = true;
                }
                else
                {
                    success = false;
                }
                return prefUpdate;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

        }
        #region Preference Events
        /// <summary>
        /// Marks the color combo and the page dirty and refreshes Save. Like every handler in this
        /// region, it does nothing while bIsLoading is set.
        /// </summary>
        private void NStandardColorCombo_SelectedValueChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NStandardCombo_SelectedValueChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NStandardColorCombo)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }    
        }
        /// <summary>
        /// Fires on every text change, so the first keystroke already marks the row changed.
        /// </summary>
        private void NSimpleTextBox_TextChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NSimpleTextBox_TextChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NSimpleTextBox)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }              
        }
        /// <summary>
        /// Shared by checkbox editors and every row's system-only box, so either kind of change
        /// marks the sender dirty for SaveData.
        /// </summary>
        private void NCheckBox_CheckStateChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NCheckBox_CheckStateChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NCheckBox)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }              
        }
        private void NListBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NListBox_SelectedValueChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NListBox)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }              
        }
        private void NJanusCalendar_ValueChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NJanusCalendar_ValueChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NJanusCalendar)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }          
		}
        /// <summary>
        /// Bound to KeyPress through delegate variance. Any key press marks the calendar changed,
        /// even one that leaves the value as it was.
        /// </summary>
        private void NJanusCalendar_KeyPress(object sender, System.EventArgs e)
        {
            const string methodName = "NJanusCalendar_KeyPress";
            try
            {
                if (!bIsLoading)
                {
                    ((NJanusCalendar)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }                  
        }
        /// <summary>
        /// Same pattern for standard combos, including the selection changes a user makes with the
        /// keyboard.
        /// </summary>
        private void NStandardCombo_SelectedValueChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NStandardCombo_SelectedValueChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NStandardCombo)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }           
		}
        /// <summary>
        /// Fires on every text change in a numeric box once loading is over.
        /// </summary>
        private void NNumericTextBox_TextChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NNumericTextBox_TextChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NNumericTextBox)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }                  
		}
        /// <summary>
        /// Fires for arrow clicks and typed values alike.
        /// </summary>
        private void NNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            const string methodName = "NNumericUpDown_ValueChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NNumericUpDown)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }              
		}
        /// <summary>
        /// Like the calendar's key handler, any key press counts as a change.
        /// </summary>
        private void NNumericUpDown_KeyPress(object sender, System.EventArgs e)
        {
            const string methodName = "NNumericUpDown_KeyPress";
            try
            {
                if (!bIsLoading)
                {
                    ((NNumericUpDown)sender).IsDirty = true;
                    isDirty = true;
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }                  
		}
		#endregion

        #region Preferences Methods and Events
        /// <summary>
        /// Ignored while bIsLoading is set. A dirty page first gets a Yes/No prompt with no Cancel:
        /// Yes saves and stops here if validation fails; No discards the edits. A selected type
        /// then clears the rows and refills the category combo with that type's categories, leaving
        /// out any the user lacks access to. No selection empties and disables the category combo.
        /// Layout stays suspended throughout and is resumed in finally.
        /// </summary>
        private void cboPreferenceType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            const string methodName = "cboPreferenceType_SelectedIndexChanged";
            try
            {
                if (!this.bIsLoading)
                {
                    this.SuspendLayout();

                    if ( this.isDirty)
                    {
                        DialogResult result = MessageBox.Show( "Do you want to Save the Changes?", "Save Changes?", MessageBoxButtons.YesNo);

                        if( result == DialogResult.Yes)
                        {
                            this.SavePreferences();
                            if (this.isDirty)
                                return;
                        }
                        else
                        {
                            this.isDirty = false;
                        }
                        this.lblRequired.Visible = false;
                    }

                    if (this.cboPreferenceType.SelectedIndex > -1)
                    {
                        this.ClearPanels();
                        // bIsLoading stays set while the category list is rebound and reset, so
                        // the category handler's call to LoadPreferences returns at once instead
                        // of building rows.
                        this.bIsLoading = true;

                        // The category table is filtered on the type id. Example: a type value of
                        // 2 gives the condition common_preference_type_id = 2.
                        CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "common_preference_category_t", this.cboPreferenceCategory, "common_preference_type_id = " + Convert.ToInt32(this.cboPreferenceType.SelectedValue).ToString());
                        DataTable _dt = (DataTable)this.cboPreferenceCategory.DataSource;
                        for (int i = 0; i < _dt.Rows.Count; i++)
                        {
                            // Deleted rows drop out of the DataTable's default view, which is what
                            // the bound combo shows. So a category that fails the PURPLE access
                            // check for its id is never offered.
                            if (!MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)SECURITY_RESOURCE.PURPLE, Convert.ToInt32(_dt.Rows[i]["id"])))//check permissions for object
                            {
                                _dt.Rows[i].Delete();
                            }
                        }

                        this.cboPreferenceCategory.Enabled = true;
                        // Starts with no category chosen, so no rows are built until the user
                        // picks one.
                        this.cboPreferenceCategory.SelectedIndex = -1;

                        this.bIsLoading = false;
                    }
                    else
                    {
                        // With no type selected, the page is cleared and the category combo is
                        // disabled.
                        this.ClearPanels();
                        this.cboPreferenceCategory.DataSource = null;
                        this.cboPreferenceCategory.Enabled = false;
                    }

                    

                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            finally
            {
                this.ResumeLayout(true);
            }

        }

        /// <summary>
        /// Rebuilds the rows for the chosen category. It returns at once while bIsLoading is set,
        /// offers to save a dirty page first and hides pnlMain during the rebuild. The order is
        /// fixed: RetrieveData sizes the arrays, CreatePanels fills the panels and labels,
        /// AddControl needs both, and SetControlValues needs the editors and their lookup lists.
        /// bIsLoading covers the last two steps and is cleared in finally even when they throw.
        /// </summary>
        private void LoadPreferences()
        {
            const string methodName = "LoadPreferences";
            try
            {
                if (!this.bIsLoading)
                {


                    if (this.isDirty)
                    {
                        DialogResult result = MessageBox.Show("Do you want to Save the Changes?", "Save Changes?", MessageBoxButtons.YesNo);

                        if (result == DialogResult.Yes)
                        {
                                this.SavePreferences();
                                // isDirty still set after Yes means validation failed, so the
                                // reload stops and the entered values stay on screen.
                                if (this.isDirty)
                                    return;
                        }
                        else
                        {
                            this.isDirty = false;
                        }
                        this.lblRequired.Visible = false;
                    }



                    this.pnlMain.Visible = false;

                    // With no category the rows are not rebuilt; the category handler shows
                    // pnlMain again in its finally.
                    if (this.cboPreferenceCategory.SelectedIndex > -1)
                    {


                        this.RetrieveData();

                        this.ClearPanels();
                        this.CreatePanels();
                        this.bIsLoading = true;

                        try
                        {
                            this.AddControl();

                            this.pnlMain.Visible = true;

                            this.SetControlValues();
                        }
                        finally
                        {
                            this.bIsLoading = false;
                        }

                    }
                    this.setSaveButtonState();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Save is enabled only when both combos have a selection, isDirty is set and the user
        /// holds save permission on GREY with argument 60. Every other state disables it.
        /// </summary>
        private void setSaveButtonState()
        {
            const string methodName = "setSaveButtonState";

            try
            {
                //Enable the save when a type and category are selected and there are changes
                if ((this.cboPreferenceCategory.SelectedIndex > -1) && (this.cboPreferenceType.SelectedIndex > -1) && (this.isDirty))
                {
                    this.btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)SECURITY_RESOURCE.GREY, 60);
                }
                else
                {
                    this.btnSave.Enabled = false;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Every category change goes to LoadPreferences, which ignores changes made under
        /// bIsLoading. pnlMain is made visible in finally, so a failed or skipped reload does not
        /// leave the area hidden.
        /// </summary>
        private void cboPreferenceCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            const string methodName = "cboPreferenceCategory_SelectedIndexChanged";
            try
            {
                LoadPreferences();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
            
        }

        /// <summary>
        /// Reloads only while a category is chosen, because the switch changes both which rows
        /// RetrieveData keeps and whether the system-only boxes show. A dirty page is offered for
        /// saving first, inside LoadPreferences.
        /// </summary>
        private void chkIncludeSystemPreferences_CheckedChanged(object sender, EventArgs e)
        {
            const string methodName = "chkIncludeSystemPreferences_CheckedChanged";
            try
            {
                if (this.cboPreferenceCategory.SelectedIndex > -1)
                {
                    this.LoadPreferences();
                }
                
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }

        }
        #endregion

    }
}
