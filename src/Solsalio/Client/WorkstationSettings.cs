/*
 * Lists client setting values per workstation in a read-only grid and lets the user add, edit or
 * delete them through the details group box. Display runs InitForm, which may first register this
 * workstation with SystmOne when the UseSystmOne preference is true. It then builds the grid
 * columns, fills the combos and sets the control state. Picking a workstation in cboWorkstation
 * runs RefreshGrid, which loads ClientSetting objects into _bindingSource, and that source's
 * CurrentChanged copies the current row into the details controls. _currentMode decides what
 * SetControlsState locks and enables. Event handlers catch and show errors, while the private
 * helpers push their own frame onto the TortaraException call stack and rethrow.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Integration.SystmOne;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.ClientSettings;
using Tortara.Framework.WebAPI.Core.Shared;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class WorkstationSettings : MethCenteredSDIChildDoc
    {
        #region Fields
        /// <summary>
        /// Pushed onto each TortaraException call stack together with the method name, so errors
        /// can be traced to this form.
        /// </summary>
        private const string CLASS_NAME = "WorkstationSettings";
        /// <summary>
        /// NewRow sets this to New and EditRow sets it to Edit. CancelRowChange and a successful
        /// SaveRowChange set it back to View. SetControlsState, CreateClientSettingFromDetails and
        /// btnCancel_Click all branch on it.
        /// </summary>
        private FormModes _currentMode;
        /// <summary>
        /// InitGrid creates this and binds it to grdDetails. RefreshGrid replaces its DataSource.
        /// Its Current is the selected grid row, and the code casts it to ClientSetting everywhere;
        /// it is null when the list is empty.
        /// </summary>
        private BindingSource _bindingSource;
        /// <summary>
        /// Holds the workstation combo text captured just before RefreshWorkstations reloads the
        /// combo, so the same entry can be selected again afterwards.
        /// </summary>
        private string _selectedWorkstationId;
        #endregion Fields

        /// <summary>
        /// Only the designer controls are built here. No data is loaded until the host calls
        /// Display.
        /// </summary>
        public WorkstationSettings() => InitializeComponent();

        /// <summary>
        /// This is the top of the call chain for opening the form, so errors are shown to the user
        /// rather than rethrown. The arguments are not read.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Read by reflection so that every call-stack entry and wrapped exception names the
            // method it came from.
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                InitForm();
            }
            catch (TortaraException ex)
            {
                // Adds this frame to an exception raised deeper in the form, so the trace keeps
                // the inner frames already pushed.
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        private void InitForm()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // A missing preference gives null through the null-conditional, and
                // Convert.ToBoolean of a null string is false, so no registration happens. The
                // stored value must be "True" or "False" in any case. Other text such as "1"
                // throws FormatException, and more than one preference with that name makes
                // SingleOrDefault throw; either one stops initialisation.
                if (Convert.ToBoolean(((App)MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName == "UseSystmOne").SingleOrDefault()?.PreferenceValue))
                {
                    // A non-blank stored device ID is taken to mean the workstation is already
                    // registered. Only a message is shown and nothing is sent.
                    var clientSettingExisting = ClientSettings.Setting("SystmOneDeviceID");

                    if (!string.IsNullOrWhiteSpace(clientSettingExisting))
                    {
                        _ = MessageBox.Show("This Workstation is already registered with SystmOne", "Already Registered");
                    }
                    else
                    {
                        // Registration is given the preferences, machine name, user ID and server
                        // held on the App object. It returns a device ID string.
                        var deviceId = SolsalioSystmOneIntegrationCore.RegisterSolsalioWithSystmOne(
                            ((App)MainSDIForm.appObject).Preferences,
                            ((App)MainSDIForm.appObject).MachineName,
                            ((App)MainSDIForm.appObject).UserID,
                            ((App)MainSDIForm.appObject).Server);

                        // The success message appears only for a non-empty ID. An empty string
                        // shows nothing, and the form carries on loading either way.
                        if (deviceId.Length > 0)
                        {
                            _ = MessageBox.Show("Client registered successfully", "Success");
                        }
                    }

                }

                IsPatientAware = false;

                // SetControlsState reads _bindingSource.Current, and RefreshGrid writes to it when
                // the workstation selection changes. InitGrid therefore has to create it before
                // the combos are filled and before the state is set.
                InitGrid();
                InitCombos();
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Defines the grid columns. Each column is bound by name to a property of the
        /// ClientSetting objects that RefreshGrid puts in _bindingSource. Call it once only: each
        /// call adds a further set of columns and replaces _bindingSource.
        /// </summary>
        private void InitGrid()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // The string passed to DataBoundColumn must match a ClientSetting property name
                // exactly, or the column stays empty.
                var workstationId = new DataBoundColumn("WorkstationId")
                {
                    Visible = true,
                    VisibleIndex = 1,
                    Width = 150,
                    Title = "Workstation"
                };
                grdDetails.Columns.Add(workstationId);

                var clientSettingType = new DataBoundColumn("ClientSettingTypeDescription")
                {
                    Visible = true,
                    VisibleIndex = 2,
                    Width = 150,
                    Title = "Client Setting Type"
                };
                grdDetails.Columns.Add(clientSettingType);

                var clientSettingDescription = new DataBoundColumn("ClientSettingDescription")
                {
                    Visible = true,
                    VisibleIndex = 3,
                    Width = 150,
                    Title = "Client Setting"
                };
                grdDetails.Columns.Add(clientSettingDescription);

                var dataType = new DataBoundColumn("DataType")
                {
                    Visible = true,
                    VisibleIndex = 4,
                    Width = 150,
                    Title = "Data Type"
                };
                grdDetails.Columns.Add(dataType);

                var settingValueColumn = new DataBoundColumn("SettingValue")
                {
                    Visible = true,
                    VisibleIndex = 5,
                    Width = 149,
                    Title = "Setting Value"
                };
                grdDetails.Columns.Add(settingValueColumn);

                // From here on the columns are hidden. The details panel takes its values from the
                // bound ClientSetting object itself, through _bindingSource.Current, not from
                // these cells.
                var clientSettingId = new DataBoundColumn("ClientSettingId")
                {
                    Visible = false,
                    VisibleIndex = 6,
                    Width = 152,
                    Title = "Value"
                };
                grdDetails.Columns.Add(clientSettingId);

                var clientSettingValueId = new DataBoundColumn("ClientSettingValueId")
                {
                    Visible = false,
                    VisibleIndex = 7,
                    Width = 152,
                    Title = "Client Setting Value Id"
                };
                grdDetails.Columns.Add(clientSettingValueId);

                var csvUserId = new DataBoundColumn("UserId")
                {
                    Visible = false,
                    VisibleIndex = 8,
                    Width = 152,
                    Title = "Client Setting Value User Id"
                };
                grdDetails.Columns.Add(csvUserId);

                var typeId = new DataBoundColumn("TypeId")
                {
                    Visible = false,
                    VisibleIndex = 9,
                    Width = 152,
                    Title = "Type Id"
                };
                grdDetails.Columns.Add(typeId);

                var idTag = new DataBoundColumn("LevelId")
                {
                    Visible = false,
                    VisibleIndex = 10,
                    Width = 152,
                    Title = "Level Id"
                };
                grdDetails.Columns.Add(idTag);

                var defaultValue = new DataBoundColumn("DefaultValue")
                {
                    Visible = false,
                    VisibleIndex = 11,
                    Width = 152,
                    Title = "Default Value"
                };
                grdDetails.Columns.Add(defaultValue);

                // Hidden like the ID columns. SaveRowChange and DeleteRow fill ModifiedBy with the
                // current user ID just before calling the service.
                var modifiedBy = new DataBoundColumn("ModifiedBy")
                {
                    Visible = false,
                    VisibleIndex = 1,
                    Width = 150,
                    Title = "modifiedBy"
                };
                grdDetails.Columns.Add(modifiedBy);
                // The empty collection expression creates an empty BindingSource. CurrentChanged
                // is hooked before the grid is bound, so every later change of the selected row
                // reaches RefeshDetails.
                _bindingSource = [];
                _bindingSource.CurrentChanged += bindingSource_CurrentChanged;

                // Clears any existing data bindings so that _bindingSource is the grid's only
                // source.
                grdDetails.DataBindings.Clear();
                grdDetails.DataSource = _bindingSource;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Fills the three lookup combos from the server. The settings combo is not filled here; it
        /// is loaded for each type by RefreshClientSettings.
        /// </summary>
        private void InitCombos()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // The "id = 1" criteria leaves only the level row with that ID in the combo.
                // SetControlsState disables this combo every time it runs, so the user never
                // changes it.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "client_settings_levels_t", cboSettingLevel, "id = 1", false, false);

                // Unfiltered list of setting types. Its SelectedIndexChanged handler reloads
                // cboClientSettings for the chosen type, so the settings combo depends on this one
                // having a selection.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "client_settings_types_t", cboClientSettingType, null, false, false);

                // Filled from a stored procedure. RefreshGrid treats an entry whose text is
                // "(All)" as no workstation filter.
                CommonMethods.FillBoundCombo(cboWorkstation, MainSDIForm.Server, "get_workstations_p", "workstation_id", "id", true, null);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Drops a New or Edit in progress. It clears the label highlighting and the
        /// required-fields note, returns to View, and reloads the details from the current grid
        /// row, which discards anything typed. When the grid is empty, RefeshDetails changes
        /// nothing, so the typed values stay visible but locked.
        /// </summary>
        private void CancelRowChange()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // The same RestoreLabels call SaveRowChange makes, so a cancel does not keep label
                // colouring left by a failed save.
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;
                _currentMode = FormModes.View;
                RefeshDetails();
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Builds the object sent to SaveClientSetting from the details controls. In New mode
        /// ClientSettingValueId is 0; otherwise the ID comes from the current grid row, so the save
        /// is linked to that row. ClientSettingId is the first column of the selected
        /// cboClientSettings row, the "id" column its fill requests. A null selection throws
        /// NullReferenceException, which is wrapped. Properties not listed here, such as TypeId,
        /// LevelId, DataType, DefaultValue and UserId, keep their default values.
        /// </summary>
        private ClientSetting CreateClientSettingFromDetails()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // Type and setting descriptions are the combos' display text. RefeshDetails later
                // uses that same text to find the items again with FindStringExact.
                var clientSetting = new ClientSetting
                {
                    ClientSettingValueId = _currentMode == FormModes.New ? 0 : ((ClientSetting)_bindingSource.Current).ClientSettingValueId,
                    ClientSettingTypeDescription = cboClientSettingType.GetItemText(cboClientSettingType.SelectedItem),
                    ClientSettingId = Convert.ToInt32(((DataRowView)cboClientSettings.SelectedItem).Row.ItemArray[0]),
                    ClientSettingDescription = cboClientSettings.GetItemText(cboClientSettings.SelectedItem),
                    WorkstationId = txtWorkstation.Text,
                    SettingValue = txtSettingValue.Text,
                };

                return clientSetting;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Deletes the current grid row after the user confirms, then reloads the workstation list.
        /// It ends in SetControlsState whether or not anything was deleted.
        /// </summary>
        private void DeleteRow()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // Only Yes deletes. No falls straight through to SetControlsState.
                var result = MessageBox.Show("Are you sure you want to delete this item?", "Confirm Delete", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // This is the instance held in the bound list itself, so setting ModifiedBy
                    // also changes the row shown in the grid.
                    var clientSetting = (ClientSetting)_bindingSource.Current;
                    clientSetting.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                    // The service call runs on a pool thread, and .Result blocks the UI thread
                    // until it finishes. A failure comes back as an AggregateException and lands
                    // in the general Exception catch.
                    _ = Task.Run(() => ClientSettingsCollectionServiceWrapper.DeleteClientSetting(clientSetting)).Result;

                    // The grid is reloaded only by cboWorkstation's SelectedIndexChanged handler.
                    // The refresh after a delete therefore depends on refilling or reselecting the
                    // combo raising that event.
                    _selectedWorkstationId = cboWorkstation.GetItemText(cboWorkstation.SelectedItem);
                    RefreshWorkstations();
                }

                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Only the mode changes. The details controls already show the current row, because
        /// CurrentChanged ran RefeshDetails when the row was selected.
        /// </summary>
        private void EditRow()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                _currentMode = FormModes.Edit;
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Sets New mode and unlocks the details before filling in the defaults. The type combo
        /// keeps its current selection.
        /// </summary>
        private void NewRow()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                _currentMode = FormModes.New;
                SetControlsState();
                // Picks the first setting of the selected type. An empty settings combo makes this
                // throw ArgumentOutOfRangeException, so New needs at least one setting for that
                // type.
                cboClientSettings.SelectedIndex = 0;
                // A new value defaults to this machine's workstation name. The user can overwrite
                // it while the details are unlocked.
                txtWorkstation.Text = ((App)MainSDIForm.appObject).MachineName;
                txtSettingValue.Text = string.Empty;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Reloads cboClientSettings with only the settings of the selected type. The wait cursor
        /// is reset in finally, whether or not the fill succeeds.
        /// </summary>
        private void RefreshClientSettings()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                Cursor = Cursors.WaitCursor;
                // Uses the first column of the selected type row. For example, a type whose ID is
                // 3 gives "type_id = 3". No selected type throws NullReferenceException, which is
                // wrapped.
                var criteria = $"type_id = {((DataRowView)cboClientSettingType.SelectedItem).Row.ItemArray[0]}";
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "client_settings_t", cboClientSettings, criteria, false, false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the current ClientSetting into the details controls, matching the combo items by
        /// their display text. Text that is not found gives -1, which clears that combo's
        /// selection.
        /// </summary>
        private void RefeshDetails()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // Casting a null Current gives null, so an empty grid leaves the details
                // unchanged.
                var current = ((ClientSetting)_bindingSource.Current);

                if (current is not null)
                {
                    // Changing the type index raises its SelectedIndexChanged, which reloads
                    // cboClientSettings for that type. This must come before the next line
                    // searches the settings combo, or the search would run against the previous
                    // type's list.
                    cboClientSettingType.SelectedIndex = cboClientSettingType.FindStringExact(current.ClientSettingTypeDescription);
                    cboClientSettings.SelectedIndex = cboClientSettings.FindStringExact(current.ClientSettingDescription);
                    txtWorkstation.Text = current.WorkstationId;
                    txtSettingValue.Text = current.SettingValue;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        /// <summary>
        /// Loads the settings for the selected workstation into _bindingSource, which replaces the
        /// grid rows and fires CurrentChanged.
        /// </summary>
        private void RefreshGrid()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                Cursor = Cursors.WaitCursor;
                var item = cboWorkstation.GetItemText(cboWorkstation.SelectedItem);
                // "(All)" becomes an empty string, so no workstation filter is passed. Any other
                // text is passed as the workstation ID.
                var workstation = item == "(All)" ? string.Empty : item;
                // Blocks the UI thread on a pool-thread service call, as in DeleteRow.
                var clientSettings = Task.Run(() => ClientSettingsCollectionServiceWrapper.GetClientSettingsForGrid(workstation, 0)).Result;
                _bindingSource.DataSource = clientSettings;
                // Runs again after every load. SubscribeToDoubleClick removes each handler before
                // adding it, so the handlers never stack up.
                SubscribeToDoubleClick();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the workstation list and then selects again the entry whose text was saved in
        /// _selectedWorkstationId.
        /// </summary>
        private void RefreshWorkstations()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                Cursor = Cursors.WaitCursor;
                CommonMethods.FillBoundCombo(cboWorkstation, MainSDIForm.Server, "get_workstations_p", "workstation_id", "id", true, null);
                var previousIndex = cboWorkstation.FindStringExact(_selectedWorkstationId);

                // When the saved text is no longer in the list, -1 leaves whatever selection the
                // fill made.
                if (previousIndex != -1)
                {
                    cboWorkstation.SelectedIndex = previousIndex;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Checks the required fields, saves through the service, and returns to View with the
        /// workstation list and the type selection put back.
        /// </summary>
        private void SaveRowChange()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;
            // Captured before anything is reloaded, so the type combo can be put back afterwards.
            // For example, a type at index 2 before the save is selected at index 2 again.
            var currentIndex = cboClientSettingType.SelectedIndex;

            try
            {
                Cursor = Cursors.WaitCursor;
                // Save stays disabled while the call runs so a second click cannot send the row
                // twice. It is enabled again on a validation failure or an exception. On success,
                // SetControlsState turns it off for View mode.
                btnSave.Enabled = false;

                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;

                // A true result is treated as failed validation: the required-fields note is shown
                // and Save is enabled again. False goes on to save.
                if (!CommonMethods.ResetLabel(pnlDetails, Color.Firebrick))
                {
                    var clientSetting = CreateClientSettingFromDetails();
                    clientSetting.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                    // Blocks on a pool-thread call; failures arrive as AggregateException, as in
                    // DeleteRow.
                    _ = Task.Run(() => ClientSettingsCollectionServiceWrapper.SaveClientSetting(clientSetting)).Result;

                    CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                    _currentMode = FormModes.View;
                    // The workstation text is saved before RefreshWorkstations reloads the combo,
                    // so the same workstation's rows come back into the grid.
                    _selectedWorkstationId = cboWorkstation.GetItemText(cboWorkstation.SelectedItem);
                    RefreshWorkstations();
                    SetControlsState();
                    // Setting the index raises the type handler, which reloads cboClientSettings
                    // for the restored type.
                    cboClientSettingType.SelectedIndex = currentIndex;
                }
                else
                {
                    lblRequired.Visible = true;
                    btnSave.Enabled = true;
                }
            }
            catch (TortaraException ex)
            {
                btnSave.Enabled = true;

                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                btnSave.Enabled = true;

                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                btnSave.Enabled = true;

                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies _currentMode to the controls. In View, the grid is usable and the details are
        /// locked. In New or Edit, the grid and the New/Edit/Delete panel are locked and the
        /// details are open.
        /// </summary>
        private void SetControlsState()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                switch (_currentMode)
                {
                    case FormModes.View:
                        CommonMethods.LockControls(pnlGrid, false);
                        CommonMethods.LockControls(pnlDetails, true);
                        // With no current row, Edit and Delete stay disabled even when the user
                        // has permission. For example, an empty workstation list enables only New.
                        var noRow = ((ClientSetting)_bindingSource.Current) == null;
                        // Each button is enabled only if the App's SecurityAccessCollection grants
                        // that permission for this form's SecurityObjectID.
                        btnNew.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, SecurityObjectID);
                        btnEdit.Enabled = !noRow && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, SecurityObjectID);
                        btnDelete.Enabled = !noRow && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, SecurityObjectID);
                        btnSave.Enabled = false;
                        // In View the Cancel button acts as Close. btnCancel_Click checks the mode
                        // to choose which one to do.
                        btnCancel.Text = "Close";
                        break;

                    case FormModes.New:
                    case FormModes.Edit:
                        CommonMethods.LockControls(pnlGrid, true);
                        CommonMethods.LockControls(pnlDetails, false);
                        CommonMethods.LockControls(pnlNewEditDelete, true);
                        btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, SecurityObjectID);
                        btnCancel.Text = "Cancel";
                        break;
                }

                // Runs after both branches, so the level combo is disabled in every mode.
                cboSettingLevel.Enabled = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }

        #region Subscribes To Events

        /// <summary>
        /// Makes a double-click on any data cell act as a click on Edit. Because btnEdit_Click
        /// returns when Edit is disabled, a double-click follows the same permission and no-row
        /// rules as the button.
        /// </summary>
        protected void SubscribeToDoubleClick()
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                foreach (DataCell cell in grdDetails.DataRowTemplate.Cells)
                {
                    // Removing the handler before adding it keeps each cell to a single handler,
                    // however many times RefreshGrid runs.
                    cell.DoubleClick -= btnEdit_Click;
                    cell.DoubleClick += btnEdit_Click;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex);
            }
        }
        #endregion

        #region events

        /// <summary>
        /// Runs whenever the selected grid row changes, including when RefreshGrid replaces the
        /// list.
        /// </summary>
        private void bindingSource_CurrentChanged(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                RefeshDetails();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        /// <summary>
        /// In View this closes the form, passing the form's Tag text to the base class's Close. In
        /// New or Edit it only cancels the change. A null Tag throws, and the error is shown.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                if (_currentMode == FormModes.View)
                {
                    Close(Tag.ToString());
                }
                else
                {
                    CancelRowChange();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                DeleteRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                // Double-clicked cells also arrive here, so this check stops an edit when the
                // button is disabled.
                if (!btnEdit.Enabled)
                    return;
                EditRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                NewRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                SaveRowChange();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        /// <summary>
        /// The only place the grid is reloaded. Every change of workstation selection runs
        /// RefreshGrid, including changes made in code.
        /// </summary>
        private void cboWorkstation_SelectedIndexChanged(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                RefreshGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        /// <summary>
        /// Keeps cboClientSettings in step with the chosen type. Code that sets the type index,
        /// such as RefeshDetails and SaveRowChange, relies on this.
        /// </summary>
        private void cboClientSettingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var CurrentMethodName = MethodInfo.GetCurrentMethod().Name;

            try
            {
                RefreshClientSettings();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CurrentMethodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CurrentMethodName, ex));
            }
        }

        private void btnSystmOneRegister_Click(object sender, EventArgs e)
        {

        }

        #endregion events
    }
}
