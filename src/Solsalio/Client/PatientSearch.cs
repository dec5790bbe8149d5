/*
 * Shows a modal patient search dialog and returns the number of the patient the user picks.
 * Display reads preferences, sets the region-specific labels and grid columns through InitGrid,
 * fills the site list through BindSites, then blocks in ShowDialog. Find Now builds one parameter
 * per search field, runs dbo.patient_search_p through the remote data service and hands the
 * resulting DataSet to BindControls, which rebinds the grid and a currency manager. Select, or a
 * double-click on the grid, reads the hidden id cell of the selected row into ipatientid and
 * records OK or Cancel in ButtonPressed before the form closes.
 */
#region Using directives

using System;
using System.Data;
using System.Windows.Forms;
using Solsalio.Common;
using System.Collections;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;

#endregion

namespace Solsalio.Client
{
	/// <summary>
	/// Callers construct it with the main SDI form and call Display, which returns only after the
	/// dialog has closed.
	/// </summary>
	public class PatientSearch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the latest search result and is replaced by each successful Find Now. BindControls
		/// reads Tables[0], so a result with no tables ends in an error that btnFindNow_Click
		/// shows.
		/// </summary>
		private DataSet dsPatientSearch = new DataSet();
		private string ServerName;

		private const string CLASS_NAME = "PatientSearch";
		/// <summary>
		/// These indexes follow the order in which InitGrid adds its columns. Adding or reordering
		/// columns there shifts the index btnSelect_Click reads the patient number from.
		/// </summary>
		private enum gridColumns { colActualPatientID = 0, colPatientID = 1, colFirstName = 2, colLastName = 3 };
		/// <summary>
		/// Assigned in BindControls for each new binding and null before the first search. Select
		/// only reads it when the grid has rows, and rows exist only after BindControls has run.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cm;
		private int iCurrentPosition;
		protected System.Data.DataRow currentRow;
		private System.Data.DataRowView currentRowView;
		/// <summary>
		/// Result of the dialog: the hidden id of the row taken by Select. It starts at 0, and
		/// neither New Search nor Cancel resets it, so it keeps the last selected value.
		/// </summary>
		public int ipatientid;

		/// <summary>
		/// Holds DialogResult.None, the enum's default, until Cancel or Select sets it. Closing the
		/// form any other way leaves the value unchanged.
		/// </summary>
		private System.Windows.Forms.DialogResult drButtonPressed;

		/// <summary>
		/// Re-read from the RegionVersion preference each time InitGrid runs. Only the values 2 and
		/// 3 switch to the alternate ID labels.
		/// </summary>
		private int _RegionMode;

		/// <summary>
		/// Source of the server name, the preferences and the user's active site list.
		/// </summary>
		SdiForm MainSDIForm;

		/// <summary>
		/// InitializeComponent must run first so the controls exist. Nothing is loaded here,
		/// because the preferences, grid and sites are set up in Display.
		/// </summary>
		public PatientSearch(SdiForm mainSdiForm)
		{
			InitializeComponent();
			ServerName = "";
			ServerName = mainSdiForm.Server;
			MainSDIForm = mainSdiForm;

		}

		/// <summary>
		/// Relabels the ID field for the region mode and adds six columns, bound by field name to
		/// the result table: id, display_id, first_name, last_name, ssn and active.
		/// </summary>
		private void InitGrid()
		{
			const string METHOD_NAME = "InitGrid";
			try
			{
				// RegionVersion 2 and 3 swap the labels and the ID mask. Any other value keeps the
				// SSN defaults. The "ssn" column title below must follow the same branches.
				_RegionMode = MainSDIForm.appObject.Preferences.GetIntPreference("RegionVersion");
				if (_RegionMode == 2)
				{
					this.lblSSN.Text = "N.I.No:";
					this.txtSSN.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NINO;

					lblStateID.Text = "Central ID #:";
					// Upper casing converts letters as they are typed, so these IDs reach the
					// search in capitals.
					txtSSN.CharacterCasing = CharacterCasing.Upper;
				}
				else if (_RegionMode == 3)
				{
					this.lblSSN.Text = "MC #:";
					this.txtSSN.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Custom;

					lblStateID.Text = "Central ID #:";
					txtSSN.CharacterCasing = CharacterCasing.Upper;
				}
				else
				{
					this.lblSSN.Text = "SSN:";
					lblStateID.Text = "State ID(CID):";
				}

				this.BackColor = System.Drawing.Color.WhiteSmoke;

				// InitGrid runs at Display and again after every search from BindControls, so
				// these header rows and column settings are re-applied on each call.
				grdResults.HeaderRows.Add(new Xceed.Grid.ColumnManagerRow());
				// Column changes stay inside BeginInit/EndInit so the grid applies them in one
				// pass.
				grdResults.BeginInit();

				//ACTUAL PATIENT ID COLUMN
				Xceed.Grid.DataBoundColumn dbc0 = new Xceed.Grid.DataBoundColumn("id");
				grdResults.Columns.Add(dbc0);
				// Hidden from view but still a cell of each row, so Select can read the internal
				// id from it.
				grdResults.Columns["id"].Visible = false;

				//PATIENT ID COLUMN
				Xceed.Grid.DataBoundColumn dbc1 = new Xceed.Grid.DataBoundColumn("display_id");
				grdResults.Columns.Add(dbc1);
				grdResults.Columns["display_id"].Visible = true;
				grdResults.Columns["display_id"].Title = "PatientID";
				// VisibleIndex 1 to 5 sets the left-to-right order of the columns that are shown.
				grdResults.Columns["display_id"].VisibleIndex = 1;
				grdResults.Columns["display_id"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdResults.Columns["display_id"].Width = 100;
				// Rows are shown sorted ascending on display_id.
				grdResults.Columns["display_id"].SortDirection = Xceed.Grid.SortDirection.Ascending;

				//FIRST NAME COLUMN
				Xceed.Grid.DataBoundColumn dbc2 = new Xceed.Grid.DataBoundColumn("first_name");
				grdResults.Columns.Add(dbc2);
				grdResults.Columns["first_name"].Visible = true;
				grdResults.Columns["first_name"].Title = "First Name";
				grdResults.Columns["first_name"].VisibleIndex = 2;
				grdResults.Columns["first_name"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdResults.Columns["first_name"].Width = 135;

				//LAST NAME COLUMN
				Xceed.Grid.DataBoundColumn dbc3 = new Xceed.Grid.DataBoundColumn("last_name");
				grdResults.Columns.Add(dbc3);
				grdResults.Columns["last_name"].Visible = true;
				grdResults.Columns["last_name"].Title = "Last Name";
				grdResults.Columns["last_name"].VisibleIndex = 3;
				grdResults.Columns["last_name"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdResults.Columns["last_name"].Width = 135;

				//SSN COLUMN
				Xceed.Grid.DataBoundColumn dbc4 = new Xceed.Grid.DataBoundColumn("ssn");
				grdResults.Columns.Add(dbc4);
				grdResults.Columns["ssn"].Visible = true;
				if (_RegionMode == 2)
				{
					grdResults.Columns["ssn"].Title = "N.I.No";
				}
				else if (_RegionMode == 3)
				{
					grdResults.Columns["ssn"].Title = "MC #";
				}
				else
				{
					grdResults.Columns["ssn"].Title = "SSN";
				}
				grdResults.Columns["ssn"].VisibleIndex = 4;
				grdResults.Columns["ssn"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdResults.Columns["ssn"].Width = 90;

				//ACTIVE COLUMN
				Xceed.Grid.DataBoundColumn dbc5 = new Xceed.Grid.DataBoundColumn("active");
				grdResults.Columns.Add(dbc5);
				grdResults.Columns["active"].Visible = true;
				grdResults.Columns["active"].Title = "Active";
				grdResults.Columns["active"].VisibleIndex = 5;
				grdResults.Columns["active"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
				grdResults.Columns["active"].Width = 40;

				// One GridCheckBox serves as both viewer and editor. Because the designer makes
				// the grid read-only, the box only displays the active flag.
				Xceed.Grid.Editors.GridCheckBox gridCheckBox = new Xceed.Grid.Editors.GridCheckBox();
				grdResults.Columns["active"].CellViewer = gridCheckBox;
				grdResults.Columns["active"].CellEditor = gridCheckBox;

				grdResults.EndInit();
			}
			catch (TortaraException nex)
			{
				// InitGrid, BindSites and BindControls rethrow with this frame added, so the
				// calling handler shows the error. Event handlers show errors themselves.
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
			}

		}

		/// <summary>
		/// Leaves ipatientid unchanged, so after a cancel Display still returns 0 or whatever
		/// number an earlier Select stored.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnClose_Click";
			try
			{
				// ButtonPressed, not the ShowDialog result, tells callers how the dialog ended.
				ButtonPressed = DialogResult.Cancel;
				Close();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Select sets OK, and both Cancel and Select with no rows set Cancel. The caller reads it
		/// after Display returns.
		/// </summary>
		public System.Windows.Forms.DialogResult ButtonPressed
		{
			get { return drButtonPressed; }
			set { drButtonPressed = value; }
		}

		/// <summary>
		/// If InitGrid or BindSites throws, the error is shown here and the method returns without
		/// showing the form, because ShowDialog comes after both calls.
		/// </summary>
		public int Display()
		{
			const string METHOD_NAME = "Display()";
			try
			{
				bool defaultInactive = false;
				try
				{
					// A failed preference read is ignored, and the box then starts unchecked.
					defaultInactive = MainSDIForm.appObject.Preferences.GetBoolPreference("DefaultInactiveOnPtSearch");
				}
				catch (Exception) { }
				this.chkIncludeInactive.Checked = defaultInactive;
				// The designer gives the calendar a fixed date, so it is cleared here. Otherwise
				// every search would filter on that date.
				dteBirthdate.BindableValue = null; dteBirthdate.Text = string.Empty;
				InitGrid();
				BindSites();
				ShowDialog();
				// ShowDialog blocks until the form closes. The result is 0 unless Select stored a
				// patient number. Callers can tell OK from Cancel through ButtonPressed.
				return ipatientid;
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
			// Reached only after an error. It returns 0 unless an earlier Select in this instance
			// stored a number.
			return ipatientid;
		}

		/// <summary>
		/// Sends ten parameters in a fixed order: patient id, last name, first name, ssn, cid,
		/// insurance id, other id, birth date, active and site ids. Any error, including one that
		/// BindControls rethrows, is shown here and the dialog stays open.
		/// </summary>
		private void btnFindNow_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnFindNow_Click";
			try
			{
				ArrayList parameterList = new ArrayList();

				// Blank fields are sent as DBNull rather than as empty strings. Every parameter is
				// always added, whether or not it is filled in.
				if (string.IsNullOrEmpty(txtPatientID.Text))
					parameterList.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.NVarChar, 10, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtPatientID.Text));

				// The declared NVarChar sizes are 10 for the patient id, 50 for each name and 25
				// for each of the other IDs.
				if (string.IsNullOrEmpty(txtLastName.Text))
					parameterList.Add(CommonMethods.CreateParamObject("@last_name", SqlDbType.NVarChar, 50, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@last_name", SqlDbType.NVarChar, 50, ParameterDirection.Input, txtLastName.Text));

				if (string.IsNullOrEmpty(txtFirstName.Text))
					parameterList.Add(CommonMethods.CreateParamObject("@first_name", SqlDbType.NVarChar, 50, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@first_name", SqlDbType.NVarChar, 50, ParameterDirection.Input, txtFirstName.Text));

				if (string.IsNullOrEmpty(txtSSN.Text))
					parameterList.Add(CommonMethods.CreateParamObject("@ssn", SqlDbType.NVarChar, 25, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@ssn", SqlDbType.NVarChar, 25, ParameterDirection.Input, txtSSN.Text));

				// The box labelled State ID (CID), or Central ID # in region modes 2 and 3, feeds
				// @cid.
				if (string.IsNullOrEmpty(txtStateID.Text))
					parameterList.Add(CommonMethods.CreateParamObject("@cid", SqlDbType.NVarChar, 25, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@cid", SqlDbType.NVarChar, 25, ParameterDirection.Input, txtStateID.Text));

				if (string.IsNullOrEmpty(txtInsuranceID.Text))
					parameterList.Add(CommonMethods.CreateParamObject("@insurance_id", SqlDbType.NVarChar, 25, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@insurance_id", SqlDbType.NVarChar, 25, ParameterDirection.Input, txtInsuranceID.Text));

				if (string.IsNullOrEmpty(txtOtherID.Text))
					parameterList.Add(CommonMethods.CreateParamObject("@other_id", SqlDbType.NVarChar, 25, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@other_id", SqlDbType.NVarChar, 25, ParameterDirection.Input, txtOtherID.Text));

				// The birth date goes as NVarChar text, not as a date type.
				if (dteBirthdate.BindableValue == DBNull.Value)
					parameterList.Add(CommonMethods.CreateParamObject("@birthdate", SqlDbType.NVarChar, 25, ParameterDirection.Input, DBNull.Value));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@birthdate", SqlDbType.NVarChar, 25, ParameterDirection.Input, dteBirthdate.Value));


				// The checked box sends false and the unchecked box sends true. How each value
				// filters is left to the procedure.
				if (chkIncludeInactive.Checked)
					parameterList.Add(CommonMethods.CreateParamObject("@active", SqlDbType.Bit, 1, ParameterDirection.Input, false));
				else
					parameterList.Add(CommonMethods.CreateParamObject("@active", SqlDbType.Bit, 1, ParameterDirection.Input, true));

				// Site IDs are joined with a trailing comma, so sites 3 and 7 give "3,7,". With
				// nothing checked, every listed site is sent. An empty list sends "".
				string siteIDs = "";
				if (chklstSites.CheckedItems.Count > 0)
				{
					foreach (Tortara.Framework.WebAPI.Core.Shared.Site site in chklstSites.CheckedItems)
						siteIDs = siteIDs + site.ID.ToString() + ",";
				}
				else
				{
					foreach (Tortara.Framework.WebAPI.Core.Shared.Site site in chklstSites.Items)
						siteIDs = siteIDs + site.ID.ToString() + ",";
				}

				// The list is declared as NVarChar(4000). At five characters per site, as with
				// "1234,", that is room for 800 sites.
				parameterList.Add(CommonMethods.CreateParamObject("@site_ids", SqlDbType.NVarChar, 4000, ParameterDirection.Input, siteIDs));

				// The call runs on a thread-pool thread while the UI thread blocks on Result, so
				// the dialog stops responding until the service answers. Failures arrive wrapped
				// in an AggregateException, so they reach the general Exception handler below, not
				// the SqlException one.
				dsPatientSearch = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("dbo.patient_search_p", false, parameterList)).Result;

				// Runs only when the service call returned. If .Result throws, the assignment
				// above never happens and dsPatientSearch keeps the previous result.
				BindControls();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Binds the grid to the first table of the latest result, re-applies the columns, then
		/// takes the currency manager for that binding and selects its current row. Errors are
		/// rethrown to btnFindNow_Click with this method's frame added.
		/// </summary>
		private void BindControls()
		{
			const string METHOD_NAME = "BindControls";
			try
			{
				// The old results are cleared and unbound before the new table is bound. InitGrid
				// then re-applies the column layout to the new binding.
				this.grdResults.Clear();
				grdResults.DataSource = null;
				grdResults.DataBindings.Clear();
				grdResults.DataSource = dsPatientSearch.Tables[0];
				InitGrid();
				// The currency manager for the bound table drives which grid row is selected.
				// Select reads the grid's selected row.
				cm = (CurrencyManager)this.BindingContext[grdResults.DataSource, grdResults.DataMember];
				cm.PositionChanged += new EventHandler(cm_PositionChanged);
				// With no rows, nothing is selected and currentRowView is left as it was.
				if (grdResults.DataRows.Count > 0)
				{
					grdResults.SelectedRows.Clear();
					grdResults.SelectedRows.Add(grdResults.DataRows[cm.Position]);

					if ((cm.Position >= 0) && (grdResults.DataRows.Count > 0) && (cm.Position < grdResults.DataRows.Count))
					{
						grdResults.SelectedRows.Add(grdResults.DataRows[cm.Position]);
					}
					if ((cm != null) && (cm.Position >= 0))
					{
						// The manager's current item is a DataRowView because the bound source is
						// a DataTable.
						currentRowView = (DataRowView)cm.Current;
					}
				}

			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Clears the grid binding and every criterion, then rebinds the sites. It sets Include
		/// Inactive to unchecked rather than to the DefaultInactiveOnPtSearch preference that
		/// Display applies.
		/// </summary>
		private void btnNewSearch_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnNewSearch_Click";
			try
			{
				this.grdResults.Clear();
				grdResults.DataSource = null;
				grdResults.DataBindings.Clear();
				txtPatientID.Text = "";
				txtPatientID.Focus();
				txtSSN.Text = "";
				txtFirstName.Text = "";
				txtInsuranceID.Text = "";
				txtLastName.Text = "";
				txtStateID.Text = "";
				txtOtherID.Text = "";
				dteBirthdate.BindableValue = null; dteBirthdate.Text = string.Empty;
				chkIncludeInactive.Checked = false;
				// BindSites below rebinds the list and checks every site again.
				chklstSites.SelectedItems.Clear();
				chklstSites.SelectedIndicesList = "";
				BindSites();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Keeps the grid selection in step with the currency manager. A position out of range,
		/// such as -1 on an empty table, leaves no row selected.
		/// </summary>
		private void cm_PositionChanged(object sender, System.EventArgs e) //EVENT HANDLER(CM)
		{
			const string METHOD_NAME = "cm_PositionChanged()";
			try
			{
				grdResults.SelectedRows.Clear();
				if ((cm.Position >= 0) && (grdResults.DataRows.Count > 0) && (cm.Position < grdResults.DataRows.Count))
				{
					grdResults.SelectedRows.Add(grdResults.DataRows[cm.Position]);
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnSelect_Click";
			try
			{
				// The grid's MouseDoubleClick is also wired here, so a double-click selects the
				// same way. With no rows the dialog closes as Cancel and ipatientid keeps its
				// value.
				if (grdResults.DataRows.Count == 0)
				{
					ButtonPressed = DialogResult.Cancel;
					Close();
				}
				else if (grdResults.DataRows.Count > 0)
				{
					// If no grid row is selected, SelectedRows[0] throws. The same happens when
					// the id cell does not parse as an int. In either case the general handler
					// shows the error and the dialog stays open.
					iCurrentPosition = cm.Position;
					// Cell index colActualPatientID (0) must stay the hidden "id" column, which
					// InitGrid adds first. The row is taken from the grid's selected row.
					ipatientid = int.Parse((((Xceed.Grid.CellRow)grdResults.SelectedRows[0]).Cells[(int)gridColumns.colActualPatientID].Value.ToString()));
					ButtonPressed = DialogResult.OK;
					Close();
				}
				else
				{
					Close();
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void PatientSearch_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// Lists the user's active sites, all checked. The list is disabled when it holds one site
		/// or none, so a single site cannot be unchecked.
		/// </summary>
		private void BindSites()
		{
			const string METHOD_NAME = "BindSites";
			try
			{
				// The loop below then checks every item, so any site the user had unchecked is
				// checked again.
				chklstSites.DataSource = MainSDIForm.appObject.SiteList.UserActiveSites;
				chklstSites.DisplayMember = "Name";
				chklstSites.ValueMember = "ID";
				for (int i = 0; i < chklstSites.Items.Count; i++)
				{
					chklstSites.SetItemChecked(i, true);
				}
				if (chklstSites.Items.Count > 1)
				{
					chklstSites.Enabled = true;
				}
				else
				{
					chklstSites.Enabled = false;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the designer-created components, and base.Dispose then releases the
			// form and its controls.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientSearch));
			this.grdResults = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.lblInsuranceID = new Tortara.Framework.Controls.NLabel();
			this.lblOtherID1 = new Tortara.Framework.Controls.NLabel();
			this.lblStateID = new Tortara.Framework.Controls.NLabel();
			this.lblLastName = new Tortara.Framework.Controls.NLabel();
			this.lblFirstName = new Tortara.Framework.Controls.NLabel();
			this.lblSSN = new Tortara.Framework.Controls.NLabel();
			this.lblPatientID = new Tortara.Framework.Controls.NLabel();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.btnNewSearch = new Tortara.Framework.Controls.NButton();
			this.btnFindNow = new Tortara.Framework.Controls.NButton();
			this.btnSelect = new Tortara.Framework.Controls.NButton();
			this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
			this.lblBirthdate = new Tortara.Framework.Controls.NLabel();
			this.dteBirthdate = new Tortara.Framework.Controls.NJanusCalendar();
			this.txtOtherID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtInsuranceID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtStateID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.chklstSites = new Tortara.Framework.Controls.NCheckedListBox();
			this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
			this.txtPatientID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtSSN = new Tortara.Framework.Controls.NMaskedTextBox();
			this.txtFirstName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtLastName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.nGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdResults
			// 
			this.grdResults.AllowCellNavigation = false;
			this.grdResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdResults.DataRowTemplate = this.dataRowTemplate1;
			this.grdResults.FixedColumnSplitter.Visible = false;
			this.grdResults.FixedHeaderRows.Add(this.groupByRow1);
			this.grdResults.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdResults.Location = new System.Drawing.Point(10, 229);
			this.grdResults.Name = "grdResults";
			this.grdResults.ReadOnly = true;
			this.grdResults.RowSelectorPane.Visible = false;
			this.grdResults.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdResults.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdResults.Size = new System.Drawing.Size(520, 129);
			this.grdResults.TabIndex = 14;
			this.grdResults.TabStop = false;
			this.grdResults.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			this.grdResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnSelect_Click);
			// 
			// lblInsuranceID
			// 
			this.lblInsuranceID.AssociatedLabel = null;
			this.lblInsuranceID.IsDataLabel = false;
			this.lblInsuranceID.Location = new System.Drawing.Point(224, 41);
			this.lblInsuranceID.Name = "lblInsuranceID";
			this.lblInsuranceID.Required = false;
			this.lblInsuranceID.Size = new System.Drawing.Size(80, 15);
			this.lblInsuranceID.TabIndex = 34;
			this.lblInsuranceID.Text = "Insurance ID:";
			// 
			// lblOtherID1
			// 
			this.lblOtherID1.AssociatedLabel = null;
			this.lblOtherID1.IsDataLabel = false;
			this.lblOtherID1.Location = new System.Drawing.Point(224, 66);
			this.lblOtherID1.Name = "lblOtherID1";
			this.lblOtherID1.Required = false;
			this.lblOtherID1.Size = new System.Drawing.Size(80, 15);
			this.lblOtherID1.TabIndex = 33;
			this.lblOtherID1.Text = "Other ID:";
			// 
			// lblStateID
			// 
			this.lblStateID.AssociatedLabel = null;
			this.lblStateID.IsDataLabel = false;
			this.lblStateID.Location = new System.Drawing.Point(224, 17);
			this.lblStateID.Name = "lblStateID";
			this.lblStateID.Required = false;
			this.lblStateID.Size = new System.Drawing.Size(80, 15);
			this.lblStateID.TabIndex = 32;
			this.lblStateID.Text = "State ID (CID):";
			// 
			// lblLastName
			// 
			this.lblLastName.AssociatedLabel = null;
			this.lblLastName.IsDataLabel = false;
			this.lblLastName.Location = new System.Drawing.Point(6, 91);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Required = false;
			this.lblLastName.Size = new System.Drawing.Size(70, 15);
			this.lblLastName.TabIndex = 26;
			this.lblLastName.Text = "Last Name:";
			// 
			// lblFirstName
			// 
			this.lblFirstName.AssociatedLabel = null;
			this.lblFirstName.IsDataLabel = false;
			this.lblFirstName.Location = new System.Drawing.Point(6, 66);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Required = false;
			this.lblFirstName.Size = new System.Drawing.Size(70, 15);
			this.lblFirstName.TabIndex = 25;
			this.lblFirstName.Text = "First Name:";
			// 
			// lblSSN
			// 
			this.lblSSN.AssociatedLabel = null;
			this.lblSSN.IsDataLabel = false;
			this.lblSSN.Location = new System.Drawing.Point(6, 41);
			this.lblSSN.Name = "lblSSN";
			this.lblSSN.Required = false;
			this.lblSSN.Size = new System.Drawing.Size(70, 15);
			this.lblSSN.TabIndex = 24;
			this.lblSSN.Text = "SSN:";
			// 
			// lblPatientID
			// 
			this.lblPatientID.AssociatedLabel = null;
			this.lblPatientID.IsDataLabel = false;
			this.lblPatientID.Location = new System.Drawing.Point(6, 17);
			this.lblPatientID.Name = "lblPatientID";
			this.lblPatientID.Required = false;
			this.lblPatientID.Size = new System.Drawing.Size(70, 15);
			this.lblPatientID.TabIndex = 23;
			this.lblPatientID.Text = "Patient ID:";
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(456, 191);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 13;
			this.btnClose.Text = "&Cancel";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnNewSearch
			// 
			this.btnNewSearch.AssociatedLabel = null;
			this.btnNewSearch.AssociatedMenuName = null;
			this.btnNewSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnNewSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNewSearch.Location = new System.Drawing.Point(456, 70);
			this.btnNewSearch.Name = "btnNewSearch";
			this.btnNewSearch.Required = false;
			this.btnNewSearch.Size = new System.Drawing.Size(75, 23);
			this.btnNewSearch.TabIndex = 12;
			this.btnNewSearch.Text = "&New Search";
			this.btnNewSearch.Click += new System.EventHandler(this.btnNewSearch_Click);
			// 
			// btnFindNow
			// 
			this.btnFindNow.AssociatedLabel = null;
			this.btnFindNow.AssociatedMenuName = null;
			this.btnFindNow.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnFindNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFindNow.Location = new System.Drawing.Point(456, 40);
			this.btnFindNow.Name = "btnFindNow";
			this.btnFindNow.Required = false;
			this.btnFindNow.Size = new System.Drawing.Size(75, 23);
			this.btnFindNow.TabIndex = 11;
			this.btnFindNow.Text = "&Find Now";
			this.btnFindNow.Click += new System.EventHandler(this.btnFindNow_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.AssociatedLabel = null;
			this.btnSelect.AssociatedMenuName = null;
			this.btnSelect.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelect.Location = new System.Drawing.Point(456, 10);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Required = false;
			this.btnSelect.Size = new System.Drawing.Size(75, 23);
			this.btnSelect.TabIndex = 10;
			this.btnSelect.Text = "&Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// nGroupBox1
			// 
			this.nGroupBox1.AssociatedLabel = null;
			this.nGroupBox1.CanGrowHorizontally = false;
			this.nGroupBox1.CanGrowVertically = false;
			this.nGroupBox1.Controls.Add(this.lblPatientID);
			this.nGroupBox1.Controls.Add(this.lblLastName);
			this.nGroupBox1.Controls.Add(this.lblSSN);
			this.nGroupBox1.Controls.Add(this.lblBirthdate);
			this.nGroupBox1.Controls.Add(this.dteBirthdate);
			this.nGroupBox1.Controls.Add(this.txtOtherID);
			this.nGroupBox1.Controls.Add(this.txtInsuranceID);
			this.nGroupBox1.Controls.Add(this.lblFirstName);
			this.nGroupBox1.Controls.Add(this.txtStateID);
			this.nGroupBox1.Controls.Add(this.chklstSites);
			this.nGroupBox1.Controls.Add(this.chkIncludeInactive);
			this.nGroupBox1.Controls.Add(this.txtPatientID);
			this.nGroupBox1.Controls.Add(this.txtSSN);
			this.nGroupBox1.Controls.Add(this.txtFirstName);
			this.nGroupBox1.Controls.Add(this.txtLastName);
			this.nGroupBox1.Controls.Add(this.nLabel1);
			this.nGroupBox1.Controls.Add(this.lblOtherID1);
			this.nGroupBox1.Controls.Add(this.lblInsuranceID);
			this.nGroupBox1.Controls.Add(this.lblStateID);
			this.nGroupBox1.FixedHeight = 0D;
			this.nGroupBox1.FixedWidth = 0D;
			this.nGroupBox1.HeightFactor = 1D;
			this.nGroupBox1.Location = new System.Drawing.Point(10, 4);
			this.nGroupBox1.Name = "nGroupBox1";
			this.nGroupBox1.Required = false;
			this.nGroupBox1.Size = new System.Drawing.Size(440, 219);
			this.nGroupBox1.TabIndex = 1;
			this.nGroupBox1.TabStop = false;
			this.nGroupBox1.Text = "Patient Search:";
			this.nGroupBox1.WidthFactor = 1D;
			// 
			// lblBirthdate
			// 
			this.lblBirthdate.AssociatedLabel = null;
			this.lblBirthdate.AutoSize = true;
			this.lblBirthdate.IsDataLabel = false;
			this.lblBirthdate.Location = new System.Drawing.Point(224, 91);
			this.lblBirthdate.Name = "lblBirthdate";
			this.lblBirthdate.Required = false;
			this.lblBirthdate.Size = new System.Drawing.Size(57, 13);
			this.lblBirthdate.TabIndex = 37;
			this.lblBirthdate.Text = "Birth Date:";
			// 
			// dteBirthdate
			// 
			this.dteBirthdate.AssociatedLabel = null;
			this.dteBirthdate.BindableValue = new System.DateTime(2019, 10, 25, 0, 0, 0, 0);
			this.dteBirthdate.DropDownCalendar.Location = new System.Drawing.Point(15, 35);
			this.dteBirthdate.DropDownCalendar.Name = "";
			this.dteBirthdate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteBirthdate.DropDownCalendar.TabIndex = 0;
			this.dteBirthdate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Static;
			this.dteBirthdate.IsDirty = false;
			this.dteBirthdate.Location = new System.Drawing.Point(310, 88);
			this.dteBirthdate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteBirthdate.Name = "dteBirthdate";
			this.dteBirthdate.Nullable = true;
			this.dteBirthdate.Required = false;
			this.dteBirthdate.Size = new System.Drawing.Size(84, 20);
			this.dteBirthdate.TabIndex = 8;
			this.dteBirthdate.Value = new System.DateTime(2019, 10, 25, 0, 0, 0, 0);
			// 
			// txtOtherID
			// 
			this.txtOtherID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOtherID.AssociatedLabel = null;
			this.txtOtherID.HiddenText = "";
			this.txtOtherID.HideSelection = false;
			this.txtOtherID.IsDirty = false;
			this.txtOtherID.Location = new System.Drawing.Point(310, 63);
			this.txtOtherID.Name = "txtOtherID";
			this.txtOtherID.Required = false;
			this.txtOtherID.ShowCutCopyPasteContextMenu = false;
			this.txtOtherID.Size = new System.Drawing.Size(99, 20);
			this.txtOtherID.TabIndex = 7;
			this.txtOtherID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String;
			this.txtOtherID.UnderlineYOffset = 0;
			// 
			// txtInsuranceID
			// 
			this.txtInsuranceID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtInsuranceID.AssociatedLabel = null;
			this.txtInsuranceID.HiddenText = "";
			this.txtInsuranceID.HideSelection = false;
			this.txtInsuranceID.IsDirty = false;
			this.txtInsuranceID.Location = new System.Drawing.Point(310, 38);
			this.txtInsuranceID.Name = "txtInsuranceID";
			this.txtInsuranceID.Required = false;
			this.txtInsuranceID.ShowCutCopyPasteContextMenu = false;
			this.txtInsuranceID.Size = new System.Drawing.Size(99, 20);
			this.txtInsuranceID.TabIndex = 6;
			this.txtInsuranceID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String;
			this.txtInsuranceID.UnderlineYOffset = 0;
			// 
			// txtStateID
			// 
			this.txtStateID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStateID.AssociatedLabel = null;
			this.txtStateID.HiddenText = "";
			this.txtStateID.HideSelection = false;
			this.txtStateID.IsDirty = false;
			this.txtStateID.Location = new System.Drawing.Point(310, 13);
			this.txtStateID.Name = "txtStateID";
			this.txtStateID.Required = false;
			this.txtStateID.ShowCutCopyPasteContextMenu = false;
			this.txtStateID.Size = new System.Drawing.Size(99, 20);
			this.txtStateID.TabIndex = 5;
			this.txtStateID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String;
			this.txtStateID.UnderlineYOffset = 0;
			// 
			// chklstSites
			// 
			this.chklstSites.AssociatedLabel = null;
			this.chklstSites.CheckOnClick = true;
			this.chklstSites.Delimiter = ",";
			this.chklstSites.FormattingEnabled = true;
			this.chklstSites.IsDirty = false;
			this.chklstSites.Location = new System.Drawing.Point(82, 146);
			this.chklstSites.Name = "chklstSites";
			this.chklstSites.Required = false;
			this.chklstSites.SelectedIndicesList = "";
			this.chklstSites.Size = new System.Drawing.Size(327, 64);
			this.chklstSites.TabIndex = 9;
			// 
			// chkIncludeInactive
			// 
			this.chkIncludeInactive.AssociatedLabel = null;
			this.chkIncludeInactive.IsDirty = false;
			this.chkIncludeInactive.Location = new System.Drawing.Point(82, 114);
			this.chkIncludeInactive.Name = "chkIncludeInactive";
			this.chkIncludeInactive.Required = false;
			this.chkIncludeInactive.Size = new System.Drawing.Size(106, 20);
			this.chkIncludeInactive.TabIndex = 4;
			this.chkIncludeInactive.Text = "&Include Inactive";
			// 
			// txtPatientID
			// 
			this.txtPatientID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPatientID.AssociatedLabel = null;
			this.txtPatientID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtPatientID.HiddenText = "";
			this.txtPatientID.HideSelection = false;
			this.txtPatientID.IsDirty = false;
			this.txtPatientID.Location = new System.Drawing.Point(82, 13);
			this.txtPatientID.Name = "txtPatientID";
			this.txtPatientID.Required = false;
			this.txtPatientID.ShowCutCopyPasteContextMenu = false;
			this.txtPatientID.Size = new System.Drawing.Size(129, 20);
			this.txtPatientID.TabIndex = 0;
			this.txtPatientID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Integer;
			this.txtPatientID.UnderlineYOffset = 0;
			// 
			// txtSSN
			// 
			this.txtSSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSSN.AssociatedLabel = null;
			this.txtSSN.HiddenText = "";
			this.txtSSN.HideSelection = false;
			this.txtSSN.IsDirty = false;
			this.txtSSN.Location = new System.Drawing.Point(82, 38);
			this.txtSSN.MaskString = "###-##-####";
			this.txtSSN.Name = "txtSSN";
			this.txtSSN.Required = false;
			this.txtSSN.ShowCutCopyPasteContextMenu = false;
			this.txtSSN.Size = new System.Drawing.Size(129, 20);
			this.txtSSN.TabIndex = 1;
			this.txtSSN.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.SSN;
			this.txtSSN.UnderlineYOffset = 0;
			// 
			// txtFirstName
			// 
			this.txtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFirstName.AssociatedLabel = null;
			this.txtFirstName.HiddenText = "";
			this.txtFirstName.HideSelection = false;
			this.txtFirstName.IsDirty = false;
			this.txtFirstName.Location = new System.Drawing.Point(82, 63);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Required = false;
			this.txtFirstName.ShowCutCopyPasteContextMenu = false;
			this.txtFirstName.Size = new System.Drawing.Size(129, 20);
			this.txtFirstName.TabIndex = 2;
			this.txtFirstName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String;
			this.txtFirstName.UnderlineYOffset = 0;
			// 
			// txtLastName
			// 
			this.txtLastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtLastName.AssociatedLabel = null;
			this.txtLastName.HiddenText = "";
			this.txtLastName.HideSelection = false;
			this.txtLastName.IsDirty = false;
			this.txtLastName.Location = new System.Drawing.Point(82, 88);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Required = false;
			this.txtLastName.ShowCutCopyPasteContextMenu = false;
			this.txtLastName.Size = new System.Drawing.Size(129, 20);
			this.txtLastName.TabIndex = 3;
			this.txtLastName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String;
			this.txtLastName.UnderlineYOffset = 0;
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(6, 146);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(70, 15);
			this.nLabel1.TabIndex = 35;
			this.nLabel1.Text = "Current Sites:";
			// 
			// PatientSearch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(534, 361);
			this.Controls.Add(this.grdResults);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnNewSearch);
			this.Controls.Add(this.btnFindNow);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.nGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(550, 400);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(550, 400);
			this.Name = "PatientSearch";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Patient Search";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PatientSearch_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.nGroupBox1.ResumeLayout(false);
			this.nGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Bound for each search in BindControls and laid out by InitGrid. Its MouseDoubleClick
		/// runs btnSelect_Click.
		/// </summary>
		private Tortara.Framework.Controls.NGrid grdResults;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Tortara.Framework.Controls.NLabel lblInsuranceID;
		private Tortara.Framework.Controls.NLabel lblOtherID1;
		private Tortara.Framework.Controls.NLabel lblStateID;
		private Tortara.Framework.Controls.NLabel lblLastName;
		private Tortara.Framework.Controls.NLabel lblFirstName;
		private Tortara.Framework.Controls.NLabel lblSSN;
		private Tortara.Framework.Controls.NLabel lblPatientID;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NButton btnNewSearch;
		private Tortara.Framework.Controls.NButton btnFindNow;
		private Tortara.Framework.Controls.NButton btnSelect;
		private Tortara.Framework.Controls.NGroupBox nGroupBox1;
		private Tortara.Framework.Controls.NLabel nLabel1;
		private Tortara.Framework.Controls.NSimpleTextBox txtPatientID;
		/// <summary>
		/// Starts with the SSN mask from the designer. InitGrid switches the mask and casing for
		/// region modes 2 and 3.
		/// </summary>
		private Tortara.Framework.Controls.NMaskedTextBox txtSSN;
		private Tortara.Framework.Controls.NSimpleTextBox txtFirstName;
		private Tortara.Framework.Controls.NSimpleTextBox txtLastName;
		private Tortara.Framework.Controls.NCheckedListBox chklstSites;
		private Tortara.Framework.Controls.NCheckBox chkIncludeInactive;
		private Tortara.Framework.Controls.NSimpleTextBox txtOtherID;
		private Tortara.Framework.Controls.NSimpleTextBox txtInsuranceID;
		private Tortara.Framework.Controls.NSimpleTextBox txtStateID;
		private Tortara.Framework.Controls.NLabel lblBirthdate;
		/// <summary>
		/// Display and New Search clear it, so the date the designer sets is never used as a search
		/// filter.
		/// </summary>
		private Tortara.Framework.Controls.NJanusCalendar dteBirthdate;

		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

	}
}
