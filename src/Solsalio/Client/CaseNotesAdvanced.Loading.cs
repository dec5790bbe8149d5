/*
 * Loads and shows the advanced case notes for the main form's current patient. The lists, combos
 * and templates are filled from the server, the notes are fetched into a collection, and the grid
 * is bound to the binding source `bs`. For the note that is current in `bs`, one tab is built per
 * detail section, and each tab's text box is bound to that section's text. The refresh path is
 * RefreshScreen, then DoRefreshWork, which clears the screen, switches patient, resets the mode,
 * retrieves and filters. The flags `isLoading`, `bsChanging` and `bBindingOnNew` keep tab building
 * and data binding from writing back into the notes or re-entering. Each method here except
 * txtNote1_TextChanged rethrows failures as a TortaraException tagged with CLASS_NAME and its
 * FUNCTION_NAME.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using static Tortara.Framework.Common.Forms.Grid;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Telerik.WinControls.UI;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
  public partial class CaseNotesAdvanced : MethCenteredSDIChildDoc, ISolsalioForm
  {
    #region Private Methods

    /// <summary>
    /// Builds every grid column from a field name of the bound note objects. Eight columns are
    /// shown, and the rest are added hidden so those fields are carried by the grid without being
    /// displayed.
    /// </summary>
    private void InitGrid()
    {
      // Used only by the catch blocks, to name this method on the exception's call stack. Each
      // method below follows the same pattern.
      string FUNCTION_NAME = "InitGrid";
      
      try
      {
        DataBoundColumn NOTEDATE = new DataBoundColumn("NoteDate");
        DataBoundColumn USERNAME = new DataBoundColumn("UserName");
        DataBoundColumn NOTETYPEDESCRIPTION = new DataBoundColumn("CaseNoteTypeDescription");
        DataBoundColumn BILLABLEUNITS = new DataBoundColumn("BillableUnits");
        DataBoundColumn DESCRIPTION = new DataBoundColumn("Description");
        DataBoundColumn ATTENDED = new DataBoundColumn("Attended");
        DataBoundColumn ID = new DataBoundColumn("NoteHeaderID");
        DataBoundColumn NOTETYPEID = new DataBoundColumn("NoteTypeID");
        DataBoundColumn PATIENTID = new DataBoundColumn("PatientID");
        DataBoundColumn USERID = new DataBoundColumn("UserID");
        DataBoundColumn GROUPID = new DataBoundColumn("GroupID");
        DataBoundColumn GROUPNOTEID = new DataBoundColumn("GroupNoteID");
        DataBoundColumn GROUPNAME = new DataBoundColumn("GroupName");
        DataBoundColumn CHANGECTR = new DataBoundColumn("ChangeCtr");
        DataBoundColumn ENTRYDATE = new DataBoundColumn("EntryDate");
        DataBoundColumn STARTTIME = new DataBoundColumn("StartTime");
        DataBoundColumn ENDTIME = new DataBoundColumn("EndTime");
        DataBoundColumn MODIFIEDBY = new DataBoundColumn("ModifiedBy");
        DataBoundColumn COUNTASSESSION = new DataBoundColumn("CountAsSession");
        DataBoundColumn ASSESSINSTANCEID = new DataBoundColumn("AssessInstanceID");
        DataBoundColumn ASSESSID = new DataBoundColumn("AssessID");
        DataBoundColumn LEVEL = new DataBoundColumn("Level");
        DataBoundColumn IS_DELETED = new DataBoundColumn("Is_Deleted");
        DataBoundColumn ITEM_TYPE_ID = new DataBoundColumn("Item_Type_ID");
        DataBoundColumn IMAGE_INDEX = new DataBoundColumn("Image_Index");
        DataBoundColumn KEY_ID = new DataBoundColumn("Key_ID");
        DataBoundColumn SIGNING = new DataBoundColumn("Signed");
        DataBoundColumn BILLABLE = new DataBoundColumn("Billable");
        DataBoundColumn SERVICEPROVIDEDBY = new DataBoundColumn("ServiceProvidedBy");
        DataBoundColumn DELETED = new DataBoundColumn("Deleted");
        DataBoundColumn CANCELLATIONREASONID = new DataBoundColumn("CancellationReasonId");
        DataBoundColumn CANCELLATIONCOMMENTSID = new DataBoundColumn("CancellationCommentsId");
        DataBoundColumn SITEID = new DataBoundColumn("SiteID");
        DataBoundColumn NOTEUUID = new DataBoundColumn("NoteUuid");
        DataBoundColumn SITEGUID = new DataBoundColumn("SiteGuid");
        DataBoundColumn USERSAASGUID = new DataBoundColumn("UserSaasGuid");

        // A fresh format object that copies only the current culture's short date pattern. With
        // specifier "d", note and entry dates show the date alone and no time part.
        System.Globalization.DateTimeFormatInfo dateFormatProvider = new System.Globalization.DateTimeFormatInfo();
        dateFormatProvider.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        NOTEDATE.FormatProvider = dateFormatProvider;
        NOTEDATE.FormatSpecifier = "d";

        ENTRYDATE.FormatProvider = dateFormatProvider;
        ENTRYDATE.FormatSpecifier = "d";

        // The VisibleIndex values 0 to 7 set the on-screen order: Signed, Note Date, User Name,
        // Note Type, Units, Group Name, Attended, Entry Date. Add order does not set it.
        SIGNING.Visible = true;
        SIGNING.VisibleIndex = 0;
        SIGNING.Width = 50;
        SIGNING.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
        SIGNING.Title = "Signed";

        NOTEDATE.Visible = true;
        NOTEDATE.VisibleIndex = 1;
        NOTEDATE.Width = 65;
        NOTEDATE.Title = "Note Date";

        USERNAME.Visible = true;
        USERNAME.VisibleIndex = 2;
        USERNAME.Width = 100;
        USERNAME.Title = "User Name";

        NOTETYPEDESCRIPTION.Visible = true;
        NOTETYPEDESCRIPTION.VisibleIndex = 3;
        NOTETYPEDESCRIPTION.Width = 165;
        NOTETYPEDESCRIPTION.Title = "Note Type";

        BILLABLEUNITS.Visible = true;
        BILLABLEUNITS.VisibleIndex = 4;
        BILLABLEUNITS.Width = 35;
        BILLABLEUNITS.Title = "Units";

        GROUPNAME.Visible = true;
        GROUPNAME.VisibleIndex = 5;
        GROUPNAME.Width = 214;
        GROUPNAME.Title = "Group Name";

        ATTENDED.Visible = true;
        ATTENDED.VisibleIndex = 6;
        ATTENDED.Width = 55;
        ATTENDED.Title = "Attended";

        ENTRYDATE.Visible = true;
        ENTRYDATE.VisibleIndex = 7;
        ENTRYDATE.Width = 65;
        ENTRYDATE.Title = "Entry Date";

        // These hidden columns also get zero width and a title. The ones further down only get
        // Visible = false.
        PATIENTID.Visible = false;
        PATIENTID.Width = 0;
        PATIENTID.Title = "patient id";

        USERID.Visible = false;
        USERID.Width = 0;
        USERID.Title = "user id";

        STARTTIME.Visible = false;
        STARTTIME.Width = 0;
        STARTTIME.Title = "start time";

        ENDTIME.Visible = false;
        ENDTIME.Width = 0;
        ENDTIME.Title = "end time";

        CHANGECTR.Visible = false;
        CHANGECTR.Width = 0;
        CHANGECTR.Title = "change counter";

        COUNTASSESSION.Visible = false;
        COUNTASSESSION.Width = 0;
        COUNTASSESSION.Title = "count as session";

        MODIFIEDBY.Visible = false;

        ASSESSINSTANCEID.Visible = false;
        SERVICEPROVIDEDBY.Visible = false;
        BILLABLE.Visible = false;

        ID.Visible = false;
        ID.Width = 0;
        ID.Title = "ID";

        ASSESSID.Visible = false;
        LEVEL.Visible = false;
        IS_DELETED.Visible = false;
        ITEM_TYPE_ID.Visible = false;
        IMAGE_INDEX.Visible = false;

        KEY_ID.Visible = false;
        DESCRIPTION.Visible = false;

        GROUPNOTEID.Visible = false;
        GROUPNOTEID.Width = 0;
        GROUPNOTEID.Title = "Group Note ID";

        GROUPID.Visible = false;
        GROUPID.Width = 0;
        GROUPID.Title = "Group Definition Id";

        NOTETYPEID.Visible = false;
        NOTETYPEID.Width = 0;
        NOTETYPEID.Title = "Case Note Type ID";

        DELETED.Visible = false;
        CANCELLATIONREASONID.Visible = false;
        CANCELLATIONCOMMENTSID.Visible = false;
        SITEID.Visible = false;
        NOTEUUID.Visible = false;
        SITEGUID.Visible = false;
        USERSAASGUID.Visible = false;

        // The add order differs from the display order. Signed is added near the end but still
        // shows first, because its VisibleIndex is 0.
        grdDetails.Columns.Add(NOTEDATE);
        grdDetails.Columns.Add(USERNAME);
        grdDetails.Columns.Add(NOTETYPEDESCRIPTION);
        grdDetails.Columns.Add(BILLABLEUNITS);
        grdDetails.Columns.Add(GROUPNAME);
        grdDetails.Columns.Add(ATTENDED);
        grdDetails.Columns.Add(ID);
        grdDetails.Columns.Add(NOTETYPEID);
        grdDetails.Columns.Add(PATIENTID);
        grdDetails.Columns.Add(USERID);
        grdDetails.Columns.Add(GROUPID);
        grdDetails.Columns.Add(GROUPNOTEID);
        grdDetails.Columns.Add(CHANGECTR);
        grdDetails.Columns.Add(ENTRYDATE);
        grdDetails.Columns.Add(STARTTIME);
        grdDetails.Columns.Add(ENDTIME);
        grdDetails.Columns.Add(COUNTASSESSION);
        grdDetails.Columns.Add(MODIFIEDBY);
        grdDetails.Columns.Add(ASSESSINSTANCEID);
        grdDetails.Columns.Add(ASSESSID);
        grdDetails.Columns.Add(LEVEL);
        grdDetails.Columns.Add(IS_DELETED);
        grdDetails.Columns.Add(ITEM_TYPE_ID);
        grdDetails.Columns.Add(IMAGE_INDEX);
        grdDetails.Columns.Add(KEY_ID);
        grdDetails.Columns.Add(DESCRIPTION);
        grdDetails.Columns.Add(SIGNING);
        grdDetails.Columns.Add(BILLABLE);
        grdDetails.Columns.Add(SERVICEPROVIDEDBY);
        grdDetails.Columns.Add(DELETED);
        grdDetails.Columns.Add(CANCELLATIONREASONID);
        grdDetails.Columns.Add(CANCELLATIONCOMMENTSID);
        grdDetails.Columns.Add(SITEID);
        grdDetails.Columns.Add(NOTEUUID);
        grdDetails.Columns.Add(SITEGUID);
        grdDetails.Columns.Add(USERSAASGUID);

        // The Signed cells use the viewer stored by InitCellImageViewer. That method has to run
        // before this one, or this line assigns whatever the field holds at that moment.
        grdDetails.Columns["Signed"].CellViewer = cellImageViewer;

        // Runs only after all columns exist, so the hooked events see the full column set.
        CaptureGridEvents();
      }
      catch (TortaraException nex)
      {
        // A TortaraException only records this frame on its call stack and is rethrown. Any other
        // exception is wrapped with this class and function name, so callers always get a
        // TortaraException.
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Picks the signing cell viewer by permission: an editable one when
    /// `_hasEditSigningPermission` is set, otherwise a read-only one. It only stores the viewer in
    /// `cellImageViewer`, and InitGrid attaches it to the Signed column.
    /// </summary>
    private void InitCellImageViewer()
    {
      string FUNCTION_NAME = "InitCellImageViewer";
      try
      {
        // Initialize image viewer
        if (_hasEditSigningPermission)
        {
          this.cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewerWithEdit();
        }
        else
        {
          this.cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewer();
        }
        
      }

      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Makes the save button the main form's AcceptButton, so Enter triggers it. Data reloads only
    /// when the screen is not locked and a patient refresh is flagged; otherwise the current
    /// contents stay.
    /// </summary>
    public override void RefreshScreen()
    {
      string FUNCTION_NAME = "RefreshScreen";

      try
      {
        this.MainSDIForm.AcceptButton = this.btnSave;
        if (!this.IsLocked && this.NeedsPatientRefresh)
        {
          this.DoRefreshWork();
        }
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// The order of these steps matters. Details are cleared before the patient changes. PatientID
    /// is taken from the main form before RetrieveData reads it. The mode is reset to InitialMode
    /// before setFormState, and old tabs are removed before the new notes arrive.
    /// </summary>
    private void DoRefreshWork()
    {
      string FUNCTION_NAME = "DoRefreshWork";
      try
      {
        this.ClearDetails();
        this.PatientID = this.MainSDIForm.CurrentPatientID;
        base.RefreshScreen();
        this.currentMode = FormModes.InitialMode;
        this.setFormState();
        // clear note details
        this.tabNoteText.TabPages.Clear();
        // Fills `_advancedCaseNoteCollection` for the new PatientID. FilterNotes, SetButtonState
        // and checkInactiveOrInvalid run after it, on the freshly loaded data.
        this.RetrieveData();
        this.FilterNotes();
        this.SetButtonState();
        this.checkInactiveOrInvalid();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Rebinds the grid to `bs`. BSCurrentChanged is then run once more after BindControls, which
    /// already calls it once itself.
    /// </summary>
    private void RebindGrid()
    {
      string FUNCTION_NAME = "RebindGrid";

      try
      {
        BindControls();
        BSCurrentChanged();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Returns true to keep the form open and false to let it close. The prompt appears only in
    /// Edit or Add mode: Cancel keeps the form open, No closes it without saving, and Yes closes it
    /// only if saveData returns true.
    /// </summary>
    public override bool CancelClosePrompt()
    {
      string FUNCTION_NAME = "CancelClosePrompt()";

      try
      {
        // Moves focus onto the grid before the mode check and the prompt.
        this.grdDetails.Focus();
        if ((currentMode == FormModes.EditMode) || (currentMode == FormModes.AddMode))
        {
          //  Prompt to save
          DialogResult result = System.Windows.Forms.MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
          if (result == DialogResult.Cancel)
          {
            return true;
          }
          else if (result == DialogResult.No)
          {
            return false;
          }
          else if (result == DialogResult.Yes)
          {
            if (saveData())
            {
              return false;
            }
            else
            {
              return true;
            }
          }
          // Any other dialog result lets the form close.
          return false;
        }
        else
        {
          return false;
        }
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Rebuilds the note tabs for the note that is current in `bs`. It does nothing while a load is
    /// already running, while binding a new note, or when no note is current. `isLoading` is set
    /// for the duration, so calls made during the rebuild return at once.
    /// </summary>
    private void addTabs()
    {
      string FUNCTION_NAME = "addTabs";

      try
      {
        if (!this.isLoading && !this.bBindingOnNew && this.bs.Current != null)
        {
          this.isLoading = true;
          // The sections come from the current note. Tabs are added in collection order, so tab
          // index N maps to NoteDetailCollection[N], and txtNote1_TextChanged relies on that.
          CaseNoteDetailItemCollection reportSectionCollection = ((AdvancedCaseNote)this.bs.Current).NoteDetailCollection;

          // Old pages are unhooked and disposed before the new ones are added.
          this.ClearCurrentTabPages();
          
          foreach (CaseNoteDetailItem item in reportSectionCollection)
          {
            // Kept true while the tab is created and bound, so TextChanged events raised by the
            // binding do not write back into the note.
            this.bsChanging = true;

            CaseNoteAdvancedTabItem tabitem = new CaseNoteAdvancedTabItem(item.DetailTypeName.ToString());

            this.tabNoteText.TabPages.Add(tabitem);
            tabitem.txtNote1.DataBindings.Add("Text", item, "NoteText");
            // The handler is attached after the binding, so the initial bound text does not go
            // through it.
            tabitem.txtNote1.TextChanged += new EventHandler(txtNote1_TextChanged);

            this.bsChanging = false;
          }

            // Text boxes are read-only in InitialMode and editable in every other mode.
            // txtNote1_TextChanged ignores read-only boxes.
            if (this.currentMode == FormModes.InitialMode)
            {
                foreach (TabPage tabPage in this.tabNoteText.TabPages)
                {
                    ((CaseNoteAdvancedTabItem)tabPage).txtNote1.ReadOnly = true;
                }
            }
            else
            {
                foreach (TabPage tabPage in this.tabNoteText.TabPages)
                {
                    ((CaseNoteAdvancedTabItem)tabPage).txtNote1.ReadOnly = false;
                }
            }
            this.grdDetails.Focus();
            // LoadTextBoxArray runs after the new tabs and their text boxes exist. `isLoading` is
            // then released so later current-note changes rebuild the tabs again.
            this.LoadTextBoxArray();
            this.isLoading = false;
        }
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Detaches each tab's TextChanged handler and bindings, then disposes its child controls and
    /// the page. A new delegate unsubscribes correctly, because delegates compare equal by target
    /// and method. Each page is cast to CaseNoteAdvancedTabItem, so a page of another type raises
    /// an exception, which is wrapped like any other.
    /// </summary>
    private void ClearCurrentTabPages()
    {
      string FUNCTION_NAME =  "ClearCurrentTabPages";

      try
      {
        foreach (CaseNoteAdvancedTabItem tabitem in this.tabNoteText.TabPages)
        {
          tabitem.txtNote1.TextChanged -= new EventHandler(txtNote1_TextChanged);
          tabitem.txtNote1.DataBindings.Clear();

          // dispose of the page's child controls and the page itself
          foreach (System.Windows.Forms.Control c in tabitem.Controls)
          {
            // The IsDisposed checks skip controls that are already disposed.
            if (!c.IsDisposed)
              c.Dispose();
          }

          if (!tabitem.IsDisposed)
            tabitem.Dispose();
        }

        // Empties the tab collection once every page has been disposed, then forces a garbage
        // collection.
        this.tabNoteText.TabPages.Clear();

        GC.Collect();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Copies the edited text into the current note's section at the index of the selected tab. For
    /// example, typing in the second tab gives SelectedIndex 1, which updates
    /// NoteDetailCollection[1].NoteText. It reaches the tab control through the text box's Parent,
    /// then that parent's Parent.
    /// </summary>
    private void txtNote1_TextChanged(object sender, EventArgs e)
    {
      string FUNCTION_NAME = "txtNote1_TextChanged";

      try
      {
        // Nothing is written when no note is current, while tabs are being bound (`bsChanging`),
        // or for read-only boxes, which are used in InitialMode.
        if ((this.bs != null) && (this.bs.Current != null) && (!this.bsChanging) && (!((NSimpleTextBox)sender).ReadOnly))
        {
        int tabIndex = ((NTabControl)((CaseNoteAdvancedTabItem)((NSimpleTextBox)sender).Parent).Parent).SelectedIndex;
        ((AdvancedCaseNote)this.bs.Current).NoteDetailCollection[tabIndex].NoteText = ((NSimpleTextBox)sender).Text;
        }
      }
      catch (TortaraException nex)
      {
        // Failures here are shown to the user through Error.Show and are not rethrown.
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        Error.Show(nex);
      }
      catch (SqlException sqlex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
      }
    }

    /// <summary>
    /// Rebinds the grid to `bs` and refreshes the details. When no rows come back, it clears the
    /// tabs and details and disables Print, Delete, Edit and View Note.
    /// </summary>
    private void BindControls()
    {
      string FUNCTION_NAME = "BindControls";

      try
      {
        // detach CurrentChanged while the grid is reloaded
        bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);

        // Clear out all bindings on this control
        this.grdDetails.DataBindings.Clear();
        // The grid is bound to the binding source itself, so the grid's current row and
        // `bs.Current` move together.
        this.grdDetails.DataSource = this.bs;

        // reattach CurrentChanged once the grid holds the data
        bs.CurrentChanged += new EventHandler(bs_CurrentChanged);

        // explicitly show data in the details section
        BSCurrentChanged();

        this.grdDetails.Refresh();

        // With zero rows there is no current note, so nothing is left for the detail area or the
        // row-based buttons.
        if (this.grdDetails.DataRows.Count == 0)
        {
          this.tabNoteText.TabPages.Clear();

          this.btnPrint.Enabled = false;
          this.btnDelete.Enabled = false;
          this.btnEdit.Enabled = false;
          this.btnViewNote.Enabled = false;
          this.ClearDetails();
        }
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }
    
    /// <summary>
    /// Loads the note templates and fills the group, note type, entered-by and provider combos. It
    /// then adds a blank entry to the group combo and leaves it unselected.
    /// </summary>
    private void LoadListsAndCombos()
    {
      string FUNCTION_NAME = "LoadListsAndCombos";

      try
      {
        // Task.Run(...).Result blocks until the server call finishes. A failure arrives as an
        // AggregateException, which the general catch wraps.
        templateCollection = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.CaseNotesServiceWrapper
          .GetAdvancedCaseNoteTemplateCollection(MainSDIForm.Server)).Result;
        // Reads CodeTables and discards the value, so only the getter's effect is kept.
        _ = ((App)this.MainSDIForm.appObject).CodeTables;

          CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "group_definition_t", this.cboGroupName, (string)null, false,
              false);

        // Both filter combos are filled from stored procedures, with "description" or "full_name"
        // as display text and "id" as value.
        CommonMethods.FillBoundCombo(cboNoteTypeFilter, MainSDIForm.Server, "common_retrieve_user_note_types_for_combos_p", "description", "id", true, false, true, new object[] { });
        
        CommonMethods.FillBoundCombo(cboEnteredByFilter, MainSDIForm.Server, "common_retrieve_user_full_names_for_combos_p", "full_name", "id", true, false, true, new object[] { });
        
        // show all providers, not only active ones, so rendering info on older notes is shown
        LoadRenderingProviderCombo(false);
        
        // set the filter on case notes
        this.cboNoteTypeFilter.SelectedIndex = 0;

        // Appends a row with 0 and an empty string to the group combo's table, giving a blank
        // choice. SelectedIndex -1 then leaves nothing selected.
        DataTable dt = (DataTable)this.cboGroupName.DataSource;
        System.Data.DataRow dr = dt.NewRow();
        dr.BeginEdit();
        dr[0] = 0;
        dr[1] = "";
        dr.EndEdit();

        dt.Rows.Add(dr);
        this.cboGroupName.SelectedIndex = (-1);
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Refills the rendering provider combo from common_user_profile_v, ordered by full_name. With
    /// `showActiveOnly` false the filter string is empty; with true it is "active_user=1".
    /// RefreshRenderingComboBinding runs after each refill.
    /// </summary>
    private void LoadRenderingProviderCombo(bool showActiveOnly)
    {
      string FUNCTION_NAME = "LoadRenderingProviderCombo";

      try
      {
        if (!showActiveOnly)
        {
            CommonMethods.FillBoundCombo(this.MainSDIForm.Server, "id", "full_name", "common_user_profile_v", this.cboServiceProvidedBy, "", false, true, "full_name");
        }
        else
        {
            CommonMethods.FillBoundCombo(this.MainSDIForm.Server, "id", "full_name", "common_user_profile_v", this.cboServiceProvidedBy, "active_user=1", false, true, "full_name");
        }

        RefreshRenderingComboBinding();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
    }

    /// <summary>
    /// Replaces `_advancedCaseNoteCollection` with the server's notes for the current PatientID,
    /// blocking until they arrive. It does not bind them, and the finally block restores the cursor
    /// even when the call fails.
    /// </summary>
    private void RetrieveData()
    {
      string FUNCTION_NAME = "RetrieveData";
      try
      {
        this.Cursor = Cursors.WaitCursor;

        _advancedCaseNoteCollection = Task.Run(() => CaseNotesServiceWrapper.GetAdvancedCaseNoteCollection(MainSDIForm.Server, PatientID)).Result;
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }
    #endregion Private Methods
  }
}
