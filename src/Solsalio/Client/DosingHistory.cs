/*
 * Shows a patient's dosing records one page at a time in a grid and marks each dose with whether
 * its amount went up, went down or stayed the same. Display sets up the column metadata, loads a
 * page through the inherited RetrieveData, writes a direction value into each dataset row,
 * optionally suppresses repeated data, then binds the grid and colours absent rows. The paging
 * links and RefreshScreen repeat the load, direction, colour and suppress steps on the same form
 * state: dataSet, PatientID, DosedDate, currentPage and pageSize. Direction is found by comparing
 * each entry with the previous entry of the same dose number (1 to 4), in take-on order. Errors
 * are wrapped in TortaraException with class and method names; the link handlers show them, and
 * the other methods rethrow them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Solsalio.Common.Forms;
using DosingHistoryEntry = Tortara.Framework.WebAPI.Pharmacy.Shared.DosingHistory.DosingHistoryEntry;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for DosingHistory.
    /// </summary>
    /// 
    public class DosingHistory : BaseHistoryForm
    {
        #region Member Variables

        /// <summary>
        /// Backing field for DosedDate. It holds DateTime.MinValue until Display sets it to today's
        /// date, so a load before Display would pass MinValue to RetrieveData.
        /// </summary>
        private DateTime _dosed_date = DateTime.MinValue;
        /// <summary>
        /// Designer container released in Dispose. Nothing in this class assigns it, so the null
        /// check in Dispose is the path that normally runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Pushed with each method name onto TortaraException call stacks, so a wrapped error
        /// records where it passed through this form.
        /// </summary>
        private string CLASS_NAME = "DosingHistory";

        /// <summary>
        /// Image viewer attached to the dose_change_direction grid column. InitGrid reads it, so
        /// Display must build it before calling InitGrid.
        /// </summary>
        private Tortara.Framework.Common.Forms.Grid.ImageViewer cellDoseChangeDirection;

        /// <summary>
        /// The integer values of these members are what FillDoseChangeDirection writes into the
        /// dose_change_direction column, and the cell image viewer reads those integers.
        /// </summary>
        private enum doseChangeDirections
        {
            /// <summary>
            /// Members take the language defaults 0, 1, 2 and 3 in this order. Reordering them
            /// changes the stored integers and the image each row shows.
            /// </summary>
            enuNone,
            enuIncreasing,
            enuDecreasing,
            enuStatic
        };

        /// <summary>
        /// Each member's ordinal indexes the columnInfo array built in InitForm. There are 20
        /// members, matching gridColumnCount = 20, so adding a column means adding a member and
        /// raising that count. Grid position comes from columnDisplayIndex, not from this order.
        /// </summary>
        private enum gridColumns
        {
            colID,
            colPatientID,
            colDosedDate,
            colTakeonDate,
            colDoseNumber,
            colDrugTypeDesc,
            colDoseTypeDesc,
            colInvUnitTypeDesc,
            colCurrentPhase,
            colDoseAmount,
            colDosesReturned,
            colEmptiesReturned,
            colSpecialTakeout,
            colDosedBy,
            colComment,
            colTakeout,
            colIsEmergencyDose,
            colDoseChangeDirection,
            colAbsent,
            colSiteName
        };

        #endregion

        #region Dispose()
            /// <summary>
            /// Releases the designer container only on an explicit dispose (disposing true), then
            /// always lets the base form release its own grid and panels.
            /// </summary>
            protected override void Dispose( bool disposing )
            {
                if( disposing )
                {
                    // components is not created by InitializeComponent here, so it can be null at
                    // this point.
                    if( components != null )
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
        #endregion

        #region CTOR

        /// <summary>
        /// Only builds designer state. Column setup, data loading and grid binding wait until
        /// Display, which calls InitForm.
        /// </summary>
        public DosingHistory()
        {
            
            InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Suspends layout on the inherited panels and grid parts, sets the form name, then resumes
        /// layout. Every BeginInit must be paired with its EndInit for the grid components to
        /// finish initialising.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.SuspendLayout();
            // 
            // DosingHistory
            // 
            this.Name = "DosingHistory";
            this.pnlButtons.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region private void InitCellImageViewer()

        /// <summary>
        /// Replaces cellDoseChangeDirection with the shared increasing/decreasing viewer from the
        /// common forms library. Display calls this after creating a blank ImageViewer, so the
        /// field ends up holding this result.
        /// </summary>
        private void InitCellImageViewer()
        {
            string METHOD_NAME = "InitCellImageViewer";
            try
            {
                // Any exception thrown here is converted to a TortaraException below, so callers
                // only ever see that type.
                cellDoseChangeDirection = Solsalio.Common.Forms.Common.InitOrderIncreasingDecreasingCellViewer();
            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                // An existing TortaraException gets this frame added to its call stack and is
                // rethrown rather than wrapped again, so the first wrapper's details are kept.
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                // Any other failure is wrapped with an empty message. The class and method names
                // identify where it came from.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }
        }

        #endregion

        #region Client Functions

        #region protected override void InitForm()
        /// <summary>
        /// Sets up everything RetrieveData and the grid need: the stored procedure name, the 20
        /// column descriptors, the owning MainForm, the code tables and the page size. Display
        /// calls it before the first load, so changes here take effect before any data is fetched.
        /// </summary>
        protected override void InitForm()
        {
            string METHOD_NAME = "InitForm()";

            try
            {
                // These flags opt the form into patient change and dose-info change notifications.
                // RefreshScreen responds through NeedsPatientRefresh and NeedsDoseInfoRefresh.
                IsPatientAware = true;
                IsDoseInfoAware = true;

                // Hide the grid row display options (groups by patient)
                this.groupByRow1.Visible = false;

                // Name of the paged stored procedure the base form runs to fetch rows. The DB
                // column names set below must match the columns it returns.
                commandObjects.cmdSelectProc = "dosing_history_paging_retrieve_p";

                // Array size must equal the number of gridColumns members, because every
                // descriptor below is reached by casting a gridColumns member to int.
                gridColumnCount = 20;
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                //Hidden column for sorting
                columnInfo[(int)gridColumns.colDoseChangeDirection].columnDBName = "dose_change_direction";
                // Display index 0 puts the direction image first. Its value is filled in by
                // FillDoseChangeDirection, not read from the procedure's own output.
                columnInfo[(int)gridColumns.colDoseChangeDirection].columnLabel = "Direction";
                columnInfo[(int)gridColumns.colDoseChangeDirection].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colDoseChangeDirection].columnVisible = true;

                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                columnInfo[(int)gridColumns.colID].columnVisible = false;

                columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
                columnInfo[(int)gridColumns.colPatientID].columnVisible = false;

                columnInfo[(int)gridColumns.colDosedDate].columnDBName = "dosed_date";
                columnInfo[(int)gridColumns.colDosedDate].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colDosedDate].columnDisplayWidth = 120;
                columnInfo[(int)gridColumns.colDosedDate].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDosedDate].columnLabel = "Dosed On";
                columnInfo[(int)gridColumns.colDosedDate].columnVisible = true;

                columnInfo[(int)gridColumns.colTakeonDate].columnDBName = "take_on_date";
                columnInfo[(int)gridColumns.colTakeonDate].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colTakeonDate].columnDisplayWidth = 75;
                columnInfo[(int)gridColumns.colTakeonDate].columnLabel = "Take On";
                columnInfo[(int)gridColumns.colTakeonDate].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colTakeonDate].columnVisible = true;

                columnInfo[(int)gridColumns.colDoseNumber].columnDBName = "dose_number";
                columnInfo[(int)gridColumns.colDoseNumber].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colDoseNumber].columnDisplayWidth = 20;
                columnInfo[(int)gridColumns.colDoseNumber].columnLabel = "#";
                columnInfo[(int)gridColumns.colDoseNumber].columnVisible = true;

                columnInfo[(int)gridColumns.colDrugTypeDesc].columnDBName = "drug_type_desc";
                columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayWidth = 90;
                columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayWidthPercent = 20;
                // When the RegionVersion preference is 2, this column and the dose type column get
                // different labels. Any other value, including a missing preference returned as
                // some other integer, uses the "Drug Type" and "Dose Type" labels.
                if (SdiParent.appObject.Preferences.GetIntPreference("RegionVersion") == 2)
                {
                    columnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel = "Drug Name";
                }
                else
                {
                    columnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel = "Drug Type";
                }
                columnInfo[(int)gridColumns.colDrugTypeDesc].columnVisible = true;

                columnInfo[(int)gridColumns.colDoseTypeDesc].columnDBName = "dose_type_desc";
                columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayWidth = 80;
                columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayWidthPercent = 20;
                if (SdiParent.appObject.Preferences.GetIntPreference("RegionVersion") == 2)
                {
                    columnInfo[(int)gridColumns.colDoseTypeDesc].columnLabel = "Dose Frm/Str";
                }
                else
                {
                    columnInfo[(int)gridColumns.colDoseTypeDesc].columnLabel = "Dose Type";
                }
                
                columnInfo[(int)gridColumns.colDoseTypeDesc].columnVisible = true;

                columnInfo[(int)gridColumns.colInvUnitTypeDesc].columnDBName = "inv_unit_type_desc";
                columnInfo[(int)gridColumns.colInvUnitTypeDesc].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colInvUnitTypeDesc].columnDisplayWidth = 50;
                columnInfo[(int)gridColumns.colInvUnitTypeDesc].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colInvUnitTypeDesc].columnLabel = "Type";
                columnInfo[(int)gridColumns.colInvUnitTypeDesc].columnVisible = true;

                columnInfo[(int)gridColumns.colCurrentPhase].columnDBName = "current_phase";
                columnInfo[(int)gridColumns.colCurrentPhase].columnDisplayIndex = 7;
                columnInfo[(int)gridColumns.colCurrentPhase].columnDisplayWidth = 50;
                columnInfo[(int)gridColumns.colCurrentPhase].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCurrentPhase].columnLabel = "Phase";
                columnInfo[(int)gridColumns.colCurrentPhase].columnVisible = true;

                columnInfo[(int)gridColumns.colDoseAmount].columnDBName = "dose_amount";
                columnInfo[(int)gridColumns.colDoseAmount].columnDisplayIndex = 8;
                columnInfo[(int)gridColumns.colDoseAmount].columnDisplayWidth = 40;
                columnInfo[(int)gridColumns.colDoseAmount].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDoseAmount].columnLabel = "Mgs";
                columnInfo[(int)gridColumns.colDoseAmount].columnVisible = true;

                columnInfo[(int)gridColumns.colDosesReturned].columnDBName = "doses_returned";
                columnInfo[(int)gridColumns.colDosesReturned].columnDisplayIndex = 9;
                columnInfo[(int)gridColumns.colDosesReturned].columnDisplayWidth = 50;
                columnInfo[(int)gridColumns.colDosesReturned].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDosesReturned].columnLabel = "Returns";
                columnInfo[(int)gridColumns.colDosesReturned].columnVisible = true;

                columnInfo[(int)gridColumns.colEmptiesReturned].columnDBName = "empties_returned";
                columnInfo[(int)gridColumns.colEmptiesReturned].columnDisplayIndex = 10;
                columnInfo[(int)gridColumns.colEmptiesReturned].columnDisplayWidth = 50;
                columnInfo[(int)gridColumns.colEmptiesReturned].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEmptiesReturned].columnLabel = "Empties";
                columnInfo[(int)gridColumns.colEmptiesReturned].columnVisible = true;

                columnInfo[(int)gridColumns.colSpecialTakeout].columnDBName = "special_takeout";
                columnInfo[(int)gridColumns.colSpecialTakeout].columnDisplayIndex = 11;
                columnInfo[(int)gridColumns.colSpecialTakeout].columnDisplayWidth = 30;
                columnInfo[(int)gridColumns.colSpecialTakeout].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSpecialTakeout].columnLabel = "STO";
                columnInfo[(int)gridColumns.colSpecialTakeout].columnVisible = true;

                columnInfo[(int)gridColumns.colTakeout].columnDBName = "is_takeout";
                columnInfo[(int)gridColumns.colTakeout].columnDisplayIndex = 12;
                columnInfo[(int)gridColumns.colTakeout].columnDisplayWidth = 30;
                columnInfo[(int)gridColumns.colTakeout].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colTakeout].columnLabel = "TO";
                columnInfo[(int)gridColumns.colTakeout].columnVisible = true;

                columnInfo[(int)gridColumns.colIsEmergencyDose].columnDBName = "is_emergency_dose";
                columnInfo[(int)gridColumns.colIsEmergencyDose].columnDisplayIndex = 13;
                columnInfo[(int)gridColumns.colIsEmergencyDose].columnDisplayWidth = 30;
                columnInfo[(int)gridColumns.colIsEmergencyDose].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colIsEmergencyDose].columnLabel = "ED";
                columnInfo[(int)gridColumns.colIsEmergencyDose].columnVisible = true;

                columnInfo[(int)gridColumns.colDosedBy].columnDBName = "dosed_by";
                columnInfo[(int)gridColumns.colDosedBy].columnDisplayIndex = 14;
                columnInfo[(int)gridColumns.colDosedBy].columnDisplayWidth = 78;
                columnInfo[(int)gridColumns.colDosedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDosedBy].columnLabel = "Dosed By";
                columnInfo[(int)gridColumns.colDosedBy].columnVisible = true;

                columnInfo[(int)gridColumns.colComment].columnDBName = "comment";
                columnInfo[(int)gridColumns.colComment].columnDisplayIndex = 15;
                columnInfo[(int)gridColumns.colComment].columnDisplayWidth = 120;
                columnInfo[(int)gridColumns.colComment].columnDisplayWidthPercent = 100;
                columnInfo[(int)gridColumns.colComment].columnLabel = "Comment";
                columnInfo[(int)gridColumns.colComment].columnVisible = true;

                // The grid cell is later read as "absent" by ChangeAbsentRowColor. The column
                // stays hidden and is used only to pick the row colour.
                columnInfo[(int)gridColumns.colAbsent].columnDBName = "Absent";
                columnInfo[(int)gridColumns.colAbsent].columnVisible = false;

                columnInfo[(int)gridColumns.colSiteName].columnDBName = "site_name";
                columnInfo[(int)gridColumns.colSiteName].columnDisplayIndex = 16;
                columnInfo[(int)gridColumns.colSiteName].columnDisplayWidth = 120;
                columnInfo[(int)gridColumns.colSiteName].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSiteName].columnLabel = "Site Name";
                columnInfo[(int)gridColumns.colSiteName].columnVisible = true;

                // When the form is hosted in a PopupDialog, the main form is taken from the
                // popup's SdiParent; otherwise it comes from this form's SdiParent. Either cast
                // throws if the parent is not a MainForm, and that error is wrapped below.
                if(ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
                {
                    popupForm = (Tortara.Framework.Forms.PopupDialog)this.ParentForm;
                    // Keeps the popup reference in popupForm for the base form's use.
                    MainSDIForm = (Solsalio.Client.MainForm)popupForm.SdiParent;
                }
                else
                    MainSDIForm = (Solsalio.Client.MainForm)this.SdiParent;
                                
                // MainSDIForm must be set before this line and before
                // CheckForSuppressionPreference, which reads preferences through it.
                ctCodeTables = MainSDIForm.appObject.CodeTables;
                // Rows per page for every RetrieveData call on this form, taken from the
                // DosingHistoryDisplay preference.
                pageSize = MainSDIForm.appObject.Preferences.GetIntPreference("DosingHistoryDisplay");

                // In window display mode the close button is hidden. Other modes leave its
                // visibility as the base form set it.
                if (FormDisplayMode == Tortara.Framework.Forms.FormDisplayModeEnum.Window)
                    btnClose.Visible = false;
            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                // Same wrapping pattern as InitCellImageViewer. A failure here leaves columnInfo
                // and MainSDIForm partly set, and the error goes up to Display.
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                // Wraps failures such as an invalid parent cast or a missing preference read.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }

        }
        #endregion

        #region public void CheckForSuppressionPreference()

        /// <summary>
        /// Applies the SuppressDupeDoseDay preference to the loaded page by passing the dataset and
        /// table 0 to CommonMethods.SuppressGridRows. It does nothing when the preference is false
        /// or the page has no rows. It works on the dataset rather than the grid rows.
        /// </summary>
        public void CheckForSuppressionPreference()
        {
            string METHOD_NAME = "CheckForSuppressionPreference()";
            // Reads dataSet.Tables[0], so RetrieveData must have filled the dataset first. A
            // missing table throws and is wrapped below.
            try
            {
                // Retrieve preference option
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("SuppressDupeDoseDay") == true)
                {
                    // Check if there is some data to hide
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Suppress repeating data    
                        CommonMethods.SuppressGridRows(dataSet, 0, 2, 2);
                    }
                }
            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }



        }

        #endregion
        #region public override void Display(params string[] arguments)
        /// <summary>
        /// Entry point when the form is opened with string arguments. The optional first argument
        /// is the patient id, and the rest of the setup follows the fixed order below.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                // The form is shown before InitForm runs. InitForm reads ParentForm and SdiParent
                // to find the main form.
                this.Show();

                // Only arguments[0] is used. A value that is not numeric makes Convert.ToInt32
                // throw, and the form is left shown with no data. With no arguments, the existing
                // PatientID is kept.
                if (arguments.Length > 0)
                {
                    // Get the passed in data
                    PatientID = Convert.ToInt32(arguments[0]);

                }

                // Set the default stuff
                this.InitForm();

            
                // Initialize Dosed date
                DosedDate = DateTime.Now.Date;
                // Loads the current page for this patient and date. InitForm must already have set
                // the procedure name, the columns and pageSize.
                this.RetrieveData(currentPage,pageSize,PatientID,DosedDate);

                // A blank viewer is created first. InitCellImageViewer then replaces it with the
                // configured one.
                cellDoseChangeDirection = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
                InitCellImageViewer();
                // Must run after the load and before binding, so the direction values are in the
                // dataset rows when the grid binds to them.
                FillDoseChangeDirection();

                // Runs before binding here, so the suppressed data is what the grid first shows.
                CheckForSuppressionPreference();
                
                // InitGrid attaches the direction viewer to its column and BindGrid then fits the
                // drug and dose column widths. ChangeAbsentRowColor must come after both, because
                // it walks the grid's bound DataRows.
                InitGrid();
                BindGrid();
                // Colours rows whose hidden absent value is true. It needs a bound grid, so it
                // stays after BindGrid.
                ChangeAbsentRowColor();

                // Clear the Row State 
                grdHistory.SelectedRows.Clear();

            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }

        }
        #endregion

        #region BindGrid()

        /// <summary>
        /// Binds through the base form, then sizes the drug type and dose type columns to fit their
        /// content. Fitting after binding means the widths come from the loaded rows.
        /// </summary>
        protected override void BindGrid()
        {
            base.BindGrid();

            // These two columns have region-dependent labels and variable-length text, so their
            // widths are fitted here instead of using the fixed widths from InitForm.
            grdHistory.Columns["drug_type_desc"].Width = grdHistory.Columns["drug_type_desc"].GetFittedWidth();
            grdHistory.Columns["dose_type_desc"].Width = grdHistory.Columns["dose_type_desc"].GetFittedWidth();

        }
        #endregion

        #region ChangeAbsentRowColor

        /// <summary>
        /// Walks every bound grid row and changes the text colour of rows marked absent. Rows that
        /// are not absent keep their current colour.
        /// </summary>
        private void ChangeAbsentRowColor()
        {
            string METHOD_NAME = "ChangeAbsentRowColor";
            try
            {
                foreach (Xceed.Grid.DataRow tempRow in grdHistory.DataRows)
                {
                    // Convert.ToBoolean treats a null reference as false, so such a row stays
                    // uncoloured. Values that cannot convert throw and are wrapped below.
                    if (Convert.ToBoolean(tempRow.Cells["absent"].Value) == true)
                    {
                        // Only the fore colour changes. Selection and the other row styling are
                        // left to the grid.
                        tempRow.ForeColor = Color.Firebrick;

                    }

                }
            }

            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }
        }

        #endregion
        #region InitGrid()
        /// <summary>
        /// Assigns the direction viewer and centring before the base InitGrid runs, then changes
        /// the format of grid column 2. cellDoseChangeDirection must already be built, so Display
        /// calls InitCellImageViewer first.
        /// </summary>
        protected override void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            try
            {
                // Looked up by DB name. If the "dose_change_direction" column is missing, this
                // throws and the error is wrapped below.
                grdHistory.Columns["dose_change_direction"].CellViewer = cellDoseChangeDirection;
                grdHistory.Columns["dose_change_direction"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            
                // Base setup runs between the two steps here, so its work sits after the viewer
                // assignment and before the column 2 format.
                base.InitGrid();
                
                // Column 2 is chosen by grid position, not by name. "g" is the .NET general date
                // format with short time, so date values in that column lose their seconds.
                grdHistory.Columns[2].FormatSpecifier = "g"; // Display time in the short format (e.g. 6/12/2014 10:39 AM instead of a long time))
            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }
        }
        #endregion
        #region public override void Display(params object[] arguments)
        /// <summary>
        /// Same sequence as the string overload, for callers that pass objects. The first argument
        /// goes through Convert.ToInt32, so it can be an int or a numeric string. This overload
        /// loads through base.RetrieveData.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                this.Show();

                if (arguments.Length > 0)
                {
                    // Get the passed in data
                    PatientID = Convert.ToInt32(arguments[0]);

                }

                // Set the default stuff
                this.InitForm();

                // Initialize Dosed date
                DosedDate = DateTime.Now.Date;
                // Loads the page through the base class version of RetrieveData, using the same
                // page, size, patient and date as the other overload.
                base.RetrieveData(currentPage,pageSize,PatientID,DosedDate);

                cellDoseChangeDirection = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
                InitCellImageViewer();
                FillDoseChangeDirection();

                CheckForSuppressionPreference();
                
                InitGrid();
                BindGrid();
                ChangeAbsentRowColor();
                

                // Clear the Row State
                grdHistory.SelectedRows.Clear();
        

            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }

        }
        #endregion

        /// <summary>
        /// Works out a rise, fall or no-change value for every row on the loaded page and writes it
        /// into each row's dose_change_direction column. It builds DosingHistoryEntry objects in
        /// take-on date and dose number order, lets UpdateDoseChangeListByDoseNumbers set their
        /// directions, then copies each direction back to its row by id.
        /// </summary>
        private void FillDoseChangeDirection()
        {
            string METHOD_NAME = "FillDoseChangeDirection";
            try
            {
                // An empty page is skipped entirely, so no row is touched and no entry list is
                // built.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    // Entries are added in the sorted order below. The per-dose-number comparisons
                    // depend on that order to find each entry's predecessor.
                    var DoseHistoryInfo = new List<DosingHistoryEntry>();

                    //First pass: Order by take-on date, dose number (creating DosingHistoryEntry list & filling drug info)
                    var sortedList = from r in dataSet.Tables[0].AsEnumerable()
                                     orderby r["take_on_date"], r["dose_number"]
                                     select r;

                    // Build a structure that will be used to compare against
                    // each row
                    foreach (var row in sortedList)
                    {
                        // sortedList is a deferred query. It is evaluated here and again in the
                        // second loop, with the same ordering each time.
                        DoseHistoryInfo.Add(DosingHistoryEntry.FromDataRow(row));
                    }

                    // Update the dose changes based on dose number.
                    UpdateDoseChangeListByDoseNumbers(DoseHistoryInfo);

                    //Second pass: Go through the datarows and fill out the DoseInfo entries
                    foreach (var item in sortedList)
                    {
                        // Single requires exactly one entry per id. If a page holds two rows with
                        // the same id, or an id has no entry, this throws and the error is wrapped
                        // below.
                        DosingHistoryEntry DoseHistory =
                            DoseHistoryInfo.Where(dh => dh.ID == Convert.ToInt32(item["id"])).Single();

                        // Writes into the dataset row that the grid later binds to. For example,
                        // an entry marked increasing stores 1 and a decreasing one stores 2.
                        item["dose_change_direction"] = DoseHistory.DoseChangeDirection;
                    }
                }
            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }
        }
        
        // Job #364 - Doses Changes for Multiple Changes to Same Dose (caused by deletes/pclears/erases).
        private static void UpdateDoseChangeListByDoseNumbers(List<DosingHistoryEntry> dhList)
        {
            // Handles dose numbers 1 to 4 separately. Each query keeps the take-on order of
            // dhList, so within one dose number every entry is compared with the one before it.
            // Entries with any other dose number keep whatever direction FromDataRow gave them.
            // The queries are lazy and filter only on DoseNumber, so setting directions while
            // iterating does not affect which entries they yield.
            try
            {
                // Get all dose records with dose number 1
                var dhListDoseNum1 = from d in dhList
                                     where d.DoseNumber == 1
                                     select d;

                // For each record with dose number 1
                foreach (DosingHistoryEntry item in dhListDoseNum1)
                {
                    // Run this procedure
                    ProcessDoseChangeDirectionLoop(dhListDoseNum1, dhList, item);
                }

                // Get all dose records with dose number 2
                var dhListDosenum2 = from d in dhList
                                     where d.DoseNumber == 2
                                     select d;

                // For each record with dose number 2
                foreach (DosingHistoryEntry item in dhListDosenum2)
                {
                    // Run this procedure
                    ProcessDoseChangeDirectionLoop(dhListDosenum2, dhList, item);
                }

                // Get all dose records with dose number 3
                var dhListDosenum3 = from d in dhList
                                     where d.DoseNumber == 3
                                     select d;

                // For each record with dose number 3
                foreach (DosingHistoryEntry item in dhListDosenum3)
                {
                    // Run this procedure
                    ProcessDoseChangeDirectionLoop(dhListDosenum3, dhList, item);
                }

                // Get all dose records with dose number 4
                var dhListDosenum4 = from d in dhList
                                     where d.DoseNumber == 4
                                     select d;

                // For each record with dose number 4
                foreach (DosingHistoryEntry item in dhListDosenum4)
                {
                    // Run this procedure
                    ProcessDoseChangeDirectionLoop(dhListDosenum4, dhList, item);
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged. FillDoseChangeDirection's handlers do the wrapping.
                throw;
            }
        }
        
        // Job #364 - Doses Changes for Multiple Changes to Same Dose (caused by deletes/pclears/erases).
        //248676 Modified for dose numbers greater than 3. Added dose # 4
        private static void ProcessDoseChangeDirectionLoop(IEnumerable<DosingHistoryEntry> dhList, List<DosingHistoryEntry> mainList, DosingHistoryEntry item)
        {
            // Finds the previous entry in the same dose-number group with TakeWhile and
            // LastOrDefault, and gets null when the item comes first. It then sets a direction on
            // the item and on its match in mainList. Example, dose number 1 amounts in take-on
            // order 80, 90, 90, 70: the 90 after 80 is increasing (1), the next 90 is static (3),
            // and the 70 is decreasing (2).
            try
            {
                //continue looping until you find the previous different dose, or this is the first dose order
                DosingHistoryEntry prevRow = dhList.TakeWhile(i => !i.Equals(item)).LastOrDefault();

                //get reference to datarow hidden column
                DosingHistoryEntry DoseHistory = mainList.Where(i => i == item).Single();

                //if you find the row, then compare
                if (prevRow != null)
                {
                    //if dose > than prev, increasing
                    if (item.DoseAmt > prevRow.DoseAmt)
                    {
                        // Both the item and the mainList match get the same value, so
                        // FillDoseChangeDirection reads the right direction whichever reference
                        // ends up in the list.
                        item.DoseChangeDirection = (int)doseChangeDirections.enuIncreasing;
                        DoseHistory.DoseChangeDirection = (int)doseChangeDirections.enuIncreasing;
                    }
                    else if (item.DoseAmt < prevRow.DoseAmt) //if dose < than prev, decreasing
                    {
                        item.DoseChangeDirection = (int)doseChangeDirections.enuDecreasing;
                        DoseHistory.DoseChangeDirection = (int)doseChangeDirections.enuDecreasing;
                    }
                    else
                    {
                        item.DoseChangeDirection = (int)doseChangeDirections.enuStatic;
                        DoseHistory.DoseChangeDirection = (int)doseChangeDirections.enuStatic;
                    }
                }
                else if (DoseHistory == mainList.First() || DoseHistory.TakeOnDate == (mainList.First()).TakeOnDate)
                {
                    // For the first entry of a group: if it is the very first entry of the whole
                    // list, or has the same take-on date as that first entry, it is treated as
                    // having no change (static, 3).
                    item.DoseChangeDirection = (int)doseChangeDirections.enuStatic;
                    DoseHistory.DoseChangeDirection = (int)doseChangeDirections.enuStatic;
                }
                else
                {
                    // A group's first entry that starts on a later take-on date than the list's
                    // first entry is shown as increasing (1). For example, a dose 2 added after
                    // the earliest take-on date gets an up arrow.
                    item.DoseChangeDirection = (int)doseChangeDirections.enuIncreasing;
                    DoseHistory.DoseChangeDirection = (int)doseChangeDirections.enuIncreasing;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lets the base handler move currentPage, then reloads that page and repeats the
        /// direction, colour and suppression steps. This runs as a UI event handler, so errors are
        /// shown to the user instead of rethrown, and the form stays open.
        /// </summary>
        protected override void linkNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            string METHOD_NAME = "linkNext_LinkClicked()";
            try
            {
                // The base handler runs first so that currentPage already refers to the new page
                // when RetrieveData uses it.
                base.linkNext_LinkClicked(sender, e);
                // FillDoseChangeDirection must follow this load. The direction column comes from
                // this form's calculation, and the base reload does not fill it.
                this.RetrieveData(currentPage,pageSize,PatientID,DosedDate);
                FillDoseChangeDirection();
                ChangeAbsentRowColor();
                CheckForSuppressionPreference();

               
                

            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                // The call stack gets this frame added before the error dialog shows it. The
                // handler then returns normally.
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netExcep);
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep));
            }
            catch (Exception generalExcep)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep));
            }

        }

        /// <summary>
        /// Mirror of linkNext_LinkClicked for the previous page. The base handler updates
        /// currentPage, then the same reload, direction, colour and suppression sequence runs, and
        /// errors are shown rather than thrown.
        /// </summary>
        protected override void linkPrevious_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
            string METHOD_NAME = "linkPrevious_LinkClicked()";
            try
            {
                base.linkPrevious_LinkClicked(sender, e);
                this.RetrieveData(currentPage,pageSize,PatientID,DosedDate);
                FillDoseChangeDirection();
                ChangeAbsentRowColor(); 
                CheckForSuppressionPreference();
                

                
            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netExcep);
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep));
            }
            catch (Exception generalExcep)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep));
            }

        }

        

        #region refresh screen

        /// <summary>
        /// Reloads only when a patient change or dose-info change has been flagged. It repeats the
        /// reload, direction, colour and suppression steps for the current page, then clears both
        /// flags.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";
            try
            {
                // With neither flag set, the method returns without touching the grid or the
                // dataset.
                if (NeedsPatientRefresh == true || NeedsDoseInfoRefresh == true)
                {
                    base.RefreshScreen();
                    this.RetrieveData(currentPage,pageSize,PatientID,DosedDate);
                    FillDoseChangeDirection();
                    ChangeAbsentRowColor();
                    // Clear the Row State 
                    grdHistory.SelectedRows.Clear(); 
                    CheckForSuppressionPreference();

                    // The flags are cleared only after every step succeeds. If any step throws,
                    // both stay set and the next RefreshScreen tries again.
                    NeedsDoseInfoRefresh = false;
                    NeedsPatientRefresh = false;

                }
            }
            catch (TortaraException netExcep) //Re-throw Tortara Custom Exception
            {
                netExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netExcep;
            }
            catch (SqlException sqlExcep)//Convert SQLException to Tortara Custom Exception
            {
                //save original exception Call Stack and wrap it in Tortara Custom Exception and include in the call stack
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExcep);
            }
            catch (Exception generalExcep)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, generalExcep);
            }

        }

        #endregion

        #endregion

        #region Getters and Setters
        
        /// <summary>
        /// Date passed to every RetrieveData call. Display sets it to today's date at midnight, and
        /// the paging and refresh paths reuse that value unchanged.
        /// </summary>
        private System.DateTime DosedDate
        {
            get { return _dosed_date; }
            set { _dosed_date = value; }
        }

        #endregion


    }
}
