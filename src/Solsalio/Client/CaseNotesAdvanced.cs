/*
 * Opens a patient's advanced case notes screen and prepares it for the entry mode the caller
 * chooses. Display, or SearchDisplay after it rebuilds the argument list, sets PatientID from the
 * first argument and passes every argument to InitForm. InitForm loads templates, preferences and
 * permissions, builds the grid, retrieves and filters the notes, and then acts on the load mode in
 * the second argument. Depending on that mode it selects or edits the note whose id is the third
 * argument, starts a new note, or presets the note type filter. Each method wraps failures in a
 * TortaraException that records the class and method on its CallStack. The object[] path rethrows
 * that exception, while the string[] and search paths show it to the user.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using Xceed.Grid;
using DataRow = Xceed.Grid.DataRow;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using static Tortara.Framework.Common.Forms.Grid;
using Solsalio.Integration.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using App = Tortara.Framework.Common.Forms.App;
using ImageViewer = Tortara.Framework.Common.Forms.Grid.ImageViewer;

namespace Solsalio.Client
{
    public partial class CaseNotesAdvanced:MethCenteredSDIChildDoc,ISolsalioForm
    {
        /// <summary>
        /// Class name pushed onto every wrapped exception's CallStack, paired with each method's
        /// own CLASS_METHOD string.
        /// </summary>
        private string CLASS_NAME = "CaseNotesAdvanced";

        /// <summary>
        /// Reset on each InitForm before setFormState is called.
        /// </summary>
        private FormModes currentMode;
        private int defaultTimeUnit;

        private AdvancedCaseNoteCollection _advancedCaseNoteCollection;
        private string msGoalIndicesList = "";
        private bool AllowChangeDefaultUnits = true;
        private bool AllowEndTimeEdit = true;

        private AdvancedCaseNoteTemplateCollection templateCollection;
        private BindingSource bs;
        private ImageViewer cellImageViewer;
        /// <summary>
        /// True from construction and through all of InitForm's loading steps; InitForm clears it
        /// only just before its first FilterNotes call.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Set to true by load mode 3 in InitForm, which then starts a new note and unlocks its
        /// first text tab.
        /// </summary>
        private bool doNewReviewNote;
        /// <summary>
        /// Re-read from the AllowCaseNoteEdit preference on each InitForm.
        /// </summary>
        private bool AllowUserEdit;
        private int reportID = 10;
        private bool bBindingOnNew;
        private bool bsChanging;
        private bool mbAssocSuccess;
        private bool AllowBillingUnitsEdit;
        private bool isDirty;
        private object[] reportDataSetParams;
        private int DigitalSigningType=1;
        private bool bValidXXMinutes=true;
        protected DataSet reportDefinition;
        protected DataSet reportDataSet;
        /// <summary>
        /// Load mode taken from the caller's second argument. InitForm leaves it unchanged when no
        /// second argument is passed, so it is 0 (CaseNotes) on a first load without one.
        /// </summary>
        private int formLoadMode;

        /// <summary>
        /// The load mode a caller passes after the patient id: 0 opens the case notes, 1 a given
        /// note (the note id follows), 2 and 3 a new note of a chosen or the default type.
        /// </summary>
        private enum FormLoadModes
        {
            CaseNotes = 0,
            LoadSpecificNote = 1,
            OpenNewNoteType = 2,
            OpenDefaultNoteType = 3,
            /// <summary>
            /// The implicit values continue the numbering: LoadMedNote is 4, NursingNotes is 5 and
            /// PhysicianNotes is 6. Mode 4 selects the note and opens it for editing, while modes 5
            /// and 6 preset the note type filter from the nurse or doctor preference.
            /// </summary>
            LoadMedNote,
            NursingNotes,
            PhysicianNotes
        }
        private bool bVoidSignatures=false;
        /// <summary>
        /// Read from the PromptForTXPlanAssociateOnCaseNotes preference in InitForm.
        /// </summary>
        private bool _promptForTXAssociate;
        private DataSet _dsReportSignatureParams;
        /// <summary>
        /// Both day limits are read from integer preferences in InitForm.
        /// </summary>
        private int MaxDaysToAllowBackdateOfCaseNote;
        private int MaxDaysToAllowCounselorToEditOwnNote;
        private int SignaturePadTypeID=0;
        private int PreCapturedSignatureID=0;
        /// <summary>
        /// Set in InitForm from the ClinicalNotes / ClinicalNotesEditSignature security permission.
        /// </summary>
        private bool _hasEditSigningPermission = false;
        private AdvancedCaseNoteTemplate _currentTemplate;
        private AdvancedCaseNoteTemplate CurrentTemplate
        {
            get { return _currentTemplate; }
            set { _currentTemplate = value; }
        }
        private AdvancedCaseNoteTemplateCollection _allTemplates;
        private bool viewAssessmentInReadOnlyPopUpDialogDoc;

        protected NNicePanel pnlDetails;
        protected DataRow dataRowTemplate1;
        protected GroupByRow groupByRow1;
        protected ColumnManagerRow columnManagerRow1;
        private IContainer components;
        protected NPanel pnlEnterCancel;
        protected NLabel lblRequired;
        protected NButton btnSave;
        protected NButton btnCancel;
        private NGroupBox grpSessionDetails;
        private NLabel lblSessionEnd;
        private NLabel lblSessionStart;
        private NCheckBox chkCountAsSession;
        private NLabel lblEntryDate;
        private NLabel lblBillableUnits;
        private NLabel lblNoteType;
        private NPanel pnlGroupInfo;
        private NButton cmdAssociate;
        private NCheckBox chkAttended;
        private NStandardCombo cboGroupName;
        private NLabel lblGroupName;
        private NTabControl tabNoteText;
        private TabPage tabPage1;
        private NTimeControl timeStart;
        private NTimeControl timeEnd;
        protected NPanel pnlNewEditDelete;
        private NButton btnViewNote;
        protected NButton btnPrint;
        protected NButton btnDelete;
        protected NButton btnEdit;
        protected NButton btnNew;
        private NJanusCalendar dteNoteDate;
        private NLabel lblAttended;
        private NLabel lblSession;
        private NNumericTextBox ntxtBillableUnits;
        private NButton btnSmartNote;
        private NLabel nLabel3;
        private NStandardCombo cboServiceProvidedBy;
        private NLabel lblTemplateDesc;
        private NButton cmdStartTime;
        private NButton cmdEndTime;
        private SplitContainer spltMain;
        protected NPanel pnlGrid;
        protected NGrid grdDetails;
        protected DataRow dataRow2;
        protected GroupByRow groupByRow3;
        protected ColumnManagerRow columnManagerRow3;
        protected NPanel pnlTop;
        private NCheckBox chkBillableFilter;
        private NStandardCombo cboEnteredByFilter;
        private NLabel nLabel1;
        private NLabel nLabel2;
        private NStandardCombo cboNoteTypeFilter;
        protected NCheckBox chkViewDeleted;
        protected NCheckBox chkShowGroupByRow;
        protected TextBox txtBaseCompanyID;
        protected TextBox txtBaseSiteID;
        protected TextBox txtBaseUserID;
        protected TextBox txtBasePatientID;

        /// <summary>
        /// Builds the designer controls only; no patient or data is loaded until Display runs.
        /// </summary>
        public CaseNotesAdvanced()
        {
            InitializeComponent();
        }
        #region Form Loading

        /// <summary>
        /// Locks the grid, the New/Edit/Delete panel, the Save/Cancel panel, the group panel and
        /// the filters. Display calls this after InitForm, so the locking overrides the panel state
        /// that checkInactiveOrInvalid has just set.
        /// </summary>
        public void ConfigureControlsForBatchSigning()
        {
            pnlGrid.Enabled = false;
            pnlNewEditDelete.Enabled = false;
            pnlEnterCancel.Enabled = false;
            pnlGroupInfo.Enabled = false;
            EnableFilterControls(false);
        }

        /// <summary>
        /// Entry point for callers passing objects: the patient id, then an optional load mode,
        /// then an optional note id. When LoadedForBatchSigning is set, the caller appends the main
        /// form as the last argument. That form is removed and assigned to MainSDIForm before the
        /// patient id is read, so InitForm sees the usual layout. Errors propagate to the caller.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string CLASS_METHOD = "Display";
            try
            {
                if (LoadedForBatchSigning)
                {
                    // Example: the batch arguments {123, 1, 456, mainForm} give MainSDIForm =
                    // mainForm, and the first Length - 1 items are copied to {123, 1, 456}.
                    MainSDIForm = (MainForm)arguments[arguments.Length - 1];
                    object[] newargs = new object[arguments.Length - 1];
                    for (int i = 0; i < (arguments.Length - 1); i++)
                    {
                        newargs[i] = arguments[i];
                    }
                    arguments = newargs;
                }

                // The first argument must always be the patient ID; a missing or non-numeric value
                // throws here and is rethrown wrapped in a TortaraException.
                PatientID = Convert.ToInt32(arguments[0]);
                InitForm(arguments);

                if (LoadedForBatchSigning)
                {
                    ConfigureControlsForBatchSigning();
                }
            }
            catch (TortaraException nx)
            {
                // Adds this method to the framework call stack and passes the exception on. SQL
                // and other exceptions are wrapped instead, so the caller always receives a
                // TortaraException.
                nx.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, sx);
            }

            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }


        /// <summary>
        /// Same load path for string arguments, without batch-signing handling. Errors are shown
        /// through Error.Show rather than thrown, so callers receive no exception. The string[]
        /// reaches InitForm(object[]) by array covariance, and Convert.ToInt32 parses text such as
        /// "123".
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string CLASS_METHOD = "Display";
            try
            {
                PatientID = Convert.ToInt32(arguments[0]);
                InitForm(arguments);
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(nx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, sx));
            }

            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, ex));
            }
        }


        /// <summary>
        /// Opens a note picked from a search, where arguments[0] is the note id and arguments[1]
        /// the patient id. With any arguments, the main form is first switched to that patient. A
        /// refresh calls RefreshScreen; otherwise Display runs with the patient, mode 1
        /// (LoadSpecificNote) and the note id. Example: {456, 123} gives SetPatient(123) and then
        /// Display(123, 1, 456), which selects note 456 without editing it.
        /// </summary>
        public override void SearchDisplay(bool RefreshDisplay, params object[] arguments)
        {
            string CLASS_METHOD = "SearchDisplay()";
            try
            {
                if (arguments.Length != 0)
                    MainSDIForm.SetPatient(Convert.ToInt32(arguments[1]));

                if (RefreshDisplay == true)
                {
                    RefreshScreen();
                }
                else
                {
                    // This call resolves to the object[] overload, which rethrows; the catch
                    // blocks below then show the error.
                    Display(arguments[1], 1, arguments[0]);
                }
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(nx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, sx));
            }

            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, ex));
            }
        }



        /// <summary>
        /// Loads and lays out the whole screen, then applies the load mode. Any failure is rethrown
        /// as a TortaraException carrying this method on its CallStack.
        /// </summary>
        private void InitForm(object[] arguments)
        {
            string CLASS_METHOD = "InitForm";
            try
            {
                isLoading = true;

                // The service call runs on a thread-pool thread, and .Result blocks the calling
                // thread until the collection returns. A failure arrives as an AggregateException
                // and reaches the generic catch.
                templateCollection = Task.Run(() => CaseNotesServiceWrapper.GetAdvancedCaseNoteTemplateCollection(MainSDIForm.Server)).Result;

                ClearDetails();
                _promptForTXAssociate = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PromptForTXPlanAssociateOnCaseNotes");


                IsPatientAware = true;

                // Pressing Enter on the main form triggers Save.
                MainSDIForm.AcceptButton = btnSave;

                // Both security permissions and the three preferences below are read again on
                // every InitForm, so running it again picks up their current values.
                AllowBillingUnitsEdit = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)BusinessFunctions.ClinicalNotes, (short)BusinessFunctions.ClinicalNotesEditBillableUnits);
                AllowUserEdit = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AllowCaseNoteEdit");
                MaxDaysToAllowBackdateOfCaseNote = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaxDaysToAllowBackdateOfCaseNote");
                MaxDaysToAllowCounselorToEditOwnNote = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaxDaysToAllowCounselorToEditOwnNote");
                _hasEditSigningPermission = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)BusinessFunctions.ClinicalNotes, (short)BusinessFunctions.ClinicalNotesEditSignature);

                // The form opens in the view state (InitialMode): DoRefreshWork runs only on a later
                // patient change. The details are locked and Save hidden until New or Edit.
                currentMode = FormModes.InitialMode;
                setFormState();

                // All note text tabs are removed, so none remain from a previous load.
                tabNoteText.TabPages.Clear();

                // The viewer is created before InitCellImageViewer and InitGrid are called, which
                // both come straight after.
                cellImageViewer = new ImageViewer(0, 0);
                InitCellImageViewer();
                InitGrid();

                this.groupByRow3.Visible = false;



                // Lists and combos are loaded, then the data is retrieved, buttons are set and
                // notes are filtered, all before the load mode is acted on. As a result the grid
                // is filled before SelectSpecificNote scans its rows.
                LoadListsAndCombos();

                RetrieveData();

                SetButtonState();


                // Without a third argument eventID stays 0, and SelectSpecificNote ignores 0, so
                // modes 1 and 4 then select nothing.
                bool bNewEntry = false;
                int eventID = 0;
                isLoading = false;
                FilterNotes();

                // Example: {123, 4, 987} gives formLoadMode 4 (LoadMedNote) and eventID 987, so
                // note 987 is selected and EditRow runs.
                if (arguments.Length > 1)
                {
                    formLoadMode = Convert.ToInt32(arguments[1]);

                    if (arguments.Length >= 3)
                    {
                        eventID = Convert.ToInt32(arguments[2]);
                    }

                    switch (formLoadMode)
                    {
                        case (int)FormLoadModes.LoadMedNote:
                            {
                                SelectSpecificNote(eventID, true);
                                break;
                            }
                        case (int)FormLoadModes.OpenDefaultNoteType:
                            {
                                doNewReviewNote = true;
                                break;
                            }
                        case (int)FormLoadModes.OpenNewNoteType:
                            {
                                bNewEntry = true;
                                break;
                            }
                        case (int)FormLoadModes.LoadSpecificNote:
                            {
                                SelectSpecificNote(eventID, false);
                                break;
                            }
                        case (int)FormLoadModes.NursingNotes:
                            {
                                // A preference of "0" picks the first filter entry by index, and
                                // any other number is set as the SelectedValue. An empty or
                                // missing value leaves the filter as it is, and non-numeric text
                                // throws a FormatException that is wrapped below.
                                String strNurseNoteTypeFilter;
                                strNurseNoteTypeFilter = ((App)MainSDIForm.appObject).Preferences.GetPreference("DefaultNurseNoteTypeFilter");
                                if (!String.IsNullOrEmpty(strNurseNoteTypeFilter))
                                {
                                    if (Convert.ToInt32(strNurseNoteTypeFilter) == 0)
                                    {
                                        cboNoteTypeFilter.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        cboNoteTypeFilter.SelectedValue = Convert.ToInt32(strNurseNoteTypeFilter);
                                    }

                                }
                                break;
                            }

                        case (int)FormLoadModes.CaseNotes:
                            {
                                // Same handling as the nurse case, using the
                                // DefaultCaseNoteTypeFilter preference.
                                String strNurseNoteTypeFilter;
                                strNurseNoteTypeFilter = ((App)MainSDIForm.appObject).Preferences.GetPreference("DefaultCaseNoteTypeFilter");
                                if (!String.IsNullOrEmpty(strNurseNoteTypeFilter))
                                {
                                    if (Convert.ToInt32(strNurseNoteTypeFilter) == 0)
                                    {
                                        cboNoteTypeFilter.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        cboNoteTypeFilter.SelectedValue = Convert.ToInt32(strNurseNoteTypeFilter);
                                    }

                                }
                                break;
                            }

                        case (int)FormLoadModes.PhysicianNotes:
                            {
                                // Same handling again, using the DefaultDoctorNoteTypeFilter
                                // preference.
                                String strDoctorNoteTypeFilter;
                                strDoctorNoteTypeFilter = ((App)MainSDIForm.appObject).Preferences.GetPreference("DefaultDoctorNoteTypeFilter");
                                if (!String.IsNullOrEmpty(strDoctorNoteTypeFilter))
                                {
                                    if (Convert.ToInt32(strDoctorNoteTypeFilter) == 0)
                                    {
                                        cboNoteTypeFilter.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        cboNoteTypeFilter.SelectedValue = Convert.ToInt32(strDoctorNoteTypeFilter);
                                    }

                                }
                                break;
                            }


                    }

                }

                // After the switch the mode is checked once more. Modes 4 and 1 select the note by
                // eventID (with or without editing); otherwise the new-note flags decide. Only one
                // branch of this chain runs.
                if (formLoadMode == (int)FormLoadModes.LoadMedNote)
                {
                    SelectSpecificNote(eventID, true);
                }
                else if (formLoadMode == (int)FormLoadModes.LoadSpecificNote)
                {
                    SelectSpecificNote(eventID, false);
                }
                else if (doNewReviewNote == true)
                {
                    // After NewRow, the code assumes the first tab's first control is a TextBox
                    // and that bs.Current is the new AdvancedCaseNote, which is dated now. If
                    // either does not hold, a cast or index error is wrapped by the catch blocks.
                    NewRow();
                    ((TextBox)tabNoteText.TabPages[0].Controls[0]).ReadOnly = false;
                    ((AdvancedCaseNote)bs.Current).NoteDate = DateTime.Now;
                }
                else if (bNewEntry == true)
                {
                    // Mode 2 also dates the new note now, but does not unlock a text tab here.
                    NewRow();
                    ((AdvancedCaseNote)bs.Current).NoteDate = DateTime.Now;

                }

                // Runs last, after any selection or new note, so the New/Edit/Delete panel and the
                // filters follow the patient's state.
                checkInactiveOrInvalid();
                grdDetails.Focus();
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, sx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Does nothing when casenoteID is 0 or negative. Otherwise it clears the selection, scans
        /// the grid's data rows in order for a matching NoteHeaderID, and selects the first match
        /// and makes it current. If nothing matches, the selection stays empty and EditRow still
        /// runs when editRow is true.
        /// </summary>
        private void SelectSpecificNote(int casenoteID, bool editRow)
        {
            string CLASS_METHOD = "SelectSpecificNote";
            try
            {
                if (casenoteID > 0)
                {
                    grdDetails.SelectedRows.Clear();
                    foreach (DataRow row in grdDetails.DataRows)
                    {
                        if (Convert.ToInt32(row.Cells["NoteHeaderID"].Value) == casenoteID)
                        {
                            grdDetails.SelectedRows.Add(row);
                            grdDetails.CurrentRow = row;
                            break;
                        }
                    }
                    if (editRow == true)
                    {
                        EditRow();
                    }
                }

            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, sx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Locks the New/Edit/Delete panel and the filters when no patient is set (PatientID 0) or
        /// the main form reports that inactive records can't be edited; otherwise it unlocks them.
        /// The grid and the Save/Cancel panel are not touched.
        /// </summary>
        private void checkInactiveOrInvalid()
        {

            string CLASS_METHOD = "checkInactiveOrInvalid";

            try
            {
                if ((PatientID == 0) || MainSDIForm.CanEditInactive() == false)
                {
                    pnlNewEditDelete.Enabled = false;
                    EnableFilterControls(false);
                }
                else
                {
                    pnlNewEditDelete.Enabled = true;
                    EnableFilterControls(true);
                }
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, sx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }
        #endregion

    }
}
